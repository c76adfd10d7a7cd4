using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Carrier.Base;
using DalbeRix;
using GARVENEX.CarrierClass;
using GARVENEX.MISATOR;
using Xunit;

namespace GARVENEX.Tests
{
    /// <summary>Runs stubs/lh800/lh800_stub.py on the port of the test App.config's lh800Url.</summary>
    public class Lh800Stub : IDisposable
    {
        public readonly string Url = System.Configuration.ConfigurationManager.AppSettings["lh800Url"];
        public readonly List<string> Log = new List<string>();
        private readonly Process process;

        public Lh800Stub()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs/lh800/lh800_stub.py"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            var started = new ManualResetEvent(false);
            process = new Process { StartInfo = new ProcessStartInfo("python3", "\"" + Path.Combine(dir, "stubs/lh800/lh800_stub.py") + "\" " + new Uri(Url).Port) { UseShellExecute = false, RedirectStandardOutput = true } };
            process.OutputDataReceived += (s, e) => { if (e.Data == null) return; lock (Log) Log.Add(e.Data); started.Set(); };
            process.Start();
            process.BeginOutputReadLine();
            Assert.True(started.WaitOne(10000), "stand-in did not start");

            TELSANODbTableObject.CommitSql("CREATE TABLE IF NOT EXISTS SystemSetting (Tid INTEGER PRIMARY KEY, SetKey TEXT, SetValue TEXT)", 0, "garvenex");
        }

        public string LastOp(string op)
        {
            Thread.Sleep(100);
            lock (Log) return Log.LastOrDefault(l => l.StartsWith("OP " + op + " "));
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }

    public class Lh800Tests : IClassFixture<Lh800Stub>
    {
        private readonly Lh800Stub stub;

        public Lh800Tests(Lh800Stub stub)
        {
            this.stub = stub;
        }

        private static void SaveAccount(string xt, string supplierKey, string buyerKey)
        {
            BaseSetting.save(new lh800SettingItem { xt = xt, SupplierKey = supplierKey, SupplierName = supplierKey == "" ? "" : "s1", BuyerKey = buyerKey, BuyerName = buyerKey == "" ? "" : "b1", IsUseSupplier = "1", IsUseBuyer = "1" });
        }

        private static string Get(string url)
        {
            using (var wc = new WebClient { Encoding = System.Text.Encoding.UTF8 }) return wc.DownloadString(url);
        }

        // L2/L3: the seven strings survive a save and a fresh load, and revoking (empty keys, "0") is stored too
        [Fact]
        public void L3_SettingsSavedAndLoadedFromLocalDatabase()
        {
            SaveAccount("L", "", "BK1");
            var loaded = BaseSetting.load();
            Assert.Equal(new[] { "L", "", "", "BK1", "b1", "1", "1" }, new[] { loaded.xt, loaded.SupplierKey, loaded.SupplierName, loaded.BuyerKey, loaded.BuyerName, loaded.IsUseSupplier, loaded.IsUseBuyer });

            loaded.BuyerKey = ""; loaded.BuyerName = ""; loaded.IsUseBuyer = "0";
            BaseSetting.save(loaded);
            Assert.Equal("", BaseSetting.load().BuyerKey);
            Assert.Equal("0", BaseSetting.load().IsUseBuyer);
            Assert.Equal("1", Carrier.DB.DbManagerSQL.GetSingle("SELECT COUNT(*) FROM SystemSetting WHERE SetKey='lh800Base.BuyerKey'").ToString());
        }

        // L5: the buyer's order list (SelectAllOrders) becomes the grid table with state names and elapsed time
        [Fact]
        public void L5_BuyerOrderListFromPlatform()
        {
            SaveAccount("L", "", "BK1");
            DataTable table = SupplierTicket.GetOrdersTable("2", 10, "20,50,80");
            Assert.Contains("<keyCode>BK1</keyCode>", stub.LastOp("SelectAllOrders"));
            Assert.Contains("<count>10</count ><status>20,50,80</status>", stub.LastOp("SelectAllOrders"));
            DataRow t1 = table.Select("orderNo='T1'").Single();
            Assert.Equal("等待支付", t1["stateName"]);
            Assert.Equal("1小时", t1["payDisTime"]);
            Assert.Equal("800", t1["ticketPrice"]);
            Assert.Equal("李四|王五", table.Select("orderNo='T2'").Single()["passenger"]);
        }

