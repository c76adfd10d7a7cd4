using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Carrier.Base;
using Carrier.DB;
using GARVENEX.AirLineB2B.Controls;
using GARVENEX.CarrierClass;
using GARVENEX.CarrierClass.Carrier;
using GARVENEX.CommonObject;
using Xunit;

namespace GARVENEX.Tests
{
    /// <summary>
    /// Starts stubs/b2b/b2b_site.py on the port the test App.config names (B2BSiteUrl, PnrConvertUrl).
    /// </summary>
    public class B2bSiteFixture : IDisposable
    {
        public const int Port = 18183;
        /// <summary>The terminal stand-in's record file that the site reads (--eterm-store).</summary>
        public static readonly string EtermStore = Path.Combine(Path.GetTempPath(), "garvenex-records-" + Process.GetCurrentProcess().Id + ".json");
        private readonly Process process;

        public B2bSiteFixture()
        {
            // Other fixtures send this process's requests through their proxy (http_proxy);
            // the B2B site is reached directly.
            Environment.SetEnvironmentVariable("no_proxy", "127.0.0.1,localhost");
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "stubs", "b2b", "b2b_site.py")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            process = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(dir, "stubs", "b2b", "b2b_site.py") + "\" --port " + Port + " --quiet --eterm-store \"" + EtermStore + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", Port))
                    {
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public void Dispose()
        {
            B2bTests.CloseUi();
            if (!process.HasExited)
            {
                process.Kill();
            }
        }
    }

    [CollectionDefinition("b2bsite")]
    public class B2bSiteCollection : ICollectionFixture<B2bSiteFixture> { }

    [Collection("b2bsite")]
    public class B2bTests
    {
        private static int users;

        /// <summary>
        /// A logged-in session on the stand-in site, under an account of its own.
        /// </summary>
        private static DefaultCarrier Login(string code)
        {
            CarrierInfo ci = new CarrierInfo { carrierCode = code, b2bUserName = "user" + Interlocked.Increment(ref users) + "_" + Guid.NewGuid().ToString("N").Substring(0, 6), b2bUserPass = "pw" };
            DefaultCarrier b2b = code == "MU" ? new CarrierMUG(ci) : new DefaultCarrier(ci);
            Assert.True(b2b.GetLoginStatus());
            return b2b;
        }

        private static OrderReply Book(ICarrier b2b, string pnr, out PolicyData chosen)
        {
            PolicyReply pr;
            b2b.AirGetPolicy(new PolicyIn { pnr = pnr, vipcode = "", ticketprice = "", totaltax = "" }, out pr);
            Assert.True(pr.flag);
            chosen = pr.PolicyDataList[1];
            OrderReply or;
            b2b.AirCommit(new OrderIn
            {
                pnr = pnr,
                smallPNR = "S" + pnr.Substring(1),
                policyid = chosen.policyid,
                allticket = chosen.allticket,
                totaltax = chosen.alltax,
                payprice = Convert.ToDecimal(chosen.payprice),
                lpi = new List<PassengersInfo> { new PassengersInfo { PassengerName = "ZHANG/SAN", IdNo = "110101199001011234" }, new PassengersInfo { PassengerName = "LI/SI", IdNo = "110101199202021234" } }
            }, out or);
            return or;
        }

        // B2: policy -> order -> pay on the airline site; the order and its tickets land in the 新订单 store
        [Fact]
        public void BookPayAndTicketARecordLocator()
        {
            DefaultCarrier b2b = Login("EU");
            PolicyData chosen;
            OrderReply or = Book(b2b, "NXYZ12", out chosen);
            Assert.True(or.flag, or.message);
            Assert.Equal((Convert.ToInt32(chosen.payprice) * 2).ToString(), or.payprice);
            DataRow row = LocalOrder.getNewOrder().Select("订单号='" + or.b2borderno + "'")[0];
            Assert.Equal("PendingPayment", row["订单状态"]);
            Assert.Equal("NXYZ12", row["大编码"]);

            PaymentReply pay;
            b2b.AirPaymentTicketSync(new PaymentIn { b2borderno = or.b2borderno, payprice = or.payprice, payaccount = "pay@test", pnr = "SXYZ12" }, out pay);
            Assert.True(pay.flag, pay.message);
            Assert.Equal(2, pay.lcti.Count);
            Assert.StartsWith("784-", pay.lcti[0].tktno);
            Assert.Equal("OutTicketSucceed", LocalOrder.getNewOrder().Select("订单号='" + or.b2borderno + "'")[0]["订单状态"]);
            Assert.Equal(pay.lcti[1].tktno, LocalOrder.getPayInfo(or.b2borderno, "SXYZ12").lcti[1].tktno);
        }

