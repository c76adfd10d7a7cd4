using System;
using System.Collections.Generic;

namespace GARVENEX.Entity.Model
{
    /// <summary>
    /// 航班
    /// </summary>
    public class FlightItem
    {
        public FlightItem()
        {
            CabinPriceItems = new List<CabinPriceItem>();
        }

        public int SortNo { get; set; }
        public string AirCode { get; set; }
        public string FlightNo { get; set; }
        public DateTime DepartTime { get; set; }
        public DateTime ArriveTime { get; set; }
        public string PlaneType { get; set; }
        public string DepartAirport { get; set; }
        public string ArriveAirport { get; set; }
        public string DepartTerm { get; set; }
        public string ArriveTerm { get; set; }
        /// <summary>
        /// 经停机场
        /// </summary>
        public string SegAirport { get; set; }
        public bool IsShare { get; set; }
        public string ShareFlightNo { get; set; }
        public List<CabinPriceItem> CabinPriceItems { get; set; }
    }

    /// <summary>
    /// 舱位价格
    /// </summary>
    public class CabinPriceItem
    {
        public string Cabin { get; set; }
        public decimal Price { get; set; }
        public string PriceType { get; set; }
        public int Seat { get; set; }
        public string TicketRule { get; set; }
        public string Ext1 { get; set; }
    }

    /// <summary>
    /// 行程的一段
    /// </summary>
    public class FlightStep
    {
        public FlightStep()
        {
            FlightList = new List<FlightItem>();
        }

        public int TripSortNo { get; set; }
        public string DepartCity { get; set; }
        public string ArriveCity { get; set; }
        public List<FlightItem> FlightList { get; set; }
    }

    /// <summary>
    /// 选中的航班舱位
    /// </summary>
    public class FlightCabinSelectedItem
    {
        public FlightItem FlightItem { get; set; }
        public CabinPriceItem CabinPriceItem { get; set; }
    }

    /// <summary>
    /// 航班查询条件
    /// </summary>
    public class FlightSearchFilter
    {
        public string DepartureAirport { get; set; }
        public string ArriveAirport { get; set; }
        public DateTime TravelDate { get; set; }
        public DateTime? ReturnDate { get; set; }
        public string AirCode { get; set; }
        public string SaleChannel { get; set; }
        public int Amount_ADT { get; set; }
        public int Amount_CNN { get; set; }
        public int Amount_INF { get; set; }
    }

    public enum TripType
    {
        OW,
        RT
    }

    public class EventArgs<T> : EventArgs
    {
        public EventArgs(T data)
        {
            EventData = data;
        }

        public T EventData { get; private set; }
    }
}
