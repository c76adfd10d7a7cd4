using System;
using System.Collections.Generic;
using System.Text;
using GARVENEX.BaseEtermConnector.Exception;
using GARVENEX.BaseEtermConnector.TravelSky2;

namespace GARVENEX.BaseEtermConnector
{
    /// <summary>
    /// 一个终端连接
    /// </summary>
    internal class Connector
    {
        /// <summary>
        /// 屏幕包包头长度（第19字节为1E），包尾为1E 03
        /// </summary>
        internal const int HeaderLength = 19;

        internal string pidId;
        internal string officeNum;
        internal string signs;
        internal string pidAccount;
        internal string pwd;
        internal string host;
        internal int port;
        internal string authenticateServer;
        internal int accountType;
        internal int secondLimit;
        internal string outIpAddress;
        internal bool shouldTrans;
        internal EtermStream serverStream;
        internal DateTime lastCmdTime = DateTime.Now;
        /// <summary>
        /// 航信B2B2的指令封包解包，其它认证方式为null
        /// </summary>
        internal TravelSky2CommandParse travelSky2Parse;

        internal Connector(string pidId, string officeNum, string signs, string pidAccount, string pwd, string host, int port,
            string authenticateServer, int accountType, int secondLimit, string outIpAddress, bool shouldTrans)
        {
            this.pidId = pidId;
            this.officeNum = officeNum;
            this.signs = signs;
            this.pidAccount = pidAccount;
            this.pwd = pwd;
            this.host = host;
            this.port = port;
            this.authenticateServer = authenticateServer;
            this.accountType = accountType;
            this.secondLimit = secondLimit;
            this.outIpAddress = outIpAddress;
            this.shouldTrans = shouldTrans;
        }

        internal bool Connected
        {
            get { return serverStream != null && serverStream.Connected; }
        }

        /// <summary>
        /// 账号信息是否与当前连接一致
        /// </summary>
        internal bool CompareAccountInfo(string officeNum, string signs, string pidAccount, string pwd, string host, int port,
            string authenticateServer, int accountType, int secondLimit, bool shouldTrans)
        {
            return this.officeNum == officeNum && this.signs == signs && this.pidAccount == pidAccount && this.pwd == pwd
                && this.host == host && this.port == port && this.authenticateServer == authenticateServer
                && this.accountType == accountType && this.secondLimit == secondLimit && this.shouldTrans == shouldTrans;
        }

