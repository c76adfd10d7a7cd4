namespace Carrier.Base
{
    /// <summary>
    /// 优惠码列表行
    /// </summary>
    public class Coupon
    {
        public string Amount { get; set; }
        public string Cabin { get; set; }
        public string CouponCode { get; set; }
        public string FlightNO { get; set; }
        public string UseDayOfWeek { get; set; }
        public string TripType { get; set; }
    }
}
