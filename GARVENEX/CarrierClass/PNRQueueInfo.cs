using System.Collections.Generic;
using Carrier.Base;

namespace GARVENEX.CarrierClass
{
    /// <summary>
    /// B2B账号
    /// </summary>
    public class CarrierUsersBase
    {
        public string carrier { get; set; }
        public string b2buser { get; set; }
        public string b2bpwd { get; set; }
        public string vipcode { get; set; }
        public string linkphone { get; set; }
        public string linkman { get; set; }
        public string ext1 { get; set; }
    }

    /// <summary>
    /// 乘客
    /// </summary>
    public class PassengersInfo
    {
        public string PassengerName { get; set; }
        public string IdNo { get; set; }
        public string TicketNo { get; set; }
    }

    /// <summary>
    /// PNR处理队列中的一条记录，交给 PNRProcessor.RunPNR 处理
    /// </summary>
    public class PNRQueueInfo
    {
        public string PNR { get; set; }
        public string SmallPNR { get; set; }
        public PNRState State { get; set; }
        public TicketState TicketState { get; set; }
        public CarrierUsersBase carrierUserBase { get; set; }
        public bool isgroup { get; set; }
        public string AirOrderNO { get; set; }
        public string payPrice { get; set; }
        public string PostData { get; set; }
        public bool equalTicketPrice { get; set; }
        public List<PassengersInfo> passengersinfos { get; set; }
        public List<CommTktInfo> lcti { get; set; }
        public PolicyData selectPolicy { get; set; }
        public string OpType { get; set; }
        public string ticketPrice { get; set; }
        public string allTax { get; set; }
        public string PlatformCode { get; set; }
        public string PlatformOrderNo { get; set; }
        public string platTicketPrice { get; set; }
        public string AUTOHAND { get; set; }
        public decimal MinPayPrice { get; set; }
        public decimal MaxPayPrice { get; set; }
        public string Error_msg { get; set; }

        /// <summary>
        /// 队列表格“状态”列
        /// </summary>
        public string StateName
        {
            get
            {
                switch (State)
                {
                    case PNRState.Policy: return "获取政策";
                    case PNRState.Order: return "生成订单";
                    case PNRState.Pay: return "支付";
                    case PNRState.Cancel: return "取消订单";
                    case PNRState.Ticket: return "出票";
                    case PNRState.Refund: return "退票";
                    case PNRState.OrderSuspend: return "暂停";
                    case PNRState.OrderResume: return "恢复";
                    case PNRState.shengcang: return "升舱";
                    case PNRState.ErrorRefund: return "错误退款";
                    case PNRState.View: return "查看订单";
                    case PNRState.RefundDetail: return "查询退票费用";
                    default: return "完成";
                }
            }
        }
    }
}
