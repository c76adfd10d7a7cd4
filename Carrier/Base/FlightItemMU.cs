using System.Collections.Generic;
using System.Web;

namespace Carrier.Base
{
    /// <summary>
    /// 航班信息
    /// </summary>
    public class FlightItemMU
    {
        /// <summary>
        /// 所有舱位信息
        /// </summary>
        public List<CabinItemMU> cabins { get; set; }

        /// <summary>
        /// 机型
        /// </summary>
        public string acfamily { get; set; }

        /// <summary>
        /// 承运公司
        /// </summary>
        public string airlineName { get; set; }

        /// <summary>
        /// 到达机场三字码
        /// </summary>
        public string arrCd { get; set; }

        /// <summary>
        /// 到达城市
        /// </summary>
        public string arrCity { get; set; }

        /// <summary>
        /// 到达城市名
        /// </summary>
        public string arrCityNm { get; set; }

        /// <summary>
        /// 到达机场
        /// </summary>
        public string arrNm { get; set; }

        /// <summary>
        /// 到达航站楼
        /// </summary>
        public string arrTerm { get; set; }

        /// <summary>
        /// 到达时间
        /// </summary>
        public string arrTime { get; set; }

        /// <summary>
        /// 二字码
        /// </summary>
        public string carrier { get; set; }

        /// <summary>
        /// 是否代码共享航班
        /// </summary>
        public bool codeShare { get; set; }

        /// <summary>
        /// 起飞机场三字码
        /// </summary>
        public string deptCd { get; set; }

        /// <summary>
        /// 起飞城市
        /// </summary>
        public string deptCity { get; set; }

        /// <summary>
        /// 起飞城市名
        /// </summary>
        public string deptCityNm { get; set; }

        /// <summary>
        /// 起飞时间-周几
        /// </summary>
        public string deptDay { get; set; }

        /// <summary>
        /// 起飞机场
        /// </summary>
        public string deptNm { get; set; }

        /// <summary>
        /// 起飞航站楼
        /// </summary>
        public string deptTerm { get; set; }

        /// <summary>
        /// 起飞时间
        /// </summary>
        public string deptTime { get; set; }

        /// <summary>
        /// 持续时间
        /// </summary>
        public string duration { get; set; }

        /// <summary>
        /// 航班号
        /// </summary>
        public string flightNo { get; set; }

        /// <summary>
        /// 航班序号
        /// </summary>
        public string index { get; set; }

        /// <summary>
        /// 是否灵雁产品
        /// </summary>
        public bool lingyanFlag { get; set; }

        /// <summary>
        /// 是否含餐食
        /// </summary>
        public bool mealType { get; set; }

        /// <summary>
        /// 经停点
        /// </summary>
        public string segVia { get; set; }

        /// <summary>
        /// 共享航班公司
        /// </summary>
        public string shareAirlineName { get; set; }

        /// <summary>
        /// 共享航班二字码
        /// </summary>
        public string shareCarrier { get; set; }

        /// <summary>
        /// 共享航班号
        /// </summary>
        public string shareFlightNo { get; set; }

        /// <summary>
        /// 每段的最低价格
        /// </summary>
        public string lowerPrice { get; set; }
    }
}
