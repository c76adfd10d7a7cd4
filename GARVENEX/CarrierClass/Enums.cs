namespace GARVENEX.CarrierClass
{
    /// <summary>
    /// PNR处理队列中一条记录要执行的动作
    /// </summary>
    public enum PNRState
    {
        Policy,
        Order,
        Pay,
        Cancel,
        Ticket,
        Refund,
        OrderSuspend,
        OrderResume,
        shengcang,
        ErrorRefund,
        View,
        RefundDetail,
        OK
    }

    /// <summary>
    /// 出票结果回传平台的状态
    /// </summary>
    public enum TicketState
    {
        No,
        PlatformBackSuccess
    }

    /// <summary>
    /// 航司网站订单状态
    /// </summary>
    public enum STATUS
    {
        ALL,
        WAIT_PAY,
        WAIT_TKT,
        TKT_OK,
        REFUND,
        SUBMIT_OUT,
        WAIT_OUT,
        INVALID,
        SUSPEND,
        ORDER_Approval
    }

    /// <summary>
    /// 订单操作
    /// </summary>
    public enum ORDER_ACTION
    {
        ORDER_CREATE,
        ORDER_PAY,
        ORDER_CANCEL,
        TKT_OUT,
        ERROR_REFUND,
        ORDER_SUSPEND,
        ORDER_RESUME,
        TKT_REFUNF,
        TKT_SC,
        TKT_NO
    }
}
