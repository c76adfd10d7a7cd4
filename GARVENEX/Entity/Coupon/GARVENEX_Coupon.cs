namespace GARVENEX.Entity.Coupon
{
    /// <summary>
    /// 优惠码
    /// </summary>
    public class GARVENEX_Coupon
    {
        public decimal Amount { get; set; }
        public string Cabin { get; set; }
        public string CouponCode { get; set; }
        public string FlightNO { get; set; }
        /// <summary>
        /// 周一到周日是否可用，如"1111111"
        /// </summary>
        public string UseDayOfWeek { get; set; }
        /// <summary>
        /// 0全部 1单程 2往返 4指定日期
        /// </summary>
        public int TripType { get; set; }
    }
}