        /// <summary>
        /// 重新连接并登录
        /// </summary>
        internal void ReConnect()
        {
            lock (this)
            {
                if (serverStream != null && !shouldTrans)
                {
                    serverStream.Close();
                    serverStream = null;
                }
                CadAccountTypeEnum type = (CadAccountTypeEnum)accountType;
                byte[] credit = ConnectorFactory.GetCredit(type, pidAccount, pwd, host).GetCredit();
                ConnectorFactory.GetConnLogon(type).Login(this, credit);
                lastCmdTime = DateTime.Now;
            }
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        internal void Close()
        {
            lock (this)
            {
                if (serverStream != null)
                    serverStream.Close();
                serverStream = null;
            }
        }

        /// <summary>
        /// 执行指令，返回屏幕内容
        /// </summary>
        internal byte[] RunCommand(byte[] cmd, bool readEnd)
        {
            byte[] packet;
            if (travelSky2Parse != null)
                packet = travelSky2Parse.GetSendCommand(cmd, 0);
            else
            {
                packet = new byte[HeaderLength + cmd.Length + 2];
                packet[0] = 0x01;
                packet[2] = (byte)(packet.Length >> 8);
                packet[3] = (byte)packet.Length;
                packet[HeaderLength - 1] = 0x1E;
                Array.Copy(cmd, 0, packet, HeaderLength, cmd.Length);
                packet[packet.Length - 2] = 0x1E;
                packet[packet.Length - 1] = 0x03;
            }
            return RunWholeCommand(packet, readEnd, true);
        }

        /// <summary>
        /// 发送完整的数据包，返回完整的返回包
        /// </summary>
        internal byte[] RunWholeCommand(byte[] cmd, bool readEnd)
        {
            return RunWholeCommand(cmd, readEnd, false);
        }

        private byte[] RunWholeCommand(byte[] cmd, bool readEnd, bool removeHeader)
        {
            lock (this)
            {
                if (serverStream == null)
                    ReConnect();
                try
                {
                    serverStream.Write(cmd);
                }
                catch (EtermStreamCloseException ex)
                {
                    Dropped(ex);
                    return new byte[0];
                }
                lastCmdTime = DateTime.Now;
                return ReadLeftData(readEnd, removeHeader);
            }
        }

        /// <summary>
        /// 读取终端返回的数据，处理其中服务器推送的消息
        /// </summary>
        internal byte[] ReadLeftData(bool readEnd, bool removeHeader)
        {
            lock (this)
            {
                if (serverStream == null)
                    throw new EtermConnectorException("未连接到终端服务器");
                while (true)
                {
                    byte[] data;
                    try
                    {
                        data = serverStream.Read(readEnd);
                    }
                    catch (EtermStreamCloseException ex)
                    {
                        Dropped(ex);
                        return new byte[0];
                    }
                    if (data.Length == 0)
                    {
                        if (readEnd)
                            throw new EtermConnectorException("等待终端返回超时");
                        return data;
                    }
                    List<byte> screen = new List<byte>();
                    bool gotScreen = false;
                    foreach (byte[] packet in SplitPackets(data))
                    {
                        if (packet[0] == 0x01 && packet.Length >= 4 && packet[1] >= 0xFB && packet[1] <= 0xFD)
                        {
                            OnServerMessage(packet);
                            //被踢下线：由Kick事件提示一次，当前指令无返回地结束
                            if (serverStream == null)
                                return screen.ToArray();
                            continue;
                        }
                        gotScreen = true;
                        if (!removeHeader)
                            screen.AddRange(packet);
                        else if (travelSky2Parse != null)
                            screen.AddRange(travelSky2Parse.ParseReceiveCommand(packet));
                        else if (packet[0] == 0x01 && packet[1] == 0x00 && packet.Length >= HeaderLength + 2)
                            screen.AddRange(GetScreen(packet));
                        else
                            screen.AddRange(packet);
                    }
                    if (gotScreen || !readEnd)
                        return screen.ToArray();
                }
            }
        }

        /// <summary>
        /// 屏幕包去掉包头包尾
        /// </summary>
        private static byte[] GetScreen(byte[] packet)
        {
            byte[] body = new byte[packet.Length - HeaderLength - 2];
            Array.Copy(packet, HeaderLength, body, 0, body.Length);
            return body;
        }

        /// <summary>
        /// 拆分一次读到的多个数据包
        /// </summary>
        private static List<byte[]> SplitPackets(byte[] data)
        {
            List<byte[]> list = new List<byte[]>();
            int i = 0;
            while (i < data.Length)
            {
                int end;
                if (data[i] == 0x01 && i + 3 < data.Length && data[i + 1] == 0x00)
                    end = Math.Min(data.Length, i + (data[i + 2] << 8 | data[i + 3]));
                else if (data[i] == 0x49)
                    end = data.Length;
                else
                {
                    end = data.Length;
                    for (int j = i + 1; j + 1 < data.Length; j++)
                        if (data[j] == 0x1E && data[j + 1] == 0x03)
                        {
                            end = j + 2;
                            break;
                        }
                }
                if (end <= i)
                    end = data.Length;
                byte[] packet = new byte[end - i];
                Array.Copy(data, i, packet, 0, packet.Length);
                list.Add(packet);
                i = end;
            }
            return list;
        }

        /// <summary>
        /// 服务器推送：FB 被踢下线，FC 终端消息，FD 信箱消息
        /// </summary>
        private void OnServerMessage(byte[] packet)
        {
            string info = Encoding.GetEncoding(936).GetString(packet, 2, packet.Length - 4);
            switch (packet[1])
            {
                case 0xFB:
                    serverStream.Close();
                    serverStream = null;
                    RaiseEvent(info, ConnectorEventEnum.Kick);
                    break;
                case 0xFC:
                    RaiseEvent(info, ConnectorEventEnum.EtermMsg);
                    break;
                default:
                    RaiseEvent(info, ConnectorEventEnum.EHTMsg);
                    break;
            }
        }

        /// <summary>
        /// 连接被服务器断开：由Drop事件提示一次，当前指令无返回地结束
        /// </summary>
        private void Dropped(EtermStreamCloseException ex)
        {
            if (serverStream != null)
                serverStream.Close();
            serverStream = null;
            string info = "与终端服务器的连接已断开：" + ex.Message;
            RaiseEvent(info, ConnectorEventEnum.Drop);
        }

        private void RaiseEvent(string info, ConnectorEventEnum eEnum)
        {
            BECEvent becEvent;
            lock (ConnectorPool.eventPool)
                ConnectorPool.eventPool.TryGetValue(pidId, out becEvent);
            //在线程池中通知，处理事件的界面可以关闭本连接而不必等待当前指令的锁
            if (becEvent != null)
                System.Threading.ThreadPool.QueueUserWorkItem(o => becEvent.RaiseEvent(info, eEnum));
        }
    }
}
