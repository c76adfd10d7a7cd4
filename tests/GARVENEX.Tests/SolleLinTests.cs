using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Carrier.Base;
using Carrier.DB;
using Common.Helpers;
using GARVENEX.Entity.Coupon;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace GARVENEX.Tests
{
    /// <summary>
    /// Starts stubs/airweb (unless it already runs; it makes Mono trust its CA) and sends every
    /// request of this process through it with http_proxy/https_proxy.
    /// </summary>
    public class AirWebFixture : IDisposable
    {
        /// <summary>A free port of its own, so test runs of other worktrees do not share the stand-in.</summary>
        public static int Port;
        public static string ApiQueryUrl;
        private Process proc;
        // Mono: a SOAP call hands ConfigurationManager over to System.Web's configuration, after
        // which app settings read empty; the collection runs alone and gives it back at the end.
        private static readonly System.Reflection.FieldInfo configSystemField = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
        private readonly object configSystem = configSystemField == null ? null : configSystemField.GetValue(null);

        public AirWebFixture()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "airweb", "airweb.py")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            Port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            ApiQueryUrl = "http://127.0.0.1:" + Port + "/api/query";
            var start = new ProcessStartInfo("python3", "airweb.py " + Port) { WorkingDirectory = Path.Combine(dir, "stubs", "airweb"), UseShellExecute = false };
            start.EnvironmentVariables["AIRWEB_USERS"] = "u1:p1,u2:p+2&3";
            proc = Process.Start(start);
            for (int i = 0; i < 100 && !Listening(); i++) Thread.Sleep(100);
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + Port);
            Environment.SetEnvironmentVariable("https_proxy", "http://127.0.0.1:" + Port);
            // requests that take the default proxy read it once per process
            WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();
            CheckData.checkAll();
            // the query API at the address the program's App.config names (the stand-in run.sh starts), on this stand-in's
            // port: written to the test config file, which the program reads a setting from when the process started without it
            string shipped = System.Xml.Linq.XDocument.Load(Path.Combine(dir, "App.config")).Descendants("add").First(a => (string)a.Attribute("key") == "GARVENEX_ApiQueryUrl").Attribute("value").Value;
            SetTestConfig("GARVENEX_ApiQueryUrl", shipped == "" ? "" : new UriBuilder(shipped) { Port = Port }.Uri.ToString());
        }

        private static void SetTestConfig(string key, string value)
        {
            var config = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(new System.Configuration.ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile }, System.Configuration.ConfigurationUserLevel.None);
            config.AppSettings.Settings.Remove(key);
            if (value != null) config.AppSettings.Settings.Add(key, value);
            config.Save();
        }

        private static bool Listening()
        {
            try { using (new TcpClient("127.0.0.1", Port)) return true; } catch { return false; }
        }

        public void Dispose()
        {
            if (proc != null && !proc.HasExited) proc.Kill();
            if (configSystemField != null) configSystemField.SetValue(null, configSystem);
            SetTestConfig("GARVENEX_ApiQueryUrl", null);
        }
    }

    [CollectionDefinition("airweb", DisableParallelization = true)]
    public class AirWebCollection : ICollectionFixture<AirWebFixture> { }

    [Collection("airweb")]
    public class SolleLinTests
    {
        private static CarrierMU LoggedInMU()
        {
            var mu = new CarrierMU();
            Assert.NotNull(mu.getCheckImage());
            Assert.Equal(RET_CODE.OK, mu.Login("u1", "p1", "1234"));
            return mu;
        }

        private static void SetPayAccount(string account, string payefftime, string operatorname = "", string operatorpayefftime = "")
        {
            DbManagerSQL.ExecuteSql("CREATE TABLE IF NOT EXISTS T_company_pay(accountno varchar(50), paycode varchar(50), payefftime varchar(20), operatorname varchar(50), operatorcode varchar(50), operatorpayefftime varchar(20))");
            DbManagerSQL.ExecuteSql("DELETE FROM T_company_pay WHERE accountno='" + account + "'");
            DbManagerSQL.ExecuteSql("INSERT INTO T_company_pay VALUES('" + account + "','PC','" + payefftime + "','" + operatorname + "','OP','" + operatorpayefftime + "')");
        }

        private static string Date(int days)
        {
            return DateTime.Now.AddDays(days).ToString("yyyy-MM-dd");
        }

        /// <summary>Books one adult on the first cheapest MU cabin; returns the order reply.</summary>
        private static OrderReply BookMU(CarrierMU mu, string dep, string arr, string name, string idNo)
        {
            FlightSearchResultMU r = mu.AirSearchFlight(dep, arr, Date(7));
            Assert.Equal("", r.resultMsg);
            CabinItemMU cab = r.flights[0].cabins.Find(c => c.minFlag);
            string[] idx = cab.index.Split(',');
            OrderPreIn_Price_MU oi = mu.getSimpleTaxInfo(idx[0], idx[1], cab.sessionId);
            Assert.Equal("", mu.ErrMsg);
            string psgs = "{\"psgs\":[{\"qj\":\"ADT\",\"name\":\"" + name + "\",\"cardnum\":\"" + idNo + "\",\"mobile\":\"13800000000\",\"cardno\":\"\",\"cardtype\":\"NI\"}]}";
            string contact = "{\"linkname\":\"" + name + "\",\"linkmobile\":\"13800000000\",\"linkemail\":\"\"}";
            OrderReply or;
            mu.commit(psgs, contact, oi.sessionId, "YSLPay", out or);
            return or;
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).GetValue(o);
        }

        // W3 through the tray item's window: FrmSolleLin logs in to the MU site and remembers the account
        [Fact]
        public void SolleLinWindowLogsInAndPrefillsRememberedAccount()
        {
            var frm = new GARVENEX.SolleLin.Common.FrmSolleLin();
            Field<System.Windows.Forms.ComboBox>(frm, "cbCarrier").SelectedItem = "MU";
            Field<System.Windows.Forms.TextBox>(frm, "txtUser").Text = "u1";
            Field<System.Windows.Forms.TextBox>(frm, "txtPwd").Text = "p1";
            Field<System.Windows.Forms.TextBox>(frm, "txtCode").Text = "1234";
            frm.GetType().GetMethod("btnLogin_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(frm, new object[] { null, EventArgs.Empty });
            Assert.Equal("已登录", Field<System.Windows.Forms.Label>(frm, "lblState").Text);
            Assert.True(GARVENEX.CommonObject.InfoCache.Cache.mu.Islogin);
            var again = new GARVENEX.SolleLin.Common.FrmSolleLin();
            Field<System.Windows.Forms.ComboBox>(again, "cbCarrier").SelectedItem = "CA";
            Field<System.Windows.Forms.ComboBox>(again, "cbCarrier").SelectedItem = "MU";
            Assert.Equal("u1", Field<System.Windows.Forms.TextBox>(again, "txtUser").Text);
        }

        // W1
        [Fact]
        public void StartCreatesSolleLinTablesOnce()
        {
            CheckData.checkAll();
            Assert.Equal("381", DbManagerSQL.GetSingle("select count(*) from tmucity").ToString());
            Assert.Equal(1, DbManagerSQL.Query("select cd,cdtxt from tmucity where CityCode='SHA'").Tables[0].Rows.Count);
            Assert.NotNull(DbManagerSQL.GetSingle("select count(*) from tsollelinusr"));
        }

        // W3
        [Fact]
        public void MULoginIsRememberedAndWrongPasswordFails()
        {
            // a password with '+' and '&' reaches the site as typed
            var other = new CarrierMU();
            Assert.NotNull(other.getCheckImage());
            Assert.Equal(RET_CODE.OK, other.Login("u2", "p+2&3", "1234"));
            LoggedInMU();
            string usr, pwd;
            LoadData.loadUsr("MU", out usr, out pwd);
            Assert.Equal("u1", usr);
            Assert.Equal("p1", pwd);
            Assert.Equal(RET_CODE.LOGIN_FAIL, new CarrierMU().Login("u1", "bad", "1234"));
        }

        // W2
        [Fact]
        public void RefreshKeepsMUSessionWithLoginCookies()
        {
            var mu = LoggedInMU();
            Assert.Equal(RET_CODE.OK, mu.Refresh());
            // a new object has no cookies: the site names no user
            var other = new CarrierMU();
            typeof(NormalOpertion).GetField("lastVisit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(other, DateTime.MinValue);
            Assert.NotEqual(RET_CODE.OK, other.Refresh());
        }

        // W4 on the order form: FrmInputPassengerMU shows its passenger row and 添加乘机人 inside the window (the form's
        // font scaling reaches the control once); a second row added, 提交订单 orders both on the second flight's cheapest
        // fare and offers to pay twice that fare
        [Fact]
        public void MUOrderFormTakesTwoPassengers()
        {
            var mu = GARVENEX.CommonObject.InfoCache.Cache.mu;
            Assert.Equal(RET_CODE.OK, mu.Login("u1", "p1", "1234"));
            GARVENEX.CommonObject.InfoCache.Cache.b2bPaymentItem = new GARVENEX.CarrierClass.PaymentItem { accountno = "acct1" };
            CabinItemMU cab = mu.AirSearchFlight("SHA", "PEK", Date(7)).flights[1].cabins.Find(c => c.minFlag);
            var frm = GARVENEX.SolleLin.Controls.FrmInputPassengerMU.Instance;
            frm.oi = mu.getSimpleTaxInfo(cab.index.Split(',')[0], cab.index.Split(',')[1], cab.sessionId);
            frm.Show();
            var psgs = Field<GARVENEX.SolleLin.Controls.XCtlOrderPsgMUs>(frm, "xCtlOrderPsgMUs1");
            var panel = Field<System.Windows.Forms.Panel>(psgs, "panelPSG");
            var add = Field<System.Windows.Forms.Button>(psgs, "btnAddPsg");
            Func<List<GARVENEX.SolleLin.Controls.XCtlOrderPsgMU>> shown = () => panel.Controls.OfType<GARVENEX.SolleLin.Controls.XCtlOrderPsgMU>().Where(r => r.Visible).ToList();
            Assert.True(add.Right <= add.Parent.Width && shown().Single().Bottom <= panel.Height, "添加乘机人 " + add.Bounds + ", row in " + panel.Bounds);
            add.PerformClick();
            var rows = shown();
            for (int i = 0; i < 2; i++)
            {
                rows[i].txtName.Text = i == 0 ? "张三" : "李四";
                rows[i].txtIDNo.Text = i == 0 ? "110101199001011234" : "110101199202022345";
                rows[i].txtMobile.Text = "1380000000" + i;
            }
            Field<System.Windows.Forms.TextBox>(psgs, "txtContactName").Text = "张三";
            Field<System.Windows.Forms.TextBox>(psgs, "txtContactMobile").Text = "13800000000";
            var seen = Messages(() => Field<System.Windows.Forms.Button>(psgs, "btnOK").PerformClick(), System.Windows.Forms.DialogResult.Cancel);
            frm.Close();
            Assert.Contains(seen, m => m.Contains("订单提交成功") && m.Contains("实付金额:" + (2 * decimal.Parse(cab.price)).ToString("0.00")));
        }

        // W4: the MU passenger form's 常用乘机人 offers the passengers of the user's MU orders, not those of a CZ order
        [Fact]
        public void MUPassengerFormOffersOnlyMUPassengers()
        {
            var cz = new CarrierCZ();
            Assert.Equal(RET_CODE.OK, cz.Login("u1", "p1", "1234"));
            string czNo = cz.ProcessOrder("CZArg.cabincode='Y';CZArg.flightnumber='CZ3101';").Split('&')[0].Substring(8);
            cz.SubmitPassengers(czNo, new List<GARVENEX.CommonObject.Passenger> { new GARVENEX.CommonObject.Passenger { FamilyName = "郑", GivenName = "十一", CertificateNo = "110101199301011234" } });
            Assert.Equal("", cz.ErrMsg);
            var mu = GARVENEX.CommonObject.InfoCache.Cache.mu;
            Assert.Equal(RET_CODE.OK, mu.Login("u1", "p1", "1234"));
            BookMU(mu, "SHA", "KMG", "冯十二", "110101199401011234");
            CabinItemMU cab = mu.AirSearchFlight("SHA", "PEK", Date(7)).flights[0].cabins.Find(c => c.minFlag);
            var frm = GARVENEX.SolleLin.Controls.FrmInputPassengerMU.Instance;
            frm.oi = mu.getSimpleTaxInfo(cab.index.Split(',')[0], cab.index.Split(',')[1], cab.sessionId);
            frm.Show();
            var offered = Find<System.Windows.Forms.CheckBox>(Field<System.Windows.Forms.Panel>(Field<GARVENEX.SolleLin.Controls.XCtlOrderPsgMUs>(frm, "xCtlOrderPsgMUs1"), "panelCLK")).Where(c => c.Visible).Select(c => c.Text).ToList();
            frm.Close();
            Assert.Contains("冯十二", offered);
            Assert.DoesNotContain("郑十一", offered);
        }

        // W5: the pay thread the order forms start pays through Cache.mu and hands the tickets to b2cshowTktInfo
        [Fact]
        public void PayThreadPaysMUOrderAndPublishesTicketNumbers()
        {
            var mu = GARVENEX.CommonObject.InfoCache.Cache.mu;
            Assert.Equal(RET_CODE.OK, mu.Login("u1", "p1", "1234"));
            OrderReply or = BookMU(mu, "SHA", "CAN", "李四", "110101198001011234");
            SetPayAccount("acct1", Date(365));
            PaymentReply shown = null;
            GARVENEX.CommonObject.InfoChangeHandler h = item => shown = ((GARVENEX.CommonObject.b2cFinishTktItem)item).par;
            GARVENEX.CommonObject.InfoCache.Cache.b2cshowTktInfo.OnChange += h;
            try
            {
                // on failure payinthread shows a message box, so it runs on its own thread
                var t = new Thread(GARVENEX.SolleLin.ticketProcess.payinthread) { IsBackground = true };
                t.Start(new PaymentIn { carrier = "MU", payaccount = "acct1", b2borderno = or.b2corderno, payprice = or.payprice, pnr = "", platformorderno = "", callbackurl = "" });
                Assert.True(t.Join(60000), "支付失败（消息框）");
            }
            finally
            {
                GARVENEX.CommonObject.InfoCache.Cache.b2cshowTktInfo.OnChange -= h;
            }
            Assert.NotNull(shown);
            Assert.True(shown.flag, shown.message);
            Assert.Equal("李四", shown.lcti[0].name);
            Assert.StartsWith("781-", shown.lcti[0].tktno);
        }

        // W5 rule: the withholding-authorisation expiry check refuses an expired account before paying
        [Fact]
        public void ExpiredPayAuthorisationRefusesPayment()
        {
            var mu = LoggedInMU();
            OrderReply or = BookMU(mu, "SHA", "CTU", "王五", "110101198501011234");
            SetPayAccount("acct2", Date(-1));
            PaymentReply pr;
            mu.AirPaymentTicketSync(new PaymentIn { payaccount = "acct2", b2borderno = or.b2corderno, payprice = or.payprice, pnr = "", platformorderno = "", callbackurl = "" }, out pr);
            Assert.False(pr.flag);
            Assert.Contains("没有做代扣身份认证", pr.message);
            SetPayAccount("acct3", Date(365), "op1", Date(-1));
            mu.AirPaymentTicketSync(new PaymentIn { payaccount = "acct3", b2borderno = or.b2corderno, payprice = or.payprice, pnr = "", platformorderno = "", callbackurl = "" }, out pr);
            Assert.False(pr.flag);
            Assert.Contains("操作员没有做代扣身份认证", pr.message);
            mu.AirPaymentTicketSync(new PaymentIn { payaccount = "nobody", b2borderno = or.b2corderno, payprice = or.payprice, pnr = "", platformorderno = "", callbackurl = "" }, out pr);
            Assert.False(pr.flag);
        }

        // W6
        [Fact]
        public void CASearchThenSelectGivesOneFlightWithPriceItems()
        {
            var ca = new CarrierCA();
            Assert.Equal(RET_CODE.OK, ca.Login("u1", "p1", "1234"));
            FlightSearchResultCA r = ca.AirSearchFlight("PEK", "SHA", Date(5), "2", "0", "");
            Assert.Equal(2, r.flights.Count);
            FlightSearchResultCA withCoupon = ca.AirSearchFlight("PEK", "SHA", Date(5), "2", "0", "CPEKSHA");
            Assert.Equal(decimal.Parse(r.flights[0].PriceY1) - 50, decimal.Parse(withCoupon.flights[0].PriceY1));
            FlightSearchResultCA sel = ca.getSimpleTaxInfo(withCoupon.flights[0].indexY1);
            Assert.Equal("", sel.resultMsg ?? "");
            Assert.Single(sel.flights);
            Assert.Equal((decimal.Parse(withCoupon.flights[0].PriceY1) + 50) * 2, decimal.Parse(sel.items.Find(i => i.item == "合计").price));
        }

        // W7
        [Fact]
        public void CouponQueryReturnsCouponsForRoute()
        {
            var client = new HttpWebClient { Encoding = Encoding.UTF8 };
            var form = new NameValueCollection { { "method", "GetCouponsByCarrier" }, { "carrierCode", "AA" }, { "origin", "PEK" }, { "destination", "SHA" }, { "flightDate", Date(3) } };
            var res = JsonConvert.DeserializeObject<ExecuteResult<List<GARVENEX_Coupon>>>(client.PostData(AirWebFixture.ApiQueryUrl, form, client.Encoding));
            Assert.False(res.HasError);
            Assert.Equal("CPEKSHA", res.Result[0].CouponCode);
            Assert.Equal("1111111", res.Result[0].UseDayOfWeek);
        }

        // W7 as shipped: 查看优惠码 asks the query API that the program's App.config names (moved to this stand-in's port)
        [Fact]
        public void CouponButtonAsksApiThatAppConfigNames()
        {
            var frm = new GARVENEX.SolleLin.Controls.FrmSearchCA();
            frm.Show();
            Field<System.Windows.Forms.TextBox>(frm, "txtDepart").Text = "PEK";
            Field<System.Windows.Forms.TextBox>(frm, "txtArrival").Text = "SHA";
            Assert.Empty(Messages(() => Call(frm, "button2_Click")));
            var coupons = (List<Coupon>)Field<System.Windows.Forms.DataGridView>(frm, "dataGridView2").DataSource;
            Assert.Equal("CPEKSHA", coupons[0].CouponCode);
        }

        // W6: a CA search shows the price panel; a picked fare's 下一步 opens 订单确认
        [Fact]
        public void CASearchShowsPricesAndNextOpensConfirmation()
        {
            var frm = new GARVENEX.SolleLin.Controls.FrmSearchCA();
            frm.Show();
            Field<System.Windows.Forms.TextBox>(frm, "txtDepart").Text = "PEK";
            Field<System.Windows.Forms.TextBox>(frm, "txtArrival").Text = "SHA";
            Call(frm, "button1_Click");
            for (int i = 0; i < 300 && !Field<System.Windows.Forms.Panel>(frm, "panel1").Visible; i++)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.True(Field<System.Windows.Forms.Panel>(frm, "panel2").Visible);
            Find<System.Windows.Forms.RadioButton>(Field<System.Windows.Forms.Panel>(frm, "panel1")).First().PerformClick();
            Assert.Contains("订单确认 ", Messages(() => Call(frm, "btnNext_Click")));
        }

        // W11: 打开官网 under Mono shows the site page window (URL, body, cookies) in place of the IE browser
        [Fact]
        public void OpenWebShowsSitePageWindow()
        {
            GARVENEX.SolleLin.Controls.FrmOrder.Carrier = "CZ";
            Call(GARVENEX.SolleLin.Controls.FrmOrder.Instance, "btnOpenWeb_Click");
            var page = System.Windows.Forms.Application.OpenForms.OfType<GARVENEX.AirLineB2B.Controls.FrmOrders>().Last();
            Assert.Contains("地址：http://b2c.csair.com/b2c/myOrders.do", Find<System.Windows.Forms.Label>(page).Single().Text);
        }

        // W8: FrmSearchCZ lists the CZ flights as cards; a class, then a cabin is picked, and 下一步 orders it on the
        // site and opens the passenger form with the site's reply; an order without a cabin is refused. Its 提交订单 sends
        // two passengers; 订单管理 lists the order with its route for paying, 详情 shows its page, and 支付 goes through
        // ticketProcess's CZ branch to the withholding-authorisation check
        [Fact]
        public void CZSearchFormOrderListedAndPayReachesAuthorisationCheck()
        {
            GARVENEX.SolleLin.Controls.FrmSearchCZ frm;
            var cards = CZCards(out frm);
            Find<System.Windows.Forms.RadioButton>(cards[0]).First(r => r.Name == "Y").PerformClick();
            System.Windows.Forms.Application.DoEvents();
            var cabin = Find<GARVENEX.SolleLin.Controls.XCtlTGQCZ>(Field<System.Windows.Forms.Panel>(frm, "panel2")).First();
            Assert.Equal("Y", cabin.cab);
            Call(cabin, "rbtnCabin_Click");
            Assert.Empty(Messages(() => Call(frm, "btnNext_Click")));
            var ps = System.Windows.Forms.Application.OpenForms.OfType<GARVENEX.SolleLin.Controls.FrmInputPassengerCZ>().Last();
            Assert.StartsWith("航班：" + cabin.flightno + "  舱位：Y  票价：", Field<System.Windows.Forms.Label>(ps, "lblOrder").Text);
            var cz = new CarrierCZ();
            cz.ProcessOrder("CZArg.flightnumber='';");
            Assert.NotEqual("", cz.ErrMsg);
            var rows = Field<List<GARVENEX.SolleLin.Controls.XCtlOrderPsg>>(ps, "psgs");
            foreach (var n in new[] { 0, 1 })
            {
                Field<System.Windows.Forms.TextBox>(rows[n], "txtFamilyName").Text = "周";
                Field<System.Windows.Forms.TextBox>(rows[n], "txtGivenName").Text = "九" + n;
                Field<System.Windows.Forms.TextBox>(rows[n], "txtCertificateNo").Text = "11010119800101123" + n;
            }
            string shown = Assert.Single(Messages(() => Call(ps, "btnOK_Click")));
            string no = System.Text.RegularExpressions.Regex.Match(shown, @"订单编号为:(\w+)，应付金额:\d+元").Groups[1].Value;
            GARVENEX.SolleLin.Controls.FrmOrder.Instance.Close();
            GARVENEX.SolleLin.Controls.FrmOrder.Carrier = "CZ";
            var order = GARVENEX.SolleLin.Controls.FrmOrder.Instance;
            order.Show();
            Field<System.Windows.Forms.TextBox>(order, "tbOrder").Text = no;
            Call(order, "btnSearch_Click");
            for (int i = 0; i < 300 && !Field<System.Windows.Forms.Button>(order, "btnSearch").Enabled; i++)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(50);
            }
            SearchItem listed = Assert.Single((List<SearchItem>)Field<System.Windows.Forms.DataGridView>(order, "dataGridView2").DataSource);
            Assert.Equal("周九0,周九1 广州-北京", listed.psgname + " " + listed.airline);
            order.GetType().GetMethod("dataGridView2_CellClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(order, new object[] { null, new System.Windows.Forms.DataGridViewCellEventArgs(0, 0) });
            Assert.True(Field<System.Windows.Forms.Button>(order, "btnOrderPay").Enabled);
            Call(order, "btnwebOrderInfo_Click");
            string page = Find<System.Windows.Forms.Label>(System.Windows.Forms.Application.OpenForms.OfType<GARVENEX.AirLineB2B.Controls.FrmOrders>().Last()).Single().Text;
            Assert.Contains("地址：http://b2c.csair.com/b2c/orderDetail.do?orderNo=" + no, page);
            Assert.Matches(@"Cookie：.*sid=s\d", page);
            SetPayAccount("acctCZ", Date(-1));
            GARVENEX.CommonObject.InfoCache.Cache.b2bPaymentItem = new GARVENEX.CarrierClass.PaymentItem { accountno = "acctCZ" };
            Call(order, "btnOrderPay_Click");
            // the pay thread shows its refusal in a message box of its own
            System.Windows.Forms.Form box = null;
            for (int i = 0; i < 300 && box == null; i++)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(50);
                box = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList().FirstOrDefault(f => f.Modal);
            }
            string refusal = Field<string>(box, "msgbox_text");
            box.DialogResult = System.Windows.Forms.DialogResult.OK;
            Assert.Contains("订单号:" + no + "出票失败", refusal);
            Assert.Contains("没有做代扣身份认证", refusal);
            order.Close();
        }

        /// <summary>FrmSearchCZ shown with the CZ flights from CAN to PEK listed as its cards.</summary>
        private static List<GARVENEX.SolleLin.Controls.XCtlFlightCZ> CZCards(out GARVENEX.SolleLin.Controls.FrmSearchCZ frm)
        {
            Assert.Equal(RET_CODE.OK, GARVENEX.CommonObject.InfoCache.Cache.cz.Login("u1", "p1", "1234"));
            var f = frm = new GARVENEX.SolleLin.Controls.FrmSearchCZ();
            frm.Show();
            SetField(frm, "hidDep", "CAN");
            SetField(frm, "hidArr", "PEK");
            SetField(frm, "date", Date(4));
            Call(frm, "bWorker_DoWork");
            Assert.Empty(Messages(() => Call(f, "bWorker_RunWorkerCompleted")));
            System.Windows.Forms.Application.DoEvents();
            var cards = Field<System.Windows.Forms.Panel>(frm, "panel1").Controls.OfType<GARVENEX.SolleLin.Controls.XCtlFlightCZ>().ToList();
            Assert.Equal(2, cards.Count);
            return cards;
        }

        // W8: a card's popup, shown on hover and hidden and disposed on leave, leaves the next click to the program
        [Fact]
        public void ClickAfterFlightCardPopupKeepsRunning()
        {
            GARVENEX.SolleLin.Controls.FrmSearchCZ frm;
            var card = CZCards(out frm)[0];
            var lbl = Field<System.Windows.Forms.Label>(card, "lblxx");
            Call(card, "lblxx_MouseHover", lbl);
            Call(card, "lblxx_MouseLeave", lbl);
            // a click on the card, read by the message loop of a window shown as a dialog
            var swf = typeof(System.Windows.Forms.Control).Assembly;
            var post = swf.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static, null, new[] { typeof(IntPtr), swf.GetType("System.Windows.Forms.Msg"), typeof(IntPtr), typeof(IntPtr) }, null);
            var box = new System.Windows.Forms.Form();
            box.Shown += (s, e) =>
            {
                post.Invoke(null, new object[] { lbl.Handle, Enum.ToObject(swf.GetType("System.Windows.Forms.Msg"), 0x201), IntPtr.Zero, IntPtr.Zero });
                box.BeginInvoke(new Action(box.Close));
            };
            box.ShowDialog();
            frm.Close();
        }

        // W8: a CZ card's 详细 names the cities, the plane and its airport tax from the search reply
        [Fact]
        public void CZCardDetailsShowCitiesPlaneAndTax()
        {
            GARVENEX.SolleLin.Controls.FrmSearchCZ frm;
            var card = CZCards(out frm)[0];
            var lbl = Field<System.Windows.Forms.Label>(card, "lblxx");
            Call(card, "lblxx_MouseHover", lbl);
            var shown = Field<System.Windows.Forms.Label>(Field<GARVENEX.SolleLin.Controls.UcinfoCZ>(card, "complexPopup"), "lblInfo1");
            string info = shown.Text;
            // every line inside the popup
            Assert.InRange(System.Windows.Forms.TextRenderer.MeasureText(info, shown.Font).Height, 0, Field<PopupControl.Popup>(card, "complex").Height);
            Call(card, "lblxx_MouseLeave", lbl);
            frm.Close();
            Assert.Matches(@"起飞  \d\d:\d\d 白云机场\[CAN\]\r\n到达  \d\d:\d\d 首都机场\[PEK\]", info);
            Assert.Contains("机型\u3000\u3000空客320\r\n机建费用：50\r\n", info);
        }

        private static IEnumerable<T> Find<T>(System.Windows.Forms.Control c)
        {
            foreach (System.Windows.Forms.Control child in c.Controls)
            {
                if (child is T) yield return (T)(object)child;
                foreach (T t in Find<T>(child)) yield return t;
            }
        }

        private static void SetField(object o, string name, object value)
        {
            o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(o, value);
        }

        private static void Call(object o, string handler, object sender = null)
        {
            try
            {
                o.GetType().GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(o, new object[] { sender, null });
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>Runs a form action, closing and returning every modal window (message box, dialog) it opens.</summary>
        private static List<string> Messages(Action act, System.Windows.Forms.DialogResult answer = System.Windows.Forms.DialogResult.OK)
        {
            var seen = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (var box in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(o => o.Modal).ToList())
                {
                    var text = box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    seen.Add(box.Text + " " + (text == null ? "" : text.GetValue(box)));
                    box.DialogResult = answer;
                }
            };
            timer.Start();
            try { act(); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }

        // W9: FrmSearchBase lists the interface supplier's flights; 预订 on a cabin opens FrmInputPassenger, whose 确定 books
        // on the TravelSky B2B site and asks to pay the order's amount
        [Fact]
        public void InterfaceSupplierCabinBooksOnTravelSky()
        {
            var frm = new GARVENEX.SolleLin.Controls.FrmSearchBase();
            frm.Show();
            Field<System.Windows.Forms.TextBox>(frm, "txtDepart").Text = "PEK";
            Field<System.Windows.Forms.TextBox>(frm, "txtArrival").Text = "SHA";
            Call(frm, "button1_Click");
            for (int i = 0; i < 300 && Find<GARVENEX.SolleLin.Controls.XCtlCabinBase>(frm).Count() < 4; i++)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(50);
            }
            Call(Find<GARVENEX.SolleLin.Controls.XCtlCabinBase>(frm).First(), "btnBook_Click");
            var input = GARVENEX.SolleLin.Controls.FrmInputPassenger.Instance;
            System.Windows.Forms.Application.DoEvents();
            var psg = Find<GARVENEX.SolleLin.Controls.XCtlOrderPsg>(input).Single();
            Field<System.Windows.Forms.TextBox>(psg, "txtFamilyName").Text = "孙";
            Field<System.Windows.Forms.TextBox>(psg, "txtGivenName").Text = "八";
            Field<System.Windows.Forms.TextBox>(psg, "txtCertificateNo").Text = "110101198001011234";
            Field<System.Windows.Forms.TextBox>(psg, "txtMobile").Text = "13800000000";
            Field<System.Windows.Forms.TextBox>(input, "txtContactName").Text = "孙八";
            Field<System.Windows.Forms.TextBox>(input, "txtContactEmail").Text = "s@example.com";
            // a mobile the SMS step refuses stops the booking, and 确定 can be pressed again
            Field<System.Windows.Forms.TextBox>(input, "txtContactMobile").Text = "1380000";
            Assert.Equal(" 调用短信验证接口返回失败，错误码：手机号码格式错误", Assert.Single(Messages(() => Call(input, "btnOK_Click"))));
            Assert.True(Field<System.Windows.Forms.Button>(input, "btnOK").Enabled);
            Field<System.Windows.Forms.TextBox>(input, "txtContactMobile").Text = "13800000000";
            var shown = Messages(() => Call(input, "btnOK_Click"), System.Windows.Forms.DialogResult.Cancel);
            Assert.Matches(@"B2B订单号为:B\d+,实际支付金额为:\d+元", Assert.Single(shown));
        }

        // W10: 航程查询 in the tray window opens FrmSearchFlight on CarrierNMU; a round trip gives two steps and 确认
        // opens the passenger form; a return that leaves before the outbound lands is refused
        [Fact]
        public void TripSearchConfirmsRoundTripAndRefusesOverlappingReturn()
        {
            var sl = new GARVENEX.SolleLin.Common.FrmSolleLin();
            Field<System.Windows.Forms.ComboBox>(sl, "cbCarrier").SelectedItem = "MU";
            Call(sl, "btnTrip_Click");
            var frm = System.Windows.Forms.Application.OpenForms.OfType<GARVENEX.SolleLin.Controls.FrmSearchFlight>().Last();
            Field<System.Windows.Forms.TextBox>(frm, "txtDepart").Text = "SHA";
            Field<System.Windows.Forms.TextBox>(frm, "txtArrival").Text = "PEK";
            Field<System.Windows.Forms.RadioButton>(frm, "rboTripType_RT").Checked = true;
            foreach (int days in new[] { 2, 0 })
            {
                Field<System.Windows.Forms.DateTimePicker>(frm, "dtReturnDate").Value = DateTime.Now.Date.AddDays(days);
                Call(frm, "btnSearch_Click");
                for (int i = 0; i < 300 && !Field<System.Windows.Forms.Button>(frm, "btnSearch").Enabled; i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    Thread.Sleep(50);
                }
                Assert.Equal(2, Field<System.Windows.Forms.Panel>(frm, "pnlDataList").Controls.Count);
                string shown = string.Join("|", Messages(() => Call(frm, "btnConfirm_Click")));
                Assert.Contains(days == 2 ? "乘机人信息:东方航空" : "航程验证不通过", shown);
            }
        }

        // W11: 订单管理 in the tray window opens FrmOrder on the logged-in MU account, also while another carrier's order
        // window is open; 查询 lists its unpaid order and no order the same user placed with CZ; 详情 shows the order page
        [Fact]
        public void MUOrderListShowsUnpaidOrder()
        {
            var mu = GARVENEX.CommonObject.InfoCache.Cache.mu;
            Assert.NotNull(mu.getCheckImage());
            Assert.Equal(RET_CODE.OK, mu.Login("u1", "p1", "1234"));
            OrderReply or = BookMU(mu, "SHA", "SZX", "赵六", "110101197001011234");
            var cz = new CarrierCZ();
            Assert.Equal(RET_CODE.OK, cz.Login("u1", "p1", "1234"));
            cz.ProcessOrder("CZArg.cabincode='Y';CZArg.flightnumber='CZ3101';");
            GARVENEX.SolleLin.Controls.FrmOrder.Carrier = "CZ";
            GARVENEX.SolleLin.Controls.FrmOrder.Instance.Show();
            var solle = new GARVENEX.SolleLin.Common.FrmSolleLin();
            Field<System.Windows.Forms.ComboBox>(solle, "cbCarrier").SelectedItem = "MU";
            Call(solle, "btnOrder_Click");
            var frm = GARVENEX.SolleLin.Controls.FrmOrder.Instance;
            Field<System.Windows.Forms.ComboBox>(frm, "StateComboBox1One").SelectedValue = "";
            Call(frm, "btnSearch_Click");
            for (int i = 0; i < 300 && !Field<System.Windows.Forms.Button>(frm, "btnSearch").Enabled; i++)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(50);
            }
            var rows = (List<SearchItem>)Field<System.Windows.Forms.DataGridView>(frm, "dataGridView2").DataSource;
            Assert.All(rows, r => Assert.StartsWith("MU", r.flightno));
            Assert.Contains(rows, r => r.orderno == or.b2corderno);
            Assert.Equal("共：1页 当前第 1页", Field<System.Windows.Forms.Label>(frm, "labelPage").Text);
            frm.GetType().GetMethod("dataGridView2_CellClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(frm, new object[] { null, new System.Windows.Forms.DataGridViewCellEventArgs(0, rows.FindIndex(r => r.orderno == or.b2corderno)) });
            Call(frm, "btnwebOrderInfo_Click");
            string page = Find<System.Windows.Forms.Label>(System.Windows.Forms.Application.OpenForms.OfType<GARVENEX.AirLineB2B.Controls.FrmOrders>().Last()).Single().Text;
            Assert.Contains("地址：http://easternmiles.ceair.com/order/air-order!queryOrderDetails.shtml?orderNo=" + or.b2corderno, page);
            Assert.Matches(@"Cookie：.*sid=s\d", page);
            // with more than a page of orders, 下一页 queries page 2, and a new search starts at page 1 again
            for (int i = 0; i < 10; i++)
                BookMU(mu, "SHA", "SZX", "赵六" + i, "110101197001011234");
            foreach (string button in new[] { "btnSearch", "btnNext", "btnSearch" })
            {
                Assert.True(Field<System.Windows.Forms.Button>(frm, button).Enabled);
                Call(frm, button + "_Click", Field<System.Windows.Forms.Button>(frm, button));
                for (int i = 0; i < 300 && !Field<System.Windows.Forms.Button>(frm, "btnSearch").Enabled; i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    Thread.Sleep(50);
                }
                Assert.EndsWith(button == "btnNext" ? "当前第 2页" : "当前第 1页", Field<System.Windows.Forms.Label>(frm, "labelPage").Text);
            }
        }

        // W11: 订单管理's flight, route and date columns show the order's
        [Fact]
        public void OrderListShowsFlightRouteAndDate()
        {
            var mu = GARVENEX.CommonObject.InfoCache.Cache.mu;
            Assert.Equal(RET_CODE.OK, mu.Login("u1", "p1", "1234"));
            OrderReply or = BookMU(mu, "SHA", "XIY", "吴十", "110101199101011234");
            GARVENEX.SolleLin.Controls.FrmOrder.Instance.Close();
            GARVENEX.SolleLin.Controls.FrmOrder.Carrier = "MU";
            var frm = GARVENEX.SolleLin.Controls.FrmOrder.Instance;
            frm.Show();
            Field<System.Windows.Forms.ComboBox>(frm, "StateComboBox1One").SelectedValue = "";
            Field<System.Windows.Forms.TextBox>(frm, "tbOrder").Text = or.b2corderno;
            Call(frm, "btnSearch_Click");
            for (int i = 0; i < 300 && !Field<System.Windows.Forms.Button>(frm, "btnSearch").Enabled; i++)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(50);
            }
            var row = Field<System.Windows.Forms.DataGridView>(frm, "dataGridView2").Rows[0];
            string shown = string.Join(" ", new[] { "orderID", "fltNum", "dest", "startTime" }.Select(c => row.Cells[c].FormattedValue));
            frm.Close();
            Assert.Matches("^" + or.b2corderno + " MU\\d+ SHA-XIY " + Date(7) + "$", shown);
        }

        // W12
        [Fact]
        public void OneStepBookAndPayForPlatformCaller()
        {
            var mu = new CarrierMU();
            var probe = mu.AirSearchFlight("SHA", "KMG", Date(8));
            var payin = new payInInfo
            {
                username = "u1",
                password = "p1",
                ri = new routingInfo { depCity = "SHA", arrCity = "KMG", flightDate = Date(8), flightno = probe.flights[0].flightNo, price = probe.flights[0].cabins[0].price },
                ci = new contactInfo { lastName = "钱", firstName = "七", contactMobile = "13800000000", contactEmail = "" },
                tis = new List<travellersInfo> { new travellersInfo { psgType = "ADT", psgNameLast = "钱", psgNameFirst = "七", idno = "110101196001011234", mobile = "13800000000", ffpNo = "" } },
                pi = new PaymentIn { payaccount = "plat1", callbackurl = "http://127.0.0.1:" + AirWebFixture.Port + "/callback", platformorderno = "PF1", pnr = "" }
            };
            PaymentReply pr;
            mu.onestepPay(payin, out pr);
            Assert.True(pr.flag, pr.message);
            string log = "";
            for (int i = 0; i < 100 && !log.Contains("TNO"); i++)
            {
                Thread.Sleep(200);
                log = new WebClient { Encoding = Encoding.UTF8 }.DownloadString("http://127.0.0.1:" + AirWebFixture.Port + "/__log");
            }
            var cb = (JArray)JObject.Parse(log)["callbacks"];
            Assert.Contains(cb, c => c.ToString().Contains("<code>1</code>") && c.ToString().Contains("781-"));
        }

        // rule: the MU order screen totals each passenger type's ticket price by its count
        [Fact]
        public void OrderFlightTotalsAdultAndChildFares()
        {
            var ctl = new GARVENEX.SolleLin.Controls.XCtlOrderFlightMU
            {
                paxPrice = new List<paxPrice_MU> { new paxPrice_MU { paxType = "ADT", tktprice = 1280 }, new paxPrice_MU { paxType = "CHD", tktprice = 640 } },
                AdtNum = 2,
                ChdNum = 1
            };
            Assert.Equal(3200m, ctl.TotalPrice());
        }

        // rule: HttpWebClient keeps the site's cookie for later requests of the same session
        [Fact]
        public void HttpWebClientKeepsSessionCookies()
        {
            var wc = new HttpWebClient();
            wc.PostData("https://www.airchina.com.cn/b2c/login.do", new NameValueCollection { { "user", "u1" }, { "password", "p1" }, { "validcode", "1" } }, Encoding.UTF8);
            Assert.Contains("\"u1\"", wc.PostData("http://www.airchina.com.cn/b2c/userInfo.do", new NameValueCollection(), Encoding.UTF8));
            Assert.Contains("\"\"", new HttpWebClient().PostData("http://www.airchina.com.cn/b2c/userInfo.do", new NameValueCollection(), Encoding.UTF8));
        }
    }
}
