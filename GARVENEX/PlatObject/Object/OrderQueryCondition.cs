/*
 * Carries the filters for an order search: identifiers, status and type codes, a passenger name
 * and a start and end time. The strings default to null, while the two DateTime values, being
 * value types, default to DateTime.MinValue. The class only stores values and has no rule about
 * which filters must be set or how they combine.
 */
using System;
using System.Runtime.CompilerServices;

namespace GARVENEX.PlatObject.Object
{
    public class OrderQueryCondition
    {
        /// <summary>
        /// String filters cannot tell null from empty. Both are possible, and nothing here treats
        /// either one specially.
        /// </summary>
        private string bankOrderNo;

        private string creatorId;

        /// <summary>
        /// A non-nullable DateTime, so an unset end time reads as DateTime.MinValue and cannot be
        /// told apart from one set to that value on purpose.
        /// </summary>
        private DateTime endTime;

        private string orderNo;

        private string orderStatus;

        private string orderType;

        private string passengerName;

        /// <summary>
        /// Nothing enforces StartTime &lt;= EndTime. Setting a start after the end is stored as
        /// given.
        /// </summary>
        private DateTime startTime;

        private string ticketNo;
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
        /// <summary>
        /// The setter stores the DateTime as passed, including its Kind (Local, Utc or
        /// Unspecified). No conversion between time zones happens here.
        /// </summary>
        public DateTime EndTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.endTime;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.endTime = value;
            }
        }
        public string OrderNo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.orderNo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.orderNo = value;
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
        public string PassengerName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.passengerName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.passengerName = value;
            }
        }
        public DateTime StartTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.startTime;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.startTime = value;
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

        /// <summary>
        /// Leaves every string null and both times at DateTime.MinValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderQueryCondition()
        {
        }
    }
}
