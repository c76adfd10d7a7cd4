using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GARVENEX.BaseEtermConnector;
using GARVENEX.BaseEtermConnector.Exception;
using GARVENEX.CommonFunction;
using GARVENEX.CommonObject;
using GARVENEX.GARVENEXManager;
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

        public EtermStandIn(string account = "TEST01", string password = "pw", string allowIp = "127.0.0.1", string redirect = null, string store = null)
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            Port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "eterm", "eterm_standin.py")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            var psi = new ProcessStartInfo("python3",
                $"-u \"{Path.Combine(dir, "stubs", "eterm", "eterm_standin.py")}\" --port {Port} --account {account} --password {password} --allow-ip {allowIp}" + (redirect == null ? "" : " --redirect-once " + redirect) + (store == null ? "" : " --store \"" + store + "\""))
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
                // a Chinese name goes in the terminal's shifted form (1B 0E ... 1B 0F) and comes back as Chinese
                Run(cad, "NM1" + GARVENEX.CommonFunction.EtermStringHelper.String2EtermString("张三"));
                string end = Run(cad, "@");
                string locator = end.Split('\r')[1].Trim();
                Assert.Equal(6, locator.Length);

                string rt = Run(cad, "RT" + locator);
                Assert.Contains("1.ZHANG/SAN 2.张三 " + locator, rt.EtermString2String());
                Assert.Contains(flight, rt);
                Assert.Contains("PEKCAN HK1", rt);
                Assert.Contains("TOTAL:", Run(cad, "PAT:A"));

                string tkt = System.Linq.Enumerable.First(Run(cad, "ETDZ 1").Split('\r'), l => l.EndsWith("ZHANG/SAN")).Substring(0, 14);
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
        public void AddressLoginFromAnUnlistedPeerIsRefused()
        {
            using (var s = new EtermStandIn(allowIp: "10.9.9.9"))
            {
                var ex = Assert.Throws<EtermConnectorException>(() =>
                    BECInterface.BecInstance.AddConfigPid(Account(s, CadAccountTypeEnum.AddressDirect)));
                Assert.Equal("地址未授权", ex.Message);
            }
        }

        [Fact]
        public void KeepAliveOfTheIdleConnectionAndItsRemovalWhenTheServerIsGone()
        {
            const System.Reflection.BindingFlags any = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance;
            var pool = typeof(BECInterface).Assembly.GetType("GARVENEX.BaseEtermConnector.ConnectorPool");
            var keep = pool.GetMethod("KeepConnectThread", any);
            var connPool = (System.Collections.IDictionary)pool.GetField("connPool", any).GetValue(null);
            var s = new EtermStandIn();
            var cad = Account(s, CadAccountTypeEnum.Password);
            BECInterface.BecInstance.AddConfigPid(cad);
            object conn = connPool[cad.Tid];
            var idle = conn.GetType().GetField("lastCmdTime", any);
            // the pool's 30 s pass finds the connection idle past its minute
            idle.SetValue(conn, DateTime.Now.AddMinutes(-2));
            keep.Invoke(null, new[] { conn });
            Assert.True(s.WaitLogged("keep-alive"));
            Assert.True((DateTime)idle.GetValue(conn) > DateTime.Now.AddSeconds(-10));

            s.Dispose();
            // the pass that reads the drop tells it by the Drop event; the next three fail to reconnect
            for (int i = 0; i < 4; i++)
            {
                idle.SetValue(conn, DateTime.Now.AddMinutes(-2));
                keep.Invoke(null, new[] { conn });
            }
            Assert.False(connPool.Contains(cad.Tid));
        }

        [Fact]
        public void RedirectedLoginIsRetriedAtTheNewAddress()
        {
            using (var s = new EtermStandIn(redirect: "127.0.0.1"))
            {
                var slot = Connect(s.Port, serverIp: "localhost", outIp: "");
                Assert.True(slot.IsLogin, slot.Info);
                Assert.Equal("127.0.0.1", slot.ServerIp);
                Assert.True(s.WaitLogged("login redirected to 127.0.0.1"));
                CommandProcessor.DisConnect();
            }
        }

        // T2: a kick read by a typed command is told once, by the main window's Kick item; the
        // command ends with no reply and no message box of its own
        [Fact]
        public void SecondLoginOfTheAccountKicksTheFirst()
        {
            using (var s = new EtermStandIn())
            {
                Assert.True(Connect(s.Port).IsLogin);
                var kicked = new ManualResetEvent(false);
                InfoChangeHandler h = i => kicked.Set();
                InfoCache.Cache.connKickedItem.OnChange += h;
                // the same PID logs in from another terminal
                using (var other = new TcpClient("127.0.0.1", s.Port))
                {
                    byte[] credit = Gb.GetBytes("?TEST01\0pw");
                    credit[0] = 0xF1;
                    other.GetStream().Write(credit, 0, credit.Length);
                    // the kick is pushed before the new login is answered
                    Assert.Equal(0xFE, ReadReply(other)[1]);
                    Assert.Equal("", BlackScreen("AV PEKSHA"));
                    Assert.True(kicked.WaitOne(5000));
                    Assert.Equal("账号TEST01已在其它地方登录", InfoCache.Cache.connKickedItem.Info);
                    Assert.False(GARVENEX.CommonObject.Control.MyMessageBox.Instance.Visible);
                }
                InfoCache.Cache.connKickedItem.OnChange -= h;
                CommandProcessor.DisConnect();
            }
        }

        /// <summary>
        /// Fills the first login slot as the account page does, connects through CommandProcessor and
        /// marks the session logged in as the main window does when the slot reports success.
        /// </summary>
        private static CadAccountItem Connect(int port, string pwd = "pw", string serverIp = "127.0.0.1", string outIp = "127.0.0.1")
        {
            var slot = InfoCache.Cache.PidTryloginItem[0];
            slot.ServerIp = serverIp;
            slot.Port = port;
            slot.AccountType = GARVENEX.CommonObject.Enums.CadAccountTypeEnum.Password;
            slot.PidAccount = "TEST01";
            slot.Pwd = pwd;
            slot.OutMachineIp = outIp;
            slot.IsLogin = false;
            slot.Info = null;
            var done = new ManualResetEvent(false);
            InfoChangeHandler h = i => done.Set();
            slot.OnChange += h;
            CommandProcessor.Connect();
            Assert.True(done.WaitOne(10000));
            slot.OnChange -= h;
            if (slot.IsLogin)
            {
                var login = InfoCache.Cache.PidLoginItem;
                login.PidAccount = slot.PidAccount;
                login.Pwd = slot.Pwd;
                login.AccountType = slot.AccountType;
                login.ServerIp = slot.ServerIp;
                login.Port = slot.Port;
                login.OutMachineIp = slot.OutMachineIp;
                login.isSuccess = true;
                login.IsLogin = true;
            }
            return slot;
        }

        private static string BlackScreen(string cmd)
        {
            var item = new RunCommandItem { Cmd = new System.Collections.Generic.List<string> { cmd } };
            var done = new ManualResetEvent(false);
            item.OnChange += i => done.Set();
            CommandProcessor.RunCommand(item);
            Assert.True(done.WaitOne(10000));
            return item.Info;
        }

        [Fact]
        public void BlackScreenLoginCommandPagingAndLogout()
        {
            using (var s = new EtermStandIn())
            {
                Assert.True(Connect(s.Port).IsLogin);
                string av = BlackScreen("av pekSHA/15may");
                Assert.Contains("PEKSHA", av);
                Assert.Contains("\r+", av);
                string page2 = BlackScreen("PN");
                Assert.StartsWith("8  ", page2);
                Assert.Equal(av, BlackScreen("PB"));

                BlackScreen("SD1Y1");
                BlackScreen("NM1LI/SI");
                string locator = BlackScreen("@").Split('\r')[1].Trim();
                string rt = BlackScreen("RT " + locator);
                Assert.Contains("1.LI/SI " + locator, rt);
                Assert.Equal(locator, InfoCache.Cache.CurrentPNR);
                // PAT with a current record goes to the platform policy lookup, not to the terminal
                var policy = new ManualResetEvent(false);
                InfoChangeHandler p = i => policy.Set();
                InfoCache.Cache.runGetPlatformPolicyCmd.OnChange += p;
                Assert.Equal("", BlackScreen("PAT"));
                Assert.True(policy.WaitOne(5000));
                InfoCache.Cache.runGetPlatformPolicyCmd.OnChange -= p;
                Assert.Equal(locator, InfoCache.Cache.runGetPlatformPolicyCmd.Info);
                Assert.Equal("LH800BuyPage", InfoCache.Cache.CurrentTabItem.Info);

                Assert.Contains("TOTAL:", BlackScreen("PAT:A"));
                Assert.True(s.WaitLogged("command: PAT:A"));
                Assert.False(s.Logged("command: PAT" + Environment.NewLine));
                Assert.Equal("", InfoCache.Cache.CurrentPNR);
                // with no current record RTS says so and leaves none
                Assert.Equal(GARVENEX.CommonObject.Config.NoCurrentPNR, BlackScreen("RTS"));
                Assert.Equal("", InfoCache.Cache.CurrentPNR);

                CommandProcessor.DisConnect();
                Assert.False(InfoCache.Cache.PidLoginItem.IsLogin);
                Assert.True(s.WaitLogged("closed"));
            }
        }

        [Fact]
        public void BlackScreenRefusedLoginReportsTheServersReason()
        {
            using (var s = new EtermStandIn())
            {
                var slot = Connect(s.Port, "bad");
                Assert.False(slot.IsLogin);
                Assert.Equal("账号或密码错误", slot.Info);
            }
        }

        // T2: a drop read by a typed command is told once, by the main window's Drop item; the
        // command ends with no reply and no message box of its own
        [Fact]
        public void DroppedConnectionReachesTheMainWindowItem()
        {
            var s = new EtermStandIn();
            var slot = Connect(s.Port);
            Assert.True(slot.IsLogin);
            var dropped = new ManualResetEvent(false);
            string info = null;
            InfoChangeHandler h = i => { info = i.Info; dropped.Set(); };
            InfoCache.Cache.connDropedItem.OnChange += h;
            s.Dispose();
            Assert.Equal("", BlackScreen("AV PEKSHA"));
            Assert.True(dropped.WaitOne(5000));
            Assert.StartsWith("与终端服务器的连接已断开", info);
            Assert.False(GARVENEX.CommonObject.Control.MyMessageBox.Instance.Visible);
            Assert.False(InfoCache.Cache.isRunningCmd.isRunning);
            InfoCache.Cache.connDropedItem.OnChange -= h;
            // the main window logs out on the drop; a command typed while the server is still down
            // tries to log in again, and the slot reports that failure as one
            MainFormOP.PidLogOut();
            var failed = new ManualResetEvent(false);
            InfoChangeHandler f = i => failed.Set();
            slot.OnChange += f;
            CommandProcessor.RunCommand(new RunCommandItem { Cmd = new System.Collections.Generic.List<string> { "AV PEKSHA" } });
            Assert.True(failed.WaitOne(10000));
            slot.OnChange -= f;
            GARVENEX.CommonObject.Control.ProgressForm.CloseWaitForm();
            Assert.False(slot.IsLogin);
            Assert.StartsWith("连接服务器127.0.0.1端口", slot.Info);
        }

        /// <summary>
        /// A booking made on the stand-in: its RT, PAT and DETR screens as the black screen gets them.
        /// </summary>
        private static string[] BookedScreens()
        {
            using (var s = new EtermStandIn())
            {
                var cad = Account(s, CadAccountTypeEnum.Password);
                BECInterface.BecInstance.AddConfigPid(cad);
                Run(cad, "AV PEKSHA/15JUL");
                Run(cad, "SD2Y1");
                Run(cad, "NM1WANG/WU");
                string locator = Run(cad, "@").Split('\r')[1].Trim();
                string rt = Run(cad, "RT" + locator);
                string pat = Run(cad, "PAT:A");
                string tkt = Run(cad, "ETDZ 1").Split('\r')[1].Substring(0, 14);
                string detr = Run(cad, "DETR:TN/" + tkt);
                BECInterface.BecInstance.DeleteConfigPid(cad.Tid);
                return new[] { locator, GARVENEX.CommonFunction.EtermStringHelper.LineAdjust(rt, true), pat, detr, tkt };
            }
        }

        [Fact]
        public void PnrInfoReadsTheRtScreen()
        {
            var screens = BookedScreens();
            var pnr = new GARVENEX.CommonObject.Objects.PnrInfo(screens[1]);
            Assert.Equal(screens[0], pnr.PNR);
            Assert.EndsWith("WANG/WU", pnr.Traveler[pnr.Traveler.Length - 1].Name);
            Assert.Single(pnr.FlightInfo);
            Assert.Equal("PEKSHA", pnr.FlightInfo[0].FromTo);
            Assert.Equal("Y", pnr.FlightInfo[0].CabinInfo[0].cabinName);
            Assert.Equal("HK", pnr.FlightInfo[0].status);
            Assert.Equal(7, pnr.FlightInfo[0].LeaveTime.Month);
            Assert.Equal(15, pnr.FlightInfo[0].LeaveTime.Day);
        }

        [Fact]
        public void MessageFromTheServerReachesTheMainWindowItem()
        {
            using (var s = new EtermStandIn(account: "TEST01,TEST02"))
            {
                // another agent books and later cancels a record this terminal has on screen
                var other = Account(s, CadAccountTypeEnum.Password, "TEST02");
                BECInterface.BecInstance.AddConfigPid(other);
                Run(other, "AV PEKSHA/15JUL");
                Run(other, "SD1Y1");
                Run(other, "NM1WANG/WU");
                string locator = Run(other, "@").Split('\r')[1].Trim();

                Assert.True(Connect(s.Port).IsLogin);
                BlackScreen("RT" + locator);
                var got = new ManualResetEvent(false);
                InfoChangeHandler h = i => got.Set();
                InfoCache.Cache.EtermMsgItem.OnChange += h;
                Run(other, "RT" + locator);
                Run(other, "XEPNR");
                Assert.Contains("NO PNR", BlackScreen("RT" + locator));
                Assert.True(got.WaitOne(5000));
                InfoCache.Cache.EtermMsgItem.OnChange -= h;
                Assert.Equal("订座记录" + locator + "已被TEST02取消", InfoCache.Cache.EtermMsgItem.Info);
                CommandProcessor.DisConnect();
                BECInterface.BecInstance.DeleteConfigPid(other.Tid);
            }
        }

        private static System.Windows.Forms.Form blackWindow;

        /// <summary>
        /// The black screen in a window, as the main window holds it (one for the class: the screen
        /// stays subscribed to the program's caches), focused as the main window focuses it after a
        /// login; returns its current (typing) box.
        /// </summary>
        private static System.Windows.Forms.TextBox ShowBlackScreen()
        {
            var screen = GARVENEX.CommandQuery.Controls.ScreenBlack.Instance;
            var form = blackWindow = blackWindow ?? new System.Windows.Forms.Form { Width = 1000, Height = 700 };
            form.Controls.Add(screen);
            screen.Dock = System.Windows.Forms.DockStyle.Fill;
            form.Show();
            var box = SettingsTests.Field<System.Windows.Forms.TextBox>(screen.richTextBoxBlackScreen, "tbCurrent");
            Assert.True(Pump(() => { form.Activate(); screen.richTextBoxBlackScreen.Focus(); return box.Focused; }), "the typing box has the focus");
            screen.richTextBoxBlackScreen.ReInitPosition();
            return box;
        }

        /// <summary>
        /// Types into the focused box and presses a key as the message loop hands it on: first to the
        /// program's key hook (a message filter), then to the box's KeyDown.
        /// </summary>
        private static void Type(System.Windows.Forms.TextBox box, string text, System.Windows.Forms.Keys key)
        {
            box.SelectedText = text;
            var hook = SettingsTests.Field<System.Windows.Forms.IMessageFilter>(GARVENEX.CommandQuery.Controls.ScreenBlack.Instance.richTextBoxBlackScreen, "mHook");
            var m = System.Windows.Forms.Message.Create(box.Handle, 0x100, (IntPtr)(int)(key & System.Windows.Forms.Keys.KeyCode), IntPtr.Zero);
            if (!hook.PreFilterMessage(ref m))
                typeof(System.Windows.Forms.Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(box, new object[] { new System.Windows.Forms.KeyEventArgs(key) });
        }

        // T4: Up recalls the last command, and F12 sends it again; End, whose slot sends the key on,
        // does not come back to its slot
        [Fact]
        public void UpRecallsTheLastCommandAndEndDoesNotLoop()
        {
            using (var s = new EtermStandIn())
            {
                Assert.True(Connect(s.Port).IsLogin);
                var box = ShowBlackScreen();
                try
                {
                    Type(box, "DA", System.Windows.Forms.Keys.F12);
                    Assert.True(Pump(() => box.Text.Contains("A* TEST01")));
                    Type(box, "", System.Windows.Forms.Keys.End);
                    System.Windows.Forms.Application.DoEvents();
                    Type(box, "", System.Windows.Forms.Keys.Up);
                    Type(box, "", System.Windows.Forms.Keys.F12);
                    Assert.True(Pump(() => s.Logged("command: DA" + Environment.NewLine + "command: DA")), box.Text);
                    // 清除光标行, once bound to a key, blanks the caret's line and keeps its break, so no line below moves up
                    var saved = GARVENEX.GARVENEXEtermControls.KeyConfig.keys["清除光标行"];
                    GARVENEX.GARVENEXEtermControls.KeyConfig.keys["清除光标行"] = new GARVENEX.GARVENEXEtermControls.KeyConfig.keyConfigEntity("", new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.F11));
                    try
                    {
                        box.Text = "◢DA" + Environment.NewLine + "◢" + Environment.NewLine;
                        box.Select(1, 0);
                        Type(box, "", System.Windows.Forms.Keys.F11);
                        Assert.Equal(3, box.Lines.Length);
                        Assert.Equal("   ", box.Lines[0]);
                        Assert.Equal(4 + 2 * Environment.NewLine.Length, box.TextLength);
                    }
                    finally { GARVENEX.GARVENEXEtermControls.KeyConfig.keys["清除光标行"] = saved; }
                }
                finally { CommandProcessor.DisConnect(); }
            }
        }

        /// <summary>Lets the window's message loop run until the condition holds (at most 10 s).</summary>
        private static bool Pump(Func<bool> done)
        {
            for (int i = 0; i < 200 && !done(); i++)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(50);
            }
            return done();
        }

        // B16: Ctrl+PageDown on the terminal's tab puts the focus in its input box
        [Fact]
        public void CtrlPageDownFocusesTheInputBox()
        {
            var box = ShowBlackScreen();
            var tabs = new GARVENEX.Other.UC_TabControl { Dock = System.Windows.Forms.DockStyle.Fill };
            tabs.TabPages.Add(new System.Windows.Forms.TabPage());
            blackWindow.Controls.Add(tabs);
            tabs.TabPages[0].Controls.Add(GARVENEX.CommandQuery.Controls.ScreenBlack.Instance);
            Assert.True(Pump(() => { tabs.Focus(); return !box.Focused; }));
            var msg = new System.Windows.Forms.Message();
            Assert.True((bool)typeof(GARVENEX.Other.UC_TabControl).GetMethod("ProcessCmdKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(tabs, new object[] { msg, System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.PageDown }));
            Assert.True(Pump(() => box.Focused));
            blackWindow.Controls.Remove(tabs);
        }

        // T3: an AV typed after the prompt goes out as typed on F12, and its reply keeps its columns
        [Fact]
        public void BlackScreenF12SendsTheTypedCommandAndShowsTheReplyInColumns()
        {
            using (var s = new EtermStandIn())
            {
                Assert.True(Connect(s.Port).IsLogin);
                var box = ShowBlackScreen();
                try
                {
                    Type(box, "AV PEKCAN/16JUL", System.Windows.Forms.Keys.F12);
                    Assert.True(Pump(() => box.Text.Contains(") PEKCAN")), box.Text);
                    Assert.True(s.Logged("command: AV PEKCAN/16JUL"));
                    Assert.Matches(@"(?m)^1  \w\w\d{4}  DS# \w\w", box.Text);
                }
                finally { CommandProcessor.DisConnect(); }
            }
        }

        // T4: a batch saved, then edited, on the 黑屏批量键 page runs when Ctrl with its digit is pressed
        [Fact]
        public void BatchKeySavedOnItsPageRunsOnCtrlDigit()
        {
            SettingsTests.FreshDb();
            var page = GARVENEX.GARVENEXSetting.Controls.UC_BlackBatkey.Instance;
            var settings = SettingsTests.Host(page);
            try
            {
                var grid = SettingsTests.Field<System.Windows.Forms.DataGridView>(page, "dgvBatchKeys");
                foreach (string content in new[] { "DA", "AV PEKSHA/15JUL" + Environment.NewLine + "DA" + Environment.NewLine + "RT" })
                {
                    grid.ClearSelection();
                    System.Linq.Enumerable.First(System.Linq.Enumerable.Cast<System.Windows.Forms.DataGridViewRow>(grid.Rows), r => r.Cells["BatchKey"].Value.ToString() == "Ⓘ1ⓣ").Selected = true;
                    SettingsTests.Click(page, "btnEdit_Click");
                    SettingsTests.Field<System.Windows.Forms.TextBox>(page, "txtBatchContent").Text = content;
                    Assert.Equal(new System.Collections.Generic.List<string> { "保存成功，请重启EPT进程使配置生效" }, SettingsTests.Messages(() => SettingsTests.Click(page, "btnSave_Click")));
                }
            }
            finally { settings.Close(); }
            Assert.Equal("1", Carrier.DB.DbManagerSQL.GetSingle("select count(*) from BlackBatchKey").ToString());
            using (var s = new EtermStandIn())
            {
                Assert.True(Connect(s.Port).IsLogin);
                var box = ShowBlackScreen();
                try
                {
                    Type(box, "", System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D1);
                    // the lines but the last run in turn (the batch's worker ends with DA's reply); the last is left at the cursor
                    Assert.True(Pump(() => s.Logged("command: AV PEKSHA/15JUL" + Environment.NewLine + "command: DA") && !InfoCache.Cache.isCmdRunning), box.Text);
                }
                finally { CommandProcessor.DisConnect(); }
            }
        }

        // T8: a selection on the black screen is copied through its right-click menu
        [Fact]
        public void RightClickMenuCopiesTheSelection()
        {
            using (var s = new EtermStandIn())
            {
                Assert.True(Connect(s.Port).IsLogin);
                var box = ShowBlackScreen();
                var screen = GARVENEX.CommandQuery.Controls.ScreenBlack.Instance;
                try
                {
                    Type(box, "AV PEKSHA/15JUL", System.Windows.Forms.Keys.F12);
                    Assert.True(Pump(() => box.Text.Contains(") PEKSHA")));
                    int at = box.Text.IndexOf("PEKSHA", box.Text.IndexOf("DS#"));
                    box.Select(at, 6);
                    // the buttons go through the program's hook first, then to the box
                    var hook = SettingsTests.Field<System.Windows.Forms.IMessageFilter>(screen.richTextBoxBlackScreen, "mHook");
                    foreach (int msg in new[] { 0x201, 0x204 })
                    {
                        var m = System.Windows.Forms.Message.Create(box.Handle, msg, IntPtr.Zero, IntPtr.Zero);
                        hook.PreFilterMessage(ref m);
                    }
                    typeof(System.Windows.Forms.Control).GetMethod("OnMouseUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(box, new object[] { new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Right, 1, 5, 5, 0) });
                    var menu = SettingsTests.Field<System.Windows.Forms.ContextMenuStrip>(screen, "cmsBlack");
                    Assert.True(menu.Visible);
                    Assert.True(menu.Items["tsmiCopy"].Enabled);
                    menu.Items["tsmiCopy"].PerformClick();
                    Assert.Equal("PEKSHA", System.Windows.Forms.Clipboard.GetText());
                    Assert.Equal("PEKSHA", box.Text.Substring(at, 6));
                    // Ctrl+T (character 20) with nothing selected cuts nothing and keeps the clipboard
                    box.Select(box.TextLength, 0);
                    typeof(System.Windows.Forms.Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(box, new object[] { new System.Windows.Forms.KeyPressEventArgs((char)20) });
                    Assert.Equal("PEKSHA", System.Windows.Forms.Clipboard.GetText());
                    // Ctrl+D (character 4) typed on the last line is taken out, the caret stays at the end
                    box.SelectedText = "\u0004";
                    Assert.DoesNotContain("\u0004", box.Text);
                    Assert.Equal(box.TextLength, box.SelectionStart);
                    Assert.False(s.Logged("command: AV PEKSHA/15JUL" + Environment.NewLine + "command:"));
                }
                finally { CommandProcessor.DisConnect(); }
            }
        }

        // T1: an unreachable server is named whole in the login message box
        [Fact]
        public void UnreachableServerMessageIsShownWhole()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            var slot = Connect(port);
            // as the main window shows a failed login
            var shown = SettingsTests.Messages(() => GARVENEX.CommonObject.Control.MyMessageBox.Show(slot.Info, "EPT账户登录"));
            Assert.StartsWith("连接服务器127.0.0.1端口" + port + "失败：", Assert.Single(shown));
        }
    }
}
