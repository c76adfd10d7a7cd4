using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GARVENEX.CommonObject;
using System.Threading;
using Xunit;

namespace GARVENEX.Tests
{
    /// <summary>Runs stubs/update/update_stub.py on a free port with the given version.</summary>
    public sealed class UpdateHost : IDisposable
    {
        public readonly int Port;
        private readonly Process process;

        /// <summary>port 0: a free port</summary>
        public UpdateHost(string version, int port = 0)
        {
            var l = new TcpListener(System.Net.IPAddress.Loopback, port);
            l.Start();
            Port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            process = Process.Start(new ProcessStartInfo("python3",
                $"\"{Path.Combine(StartTests.RepoDir, "stubs", "update", "update_stub.py")}\" --port {Port} --version {version}")
            { UseShellExecute = false });
            for (int i = 0; i < 50; i++)
            {
                try { new TcpClient("127.0.0.1", Port).Close(); return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
        }

        public string Url => $"http://127.0.0.1:{Port}/UpdateArchive";

        public void Dispose()
        {
            if (!process.HasExited) process.Kill();
            process.Dispose();
        }
    }

    /// <summary>
    /// Starts the real program (bin/Debug/GARVENEX.exe, copied to a fresh folder with an Update.sql beside
    /// it) under Mono on the test's display, and waits for its main window.
    /// </summary>
    public sealed class RunningProgram : IDisposable
    {
        public readonly string Dir;
        public readonly bool WindowOpened;
        private readonly Process process;

        public RunningProgram()
        {
            Dir = CopyProgram();
            File.WriteAllText(Path.Combine(Dir, "Update.sql"),
                "-- upgrade\r\ncreate table if not exists tstarttest (a int)\r\nGO\r\n", System.Text.Encoding.GetEncoding("GB2312"));
            process = Start(Dir, "");
            WindowOpened = WaitForWindow(process, "\"B2B出票\"");
        }

        /// <summary>A fresh folder holding the built program (bin/Debug) without its database and log.</summary>
        public static string CopyProgram()
        {
            string dir = Path.Combine(Path.GetTempPath(), "garvenex-run-" + Guid.NewGuid().ToString("N"));
            string bin = Path.Combine(StartTests.RepoDir, "bin", "Debug");
            foreach (string f in Directory.GetFiles(bin, "*", SearchOption.AllDirectories))
            {
                string dest = Path.Combine(dir, f.Substring(bin.Length + 1));
                if (f.EndsWith(".db") || dest.Contains("/Log/") || dest.Contains("UpdateArchive")) continue;
                Directory.CreateDirectory(Path.GetDirectoryName(dest));
                File.Copy(f, dest);
            }
            return dir;
        }

        public static Process Start(string dir, string args)
        {
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "GARVENEX.exe") + "\" " + args)
            { UseShellExecute = false, WorkingDirectory = dir };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(psi);
        }

        /// <summary>Waits up to a minute for a window (or window text) with the given quoted name.</summary>
        public static bool WaitForWindow(Process p, string quotedName)
        {
            for (int i = 0; i < 120 && !p.HasExited; i++)
            {
                Thread.Sleep(500);
                if (WindowNames().Contains(quotedName)) return true;
            }
            return false;
        }

        public static string WindowNames()
        {
            var p = Process.Start(new ProcessStartInfo("xwininfo", "-root -tree") { UseShellExecute = false, RedirectStandardOutput = true });
            string text = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return text;
        }

        public string Log()
        {
            string dir = Path.Combine(Dir, "Log");
            return Directory.Exists(dir) ? string.Join("\n", Directory.GetFiles(dir).Select(File.ReadAllText)) : "";
        }

        public void Dispose()
        {
            if (!process.HasExited) process.Kill();
            process.WaitForExit();
            process.Dispose();
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }

    public class StartTests : IClassFixture<RunningProgram>
    {
        private readonly RunningProgram program;

        public StartTests(RunningProgram program)
        {
            this.program = program;
        }

        public static string RepoDir
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "run.sh"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
                return dir;
            }
        }

