using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GARVENEX.BaseEtermConnector;
using GARVENEX.BaseEtermConnector.Exception;
using Xunit;

namespace GARVENEX.Tests
{
    /// <summary>
    /// The stand-in terminal server (stubs/eterm), started once per test on a free port.
    /// </summary>
    public sealed class EtermStandIn : IDisposable
    {
        public readonly int Port;
        private readonly Process process;
        public readonly StringBuilder Log = new StringBuilder();

        public EtermStandIn(string account = "TEST01", string password = "pw", string allowIp = "127.0.0.1")
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            Port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "eterm", "eterm_standin.py")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            var psi = new ProcessStartInfo("python3",
                $"-u \"{Path.Combine(dir, "stubs", "eterm", "eterm_standin.py")}\" --port {Port} --account {account} --password {password} --allow-ip {allowIp}")
            { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8 };
            process = Process.Start(psi);
            process.OutputDataReceived += (s, e) => { lock (Log) Log.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            for (int i = 0; i < 100 && !Logged("eterm stand-in on"); i++) Thread.Sleep(50);
        }

        public bool Logged(string text)
        {
            lock (Log) return Log.ToString().Contains(text);
        }

        public bool WaitLogged(string text)
        {
            for (int i = 0; i < 100 && !Logged(text); i++) Thread.Sleep(50);
            return Logged(text);
        }

