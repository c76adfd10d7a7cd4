using System;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using GARVENEX.BaseEtermConnector.Exception;

namespace GARVENEX.BaseEtermConnector
{
    /// <summary>
    /// 终端连接配置
    /// </summary>
    internal static class Config
    {
        /// <summary>
        /// 保持连接指令（整包发送）
        /// </summary>
        internal static byte[] keepConnectWords = new byte[] { 0x01, 0xFA, 0x00, 0x04 };

        /// <summary>
        /// 等待终端返回的默认毫秒数
        /// </summary>
        internal static int readTimeout = 30000;

        /// <summary>
        /// 打开到终端服务器的连接，有本机出口IP时从该IP连出
        /// </summary>
        internal static EtermStream GetEtermStream(string pidId, string host, int port, string authenticateServer, string outIpAddress)
        {
            TcpClient client;
            IPAddress outIp;
            if (!string.IsNullOrEmpty(outIpAddress) && IPAddress.TryParse(outIpAddress, out outIp))
                client = new TcpClient(new IPEndPoint(outIp, 0));
            else
                client = new TcpClient();
            try
            {
                client.Connect(host, port);
            }
            catch (SocketException ex)
            {
                client.Close();
                throw new AddressNotConnectException("连接服务器" + host + "端口" + port + "失败：" + ex.Message);
            }
            client.ReceiveTimeout = readTimeout;
            return new EtermStream(client, client.GetStream());
        }

        /// <summary>
        /// IPE地址认证通过后的账密认证数据，账号密码取自配置文件IPEUser、IPEPwd
        /// </summary>
        internal static byte[] GetIPECredit()
        {
            return new PassCredit(ConfigurationManager.AppSettings["IPEUser"] ?? "", ConfigurationManager.AppSettings["IPEPwd"] ?? "").GetCredit();
        }
    }
}
