namespace GARVENEX.BaseEtermConnector
{
    /// <summary>
    /// 地址中转登录：中转连接使用已打开的连接，否则直接连接服务器；认证数据不解密
    /// </summary>
    class AddressNotDecryptLogon : NoEncryptLogin
    {
        public override void Login(Connector connector, byte[] creditBytes)
        {
            if (connector.shouldTrans == false)
                connector.serverStream = Config.GetEtermStream(connector.pidId, connector.host, connector.port, connector.authenticateServer, connector.outIpAddress);
            else
            {
                if (!connector.Connected)
                    throw new Exception.AddressNotConnectException("该地址不可达");
            }
            Login(connector.serverStream, creditBytes);
        }
    }
}
