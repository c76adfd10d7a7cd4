namespace GARVENEX.Properties
{
    internal static partial class Resources
    {
        internal static string HY_51BK => "-1";
        internal static string HY_error51bk => "用户名或密码错误";
        internal static string HY_51BKV2 => "-2";
        internal static string HY_error51bkv2 => "账号已被禁用";
        internal static string HY_51BKV3 => "-3";
        internal static string HY_error51bkv3 => "账号未审核";
        internal static string HY_51BKG => "-4";
        internal static string HY_error51bkg => "验证码错误";
        internal static string HY_51BKPING => "-5";
        internal static string HY_error51bkping => "登录过于频繁";
        internal static string HY_51BKWAI => "-6";
        internal static string HY_error51bkwai => "登录地点异常";
        internal static string HY_CreateSuccess => "订单创建成功";
        internal static string HY_AssignSuccess => "订单分配成功";
        internal static string HY_UnPayCranched => "未支付被抢单";
        internal static string HY_Cancel => "申请取消";
        internal static string HY_TicketOutSuccess => "出票成功";
        internal static string HY_Canceled => "已取消";
        internal static string HY_TicketOutSuccess2 => "已出票";
        internal static string HY_ApplyRefund => "申请退票";
        internal static string HY_TicketOutFailed => "出票失败";
        internal static string HY_UnTicketOut => "未出票";
        internal static string HY_ApplyChange => "申请改期";
        internal static string HY_ChangeSucceed => "改期成功";
        internal static string HY_ChangeFailed => "改期失败";
        internal static string HY_ChangeSucceed2 => "已改期";
        internal static string HY_AssignFailed => "订单分配失败";
        internal static string HY_CreateFailed => "订单创建失败";
        internal static string HY_TicketOutSuccess3 => "出票完成";
        internal static string HY_RefundSucceed => "退票成功";
        internal static string HY_NotOrder => "非订单";
        internal static string HY_CharterFlight => "包机航班";
        internal static string HY_InternationalFlight => "国际航班";
        internal static string HY_MilitaryFlight => "军残航班";
        internal static string HY_Overdue => "已过期";
        internal static string HY_TicketOutFailed2 => "出票失败待处理";
        internal static string HY_NewHyVersion => "新版订单";
        internal static string HY_NoRefound => "不退款";
        internal static string HY_NoDisruptedSeats => "无座位被打乱";
        internal static string HY_ChangeFailed2 => "改期未成功";
        internal static string HY_RefundFailed => "退票失败";
        internal static string HY_TicketOutSuccess4 => "出票成功待确认";
        internal static string HY_TicketOutSuccess5 => "出票成功已通知";
        internal static string HY_RefundFailed2 => "退票失败已退款";
        internal static string WRY_RefundFailed => "退款失败";
        internal static string WRY_RefundSuccess => "退款成功";
        internal static string WRY_RefundFailed2 => "拒绝退款";
        internal static string WRY_ApplyRefund => "申请退款";
        internal static string WRY_WaitRefund => "等待退款";
        internal static string WRY_CommunicationWithAirport => "与航空公司沟通中";
        internal static string WRY_WaitToPlatformRefund => "等待平台退款";
        internal static string WRY_CommunicationWithAirport2 => "与航空公司沟通完成";
        internal static string WRY_CommunicationWithAirport3 => "与航空公司沟通失败";
        internal static string WRY_CommunicationWithAirport4 => "航空公司拒绝";
        internal static string WRY_JR_Adult => "成人";
        internal static string WRY_JR_Children => "儿童";
    }
}
