using System.Collections.Generic;

namespace Carrier.Base
{
    /// <summary>
    /// 南航官网B2C
    /// </summary>
    public class CarrierCZ : CarrierB2C
    {
        public CarrierCZ()
        {
            aircode = "CZ";
        }

        protected override string Host
        {
            get { return "b2c.csair.com"; }
        }

        public List<SearchItem> AirQueryOrders(string state, string pnr, string from, string end, string orderno, string tktno, int page, out int recount, out int repages)
        {
            return QueryOrders("state=" + Enc(state) + "&pnr=" + Enc(pnr) + "&from=" + Enc(from) + "&end=" + Enc(end) + "&orderNo=" + Enc(orderno) + "&tktNo=" + Enc(tktno), page, out recount, out repages);
        }

        public RET_CODE WebOrderInfo(string orderno, out string strurl, out byte[] data, out string strCookies, out string additionHearders)
        {
            return OrderInfo(orderno, out strurl, out data, out strCookies, out additionHearders);
        }

        /// <summary>
        /// 查询航班，返回网站的 OTA_AirLowFareSearchRS 报文
        /// </summary>
        public string AirSearchFlight(string dep, string arr, string date, string cabinType, string airline)
        {
            errMsg = "";
            lastVisit = System.DateTime.Now;
            return Post("/b2c/flightSearch.do", "dep=" + Enc(dep) + "&arr=" + Enc(arr) + "&date=" + Enc(date) + "&cabinType=" + Enc(cabinType) + "&airline=" + Enc(airline));
        }

        /// <summary>
        /// 提交所选航班舱位（CZArg 参数串），返回乘机人录入所需的数据
        /// </summary>
        public string ProcessOrder(string czArg)
        {
            errMsg = "";
            lastVisit = System.DateTime.Now;
            string result = Post("/b2c/processOrder.do", "czArg=" + Enc(czArg));
            if (result != null && result.StartsWith("ERROR:"))
            {
                errMsg = result.Substring(6);
            }
            return result;
        }
    }
}
