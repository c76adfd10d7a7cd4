using System.Collections.Generic;
using System.Web;

namespace Carrier.Base
{
    /// <summary>
    /// 航班查询结果
    /// </summary>
    public class FlightSearchResultMU
    {
        /// <summary>
        /// sessionId
        /// </summary>
        public string sessionId { get; set; }

        /// <summary>
        /// 返回码
        /// </summary>
        public string resultCode { get; set; }

        /// <summary>
        /// 返回信息
        /// </summary>
        public string resultMsg { get; set; }

        /// <summary>
        /// 航班列表（从第一段到最后一段）
        /// </summary>
        public List<FlightItemMU> flights { get; set; }
    }
}