        public void Dispose()
        {
            try { if (!process.HasExited) process.Kill(); process.WaitForExit(5000); } catch { }
        }
    }

    public class TerminalTests
    {
        private static readonly Encoding Gb = Encoding.GetEncoding(936);

        private static CadAccount Account(EtermStandIn s, CadAccountTypeEnum type, string user = null, string pwd = "pw")
        {
            return new CadAccount
            {
                AccountType = type,
                PidAccount = user ?? "TEST01",
                Pwd = pwd,
                ServerIp = "127.0.0.1",
                Port = s.Port,
                OutIp = "127.0.0.1",
            };
        }

        private static string Run(CadAccount cad, string cmd)
        {
            return Gb.GetString(BECInterface.BecInstance.RunCommand(Gb.GetBytes(cmd), true, cad));
        }

        private static byte[] ReadReply(TcpClient client)
        {
            var buf = new byte[256];
            int n = client.GetStream().Read(buf, 0, buf.Length);
            Array.Resize(ref buf, n);
            return buf;
        }

        [Fact]
        public void LoginCommandPagingAndLogout()
        {
            using (var s = new EtermStandIn())
            {
                var cad = Account(s, CadAccountTypeEnum.Password);
                BECInterface.BecInstance.AddConfigPid(cad);
                Assert.True(s.WaitLogged("login TEST01"));

                string page1 = Run(cad, "AV PEKSHA/15MAY");
                Assert.Contains(" 15MAY", page1.Split('\r')[0]);
                Assert.Contains("PEKSHA", page1);
                Assert.EndsWith("+", page1);
                string page2 = Run(cad, "PN");
                Assert.StartsWith("8  ", page2);
                Assert.NotEqual(page1, page2);
                Assert.Equal(page1, Run(cad, "PB"));

                BECInterface.BecInstance.DeleteConfigPid(cad.Tid);
                Assert.True(s.WaitLogged("closed"));
            }
        }

        [Fact]
        public void BookingIsStoredShownByRtPricedAndTicketed()
        {
            using (var s = new EtermStandIn())
            {
                var cad = Account(s, CadAccountTypeEnum.Password);
                BECInterface.BecInstance.AddConfigPid(cad);
                string av = Run(cad, "AV PEKCAN/20JUN");
                string flight = av.Split('\r')[1].Substring(3, 7).Trim();
                Assert.Contains(flight, Run(cad, "SD1Y1"));
                Run(cad, "NM1ZHANG/SAN");
                string end = Run(cad, "@");
                string locator = end.Split('\r')[1].Trim();
                Assert.Equal(6, locator.Length);

                string rt = Run(cad, "RT" + locator);
                Assert.Contains("1.ZHANG/SAN " + locator, rt);
                Assert.Contains(flight, rt);
                Assert.Contains("PEKCAN HK1", rt);
                Assert.Contains("TOTAL:", Run(cad, "PAT:A"));

                string tkt = Run(cad, "ETDZ 1").Split('\r')[1].Substring(0, 14);
                string detr = Run(cad, "DETR:TN/" + tkt);
                Assert.Contains("PASSENGER: ZHANG/SAN", detr);
                Assert.Contains("OPEN FOR USE", detr);
                BECInterface.BecInstance.DeleteConfigPid(cad.Tid);
            }
        }

        [Theory]
        [InlineData(CadAccountTypeEnum.TravelSky)]
        [InlineData(CadAccountTypeEnum.TravelSkyB2b)]
        [InlineData(CadAccountTypeEnum.AddressDirect)]
        [InlineData(CadAccountTypeEnum.AddressTransfer)]
        [InlineData(CadAccountTypeEnum.KyClient)]
        public void EachLoginTypeOfTheAccountPage(CadAccountTypeEnum type)
        {
            using (var s = new EtermStandIn())
            {
                var cad = Account(s, type);
                BECInterface.BecInstance.AddConfigPid(cad);
                Assert.Contains("PEKSHA", Run(cad, "AV PEKSHA/15MAY"));
                BECInterface.BecInstance.DeleteConfigPid(cad.Tid);
            }
        }

        [Fact]
        public void RefusedLoginSaysWhy()
        {
            using (var s = new EtermStandIn())
            {
                var ex = Assert.Throws<EtermConnectorException>(() =>
                    BECInterface.BecInstance.AddConfigPid(Account(s, CadAccountTypeEnum.Password, pwd: "wrong")));
                Assert.Equal("账号或密码错误", ex.Message);
            }
            using (var s = new EtermStandIn(allowIp: "10.9.9.9"))
            {
                var ex = Assert.Throws<EtermConnectorException>(() =>
                    BECInterface.BecInstance.AddConfigPid(Account(s, CadAccountTypeEnum.AddressDirect)));
                Assert.Equal("地址未授权", ex.Message);
            }
        }

        [Fact]
        public void KeepAlivePacketIsAnswered()
        {
            using (var s = new EtermStandIn())
            {
                var cad = Account(s, CadAccountTypeEnum.Password);
                BECInterface.BecInstance.AddConfigPid(cad);
                byte[] reply = BECInterface.BecInstance.RunWholeCommand(new byte[] { 0x01, 0xFA, 0x00, 0x04 }, true, cad);
                Assert.Equal(new byte[] { 0x01, 0xFA, 0x1E, 0x03 }, reply);
                Assert.True(s.WaitLogged("keep-alive"));
                BECInterface.BecInstance.DeleteConfigPid(cad.Tid);
            }
        }

        [Fact]
        public void DroppedConnectionRaisesDrop()
        {
            var s = new EtermStandIn();
            var cad = Account(s, CadAccountTypeEnum.Password);
            BECInterface.BecInstance.AddConfigPid(cad);
            var dropped = new ManualResetEvent(false);
            string info = null;
            BECInterface.BecInstance.GetBECEvent(cad).OnConnectorEvent += (i, e) => { if (e == ConnectorEventEnum.Drop) { info = i; dropped.Set(); } };
            s.Dispose();
            Assert.Throws<EtermConnectorException>(() => Run(cad, "AV PEKSHA"));
            Assert.True(dropped.WaitOne(5000));
            Assert.StartsWith("与终端服务器的连接已断开", info);
            BECInterface.BecInstance.DeleteConfigPid(cad.Tid);
        }

        [Fact]
        public void SecondLoginOfTheAccountKicksTheFirst()
        {
            using (var s = new EtermStandIn())
            {
                var cad = Account(s, CadAccountTypeEnum.Password);
                BECInterface.BecInstance.AddConfigPid(cad);
                var kicked = new ManualResetEvent(false);
                string info = null;
                BECInterface.BecInstance.GetBECEvent(cad).OnConnectorEvent += (i, e) => { if (e == ConnectorEventEnum.Kick) { info = i; kicked.Set(); } };
                // the same PID logs in from another terminal
                using (var other = new TcpClient("127.0.0.1", s.Port))
                {
                    byte[] credit = Gb.GetBytes("?TEST01\0pw");
                    credit[0] = 0xF1;
                    other.GetStream().Write(credit, 0, credit.Length);
                    // the kick is pushed before the new login is answered
                    Assert.Equal(0xFE, ReadReply(other)[1]);
                    var ex = Assert.Throws<EtermConnectorException>(() => Run(cad, "AV PEKSHA"));
                    Assert.Equal("账号TEST01已在其它地方登录", ex.Message);
                    Assert.True(kicked.WaitOne(5000));
                    Assert.Equal(ex.Message, info);
                }
                BECInterface.BecInstance.DeleteConfigPid(cad.Tid);
            }
        }
    }
}
