/*
 * Serializable record of one traveler, that traveler's flight segments and a ticket-number string;
 * it holds no logic beyond plain get and set.
 */
using System;

namespace GARVENEX.PlatObject.Object
{
    [Serializable]
    public class TicketContent
    {
        private ETPassengerInfo traveler;
        /// <summary>
        /// This is an array rather than a list, so callers must replace it whole to change how many
        /// flights it holds.
        /// </summary>
        private FlightInfo4PNR[] flight;
        private string ticketNums;

        /// <summary>
        /// 旅客
        /// </summary>
        public ETPassengerInfo Traveler
        {
            get => traveler;
            set => traveler = value;
        }

        /// <summary>
        /// 航班信息：这里存储为FlightInfo4PNR对象
        /// </summary>
        public FlightInfo4PNR[] Flight
        {
            get => flight;
            set => flight = value;
        }

        public string TicketNums
        {
            get => ticketNums;
            set => ticketNums = value;
        }
    }
}
