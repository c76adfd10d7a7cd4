using System;
using System.Collections.Generic;
using Carrier.Base;
using Common.Helpers;
using GARVENEX.CommonObject;
using GARVENEX.Entity.Model;

namespace GARVENEX.SolleLin.Common
{
    /// <summary>
    /// 东航官网（InfoCache.Cache.mu）的通用航程查询：每段航程一次官网查询
    /// </summary>
    public class CarrierNMU : ICarrierBase
    {
        public HttpWebClient WebClient { get { return null; } }
        public string AirCode { get { return "MU"; } }
        public string SaleChannel { get { return "B2C"; } }
        public string AirCorpName { get { return "东方航空"; } }
        public string SerialCode { get { return "dongfanghangkong"; } }
        public string FlightSelectTip { get { return "请为每段航程选择一个航班舱位"; } }

        public List<string> SupportTripType
        {
            get { return new List<string> { TripType.OW.ToString(), TripType.RT.ToString() }; }
        }

        public List<FlightStep> SearchTripSolution(CarrierContext context)
        {
            FlightSearchFilter f = context.SearchFilter;
            List<FlightStep> steps = new List<FlightStep> { SearchStep(0, f.DepartureAirport, f.ArriveAirport, f.TravelDate) };
            if (f.ReturnDate != null)
            {
                steps.Add(SearchStep(1, f.ArriveAirport, f.DepartureAirport, f.ReturnDate.Value));
            }
            return steps;
        }

        private static FlightStep SearchStep(int sortNo, string dep, string arr, DateTime date)
        {
            FlightSearchResultMU r = InfoCache.Cache.mu.AirSearchFlight(dep, arr, date.ToString("yyyy-MM-dd"));
            if (!string.IsNullOrEmpty(r.resultMsg))
            {
                throw new ApplicationException(r.resultMsg);
            }
            FlightStep step = new FlightStep { TripSortNo = sortNo, DepartCity = dep, ArriveCity = arr };
            foreach (FlightItemMU fm in r.flights)
            {
                FlightItem fi = new FlightItem
                {
                    SortNo = step.FlightList.Count,
                    AirCode = fm.carrier,
                    FlightNo = fm.flightNo,
                    DepartTime = DateTime.Parse(fm.deptTime),
                    ArriveTime = DateTime.Parse(fm.arrTime),
                    PlaneType = fm.acfamily,
                    DepartAirport = fm.deptCd,
                    ArriveAirport = fm.arrCd,
                    DepartTerm = fm.deptTerm,
                    ArriveTerm = fm.arrTerm,
                    SegAirport = fm.segVia,
                    IsShare = fm.codeShare,
                    ShareFlightNo = fm.shareFlightNo
                };
                foreach (CabinItemMU c in fm.cabins)
                {
                    int seat;
                    fi.CabinPriceItems.Add(new CabinPriceItem { Cabin = c.cabinCode, Price = decimal.Parse(c.price), PriceType = c.productNm, Seat = int.TryParse(c.cabinLeft, out seat) ? seat : 10, TicketRule = c.comment, Ext1 = c.index });
                }
                step.FlightList.Add(fi);
            }
            return step;
        }

        /// <summary>
        /// 后一段航班须在前一段到达之后起飞
        /// </summary>
        public bool ValidateSelectedTripSolution(CarrierContext context, List<FlightCabinSelectedItem> selected, out string error)
        {
            error = "";
            for (int i = 1; i < selected.Count; i++)
            {
                if (selected[i].FlightItem.DepartTime <= selected[i - 1].FlightItem.ArriveTime)
                {
                    error = "第" + (i + 1) + "段航班须在第" + i + "段到达之后起飞";
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 旅客类型说明
        /// </summary>
        public static string GetPaxEIType(string psgType)
        {
            switch (psgType)
            {
                case "ADT":
                    return "成人:";
                case "CHD":
                    return "儿童:";
                case "INF":
                    return "婴儿:";
                default:
                    return psgType + ":";
            }
        }
    }
}
