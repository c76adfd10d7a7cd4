namespace Carrier.Base
{
    /// <summary>
    /// 东航B2C（银联支付）
    /// </summary>
    public class CarrierMU_ChinaPay : CarrierMU
    {
    }
}