        // L7/L8: signed links carry the account of the chosen side, and the stand-in page echoes them
        [Fact]
        public void L8_BuyerLinksCarryBuyerAccount()
        {
            SaveAccount("L", "", "BK1");
            string list = SupplierTicket.GetBuyerUrl("getBuyingOrder");
            Assert.StartsWith(stub.Url + "index.aspx?KeyCode=BK1&UserName=b1&sign=", list);
            Assert.Contains("&CompanyType=2&TitleType=getBuyingOrder", list);
            Assert.Contains("<title>getBuyingOrder</title>", Get(list));

            string pay = SupplierTicket.GetOrderPayUrl("2", "T1");
            Assert.Contains("KeyCode=BK1&UserName=b1", pay);
            Assert.Contains("&CompanyType=2&TitleType=ShowPay&TOrderId=T1", pay);
            Assert.Contains("&TitleType=ShowDetailByBuyNo&TOrderId=T1", SupplierTicket.GetOrderDetailUrl("2", "T1"));

            SaveAccount("L", "SK1", "SK1");
            Assert.Contains("KeyCode=SK1&UserName=s1", SupplierTicket.GetBuyerUrl("getBuyingOrder"));
            Assert.Contains("&CompanyType=1&", SupplierTicket.GetBuyerUrl("getBuyingOrder"));
        }

        // L9: read an order's messages, answer as buyer (SetOutTicket) and as supplier (AddOrderRemark)
        [Fact]
        public void L9_OrderMessagesReadAndAnswered()
        {
            SaveAccount("L", "SK9", "BK9");
            Assert.Contains("<loginFlag>Y</loginFlag><cause></cause></globalInfo><error>N</error>", SupplierTicket.SupplierSendOrderMsg("T2", "请确认价格"));
            Assert.Contains("<error>N</error>", SupplierTicket.SendOrderMsg("T2", "Y", "同意", "Buyer"));
            Assert.Contains("<setOrderStatus>Y</setOrderStatus>", stub.LastOp("SetOutTicket"));
            string remarks = SupplierTicket.GetOrderMsg("2", "T2");
            Assert.Contains("<Result>success</Result>", remarks);
            Assert.Contains("<msg>请确认价格</msg>", remarks);
            Assert.Contains("<msg>同意</msg>", remarks);
        }

        // L10: the supplier's notice counts come back as "a;b;c"
        [Fact]
        public void L10_SupplierNoticeCounts()
        {
            SaveAccount("L", "SK1", "SK1");
            string counts = SupplierTicket.GetNotice();
            Assert.Matches(@"^\d+;\d+;\d+$", counts);
            Assert.Contains("<keyCode>SK1</keyCode>", stub.LastOp("SelectOrderNotice"));
        }

        // L11: lock, report the issued tickets of a queued platform order, unlock
        [Fact]
        public void L11_SupplierLockIssueUnlock()
        {
            SaveAccount("L", "SK1", "SK1");
            var pqi = new PNRQueueInfo
            {
                PlatformCode = "MISATOR", PlatformOrderNo = "T3", PNR = "KP4R8S", SmallPNR = "KP4R8S",
                lcti = new List<CommTktInfo> { new CommTktInfo { name = "赵六 ", tktno = "999-1234567890" } },
                selectPolicy = new PolicyData { ticketprice = "650" }
            };
            Assert.True(SupplierTicket.BoolLockOrders("T3"));
            Assert.False(SupplierTicket.BoolLockOrders("T3"));
            Assert.True(SupplierTicket.BoolOutTicketByOrderNo(pqi));
            Assert.Contains("<ticketno><id>1</id><pname>赵六</pname><tno>999-1234567890</tno><ticketprice>650</ticketprice></ticketno>", stub.LastOp("OutTicketByOrderNo"));
            Assert.True(SupplierTicket.BoolUnlockOrders("T3"));
            Assert.False(SupplierTicket.BoolUnlockOrders("T3"));
        }

