using System.IO;
using System.Net.Sockets;

namespace GARVENEX.BaseEtermConnector
{
    /// <summary>
    /// 终端连接接口实现
    /// </summary>
    public class BECInterface : IBECInterface
    {
        public static readonly IBECInterface BecInstance = new BECInterface();

        public void AddConfigPid(CadAccount cadAccount)
        {
            ConnectorPool.AddConnector(cadAccount);
        }

        public void AddConfigPid(CadAccount cadAccount, TcpClient client, Stream stream)
        {
            //已打开的连接为中转连接，不再另建连接登录
            cadAccount.ShouldTransfer = true;
            ConnectorPool.AddConnector(cadAccount);
            ConnectorPool.GetOneConnector(cadAccount).serverStream = new EtermStream(client, stream);
        }

        public void DeleteConfigPid(CadAccount cadAccount)
        {
            ConnectorPool.DeleteConnector(cadAccount.Tid);
        }

        public void DeleteConfigPid(string tid)
        {
            ConnectorPool.DeleteConnector(tid);
        }

        public BECEvent GetBECEvent(CadAccount cadAccount)
        {
            lock (ConnectorPool.eventPool)
                return ConnectorPool.eventPool[cadAccount.Tid];
        }

        public byte[] ReadLeftData(bool readEnd, bool removeHeader, CadAccount cadAccount)
        {
            return ConnectorPool.GetOneConnector(cadAccount).ReadLeftData(readEnd, removeHeader);
        }

        public byte[] RunCommand(byte[] cmd, bool readEnd, CadAccount cadAccount)
        {
            return ConnectorPool.GetOneConnector(cadAccount).RunCommand(cmd, readEnd);
        }

        public byte[] RunWholeCommand(byte[] cmd, bool readEnd, CadAccount cadAccount)
        {
            return ConnectorPool.GetOneConnector(cadAccount).RunWholeCommand(cmd, readEnd);
        }
    }
}
