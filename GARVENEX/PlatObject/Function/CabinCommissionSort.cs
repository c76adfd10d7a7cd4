/*
 * Comparison for cabins that puts positive commissions first, highest first. Zero or negative
 * commissions go last and count as equal. For example, 5, 0, 8 sort as 8, 5, 0.
 */
using GARVENEX.PlatObject.Object;
using System;

namespace GARVENEX.PlatObject.Function
{
    public class CabinCommissionSort
    {
        public int SortCabin(CabinInfo c1, CabinInfo c2)
        {
            if (c1.Commission <= new decimal(0) && c2.Commission > new decimal(0)) return 1;
            else if (c1.Commission > new decimal(0) && c2.Commission <= new decimal(0)) return -1;
            else if (c1.Commission <= new decimal(0) && c2.Commission <= new decimal(0)) return 0;             
            else return -c1.Commission.CompareTo(c2.Commission);
        }
    }
}
