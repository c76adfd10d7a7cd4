using System;
using System.Text;

namespace GARVENEX.BaseEtermConnector
{
    class IPENotDecryptLogon : NoEncryptLogin
    {
        public override void Login(Connector connector, byte[] creditBytes) 
        {
            //先判断地址是否可达
            if (connector.shouldTrans == false)
                connector.serverStream = GARVENEX.BaseEtermConnector.Config.GetEtermStream(connector.pidId,connector.host, connector.port, connector.authenticateServer, connector.outIpAddress);
            else
            {
                if (!connector.Connected)
                    throw new BaseEtermConnector.Exception.AddressNotConnectException("该地址不可达");
            }
            //发送登录
            connector.serverStream.Write(creditBytes);
            byte[] readBuffer;
            try
            {
                readBuffer = connector.serverStream.Read(true);
            }
            catch (GARVENEX.BaseEtermConnector.Exception.EtermStreamCloseException)
            {
                throw new BaseEtermConnector.Exception.EtermConnectorException("登录失败！(安全产品拦截或网络断开)");
            }
            // An empty reply gets exactly one resend of the same credentials; a second empty reply
            // fails the length check below.
            if (readBuffer.Length == 0)
            {
                connector.serverStream.Write(creditBytes);
                readBuffer = connector.serverStream.Read(true);
            }
            // Fewer than 4 bytes cannot hold the status byte and the message framing read below.
            if (readBuffer.Length < 4)
                throw new BaseEtermConnector.Exception.EtermConnectorException("登录失败！(安全产品拦截或网络断开)");
            // Byte 1 equal to 254 means accepted; otherwise bytes 2 to Length-3 are shown as the
            // server's message, dropping two header and two trailer bytes.
            if (readBuffer[1] != 254)
            {
                throw new BaseEtermConnector.Exception.EtermConnectorException(Encoding.Default.GetString(readBuffer, 2, readBuffer.Length - 4).ToString());
            }

            //执行账密登录
            this.Login(connector.serverStream, GARVENEX.BaseEtermConnector.Config.GetIPECredit());

        }



    }
}
