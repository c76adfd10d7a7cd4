using System.Text;
using GARVENEX.BaseEtermConnector.Exception;

namespace GARVENEX.BaseEtermConnector
{
    /// <summary>
    /// 不加密的登录：认证数据原样发送。
    /// 服务器应答 01 FE 1E 03 为登录成功；01 FD 地址 1E 03 为重定向到新地址；其它为 01 类别 原因 1E 03。
    /// </summary>
    class NoEncryptLogin : ConnectLoginInterface
    {
        public virtual void Login(Connector connector, byte[] creditBytes)
        {
            connector.serverStream = Config.GetEtermStream(connector.pidId, connector.host, connector.port, connector.authenticateServer, connector.outIpAddress);
            Login(connector.serverStream, creditBytes);
        }

        /// <summary>
        /// 在已打开的连接上发送认证数据并检查应答
        /// </summary>
        internal void Login(EtermStream stream, byte[] creditBytes)
        {
            byte[] readBuffer;
            try
            {
                stream.Write(creditBytes);
                readBuffer = stream.Read(true);
            }
            catch (EtermStreamCloseException)
            {
                throw new EtermConnectorException("登录失败！(安全产品拦截或网络断开)");
            }
            if (readBuffer.Length < 4)
                throw new EtermConnectorException("登录失败！(安全产品拦截或网络断开)");
            if (readBuffer[1] == 254)
                return;
            string info = Encoding.GetEncoding(936).GetString(readBuffer, 2, readBuffer.Length - 4);
            stream.Close();
            if (readBuffer[1] == 253)
                throw new RedirectException(info);
            throw new EtermConnectorException(info);
        }
    }
}
