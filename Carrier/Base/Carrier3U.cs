using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Common.Helpers;
using GARVENEX.Entity.Model;
using Newtonsoft.Json.Linq;

namespace Carrier.Base
{
    /// <summary>
    /// 川航（3U/9C）B2C；接口供应商航班经中航信B2B查询
    /// </summary>
    public class Carrier3U : CarrierB2C
    {
        public Carrier3U()
        {
            aircode = "3U";
        }

        protected override string Host
        {
            get { return "www.sichuanair.com"; }
        }

        /// <summary>
        /// 查询接口供应商航班。orderData 为建单所需的 PassengerJson 与 CreateBilljson，
        /// WebClient 为本次查询的会话，下单沿用
        /// </summary>
        public List<FlightItem> AirSearchFlightAPI(string dep, string arr, string date, string adt, string chd, string inf, out object orderData, out HttpWebClient WebClient)
        {
            WebClient = new HttpWebClient();
            NameValueCollection data = new NameValueCollection();
            data.Add("org", dep);
            data.Add("dst", arr);
            data.Add("date", date);
            data.Add("adt", adt);
            data.Add("chd", chd);
            data.Add("inf", inf);
            string result = WebClient.PostData("https://biz.travelsky.com/ticketorder/v1/searchflight", data, WebClient.Encoding);
            JObject jo = JObject.Parse(result);
            Dictionary<string, object> od = new Dictionary<string, object>();
            od.Add("PassengerJson", jo["PassengerJson"].ToString());
            od.Add("CreateBilljson", jo["CreateBilljson"].ToString());
            orderData = od;

            List<FlightItem> list = new List<FlightItem>();
            JObject d = JObject.Parse(JObject.Parse(jo["PassengerJson"].ToString())["Data"].ToString());
            int sortNo = 0;
            foreach (JToken f in d["GoTrips"])
            {
                FlightItem fi = new FlightItem();
                fi.SortNo = sortNo++;
                fi.AirCode = f["FlightNo"].ToString().Substring(0, 2);
                fi.FlightNo = f["FlightNo"].ToString();
                fi.DepartTime = DateTime.Parse(f["DepartingTime"].ToString());
                fi.ArriveTime = DateTime.Parse(f["ArrivingTime"].ToString());
                fi.PlaneType = f["PlaneType"].ToString();
                fi.DepartAirport = dep;
                fi.ArriveAirport = arr;
                fi.DepartTerm = f["DepartTerm"].ToString();
                fi.ArriveTerm = f["ArriveTerm"].ToString();
                fi.SegAirport = "";
                fi.CabinPriceItems.Add(new CabinPriceItem { Cabin = f["MoreCabinPriceReason"]["CabinName"].ToString(), Price = (decimal)f["MoreCabinPriceReason"]["RealPrice"], Seat = (int)f["MoreCabinPriceReason"]["Quantity"], PriceType = "B2B" });
                foreach (JToken c in f["CabinPriceList"])
                {
                    fi.CabinPriceItems.Add(new CabinPriceItem { Cabin = c["CabinName"].ToString(), Price = (decimal)c["RealPrice"], Seat = (int)c["Quantity"], PriceType = "B2B" });
                }
                list.Add(fi);
            }
            return list;
        }
    }
}
