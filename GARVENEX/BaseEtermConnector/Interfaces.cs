/*
 * Declares three contracts: logging a Connector in with credential bytes, producing those bytes,
 * and a per-account connector service. IBECInterface adds or removes an account's configuration,
 * optionally handing over an existing TcpClient and Stream, and then runs commands and reads
 * leftover responses as byte arrays for that account.
 */
using System.IO;
using System.Net.Sockets;

namespace GARVENEX.BaseEtermConnector
{
    /// <summary>
    /// 连接登录
    /// </summary>
    internal interface ConnectLoginInterface
    {
        void Login(Connector connector, byte[] creditBytes);
    }

    /// <summary>
    /// 获取认证数据
    /// </summary>
    internal interface CreditInterface
    {
        byte[] GetCredit();
    }

    public interface IBECInterface
    {
        void AddConfigPid(CadAccount cadAccount);

        void AddConfigPid(CadAccount cadAccount, TcpClient client, Stream stream);

        void DeleteConfigPid(CadAccount cadAccount);

        void DeleteConfigPid(string tid);

        BECEvent GetBECEvent(CadAccount cadAccount);

        byte[] ReadLeftData(bool readEnd, bool removeHeader, CadAccount cadAccount);

        byte[] RunCommand(byte[] cmd, bool readEnd, CadAccount cadAccount);

        byte[] RunWholeCommand(byte[] cmd, bool readEnd, CadAccount cadAccount);
    }
}
