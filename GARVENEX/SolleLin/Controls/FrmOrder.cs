/*
 * Order lookup window for one of three carriers: the static Carrier string chooses which
 * InfoCache.Cache client handles every query, detail view, web login and payment. Carrier must be
 * set before the form loads, because Load and InitST branch on it. A search copies the criteria
 * off the controls and runs the query on a thread-pool thread, then sends the rows, totals and
 * button states back through UIHelper.RenderOnUIThread. The paging handlers change page and call
 * the search handler again. A row click stores that order's number, state, price and creation time
 * in fields that the detail and pay handlers read later.
 */
using System;
using System.Windows.Forms;
using System.Web;
using System.Globalization;
using System.Threading;
using System.Collections.Generic;
using Carrier.Base;
using GARVENEX.CommonFunction;
using GARVENEX.CommonObject;
namespace GARVENEX.SolleLin.Controls
{
    public class FrmOrder : Form
    {
        private static FrmOrder _instance = null;

        /// <summary>
        /// Returns the one live form and builds a new one once the previous form has been closed
        /// and disposed, so reopening after Close gives a fresh window.
        /// </summary>
        public static FrmOrder Instance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The first test skips the lock on the usual path. The second test, inside the
                // lock, makes sure two threads that both saw null or disposed still create only
                // one form.
                if (_instance == null || _instance.IsDisposed)
                {
                    lock (objLock)
                    {
                        if (_instance == null || _instance.IsDisposed)
                        {
                            _instance = new FrmOrder();
                        }
                    }
                }
                return _instance;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FrmOrder()
        {
            InitializeComponent();
            // Only the designer columns, bound through DataPropertyName, are shown; without this
            // the grid would add a column for every public property of SearchItem.
            dataGridView2.AutoGenerateColumns = false;
        }
        private static object objLock = new object();

