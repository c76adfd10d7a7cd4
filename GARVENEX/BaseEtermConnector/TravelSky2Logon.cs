using GARVENEX.BaseEtermConnector.TravelSky2;

namespace GARVENEX.BaseEtermConnector
{
    /// <summary>
    /// 航信B2B2登录：登录后指令按B2B2格式封包解包
    /// </summary>
    class TravelSky2Logon : NoEncryptLogin
    {
        public override void Login(Connector connector, byte[] creditBytes)
        {
            base.Login(connector, creditBytes);
            TravelSky2CommandParse parse = new TravelSky2CommandParse();
            parse.PidNumber = connector.pidAccount;
            connector.travelSky2Parse = parse;
        }
    }
}
