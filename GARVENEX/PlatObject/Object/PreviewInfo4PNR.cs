/*
 * Serializable holder that pairs a list of flight segments with a list of fares for building a
 * PNR; both lists start out null until a caller assigns them.
 */
using System;
using System.Collections.Generic;

namespace GARVENEX.PlatObject.Object
{
    /// <summary>
    /// 自己生成PNR对象
    /// </summary>
    [Serializable]
    public class PreviewInfo4PNR
    {
        /// <summary>
        /// 航段信息
        /// </summary>
        private List<FlightInfo4PNR> flightsInfo;

        /// <summary>
        /// 运价信息
        /// </summary>
        private List<PlatFareInfo> platFare;

        /// <summary>
        /// 航段信息
        /// </summary>
        public List<FlightInfo4PNR> FlightsInfo
        {
            get { return flightsInfo; }
            // The setter stores the caller's list reference, so later changes made through that
            // list are visible here.
            set { flightsInfo = value; }
        }

        /// <summary>
        /// 运价信息
        /// </summary>
        public List<PlatFareInfo> PlatFare
        {
            get { return platFare; }
            set { platFare = value; }
        }
    }
}
