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

        /// <summary>
        /// 提交下单所得订单的乘机人，返回订单号与应付金额（orderNo=..&amp;amount=..）
        /// </summary>
        public string SubmitPassengers(string orderno, List<GARVENEX.CommonObject.Passenger> psgs)
        {
            errMsg = "";
            lastVisit = System.DateTime.Now;
            Newtonsoft.Json.Linq.JArray pax = new Newtonsoft.Json.Linq.JArray();
            foreach (GARVENEX.CommonObject.Passenger p in psgs)
            {
                pax.Add(Newtonsoft.Json.Linq.JObject.FromObject(new { name = p.FamilyName + p.GivenName, type = p.PaxType.ToString(), certType = p.CertificateType.ToString(), idNo = p.CertificateNo, born = p.Born.ToString("yyyy-MM-dd"), mobile = p.Mobile }));
            }
            string result = Post("/b2c/orderPassengers.do", "orderNo=" + Enc(orderno) + "&passengers=" + Enc(pax.ToString(Newtonsoft.Json.Formatting.None)));
            if (result != null && result.StartsWith("ERROR:"))
            {
                errMsg = result.Substring(6);
            }
            return result;
        }
    }
}
