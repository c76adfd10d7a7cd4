/*
 * Holds the details of one flight segment as plain mutable properties: carrier, flight number,
 * cabin, origin and destination codes, names and terminals, departure time, ticket status, fare
 * basis, validity limits and weight allowance. No property validates or converts its value, so
 * callers fill it through the setters after construction and read back exactly what they stored.
 */
using System;

namespace GARVENEX.CommonObject.Objects
{
    public class DetrFlightInfo
    {
        private string carrier;
        public string Carrier
        {
            get { return carrier; }
            set { carrier = value; }
        }

        private string flightNum;
        public string FlightNum
        {
            get { return flightNum; }
            set { flightNum = value; }
        }

        private string cabin;

        public string Cabin
        {
            get { return cabin; }
            set { cabin = value; }
        }
        private string fromSzm;
        public string FromSzm
        {
            get { return fromSzm; }
            set { fromSzm = value; }
        }

        /// <summary>
        /// Unlike FromSzm and FromTerm, this field is not set by the constructor and starts as
        /// null.
        /// </summary>
        private string fromCN;
        public string FromCN
        {
            get { return fromCN; }
            set { fromCN = value; }
        }

        private string fromTerm;
        public string FromTerm
        {
            get { return fromTerm; }
            set { fromTerm = value; }
        }

        private string toSzm;
        public string ToSzm
        {
            get { return toSzm; }
            set { toSzm = value; }
        }

        private string toCN;
        public string ToCN
        {
            get { return toCN; }
            set { toCN = value; }
        }

        private string toTerm;
        public string ToTerm
        {
            get { return toTerm; }
            set { toTerm = value; }
        }

        /// <summary>
        /// The constructor does not set this, so it holds default(DateTime), which is
        /// DateTime.MinValue, until a caller assigns it.
        /// </summary>
        private DateTime leaveTime;
        public DateTime LeaveTime
        {
            get { return leaveTime; }
            set { leaveTime = value; }
        }
      
        private string ticketStatus;
        public string TicketStatus
        {
            get { return ticketStatus; }
            set { ticketStatus = value; }
        }

        private string fareBasis;

        public string FareBasis
        {
            get { return fareBasis; }
            set { fareBasis = value; }
        }

        /// <summary>
        /// The validity limits and the allowance are kept as raw strings with no parsing, so
        /// whatever format was stored reaches readers unchanged.
        /// </summary>
        private string notValidBefore;

        public string NotValidBefore
        {
            get { return notValidBefore; }
            set { notValidBefore = value; }
        }

        private string notValidAfter;

        public string NotValidAfter
        {
            get { return notValidAfter; }
            set { notValidAfter = value; }
        }

        private string allowWeight;

        public string AllowWeight
        {
            get { return allowWeight; }
            set { allowWeight = value; }
        }
        /// <summary>
        /// Sets eight string fields to empty strings so that they never read as null. FromCN, ToCN,
        /// FareBasis, NotValidBefore, NotValidAfter and AllowWeight are left null.
        /// </summary>
        public DetrFlightInfo()
        {
            carrier = "";
            flightNum = "";
            cabin = "";
            fromSzm = "";
            fromTerm = "";
            toSzm = "";
            toTerm = "";
            ticketStatus = "";
        }


    }
}
