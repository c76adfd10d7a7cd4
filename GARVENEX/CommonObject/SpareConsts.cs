/*
 * Holds a success flag (true by default), a permission flag (false by default) and an info
 * message. Listeners can subscribe to OnChange and are notified each time Change is called;
 * AllowModifyETItem adds nothing to this.
 */
using System;

namespace GARVENEX.CommonObject
{
    public class CommonItem
    {
        #region 变量

        /// <summary>
        /// 检查运行状态的动态参数对象
        /// </summary>
        public bool hasPermission = false;

        /// <summary>
        /// 信息
        /// </summary>
        public string Info = null;

        /// <summary>
        /// 判断是否成功
        /// </summary>
        public bool isSuccess = true;

        #endregion

        #region 事件

        /// <summary>
        /// 定义改变事件
        /// </summary>
        public event InfoChangeHandler OnChange;

        /// <summary>
        /// 通知改变
        /// </summary>
        public virtual void Change()
        {
            // The null check skips raising the event when nobody has subscribed.
            if (OnChange != null)
            {
                try
                {
                    OnChange(this);
                }
                catch (Exception ex)
                {
                    // Handler exceptions are logged and swallowed, so Change does not throw from
                    // them. When several handlers are attached, one that throws stops the handlers
                    // after it.
                    GARVENEX.CommonFunction.Logger.Info("执行改变事件时出错" + ex.ToString());
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// 参数对象
    /// </summary>
    public class AllowModifyETItem : CommonItem
    {
    }
}
