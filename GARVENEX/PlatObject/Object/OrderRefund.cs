/*
 * Describes one refund request: the platform order id, two reservation codes, the reason, type and
 * seat handling of the request, a list of ticket entries and a remark. Fields are plain stored
 * values with pass-through accessors. Only the ticket list is a reference to a shared array.
 */
using System;
using System.Runtime.CompilerServices;

namespace GARVENEX.PlatObject.Object
{
    public class OrderRefund
    {
        private string platOrderId;

        /// <summary>
        /// crsPnr and icsPnr are separate strings; the class does not require either, nor that they
        /// match.
        /// </summary>
        private string crsPnr;

        private string icsPnr;

        private string applyReason;

        private string applyType;

        private string seatDealType;

        /// <summary>
        /// Null until set. Code that loops over it must check for null first, because an empty
        /// array and null are different states.
        /// </summary>
        private TicketContent[] ticketContent;

        private string remark;

        public string PlatOrderId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.platOrderId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.platOrderId = value;
            }
        }

        public string CrsPnr
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.crsPnr;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.crsPnr = value;
            }
        }
        public string IcsPnr
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.icsPnr;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.icsPnr = value;
            }
        }
        public string ApplyReason
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.applyReason;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.applyReason = value;
            }
        }
        public string ApplyType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.applyType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.applyType = value;
            }
        }
        public string SeatDealType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.seatDealType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.seatDealType = value;
            }
        }
        /// <summary>
        /// The property is named TickeContent while its field is ticketContent. The getter returns
        /// the stored array itself, so a caller that changes an element changes this object's
        /// contents too, and the setter keeps whatever reference it is given.
        /// </summary>
        public TicketContent[] TickeContent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ticketContent;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ticketContent = value;
            }
        }
        public string Remark
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.remark;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.remark = value;
            }
        }

        /// <summary>
        /// All strings and the ticket array start as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OrderRefund()
        {
        }
    }
}
