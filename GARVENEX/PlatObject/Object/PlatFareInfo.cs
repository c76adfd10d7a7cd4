/*
 * Holds one fare offer from a platform: ticket price, commission, commission amount, price to pay,
 * and the policy id and type it came from. The four amounts are decimals and do not depend on each
 * other, so callers must set each one. Setting TicketPrice to 1000 leaves PayPrice at 0 until it
 * is assigned too.
 */
using System;
using System.Runtime.CompilerServices;

namespace GARVENEX.PlatObject.Object
{
    public class PlatFareInfo
    {
        /// <summary>
        /// commission and commissionPrice are two independent decimals, and neither is computed
        /// from the other or from ticketPrice.
        /// </summary>
        private decimal commission;

        private decimal commissionPrice;

        private decimal payPrice;

        private string policyId;

        private string policyType;

        /// <summary>
        /// Decimal keeps exact base-10 amounts, so 0.1 + 0.2 equals 0.3 here, unlike with double.
        /// </summary>
        private decimal ticketPrice;
        public decimal Commission
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.commission;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.commission = value;
            }
        }
        public decimal CommissionPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.commissionPrice;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.commissionPrice = value;
            }
        }
        public decimal PayPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.payPrice;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.payPrice = value;
            }
        }
        public string PolicyId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.policyId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.policyId = value;
            }
        }
        public string PolicyType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.policyType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.policyType = value;
            }
        }
        public decimal TicketPrice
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
        /// <summary>
        /// Every decimal starts at 0m, and PolicyId and PolicyType start as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PlatFareInfo()
        {
        }
    }
}
