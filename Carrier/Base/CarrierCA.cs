using System.Collections.Generic;
using Newtonsoft.Json;

namespace Carrier.Base
{
    /// <summary>
    /// 国航官网B2C
    /// </summary>
    public class CarrierCA : CarrierB2C
    {
        public CarrierCA()
        {
            aircode = "CA";
        }

        protected override string Host
        {
            get { return "www.airchina.com.cn"; }
        }

        /// <summary>
        /// 查询航班与价格，可带优惠码
        /// </summary>
        public FlightSearchResultCA AirSearchFlight(string dep, string arr, string date, string adt, string chd, string couponCode)
        {
            errMsg = "";
            lastVisit = System.DateTime.Now;
            string result = Post("/b2c/flightSearch.do", "dep=" + Enc(dep) + "&arr=" + Enc(arr) + "&date=" + Enc(date) + "&adt=" + Enc(adt) + "&chd=" + Enc(chd) + "&couponCode=" + Enc(couponCode));
            if (result == null)
            {
                return new FlightSearchResultCA { resultMsg = errMsg, flights = null, items = new List<ItemPriceCA>() };
            }
            return JsonConvert.DeserializeObject<FlightSearchResultCA>(result);
        }

        /// <summary>
        /// 选定舱位（index 由查询结果给出），返回该航班及价格明细
        /// </summary>
        public FlightSearchResultCA getSimpleTaxInfo(string index)
        {
            errMsg = "";
            lastVisit = System.DateTime.Now;
            string result = Post("/b2c/flightSelect.do", "index=" + Enc(index));
            if (result == null)
            {
                return new FlightSearchResultCA { resultMsg = errMsg, flights = new List<FlightItemCA>(), items = new List<ItemPriceCA>() };
            }
            return JsonConvert.DeserializeObject<FlightSearchResultCA>(result);
        }

        public List<SearchItem> AirQueryOrders(string state, string pnr, string from, string end, string orderno, string tktno, string telphone, int page, out int recount, out int repages)
        {
            return QueryOrders("state=" + Enc(state) + "&pnr=" + Enc(pnr) + "&from=" + Enc(from) + "&end=" + Enc(end) + "&orderNo=" + Enc(orderno) + "&tktNo=" + Enc(tktno) + "&tel=" + Enc(telphone), page, out recount, out repages);
        }

        public RET_CODE WebOrderInfo(string orderno, string orderDate, out string strurl, out byte[] data, out string strCookies, out string additionHearders)
        {
            return OrderInfo(orderno, out strurl, out data, out strCookies, out additionHearders);
        }
    }
}
