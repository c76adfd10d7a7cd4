namespace GARVENEX.CarrierClass.Carrier
{
    /// <summary>
    /// 东航B2B（网站目录 MU/）。订单金额按“金额|PNR”给出
    /// </summary>
    public class CarrierMUG : DefaultCarrier
    {
        public CarrierMUG(CarrierInfo carrierInfo) : base(carrierInfo)
        {
        }

        public override string AirOrderHtml(string orderno, string pnr, string postdata)
        {
            return base.AirOrderHtml(orderno, pnr, postdata) + "|" + pnr;
        }
    }
}
