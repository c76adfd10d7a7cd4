/*
 * Orders flights by their first cabin's commission, with positive values first and higher values
 * first. Equal commissions fall back to earlier LeaveTime. Every flight needs at least one cabin,
 * or indexing [0] throws.
 */
using GARVENEX.PlatObject.Object;
using System;

namespace GARVENEX.PlatObject.Function
{
    public class FlightCommissionSort
    {
        public int SortFlight(FlightInfo4Plat f1, FlightInfo4Plat f2)
        {
            if (f1.CabinInfo[0].Commission <= new decimal(0) && f2.CabinInfo[0].Commission > new decimal(0)) return 1;
            else if (f1.CabinInfo[0].Commission > new decimal(0) && f2.CabinInfo[0].Commission <= new decimal(0)) return -1;
            else if (f1.CabinInfo[0].Commission.CompareTo(f2.CabinInfo[0].Commission) == 0)return f1.LeaveTime.CompareTo(f2.LeaveTime);
            else return -f1.CabinInfo[0].Commission.CompareTo(f2.CabinInfo[0].Commission);
        }
    }
}