        private static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "garvenex-start-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>M1: the program starts under Mono, opens its main window and logs no error.</summary>
        [Fact]
        public void M1_ProgramStartsWithItsMainWindowAndNoErrorInItsLog()
        {
            Assert.True(program.WindowOpened, "main window B2B出票 not seen");
            Assert.DoesNotContain(" ERROR ", program.Log());
        }

        /// <summary>M1: --version:N records version N and says so.</summary>
        [Fact]
        public void M1_VersionArgumentIsSavedAndAnnounced()
        {
            string dir = RunningProgram.CopyProgram();
            using (Process p = RunningProgram.Start(dir, "--version:4.2"))
            {
                bool shown = RunningProgram.WaitForWindow(p, "最新版编号为：4.2");
                p.Kill();
                p.WaitForExit();
                Assert.True(shown, "the update message with the whole version was not seen");
            }
            var cs = new System.Data.SQLite.SQLiteConnectionStringBuilder { DataSource = Path.Combine(dir, "garvenex.db"), Password = "<sqlite-db-password>" };
            using (var conn = new System.Data.SQLite.SQLiteConnection(cs.ToString()))
            {
                conn.Open();
                Assert.Equal("4.2", new System.Data.SQLite.SQLiteCommand("select Version from tversion order by UpdateTime desc limit 1", conn).ExecuteScalar());
            }
            Directory.Delete(dir, true);
        }

        /// <summary>M2: the Update.sql beside the exe is run against the local database and deleted.</summary>
        [Fact]
        public void M2_UpdateSqlIsRunAndDeleted()
        {
            Assert.True(program.WindowOpened);
            Assert.False(File.Exists(Path.Combine(program.Dir, "Update.sql")));
            var cs = new System.Data.SQLite.SQLiteConnectionStringBuilder { DataSource = Path.Combine(program.Dir, "garvenex.db"), Password = "<sqlite-db-password>" };
            using (var conn = new System.Data.SQLite.SQLiteConnection(cs.ToString()))
            {
                conn.Open();
                var cmd = new System.Data.SQLite.SQLiteCommand("select count(*) from sqlite_master where type='table' and name='tstarttest'", conn);
                Assert.Equal(1L, (long)cmd.ExecuteScalar());
            }
        }

