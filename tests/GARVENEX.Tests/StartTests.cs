using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace GARVENEX.Tests
{
    /// <summary>Runs stubs/update/update_stub.py on a free port with the given version.</summary>
    public sealed class UpdateHost : IDisposable
    {
        public readonly int Port;
        private readonly Process process;

        public UpdateHost(string version)
        {
            var l = new TcpListener(System.Net.IPAddress.Loopback, 0);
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

    public class StartTests
    {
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

        /// <summary>M3: an unreachable update host gives no update (null), not an error.</summary>
        [Fact]
        public void M3_UnreachableUpdateHostGivesNoUpdate()
        {
            Assert.Null(GARVENEX.update.getUpdateInfo("http://127.0.0.1:9/UpdateArchive", "/index.html", Path.Combine(TempDir(), "UpdateArchive"), 1));
        }
    }
}