        // B4: cancel from the 新订单 grid; a cancelled order can no longer be paid
        [Fact]
        public void CancelledOrderCannotBePaid()
        {
            DefaultCarrier b2b = Login("OQ");
            PolicyData chosen;
            OrderReply or = Book(b2b, "PQR789", out chosen);
            b2b.AirCancelOrder("SQR789", or.b2borderno);
            Assert.Equal("Cancelled", LocalOrder.getNewOrder().Select("订单号='" + or.b2borderno + "'")[0]["订单状态"]);
            Assert.Throws<Exception>(() => b2b.AirCancelOrder("SQR789", or.b2borderno));

            PaymentReply pay;
            b2b.AirPaymentTicketSync(new PaymentIn { b2borderno = or.b2borderno, payprice = or.payprice, payaccount = "pay@test" }, out pay);
            Assert.False(pay.flag);
            Assert.Equal("Cancelled", LocalOrder.getNewOrder().Select("订单号='" + or.b2borderno + "'")[0]["订单状态"]);
        }

        // B5: the airline's order list, paged, and the actions its states allow
        [Fact]
        public void QueryOrdersOnTheAirlineSiteByPage()
        {
            DefaultCarrier b2b = Login("GY");
            PolicyData chosen;
            List<string> orders = new List<string>();
            for (int i = 0; i < 12; i++)
            {
                orders.Add(Book(b2b, "GY" + (1000 + i), out chosen).b2borderno);
            }
            int count, pages;
            DataTable page2 = b2b.AirQueryOrders("", "", "", "", "", "", 2, out count, out pages);
            Assert.Equal(12, count);
            Assert.Equal(2, pages);
            Assert.Equal(2, page2.Rows.Count);
            Assert.Equal("等待支付", page2.Rows[0]["status"]);

            DataTable one = b2b.AirQueryOrders("", "GY1003", "", "", "", "", 1, out count, out pages);
            Assert.Equal(1, count);
            Assert.Equal(orders[3], one.Rows[0]["orderID"]);

            CarrierInfo ci = new CarrierInfo { carrierCode = "GY" };
            Assert.True(ci.IsSupport(STATUS.WAIT_PAY, ORDER_ACTION.ORDER_PAY));
            Assert.False(ci.IsSupport(STATUS.WAIT_PAY, ORDER_ACTION.TKT_REFUNF));
        }

        // B7: ticket numbers of an order, read back from the site
        [Fact]
        public void TicketNumbersOfAnOrder()
        {
            DefaultCarrier b2b = Login("JD");
            PolicyData chosen;
            OrderReply or = Book(b2b, "JDT001", out chosen);
            RorderStatusEx st;
            b2b.AirOrderStatusEx("JDT001", or.b2borderno, out st);
            Assert.Empty(st.lcs);
            PaymentReply pay;
            b2b.AirTicket(new PaymentIn { b2borderno = or.b2borderno, payaccount = "pay@test" }, out pay);
            b2b.AirOrderStatusEx("JDT001", or.b2borderno, out st);
            Assert.Equal(new[] { "ZHANG/SAN", "LI/SI" }, st.lcs.Select(t => t.name).ToArray());
            Assert.Equal(pay.lcti[0].tktno, st.lcs[0].tktno);
        }

        // B8 and the after-sale pages: the site page with the session cookie and the order as the body
        [Fact]
        public void WebPagesCarryTheSession()
        {
            DefaultCarrier b2b = Login("EU");
            string url, cookies, headers;
            byte[] data;
            b2b.AirOpenWeb(out url, out data, out cookies, out headers);
            Assert.Equal("http://127.0.0.1:" + B2bSiteFixture.Port + "/b2b/EU/web/home", url);
            Assert.StartsWith("SID=", cookies);
            b2b.AirRefundTicket("EU1", "ABC123", out url, out data, out cookies, out headers);
            Assert.EndsWith("/web/refund", url);
            Assert.Equal("orderno=EU1", System.Text.Encoding.UTF8.GetString(data));
        }

