/*
 * Holds the details of one air ticket order as plain text: passenger counts, flight and route,
 * times, fares, fees, payment and refund state. Every value, including counts and amounts, is a
 * string, so nothing is parsed, checked or calculated here. Each property reads or writes its own
 * private field with no side effects. Callers fill the fields in any order, and any field never
 * set stays null.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace GARVENEX.PlatObject.Object
{
    /// <summary>
    /// Fields relate only by convention; the class never checks one value against another. Two
    /// instances with equal contents are still unequal under ==, because no equality members are
    /// defined.
    /// </summary>
    public class OrderInfo
    {
        /// <summary>
        /// Adult count as text. Together with childNum and infantNum it makes up the party, but
        /// passengerNum is stored separately. With "2", "1" and "0" set here, PassengerNum still
        /// reads null until a caller sets it to "3".
        /// </summary>
        private string adultNum;

        /// <summary>
        /// Money amount kept as a string. Arithmetic needs a parse first, and decimal.Parse throws
        /// ArgumentNullException on a field that was never set.
        /// </summary>
        private string agentFee;

        private string agentMan;

        /// <summary>
        /// Times and dates here, in flightDate, leaveTime and orderTime, have no enforced format.
        /// String comparison orders them correctly only when every value uses the same fixed-width,
        /// most-significant-first layout.
        /// </summary>
        private string arrivalTime;

        /// <summary>
        /// Identifier text is stored exactly as given, so leading zeros and letters survive where a
        /// numeric type would lose them. The same holds for fileNo, payNo, pnr and ticketNo.
        /// </summary>
        private string bankOrderNo;

        /// <summary>
        /// A count held as text, like the other *Num fields; "" and null both mean no value was
        /// given.
        /// </summary>
        private string changeNum;

        private string childNum;

        private string creatorId;

        /// <summary>
        /// Another string amount. Parsing "1,000.50" with decimal.Parse depends on the current
        /// culture's separators, so results can differ from machine to machine.
        /// </summary>
        private string creditPayMoney;

        private string fileNo;

        private string flightDate;

        private string flightNum;

        /// <summary>
        /// Route endpoints; from and to are not checked against each other, so equal values are
        /// accepted.
        /// </summary>
        private string from;

        private string infantNum;

        private string leaveTime;

        /// <summary>
        /// Status and type codes (also orderType, refundStatus, ticketType, tktType) are free text
        /// with no enum behind them. == on strings is ordinal and case-sensitive, so "A" and "a"
        /// count as different codes.
        /// </summary>
        private string orderStatus;

        private string orderTime;

        private string orderType;

        private string passengerNum;

        private string payMan;

        private string payNo;

        private string pnr;

        /// <summary>
        /// Refund amount, independent of refundStatus. A refund status can be set while this stays
        /// null, and the reverse.
        /// </summary>
        private string refundMoney;

        private string refundStatus;

        /// <summary>
        /// Tax, ticketPrice, agentFee and totalcost are not linked. Setting TicketPrice to "1000"
        /// and Tax to "50" leaves TotalCost null until it is assigned.
        /// </summary>
        private string tax;

        private string ticketNo;

        private string ticketPrice;

        private string ticketType;

        /// <summary>
        /// Stored and returned as given, like every other field.
        /// </summary>
        private string tktl;

        private string tktType;

        private string to;

        private string totalcost;
        /// <summary>
        /// Every accessor in the class has the same shape. NoInlining keeps each get and set as a
        /// real method call, which the JIT will not fold into the caller. Setters accept null,
        /// empty or any text without validation.
        /// </summary>
        public string AdultNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.adultNum;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.adultNum = value;
            }
        }
        public string AgentFee
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.agentFee;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.agentFee = value;
            }
        }
        public string AgentMan
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.agentMan;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.agentMan = value;
            }
        }
        public string ArrivalTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.arrivalTime;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.arrivalTime = value;
            }
        }
        public string BankOrderNo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.bankOrderNo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.bankOrderNo = value;
            }
        }
        public string ChangeNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.changeNum;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.changeNum = value;
            }
        }
        public string ChildNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.childNum;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.childNum = value;
            }
        }
        public string CreatorId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.creatorId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.creatorId = value;
            }
        }
        public string CreditPayMoney
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.creditPayMoney;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.creditPayMoney = value;
            }
        }
        public string FileNo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.fileNo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.fileNo = value;
            }
        }
        public string FlightDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.flightDate;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.flightDate = value;
            }
        }
        public string FlightNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.flightNum;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.flightNum = value;
            }
        }
        public string From
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.from;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.from = value;
            }
        }
        public string InfantNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.infantNum;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.infantNum = value;
            }
        }
        public string LeaveTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.leaveTime;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.leaveTime = value;
            }
        }
        public string OrderStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.orderStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.orderStatus = value;
            }
        }
        public string OrderTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.orderTime;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.orderTime = value;
            }
        }
        public string OrderType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.orderType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.orderType = value;
            }
        }
        public string PassengerNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.passengerNum;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.passengerNum = value;
            }
        }
        public string PayMan
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.payMan;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.payMan = value;
            }
        }
        public string PayNo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.payNo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.payNo = value;
            }
        }
        /// <summary>
        /// Returns the pnr field unchanged; it is not trimmed or case-normalised.
        /// </summary>
        public string Pnr
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.pnr;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.pnr = value;
            }
        }
        public string RefundMoney
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.refundMoney;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.refundMoney = value;
            }
        }
        public string RefundStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.refundStatus;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.refundStatus = value;
            }
        }
        public string Tax
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.tax;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.tax = value;
            }
        }
        public string TicketNo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ticketNo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ticketNo = value;
            }
        }
        public string TicketPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ticketPrice;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ticketPrice = value;
            }
        }
        public string TicketType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ticketType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ticketType = value;
            }
        }
        public string Tktl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.tktl;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.tktl = value;
            }
        }
        public string TktType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.tktType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.tktType = value;
            }
        }
        public string To
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.to;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.to = value;
            }
        }
        /// <summary>
        /// Backed by the field totalcost, written in lower case. The getter returns only what was
        /// last assigned and never sums the other amounts.
        /// </summary>
        public string TotalCost
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.totalcost;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.totalcost = value;
            }
        }
        /// <summary>
        /// Does nothing, so every field starts as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderInfo()
        {
        }


    }
}
