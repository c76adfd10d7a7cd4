/*
 * Holds the amounts and flight segments for one imported PNR: commission, platform rebate, payable
 * and ticket price, plus a parameter object. Every property reads and writes its backing field
 * directly, with no checks or derived values, so the stored amounts need not agree with each
 * other.
 */
using System;
using System.Collections.Generic;

namespace GARVENEX.PlatObject.Object
{
    /// <summary>
    /// Binary serialization that honours this attribute also needs the types held in its fields to
    /// be serializable.
    /// </summary>
    [Serializable]
    public class PNRInfo4Import
    {
        /// <summary>
        /// 代理费
        /// </summary>
        private decimal commission = 0;

        /// <summary>
        /// 平台返点
        /// </summary>
        private decimal commissionPrice = 0;

        /// <summary>
        /// 航段信息
        /// </summary>
        private List<FlightInfo4PNR> flightsInfo;

        /// <summary>
        /// 代理费参数
        /// </summary>
        private HttpParameter httpParameter = null;

        /// <summary>
        /// 应付价格
        /// </summary>
        private decimal payPrice = 0;

        /// <summary>
        /// 机票价格
        /// </summary>
        private decimal ticketPrice = 0;

        /// <summary>
        /// 代理费
        /// </summary>
        public decimal Commission
        {
            get { return this.commission; }
            set { this.commission = value; }
        }

        /// <summary>
        /// 平台返点
        /// </summary>
        public decimal CommissionPrice
        {
            get { return this.commissionPrice; }
            set { this.commissionPrice = value; }
        }

        /// <summary>
        /// 航段信息
        /// </summary>
        public List<FlightInfo4PNR> FlightsInfo
        {
            // Returns null until a list is assigned, because the constructor never creates one;
            // check before iterating.
            get { return this.flightsInfo; }
            set { this.flightsInfo = value; }
        }

        /// <summary>
        /// 代理费参数
        /// </summary>
        public HttpParameter HttpParameter
        {
            get { return this.httpParameter; }
            // Assigning null here undoes the non-null default that the constructor sets.
            set { this.httpParameter = value; }
        }

        /// <summary>
        /// 应付价格
        /// </summary>
        public decimal PayPrice
        {
            get { return this.payPrice; }
            set { this.payPrice = value; }
        }

        /// <summary>
        /// 机票价格
        /// </summary>
        public decimal TicketPrice
        {
            get { return this.ticketPrice; }
            set { this.ticketPrice = value; }
        }

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public PNRInfo4Import()
        {
            // Created here so that a new instance never returns null from HttpParameter.
            this.httpParameter = new HttpParameter();
        }
    }
}