        // B2 for MU: CarrierMUG gives the amount as "amount|PNR" (read by 订单管理's 支付)
        [Fact]
        public void MuOrderAmountComesWithItsPnr()
        {
            DefaultCarrier b2b = Login("MU");
            PolicyData chosen;
            OrderReply or = Book(b2b, "MUA123", out chosen);
            Assert.Equal(or.payprice + "|MUA123", b2b.AirOrderHtml(or.b2borderno, "MUA123", ""));
        }

        // a wrong password is refused, so the login dialog is shown
        [Fact]
        public void WrongPasswordIsNotLoggedIn()
        {
            CarrierInfo ci = new CarrierInfo { carrierCode = "EU", b2bUserName = "userX" + Guid.NewGuid().ToString("N"), b2bUserPass = "right" };
            Assert.True(new DefaultCarrier(ci).GetLoginStatus());
            ci.b2bUserPass = "wrong";
            Assert.False(new DefaultCarrier(ci).GetLoginStatus());
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o);
        }

        private static System.Windows.Forms.Form ui;

        /// <summary>
        /// The one UI thread of the B2B tests (Mono's Windows Forms wants one): a hidden window's message loop.
        /// </summary>
        public static System.Windows.Forms.Form UiHost
        {
            get
            {
                if (ui == null)
                {
                    ManualResetEvent ready = new ManualResetEvent(false);
                    Thread t = new Thread(() =>
                    {
                        ui = new System.Windows.Forms.Form { ShowInTaskbar = false };
                        ui.Shown += delegate { ready.Set(); };
                        System.Windows.Forms.Application.Run(ui);
                    });
                    t.SetApartmentState(ApartmentState.STA);
                    t.IsBackground = true;
                    t.Start();
                    ready.WaitOne(20000);
                }
                return ui;
            }
        }

