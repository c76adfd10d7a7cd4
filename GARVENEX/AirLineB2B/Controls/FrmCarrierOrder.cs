/*
 * Drives an order-query window for airline business sites: staff choose a carrier, the form finds
 * a matching enabled account, logs in through a carrier session object, and fetches one page of
 * orders on a background worker. Two BackgroundWorkers run in a fixed order, login first and then
 * the query, and both feed the same fields (icurrentCarrier, searchObj, page, count, pages, dt).
 * Clicking a row copies its key values into fields and enables only the actions the carrier's
 * rules allow for that status. Each action button wraps those values and the account into a
 * PNRQueueInfo and hands it to PNRProcessor.RunPNR; opening the site, listing ticket numbers and
 * Excel export work from the same selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using GARVENEX.CommonObject;
using GARVENEX.GARVENEXSetting.DB;
using GARVENEX.CarrierClass;
using GARVENEX.AirLineB2B.OP;
using System.Threading;
using System.Text.RegularExpressions;
using GARVENEX.CommonObject.Control;
using GARVENEX.CommonFunction;
using Newtonsoft.Json.Linq;
using Common.Helpers;
using Carrier.Base;
using System.Globalization;
using System.Runtime.InteropServices;

namespace GARVENEX.AirLineB2B.Controls
{
    /// <summary>
    /// One shared window per process, reached through Instance. It holds the logged-in carrier
    /// session and the currently selected order between button clicks.
    /// </summary>
    public class FrmCarrierOrder : Form
    {
        #region 单例
        /// <summary>
        /// Cached window; replaced when the previous one has been closed and disposed.
        /// </summary>
        private static FrmCarrierOrder _instance = null;
        /// <summary>
        /// Guards creation in Instance so two threads cannot each build a window.
        /// </summary>
        private static object objLock = new object();
        /// <summary>
        /// Returns the live window, creating a new one on first use or after the old one was
        /// disposed.
        /// </summary>
        public static FrmCarrierOrder Instance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // First check without the lock keeps the common path (window already alive) free
                // of locking.
                if (_instance == null || _instance.IsDisposed)
                {
                    lock (objLock)
                    {
                        // Second check inside the lock: another thread may have created the window
                        // while this one waited.
                        if (_instance == null || _instance.IsDisposed)
                        {
                            _instance = new FrmCarrierOrder();
                        }
                    }
                }
                return _instance;
            }
        }
        #endregion

        /// <summary>
        /// Windows internet cookie API. Cookies set here go into the store shared by the WebBrowser
        /// control, so the page opened in btnOpenWeb_Click sends the carrier session cookies.
        /// </summary>
        [DllImport("wininet.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool InternetSetCookie(string lpszUrlName, string lbszCookieName, string lpszCookieData);
        /// <summary>
        /// Current result page, 1-based. Reset to 1 by a new search or a carrier change, moved by
        /// the paging buttons, and read by the query worker.
        /// </summary>
        int page;
        /// <summary>
        /// Total order count, an out value of AirQueryOrders, shown in labTotal.
        /// </summary>
        int count;
        /// <summary>
        /// Total page count, an out value of AirQueryOrders; it decides whether the Next button is
        /// enabled.
        /// </summary>
        int pages;
        /// <summary>
        /// Last query result, written by the query worker and bound to the grid when the worker
        /// completes; null means the query failed.
        /// </summary>
        DataTable dt = null;
        /// <summary>
        /// Order number of the selected row. An empty value makes every action button refuse to
        /// run.
        /// </summary>
        string book_no = string.Empty;
        /// <summary>
        /// PNR of the selected row. The MU pay path overwrites it with the PNR the site returns.
        /// </summary>
        string pnr = string.Empty;
        /// <summary>
        /// Amount of the selected row. Pay overwrites it for 3U, MF and MU with the amount read
        /// from the site, and ticket issue sends whatever value is current.
        /// </summary>
        string pay = string.Empty;
        string strStatic = string.Empty;
        string refundState = string.Empty;
        /// <summary>
        /// Per-row PostData column, passed to AirOrderHtml and to the View action.
        /// </summary>
        string postdata = string.Empty;
        /// <summary>
        /// Search criteria of the last search. Paging reuses it, and the query worker replaces it
        /// with the object it was given.
        /// </summary>
        SearchObj searchObj;
        /// <summary>
        /// Logged-in carrier session. Null means the next search must pick an account and log in
        /// first; a carrier change resets it.
        /// </summary>
        ICarrier icurrentCarrier = null;
        /// <summary>
        /// Carrier settings sent to the login: code, account credentials and the group flag.
        /// CellClick also asks it which actions a status supports.
        /// </summary>
        CarrierInfo currentCarrier = new CarrierInfo();
        /// <summary>
        /// Account chosen for the current carrier; its carrier, user, password and vipcode are
        /// copied into every queued action.
        /// </summary>
        CarrierUsers currentCarrierUser = new CarrierUsers();
        /// <summary>
        /// Runs AirQueryOrders off the UI thread.
        /// </summary>
        System.ComponentModel.BackgroundWorker bWorker;
        /// <summary>
        /// Checks the login status and shows the login dialog when needed, then starts bWorker when
        /// it completes.
        /// </summary>
        System.ComponentModel.BackgroundWorker bWorker_CarrierLogin;
        private bool initSearch = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelPage;
        private System.Windows.Forms.Label labTotal;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.ComboBox AirComboBox1One;
        private System.Windows.Forms.Label labBankNO;
        private System.Windows.Forms.Label labOrder1;
        private System.Windows.Forms.DateTimePicker endDateTimePicker2;
        private System.Windows.Forms.DateTimePicker startDateTimePicker1;
        private System.Windows.Forms.ComboBox StateComboBox1One;
        private System.Windows.Forms.Label labelControl1;
        private System.Windows.Forms.Label labelControl2;
        private System.Windows.Forms.Label labelControl3;
        private System.Windows.Forms.Label labelControl4;
        private System.Windows.Forms.PictureBox pictureBox1;
        private NiceLine niceLine2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private NiceLine niceLine1;
        private TextBoxExpan tbBankNO;
        private TextBoxExpan tbOrder;
        private TextBoxExpan tbPNR;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Label lbCurrentB2BUser;
        private System.Windows.Forms.Button btnQuit;
        private GradientLine gradientLine1;
        private System.Windows.Forms.Button btnOpenWeb;
        private System.Windows.Forms.Button btnErrorRefund;
        private System.Windows.Forms.Button btnShengCang;
        private System.Windows.Forms.Button btnOrderResume;
        private System.Windows.Forms.Button btnOrderSuspend;
        private System.Windows.Forms.Button btnwebOrderInfo;
        private System.Windows.Forms.Button btnRefundTicket;
        private System.Windows.Forms.Button btnTktOut;
        private System.Windows.Forms.Button btnOrderCancel;
        private System.Windows.Forms.Button btnOrderPay;
        private System.Windows.Forms.Label TipLabel6;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnOrderCreate;
        private System.Windows.Forms.Button btnRefundState;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderID;
        private System.Windows.Forms.DataGridViewTextBoxColumn OrdersPnr;
        private System.Windows.Forms.DataGridViewTextBoxColumn orderTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn status;
        private System.Windows.Forms.DataGridViewTextBoxColumn OPay;
        private System.Windows.Forms.DataGridViewTextBoxColumn payPeople;
        private System.Windows.Forms.DataGridViewTextBoxColumn bankOrderNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn agentID;
        private System.Windows.Forms.DataGridViewTextBoxColumn humanCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn agentFee;
        private System.Windows.Forms.DataGridViewTextBoxColumn allPay;
        private System.Windows.Forms.DataGridViewTextBoxColumn tax;
        private System.Windows.Forms.DataGridViewTextBoxColumn fltNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn from;
        private System.Windows.Forms.DataGridViewTextBoxColumn dest;
        private System.Windows.Forms.DataGridViewTextBoxColumn startTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn refundstatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn refundMoney;
        private System.Windows.Forms.Button btnQueryTicketNo;
        private System.Windows.Forms.ComboBox cbbIsInter;

        /// <summary>
        /// Sets every field to its starting state before the designer builds the controls, then
        /// wires both workers. Grid columns come only from the designer because automatic column
        /// generation is turned off.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FrmCarrierOrder()
        {
            page = 1;
            count = 0;
            pages = 0;
            dt = null;
            book_no = string.Empty;
            pnr = string.Empty;
            pay = string.Empty;
            strStatic = string.Empty;
            refundState = string.Empty;
            postdata = string.Empty;
            searchObj = new SearchObj();
            icurrentCarrier = null;
            currentCarrier = new CarrierInfo();
            currentCarrierUser = new CarrierUsers();
            bWorker = new System.ComponentModel.BackgroundWorker();
            bWorker_CarrierLogin = new System.ComponentModel.BackgroundWorker();
            initSearch = false;
            InitializeComponent();
            // With automatic columns off, binding a DataTable shows only the designer columns,
            // matched by DataPropertyName; any other table column (such as PostData) stays hidden
            // but can still be read.
            dataGridView2.AutoGenerateColumns = false;
            bWorker.DoWork += new DoWorkEventHandler(bWorker_DoWork);
            bWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bWorker_RunWorkerCompleted);
            bWorker_CarrierLogin.DoWork += new DoWorkEventHandler(bWorker_CarrierLogin_DoWork);
            bWorker_CarrierLogin.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bWorker_CarrierLogin_RunWorkerCompleted);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void bWorker_CarrierLogin_DoWork(object sender, DoWorkEventArgs e)
        {
            // Asks for an existing session for the chosen carrier first, so the login dialog
            // appears only when there is none or it has logged out.
            icurrentCarrier = GarvenexOP.getICarrier(currentCarrier);
            if (icurrentCarrier == null || !icurrentCarrier.GetLoginStatus())
            {
                try
                {
                    // The dialog gets the carrier settings, including the credentials filled in by
                    // search(); on OK its session replaces icurrentCarrier.
                    FrmCarrierLogin l = new FrmCarrierLogin();
                    l.carrierInfo = currentCarrier;
                    if (l.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        icurrentCarrier = l.ic;
                    }
                    else
                    {
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // A login failure is only reported here. icurrentCarrier stays null or logged
                    // out, and the completed handler then re-enables the search controls.
                    MyMessageBox.Show("登录使用航空公司带的登陆页面出错:" + ex.Message);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void bWorker_CarrierLogin_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Checks the session again after the worker finishes, because a cancelled or failed
            // login also ends here.
            if (icurrentCarrier == null || !icurrentCarrier.GetLoginStatus())
            {
                // Closes the wait form opened by search() and gives back the buttons that search()
                // disabled before the login started.
                InfoCache.Cache.closeWaitFormItem.Change();
                btnNext.Enabled = true;
                btnPrev.Enabled = true;
                btnSearch.Enabled = true;
                MyMessageBox.Show("未登录/BBT登录成功,请先手工登录后再查询!");
            }
            else
            {
                // On a good login it goes straight on to the query with the criteria already in
                // searchObj. The IsBusy check keeps a running query from being started twice.
                if (!bWorker.IsBusy)
                {
                    ProgressForm.OpenWaitFormOperate("内容加载中", "正在查询发码数据...");
                    btnNext.Enabled = false;
                    btnPrev.Enabled = false;
                    btnSearch.Enabled = false;
                    bWorker.RunWorkerAsync(searchObj);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void bWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Cleared first so a failed call leaves null, which the completed handler reads as a
            // failed query.
            dt = null;
            searchObj = (SearchObj)e.Argument;
            try
            {
                // Uses the page field as it stood when the worker started; count and pages come
                // back as out values and are read later on the UI thread.
                dt = icurrentCarrier.AirQueryOrders(searchObj.state, searchObj.pnr, searchObj.from, searchObj.end, searchObj.orderno, searchObj.bankno, page, out count, out pages);
            }
            catch (Exception)
            {
                // Every exception becomes a null result. The error text is dropped, and the user
                // sees only the generic login message.
                dt = null;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void bWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            InfoCache.Cache.closeWaitFormItem.Change();
            btnSearch.Enabled = true;
            // Paging example: with pages 3 and page 2, Next is on (3 > 2) and Prev is on (2 > 1).
            // On page 1 of 1 both are off.
            if (dt != null)
            {
                this.dataGridView2.DataSource = dt;
                if (pages > page)
                {
                    btnNext.Enabled = true;
                }
                else
                {
                    btnNext.Enabled = false;
                }
                if (page > 1)
                {
                    btnPrev.Enabled = true;
                }
                else
                {
                    btnPrev.Enabled = false;
                }
                // Builds both labels from the out values, e.g. count 45 and pages 3 on page 2 give
                // totals of 45 rows and 3 pages, page 2.
                labTotal.Text = "共计 " + count.ToString() + " 条数据 ";
                labelPage.Text = "共计 " + pages.ToString() + " 页/第 " + page.ToString() + "  页  ";
                // Selects the first row by calling the click handler directly, so the action
                // buttons and selection fields match the new page without a user click.
                if (dt.Rows.Count > 0)
                {
                    dataGridView2_CellClick(this.dataGridView2, new DataGridViewCellEventArgs(0, 0));
                }
            }
            else
            {
                // Clears the selection label. The earlier book_no and pnr fields are kept, so
                // actions still point at the order selected before.
                this.TipLabel6.Text = "";
                MyMessageBox.Show("该航空公司或网站登录不成功,请确认是否登陆在查询网上!");
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AirComboBox1One_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A local CarrierInfo only for looking up the status list. The shared currentCarrier
            // field is not changed here.
            CarrierInfo currentCarrier = new CarrierInfo();
            currentCarrier.carrierCode = AirComboBox1One.SelectedValue.ToString();
            // Keeps the current status list when the carrier returns none.
            List<OrderStatusInfo> lc = currentCarrier.getStateList();
            if (lc != null)
            {
                this.StateComboBox1One.DataSource = lc;
                this.StateComboBox1One.DisplayMember = "text";
                this.StateComboBox1One.ValueMember = "value";
            }
            // Dropping the session makes the next search choose an account and log in again for
            // the new carrier.
            icurrentCarrier = null;
            lbCurrentB2BUser.Text = "";
            page = 1;
            count = 0;
            pages = 0;
            // The payment-channel carrier groups from SystemSettings search by PNR (and, for
            // yeePay, order number) only, so date, status and bank fields are disabled and the web
            // buttons are off. Unlisted carriers get every field. Only 1Y turns the PNR box off.
            this.tbPNR.Enabled = true;
            if (SystemSettings.yeePaySupportCarrier.Contains(currentCarrier.carrierCode.ToUpper()))
            {
                this.startDateTimePicker1.Enabled = false;
                this.endDateTimePicker2.Enabled = false;
                this.StateComboBox1One.Enabled = false;
                this.tbOrder.Enabled = true;
                this.tbBankNO.Enabled = false;
                this.btnwebOrderInfo.Enabled = false;
                this.btnOpenWeb.Enabled = false;
            }
            else if (SystemSettings.easyPaySupportCarrier.Contains(currentCarrier.carrierCode.ToUpper()))
            {
                this.startDateTimePicker1.Enabled = false;
                this.endDateTimePicker2.Enabled = false;
                this.StateComboBox1One.Enabled = false;
                this.tbOrder.Enabled = false;
                this.tbBankNO.Enabled = false;
                this.btnwebOrderInfo.Enabled = false;
                this.btnOpenWeb.Enabled = false;
            }
            else if (SystemSettings.chinaPNRSupportCarrier.Contains(currentCarrier.carrierCode.ToUpper()))
            {
                this.startDateTimePicker1.Enabled = false;
                this.endDateTimePicker2.Enabled = false;
                this.StateComboBox1One.Enabled = false;
                this.tbOrder.Enabled = false;
                this.tbBankNO.Enabled = false;
                this.btnwebOrderInfo.Enabled = false;
                this.btnOpenWeb.Enabled = false;
            }
            else if ("1Y".Equals(currentCarrier.carrierCode.ToUpper()))
            {
                this.startDateTimePicker1.Enabled = false;
                this.endDateTimePicker2.Enabled = false;
                this.StateComboBox1One.Enabled = false;
                this.tbBankNO.Enabled = false;
                this.tbPNR.Enabled = false;
                this.btnOpenWeb.Enabled = false;
                this.btnwebOrderInfo.Enabled = false;
            }
            else
            {
                this.startDateTimePicker1.Enabled = true;
                this.endDateTimePicker2.Enabled = true;
                this.StateComboBox1One.Enabled = true;
                this.tbOrder.Enabled = true;
                this.tbBankNO.Enabled = true;
                this.btnwebOrderInfo.Enabled = true;
                this.btnOpenWeb.Enabled = true;
            }
            // Paging stays off until a query for the new carrier returns page counts.
            btnNext.Enabled = false;
            btnPrev.Enabled = false;
            // Only NP shows the international/domestic picker; search() puts its value in front of
            // the status.
            if (currentCarrier.carrierCode.Equals("NP", StringComparison.OrdinalIgnoreCase))
            {
                cbbIsInter.Visible = true;
            }
            else
            {
                cbbIsInter.Visible = false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitCarrier()
        {
            // Setting DisplayMember and ValueMember before DataSource means SelectedValue already
            // returns comboxVlaue when the selection-change handler runs for index 0.
            List<ComboxItem> data = GarvenexOP.InitCarrierData();
            this.AirComboBox1One.DisplayMember = "comboxText";
            this.AirComboBox1One.ValueMember = "comboxVlaue";
            this.AirComboBox1One.DataSource = data;
            this.AirComboBox1One.SelectedIndex = 0;
            List<ComboxItem> dtItem = new List<ComboxItem>();
            ComboxItem item = new ComboxItem();
            // Values "1" (international) and "0" (domestic) are the prefix search() adds to the NP
            // status, e.g. "1#" followed by the status value.
            item.comboxText = "国际";
            item.comboxVlaue = "1";
            dtItem.Add(item);
            ComboxItem item2 = new ComboxItem();
            item2.comboxText = "国内";
            item2.comboxVlaue = "0";
            dtItem.Add(item2);
            this.cbbIsInter.DisplayMember = "comboxText";
            this.cbbIsInter.ValueMember = "comboxVlaue";
            this.cbbIsInter.DataSource = dtItem;
            this.cbbIsInter.SelectedIndex = 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FrmCarrierOrder_Load(object sender, EventArgs e)
        {
            InitCarrier();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // A new search always starts at page 1; paging keeps the page and changes it by one.
            page = 1;

            initSearch = true;
            search();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
       
        void showprocess()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void search()
        {
            // Runs only on the UI thread because it reads controls and opens dialogs; from any
            // other thread it queues itself with BeginInvoke and returns.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new SearchHandler(search));
                return;
            }
            string carrierCode = "";
            // A null SelectedValue throws here, leaves carrierCode empty, and the check below then
            // shows the "choose an airline" message.
            try
            {
                carrierCode = AirComboBox1One.SelectedValue.ToString().Trim();
            }
            catch
            {
            }
            if (carrierCode == "" || carrierCode.ToUpper() == "ALL")
            {
                MyMessageBox.Show("请选择航空公司！");
                return;
            }
            string pnr = tbPNR.Text.Trim();
            string orderno = tbOrder.Text.Trim();
            // The payment-channel carriers need the PNR (yeePay also the order number); these
            // fields match how the carrier change enabled the inputs.
            if (SystemSettings.easyPaySupportCarrier.Contains(carrierCode.ToUpper()) || SystemSettings.chinaPNRSupportCarrier.Contains(carrierCode.ToUpper()))
            {
                if (string.IsNullOrEmpty(pnr))
                {
                    MyMessageBox.Show("查询此政策的供应商订单时，PNR不能为空！");
                    return;
                }
            }
            if (SystemSettings.yeePaySupportCarrier.Contains(carrierCode.ToUpper()))
            {
                if (string.IsNullOrEmpty(pnr) || string.IsNullOrEmpty(orderno))
                {
                    MyMessageBox.Show("查询此政策的供应商订单时，PNR、订单号都不能为空！");
                    return;
                }
            }
            // Reads the status value from the bound OrderStatusInfo list. The NP prefix is added
            // further down once the account is known.
            string state = StateComboBox1One.SelectedValue.ToString();
            string orderno1 = tbOrder.Text.Trim();
            string bankno1 = tbBankNO.Text.Trim();
            string fromTime = startDateTimePicker1.Value.ToString("yyyy-MM-dd");
            string endTime = endDateTimePicker2.Value.ToString("yyyy-MM-dd");

            searchObj.bankno = bankno1;
            searchObj.end = endTime;
            searchObj.from = fromTime;
            searchObj.orderno = orderno1;
            searchObj.pnr = pnr;
            searchObj.state = state;

            // Chooses an account only when no session exists; while a session is kept, the earlier
            // currentCarrierUser is used again.
            if (icurrentCarrier == null)
            {
                List<CarrierUsers> lcu = new List<CarrierUsers>();
                foreach (CarrierUsers cu in InfoCache.CarrierUserDic.Values)
                {
                    // Some selectable codes use accounts stored under another carrier code: BBT
                    // uses CZ, NP uses MF, MU uses LD, MF uses xm and jr uses AQ. Every other code
                    // matches its own code. Only accounts with inuse equal to 1 are counted.
                    if (carrierCode == "BBT")
                    {
                        if (cu.carrier == "CZ" && cu.inuse == 1)
                        {
                            // Copies only the login fields into a new CarrierUsers instead of
                            // keeping the cached entry.
                            CarrierUsers curct = new CarrierUsers();

                            curct.b2buser = cu.b2buser;
                            curct.b2bpwd = cu.b2bpwd;
                            curct.carrier = cu.carrier;
                            curct.vipcode = cu.vipcode;
                            curct.ext2 = cu.ext2;
                            lcu.Add(curct);
                        }
                    }
                    else if (carrierCode == "NP")
                    {
                        if (cu.carrier == "MF" && cu.inuse == 1)
                        {
                            CarrierUsers curct = new CarrierUsers();
                            curct.b2buser = cu.b2buser;
                            curct.b2bpwd = cu.b2bpwd;
                            curct.carrier = cu.carrier;
                            curct.vipcode = cu.vipcode;
                            curct.ext2 = cu.ext2;
                            lcu.Add(curct);
                        }
                    }
                    else if (carrierCode == "MU")
                    {
                        if (cu.carrier == "MU" && cu.inuse == 1)
                        {
                            CarrierUsers curct = new CarrierUsers();
                            curct.b2buser = cu.b2buser;
                            curct.b2bpwd = cu.b2bpwd;
                            curct.carrier = cu.carrier;
                            curct.vipcode = cu.vipcode;
                            curct.ext2 = cu.ext2;
                            lcu.Add(curct);
                        }
                    }
                    else if (carrierCode == "MF")
                    {
                        if (cu.carrier == "xm" && cu.inuse == 1)
                        {
                            CarrierUsers curct = new CarrierUsers();
                            curct.b2buser = cu.b2buser;
                            curct.b2bpwd = cu.b2bpwd;
                            curct.carrier = cu.carrier;
                            curct.vipcode = cu.vipcode;
                            curct.ext2 = cu.ext2;
                            lcu.Add(curct);
                        }
                    }
                    else if (carrierCode == "jr")
                    {
                        if (cu.carrier == "AQ" && cu.inuse == 1)
                        {
                            CarrierUsers curct = new CarrierUsers();
                            curct.b2buser = cu.b2buser;
                            curct.b2bpwd = cu.b2bpwd;
                            curct.carrier = cu.carrier;
                            curct.vipcode = cu.vipcode;
                            curct.ext2 = cu.ext2;
                            lcu.Add(curct);
                        }
                    }
                    else if (cu.carrier == carrierCode && cu.inuse == 1)
                    {
                        CarrierUsers curct = new CarrierUsers();
                        curct.b2buser = cu.b2buser;
                        curct.b2bpwd = cu.b2bpwd;
                        curct.carrier = cu.carrier;
                        curct.vipcode = cu.vipcode;
                        curct.ext2 = cu.ext2;
                        lcu.Add(curct);
                    }
                }
                // No matching enabled account stops the search. One account is used directly;
                // several open a picker, and cancelling it stops the search.
                if (lcu == null || lcu.Count == 0)
                {
                    MyMessageBox.Show("没有找到" + carrierCode + "航空公司的登录信息,请排查是否开启了该航空公司的相应账户！");
                    return;
                }
                else if (lcu.Count == 1)
                {
                    currentCarrierUser = lcu[0];
                }
                else if (lcu.Count > 1)
                {
                    FrmSelectCarrierUser fscu = new FrmSelectCarrierUser();
                    fscu.lcu = lcu;
                    fscu.pnr = "";
                    DialogResult dr = fscu.ShowDialog();
                    if (dr == System.Windows.Forms.DialogResult.OK)
                    {
                        currentCarrierUser = fscu.SelectedCarrierUser;
                    }
                    else
                    {
                        MyMessageBox.Show("您未选择登录账号,请先选择要使用的查询账户!");
                        return;
                    }
                }
            }
            if (currentCarrierUser != null)
            {
                lbCurrentB2BUser.Text = currentCarrierUser.b2buser;
                // BBT logs in with the CZ code after the account is chosen, so the session and
                // later group checks see CZ.
                if (carrierCode == "BBT") carrierCode = "CZ";
                if (carrierCode == "NP")
                {
                    currentCarrier.isgroup = true;
                    // Example: with the picker on "1" and status "X", the query gets "1#X".
                    // searchObj.state is rebuilt from the combo box on every search, so the prefix
                    // is added only once.
                    searchObj.state = cbbIsInter.SelectedValue.ToString() + "#" + searchObj.state;
                }
                else
                {
                    currentCarrier.isgroup = false;
                }
                // Loads the chosen credentials into the shared carrier settings, which the login
                // worker passes to getICarrier or the login dialog.
                currentCarrier.b2bUserName = currentCarrierUser.b2buser;
                currentCarrier.b2bUserPass = currentCarrierUser.b2bpwd;
                currentCarrier.carrierCode = carrierCode;
                if (icurrentCarrier == null)
                {
                    //登陆
                    if (!bWorker_CarrierLogin.IsBusy)
                    {
                        // Without a session, the login worker runs first and starts the query
                        // itself when it completes. The search and paging buttons stay disabled
                        // until one of the completed handlers turns them back on.
                        ProgressForm.OpenWaitFormOperate("内容加载中", "正在登录" + lbCurrentB2BUser.Text);
                        btnNext.Enabled = false;
                        btnPrev.Enabled = false;
                        btnSearch.Enabled = false;
                        bWorker_CarrierLogin.RunWorkerAsync(searchObj);
                    }
                }
                else
                {
                    // With a session, the query runs at once. A click while a query is running
                    // does nothing, and the wait form stays as it is.
                    if (!bWorker.IsBusy)
                    {
                        ProgressForm.OpenWaitFormOperate("内容加载中", "正在查询发码数据...");
                        btnNext.Enabled = false;
                        btnPrev.Enabled = false;
                        btnSearch.Enabled = false;
                        bWorker.RunWorkerAsync(searchObj);
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnPrev_Click(object sender, EventArgs e)
        {
            initSearch = false;
            // Only reachable while Prev is enabled, which needs page > 1, so the page stays at 1
            // or above.
            page--;
            search();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnNext_Click(object sender, EventArgs e)
        {
            initSearch = false;
            // Only reachable while Next is enabled, which needs pages > page.
            page++;
            search();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnQuit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        STATUS GetStatus(string str)
        {
            switch (str)
            {
                case "等待支付":
                    return STATUS.WAIT_PAY;
                case "WaitToPay":
                    return STATUS.WAIT_PAY;
                case "WaitToIssue":
                    return STATUS.WAIT_TKT;
                case "待出票":
                    return STATUS.WAIT_TKT;
                case "已支付待出票":
                    return STATUS.WAIT_TKT;
                case "本地出票成功":
                    return STATUS.TKT_OK;
                case "已出票":
                    return STATUS.TKT_OK;
                case "申请退款":
                    return STATUS.REFUND;
                case "赎回失败":
                    return STATUS.SUBMIT_OUT;
                case "旅途中":
                    return STATUS.WAIT_OUT;
                case "已失效":
                    return STATUS.INVALID;
                case "已暂停":
                    return STATUS.SUSPEND;
                case "待支付":
                    return STATUS.WAIT_PAY;
                case "未付款":
                    return STATUS.WAIT_PAY;
                case "取消出票成功":
                    return STATUS.SUBMIT_OUT;
                case "取消订单成功":
                    return STATUS.SUBMIT_OUT;
                case "出票成功":
                    return STATUS.TKT_OK;
                case "已出票、待审核":
                    return STATUS.TKT_OK;
                case "领取票号成功,待支付":
                    return STATUS.WAIT_PAY;
                case "shengcang":
                    return STATUS.WAIT_PAY;
                case "领取票号":
                    return STATUS.WAIT_TKT;
                case "撤销订单成功":
                    return STATUS.SUBMIT_OUT;
                case "撤销订单":
                    return STATUS.SUBMIT_OUT;
                case "撤销出票成功":
                    return STATUS.WAIT_PAY;
                case "撤销支付成功":
                    return STATUS.WAIT_OUT;
                case "订单审核中":
                    return STATUS.ORDER_Approval;
                case "生成订单成功":
                    return STATUS.WAIT_PAY;
                case "付款成功":
                    return STATUS.WAIT_TKT;
                case "出票完成":
                    return STATUS.TKT_OK;
                case "未核实":
                    return STATUS.WAIT_PAY;
                case "待下发":
                    return STATUS.WAIT_PAY;
            }
            return STATUS.ALL;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void dataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have RowIndex -1 and are ignored.
            if (e.RowIndex < 0) return;
            // Reads through DefaultView so a grid sorted by a column click still points at the row
            // the user sees. The table must have orderID, ordersPNR, OPay, status, refundstatus
            // and PostData columns, or the lookups throw.
            DataTable dt = (DataTable)this.dataGridView2.DataSource;
            this.book_no = dt.DefaultView[e.RowIndex]["orderID"].ToString();
            this.pnr = dt.DefaultView[e.RowIndex]["ordersPNR"].ToString();
            this.pay = dt.DefaultView[e.RowIndex]["OPay"].ToString();
            this.strStatic = dt.DefaultView[e.RowIndex]["status"].ToString();
            this.refundState = dt.DefaultView[e.RowIndex]["refundstatus"].ToString();
            this.postdata = dt.DefaultView[e.RowIndex]["PostData"].ToString();
            // Disables every action first so nothing stays on from the previous row, then enables
            // each one that currentCarrier.IsSupport allows for this row's status.
            btnOrderCreate.Enabled = false;//生产订单
            btnOrderPay.Enabled = false;//预订单
            btnOrderCancel.Enabled = false;//取消订单
            btnTktOut.Enabled = false;//出票
            btnErrorRefund.Enabled = false;//错误退款
            btnOrderSuspend.Enabled = false;//暂停
            btnOrderResume.Enabled = false;//恢复
            btnRefundTicket.Enabled = false;//退票退款
            btnShengCang.Enabled = false;//生仓
            btnRefundState.Enabled = false;//退票退款查询退票费用
            STATUS st = GetStatus(Convert.ToString(dt.DefaultView[e.RowIndex]["status"]));
            btnOrderCreate.Enabled = currentCarrier.IsSupport(st, ORDER_ACTION.ORDER_CREATE);//生产订单
            btnOrderPay.Enabled = currentCarrier.IsSupport(st, ORDER_ACTION.ORDER_PAY);//预订单
            btnOrderCancel.Enabled = currentCarrier.IsSupport(st, ORDER_ACTION.ORDER_CANCEL);//取消订单
            btnTktOut.Enabled = currentCarrier.IsSupport(st, ORDER_ACTION.TKT_OUT);//出票
            btnErrorRefund.Enabled = currentCarrier.IsSupport(st, ORDER_ACTION.ERROR_REFUND);//错误退款
            btnOrderSuspend.Enabled = currentCarrier.IsSupport(st, ORDER_ACTION.ORDER_SUSPEND);//暂停
            btnOrderResume.Enabled = currentCarrier.IsSupport(st, ORDER_ACTION.ORDER_RESUME);//恢复
            btnRefundTicket.Enabled = currentCarrier.IsSupport(st, ORDER_ACTION.TKT_REFUNF);//退票退款
            btnShengCang.Enabled = currentCarrier.IsSupport(st, ORDER_ACTION.TKT_SC);//生仓
            btnQueryTicketNo.Enabled = currentCarrier.IsSupport(st, ORDER_ACTION.TKT_NO);//查票号

            // Refund-fee lookup does not depend on the status mapping; it turns on only when the
            // refund status text contains the refund-fee wording.
            if (refundState.Contains("退票费用"))
            {
                btnRefundState.Enabled = true;//退票退款查询退票费用
            }
            // The label shows the PNR and order number the action buttons will use.
            this.TipLabel6.Text = "您当前选中的编码是（" + pnr + "） 订单号(" + book_no;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnOrderCreate_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(book_no))
            {
                MessageBox.Show("没有选中订单！");
                return;
            }
            if (currentCarrierUser != null)
            {
                // Queues a Policy step for the PNR with ticket state No. No order number is sent,
                // only the account copy and PNR.
                PNRQueueInfo pnrq = new PNRQueueInfo();
                // Only carrier, user, password and vipcode are copied; ext2 from the account is
                // not sent.
                CarrierUsersBase cu = new CarrierUsersBase();
                cu.carrier = currentCarrierUser.carrier;
                cu.b2buser = currentCarrierUser.b2buser;
                cu.b2bpwd = currentCarrierUser.b2bpwd;
                cu.vipcode = currentCarrierUser.vipcode;
                pnrq.carrierUserBase = cu;
                pnrq.PNR = pnr;
                pnrq.State = PNRState.Policy;//生产其实应该是在核实运价之后动作
                pnrq.TicketState = TicketState.No; //未出票的
                GARVENEX.GARVENEXManager.PNRProcessor.RunPNR(pnrq);
            }
            else
            {
                MyMessageBox.Show("没有找到登录账户，请确认是否选中PNR!");
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnOrderPay_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(book_no))
            {
                MessageBox.Show("没有选中订单！");
                return;
            }
            if (currentCarrierUser == null)
            {
                MyMessageBox.Show("没有找到登录账户，请确认是否选中PNR!");
                return;
            }
            string html = "";
            int startIndex;
            int endIndex;
            string method = "";
            Regex reg;
            string payprice;
            // For 3U the amount is read from the order page HTML. The page must have the ticket
            // marker before the "待支付</td>" cell; otherwise the order counts as not found. A
            // session dropped by a carrier change gives no page, as a lapsed login does.
            if (currentCarrierUser.carrier == "3U")
            {
                html = icurrentCarrier == null ? null : icurrentCarrier.AirOrderHtml(book_no, "", postdata);
                if (string.IsNullOrEmpty(html))
                {
                    MyMessageBox.Show("支付的时候，订单号查询不到,或登录失效请重新登录");
                    return;
                }
                if (html.IndexOf("该网站自动升级中") > 0)
                {
                    MyMessageBox.Show("该网站自动升级中,请稍后再尝试支付!");
                    return;
                }
                startIndex = html.IndexOf("class=\"red bold\">机票");
                endIndex = html.IndexOf("待支付</td>");
                if (startIndex > -1 && endIndex > startIndex)
                {
                    method = html.Substring(startIndex, endIndex - startIndex);
                    // The first "<digits>.00 元</td>" anywhere in the page gives the amount without
                    // decimals; e.g. "1280.00 元</td>" sets pay to "1280".
                    reg = new Regex("(\\d{1,})\\.00 元</td>");
                    payprice = reg.Match(html).Groups[1].ToString().Trim();
                    pay = payprice;
                }
                else
                {
                    MyMessageBox.Show("支付的时候，订单号查询不到,或登录失效请重新登录");
                    return;
                }
            }
            if (currentCarrierUser.carrier == "MF")
            {
                try
                {
                    html = icurrentCarrier.AirOrderHtml(book_no, "", postdata);
                    if (string.IsNullOrEmpty(html))
                    {
                        MyMessageBox.Show("支付的时候，订单号查询不到,或登录失效请重新登录");
                        return;
                    }

                    // The MF response is JSON whose lopr field is itself a JSON string. The amount
                    // is ORDSMONEY in the first element of its $values array. Any parse error or
                    // missing field shows the not-found message.
                    JObject jb = SerializeHelper.JsonDeserialize<JObject>(html);
                    String str = jb.Value<string>("lopr");
                    JObject jb1 = SerializeHelper.JsonDeserialize<JObject>(str);
                    JArray js1 = jb1.Value<JArray>("$values");
                    pay = (js1[0].Value<string>("ORDSMONEY"));
                }
                catch
                {
                    MyMessageBox.Show("支付的时候，订单号查询不到,或登录失效请重新登录");
                    return;
                }
            }
            if (currentCarrierUser.carrier == "MU")
            {
                try
                {
                    string result = icurrentCarrier.AirOrderHtml(book_no, pnr, postdata);
                    if (string.IsNullOrEmpty(result))
                    {
                        MyMessageBox.Show("支付的时候，订单号查询不到,或登录失效请重新登录");
                        return;
                    }
                    // The MU response is "amount|PNR"; e.g. "850|XYZ12" sets pay to "850" and pnr
                    // to "XYZ12". Both fields keep these values for later actions until another
                    // row is clicked.
                    pay = result.Split('|')[0];
                    pnr = result.Split('|')[1];
                }
                catch (Exception ex)
                {
                    MyMessageBox.Show("支付的时候，订单号查询不到,或登录失效请重新登录!" + ex.Message);
                    return;
                }
            }
            // The confirm dialog shows the amount that will be queued, so the user sees the site
            // amount for 3U, MF and MU and the grid amount for other carriers.
            if (MessageBox.Show("确认使用 " + pnr + " PNR进行支付吗 支付金额为：" + pay + " ？\r PS：支付成功之后可以单击查询按钮，查看支付后状态是否正确", "支付提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.OK)
            {
                if (currentCarrierUser != null)
                {
                    PNRQueueInfo pnrq = new PNRQueueInfo();
                    CarrierUsersBase cu = new CarrierUsersBase();
                    cu.carrier = currentCarrierUser.carrier;
                    cu.b2buser = currentCarrierUser.b2buser;
                    cu.b2bpwd = currentCarrierUser.b2bpwd;
                    cu.vipcode = currentCarrierUser.vipcode;
                    // The group flag depends on the carrier code loaded at search time (CZ for
                    // BBT), not on the code of the account.
                    if (SystemSettings.supportCarrierGroup.Contains(currentCarrier.carrierCode))
                    {
                        pnrq.isgroup = true;
                    }
                    pnrq.carrierUserBase = cu;
                    pnrq.PNR = pnr;
                    pnrq.State = PNRState.Pay;
                    pnrq.TicketState = TicketState.No; //未出票的
                    // Pay sends both the order number and the amount with ticket state No.
                    pnrq.AirOrderNO = book_no;
                    pnrq.payPrice = pay;
                    GARVENEX.GARVENEXManager.PNRProcessor.RunPNR(pnrq);
                }
                else
                {
                    MyMessageBox.Show("没有找到登录账户，请确认是否选中PNR!");
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnOrderCancel_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(book_no))
            {
                MessageBox.Show("没有选中订单！");
                return;
            }
            // Queues a Cancel for the selected order only after the user confirms it.
            if (MessageBox.Show("确认使用 " + pnr + " PNR进行取消吗？", "支付提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.OK)
            {
                if (currentCarrierUser != null)
                {
                    PNRQueueInfo pnrq = new PNRQueueInfo();
                    CarrierUsersBase cu = new CarrierUsersBase();
                    cu.carrier = currentCarrierUser.carrier;
                    cu.b2buser = currentCarrierUser.b2buser;
                    cu.b2bpwd = currentCarrierUser.b2bpwd;
                    cu.vipcode = currentCarrierUser.vipcode;
                    pnrq.carrierUserBase = cu;
                    pnrq.PNR = pnr;
                    pnrq.State = PNRState.Cancel;
                    pnrq.TicketState = TicketState.No; //未出票的
                    pnrq.AirOrderNO = book_no;
                    GARVENEX.GARVENEXManager.PNRProcessor.RunPNR(pnrq);
                }
                else
                {
                    MyMessageBox.Show("没有找到登录账户，请确认是否选中PNR!");
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnTktOut_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(book_no))
            {
                MessageBox.Show("没有选中订单！");
                return;
            }
            if (MessageBox.Show("确认使用 " + pnr + "PNR进行出票吗？", "出票提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.OK)
            {
                if (currentCarrierUser != null)
                {
                    PNRQueueInfo pnrq = new PNRQueueInfo();
                    CarrierUsersBase cu = new CarrierUsersBase();
                    cu.carrier = currentCarrierUser.carrier;
                    cu.b2buser = currentCarrierUser.b2buser;
                    cu.b2bpwd = currentCarrierUser.b2bpwd;
                    cu.vipcode = currentCarrierUser.vipcode;
                    pnrq.carrierUserBase = cu;
                    pnrq.PNR = pnr;
                    // Ticket issue sends the current pay value, which a pay lookup for 3U, MF or
                    // MU may have replaced.
                    pnrq.State = PNRState.Ticket;
                    pnrq.AirOrderNO = book_no;
                    pnrq.payPrice = pay;
                    GARVENEX.GARVENEXManager.PNRProcessor.RunPNR(pnrq);
                }
                else
                {
                    MyMessageBox.Show("没有找到登录账户，请确认是否选中PNR!");
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnRefundTicket_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(book_no))
            {
                MessageBox.Show("没有选中订单！");
                return;
            }
            if (currentCarrierUser != null)
            {
                PNRQueueInfo pnrq = new PNRQueueInfo();
                CarrierUsersBase cu = new CarrierUsersBase();
                cu.carrier = currentCarrierUser.carrier;
                cu.b2buser = currentCarrierUser.b2buser;
                cu.b2bpwd = currentCarrierUser.b2bpwd;
                cu.vipcode = currentCarrierUser.vipcode;
                pnrq.carrierUserBase = cu;
                pnrq.PNR = pnr;
                // Refund is queued without a confirm dialog.
                pnrq.State = PNRState.Refund;
                pnrq.AirOrderNO = book_no;
                GARVENEX.GARVENEXManager.PNRProcessor.RunPNR(pnrq);
            }
            else
            {
                MyMessageBox.Show("没有找到登录账户，请确认是否选中PNR!");
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnOrderSuspend_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(book_no))
            {
                MessageBox.Show("没有选中订单！");
                return;
            }
            if (currentCarrierUser != null)
            {
                PNRQueueInfo pnrq = new PNRQueueInfo();
                CarrierUsersBase cu = new CarrierUsersBase();
                cu.carrier = currentCarrierUser.carrier;
                cu.b2buser = currentCarrierUser.b2buser;
                cu.b2bpwd = currentCarrierUser.b2bpwd;
                cu.vipcode = currentCarrierUser.vipcode;
                pnrq.carrierUserBase = cu;
                pnrq.PNR = pnr;
                // Suspend and resume are queued at once, without confirmation, under the PNR and
                // order number.
                pnrq.State = PNRState.OrderSuspend;
                pnrq.AirOrderNO = book_no;
                GARVENEX.GARVENEXManager.PNRProcessor.RunPNR(pnrq);
            }
            else
            {
                MyMessageBox.Show("没有找到登录账户，请确认是否选中PNR!");
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnOrderResume_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(book_no))
            {
                MessageBox.Show("没有选中订单！");
                return;
            }
            if (currentCarrierUser != null)
            {
                PNRQueueInfo pnrq = new PNRQueueInfo();
                CarrierUsersBase cu = new CarrierUsersBase();
                cu.carrier = currentCarrierUser.carrier;
                cu.b2buser = currentCarrierUser.b2buser;
                cu.b2bpwd = currentCarrierUser.b2bpwd;
                cu.vipcode = currentCarrierUser.vipcode;
                pnrq.carrierUserBase = cu;
                pnrq.PNR = pnr;
                pnrq.State = PNRState.OrderResume;
                pnrq.AirOrderNO = book_no;
                GARVENEX.GARVENEXManager.PNRProcessor.RunPNR(pnrq);
            }
            else
            {
                MyMessageBox.Show("没有找到登录账户，请确认是否选中PNR!");
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnShengCang_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(book_no))
            {
                MessageBox.Show("没有选中订单！");
                return;
            }
            if (currentCarrierUser != null)
            {
                PNRQueueInfo pnrq = new PNRQueueInfo();
                CarrierUsersBase cu = new CarrierUsersBase();
                cu.carrier = currentCarrierUser.carrier;
                cu.b2buser = currentCarrierUser.b2buser;
                cu.b2bpwd = currentCarrierUser.b2bpwd;
                cu.vipcode = currentCarrierUser.vipcode;
                pnrq.carrierUserBase = cu;
                pnrq.PNR = pnr;
                // Queues the shengcang step; GetStatus maps the "shengcang" status label to
                // WAIT_PAY.
                pnrq.State = PNRState.shengcang;
                pnrq.AirOrderNO = book_no;
                GARVENEX.GARVENEXManager.PNRProcessor.RunPNR(pnrq);
            }
            else
            {
                MyMessageBox.Show("没有找到登录账户，请确认是否选中PNR!");
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnErrorRefund_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(book_no))
            {
                MessageBox.Show("没有选中订单！");
                return;
            }
            if (currentCarrierUser != null)
            {
                PNRQueueInfo pnrq = new PNRQueueInfo();
                CarrierUsersBase cu = new CarrierUsersBase();
                cu.carrier = currentCarrierUser.carrier;
                cu.b2buser = currentCarrierUser.b2buser;
                cu.b2bpwd = currentCarrierUser.b2bpwd;
                cu.vipcode = currentCarrierUser.vipcode;
                pnrq.carrierUserBase = cu;
                pnrq.PNR = pnr;
                // Queues an ErrorRefund step for the selected order without asking first.
                pnrq.State = PNRState.ErrorRefund;
                pnrq.AirOrderNO = book_no;
                GARVENEX.GARVENEXManager.PNRProcessor.RunPNR(pnrq);
            }
            else
            {
                MyMessageBox.Show("没有找到登录账户，请确认是否选中PNR!");
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnwebOrderInfo_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(book_no))
            {
                MessageBox.Show("没有选中订单！");
                return;
            }
            if (currentCarrierUser != null)
            {
                PNRQueueInfo pnrq = new PNRQueueInfo();
                CarrierUsersBase cu = new CarrierUsersBase();
                cu.carrier = currentCarrierUser.carrier;
                cu.b2buser = currentCarrierUser.b2buser;
                cu.b2bpwd = currentCarrierUser.b2bpwd;
                cu.vipcode = currentCarrierUser.vipcode;
                pnrq.carrierUserBase = cu;
                pnrq.PNR = pnr;
                // The View step also gets the row's PostData.
                pnrq.State = PNRState.View;
                pnrq.AirOrderNO = book_no;
                pnrq.PostData = postdata;
                GARVENEX.GARVENEXManager.PNRProcessor.RunPNR(pnrq);
            }
            else
            {
                MyMessageBox.Show("没有找到登录账户，请确认是否选中PNR!");
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        private void btnOpenWeb_Click(object sender, EventArgs e)
        {
            // Needs a session from an earlier search; the carrier gives the URL, POST body,
            // headers and cookies for its site.
            if (icurrentCarrier == null)
            {
                MyMessageBox.Show("请先找到登录账户并登录!");
            }
            else
            {
                string URL;
                string Cookie;
                string POST;
                byte[] bt = null;
                this.icurrentCarrier.AirOpenWeb(out URL, out bt, out Cookie, out POST);
                if (Type.GetType("Mono.Runtime") != null)
                {
                    // No IE browser or WinINet under Mono: the page window lists what it was given.
                    new FrmOrders { strurl = URL, data = bt, strCookies = Cookie, strAddree = POST }.Show();
                    return;
                }
                WebBrowser wb = new WebBrowser();
                // Cookies expire 15 minutes from now, written in UTC with en-US day and month
                // names and the pattern "ddd,dd MMM yyyy HH:mm:ss" plus " GMT".
                DateTime dt = DateTime.Now.AddMinutes(15);
                CultureInfo ct = new CultureInfo("en-US");
                string expires = dt.ToUniversalTime().ToString("ddd,dd MMM yyyy HH:mm:ss", ct) + " GMT";
                // The cookie string is "name=value;name=value;"; the trailing separator is cut so
                // no empty pair is made. E.g. "a=1;b=2;" sets a to "1" and b to "2", each with the
                // expiry added.
                foreach (string s in Cookie.TrimEnd(';').Split(';'))
                {
                    string[] kv = s.Split(new char[] { '=' }, 2);
                    InternetSetCookie(URL, kv[0], (kv.Length > 1 ? kv[1] : "") + ";expires=" + expires);
                }
                // Navigates with the carrier's POST bytes and header string, so the site opens in
                // a browser window of its own, already logged in.
                wb.Navigate(URL, "_blank", bt, POST);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (dataGridView2.Rows.Count == 0)
            {
                MyMessageBox.Show("没有数据供导出！");
                return;
            }
            else
            {
                // The default file name is a fixed label plus today's date in yyyy-MM-dd form.
                ExportExcel("网站卡单查询_" + System.DateTime.Now.ToString("yyyy-MM-dd"), dataGridView2);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void dataGridView2_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void dataGridView2_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnRefundState_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(book_no))
            {
                MessageBox.Show("没有选中订单！");
                return;
            }
            if (currentCarrierUser != null)
            {
                PNRQueueInfo pnrq = new PNRQueueInfo();
                CarrierUsersBase cu = new CarrierUsersBase();
                cu.carrier = currentCarrierUser.carrier;
                cu.b2buser = currentCarrierUser.b2buser;
                cu.b2bpwd = currentCarrierUser.b2bpwd;
                cu.vipcode = currentCarrierUser.vipcode;
                pnrq.carrierUserBase = cu;
                pnrq.PNR = pnr;
                // RefundDetail gets the refund fee; CellClick enables this button only when the
                // refund status mentions the fee.
                pnrq.State = PNRState.RefundDetail;
                pnrq.AirOrderNO = book_no;
                GARVENEX.GARVENEXManager.PNRProcessor.RunPNR(pnrq);
            }
            else
            {
                MyMessageBox.Show("没有找到登录账户，请确认是否选中PNR!");
            }

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExportExcel(string fileName, DataGridView myDGV)
        {
            string saveFileName = "";
            SaveFileDialog saveDialog = new SaveFileDialog(); saveDialog.DefaultExt = "xls";
            saveDialog.Filter = "Excel文件|*.xls"; saveDialog.FileName = fileName; saveDialog.ShowDialog();
            // A chosen file has a full path. A cancelled dialog keeps the default file name, so
            // export stops there.
            saveFileName = saveDialog.FileName; if (!System.IO.Path.IsPathRooted(saveFileName)) return;
            // Written as an Excel 2003 XML workbook (SpreadsheetML), which Excel opens as .xls;
            // no Office installation is needed.
            const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
            try
            {
                using (System.Xml.XmlWriter w = System.Xml.XmlWriter.Create(saveFileName, new System.Xml.XmlWriterSettings { Indent = true }))
                {
                    w.WriteStartDocument();
                    w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                    w.WriteStartElement("Workbook", ss);
                    w.WriteAttributeString("xmlns", "ss", null, ss);
                    w.WriteStartElement("Worksheet", ss);
                    w.WriteAttributeString("Name", ss, "Sheet1");
                    w.WriteStartElement("Table", ss);
                    // Headers fill the first row, then one sheet row per grid row.
                    w.WriteStartElement("Row", ss);
                    for (int j = 0; j < myDGV.ColumnCount; j++)
                    {
                        WriteExcelCell(w, ss, myDGV.Columns[j].HeaderText);
                    }
                    w.WriteEndElement();
                    for (int i = 0; i < myDGV.Rows.Count; i++)
                    {
                        w.WriteStartElement("Row", ss);
                        for (int j = 0; j < myDGV.ColumnCount; j++)
                        {
                            // Cell values are copied as they are, without formatting.
                            object v = myDGV.Rows[i].Cells[j].Value;
                            WriteExcelCell(w, ss, v == null ? "" : v.ToString());
                        }
                        w.WriteEndElement();
                        // Lets the window handle messages after each row so a long export does not freeze
                        // the screen.
                        System.Windows.Forms.Application.DoEvents();
                    }
                    w.WriteEndElement();
                    w.WriteEndElement();
                    w.WriteEndElement();
                    w.WriteEndDocument();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("导出文件时出错,文件可能正被打开！\n" + ex.Message);
                return;
            }
            MessageBox.Show(fileName + "保存成功");
        }

        private static void WriteExcelCell(System.Xml.XmlWriter w, string ss, string text)
        {
            w.WriteStartElement("Cell", ss);
            w.WriteStartElement("Data", ss);
            w.WriteAttributeString("Type", ss, "String");
            w.WriteString(text);
            w.WriteEndElement();
            w.WriteEndElement();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnQueryTicketNo_Click(object sender, EventArgs e)
        {
            // Needs a session, because the ticket numbers come from the carrier site.
            if (this.icurrentCarrier == null)
            {
                MessageBox.Show("请先选中账户并打开!");
                return;
            }
            else
            {
                ProgressForm.OpenWaitFormOperate("内容加载中", "正在解析PNR票号数据中数据...");
                // The form is created here on the UI thread; the worker only fills its data, and
                // Show is sent back to the UI thread.
                FrmTktNo ftn = new FrmTktNo();
                ThreadPool.QueueUserWorkItem(obj =>
                {
                    RorderStatusEx rorder;
                    try
                    {
                        // Reads pnr and book_no when the thread-pool item runs, so a row clicked
                        // meanwhile changes which order is looked up.
                        this.icurrentCarrier.AirOrderStatusEx(this.pnr, this.book_no, out rorder);
                        // No result or an empty ticket list means the order has no ticket numbers
                        // yet; the user is told to query a paid order first.
                        if (rorder == null || rorder.lcs == null || rorder.lcs.Count <= 0)
                        {
                            UIHelper.RenderOnUIThread<object>(this, objmp => MessageBox.Show("请先查询支付成功订单！"), null);
                            return;
                        }
                        ftn.tkts = rorder.lcs;
                        ftn.orderNo = this.book_no;
                        ftn.PNR = this.pnr;
                        UIHelper.RenderOnUIThread<object>(this, objtmp => ftn.Show(), null);
                    }
                    catch (Exception ex)
                    {
                        UIHelper.RenderOnUIThread(this, (exex) => MessageBox.Show(exex.Message), ex);
                    }
                    finally
                    {
                        // The finally block closes the wait form on every path, including the
                        // early return and exceptions.
                        UIHelper.RenderOnUIThread<object>(this, objtmp => InfoCache.Cache.closeWaitFormItem.Change(), null);
                    }
                });
            }
        }

        /// <summary>
        /// Frees the designer components before the base Form disposes its controls. After that,
        /// Instance builds a new window.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Each grid column's DataPropertyName must equal a column name in the
        /// DataTable from AirQueryOrders. The fixed status items here are replaced once a carrier
        /// with a status list is chosen.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCarrierOrder));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbbIsInter = new System.Windows.Forms.ComboBox();
            this.btnQueryTicketNo = new System.Windows.Forms.Button();
            this.btnRefundState = new System.Windows.Forms.Button();
            this.btnOrderCreate = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.TipLabel6 = new System.Windows.Forms.Label();
            this.btnOpenWeb = new System.Windows.Forms.Button();
            this.btnErrorRefund = new System.Windows.Forms.Button();
            this.btnShengCang = new System.Windows.Forms.Button();
            this.btnOrderResume = new System.Windows.Forms.Button();
            this.btnOrderSuspend = new System.Windows.Forms.Button();
            this.btnwebOrderInfo = new System.Windows.Forms.Button();
            this.btnRefundTicket = new System.Windows.Forms.Button();
            this.btnTktOut = new System.Windows.Forms.Button();
            this.btnOrderCancel = new System.Windows.Forms.Button();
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
            this.OrdersPnr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.orderTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OPay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.payPeople = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bankOrderNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.agentID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.humanCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.agentFee = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.allPay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fltNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.from = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dest = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.startTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.refundstatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.refundMoney = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AirComboBox1One = new System.Windows.Forms.ComboBox();
            this.labBankNO = new System.Windows.Forms.Label();
            this.labOrder1 = new System.Windows.Forms.Label();
            this.endDateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.startDateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.StateComboBox1One = new System.Windows.Forms.ComboBox();
            this.labelControl1 = new System.Windows.Forms.Label();
            this.labelControl2 = new System.Windows.Forms.Label();
            this.labelControl3 = new System.Windows.Forms.Label();
            this.labelControl4 = new System.Windows.Forms.Label();
            this.gradientLine1 = new GradientLine();
            this.tbBankNO = new TextBoxExpan();
            this.tbOrder = new TextBoxExpan();
            this.tbPNR = new TextBoxExpan();
            this.niceLine2 = new NiceLine();
            this.niceLine1 = new NiceLine();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = GARVENEX.Properties.Resources.BodyBackgroundImage;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.cbbIsInter);
            this.panel1.Controls.Add(this.btnQueryTicketNo);
            this.panel1.Controls.Add(this.btnRefundState);
            this.panel1.Controls.Add(this.btnOrderCreate);
            this.panel1.Controls.Add(this.btnExport);
            this.panel1.Controls.Add(this.TipLabel6);
            this.panel1.Controls.Add(this.btnOpenWeb);
            this.panel1.Controls.Add(this.btnErrorRefund);
            this.panel1.Controls.Add(this.btnShengCang);
            this.panel1.Controls.Add(this.btnOrderResume);
            this.panel1.Controls.Add(this.btnOrderSuspend);
            this.panel1.Controls.Add(this.btnwebOrderInfo);
            this.panel1.Controls.Add(this.btnRefundTicket);
            this.panel1.Controls.Add(this.btnTktOut);
            this.panel1.Controls.Add(this.btnOrderCancel);
            this.panel1.Controls.Add(this.btnOrderPay);
            this.panel1.Controls.Add(this.btnQuit);
            this.panel1.Controls.Add(this.gradientLine1);
            this.panel1.Controls.Add(this.lbCurrentB2BUser);
            this.panel1.Controls.Add(this.btnSearch);
            this.panel1.Controls.Add(this.tbBankNO);
            this.panel1.Controls.Add(this.tbOrder);
            this.panel1.Controls.Add(this.tbPNR);
            this.panel1.Controls.Add(this.btnNext);
            this.panel1.Controls.Add(this.btnPrev);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.niceLine2);
            this.panel1.Controls.Add(this.pictureBox3);
            this.panel1.Controls.Add(this.niceLine1);
            this.panel1.Controls.Add(this.labelPage);
            this.panel1.Controls.Add(this.labTotal);
            this.panel1.Controls.Add(this.dataGridView2);
            this.panel1.Controls.Add(this.AirComboBox1One);
            this.panel1.Controls.Add(this.labBankNO);
            this.panel1.Controls.Add(this.labOrder1);
            this.panel1.Controls.Add(this.endDateTimePicker2);
            this.panel1.Controls.Add(this.startDateTimePicker1);
            this.panel1.Controls.Add(this.StateComboBox1One);
            this.panel1.Controls.Add(this.labelControl1);
            this.panel1.Controls.Add(this.labelControl2);
            this.panel1.Controls.Add(this.labelControl3);
            this.panel1.Controls.Add(this.labelControl4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(756, 592);
            this.panel1.TabIndex = 0;
            // 
            // cbbIsInter
            // 
            this.cbbIsInter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbIsInter.FormattingEnabled = true;
            this.cbbIsInter.Location = new System.Drawing.Point(303, 14);
            this.cbbIsInter.Name = "cbbIsInter";
            this.cbbIsInter.Size = new System.Drawing.Size(52, 20);
            this.cbbIsInter.TabIndex = 182;
            this.cbbIsInter.Visible = false;
            // 
            // btnQueryTicketNo
            // 
            this.btnQueryTicketNo.Enabled = false;
            this.btnQueryTicketNo.Location = new System.Drawing.Point(48, 480);
            this.btnQueryTicketNo.Name = "btnQueryTicketNo";
            this.btnQueryTicketNo.Size = new System.Drawing.Size(113, 23);
            this.btnQueryTicketNo.TabIndex = 181;
            this.btnQueryTicketNo.Text = "查询票号";
            this.btnQueryTicketNo.UseVisualStyleBackColor = true;
            this.btnQueryTicketNo.Click += new System.EventHandler(this.btnQueryTicketNo_Click);
            // 
            // btnRefundState
            // 
            this.btnRefundState.Enabled = false;
            this.btnRefundState.Location = new System.Drawing.Point(169, 480);
            this.btnRefundState.Name = "btnRefundState";
            this.btnRefundState.Size = new System.Drawing.Size(113, 23);
            this.btnRefundState.TabIndex = 180;
            this.btnRefundState.Text = "查询退票费用";
            this.btnRefundState.UseVisualStyleBackColor = true;
            this.btnRefundState.Click += new System.EventHandler(this.btnRefundState_Click);
            // 
            // btnOrderCreate
            // 
            this.btnOrderCreate.Enabled = false;
            this.btnOrderCreate.Location = new System.Drawing.Point(33, 451);
            this.btnOrderCreate.Name = "btnOrderCreate";
            this.btnOrderCreate.Size = new System.Drawing.Size(60, 23);
            this.btnOrderCreate.TabIndex = 179;
            this.btnOrderCreate.Text = "生成订单";
            this.btnOrderCreate.UseVisualStyleBackColor = true;
            this.btnOrderCreate.Click += new System.EventHandler(this.btnOrderCreate_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(559, 480);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 178;
            this.btnExport.Text = "导出Excel";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // TipLabel6
            // 
            this.TipLabel6.AutoSize = true;
            this.TipLabel6.BackColor = System.Drawing.Color.Transparent;
            this.TipLabel6.Location = new System.Drawing.Point(4, 556);
            this.TipLabel6.Name = "TipLabel6";
            this.TipLabel6.Size = new System.Drawing.Size(41, 12);
            this.TipLabel6.TabIndex = 177;
            this.TipLabel6.Text = "label6";
            // 
            // btnOpenWeb
            // 
            this.btnOpenWeb.Location = new System.Drawing.Point(438, 480);
            this.btnOpenWeb.Name = "btnOpenWeb";
            this.btnOpenWeb.Size = new System.Drawing.Size(107, 23);
            this.btnOpenWeb.TabIndex = 176;
            this.btnOpenWeb.Text = "打开航空公司网站";
            this.btnOpenWeb.UseVisualStyleBackColor = true;
            this.btnOpenWeb.Click += new System.EventHandler(this.btnOpenWeb_Click);
            // 
            // btnErrorRefund
            // 
            this.btnErrorRefund.Enabled = false;
            this.btnErrorRefund.Location = new System.Drawing.Point(607, 451);
            this.btnErrorRefund.Name = "btnErrorRefund";
            this.btnErrorRefund.Size = new System.Drawing.Size(113, 23);
            this.btnErrorRefund.TabIndex = 175;
            this.btnErrorRefund.Text = "申请退款";
            this.btnErrorRefund.UseVisualStyleBackColor = true;
            this.btnErrorRefund.Click += new System.EventHandler(this.btnErrorRefund_Click);
            // 
            // btnShengCang
            // 
            this.btnShengCang.Enabled = false;
            this.btnShengCang.Location = new System.Drawing.Point(524, 451);
            this.btnShengCang.Name = "btnShengCang";
            this.btnShengCang.Size = new System.Drawing.Size(75, 23);
            this.btnShengCang.TabIndex = 174;
            this.btnShengCang.Text = "生仓";
            this.btnShengCang.UseVisualStyleBackColor = true;
            this.btnShengCang.Click += new System.EventHandler(this.btnShengCang_Click);
            // 
            // btnOrderResume
            // 
            this.btnOrderResume.Enabled = false;
            this.btnOrderResume.Location = new System.Drawing.Point(456, 451);
            this.btnOrderResume.Name = "btnOrderResume";
            this.btnOrderResume.Size = new System.Drawing.Size(60, 23);
            this.btnOrderResume.TabIndex = 173;
            this.btnOrderResume.Text = "恢复";
            this.btnOrderResume.UseVisualStyleBackColor = true;
            this.btnOrderResume.Click += new System.EventHandler(this.btnOrderResume_Click);
            // 
            // btnOrderSuspend
            // 
            this.btnOrderSuspend.Enabled = false;
            this.btnOrderSuspend.Location = new System.Drawing.Point(388, 451);
            this.btnOrderSuspend.Name = "btnOrderSuspend";
            this.btnOrderSuspend.Size = new System.Drawing.Size(60, 23);
            this.btnOrderSuspend.TabIndex = 172;
            this.btnOrderSuspend.Text = "暂停";
            this.btnOrderSuspend.UseVisualStyleBackColor = true;
            this.btnOrderSuspend.Click += new System.EventHandler(this.btnOrderSuspend_Click);
            // 
            // btnwebOrderInfo
            // 
            this.btnwebOrderInfo.Location = new System.Drawing.Point(288, 480);
            this.btnwebOrderInfo.Name = "btnwebOrderInfo";
            this.btnwebOrderInfo.Size = new System.Drawing.Size(139, 23);
            this.btnwebOrderInfo.TabIndex = 171;
            this.btnwebOrderInfo.Text = "查看网站订单详情";
            this.btnwebOrderInfo.UseVisualStyleBackColor = true;
            this.btnwebOrderInfo.Click += new System.EventHandler(this.btnwebOrderInfo_Click);
            // 
            // btnRefundTicket
            // 
            this.btnRefundTicket.Enabled = false;
            this.btnRefundTicket.Location = new System.Drawing.Point(320, 451);
            this.btnRefundTicket.Name = "btnRefundTicket";
            this.btnRefundTicket.Size = new System.Drawing.Size(60, 23);
            this.btnRefundTicket.TabIndex = 170;
            this.btnRefundTicket.Text = "退票";
            this.btnRefundTicket.UseVisualStyleBackColor = true;
            this.btnRefundTicket.Click += new System.EventHandler(this.btnRefundTicket_Click);
            // 
            // btnTktOut
            // 
            this.btnTktOut.Enabled = false;
            this.btnTktOut.Location = new System.Drawing.Point(252, 451);
            this.btnTktOut.Name = "btnTktOut";
            this.btnTktOut.Size = new System.Drawing.Size(60, 23);
            this.btnTktOut.TabIndex = 169;
            this.btnTktOut.Text = "出票";
            this.btnTktOut.UseVisualStyleBackColor = true;
            this.btnTktOut.Click += new System.EventHandler(this.btnTktOut_Click);
            // 
            // btnOrderCancel
            // 
            this.btnOrderCancel.Enabled = false;
            this.btnOrderCancel.Location = new System.Drawing.Point(169, 451);
            this.btnOrderCancel.Name = "btnOrderCancel";
            this.btnOrderCancel.Size = new System.Drawing.Size(75, 23);
            this.btnOrderCancel.TabIndex = 168;
            this.btnOrderCancel.Text = "取消订单";
            this.btnOrderCancel.UseVisualStyleBackColor = true;
            this.btnOrderCancel.Click += new System.EventHandler(this.btnOrderCancel_Click);
            // 
            // btnOrderPay
            // 
            this.btnOrderPay.Enabled = false;
            this.btnOrderPay.Location = new System.Drawing.Point(101, 451);
            this.btnOrderPay.Name = "btnOrderPay";
            this.btnOrderPay.Size = new System.Drawing.Size(60, 23);
            this.btnOrderPay.TabIndex = 167;
            this.btnOrderPay.Text = "支付";
            this.btnOrderPay.UseVisualStyleBackColor = true;
            this.btnOrderPay.Click += new System.EventHandler(this.btnOrderPay_Click);
            // 
            // btnQuit
            // 
            this.btnQuit.Location = new System.Drawing.Point(662, 550);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(75, 33);
            this.btnQuit.TabIndex = 115;
            this.btnQuit.Text = "退出";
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
            this.btnSearch.Text = "查询";
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnNext
            // 
            this.btnNext.Enabled = false;
            this.btnNext.Location = new System.Drawing.Point(682, 404);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(62, 23);
            this.btnNext.TabIndex = 108;
            this.btnNext.Text = "下一页";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.Enabled = false;
            this.btnPrev.Location = new System.Drawing.Point(612, 405);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(62, 23);
            this.btnPrev.TabIndex = 107;
            this.btnPrev.Text = "上一页";
            this.btnPrev.UseVisualStyleBackColor = true;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Location = new System.Drawing.Point(12, 425);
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
            this.pictureBox3.Location = new System.Drawing.Point(12, 92);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(20, 20);
            this.pictureBox3.TabIndex = 104;
            this.pictureBox3.TabStop = false;
            // 
            // labelPage
            // 
            this.labelPage.AutoSize = true;
            this.labelPage.Location = new System.Drawing.Point(411, 413);
            this.labelPage.Name = "labelPage";
            this.labelPage.Size = new System.Drawing.Size(0, 12);
            this.labelPage.TabIndex = 101;
            // 
            // labTotal
            // 
            this.labTotal.AutoSize = true;
            this.labTotal.Location = new System.Drawing.Point(227, 412);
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
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(0, 95, 159);
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dataGridView2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.orderID,
            this.OrdersPnr,
            this.orderTime,
            this.status,
            this.OPay,
            this.payPeople,
            this.bankOrderNum,
            this.agentID,
            this.humanCount,
            this.agentFee,
            this.allPay,
            this.tax,
            this.fltNum,
            this.from,
            this.dest,
            this.startTime,
            this.refundstatus,
            this.refundMoney});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView2.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView2.GridColor = System.Drawing.Color.FromArgb(147, 209, 220);
            this.dataGridView2.Location = new System.Drawing.Point(10, 115);
            this.dataGridView2.MultiSelect = false;
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.ReadOnly = true;
            this.dataGridView2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.dataGridView2.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(215, 238, 255);
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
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
            this.orderID.DataPropertyName = "orderID";
            this.orderID.Frozen = true;
            this.orderID.HeaderText = "订单号";
            this.orderID.Name = "orderID";
            this.orderID.ReadOnly = true;
            // 
            // OrdersPnr
            // 
            this.OrdersPnr.DataPropertyName = "ordersPNR";
            this.OrdersPnr.Frozen = true;
            this.OrdersPnr.HeaderText = "ordersPNR";
            this.OrdersPnr.Name = "OrdersPnr";
            this.OrdersPnr.ReadOnly = true;
            this.OrdersPnr.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.OrdersPnr.Width = 40;
            // 
            // orderTime
            // 
            this.orderTime.DataPropertyName = "orderTime";
            this.orderTime.Frozen = true;
            this.orderTime.HeaderText = "下单时间";
            this.orderTime.Name = "orderTime";
            this.orderTime.ReadOnly = true;
            this.orderTime.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // status
            // 
            this.status.DataPropertyName = "status";
            this.status.Frozen = true;
            this.status.HeaderText = "订单状态";
            this.status.Name = "status";
            this.status.ReadOnly = true;
            this.status.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // OPay
            // 
            this.OPay.DataPropertyName = "OPay";
            this.OPay.Frozen = true;
            this.OPay.HeaderText = "支付金额";
            this.OPay.Name = "OPay";
            this.OPay.ReadOnly = true;
            this.OPay.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.OPay.Width = 80;
            // 
            // payPeople
            // 
            this.payPeople.DataPropertyName = "payPeople";
            this.payPeople.HeaderText = "支付人";
            this.payPeople.Name = "payPeople";
            this.payPeople.ReadOnly = true;
            this.payPeople.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.payPeople.Width = 70;
            // 
            // bankOrderNum
            // 
            this.bankOrderNum.DataPropertyName = "bankOrderNum";
            this.bankOrderNum.HeaderText = "银行订单号";
            this.bankOrderNum.Name = "bankOrderNum";
            this.bankOrderNum.ReadOnly = true;
            this.bankOrderNum.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // agentID
            // 
            this.agentID.DataPropertyName = "agentID";
            this.agentID.HeaderText = "代理人";
            this.agentID.Name = "agentID";
            this.agentID.ReadOnly = true;
            this.agentID.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.agentID.Width = 70;
            // 
            // humanCount
            // 
            this.humanCount.DataPropertyName = "humanCount";
            this.humanCount.HeaderText = "人数";
            this.humanCount.Name = "humanCount";
            this.humanCount.ReadOnly = true;
            this.humanCount.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.humanCount.Width = 74;
            // 
            // agentFee
            // 
            this.agentFee.DataPropertyName = "agentFee";
            this.agentFee.HeaderText = "代理费";
            this.agentFee.Name = "agentFee";
            this.agentFee.ReadOnly = true;
            this.agentFee.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // allPay
            // 
            this.allPay.DataPropertyName = "allPay";
            this.allPay.HeaderText = "总金额";
            this.allPay.Name = "allPay";
            this.allPay.ReadOnly = true;
            this.allPay.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // tax
            // 
            this.tax.DataPropertyName = "tax";
            this.tax.HeaderText = "税费";
            this.tax.Name = "tax";
            this.tax.ReadOnly = true;
            this.tax.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // fltNum
            // 
            this.fltNum.DataPropertyName = "fltNum";
            this.fltNum.HeaderText = "航班号";
            this.fltNum.Name = "fltNum";
            this.fltNum.ReadOnly = true;
            this.fltNum.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // from
            // 
            this.from.DataPropertyName = "from";
            this.from.HeaderText = "出发";
            this.from.Name = "from";
            this.from.ReadOnly = true;
            this.from.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dest
            // 
            this.dest.DataPropertyName = "dest";
            this.dest.HeaderText = "到达";
            this.dest.Name = "dest";
            this.dest.ReadOnly = true;
            this.dest.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // startTime
            // 
            this.startTime.DataPropertyName = "startTime";
            this.startTime.HeaderText = "起飞时间";
            this.startTime.Name = "startTime";
            this.startTime.ReadOnly = true;
            this.startTime.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // refundstatus
            // 
            this.refundstatus.DataPropertyName = "refundstatus";
            this.refundstatus.HeaderText = "退票状态";
            this.refundstatus.Name = "refundstatus";
            this.refundstatus.ReadOnly = true;
            // 
            // refundMoney
            // 
            this.refundMoney.DataPropertyName = "refundMoney";
            this.refundMoney.HeaderText = "退款金额";
            this.refundMoney.Name = "refundMoney";
            this.refundMoney.ReadOnly = true;
            // 
            // AirComboBox1One
            // 
            this.AirComboBox1One.BackColor = System.Drawing.SystemColors.Window;
            this.AirComboBox1One.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AirComboBox1One.ForeColor = System.Drawing.SystemColors.WindowText;
            this.AirComboBox1One.FormattingEnabled = true;
            this.AirComboBox1One.Location = new System.Drawing.Point(102, 14);
            this.AirComboBox1One.Name = "AirComboBox1One";
            this.AirComboBox1One.Size = new System.Drawing.Size(195, 20);
            this.AirComboBox1One.TabIndex = 97;
            this.AirComboBox1One.SelectedIndexChanged += new System.EventHandler(this.AirComboBox1One_SelectedIndexChanged);
            // 
            // labBankNO
            // 
            this.labBankNO.AutoSize = true;
            this.labBankNO.BackColor = System.Drawing.Color.Transparent;
            this.labBankNO.Location = new System.Drawing.Point(349, 74);
            this.labBankNO.Name = "labBankNO";
            this.labBankNO.Size = new System.Drawing.Size(77, 12);
            this.labBankNO.TabIndex = 96;
            this.labBankNO.Text = "银行订单号：";
            // 
            // labOrder1
            // 
            this.labOrder1.AutoSize = true;
            this.labOrder1.BackColor = System.Drawing.Color.Transparent;
            this.labOrder1.Location = new System.Drawing.Point(45, 74);
            this.labOrder1.Name = "labOrder1";
            this.labOrder1.Size = new System.Drawing.Size(53, 12);
            this.labOrder1.TabIndex = 95;
            this.labOrder1.Text = "订单号：";
            // 
            // endDateTimePicker2
            // 
            this.endDateTimePicker2.CalendarTitleBackColor = System.Drawing.Color.FromArgb(117, 214, 249);
            this.endDateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.endDateTimePicker2.Location = new System.Drawing.Point(537, 15);
            this.endDateTimePicker2.Name = "endDateTimePicker2";
            this.endDateTimePicker2.Size = new System.Drawing.Size(88, 21);
            this.endDateTimePicker2.TabIndex = 94;
            // 
            // startDateTimePicker1
            // 
            this.startDateTimePicker1.CalendarTitleBackColor = System.Drawing.Color.FromArgb(117, 214, 249);
            this.startDateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.startDateTimePicker1.Location = new System.Drawing.Point(427, 16);
            this.startDateTimePicker1.Name = "startDateTimePicker1";
            this.startDateTimePicker1.Size = new System.Drawing.Size(88, 21);
            this.startDateTimePicker1.TabIndex = 93;
            // 
            // StateComboBox1One
            // 
            this.StateComboBox1One.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StateComboBox1One.FormattingEnabled = true;
            this.StateComboBox1One.Items.AddRange(new object[] {
            "全部",
            "等待支付",
            "WaitToIssue",
            "本地出票成功",
            "申请退款",
            "赎回失败",
            "已失效",
            "已暂停"});
            this.StateComboBox1One.Location = new System.Drawing.Point(102, 42);
            this.StateComboBox1One.Name = "StateComboBox1One";
            this.StateComboBox1One.Size = new System.Drawing.Size(195, 20);
            this.StateComboBox1One.TabIndex = 92;
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSize = true;
            this.labelControl1.BackColor = System.Drawing.Color.Transparent;
            this.labelControl1.Location = new System.Drawing.Point(31, 17);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(65, 12);
            this.labelControl1.TabIndex = 91;
            this.labelControl1.Text = "航空公司：";
            // 
            // labelControl2
            // 
            this.labelControl2.AutoSize = true;
            this.labelControl2.BackColor = System.Drawing.Color.Transparent;
            this.labelControl2.Location = new System.Drawing.Point(361, 22);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(65, 12);
            this.labelControl2.TabIndex = 90;
            this.labelControl2.Text = "查询日期：";
            // 
            // labelControl3
            // 
            this.labelControl3.AutoSize = true;
            this.labelControl3.BackColor = System.Drawing.Color.Transparent;
            this.labelControl3.Location = new System.Drawing.Point(34, 46);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(65, 12);
            this.labelControl3.TabIndex = 89;
            this.labelControl3.Text = "订单状态：";
            // 
            // labelControl4
            // 
            this.labelControl4.AutoSize = true;
            this.labelControl4.BackColor = System.Drawing.Color.Transparent;
            this.labelControl4.Location = new System.Drawing.Point(379, 47);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(47, 12);
            this.labelControl4.TabIndex = 88;
            this.labelControl4.Text = "PNR：";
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
            // tbBankNO
            // 
            this.tbBankNO.BorderColor = System.Drawing.Color.FromArgb(146, 176, 214);
            this.tbBankNO.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbBankNO.HotColor = System.Drawing.Color.FromArgb(22, 112, 235);
            this.tbBankNO.Location = new System.Drawing.Point(427, 71);
            this.tbBankNO.Name = "tbBankNO";
            this.tbBankNO.Size = new System.Drawing.Size(198, 21);
            this.tbBankNO.TabIndex = 111;
            // 
            // tbOrder
            // 
            this.tbOrder.BorderColor = System.Drawing.Color.FromArgb(146, 176, 214);
            this.tbOrder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbOrder.HotColor = System.Drawing.Color.FromArgb(22, 112, 235);
            this.tbOrder.Location = new System.Drawing.Point(102, 71);
            this.tbOrder.Name = "tbOrder";
            this.tbOrder.Size = new System.Drawing.Size(195, 21);
            this.tbOrder.TabIndex = 110;
            // 
            // tbPNR
            // 
            this.tbPNR.BorderColor = System.Drawing.Color.FromArgb(146, 176, 214);
            this.tbPNR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbPNR.HotColor = System.Drawing.Color.FromArgb(22, 112, 235);
            this.tbPNR.Location = new System.Drawing.Point(427, 43);
            this.tbPNR.Name = "tbPNR";
            this.tbPNR.Size = new System.Drawing.Size(198, 21);
            this.tbPNR.TabIndex = 109;
            // 
            // niceLine2
            // 
            this.niceLine2.BackColor = System.Drawing.Color.Transparent;
            this.niceLine2.Caption = "订单操作";
            this.niceLine2.Location = new System.Drawing.Point(21, 429);
            this.niceLine2.Name = "niceLine2";
            this.niceLine2.Size = new System.Drawing.Size(723, 16);
            this.niceLine2.TabIndex = 105;
            // 
            // niceLine1
            // 
            this.niceLine1.BackColor = System.Drawing.Color.Transparent;
            this.niceLine1.Caption = "查询结果";
            this.niceLine1.Location = new System.Drawing.Point(21, 95);
            this.niceLine1.Name = "niceLine1";
            this.niceLine1.Size = new System.Drawing.Size(723, 16);
            this.niceLine1.TabIndex = 103;
            // 
            // FrmCarrierOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(756, 592);
            this.Controls.Add(this.panel1);
            this.Icon = GARVENEX.Properties.Resources.garvenex16;
            this.Name = "FrmCarrierOrder";
            this.Text = "航空公司网站订单查询";
            this.Load += new System.EventHandler(this.FrmCarrierOrder_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Signature used to re-run search() on the UI thread through BeginInvoke.
        /// </summary>
        private delegate void SearchHandler();
    }
}
