using System.IO;
using System.Net.Sockets;
using GARVENEX.BaseEtermConnector.Exception;

namespace GARVENEX.BaseEtermConnector
{
    /// <summary>
    /// 与终端服务器之间的数据流。
    /// 服务器的每个数据包以0x01开头：屏幕包为 01 00 长度(2字节,高位在前) + 至第19字节的包头(第19字节为1E) + 内容 + 1E 03；
    /// 其它包（登录应答、消息、保持连接应答）为 01 类别 + 内容 + 1E 03；航信B2B2的返回为 49 00 + 内容 + 10。
    /// </summary>
    public class EtermStream
    {
        private TcpClient client;
        private Stream stream;

        internal EtermStream(TcpClient client, Stream stream)
        {
            this.client = client;
            this.stream = stream;
        }

        internal bool Connected
        {
            get { return client != null && client.Connected; }
        }

        internal void Write(byte[] data)
        {
            try
            {
                stream.Write(data, 0, data.Length);
                stream.Flush();
            }
            catch (IOException ex)
            {
                throw new EtermStreamCloseException(ex.Message);
            }
            catch (System.ObjectDisposedException ex)
            {
                throw new EtermStreamCloseException(ex.Message);
            }
        }

        /// <summary>
        /// 读取数据，readEnd为true时读到一个完整的包为止；等待超时返回已读到的数据（可能为空）
        /// </summary>
        internal byte[] Read(bool readEnd)
        {
            MemoryStream ms = new MemoryStream();
            byte[] buf = new byte[4096];
            do
            {
                int n;
                try
                {
                    n = stream.Read(buf, 0, buf.Length);
                }
                catch (IOException ex)
                {
                    if (ex.InnerException is SocketException && ((SocketException)ex.InnerException).SocketErrorCode == SocketError.TimedOut)
                        break;
                    throw new EtermStreamCloseException(ex.Message);
                }
                catch (System.ObjectDisposedException ex)
                {
                    throw new EtermStreamCloseException(ex.Message);
                }
                if (n == 0)
                    throw new EtermStreamCloseException("服务器已关闭连接");
                ms.Write(buf, 0, n);
            } while (readEnd ? !IsPacketEnd(ms.ToArray()) : client.Available > 0);
            return ms.ToArray();
        }

        /// <summary>
        /// 是否已收到完整的包
        /// </summary>
        internal static bool IsPacketEnd(byte[] b)
        {
            if (b.Length < 4)
                return false;
            if (b[0] == 0x01 && b[1] == 0x00)
                return b.Length >= (b[2] << 8 | b[3]);
            if (b[0] == 0x49 && b[1] == 0x00)
                return b[b.Length - 1] == 0x10;
            return b[b.Length - 2] == 0x1E && b[b.Length - 1] == 0x03;
        }

        /// <summary>
        /// 保持中转连接
        /// </summary>
        internal void KeepTransConnect()
        {
            try
            {
                Write(Config.keepConnectWords);
                Read(true);
            }
            catch (EtermStreamCloseException ex)
            {
                throw new EtermConnectorException(ex.Message);
            }
        }

        internal void Close()
        {
            try
            {
                stream.Close();
                client.Close();
            }
            catch { }
        }
    }
}