        /// <summary>
        /// Ends the UI thread with its windows, so that no message loop of these tests outlives them.
        /// </summary>
        public static void CloseUi()
        {
            if (ui != null)
            {
                ui.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToArray())
                    {
                        if (f != ui && !f.InvokeRequired)
                            f.Close();
                    }
                    System.Windows.Forms.Application.ExitThread();
                }));
                ui = null;
            }
        }

        public static void OnSta(Action a)
        {
            Exception error = null;
            UiHost.Invoke(new System.Windows.Forms.MethodInvoker(() => { try { a(); } catch (Exception e) { error = e; } }));
            if (error != null)
                throw new Exception(error.Message, error);
        }

        // B6: 全部订单 shows the local orders, 20 a page, and a new order can be paid or cancelled
        [Fact]
        public void LocalOrderHistoryWindow()
        {
            DbManagerSQL.ExecuteSql("DROP TABLE IF EXISTS exp_newAirOrder");
            GARVENEX.CarrierClass.LocalSystem.checkTableAll();
            for (int i = 0; i < 25; i++)
            {
                DbManagerSQL.ExecuteSql("INSERT INTO exp_newAirOrder (tmcOrderNO, pnr, orderstate, carrier, channelno, bit_deleted, orderstarttime, order_date) VALUES ('T" + i + "', 'P" + i + "', 0, 'CZ', '淘宝1', " + (i == 24 ? 1 : 0) + ", '" + DateTime.Now.ToString("yyyy-MM-dd") + "', '2026-12-" + (10 + i % 9) + " 10:" + (10 + i) + "')");
            }
            // the city list the program loads at start
            InfoCache.SZMArray = new[] { "CAN广州", "PEK北京" };
            OnSta(() =>
            {
                FrmlocalOrder frm = FrmlocalOrder.Instance;
                frm.Show();
                Pager pager = Field<Pager>(frm, "pager1");
                Assert.Equal(24, pager.NMax);
                Assert.Equal(2, pager.PageCount);
                Assert.Equal(20, ((DataTable)pager.bindingSource.DataSource).Rows.Count);
                Assert.True(Field<System.Windows.Forms.Button>(frm, "btnOrderPay").Enabled);
                Assert.True(Field<System.Windows.Forms.Button>(frm, "btnOrderCancel").Enabled);
                frm.Close();
            });
        }

        // B9: with several accounts the chosen one is used
        [Fact]
        public void ChooseOneOfSeveralAccounts()
        {
            OnSta(() =>
            {
                var users = new List<GARVENEX.GARVENEXSetting.DB.CarrierUsers>
                {
                    new GARVENEX.GARVENEXSetting.DB.CarrierUsers { carrier = "CZ", b2buser = "a1", vipcode = "V1" },
                    new GARVENEX.GARVENEXSetting.DB.CarrierUsers { carrier = "CZ", b2buser = "a2", ext2 = "广州" },
                };
                FrmSelectCarrierUser frm = new FrmSelectCarrierUser { lcu = users, pnr = "NXYZ12" };
                frm.Show();
                ImageButton[] buttons = frm.Controls.OfType<ImageButton>().ToArray();
                Assert.Equal(new[] { " CZ:a1 V1 ", " CZ:a2(广州)" }, buttons.Select(b => b.Text).ToArray());
                buttons[1].PerformClick();
                Assert.Same(users[1], frm.SelectedCarrierUser);
                Assert.Equal(System.Windows.Forms.DialogResult.OK, frm.DialogResult);
                frm.Close();
            });
        }

        // B7: clicking the copy column copies that passenger's ticket number
        [Fact]
        public void CopyTicketNumber()
        {
            InfoCache.Cache.b2bBaseSetting = new SettingItem { TKTLENTH = "0" };
            OnSta(() =>
            {
                FrmTktNo frm = new FrmTktNo { orderNo = "EU1", PNR = "ABC123", tkts = new List<CommTktInfo> { new CommTktInfo { seq = "1", name = "ZHANG/SAN", id = "1101", tktno = "784-1234567890" } } };
                frm.Show();
                System.Windows.Forms.DataGridView grid = Field<System.Windows.Forms.DataGridView>(frm, "gridTkt");
                int copy = grid.Columns["copyColumn"].Index;
                frm.GetType().GetMethod("gridTkt_CellClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(frm, new object[] { grid, new System.Windows.Forms.DataGridViewCellEventArgs(copy, 0) });
                Assert.Equal("已复制票号：1234567890", Field<System.Windows.Forms.Label>(frm, "lblTips").Text);
                frm.Close();
            });
        }

        /// <summary>
        /// An order of the B2B tab's account (B2bWindowTests.Tab) on the site, waiting for payment in 新订单.
        /// </summary>
        private static string NewOrderOfTheTab(string pnr)
        {
            GARVENEX.GARVENEXSetting.DB.CarrierUsers user = InfoCache.CarrierUserDic[9001];
            DefaultCarrier b2b = new DefaultCarrier(new CarrierInfo { carrierCode = user.carrier, b2bUserName = user.b2buser, b2bUserPass = user.b2bpwd });
            Assert.True(b2b.GetLoginStatus());
            PolicyReply pr;
            b2b.AirGetPolicy(new PolicyIn { pnr = pnr }, out pr);
            OrderReply or;
            b2b.AirCommit(new OrderIn { pnr = pnr, policyid = pr.PolicyDataList[0].policyid }, out or);
            InfoCache.Cache.b2bNewOrderItem.Change();
            return or.b2borderno;
        }

        // B2, B3 for CZ: the second policy clicked in the policy window is the one ordered, paid and ticketed
        [Fact]
        public void SecondPolicyIsOrdered()
        {
            UC_GARVENEX tab = B2bWindowTests.Tab();
            InfoCache.CarrierUserDic[9002] = new GARVENEX.GARVENEXSetting.DB.CarrierUsers { carrier = "CZ", b2buser = "cz" + Guid.NewGuid().ToString("N").Substring(0, 6), b2bpwd = "pw", vipcode = "", linkman = "王", linkphone = "139", inuse = 1 };
            InfoCache.Cache.b2bBaseSetting = new SettingItem();
            InfoCache.Cache.b2bPaymentItem = new PaymentItem { accountno = "pay@test" };
            string big = "CB" + Guid.NewGuid().ToString("N").Substring(0, 4).ToUpper();
            tab.Invoke(new System.Windows.Forms.MethodInvoker(() =>
            {
                Field<System.Windows.Forms.ComboBox>(tab, "cmbCarrier").SelectedValue = "CZ";
                tab.tbPNR.Text = big;
                Field<System.Windows.Forms.Button>(tab, "btnBigPnrCarrier").PerformClick();
            }));
            // clicked once the window has given its first row the focus, as a user's click comes
            XFrmSelPolicy frm = B2bWindowTests.WaitFor<XFrmSelPolicy>(f => f.Visible && f.ActiveControl != null);
            bool[] selected = null;
            frm.Invoke(new System.Windows.Forms.MethodInvoker(() =>
            {
                List<XCtlPolicy> rows = Field<List<XCtlPolicy>>(frm, "ctls");
                Field<System.Windows.Forms.RadioButton>(rows[1], "radioButton1").PerformClick();
                selected = rows.Select(r => r.GetSelected()).ToArray();
                frm.AcceptButton.PerformClick();
            }));
            Assert.Equal(new[] { false, true }, selected);
            XFrmTktOut tkt = B2bWindowTests.WaitFor<XFrmTktOut>(f => f.title.Contains(big));
            DataRow row = LocalOrder.getNewOrder().Select("大编码='" + big + "'")[0];
            Assert.Equal("CZ", row["航空公司"]);
            Assert.Equal((Convert.ToInt32(frm.ps[1].payprice) * Convert.ToInt32(row["乘客人数"])).ToString(), row["支付金额"]);
            tkt.BeginInvoke(new System.Windows.Forms.MethodInvoker(tkt.Close));
        }

        // B4: 支付 on the 新订单 grid (it sends the row's 总价) pays the order and shows its tickets
        [Fact]
        public void NewOrderIsPaidFromTheGrid()
        {
            UC_GARVENEX tab = B2bWindowTests.Tab();
            InfoCache.Cache.b2bBaseSetting = new SettingItem();
            InfoCache.Cache.b2bPaymentItem = new PaymentItem { accountno = "pay@test" };
            string pnr = "GP" + Guid.NewGuid().ToString("N").Substring(0, 4).ToUpper();
            string orderno = NewOrderOfTheTab(pnr);
            B2bWindowTests.ClickOrder(tab, orderno);
            tab.BeginInvoke(new System.Windows.Forms.MethodInvoker(() => Field<System.Windows.Forms.Button>(tab, "btnOrderPay").PerformClick()));
            System.Windows.Forms.Form confirm = B2bWindowTests.WaitFor<System.Windows.Forms.Form>(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
            confirm.BeginInvoke(new System.Windows.Forms.MethodInvoker(() => { confirm.DialogResult = System.Windows.Forms.DialogResult.OK; }));
            XFrmTktOut tkt = B2bWindowTests.WaitFor<XFrmTktOut>(f => f.title.Contains(pnr));
            Assert.StartsWith("784-", tkt.tkts[0].tktno);
            Assert.Equal("OutTicketSucceed", LocalOrder.getNewOrder().Select("订单号='" + orderno + "'")[0]["订单状态"]);
            tkt.BeginInvoke(new System.Windows.Forms.MethodInvoker(tkt.Close));
        }

        // B4: 官网订单详情 opens the site's page of the order, posted with the session's cookie; the
        // page window opens and closes again and again (the process would crash)
        [Fact]
        public void WebOrderDetailOpensTheSitePage()
        {
            UC_GARVENEX tab = B2bWindowTests.Tab();
            string orderno = NewOrderOfTheTab("GW" + Guid.NewGuid().ToString("N").Substring(0, 4).ToUpper());
            B2bWindowTests.ClickOrder(tab, orderno);
            for (int i = 0; i < 5; i++)
            {
                tab.Invoke(new System.Windows.Forms.MethodInvoker(() => Field<System.Windows.Forms.Button>(tab, "btnwebOrderInfo").PerformClick()));
                FrmOrders page = B2bWindowTests.WaitFor<FrmOrders>(f => f.Visible);
                Assert.Equal("http://127.0.0.1:" + B2bSiteFixture.Port + "/b2b/CA/web/order", page.strurl);
                Assert.Equal("orderno=" + orderno, System.Text.Encoding.UTF8.GetString(page.data));
                Assert.StartsWith("SID=", page.strCookies);
                page.BeginInvoke(new System.Windows.Forms.MethodInvoker(page.Close));
                Thread.Sleep(1000);
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        // paging rule: the pager asks for its page, takes the total and clamps to the last page
        [Fact]
        public void PagerClampsToTheLastPage()
        {
            List<int> asked = new List<int>();
            Pager pager = new Pager { PageSize = 20, PageCurrent = 5 };
            pager.EventPaging += e => { asked.Add(e.PageIndex); return 45; };
            pager.Bind();
            Assert.Equal(3, pager.PageCount);
            Assert.Equal(3, pager.PageCurrent);
            Assert.Equal(new[] { 5 }, asked.ToArray());
        }
    }
}