        /// <summary>
        /// Static, so it is shared by every instance. It is compared against the CARRIER_CZ,
        /// CARRIER_CA and CARRIER_MU constants; any other value matches no branch in the handlers
        /// below.
        /// </summary>
        public static string Carrier = "";
        /// <summary>
        /// One-based page requested from the server. count and pages are filled by the out
        /// parameters of AirQueryOrders and drive the labels and the Prev/Next buttons.
        /// </summary>
        private int page = 1;
        private int count = 0;
        private int pages = 0;
        /// <summary>
        /// Filled by dataGridView2_CellClick. An empty book_no means no row has been chosen yet.
        /// </summary>
        private string book_no = string.Empty;
        private string state = string.Empty;
        private string pay = string.Empty;
        private string orderDate = string.Empty;
        /// <summary>
        /// Latest page of results. It is written on the worker thread and then bound to the grid on
        /// the UI thread.
        /// </summary>
        private List<Carrier.Base.SearchItem> dt = new List<SearchItem>();//数据集
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FrmOrder_Load(object sender, EventArgs e)
        {
            lblMsg.Text = string.Empty;
            if (FrmOrder.Carrier == global::Carrier.Const.CARRIER_CZ)
            {
                this.Text = @"Travel-b2b订单查询";
                labelControl2.Text = @"订单编号";
            }
            if (FrmOrder.Carrier == global::Carrier.Const.CARRIER_CA)
            {
                txttktno.Enabled = false;
            }
            // Runs after the carrier-specific label and textbox settings so the state list matches
            // the same carrier.
            InitST(Carrier);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitST(string carrier)
        {
            try
            {
                // Each branch binds the combo to its carrier's state list, showing comboxText and
                // returning comboxVlaue as SelectedValue. txtPhone is enabled only for CZ. If a
                // list is empty, setting SelectedIndex to 0 throws, and the empty catch leaves the
                // combo with no selection.
                List<ComboxItem> list = null;
                if (carrier == global::Carrier.Const.CARRIER_CZ)
                {
                    this.txtPhone.Enabled = true;
                    list = InfoCache.Cache.cz.InitSt();
                    this.StateComboBox1One.DisplayMember = "comboxText";
                    this.StateComboBox1One.ValueMember = "comboxVlaue";
                    this.StateComboBox1One.DataSource = list;
                    this.StateComboBox1One.SelectedIndex = 0;
                }
                else if (carrier == global::Carrier.Const.CARRIER_CA)
                {
                    this.txtPhone.Enabled = false;
                    list = InfoCache.Cache.ca.InitSt();
                    this.StateComboBox1One.DisplayMember = "comboxText";
                    this.StateComboBox1One.ValueMember = "comboxVlaue";
                    this.StateComboBox1One.DataSource = list;
                    this.StateComboBox1One.SelectedIndex = 0;
                }
                else if (carrier == global::Carrier.Const.CARRIER_MU)
                {
                    this.txtPhone.Enabled = false;
                    list = InfoCache.Cache.mu.InitSt();
                    this.StateComboBox1One.DisplayMember = "comboxText";
                    this.StateComboBox1One.ValueMember = "comboxVlaue";
                    this.StateComboBox1One.DataSource = list;
                    this.StateComboBox1One.SelectedIndex = 0;
                }
            }
            catch { }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // SelectedValue gives the value member of the bound item, the carrier's state code,
            // not the text shown.
            string state = StateComboBox1One.SelectedValue.ToString();
            // A new search starts again at page 1; only the paging buttons keep the page number.
            if (sender != btnPrev && sender != btnNext) page = 1;
            string no = tbOrder.Text.Trim();
            string tktno = txttktno.Text.Trim();
            // Only the date part is sent, as yyyy-MM-dd; the pickers' time of day is dropped.
            string from = startDateTimePicker1.Value.ToString("yyyy-MM-dd");
            string to = endDateTimePicker2.Value.ToString("yyyy-MM-dd");
            string telPhone = txtPhone.Text.Trim();
            // The criteria are copied on the UI thread so that the worker delegate reads no
            // controls.
            SearchObj orderSearch = new SearchObj();
            orderSearch.tktno = tktno;
            orderSearch.end = to;
            orderSearch.from = from;
            orderSearch.orderno = no;
            orderSearch.state = state;
            orderSearch.telphone = telPhone;
            // Blocks a second request while one is running; the finally block below turns the
            // buttons back on.
            this.btnNext.Enabled = this.btnPrev.Enabled = this.btnSearch.Enabled = false;
            lblMsg.Text = PubMethod.InThreadWaitMsg;
            ThreadPool.QueueUserWorkItem(delegate(object obj)
            {
                try
                {
                    // The branches here compare case-insensitively. Elsewhere in
                    // the form the comparison is an exact == against global::Carrier.Const.
                    if (FrmOrder.Carrier.Equals(global::Carrier.Const.CARRIER_CA, StringComparison.OrdinalIgnoreCase))
                    {
                        // For CA, a phone number without an order number is refused before any
                        // request is made. Because the return is inside the try, the finally block
                        // still re-enables the buttons.
                        if (!string.IsNullOrEmpty(orderSearch.telphone) && string.IsNullOrEmpty(orderSearch.orderno))
                        {
                            UIHelper.RenderOnUIThread<Exception>(this, delegate(Exception exc) { lblMsg.Text = string.Empty; MessageBox.Show(GARVENEX.CommonObject.PubMethod.ProductTypeBeforempty); }, null);
                            return;
                        }
                        // Only CA passes the phone number. All three clients return one page of
                        // SearchItem rows and set count and pages.
                        dt = InfoCache.Cache.ca.AirQueryOrders(orderSearch.state, string.Empty, orderSearch.from, orderSearch.end, orderSearch.orderno, orderSearch.tktno, orderSearch.telphone, page, out count, out pages);
                    }
                    else if (FrmOrder.Carrier.Equals(global::Carrier.Const.CARRIER_CZ, StringComparison.OrdinalIgnoreCase))
                    {
                        dt = InfoCache.Cache.cz.AirQueryOrders(orderSearch.state, string.Empty, orderSearch.from, orderSearch.end, orderSearch.orderno, orderSearch.tktno, page, out count, out pages);
                    }
                    else if (FrmOrder.Carrier.Equals(global::Carrier.Const.CARRIER_MU, StringComparison.OrdinalIgnoreCase))
                    {
                        dt = InfoCache.Cache.mu.AirQueryOrders(orderSearch.state, string.Empty, orderSearch.from, orderSearch.end, orderSearch.orderno, orderSearch.tktno, page, out count, out pages);
                    }
                    UIHelper.RenderOnUIThread<List<Carrier.Base.SearchItem>>(this, delegate(List<Carrier.Base.SearchItem> i) { dataGridView2.DataSource = i; }, dt);
                    // When pages is 0 the current page shows as 0. For example, count 25, pages 3
                    // and page 2 give "总：25" and "共：3页 当前第 2页".
                    UIHelper.RenderOnUIThread<object>(this, delegate(object objtmp) {lblMsg.Text = PubMethod.InThreadSucceedMsg; labTotal.Text = "总：" + count; labelPage.Text = "共：" + pages + "页 当前第 " + (pages == 0 ? 0 : page) + "页"; }, null);
                }
                catch (Exception exc)
                {
                    // On a failure the labels are cleared and the message shown, and the grid
                    // keeps whatever it held before.
                    UIHelper.RenderOnUIThread<Exception>(this, delegate(Exception exc1) { lblMsg.Text = labTotal.Text = labelPage.Text = string.Empty; MessageBox.Show("查询异常：" + exc1.Message); }, exc);
                }
                finally
                {
                    // All three buttons are enabled, then trimmed. With pages 3: on page 1 Prev is
                    // off; on page 3 Next is off; on page 2 both are on. With pages 1, page 1
                    // turns both off, and with pages 0 both stay off.
                    UIHelper.RenderOnUIThread<object>(this, delegate(object objtmp) { this.dataGridView2.ClearSelection(); btnSearch.Enabled = btnNext.Enabled = btnPrev.Enabled = true; if (page == 1) { this.btnPrev.Enabled = false; } if (page == pages) { this.btnNext.Enabled = false; } if (pages == 0) { this.btnPrev.Enabled = false; this.btnNext.Enabled = false; } }, null);
                }
            });
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void dataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int index = e.RowIndex;
            // A click on the column header row reports RowIndex -1, which has no bound item.
            if (index < 0) return;
            try
            {
                // Each row's DataBoundItem is a SearchItem, because the grid is bound to a
                // List<SearchItem>.
                SearchItem item = (SearchItem)dataGridView2.Rows[index].DataBoundItem;
                book_no = item.orderno;
                state = item.state;
                // The currency sign and unit are stripped so that only the amount goes to payment;
                // for example "￥1200元" becomes "1200".
                pay = item.priceall.Replace("￥", "").Replace("元", "");
                orderDate = item.createtime;
                // The pay button follows the selected row's state. For CZ it is enabled for "确认"
                // or any state containing "出票失败"; for CA it is enabled for "出票中" or "等待付款". For MU
                // the button is left as it was, and the designer starts it disabled.
                if (Carrier == global::Carrier.Const.CARRIER_CZ)
                {
                    if (state == "确认" || state.Contains("出票失败"))
                    {
                        btnOrderPay.Enabled = true;
                    }
                    else
                    {
                        btnOrderPay.Enabled = false;
                    }
                }
                else if (Carrier == global::Carrier.Const.CARRIER_CA)
                {
                    if (state == "出票中" || state == "等待付款")
                    {
                        btnOrderPay.Enabled = true;
                    }
                    else
                    {
                        btnOrderPay.Enabled = false;
                    }
                }
                TipLabel6.Text = "订单编号：" + book_no;
            }
            catch { }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnPrev_Click(object sender, EventArgs e)
        {
            // Changing page runs the query again for the new page with the current criteria.
            this.page--;
            btnSearch_Click(sender, e);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnNext_Click(object sender, EventArgs e)
        {
            // The sender is btnNext, so btnSearch_Click keeps the incremented page instead of
            // resetting it to 1.
            this.page++;
            btnSearch_Click(sender, e);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnQuit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnwebOrderInfo_Click(object sender, EventArgs e)
        {
            // book_no stays empty until a grid row has been clicked.
            if (this.book_no.Length == 0)
            {
                MessageBox.Show("请先选择列表中一行订单");
                return;
            }
            string urlAirOrderPrint = "";
            byte[] datagram = null;
            var strCookies = "";
            var strAddree = "";
            try
            {
                if (Carrier == global::Carrier.Const.CARRIER_CZ || Carrier == global::Carrier.Const.CARRIER_MU)
                {
                    // CZ and MU share one call shape that returns a URL, request data, a cookie
                    // string and an address through out parameters. The CA call also needs the
                    // order's creation time taken from the clicked row.
                    RET_CODE retcode = Carrier == global::Carrier.Const.CARRIER_MU ? InfoCache.Cache.mu.WebOrderInfo(book_no, out urlAirOrderPrint, out datagram, out strCookies, out strAddree) : InfoCache.Cache.cz.WebOrderInfo(book_no, out urlAirOrderPrint, out datagram, out strCookies, out strAddree);
                    // Type.GetType("Mono.Runtime") is non-null only when running on Mono.
                    if (Type.GetType("Mono.Runtime") != null)
                    {
                        // No IE browser or WinINet under Mono: the page window lists what it was given.
                        new GARVENEX.AirLineB2B.Controls.FrmOrders { strurl = urlAirOrderPrint, data = datagram, strCookies = strCookies, strAddree = strAddree }.Show();
                        return;
                    }
                    // On other runtimes a FrmOrders window gets the same four values and is shown
                    // without waiting.
                    FrmOrders fo = new FrmOrders();
                    fo.data = datagram;
                    fo.strurl = urlAirOrderPrint;
                    fo.strCookies = strCookies;
                    fo.strAddree = strAddree;
                    fo.Show();
                }
                else if (Carrier == global::Carrier.Const.CARRIER_CA)
                {
                    RET_CODE retcode = InfoCache.Cache.ca.WebOrderInfo(book_no, orderDate, out urlAirOrderPrint, out datagram, out strCookies, out strAddree);
                    if (Type.GetType("Mono.Runtime") != null)
                    {
                        new GARVENEX.AirLineB2B.Controls.FrmOrders { strurl = urlAirOrderPrint, data = datagram, strCookies = strCookies, strAddree = strAddree }.Show();
                        return;
                    }
                    FrmOrders fo = new FrmOrders();
                    fo.data = datagram;
                    fo.strurl = urlAirOrderPrint;
                    fo.strCookies = strCookies;
                    fo.strAddree = strAddree;
                    fo.Show();
                }
            }
            catch { }
        }
        /// <summary>
        /// WinINet InternetSetCookie stores a cookie for a URL in the per-user cookie store that
        /// the WebBrowser control reads. It returns false when the cookie cannot be set.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("wininet.dll", EntryPoint = "InternetSetCookie", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern bool InternetSetCookie(string lpszUrlName, string lbszCookieName, string lpszCookieData);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnOpenWeb_Click(object sender, EventArgs e)
        {
            string Url = "";
            string cookies = "";
            string airaccount = "";
            byte[] data = null;
            if (Carrier == global::Carrier.Const.CARRIER_CZ)
            {
                // If Carrier matches no branch, Url and cookies stay empty and data stays null.
                InfoCache.Cache.cz.AirOpenWeb(out Url, out data, out cookies, out airaccount);
            }
            else if (Carrier == global::Carrier.Const.CARRIER_CA)
            {
                InfoCache.Cache.ca.AirOpenWeb(out Url, out data, out cookies, out airaccount);
            }
            else if (Carrier == global::Carrier.Const.CARRIER_MU)
            {
                InfoCache.Cache.mu.AirOpenWeb(out Url, out data, out cookies, out airaccount);
            }
            if (Type.GetType("Mono.Runtime") != null)
            {
                // No IE browser or WinINet under Mono: the page window lists what it was given.
                new GARVENEX.AirLineB2B.Controls.FrmOrders { strurl = Url, data = data, strCookies = cookies, strAddree = airaccount }.Show();
                return;
            }
            WebBrowser webBrowser1 = new WebBrowser();
            // The cookies expire 15 minutes from now. The "R" format writes RFC 1123 text marked
            // GMT without converting the value, so the time is made universal first.
            DateTime dd = DateTime.Now.AddMinutes(15);
            CultureInfo cutureEn = new CultureInfo("en-US");
            string strLoginTime = dd.ToUniversalTime().ToString("R", cutureEn);
            // Dropping the trailing ';' keeps Split from producing an empty last entry; for
            // example "a=1;b=2;" gives "a=1" and "b=2".
            string[] arrayCookie = cookies.TrimEnd(';').Split(';');
            for (int j = 0; j < arrayCookie.Length; j++)
            {
                // All after the first '=' is the value, so a value that itself contains '=' is
                // kept whole.
                string[] cookiePair = arrayCookie[j].Split(new char[] { '=' }, 2);
                // An entry with no '=' has no value and is not set.
                if (cookiePair.Length < 2) continue;
                // Adding expires makes each cookie persistent until that time instead of lasting
                // only for the session.
                InternetSetCookie(Url, cookiePair[0], cookiePair[1] + "; expires=" + strLoginTime);
            }
            // In this overload the arguments are the target frame, post data and extra headers.
            // "_blank" opens a new window, data becomes the request body, and airaccount is sent
            // as the extra-headers text.
            webBrowser1.Navigate(Url, "_blank", data, airaccount);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnOrderPay_Click(object sender, EventArgs e)
        {
            // The payment request carries the selected order number and its stripped price, the
            // cached B2B payment account and the current carrier. The callback URL, platform order
            // number and PNR are sent empty.
            Carrier.Base.PaymentIn payin = new Carrier.Base.PaymentIn();
            payin.payaccount = InfoCache.Cache.b2bPaymentItem.accountno;
            payin.b2borderno = book_no;
            payin.callbackurl = "";
            payin.payprice = pay;
            payin.platformorderno = "";
            payin.pnr = "";
            payin.carrier = FrmOrder.Carrier;
            // The wait form is opened under the key "FrmOrder" before the payment thread starts.
            GARVENEX.CommonObject.Control.ProgressForm.OpenWaitFormOperate("FrmOrder", "正在支付，请稍等。。。");
            // ticketProcess.payinthread receives the PaymentIn as its thread argument. The thread
            // is set to a single-threaded apartment before Start, because the apartment cannot be
            // changed once the thread is running.
            Thread threadPayin = new Thread(new ParameterizedThreadStart(GARVENEX.SolleLin.ticketProcess.payinthread));
            threadPayin.SetApartmentState(ApartmentState.STA);
            threadPayin.Start(payin);
        }

        private System.ComponentModel.IContainer components = null;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components that need disposing; the child controls
            // are disposed by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the Load, button Click and grid CellClick handlers.
        /// btnOrderPay, btnNext, btnPrev and txtPhone start disabled. The eight grid columns bind
        /// to orderno, createtime, state, priceall, flightno, airline, flightdate and psgname on
        /// each SearchItem. lblMsg starts with the wait message, which FrmOrder_Load clears.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOrder));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.TipLabel6 = new System.Windows.Forms.Label();
            this.btnOpenWeb = new System.Windows.Forms.Button();
            this.btnwebOrderInfo = new System.Windows.Forms.Button();
            this.btnOrderPay = new System.Windows.Forms.Button();
            this.btnQuit = new System.Windows.Forms.Button();
            this.lbCurrentB2BUser = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPrev = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.labelPage = new System.Windows.Forms.Label();
            this.labTotal = new System.Windows.Forms.Label();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.orderID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.createtime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OPay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fltNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dest = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.startTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.psgname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labOrder1 = new System.Windows.Forms.Label();
            this.endDateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.startDateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.StateComboBox1One = new System.Windows.Forms.ComboBox();
            this.labelControl2 = new System.Windows.Forms.Label();
            this.labelControl3 = new System.Windows.Forms.Label();
            this.lblMsg = new System.Windows.Forms.Label();
            this.txtPhone = new GARVENEX.AirLineB2B.Controls.TextBoxExpan();
            this.txttktno = new GARVENEX.AirLineB2B.Controls.TextBoxExpan();
            this.gradientLine1 = new GARVENEX.AirLineB2B.Controls.GradientLine();
            this.tbOrder = new GARVENEX.AirLineB2B.Controls.TextBoxExpan();
            this.niceLine2 = new GARVENEX.AirLineB2B.Controls.NiceLine();
            this.niceLine1 = new GARVENEX.AirLineB2B.Controls.NiceLine();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::GARVENEX.Properties.Resources.BodyBackgroundImage2;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.lblMsg);
            this.panel1.Controls.Add(this.txtPhone);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txttktno);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.TipLabel6);
            this.panel1.Controls.Add(this.btnOpenWeb);
            this.panel1.Controls.Add(this.btnwebOrderInfo);
            this.panel1.Controls.Add(this.btnOrderPay);
            this.panel1.Controls.Add(this.btnQuit);
            this.panel1.Controls.Add(this.gradientLine1);
            this.panel1.Controls.Add(this.lbCurrentB2BUser);
            this.panel1.Controls.Add(this.btnSearch);
            this.panel1.Controls.Add(this.tbOrder);
            this.panel1.Controls.Add(this.btnNext);
            this.panel1.Controls.Add(this.btnPrev);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.niceLine2);
            this.panel1.Controls.Add(this.pictureBox3);
            this.panel1.Controls.Add(this.niceLine1);
            this.panel1.Controls.Add(this.labelPage);
            this.panel1.Controls.Add(this.labTotal);
            this.panel1.Controls.Add(this.dataGridView2);
            this.panel1.Controls.Add(this.labOrder1);
            this.panel1.Controls.Add(this.endDateTimePicker2);
            this.panel1.Controls.Add(this.startDateTimePicker1);
            this.panel1.Controls.Add(this.StateComboBox1One);
            this.panel1.Controls.Add(this.labelControl2);
            this.panel1.Controls.Add(this.labelControl3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(756, 592);
            this.panel1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(57, 89);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 181;
            this.label2.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(356, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 179;
            this.label1.Text = "";
            // 
            // TipLabel6
            // 
            this.TipLabel6.AutoSize = true;
            this.TipLabel6.BackColor = System.Drawing.Color.Transparent;
            this.TipLabel6.Location = new System.Drawing.Point(4, 556);
            this.TipLabel6.Name = "TipLabel6";
            this.TipLabel6.Size = new System.Drawing.Size(41, 12);
            this.TipLabel6.TabIndex = 177;
            this.TipLabel6.Text = "label1";
            // 
            // btnOpenWeb
            // 
            this.btnOpenWeb.Location = new System.Drawing.Point(249, 485);
            this.btnOpenWeb.Name = "btnOpenWeb";
            this.btnOpenWeb.Size = new System.Drawing.Size(107, 23);
            this.btnOpenWeb.TabIndex = 176;
            this.btnOpenWeb.Text = "";
            this.btnOpenWeb.UseVisualStyleBackColor = true;
            this.btnOpenWeb.Click += new System.EventHandler(this.btnOpenWeb_Click);
            // 
            // btnwebOrderInfo
            // 
            this.btnwebOrderInfo.Location = new System.Drawing.Point(102, 485);
            this.btnwebOrderInfo.Name = "btnwebOrderInfo";
            this.btnwebOrderInfo.Size = new System.Drawing.Size(139, 23);
            this.btnwebOrderInfo.TabIndex = 171;
            this.btnwebOrderInfo.Text = "";
            this.btnwebOrderInfo.UseVisualStyleBackColor = true;
            this.btnwebOrderInfo.Click += new System.EventHandler(this.btnwebOrderInfo_Click);
            // 
            // btnOrderPay
            // 
            this.btnOrderPay.Enabled = false;
            this.btnOrderPay.Location = new System.Drawing.Point(36, 485);
            this.btnOrderPay.Name = "btnOrderPay";
            this.btnOrderPay.Size = new System.Drawing.Size(60, 23);
            this.btnOrderPay.TabIndex = 167;
            this.btnOrderPay.Text = "";
            this.btnOrderPay.UseVisualStyleBackColor = true;
            this.btnOrderPay.Click += new System.EventHandler(this.btnOrderPay_Click);
            // 
            // btnQuit
            // 
            this.btnQuit.Location = new System.Drawing.Point(662, 550);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(75, 33);
            this.btnQuit.TabIndex = 115;
            this.btnQuit.Text = "";
            this.btnQuit.UseVisualStyleBackColor = true;
            this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
            // 
            // lbCurrentB2BUser
            // 
            this.lbCurrentB2BUser.AutoSize = true;
            this.lbCurrentB2BUser.Location = new System.Drawing.Point(647, 21);
            this.lbCurrentB2BUser.Name = "lbCurrentB2BUser";
            this.lbCurrentB2BUser.Size = new System.Drawing.Size(0, 12);
            this.lbCurrentB2BUser.TabIndex = 113;
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.SystemColors.Control;
            this.btnSearch.Location = new System.Drawing.Point(647, 58);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 33);
            this.btnSearch.TabIndex = 112;
            this.btnSearch.Text = "";
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnNext
            // 
            this.btnNext.Enabled = false;
            this.btnNext.Location = new System.Drawing.Point(682, 438);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(62, 23);
            this.btnNext.TabIndex = 108;
            this.btnNext.Text = "";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.Enabled = false;
            this.btnPrev.Location = new System.Drawing.Point(612, 439);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(62, 23);
            this.btnPrev.TabIndex = 107;
            this.btnPrev.Text = "";
            this.btnPrev.UseVisualStyleBackColor = true;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Location = new System.Drawing.Point(12, 459);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 20);
            this.pictureBox1.TabIndex = 106;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox3.BackgroundImage")));
            this.pictureBox3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox3.Location = new System.Drawing.Point(13, 126);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(20, 20);
            this.pictureBox3.TabIndex = 104;
            this.pictureBox3.TabStop = false;
            // 
            // labelPage
            // 
            this.labelPage.AutoSize = true;
            this.labelPage.Location = new System.Drawing.Point(411, 440);
            this.labelPage.Name = "labelPage";
            this.labelPage.Size = new System.Drawing.Size(0, 12);
            this.labelPage.TabIndex = 101;
            // 
            // labTotal
            // 
            this.labTotal.AutoSize = true;
            this.labTotal.Location = new System.Drawing.Point(227, 441);
            this.labTotal.Name = "labTotal";
            this.labTotal.Size = new System.Drawing.Size(0, 12);
            this.labTotal.TabIndex = 100;
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridView2.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView2.BackgroundColor = System.Drawing.Color.FromArgb(236, 249, 255);
            this.dataGridView2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView2.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(215, 238, 255);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(0, 95, 159);
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dataGridView2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.orderID,
            this.createtime,
            this.status,
            this.OPay,
            this.fltNum,
            this.dest,
            this.startTime,
            this.psgname});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView2.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView2.GridColor = System.Drawing.Color.FromArgb(147, 209, 220);
            this.dataGridView2.Location = new System.Drawing.Point(10, 149);
            this.dataGridView2.MultiSelect = false;
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.ReadOnly = true;
            this.dataGridView2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.dataGridView2.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(215, 238, 255);
            dataGridViewCellStyle4.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(0, 95, 159);
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(255, 255, 179);
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridView2.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridView2.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridView2.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridView2.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridView2.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(255, 255, 179);
            this.dataGridView2.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridView2.RowTemplate.Height = 23;
            this.dataGridView2.Size = new System.Drawing.Size(735, 282);
            this.dataGridView2.TabIndex = 99;
            this.dataGridView2.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView2_CellClick);
            // 
            // orderID
            // 
            this.orderID.DataPropertyName = "orderno";
            this.orderID.HeaderText = "";
            this.orderID.Name = "orderID";
            this.orderID.ReadOnly = true;
            // 
            // createtime
            // 
            this.createtime.DataPropertyName = "createtime";
            this.createtime.HeaderText = "";
            this.createtime.Name = "createtime";
            this.createtime.ReadOnly = true;
            this.createtime.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // status
            // 
            this.status.DataPropertyName = "state";
            this.status.HeaderText = "";
            this.status.Name = "status";
            this.status.ReadOnly = true;
            this.status.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // OPay
            // 
            this.OPay.DataPropertyName = "priceall";
            this.OPay.HeaderText = "";
            this.OPay.Name = "OPay";
            this.OPay.ReadOnly = true;
            this.OPay.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.OPay.Width = 80;
            // 
            // fltNum
            // 
            this.fltNum.DataPropertyName = "flightno";
            this.fltNum.HeaderText = "";
            this.fltNum.Name = "fltNum";
            this.fltNum.ReadOnly = true;
            this.fltNum.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dest
            // 
            this.dest.DataPropertyName = "airline";
            this.dest.HeaderText = "";
            this.dest.Name = "dest";
            this.dest.ReadOnly = true;
            this.dest.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // startTime
            // 
            this.startTime.DataPropertyName = "flightdate";
            this.startTime.HeaderText = "";
            this.startTime.Name = "startTime";
            this.startTime.ReadOnly = true;
            this.startTime.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // psgname
            // 
            this.psgname.DataPropertyName = "psgname";
            this.psgname.HeaderText = "";
            this.psgname.Name = "psgname";
            this.psgname.ReadOnly = true;
            // 
            // labOrder1
            // 
            this.labOrder1.AutoSize = true;
            this.labOrder1.BackColor = System.Drawing.Color.Transparent;
            this.labOrder1.Location = new System.Drawing.Point(57, 56);
            this.labOrder1.Name = "labOrder1";
            this.labOrder1.Size = new System.Drawing.Size(53, 12);
            this.labOrder1.TabIndex = 95;
            this.labOrder1.Text = "";
            // 
            // endDateTimePicker2
            // 
            this.endDateTimePicker2.CalendarTitleBackColor = System.Drawing.Color.FromArgb(117, 214, 249);
            this.endDateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.endDateTimePicker2.Location = new System.Drawing.Point(513, 15);
            this.endDateTimePicker2.Name = "endDateTimePicker2";
            this.endDateTimePicker2.Size = new System.Drawing.Size(88, 21);
            this.endDateTimePicker2.TabIndex = 94;
            // 
            // startDateTimePicker1
            // 
            this.startDateTimePicker1.CalendarTitleBackColor = System.Drawing.Color.FromArgb(117, 214, 249);
            this.startDateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.startDateTimePicker1.Location = new System.Drawing.Point(403, 16);
            this.startDateTimePicker1.Name = "startDateTimePicker1";
            this.startDateTimePicker1.Size = new System.Drawing.Size(88, 21);
            this.startDateTimePicker1.TabIndex = 93;
            // 
            // StateComboBox1One
            // 
            this.StateComboBox1One.FormattingEnabled = true;
            this.StateComboBox1One.Items.AddRange(new object[] {
            "",
            "出票失败",
            "",
            "",
            "",
            "",
            "",
            ""});
            this.StateComboBox1One.Location = new System.Drawing.Point(116, 18);
            this.StateComboBox1One.Name = "StateComboBox1One";
            this.StateComboBox1One.Size = new System.Drawing.Size(195, 20);
            this.StateComboBox1One.TabIndex = 92;
            this.StateComboBox1One.Text = "";
            // 
            // labelControl2
            // 
            this.labelControl2.AutoSize = true;
            this.labelControl2.BackColor = System.Drawing.Color.Transparent;
            this.labelControl2.Location = new System.Drawing.Point(334, 22);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(65, 12);
            this.labelControl2.TabIndex = 90;
            this.labelControl2.Text = "";
            // 
            // labelControl3
            // 
            this.labelControl3.AutoSize = true;
            this.labelControl3.BackColor = System.Drawing.Color.Transparent;
            this.labelControl3.Location = new System.Drawing.Point(45, 22);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(65, 12);
            this.labelControl3.TabIndex = 89;
            this.labelControl3.Text = "";
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Font = new System.Drawing.Font("", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMsg.ForeColor = System.Drawing.Color.Red;
            this.lblMsg.Location = new System.Drawing.Point(451, 109);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(147, 14);
            this.lblMsg.TabIndex = 183;
            this.lblMsg.Text = PubMethod.InThreadWaitMsg;
            // 
            // txtPhone
            // 
            this.txtPhone.BorderColor = System.Drawing.Color.FromArgb(146, 176, 214);
            this.txtPhone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPhone.Enabled = false;
            this.txtPhone.HotColor = System.Drawing.Color.FromArgb(22, 112, 235);
            this.txtPhone.Location = new System.Drawing.Point(116, 85);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(195, 21);
            this.txtPhone.TabIndex = 182;
            // 
            // txttktno
            // 
            this.txttktno.BorderColor = System.Drawing.Color.FromArgb(146, 176, 214);
            this.txttktno.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txttktno.HotColor = System.Drawing.Color.FromArgb(22, 112, 235);
            this.txttktno.Location = new System.Drawing.Point(403, 52);
            this.txttktno.Name = "txttktno";
            this.txttktno.Size = new System.Drawing.Size(195, 21);
            this.txttktno.TabIndex = 180;
            // 
            // gradientLine1
            // 
            this.gradientLine1.BackColor = System.Drawing.Color.Transparent;
            this.gradientLine1.GradientWidth = 10;
            this.gradientLine1.LineWidth = 1;
            this.gradientLine1.Location = new System.Drawing.Point(5, 537);
            this.gradientLine1.Name = "gradientLine1";
            this.gradientLine1.Size = new System.Drawing.Size(737, 14);
            this.gradientLine1.TabIndex = 114;
            this.gradientLine1.Vertical = false;
            // 
            // tbOrder
            // 
            this.tbOrder.BorderColor = System.Drawing.Color.FromArgb(146, 176, 214);
            this.tbOrder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbOrder.HotColor = System.Drawing.Color.FromArgb(22, 112, 235);
            this.tbOrder.Location = new System.Drawing.Point(116, 52);
            this.tbOrder.Name = "tbOrder";
            this.tbOrder.Size = new System.Drawing.Size(195, 21);
            this.tbOrder.TabIndex = 110;
            // 
            // niceLine2
            // 
            this.niceLine2.BackColor = System.Drawing.Color.Transparent;
            this.niceLine2.Caption = "";
            this.niceLine2.Location = new System.Drawing.Point(21, 463);
            this.niceLine2.Name = "niceLine2";
            this.niceLine2.Size = new System.Drawing.Size(723, 16);
            this.niceLine2.TabIndex = 105;
            // 
            // niceLine1
            // 
            this.niceLine1.BackColor = System.Drawing.Color.Transparent;
            this.niceLine1.Caption = "";
            this.niceLine1.Location = new System.Drawing.Point(21, 129);
            this.niceLine1.Name = "niceLine1";
            this.niceLine1.Size = new System.Drawing.Size(723, 16);
            this.niceLine1.TabIndex = 103;
            // 
            // FrmOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(756, 592);
            this.Controls.Add(this.panel1);
            this.Icon = global::GARVENEX.Properties.Resources.garvenex16;
            this.MaximizeBox = false;
            this.Name = "FrmOrder";
            this.Text = "";
            this.Load += new System.EventHandler(this.FrmOrder_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label TipLabel6;
        private System.Windows.Forms.Button btnOpenWeb;
        private System.Windows.Forms.Button btnwebOrderInfo;
        /// <summary>
        /// Enabled only by dataGridView2_CellClick, when the clicked row's state allows payment for
        /// CZ or CA.
        /// </summary>
        private System.Windows.Forms.Button btnOrderPay;
        private System.Windows.Forms.Button btnQuit;
        private GARVENEX.AirLineB2B.Controls.GradientLine gradientLine1;
        private System.Windows.Forms.Label lbCurrentB2BUser;
        private System.Windows.Forms.Button btnSearch;
        private GARVENEX.AirLineB2B.Controls.TextBoxExpan tbOrder;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.PictureBox pictureBox1;
        private GARVENEX.AirLineB2B.Controls.NiceLine niceLine2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private GARVENEX.AirLineB2B.Controls.NiceLine niceLine1;
        private System.Windows.Forms.Label labelPage;
        private System.Windows.Forms.Label labTotal;
        /// <summary>
        /// Read-only and single-select, so one click maps to exactly one SearchItem.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.Label labOrder1;
        private System.Windows.Forms.DateTimePicker endDateTimePicker2;
        private System.Windows.Forms.DateTimePicker startDateTimePicker1;
        /// <summary>
        /// Its designer items are followed by the DataSource bound in InitST, whose comboxVlaue
        /// becomes the searched state.
        /// </summary>
        private System.Windows.Forms.ComboBox StateComboBox1One;
        private System.Windows.Forms.Label labelControl2;
        private System.Windows.Forms.Label labelControl3;
        private GARVENEX.AirLineB2B.Controls.TextBoxExpan txttktno;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderID;
        private System.Windows.Forms.DataGridViewTextBoxColumn createtime;
        private System.Windows.Forms.DataGridViewTextBoxColumn status;
        private System.Windows.Forms.DataGridViewTextBoxColumn OPay;
        private System.Windows.Forms.DataGridViewTextBoxColumn fltNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn dest;
        private System.Windows.Forms.DataGridViewTextBoxColumn startTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn psgname;
        /// <summary>
        /// Enabled only for CZ. Its text is sent as the phone criterion, but only the CA query uses
        /// it.
        /// </summary>
        private GARVENEX.AirLineB2B.Controls.TextBoxExpan txtPhone;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblMsg;
    }
}
