/*
 * Orders CabinInfo entries so that priced cabins with seats left come before cabins with a
 * negative residueCount. Zero prices go last, and the rest sort by ascending ticketPrice.
 */
using System;
using System.Collections.Generic;

namespace GARVENEX.CommonObject.Objects
{
    public class PriceComparer : IComparer<CabinInfo>
    {

        #region IComparer<CabinInfo> 成员

        public int Compare(CabinInfo x, CabinInfo y)
        {
            int i;
            // x with residueCount 3 at 800 against y with -1 at 500 gives -1, so x sorts first
            // despite its higher price. A residueCount of 0 on either side falls through to the
            // price comparison.
            if (x.residueCount > 0 && y.residueCount < 0 && x.ticketPrice > 0)
            {
                i = -1;
            }
            else if (x.residueCount < 0 && y.residueCount > 0 && y.ticketPrice > 0)
            {
                i = 1;
            }
            else
            {
                if (x.ticketPrice == 0 && y.ticketPrice == 0)
                {
                    i = 0;
                }
                else if (x.ticketPrice == 0)
                {
                    i = 1;
                }
                else if (y.ticketPrice == 0)
                {
                    i = -1;
                }
                else
                {
                    i = x.ticketPrice.CompareTo(y.ticketPrice);
                }
            }
            return i;
        }

        #endregion
    }
}
