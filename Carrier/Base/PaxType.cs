namespace Carrier.Base
{
    /// <summary>
    /// 旅客类型
    /// </summary>
    public enum PaxType
    {
        ADT,
        CHD,
        INF
    }
}
