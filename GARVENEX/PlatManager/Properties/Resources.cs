namespace GARVENEX.Shop2.Properties
{
    internal static class Resources
    {
        internal static string OtherPlatCompare_Login_平台登录错误 => "{0}平台登录错误：{1}";
        internal static string OtherPlatCompare_GetVerifyPic_平台获取验证码出现未知错误 => "{0}平台获取验证码出现未知错误：{1}";
        internal static string OtherPlatCompare_Login_平台登录出现未知错误 => "{0}平台登录出现未知错误：{1}";
        internal static string OtherPlatCompare_LoginPlatNo_订单编号或订单类型或PNR不能为空 => "订单编号或订单类型或PNR不能为空";
        internal static string OtherPlatCompare_LoginPlatNo_平台通过订单号获取订单出现未知错误 => "{0}平台通过订单号获取订单出现未知错误：{1}";
        internal static string OtherPlatCompare_GetRefundOptionsByPlat_平台获取退票费率出现未知错误 => "{0}平台获取退票费率出现未知错误：{1}";
        internal static string OtherPlatCompare_ApplyRefund_平台提交退单出现未知错误 => "{0}平台提交退单出现未知错误：{1}";
        internal static string OtherPlatCompare_GetPayPage4Pnr_平台获取大宗卡支付页面出现未知错误 => "{0}平台获取大宗卡支付页面出现未知错误：{1}";
        internal static string OtherPlatManager_GetPlatByAccount_账号不能为空 => "账号不能为空";
        internal static string OtherPlatManager_CreateGetPlat_平台 => "平台";
        internal static string OtherPlatManager_CreateGetPlat_暂未接入 => "暂未接入";
        internal static string PlatOrderService_KeepLoginThread_平台保持登录出现错误 => "平台保持登录出现错误：";
        internal static string PlatOrderService_KeepLoginThread_线程每1分钟执行保持登录操作出现错误 => "线程每1分钟执行保持登录操作出现错误：";
    }
}
