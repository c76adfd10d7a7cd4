using System.Collections.Generic;

namespace Carrier.Base
{
    /// <summary>
    /// 国航航班查询结果类
    /// </summary>
    public class FlightSearchResultCA
    {
        /// <summary>
        /// 航班列表
        /// </summary>
        public List<FlightItemCA> flights
        { get; set; }

        /// <summary>
        /// 结果信息描述
        /// </summary>
        public string resultMsg
        { get; set; }

        /// <summary>
        /// 接口返回舱位列表
        /// </summary>
        public List<ItemPriceCA> items
        { get; set; }

        /// <summary>
        /// 行程名
        /// </summary>
        public string TripName
        { get; set; }
    }

    /// <summary>
    /// 舱位信息项
    /// </summary>
    public class ItemPriceCA
    {
        /// <summary>
        /// 舱位
        /// </summary>
        public string item;

        /// <summary>
        /// 舱位折扣
        /// </summary>
        public string price;
    }
}