        // L12: monitored airlines keep every column, EqualTicket included; unsaved gives one row per airline
        [Fact]
        public void L12_MonitorAirlinesSavedAndLoaded()
        {
            var list = MonitorAirlines.load();
            Assert.Contains(list, a => a.AirCode == "CA");
            list[0].UseMonitor = true; list[0].EqualTicket = true; list[0].DataType = DataType.Percentage;
            list[0].LowerLimit = 2; list[0].UpperLimit = 5; list[0].b2buser = "u1"; list[0].vipcode = "V1";
            MonitorAirlines.Save(list);
            var back = MonitorAirlines.load()[0];
            Assert.True(back.UseMonitor && back.EqualTicket);
            Assert.Equal(DataType.Percentage, back.DataType);
            Assert.Equal(5f, back.UpperLimit);
            Assert.Equal("u1|V1", back.b2buser + "|" + back.vipcode);
        }

        // L13: the auto-ticket mode and order types are stored
        [Fact]
        public void L13_AutoTicketSettingSavedAndLoaded()
        {
            AutoTktSetting.save(new AutoTktSettingItem { AutoTktType = ENUMAutoTktType.AUTOB2B, OrderType = PlatformOrderType.B2B | PlatformOrderType.BSP });
            var item = AutoTktSetting.load();
            Assert.Equal(ENUMAutoTktType.AUTOB2B, item.AutoTktType);
            Assert.Equal(PlatformOrderType.B2B | PlatformOrderType.BSP, item.OrderType);
        }

        // rule: the sign is MD5 over machine code, key and name plus the client's key constant, upper-case hex
        [Fact]
        public void SignatureMatchesTheServiceRule()
        {
            SaveAccount("L", "", "BK1");
            string url = SupplierTicket.GetUrl("2", "X");
            string mc = url.Substring(url.IndexOf("&Machinecode=") + 13);
            var md5 = System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.GetEncoding("gb2312").GetBytes("Machinecode=" + mc + "&KeyCode=BK1&UserName=b1YOUR_SIGN_KEY"));
            Assert.Contains("&sign=" + BitConverter.ToString(md5).Replace("-", "") + "&", url);
        }

        // rule: a user type outside 1-4 sends no account, the service refuses, and the table is empty
        [Fact]
        public void UnknownUserTypeIsRefusedAndGivesEmptyTable()
        {
            SaveAccount("L", "", "BK1");
            Assert.Equal(0, SupplierTicket.GetOrdersTable("hclh", 10, "20").Rows.Count);
            Assert.Contains("<resultCode>10001</resultCode>", SupplierTicket.GetOrders("hclh", 10, "20"));
        }

        // rule: with no supplier key the waiting list is not asked for
        [Fact]
        public void WaitOutTicketListNeedsSupplierKey()
        {
            SaveAccount("L", "", "BK1");
            Assert.Equal("0000", SupplierTicket.GetWaitOutTicketList());
            SaveAccount("L", "SK1", "SK1");
            Assert.Contains("<resultCode>00000</resultCode>", SupplierTicket.GetWaitOutTicketList());
        }

        // rule: a SOAP fault (unknown operation) surfaces as an exception with the fault text
        [Fact]
        public void SoapFaultBecomesException()
        {
            var ex = Assert.Throws<Exception>(() => new WSDL(stub.Url + "Service/SupplierTicketService.asmx").Invoke("NoSuchOp", new object[] { "<tRequest/>" }));
            Assert.Contains("NoSuchOp", ex.Message);
        }
    }
}
