/*
 * A UserControl base that registers itself in shared InfoCache lists on Load when it implements
 * the reset or cloud-data interfaces. It also forwards LoadDataWhenControlLoaded to its
 * IControlLoadData implementation.
 */
using System;
using System.Windows.Forms;
using GARVENEX.CommonObject.Interface;

namespace GARVENEX.CommonObject.BaseObj
{
    /// <summary>
    /// 继承带刷新数据的userControl ，执行刷新方法
    /// </summary>
    public class FHBaseUserControl : UserControl
    {
        public virtual void LoadDataWhenControlLoaded()
        {
            // A control that does not implement the interface does nothing here.
            if (this is IControlLoadData)
            {
                ((IControlLoadData)this).LoadDataWhenControlLoaded();
            }
        }

        /// <summary>
        /// 重写Load方法 将实现了IControlReset、IControlCloudData接口的控件加入缓存
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            if (this is IControlReset)//是否实现了IControlReset接口
            {
                IControlReset temp = this as IControlReset;
                // The Contains check keeps each control in the list at most once if OnLoad runs
                // again.
                if (!InfoCache.ResetCacheControls.Contains(temp))
                    InfoCache.ResetCacheControls.Add(temp);
            }
            // This is a separate check, so a control implementing both interfaces lands in both
            // lists.
            if (this is IControlCloudData)
            {
                IControlCloudData temp = this as IControlCloudData;
                if (!InfoCache.CloudDataCacheControls.Contains(temp))
                    InfoCache.CloudDataCacheControls.Add(temp);
            }


            // Registration happens before the base call, so Load event handlers already find the
            // control in the cache.
            base.OnLoad(e);
        }

    }
}
