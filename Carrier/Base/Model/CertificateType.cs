namespace Carrier.Base.Model
{
    /// <summary>
    /// 证件类型
    /// </summary>
    public enum CertificateType
    {
        IDCard,
        Passport,
        MilitaryOfficerCard,
        HomeVisitPermit,
        TaiwanCompatriotTravelCard,
        StudentCard,
        Other
    }

    /// <summary>
    /// 航程类型
    /// </summary>
    public enum AirType
    {
        国内杂备
    }

    public enum PayTypeForMU
    {
        YSLPay
    }

    public class PubConstant
    {
        /// <summary>
        /// 易宝支付方式对应的承运人
        /// </summary>
        public const string YBPayWayStr = "MU";
    }
}
