using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Carrier.DB;
using GARVENEX.AirLineB2B.Controls;
using GARVENEX.BaseEtermConnector;
using GARVENEX.CarrierClass;
using GARVENEX.CarrierClass.Platform;
using GARVENEX.CommonObject;
using GARVENEX.CommonObject.Control;
using GARVENEX.GARVENEXSetting.DB;
using GARVENEX.MISATOR;
using GARVENEX.OtherPlatform;
using Xunit;

namespace GARVENEX.Tests
{
    /// <summary>
    /// The B2B tab (UC_GARVENEX) on a window of its own UI thread.
    /// </summary>
    [Collection("b2bsite")]
    public class B2bWindowTests
    {
        private static Form host;

        internal static UC_GARVENEX Tab()
        {
            if (host == null)
            {
                InfoCache.SZMArray = new[] { "CAN广州", "PEK北京" };
                InfoCache.CarrierUserDic[9001] = new CarrierUsers { carrier = "CA", b2buser = "tab" + Guid.NewGuid().ToString("N").Substring(0, 6), b2bpwd = "pw", vipcode = "", linkman = "王", linkphone = "139", ext1 = "E1", inuse = 1 };
                B2bTests.OnSta(() =>
                {
                    host = new Form();
                    host.Controls.Add(UC_GARVENEX.Instance);
                    host.Show();
                });
            }
            return UC_GARVENEX.Instance;
        }

