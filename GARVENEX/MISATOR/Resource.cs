namespace GARVENEX.MISATOR
{
    /// <summary>
    /// 联合出票界面文字
    /// </summary>
    public class Resource
    {
        /// <summary>
        /// 订单状态文字：等待支付(订单可支付)
        /// </summary>
        public static string WaitOrder { get { return "等待支付"; } }
        /// <summary>
        /// 订单状态文字：等待出票(可查看留言)
        /// </summary>
        public static string WaitTicket { get { return "等待出票"; } }
        public static string cbNoBindingPlatform { get { return "尚未绑定联合出票平台，请先在出票平台设置中完成身份认证"; } }
        public static string cbCustomerWantPay { get { return "联合出票采购订单"; } }
        public static string cbJxFxWantPay { get { return "联合出票分拣订单"; } }
        public static string cbCheckAtLeast1Status { get { return "请至少选择一种订单状态"; } }
        public static string refbCountNotRight { get { return "订单数量不正确"; } }
        public static string refbPATInfoError { get { return "PAT信息有误"; } }
        public static string refbPNRINfoError { get { return "PNR信息有误"; } }
        public static string refbUnknow { get { return "未知错误"; } }
        public static string PNR_Not_Correct { get { return "PNR编码不正确"; } }
        public static string PNR_Cancel_Cant_Pat { get { return "PNR已取消，不能PAT"; } }
        public static string NO_FIND_OFFICECODE { get { return "未找到OFFICE号"; } }
        public static string hint { get { return "提示"; } }
        public static string saveFaild { get { return "操作失败："; } }
    }
}
