/*
 * Comparison for cabins that puts positive pay prices first, cheapest first. Zero or negative
 * prices go last and count as equal. For example, 300, 0, 200 sort as 200, 300, 0.
 */
using GARVENEX.PlatObject.Object;
using System;

namespace GARVENEX.PlatObject.Function
{
    public class CabinPayPriceSort
    {
        public int SortCabin(CabinInfo c1, CabinInfo c2)
        {
            if (c1.PayPrice <= new decimal(0) && c2.PayPrice > new decimal(0)) return 1;
            else if (c1.PayPrice > new decimal(0) && c2.PayPrice <= new decimal(0)) return -1;
            else if (c1.PayPrice <= new decimal(0) && c2.PayPrice <= new decimal(0)) return 0;             
            else return c1.PayPrice.CompareTo(c2.PayPrice);
        }
    }
}
