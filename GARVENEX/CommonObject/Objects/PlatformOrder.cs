namespace GARVENEX.CommonObject.Objects
{
   /// <summary>
   /// Order fields as reported by the ticketing platform. Every member, including times, prices and
   /// counts, is kept as a string, so any parsing or validation is left to the caller. RunningState
   /// holds the order status that monitoring checks, and it is kept separately from status, which
   /// records the ticket-issuing state.
   /// </summary>
   public class PlatformOrder
    {
       /// <summary>
       /// 订单oid
       /// </summary>
       public string orderNo { get; set; }
       /// <summary>
       /// 应付日期
       /// </summary>
       public string priceDue { get; set; }
       /// <summary>
       /// 支付时间
       /// </summary>
       public string payTime { get; set; }
       /// <summary>
       /// 订单有几个子订单
       /// </summary>
       public string SmallPnrNo { get; set; }
       /// <summary>
       /// 提出子订单的本目
       /// </summary>
       public string bigPNR { get; set; }
       /// <summary>
       /// 出票状态
       /// </summary>
       public string status { get; set; }
       /// <summary>
       /// 出票类型
       /// </summary>
       public string ticketType { get; set; }
        /// <summary>
       /// 航司二字码
        /// </summary>
       public string airLineCode { get; set; }
       /// <summary>
       /// 航班号
       /// </summary>
       public string flightNo { get; set; }
       /// <summary>
       /// 出发机场
       /// </summary>
       public string departureAirport { get; set; }
       /// <summary>
       /// 到达机场
       /// </summary>
       public string arrivalAirport { get; set; }
       /// <summary>
       /// 出发时间
       /// </summary>
       public string departureTime { get; set; }
       /// <summary>
       /// 到达时间
       /// </summary>
       public string arrivalTime { get; set; }
       /// <summary>
       /// 舱位
       /// </summary>
       public string cabin { get; set; }
       /// <summary>
       /// 舱位价格
       /// </summary>
       public string cabinPrice { get; set; }
       /// <summary>
       /// 乘机人
       /// </summary>
       public string passengers { get; set; }
       /// <summary>
       /// 盯控需要的订单状态
       /// </summary>
       public string RunningState { get; set; }  
    }
}