        /// <summary>M3: the update host's description is read, and its package lands in the program folder.</summary>
        [Fact]
        public void M3_UpdateInfoAndPackageFromTheUpdateHost()
        {
            using (var host = new UpdateHost("9.5"))
            {
                string dir = TempDir();
                var items = GARVENEX.update.getUpdateInfo(host.Url, "/index.html", Path.Combine(dir, "UpdateArchive"), 1);
                Assert.Equal("9.5", items[1]);
                Assert.Equal(host.Url + "/garvenex-update.zip", items[3]);
                Assert.True(File.Exists(Path.Combine(dir, "UpdateArchive", "index.html")));

                string app = Path.Combine(dir, "app");
                Directory.CreateDirectory(app);
                GARVENEX.update.installUpdateRestart(items[3], items[4], "true", "garvenex-updata",
                    Path.Combine(dir, "UpdateArchivegarvenex-updata.zip"), "version", Path.Combine(app, "OperationJuhe.dll"), items[1]);
                Assert.Equal("9.5", File.ReadAllText(Path.Combine(app, "VERSION")));
            }
        }

        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static void Handler(object o, string name, EventArgs e)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, e });
        }

        /// <summary>
        /// A MainForm made here never loads, so its InfoCache handlers are taken off again: other
        /// tests raise the same items.
        /// </summary>
        private static void Detach(MainForm main)
        {
            foreach (FieldInfo f in typeof(InfoCache).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                var items = f.GetValue(InfoCache.Cache) is System.Collections.IEnumerable list && !(f.GetValue(InfoCache.Cache) is string)
                    ? list.OfType<CommonItem>() : new[] { f.GetValue(InfoCache.Cache) as CommonItem };
                foreach (CommonItem item in items.Where(i => i != null))
                {
                    FieldInfo ev = typeof(CommonItem).GetField("OnChange", BindingFlags.NonPublic | BindingFlags.Instance);
                    var d = (Delegate)ev.GetValue(item);
                    if (d == null) continue;
                    foreach (Delegate h in d.GetInvocationList().Where(h => h.Target == main))
                        d = Delegate.Remove(d, h);
                    ev.SetValue(item, d);
                }
            }
            InfoCache.ResetCacheControls.Remove(main);
            main.Dispose();
        }

        /// <summary>M4: 帮助 > 专业版官网 opens the site window with the configured site address.</summary>
        [Fact]
        public void M4_ProfessionalSiteMenuOpensTheSiteWindow()
        {
            var main = new MainForm();
            try
            {
                Handler(main, "LinkToolStripMenuItem_Click", EventArgs.Empty);
                Form site = Application.OpenForms["FrmLinkUs"];
                Assert.NotNull(site);
                Assert.Equal(GARVENEX.CarrierClass.Carrier.AppSetting.Get("officialSiteUrl"), site.Controls.OfType<LinkLabel>().Single().Text);
                site.Close();
            }
            finally
            {
                Detach(main);
            }
        }

        /// <summary>M5: the close box hides the window to the tray instead of ending the program.</summary>
        [Fact]
        public void M5_CloseBoxHidesToTheTray()
        {
            var main = new MainForm();
            try
            {
                var e = new FormClosingEventArgs(CloseReason.UserClosing, false);
                Handler(main, "MainForm_FormClosing", e);
                Assert.True(e.Cancel);
                Assert.Equal(FormWindowState.Minimized, main.WindowState);
                Assert.True(((NotifyIcon)Field(main, "notifyIcon1")).Visible);
                Assert.False(main.Visible);
            }
            finally
            {
                Detach(main);
            }
        }

        /// <summary>M6: a platform message reaches the rolling news line and, with 最新消息 ticked, the message window.</summary>
        [Fact]
        public void M6_PlatformMessageRollsAndShowsInTheMessageWindow()
        {
            var main = new MainForm();
            try
            {
                ((CheckBox)Field(main, "cbMessageBox")).Checked = true;
                InfoCache.Cache.GARVENEXMsgItem.Info = "未确认：2;\t已确认：1;";
                InfoCache.Cache.GARVENEXMsgItem.Change();
                Assert.Equal("未确认：2;  已确认：1;", ((Label)Field(main, "lblRollNews")).Text);
                Form box = Application.OpenForms["messageInfoBox"];
                Assert.NotNull(box);
                Assert.Equal("未确认：2;\t已确认：1;", box.Controls.OfType<TextBox>().Single().Text);
                box.Close();
            }
            finally
            {
                Detach(main);
            }
        }

        /// <summary>M3: 帮助 > 检查升级 asks the update host of autoUpdateUrl and offers the newer version.</summary>
        [Fact]
        public void M3_CheckUpdateMenuShowsTheNewerVersion()
        {
            var main = new MainForm();
            using (new UpdateHost("9.5", new Uri(GARVENEX.CarrierClass.Carrier.AppSetting.Get("autoUpdateUrl")).Port))
            {
                try
                {
                    InfoCache.GARVENEXVersion = "1.0";
                    Handler(main, "tsmiCheckUpdate_Click", EventArgs.Empty);
                    Form frm = Application.OpenForms["FrmUpdate"];
                    Assert.NotNull(frm);
                    Button update = frm.Controls.OfType<Button>().Single(b => b.Text == "升级");
                    for (int i = 0; i < 100 && !update.Enabled; i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(50);
                    }
                    Assert.True(update.Enabled);
                    Assert.Contains(frm.Controls.OfType<Label>(), l => l.Text.StartsWith("最新版本：9.5"));
                    frm.Close();
                }
                finally
                {
                    Detach(main);
                }
            }
        }

        /// <summary>M3: an unreachable update host gives no update (null), not an error.</summary>
        [Fact]
        public void M3_UnreachableUpdateHostGivesNoUpdate()
        {
            Assert.Null(GARVENEX.update.getUpdateInfo("http://127.0.0.1:9/UpdateArchive", "/index.html", Path.Combine(TempDir(), "UpdateArchive"), 1));
        }
    }
}
