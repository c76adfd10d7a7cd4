namespace Carrier.Base
{
    /// <summary>
    /// 航司操作返回码
    /// </summary>
    public enum RET_CODE
    {
        OK,
        LOGIN_FAIL,
        ALERT_MSG,
        NET_ERROR,
        UNKNOWN_ERROR
    }
}