        /// <summary>
        /// Waits for an open window of type T, answering the dialogs on the way with their first choice.
        /// </summary>
        internal static T WaitFor<T>(Func<T, bool> ok = null) where T : Form
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.Elapsed.TotalSeconds < 30)
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (f is T && (ok == null || ok((T)f)))
                        return (T)f;
                    if (f is XFrmSelPolicy && f.Visible && typeof(T) != typeof(XFrmSelPolicy))
                        f.BeginInvoke(new MethodInvoker(() => { f.DialogResult = DialogResult.OK; }));
                }
                Thread.Sleep(200);
            }
            throw new TimeoutException("no " + typeof(T).Name + ": " + string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + " " + f.Text + " " + (f is MyMessageBox ? Field<RichTextBox>(f, "rtbMessageContent").Text : ""))));
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o);
        }

        private static void OnUi(Control c, Action a)
        {
            c.Invoke(new MethodInvoker(a));
        }

        /// <summary>
        /// Closes the message box with the text that opens (OK), within 30 s.
        /// </summary>
        private static void CloseMessageBox(string text)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.Elapsed.TotalSeconds < 30)
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is MyMessageBox && f.Visible && Field<RichTextBox>(f, "rtbMessageContent").Text.Contains(text));
                if (box != null)
                {
                    box.BeginInvoke(new MethodInvoker(() => { box.DialogResult = DialogResult.OK; }));
                    return;
                }
                Thread.Sleep(200);
            }
            throw new TimeoutException("no message box");
        }

        /// <summary>
        /// Clicks the 新订单 row of an order and gives the enabled buttons' names.
        /// </summary>
        internal static string[] ClickOrder(UC_GARVENEX tab, string orderno)
        {
            string[] enabled = null;
            OnUi(tab, () =>
            {
                DataGridView grid = Field<DataGridView>(tab, "dgvNewOrder");
                DataTable dt = (DataTable)grid.DataSource;
                int row = 0;
                while (dt.DefaultView[row]["订单号"].ToString() != orderno)
                    row++;
                tab.GetType().GetMethod("dgvNewOrder_CellClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(tab, new object[] { grid, new DataGridViewCellEventArgs(0, row) });
                enabled = new[] { "btnOrderPay", "btnOrderCancel", "btnTktOut", "btnRefundTicket", "btnOrderSuspend", "btnOrderResume", "btnShengCang", "btnErrorRefund", "btnViewTkt" }
                    .Where(b => Field<Button>(tab, b).Enabled).ToArray();
            });
            return enabled;
        }

        // B4: a new order can be paid or cancelled; 取消订单 cancels it on the site and in the grid
        [Fact]
        public void NewOrderIsCancelledFromTheGrid()
        {
            UC_GARVENEX tab = Tab();
            CarrierUsers user = InfoCache.CarrierUserDic[9001];
            GARVENEX.CarrierClass.Carrier.DefaultCarrier b2b = new GARVENEX.CarrierClass.Carrier.DefaultCarrier(new CarrierInfo { carrierCode = "CA", b2bUserName = user.b2buser, b2bUserPass = user.b2bpwd });
            Assert.True(b2b.GetLoginStatus());
            string pnr = "EC" + Guid.NewGuid().ToString("N").Substring(0, 4).ToUpper();
            PolicyReply pr;
            b2b.AirGetPolicy(new PolicyIn { pnr = pnr }, out pr);
            Carrier.Base.OrderReply or;
            b2b.AirCommit(new OrderIn { pnr = pnr, policyid = pr.PolicyDataList[0].policyid }, out or);
            InfoCache.Cache.b2bNewOrderItem.Change();

            Assert.Equal(new[] { "btnOrderPay", "btnOrderCancel" }, ClickOrder(tab, or.b2borderno));
            OnUi(tab, () => Field<Button>(tab, "btnOrderCancel").PerformClick());
            CloseMessageBox("取消订单成功");
            Stopwatch sw = Stopwatch.StartNew();
            while (LocalOrder.getNewOrder().Select("订单号='" + or.b2borderno + "'")[0]["订单状态"].ToString() != "Cancelled" && sw.Elapsed.TotalSeconds < 10)
                Thread.Sleep(100);
            InfoCache.Cache.b2bNewOrderItem.Change();
            Assert.Empty(ClickOrder(tab, or.b2borderno));
            Carrier.Base.PaymentReply pay;
            b2b.AirPaymentTicketSync(new Carrier.Base.PaymentIn { b2borderno = or.b2borderno, payprice = or.payprice, payaccount = "pay@test" }, out pay);
            Assert.False(pay.flag);
        }

        // B3: 大编码处理 with the airline chosen in the list books the big code
        [Fact]
        public void BigCodeOfTheChosenAirlineIsBooked()
        {
            UC_GARVENEX tab = Tab();
            InfoCache.Cache.b2bBaseSetting = new SettingItem();
            InfoCache.Cache.b2bPaymentItem = new PaymentItem { accountno = "pay@test" };
            string big = "EB" + Guid.NewGuid().ToString("N").Substring(0, 4).ToUpper();
            OnUi(tab, () =>
            {
                ComboBox cmb = Field<ComboBox>(tab, "cmbCarrier");
                cmb.SelectedValue = "CA";
                tab.tbPNR.Text = big;
                Field<Button>(tab, "btnBigPnrCarrier").PerformClick();
            });
            XFrmTktOut tkt = WaitFor<XFrmTktOut>(f => f.title.Contains(big));
            Assert.Equal("OutTicketSucceed", LocalOrder.getNewOrder().Select("大编码='" + big + "'")[0]["订单状态"]);
            tkt.BeginInvoke(new MethodInvoker(tkt.Close));
        }

        // B2 without a PID login: the converter's "code|PNR" goes through policy, order and pay to the ticket window
        [Fact]
        public void ConvertedRecordLocatorIsBookedAndTicketed()
        {
            UC_GARVENEX tab = Tab();
            InfoCache.Cache.b2bBaseSetting = new SettingItem();
            InfoCache.Cache.b2bPaymentItem = new PaymentItem { accountno = "pay@test" };
            string big = "EW" + Guid.NewGuid().ToString("N").Substring(0, 4).ToUpper();
            InfoCache.Cache.b2bPnrItem.Info = "CA|" + big;
            InfoCache.Cache.b2bPnrItem.Change();
            XFrmSelPolicy policy = WaitFor<XFrmSelPolicy>(f => f.Visible);
            Assert.Equal("E1", policy.ext1);
            Assert.Equal(2, policy.ps.Count);
            XFrmTktOut tkt = WaitFor<XFrmTktOut>(f => f.title.Contains(big));
            Assert.StartsWith("784-", tkt.tkts[0].tktno);
            // the passengers and their ID numbers come from the PNR text the site gave with its policies
            Assert.StartsWith("1101011990", tkt.tkts[0].id);
            DataRow row = LocalOrder.getNewOrder().Select("大编码='" + big + "'")[0];
            Assert.Equal("OutTicketSucceed", row["订单状态"]);
            tkt.BeginInvoke(new MethodInvoker(tkt.Close));
        }

        /// <summary>
        /// Books "CA|code" from the tab and waits for its ticket window.
        /// </summary>
        private static XFrmTktOut BookFromTab(string pnr)
        {
            Tab();
            InfoCache.Cache.b2bBaseSetting = new SettingItem();
            InfoCache.Cache.b2bPaymentItem = new PaymentItem { accountno = "pay@test" };
            InfoCache.Cache.b2bPnrItem.Info = "CA|" + pnr;
            InfoCache.Cache.b2bPnrItem.Change();
            XFrmTktOut tkt = WaitFor<XFrmTktOut>(f => f.title.Contains(pnr));
            tkt.BeginInvoke(new MethodInvoker(tkt.Close));
            return tkt;
        }

        // B6: an order booked from the tab is listed by 全部订单 (order source B2B) with its flight and passengers
        [Fact]
        public void BookedOrderIsListedInAllOrders()
        {
            string pnr = "EH" + Guid.NewGuid().ToString("N").Substring(0, 4).ToUpper();
            XFrmTktOut tkt = BookFromTab(pnr);
            B2bTests.OnSta(() =>
            {
                FrmlocalOrder frm = FrmlocalOrder.Instance;
                frm.Show();
                Field<ComboBox>(frm, "cmbOrderSource").Text = "B2B";
                Field<TextBox>(frm, "txtPassengers").Text = tkt.tkts[0].name;
                Field<Button>(frm, "btnSearch").PerformClick();
                DataRow row = ((DataTable)Field<Pager>(frm, "pager1").bindingSource.DataSource).Select("pnr='" + pnr + "'").Single();
                Assert.Equal("6", row["orderstate"].ToString());
                Assert.Equal("出票完成", row["orderState_Name"].ToString());
                Assert.Equal("CA", row["flightNo"].ToString().Substring(0, 2));
                Assert.Contains(tkt.tkts[0].name, row["passengers"].ToString());
                frm.Close();
            });
        }

        // B2 after the black screen: a record booked on the terminal keeps its contact and time limit and is
        // still known after the terminal restarts; the converter names its airline, and the ticket window
        // shows its two passengers
        [Fact]
        public void TerminalBookingPassengersReachTheTicketWindow()
        {
            string locator = "", reply = "";
            foreach (string[] cmds in new[] { new[] { "SS MU5101/Y/25DEC/PEKSHA/2", "NM1WU/YI1QIAN/ER", "CT 13912345678", "TKTL/1200/24DEC/BJS001", "@" }, new[] { "RT " } })
                using (EtermStandIn s = new EtermStandIn(store: B2bSiteFixture.EtermStore))
                {
                    CadAccount cad = new CadAccount { AccountType = CadAccountTypeEnum.Password, PidAccount = "TEST01", Pwd = "pw", ServerIp = "127.0.0.1", Port = s.Port, OutIp = "127.0.0.1" };
                    BECInterface.BecInstance.AddConfigPid(cad);
                    foreach (string cmd in cmds)
                        reply = System.Text.Encoding.GetEncoding(936).GetString(BECInterface.BecInstance.RunCommand(System.Text.Encoding.GetEncoding(936).GetBytes(cmd + (cmd == "RT " ? locator : "")), true, cad));
                    locator = locator == "" ? reply.Split('\r')[1].Trim() : locator;
                    BECInterface.BecInstance.DeleteConfigPid(cad);
                }
            Assert.Contains(".13912345678", reply);
            Assert.Contains(".TL/1200/24DEC/BJS001", reply);
            string air;
            GARVENEX.AirLineB2B.OP.GarvenexOP.ConvertSmallToBigPNR(locator, out air);
            Assert.Equal("MU", air);
            XFrmTktOut tkt = BookFromTab(locator);
            Assert.Equal(new[] { "WU/YI", "QIAN/ER" }, tkt.tkts.Select(t => t.name).ToArray());
        }

        // B10: 输入订座记录编号 with an account chosen starts the run; its processing window goes after 2 s,
        // also while the run's policy dialog is open
        [Fact]
        public void QuickLocatorWindowStartsTheRun()
        {
            Tab();
            InfoCache.Cache.b2bBaseSetting = new SettingItem();
            InfoCache.Cache.b2bPaymentItem = new PaymentItem { accountno = "pay@test" };
            string pnr = "EQ" + Guid.NewGuid().ToString("N").Substring(0, 4).ToUpper(), user = "q" + pnr;
            new CarrierUsers { carrier = "CA", b2buser = user, b2bpwd = "pw", vipcode = "", linkman = "王", linkphone = "139", inuse = 1 }.Add();
            B2bTests.OnSta(() =>
            {
                XFrmPNR frm = XFrmPNR.Instance;
                frm.Show();
                frm.AddCarrier();
                Field<Control>(frm, "tbPNR").Text = pnr;
                ComboBox cb = Field<Panel>(frm, "panel1").Controls.OfType<ComboBox>().Single(c => c.Items.Cast<object>().Any(i => i.ToString().Contains("打开码:" + user)));
                cb.SelectedIndex = cb.Items.Cast<object>().ToList().FindIndex(i => i.ToString().Contains("打开码:" + user));
            });
            Thread.Sleep(3500);
            B2bTests.OnSta(() => Assert.Empty(Application.OpenForms.OfType<LoadForm>()));
            XFrmTktOut tkt = WaitFor<XFrmTktOut>(f => f.title.Contains(pnr));
            tkt.BeginInvoke(new MethodInvoker(tkt.Close));
        }

        // B13: 其它平台出票 fetches two waiting orders of a platform, tickets each on the B2B site and
        // returns each one's tickets
        [Fact]
        public void OtherPlatformOrderIsFetchedAndTicketed()
        {
            string url = "http://127.0.0.1:" + B2bSiteFixture.Port + "/platform";
            string[] orderIds = new string[2], returned = { "", "" };
            using (System.Net.WebClient web = new System.Net.WebClient())
                for (int i = 0; i < 2; i++)
                    orderIds[i] = Newtonsoft.Json.Linq.JObject.Parse(web.DownloadString(url + "/buy?airline=CA&pnr=EP" + Guid.NewGuid().ToString("N").Substring(0, 4).ToUpper()))["orderid"].ToString();
            InfoCache.CarrierUserDic[9002] = new CarrierUsers { carrier = "CA", b2buser = "plat" + orderIds[0], b2bpwd = "pw", vipcode = "", linkman = "王", linkphone = "139" };
            InfoCache.Cache.MonitorAirlines = new List<MonitorAirline> { new MonitorAirline { AirCode = "CA", b2buser = "plat" + orderIds[0], DataType = DataType.No } };
            InfoCache.Cache.b2bBaseSetting = new SettingItem();
            InfoCache.Cache.b2bPaymentItem = new PaymentItem { accountno = "pay@test" };
            InfoCache.Cache.PlatformY8Setting = new PlatformInfo { Code = ENUM_PlatformCode.Y8, Url = url, UserName = "y8", Key = "PLATKEY" };
            B2bTests.OnSta(() => FrmPlatformSupplier.Instance.Show());
            Stopwatch sw = Stopwatch.StartNew();
            while (!returned.All(r => r.Contains("784-")) && sw.Elapsed.TotalSeconds < 40)
            {
                Thread.Sleep(200);
                using (System.Net.WebClient web = new System.Net.WebClient())
                    for (int i = 0; i < 2; i++)
                        returned[i] = web.DownloadString(url + "?orderid=" + orderIds[i]);
            }
            B2bTests.OnSta(() => FrmPlatformSupplier.Instance.Close());
            Assert.All(returned, r => Assert.Contains("784-", r));
        }
    }
}
