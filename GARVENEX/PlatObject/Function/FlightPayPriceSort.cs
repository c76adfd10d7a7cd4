/*
 * Orders flights by the first cabin's pay price for use as a sort comparison: flights without
 * cabins go last, positive prices come before zero or negative ones, prices ascend, and equal
 * prices fall back to departure time.
 */
using System;
using GARVENEX.PlatObject.Object;

namespace GARVENEX.PlatObject.Function
{
    /// <summary>
    /// 预订公布价排序
    /// </summary>
    public class FlightPayPriceSort
    {
        public int SortFlight(FlightInfo4Plat f1, FlightInfo4Plat f2)
        {
            if (f1.CabinInfo.Length < 1)
                return f2.CabinInfo.Length < 1 ? 0 : 1;
            if (f2.CabinInfo.Length < 1)
                return -1;
            // For example, 0 against 500 returns 1, so the 0-priced flight sorts after the 500
            // one.
            if (f1.CabinInfo[0].PayPrice <= 0 && f2.CabinInfo[0].PayPrice > 0)
                return 1;
            if (f1.CabinInfo[0].PayPrice > 0 && f2.CabinInfo[0].PayPrice <= 0)
                return -1;
            if (f1.CabinInfo[0].PayPrice.CompareTo(f2.CabinInfo[0].PayPrice) == 0)
                return f1.LeaveTime.CompareTo(f2.LeaveTime);
            return f1.CabinInfo[0].PayPrice.CompareTo(f2.CabinInfo[0].PayPrice);
        }
    }
}
