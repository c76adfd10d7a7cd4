using System.Collections.Generic;

namespace Carrier.Base
{
    /// <summary>
    /// 下单总参数
    /// </summary>
    public class OrderPreIn_Price_MU
    {
        /// <summary>
        /// 机票价格组
        /// </summary>
        public List<paxPrice_MU> paxPriceList { get; set; }

        /// <summary>
        /// 航程信息
        /// </summary>
        public routingInfo_MU routingInfo { get; set; }

        /// <summary>
        ///乘机信息
        /// </summary>
        public List<airPaxInfo_MU> airPaxInfoList { get; set; }

        /// <summary>
        /// 联系人
        /// </summary>
        public contactInfo_MU contactInfo { get; set; }

        /// <summary>
        /// sessionId
        /// </summary>
        public string sessionId { get; set; }



    }

}
