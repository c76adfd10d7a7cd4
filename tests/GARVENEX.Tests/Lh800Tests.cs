using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GARVENEX.CommonObject;
using GARVENEX.CommonObject.Control;
using GARVENEX.GARVENEXSetting.Controls;
using GARVENEX.MISATOR.Controls;
using GARVENEX.MISATOR.OP;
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
    /// <summary>
    /// Runs stubs/lh800/lh800_stub.py on a free port (runs in other worktrees may hold any fixed
    /// port) and points SupplierTicket at it.
    /// </summary>
    public class Lh800Stub : IDisposable
    {
        public readonly string Url;
        public readonly List<string> Log = new List<string>();
        private readonly Process process;

        public Lh800Stub()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs/lh800/lh800_stub.py"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            var started = new ManualResetEvent(false);
            process = new Process { StartInfo = new ProcessStartInfo("python3", "\"" + Path.Combine(dir, "stubs/lh800/lh800_stub.py") + "\" 0") { UseShellExecute = false, RedirectStandardOutput = true } };
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (Log) Log.Add(e.Data); started.Set(); };
            process.Start();
            process.BeginOutputReadLine();
            Assert.True(started.WaitOne(10000) && !process.HasExited, "stand-in did not start");
            lock (Log) Url = Log[0].Substring(Log[0].IndexOf("http://"));

            // SupplierTicket reads lh800Url once, whenever a test first touches it: point it here
            typeof(SupplierTicket).GetField("URL_HOST", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Url);
            typeof(SupplierTicket).GetField("URL_WEBSERVICE", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Url + "Service/SupplierTicketService.asmx");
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

    [CollectionDefinition("lh800")]
    public class Lh800Collection : ICollectionFixture<Lh800Stub>
    {
    }

    [Collection("lh800")]
    public class Lh800Tests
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

        // rule: the seven strings survive a save and a fresh load, emptied values too, one row per key
        [Fact]
        public void SettingsRoundTripOneRowPerKey()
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

        // L11: workers read the supplier's settings while others write: a read waits, it does not give empty settings
        [Fact]
        public void SettingsReadWhileOthersWrite()
        {
            SaveAccount("L", "SK1", "");
            var read = new List<string>();
            var workers = Enumerable.Range(0, 4).Select(n => new Thread(() =>
            {
                for (int i = 0; i < 40; i++)
                {
                    if (n % 2 == 0)
                        TELSANODbTableObject.CommitSql("update SystemSetting set SetValue = SetValue", 0, "");
                    else
                        lock (read) read.Add(BaseSetting.load().SupplierKey);
                }
            })).ToList();
            workers.ForEach(t => t.Start());
            workers.ForEach(t => t.Join());
            Assert.All(read, k => Assert.Equal("SK1", k));
        }

        // rule: the order reply becomes a table with state names, elapsed time and "," lists as "|"
        [Fact]
        public void OrderTableNamesStateAndElapsedTime()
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

        // rule: links carry the account of the side they sign for; a buyer link of a supplier account is a supplier link
        [Fact]
        public void LinksCarryTheSignedSidesAccount()
        {
            SaveAccount("L", "", "BK1");
            string pay = SupplierTicket.GetOrderPayUrl("2", "T1");
            Assert.Contains("KeyCode=BK1&UserName=b1", pay);
            Assert.Contains("<title>ShowPay</title>", Get(pay));
            Assert.Contains("&TitleType=ShowDetailByBuyNo&TOrderId=T1", SupplierTicket.GetOrderDetailUrl("2", "T1"));

            SaveAccount("L", "SK1", "SK1");
            Assert.Contains("KeyCode=SK1&UserName=s1", SupplierTicket.GetBuyerUrl("getBuyingOrder"));
            Assert.Contains("&CompanyType=1&", SupplierTicket.GetBuyerUrl("getBuyingOrder"));
            Assert.Contains("&TitleType=ShowDetailBySupplierNO&", SupplierTicket.GetOrderDetailUrl("1", "T1"));
        }

        // L9 (supplier side): a supplier remark and a buyer answer are both read back with the order's messages
        [Fact]
        public void L9_SupplierRemarkAndBuyerAnswerReadBack()
        {
            SaveAccount("L", "SK9", "BK9");
            Assert.Contains("<loginFlag>Y</loginFlag><cause></cause></globalInfo><error>N</error>", SupplierTicket.SupplierSendOrderMsg("T2", "请确认价格"));
            Assert.Contains("<error>N</error>", SupplierTicket.SendOrderMsg("T2", "Y", "同意", "Buyer"));
            Assert.Contains("<setOrderStatus>Y</setOrderStatus>", stub.LastOp("SetOutTicket"));
            string remarks = SupplierTicket.GetOrderMsg("2", "T2");
            Assert.Contains("<Result>success</Result>", remarks);
            Assert.Contains("<msg>请确认价格</msg>", remarks);
            Assert.Contains("<msg>同意</msg>", remarks);
            // a remark with '&' is sent as written
            Assert.Contains("<error>N</error>", SupplierTicket.SupplierSendOrderMsg("T2", "价格&舱位"));
            Assert.Contains("<msg>价格&amp;舱位</msg>", SupplierTicket.GetOrderMsg("2", "T2"));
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

        // rule: before the first save every supported airline has a row, so the grid (no adding rows) is not empty
        [Fact]
        public void MonitorAirlinesStartWithOneRowPerAirline()
        {
            TELSANODbTableObject.CommitSql("DELETE FROM SystemSetting WHERE SetKey='lh800MonitorAirlines'", 0, "garvenex");
            Assert.Equal(new[] { "CA", "MU", "CZ", "3U" }, MonitorAirlines.load().Select(a => a.AirCode));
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

    // The jobs through the panels and forms.
    [Collection("lh800")]
    public class Lh800UiTests
    {
        private readonly Lh800Stub stub;

        public Lh800UiTests(Lh800Stub stub)
        {
            this.stub = stub;
        }

        /// <summary>Runs action on this thread, closing each message box it shows; returns their texts.</summary>
        private static List<string> Messages(Action action)
        {
            var texts = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (var box in Application.OpenForms.OfType<MyMessageBox>().Where(f => f.Visible).ToList())
                {
                    texts.Add(((RichTextBox)box.Controls.Find("rtbMessageContent", true)[0]).Text.Trim());
                    box.Close();
                }
            };
            timer.Start();
            try { action(); } finally { timer.Stop(); }
            return texts;
        }

        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        private static void Account(string xt, string supplierKey, string buyerKey, string isUseBuyer = "1")
        {
            var item = new lh800SettingItem { xt = xt, SupplierKey = supplierKey, SupplierName = supplierKey == "" ? "" : "s1", BuyerKey = buyerKey, BuyerName = buyerKey == "" ? "" : "b1", IsUseSupplier = "1", IsUseBuyer = isUseBuyer };
            BaseSetting.save(item);
            InfoCache.Cache.lh800BaseSetting = BaseSetting.load();
        }

        private static FrmWebOrder LastWebOrder()
        {
            var f = Application.OpenForms.OfType<FrmWebOrder>().Last();
            f.Close();
            return f;
        }

        // L1: the login page of the stand-in ends on showTicket.jsp; its hidden inputs are stored for the role asked
        [Fact]
        public void L1_AuthoriseBuyerStoresKeyOnlyForMatchingRole()
        {
            Account("", "", "");
            FrmLogin.AuthType = "Buyer";
            string url = SupplierTicket.GetLoginUrl() + "&tn=uptSupplierOrders&an=getSupplierOrders&supplierInfo=" + FrmLogin.AuthType;
            Assert.Single(url.Split('?').Skip(1));
            string page;
            using (var wc = new WebClient { Encoding = System.Text.Encoding.UTF8 })
            {
                wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                page = wc.UploadString(url, "user=buyer1&pwd=x");
            }
            Func<string, string> hidden = id => Regex.Match(page, "id=" + id + " value=\"([^\"]*)\"").Groups[1].Value;
            Assert.Equal("Buyer", hidden("fAuthType"));

            var frm = FrmLogin.Instance;
            frm.Authorize(hidden("loginMark"), hidden("userName"), "Supplier");
            Assert.Equal(DialogResult.No, frm.DialogResult);
            Assert.Equal("", BaseSetting.load().BuyerKey);

            frm.Authorize(hidden("loginMark"), hidden("userName"), hidden("fAuthType"));
            Assert.Equal(DialogResult.OK, frm.DialogResult);
            var stored = BaseSetting.load();
            Assert.Equal(new[] { "L", hidden("loginMark"), "buyer1", "" }, new[] { stored.xt, stored.BuyerKey, stored.BuyerName, stored.SupplierKey });
        }

        // L2: revoking the buyer clears and stores the key, relabels the panel and turns the buyer tab off
        [Fact]
        public void L2_RevokeBuyer()
        {
            Account("L", "", "BK1");
            var uc = new UC_LH800Setting();
            var texts = Messages(() => Call(uc, "btnCancelBuyer_Click", null, EventArgs.Empty));
            Assert.Contains("已取消采购授权", texts);
            Assert.Equal("", BaseSetting.load().BuyerKey);
            Assert.Equal("未授权", Field<Label>(uc, "lbBuyerAuth").Text);
            Assert.False(InfoCache.Cache.IsUseBuyer.isSuccess);
        }

        // L3: turning the buyer service on is stored as "1" and restored at start-up
        [Fact]
        public void L3_UseBuyerSavedAndRestoredAtStart()
        {
            Account("L", "", "BK1", "0");
            var uc = new UC_LH800Setting();
            Field<RadioButton>(uc, "rbtnUseBuyer").Checked = true;
            Field<RadioButton>(uc, "rbtnNoUseSupplier").Checked = true;
            Assert.Contains("保存成功", Messages(() => Call(uc, "btnSave_Click", null, EventArgs.Empty)));
            InfoCache.Cache.IsUseBuyer.isSuccess = false;
            typeof(GARVENEX.GARVENEXSetting.OP.LH800AutoTktSettings).GetMethod("loadBaseSetting", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            Assert.True(InfoCache.Cache.IsUseBuyer.isSuccess);

            Account("L", "", "", "0");
            uc = new UC_LH800Setting();
            Field<RadioButton>(uc, "rbtnUseBuyer").Checked = true;
            Assert.Contains("请先授权采购", Messages(() => Call(uc, "btnSave_Click", null, EventArgs.Empty)));
        }

        // L4: the 启用联合出票发单方 menu shows and hides the buyer tab; with no buyer key it refuses
        [Fact]
        public void L4_BuyerTabToggledFromTheMenu()
        {
            var main = new GARVENEX.MainForm();
            try
            {
                Call(main, "GenerageTabControl");
                var tabs = Field<TabControl>(main, "tabControl");
                Func<TabPage> buyerTab = () => tabs.TabPages.Cast<TabPage>().FirstOrDefault(t => t.Name == "PageLH800Buy");
                var menu = Field<ToolStripMenuItem>(main, "tsmiUseBuyer");
                Account("L", "", "");
                Assert.Contains("必须先设置完正确的身份认证设置，才能打开功能", Messages(() => Call(main, "tsmiUseBuyer_Click", null, EventArgs.Empty)));
                Assert.Null(buyerTab());

                Account("L", "", "BK1");
                Call(main, "tsmiUseBuyer_Click", null, EventArgs.Empty);
                Assert.Equal("联合出票发单方", buyerTab().Text);
                Assert.True(menu.Checked);
                Call(main, "tsmiUseBuyer_Click", null, EventArgs.Empty);
                Assert.Null(buyerTab());
                Assert.False(menu.Checked);
            }
            finally
            {
                // a main window made here never loads: take its handlers off the shared items again
                foreach (FieldInfo f in typeof(InfoCache).GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    var item = f.GetValue(InfoCache.Cache) as CommonItem;
                    FieldInfo ev = typeof(CommonItem).GetField("OnChange", BindingFlags.NonPublic | BindingFlags.Instance);
                    var d = item == null ? null : (Delegate)ev.GetValue(item);
                    if (d == null) continue;
                    foreach (Delegate h in d.GetInvocationList().Where(h => h.Target == main)) d = Delegate.Remove(d, h);
                    ev.SetValue(item, d);
                }
                InfoCache.ResetCacheControls.Remove(main);
                main.Dispose();
            }
        }

        // L5: the buyer's order list fills the grid
        [Fact]
        public void L5_BuyerListsOrders()
        {
            Account("L", "", "BK1");
            var buyer = new Buyer();
            Call(buyer, "Buyer_Load", null, EventArgs.Empty);
            Call(buyer, "gettable");
            var grid = Field<DataGridView>(buyer, "dgvOrderList");
            Assert.True(grid.Rows.Count >= 2);
            Assert.Contains("<keyCode>BK1</keyCode>", stub.LastOp("SelectAllOrders"));
        }

        // L6: the typed PNR and fare are posted to the policy page
        [Fact]
        public void L6_PolicyPagePostsPnrAndFare()
        {
            Account("L", "", "BK1");
            LH800OP.GetPlatformPolicy("RT HX3K9P 1.张三 CA1501 Y 20DEC PEKSHA HK1", "PAT:A 01 Y FARE:CNY800.00");
            var f = LastWebOrder();
            Assert.Contains("KeyCode=BK1&UserName=b1", f.strurl);
            Assert.Contains("&CompanyType=2&TitleType=Home/GetPoliciesNew", f.strurl);
            Assert.StartsWith("pnrtxt=+1.", System.Text.Encoding.Default.GetString(f.data));
            Assert.Contains("&pattxt=PAT%3aA+01", System.Text.Encoding.Default.GetString(f.data));
        }

        // L7: the pay page opens only when the fare holds the order's price
        [Fact]
        public void L7_PayPageNeedsMatchingFare()
        {
            Account("L", "", "BK1");
            var buyer = new Buyer();
            typeof(Buyer).GetField("torderid4pay", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(buyer, "T1");
            typeof(Buyer).GetField("ticketPrice4pay", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(buyer, "500|300");
            var texts = Messages(() => Call(buyer, "PatPNR4PlatformPay_OnChange", new CommonItem { Info = "FARE:CNY700.00" }));
            Assert.Contains("PAT返回结果中并未找到实际的支付价格", texts.Single());
            // 800.00 inside 1800.00 is not the order's price
            texts = Messages(() => Call(buyer, "PatPNR4PlatformPay_OnChange", new CommonItem { Info = "FARE:CNY1800.00" }));
            Assert.Contains("PAT返回结果中并未找到实际的支付价格", texts.Single());
            int open = Application.OpenForms.OfType<FrmWebOrder>().Count();
            Call(buyer, "PatPNR4PlatformPay_OnChange", new CommonItem { Info = "FARE:CNY800.00 TAX:CNY50.00" });
            Assert.Contains("&CompanyType=2&TitleType=ShowPay&TOrderId=T1", LastWebOrder().strurl);
        }

        // L8: the buyer's web order list opens with the buyer account; an empty key refuses
        [Fact]
        public void L8_BuyerWebOrders()
        {
            Account("L", "", "BK1");
            var buyer = new Buyer();
            Call(buyer, "btnBuyerShowOrder_Click", null, EventArgs.Empty);
            var f = LastWebOrder();
            Assert.Equal(Resource.cbCustomerWantPay, f.strTitle);
            Assert.Contains("KeyCode=BK1&UserName=b1&sign=", f.strurl);
            Assert.Contains("TitleType=getBuyingOrder", f.strurl);

            Account("L", "", "");
            Assert.Contains(Resource.cbNoBindingPlatform, Messages(() => Call(buyer, "btnBuyerShowOrder_Click", null, EventArgs.Empty)));
        }

        // L9: the buyer agrees to a message and the platform records it
        [Fact]
        public void L9_BuyerAnswersMessage()
        {
            Account("L", "", "BK1");
            var fm = new FrmMsg { orderNo = "T2", msg = "m", userType = "U" };
            Field<TextBox>(fm, "txtSendMsg").Text = "可以出票";
            Assert.Contains("回复成功", Messages(() => Call(fm, "btnAgree_Click", null, EventArgs.Empty)));
            Assert.Contains("<setOrderStatus>Y</setOrderStatus><userType>Buyer</userType>", stub.LastOp("SetOutTicket"));
        }

        // L10: the main window's notice poll puts the supplier's counts on the status line
        [Fact]
        public void L10_NoticePollShowsCounts()
        {
            Account("L", "SK1", "SK1");
            InfoCache.Cache.GARVENEXMsgItem.Info = null;
            object main = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(GARVENEX.MainForm));
            Call(main, "getPlatformNotice");
            Assert.Matches(@"^(未确认：\d+; 已确认：\d+; 已超时：\d+; 出票成功：redflag   |获取联合出票提示信息:00)$", InfoCache.Cache.GARVENEXMsgItem.Info);
            Assert.Contains("<keyCode>SK1</keyCode>", stub.LastOp("SelectOrderNotice"));

            Account("L", "", "BK1");
            InfoCache.Cache.GARVENEXMsgItem.Info = null;
            Call(main, "getPlatformNotice");
            Assert.Null(InfoCache.Cache.GARVENEXMsgItem.Info);
        }

        // L11: the supplier tab lists waiting orders and turns one into a MISATOR queue item with the monitored airline's account
        [Fact]
        public void L11_SupplierQueuesWaitingOrder()
        {
            Account("L", "SK1", "SK1");
            InfoCache.Cache.MonitorAirlines = new List<MonitorAirline> { new MonitorAirline { AirCode = "CA", b2buser = "cau", vipcode = "V9", DataType = DataType.Value, LowerLimit = 10, UpperLimit = 20, EqualTicket = true } };
            InfoCache.CarrierUserDic[-11] = new GARVENEX.GARVENEXSetting.DB.CarrierUsers { carrier = "CA", b2buser = "cau", b2bpwd = "p" };
            var orders = Supplier.ParseOrders(SupplierTicket.GetWaitOutTicketList());
            var t2 = orders.Single(o => o.orderNo == "T2");
            var pqi = Supplier.GetQueueInfo(t2, "begin");
            Assert.Equal("MISATOR", pqi.PlatformCode);
            Assert.Equal("T2", pqi.PlatformOrderNo);
            Assert.Equal("JQ7M2N", pqi.PNR);
            Assert.Equal(new[] { "cau", "p", "V9" }, new[] { pqi.carrierUserBase.b2buser, pqi.carrierUserBase.b2bpwd, pqi.carrierUserBase.vipcode });
            Assert.Equal(1120m, pqi.MinPayPrice);
            Assert.Equal(1150m, pqi.MaxPayPrice);
            Assert.True(pqi.equalTicketPrice);

            InfoCache.Cache.MonitorAirlines = new List<MonitorAirline>();
            Assert.Null(Supplier.GetQueueInfo(t2, "begin"));
            InfoCache.CarrierUserDic.Remove(-11);
        }

        // L12: the monitored-airline grid saves every column, 客票一律 included; the type and the B2B
        // account are picked in the grid's lists, the account after a click on its cell
        [Fact]
        public void L12_MonitorAirlinePanelSaves()
        {
            InfoCache.Cache.MonitorAirlines = new List<MonitorAirline> { new MonitorAirline { AirCode = "MU", DataType = DataType.No, b2buser = "", vipcode = "" } };
            InfoCache.CarrierUserDic[-12] = new GARVENEX.GARVENEXSetting.DB.CarrierUsers { carrier = "MU", b2buser = "mu1", vipcode = "V2" };
            var uc = new UC_LH800AutoTktOtherSetting();
            var host = new Form();
            host.Controls.Add(uc);
            host.Show();
            var grid = Field<DataGridView>(uc, "dataGridViewMonitorAirline");
            Assert.Equal("禁用", grid.Rows[0].Cells[3].FormattedValue);
            grid.Rows[0].Cells[1].Value = true;
            grid.Rows[0].Cells[2].Value = true;
            grid.Rows[0].Cells[4].Value = 2f;
            grid.Rows[0].Cells[5].Value = 5f;
            grid.CurrentCell = grid.Rows[0].Cells[3];
            Assert.True(grid.BeginEdit(true));
            Choose(grid, "按百分比");
            grid.CurrentCell = grid.Rows[0].Cells[6];
            Call(grid, "OnCellClick", new DataGridViewCellEventArgs(6, 0));
            Assert.Equal(7, grid.Rows[0].Cells.Count);
            Choose(grid, "mu1|V2");
            Assert.Contains("保存成功!", Messages(() => Call(uc, "btnSave_Click", null, EventArgs.Empty)));
            host.Close();
            InfoCache.CarrierUserDic.Remove(-12);
            var back = MonitorAirlines.load().Single();
            Assert.True(back.UseMonitor && back.EqualTicket);
            Assert.Equal(DataType.Percentage, back.DataType);
            Assert.Equal(new[] { "mu1", "V2" }, new[] { back.b2buser, back.vipcode });
        }

        // rule: 处理类型's list opens on the row's own type, and leaving it unpicked keeps that type
        [Fact]
        public void MonitorTypeListOpensOnTheRowsOwnType()
        {
            InfoCache.Cache.MonitorAirlines = new List<MonitorAirline> { new MonitorAirline { AirCode = "MU", DataType = DataType.Percentage }, new MonitorAirline { AirCode = "CZ", DataType = DataType.Value } };
            var uc = new UC_LH800AutoTktOtherSetting();
            var host = new Form();
            host.Controls.Add(uc);
            host.Show();
            var grid = Field<DataGridView>(uc, "dataGridViewMonitorAirline");
            foreach (int row in new[] { 1, 0, 1 })
            {
                grid.CurrentCell = grid.Rows[row].Cells[3];
                Assert.True(grid.BeginEdit(true));
                Assert.Equal(row == 0 ? "按百分比" : "按数字值", ((ComboBox)grid.EditingControl).Text);
                grid.CurrentCell = grid.Rows[row].Cells[0];
            }
            Assert.Equal(new object[] { DataType.Percentage, DataType.Value }, new[] { grid.Rows[0].Cells[3].Value, grid.Rows[1].Cells[3].Value });
            host.Close();
        }

        /// <summary>Picks an item in the list of the cell being edited, as a user does.</summary>
        private static void Choose(DataGridView grid, string text)
        {
            var box = (ComboBox)grid.EditingControl;
            box.SelectedIndex = box.FindStringExact(text);
            Assert.True(grid.EndEdit(), text);
        }

        // L13: the auto-ticket panel saves the chosen mode
        [Fact]
        public void L13_AutoTicketPanelSaves()
        {
            var uc = new UC_LH800AutoTktSetting();
            Field<RadioButton>(uc, "rbtnAutoB2B").Checked = true;
            Field<CheckBox>(uc, "chkB2B").Checked = true;
            Field<CheckBox>(uc, "chkBSP").Checked = false;
            Assert.Contains("保存成功!", Messages(() => Call(uc, "btnSave_Click", null, EventArgs.Empty)));
            Assert.Equal(ENUMAutoTktType.AUTOB2B, AutoTktSetting.load().AutoTktType);
            Assert.Equal(PlatformOrderType.B2B, InfoCache.Cache.lh800AutoTktSetting.OrderType);
        }
    }
}
