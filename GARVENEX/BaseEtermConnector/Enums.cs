/*
 * Defines CAD account kinds and the connector event codes passed to ConnectorEventHandler along
 * with the caught information text.
 */
namespace GARVENEX.BaseEtermConnector
{
    /// <summary>
    /// Cad的账号类别
    /// </summary>
    [System.Flags]
    public enum CadAccountTypeEnum
    {
        /// <summary>
        /// Marked Flags, yet AddressTransfer (3) equals Password|TravelSky and IPE (5) equals
        /// Password|AddressDirect, so bit tests can match more than one member.
        /// </summary>
        Password = 1 << 0,
        TravelSky = 1 << 1,
        AddressTransfer = 3,
        AddressDirect = 4,
        IPE = 1 << 2 | 1 << 0,
        TravelSkyB2b = 1 << 3,
        KyClient = 1 << 2 | 1 << 1,
        AirlinePwd = 11,
    }

    /// <summary>
    /// 事件名称
    /// </summary>
    public enum ConnectorEventEnum
    {
        Connect = 1 << 0,
        Drop = 1 << 1,
        Kick = 3,
        EtermMsg = 11,
        /// <summary>
        /// EHTMsg is 12 (4|8); Kick (3) and EtermMsg (11) share bits with Connect and Drop, so only
        /// equality comparison tells these apart.
        /// </summary>
        EHTMsg = 1 << 2 | 1 << 3,
    }
}

namespace GARVENEX.BaseEtermConnector
{
    /// <summary>
    /// 连接登陆Cad后返回信息委托
    /// </summary>
    [System.Serializable]
    public delegate void ConnectorEventHandler(string catchInfo, ConnectorEventEnum resullt);

}
