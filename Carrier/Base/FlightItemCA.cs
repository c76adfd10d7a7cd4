using System.Web;

namespace Carrier.Base
{
    /// <summary>
    /// 国航航班信息
    /// </summary>
    public class FlightItemCA
    {
        /// <summary>
        /// 航班号
        /// </summary>
        public string Flight { get; set; }

        /// <summary>
        /// 出发时间
        /// </summary>
        public string Depart { get; set; }

        /// <summary>
        /// 到达时间
        /// </summary>
        public string Arrive { get; set; }

        /// <summary>
        /// 起点和终点机场
        /// </summary>
        public string Airports { get; set; }

        /// <summary>
        /// 起点和终点机场提示
        /// </summary>
        public string AirportsTip { get; set; }

        /// <summary>
        /// 是否为共享航班
        /// </summary>
        public bool isShare { get; set; }

        /// <summary>
        /// 共享航班提示
        /// </summary>
        public string shareTip { get; set; }

        /// <summary>
        /// 航班类型
        /// </summary>
        public string flightType { get; set; }

        /// <summary>
        /// 头等舱价格
        /// </summary>
        public string PriceF { get; set; }

        /// <summary>
        /// 头等舱余票
        /// </summary>
        public string SeatF { get; set; }

        /// <summary>
        /// 头等舱，为下一步预定提供的标识
        /// </summary>
        public string indexF { get; set; }

        /// <summary>
        /// 公务舱价格
        /// </summary>
        public string PriceC { get; set; }

        /// <summary>
        /// 公务舱余票
        /// </summary>
        public string SeatC { get; set; }

        /// <summary>
        /// 公务舱，为下一步预定提供的标识
        /// </summary>
        public string indexC { get; set; }

        /// <summary>
        /// 二折价
        /// </summary>
        public string PriceY1 { get; set; }

        /// <summary>
        /// 二折舱余票
        /// </summary>
        public string SeatY1 { get; set; }

        /// <summary>
        /// 二折舱，为下一步预定提供的标识
        /// </summary>
        public string indexY1 { get; set; }

        /// <summary>
        /// 三至五折
        /// </summary>
        public string PriceY2 { get; set; }

        /// <summary>
        /// 三至五折余票
        /// </summary>
        public string SeatY2 { get; set; }

        /// <summary>
        /// 三至五折舱，为下一步预定提供的标识
        /// </summary>
        public string indexY2 { get; set; }

        /// <summary>
        /// 全价
        /// </summary>
        public string PriceY3 { get; set; }

        /// <summary>
        /// 全价舱余票
        /// </summary>
        public string SeatY3 { get; set; }

        /// <summary>
        /// 全价舱，为下一步预定提供的标识
        /// </summary>
        public string indexY3 { get; set; }

        /// <summary>
        /// 国航的舱位返回
        /// </summary>
        public string Cabin { get; set; }
    }
}
