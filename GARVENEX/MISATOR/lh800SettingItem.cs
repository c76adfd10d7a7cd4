using GARVENEX.CommonObject;

namespace GARVENEX.MISATOR
{
    /// <summary>
    /// 联合出票平台身份认证设置
    /// </summary>
    public class lh800SettingItem : CommonItem
    {
        /// <summary>
        /// 授权模式 L:分销 P:分拣
        /// </summary>
        public string xt = string.Empty;
        public string SupplierKey = string.Empty;
        public string SupplierName = string.Empty;
        public string BuyerKey = string.Empty;
        public string BuyerName = string.Empty;
        /// <summary>
        /// 是否启用供应商 1:启用 0:停用
        /// </summary>
        public string IsUseSupplier = "0";
        /// <summary>
        /// 是否启用发单方 1:启用 0:停用
        /// </summary>
        public string IsUseBuyer = "0";

        public new event lh800ChangeHandler OnChange;

        public override void Change()
        {
            if (OnChange != null)
            {
                try
                {
                    OnChange(this);
                }
                catch (System.Exception ex)
                {
                    GARVENEX.CommonFunction.Logger.Info("执行改变事件时出错" + ex.ToString());
                }
            }
        }
    }
}
