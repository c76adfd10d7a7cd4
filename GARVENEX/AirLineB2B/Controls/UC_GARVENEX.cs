/*
 * Implements a WinForms user control for handling airline B2B orders by PNR. It takes a PNR typed
 * into the control or pushed in through the shared InfoCache, finds the matching configured
 * carrier accounts, and queues a PNRQueueInfo job with PNRProcessor.RunPNR in a chosen state such
 * as Policy, Pay, Cancel, Ticket or Refund. Results arrive later through InfoCache change events;
 * their handlers move onto the UI thread and then refresh the queue grid, the new-order grid or
 * the PNR text, or open the ticket window. Clicking a row in the new-order grid stores that
 * order's number, PNR, total, carrier, channel and B2B user in fields, and the order buttons read
 * those fields, so a row must be selected first. The bigClick flag, set by the two query buttons,
 * tells the later PNR reply handler whether to treat the parsed PNR as a large one and take a
 * small PNR from the reply text.
 */
using GARVENEX.AirLineB2B.OP;
using GARVENEX.CarrierClass;
using Carrier.Base;
using GARVENEX.CommonObject;
using GARVENEX.CommonObject.BaseObj;
using GARVENEX.CommonObject.Control;
using GARVENEX.CommonObject.Objects;
using GARVENEX.GARVENEXManager;
using GARVENEX.CommonFunction;
using GARVENEX.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GARVENEX.AirLineB2B.Controls
{
    /// <summary>
    /// Hands out one live instance through Instance. The constructor is public, so separate
    /// instances can also be created, and each one attaches its own handlers to the shared cache.
    /// </summary>
    public class UC_GARVENEX : FHBaseUserControl
    {
        /// <summary>
        /// Order number of the row last clicked in dgvNewOrder. Every order job uses it as
        /// AirOrderNO, and the ticket window gets it as airOrderNo. A click on a header cell clears
        /// it to empty.
        /// </summary>
        private string book_no;

        /// <summary>
        /// PNR of the last clicked order row. It is separate from the text in tbPNR, which only the
        /// query paths read.
        /// </summary>
        private string pnr;

        /// <summary>
        /// Total price text from the row's 总价 column. It appears in the pay confirmation and is
        /// passed on as payPrice for Pay, Ticket and view-ticket jobs.
        /// </summary>
        private string pay;

        /// <summary>
        /// Cookie string filled by AirOpenWeb. btnOpenWeb_Click splits it on ';' into name=value
        /// pieces.
        /// </summary>
        private string OrderpostData;

        /// <summary>
        /// Address the carrier site is opened at. For every carrier except CZ it is also the
        /// address the cookies are set on.
        /// </summary>
        private string OrderpostURL;

        /// <summary>
        /// Extra text returned by AirOpenWeb. It is sent as the additional-headers argument of
        /// WebBrowser.Navigate, or handed to FrmOrders as strAddree on the Mono path.
        /// </summary>
        private string strStatic;

        /// <summary>
        /// Airline code of the clicked row. When it is empty, each order button stops with a
        /// message before any account lookup.
        /// </summary>
        private string carrier;

        /// <summary>
        /// B2B account name of the clicked row. It is compared case-insensitively with the
        /// configured accounts, so the job uses the account recorded on the row.
        /// </summary>
        private string b2buser;

        /// <summary>
        /// Channel number of the clicked row. btnOrderPay_Click stops without a message when it
        /// contains "MA".
        /// </summary>
        private string channelno;

        /// <summary>
        /// Set by the query buttons before a PNR reply arrives, and read by
        /// rtPNR4B2BCommandItem_OnChange. When true, the parsed PNR becomes the large PNR and a
        /// small PNR is taken from the reply text. The handler never resets it, so it keeps its
        /// value until the next button click.
        /// </summary>
        public bool bigClick;

        /// <summary>
        /// Backing field of Instance. It is replaced once the control it holds has been disposed.
        /// </summary>
        private static UC_GARVENEX _instance;

        /// <summary>
        /// Last browser created by btnOpenWeb_Click. It is kept so that the next click or Dispose
        /// can release it.
        /// </summary>
        private WebBrowser openWebBrowser;

        /// <summary>
        /// Container that owns the timer and the binding sources created for the queue grid, and is
        /// disposed together with the control.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// A 1x1 picture box holding the animated processing image. On each timer tick gifAnimation
        /// copies its Image into the first cell of every queue row.
        /// </summary>
        private PictureBox picProcessing;

        private DataGridViewImageColumn dataGridViewImageColumn1;

        /// <summary>
        /// Enabled in InitializeComponent and left at the default 100 ms interval. Each tick
        /// refreshes the image cells of the queue grid.
        /// </summary>
        private Timer timGifAnimation;

        private SplitContainer splitContainer1;

        private SplitContainer splitContainer2;

        private GroupBox groupBox2;

        /// <summary>
        /// Bound to the DataTable built by LoadDgvNewOrder. Its columns are defined by hand and
        /// bound by DataPropertyName, so a renamed table column leaves the matching grid column
        /// empty.
        /// </summary>
        private DataGridView dgvNewOrder;

        private Panel panel2;

        private Panel plPnrInfo;

        /// <summary>
        /// Shows the raw PNR reply. It carries an "RT:" prefix unless the free PID is in use.
        /// </summary>
        private RichTextBox rtbPNRInfo;

        private Panel plComparePrice;

        private Button btnCarrierConfig;

        /// <summary>
        /// PNR input box. It is public, and rtPNR4B2BCommandItem_OnChange also overwrites it with
        /// the converted large PNR before calling btnBigPnrCarrier_Click.
        /// </summary>
        public TextBox tbPNR;

        private Label lbPNR;

        private Button btnRTPNR;

        private Panel panel1;

        private Button btnTktOut;

        private Button btnOrderCancel;

        private Button btnOrderPay;

        private Button btnRefundTicket;

        private Button btnwebOrderInfo;

        private Button btnOrderSuspend;

        private Button btnOrderResume;

        private Button btnShengCang;

        private Button btnErrorRefund;

        private Button btnOpenWeb;

        private Button btnAllOrder;

        private Button btnViewTkt;

        private Button btnCarrierOrder;

        /// <summary>
        /// Filled by InitCarrier. Its SelectedValue is the carrier name or code that
        /// btnBigPnrCarrier_Click uses, and code also sets it to a converted airline code.
        /// </summary>
        private ComboBox cmbCarrier;

        private Button btnBigPnrCarrier;

        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;

        private DataGridViewTextBoxColumn Column3;

        private DataGridViewTextBoxColumn col_carrier;

        private DataGridViewTextBoxColumn Column1;

        private DataGridViewTextBoxColumn Column13;

        private DataGridViewTextBoxColumn Column11;

        private DataGridViewTextBoxColumn Column10;

        private DataGridViewTextBoxColumn Column12;

        private DataGridViewTextBoxColumn Column8;

        private DataGridViewTextBoxColumn Column9;

        private DataGridViewTextBoxColumn col_passengers;

        private DataGridViewTextBoxColumn Col_stateName;

        private DataGridViewTextBoxColumn Column4;

        private DataGridViewTextBoxColumn Column5;

        private DataGridViewTextBoxColumn Column6;

        private DataGridViewTextBoxColumn Column2;

        private DataGridViewTextBoxColumn Column7;

        private DataGridViewTextBoxColumn cab;

        private GroupBox groupBox1;

        /// <summary>
        /// Bound to the running PNR jobs through a BindingSource. Its image column has no data
        /// property, so gifAnimation fills it.
        /// </summary>
        private DataGridView dgvPNRQueue;

        private DataGridViewImageColumn StatusImage;

        private DataGridViewTextBoxColumn StateName;

        /// <summary>
        /// Creates the control on first use and again after it has been disposed, so callers never
        /// receive a disposed instance.
        /// </summary>
        public static UC_GARVENEX Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new UC_GARVENEX();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Every text field starts as an empty string, so an order button clicked before any row is
        /// selected fails the empty-carrier check instead of hitting a null.
        /// </summary>
        public UC_GARVENEX()
        {
            book_no = string.Empty;
            pnr = string.Empty;
            pay = string.Empty;
            OrderpostData = string.Empty;
            OrderpostURL = string.Empty;
            strStatic = string.Empty;
            carrier = string.Empty;
            b2buser = string.Empty;
            channelno = string.Empty;
            bigClick = false;
            InitializeComponent();
            // With auto-generation off, the grids show only their designer columns. Otherwise
            // every DataTable column or item property would add a column of its own.
            dgvPNRQueue.AutoGenerateColumns = false;
            dgvNewOrder.AutoGenerateColumns = false;
            // The handlers are attached to the shared InfoCache and are detached again in Dispose.
            InfoCache.Cache.isRunningPNR.OnChange += isRunningPNR_OnChange;
            InfoCache.Cache.b2bNewOrderItem.OnChange += b2bNewOrderItem_OnChange;
            InfoCache.Cache.rtPNR4B2BCommandItem.OnChange += rtPNR4B2BCommandItem_OnChange;
            InfoCache.Cache.showTktInfo.OnChange += showTktInfo_OnChange;
            InfoCache.Cache.b2bPnrItem.OnChange += b2bPnrItem_OnChange;
            // The animated image is looked up by resource name. GetObject returns null for a name
            // it does not know, which would leave picProcessing and the queue image cells blank.
            picProcessing.Image = (Image)Resources.ResourceManager.GetObject("PROCESS_PROCESSING");
            // This new style replaces the header style set in InitializeComponent. It carries only
            // centred alignment, so that style's colours, font and padding are dropped.
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle
            {
                Alignment = DataGridViewContentAlignment.MiddleCenter
            };
            dgvNewOrder.ColumnHeadersDefaultCellStyle = defaultCellStyle;
        }

        /// <summary>
        /// WinINet's InternetSetCookie. btnOpenWeb_Click uses it to put the carrier session cookies
        /// into the store that the IE-based WebBrowser reads when it navigates.
        /// </summary>
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool InternetSetCookie(string lpszUrlName, string lbszCookieName, string lpszCookieData);

        /// <summary>
        /// Runs when the control first loads. With no configured carrier accounts it warns and
        /// opens the account settings page, but loading goes on either way. picProcessing is then
        /// brought in front of the split container, and the order grid and carrier list are filled.
        /// </summary>
        private void UC_GARVENEX_Load(object sender, EventArgs e)
        {
            if (InfoCache.CarrierUserDic.Count == 0)
            {
                MyMessageBox.Show("请预先配置B2B账号密码，否则程序无法正常运行.");
                GARVENEXSetting.SysSetting.Instance.Show(GARVENEXSetting.Interface.SysSettingEnum.CarrierUsers);
            }
            picProcessing.BringToFront();
            LoadDgvNewOrder();
            InitCarrier();
        }

        /// <summary>
        /// Handles a PNR pushed from elsewhere as "carrier|PNR". It finds the in-use accounts for
        /// that carrier, lets the user choose when there are several, queues a Policy job and
        /// switches the main tab to the B2B page. It re-invokes itself on the UI thread because it
        /// shows dialogs and message boxes.
        /// </summary>
        private void b2bPnrItem_OnChange(CommonItem commonItem)
        {
            if (InvokeRequired)
            {
                Invoke(new InfoChangeHandler(b2bPnrItem_OnChange), commonItem);
                return;
            }
            // Closes any open wait form before a message box or the account dialog can appear.
            InfoCache.Cache.closeWaitFormItem.Change();
            try
            {
                // Info is "carrier|PNR" (a code or one of the names below). Without a '|',
                // Split()[1] throws and the catch below shows the message. A null Info throws at Trim.
                if (string.IsNullOrEmpty(commonItem.Info.Trim()))
                {
                    return;
                }
                // The check is for fewer than 7 characters, because Info carries the carrier
                // prefix and '|' as well. Such a query is refused and nothing is queued.
                if (commonItem.Info.Length < 7)
                {
                    MyMessageBox.Show("非6位PNR，程序只接受6位PNR的处理.");
                    return;
                }
                List<GARVENEXSetting.DB.CarrierUsers> list = new List<GARVENEXSetting.DB.CarrierUsers>();
                // Info is split twice and only the first two pieces are used, so any further '|'
                // parts are ignored.
                string carrierName = commonItem.Info.Split('|')[0];
                string pnr = commonItem.Info.Split('|')[1];
                // The names 南航, 东航, 白云 and 同程 map to the codes CZ, MU, GD and TC. Any other value
                // is compared with the account code as it stands. Only accounts whose inuse is 1
                // are kept, so "东航|ABC123" collects every in-use MU account.
                foreach (GARVENEXSetting.DB.CarrierUsers value2 in InfoCache.CarrierUserDic.Values)
                {
                    if (carrierName == "南航")
                    {
                        if (value2.carrier == "CZ" && value2.inuse == 1)
                        {
                            AddCarrierUsers(list, value2);
                        }
                        continue;
                    }
                    switch (carrierName)
                    {
                        case "东航":
                            if (value2.carrier == "MU" && value2.inuse == 1)
                            {
                                AddCarrierUsers(list, value2);
                            }
                            continue;
                        case "白云":
                            if (value2.carrier == "GD" && value2.inuse == 1)
                            {
                                AddCarrierUsers(list, value2);
                            }
                            continue;
                        case "同程":
                            if (value2.carrier == "TC" && value2.inuse == 1)
                            {
                                AddCarrierUsers(list, value2);
                            }
                            continue;
                    }
                    if (value2.carrier == carrierName && value2.inuse == 1)
                    {
                        AddCarrierUsers(list, value2);
                    }
                }
                if (list == null || list.Count == 0)
                {
                    MyMessageBox.Show("系统中没有配置：" + carrierName + "的账户，请配置后使用.");
                    return;
                }
                // A single account is used directly. With several, FrmSelectCarrierUser opens
                // modally, and cancelling ends the request with a message. The form is disposed on
                // both paths.
                GARVENEXSetting.DB.CarrierUsers carrierUsers = new GARVENEXSetting.DB.CarrierUsers();
                if (list.Count == 1)
                {
                    carrierUsers = list[0];
                }
                else if (list.Count > 1)
                {
                    FrmSelectCarrierUser frmSelectCarrierUser = new FrmSelectCarrierUser();
                    frmSelectCarrierUser.lcu = list;
                    frmSelectCarrierUser.pnr = pnr;
                    DialogResult dialogResult = frmSelectCarrierUser.ShowDialog();
                    if (dialogResult == DialogResult.OK)
                    {
                        carrierUsers = frmSelectCarrierUser.SelectedCarrierUser;
                        frmSelectCarrierUser.Dispose();
                    }
                    else
                    {
                        frmSelectCarrierUser.Dispose();
                        MyMessageBox.Show("您取消了处理.");
                        return;
                    }
                }
                // The job starts in Policy with no ticket and no small PNR. The base account gets
                // every account field except ext2. isgroup compares the upper-cased carrier name
                // with supportCarrierGroup, so a display name such as 南航 matches only if that list
                // holds the name itself.
                PNRQueueInfo pNRQueueInfo = new PNRQueueInfo();
                CarrierUsersBase carrierUserBase = new CarrierUsersBase
                {
                    carrier = carrierUsers.carrier,
                    b2buser = carrierUsers.b2buser,
                    b2bpwd = carrierUsers.b2bpwd,
                    vipcode = carrierUsers.vipcode,
                    linkphone = carrierUsers.linkphone,
                    linkman = carrierUsers.linkman,
                    ext1 = carrierUsers.ext1
                };
                pNRQueueInfo.carrierUserBase = carrierUserBase;
                pNRQueueInfo.PNR = pnr;
                pNRQueueInfo.State = PNRState.Policy;
                pNRQueueInfo.TicketState = TicketState.No;
                pNRQueueInfo.SmallPNR = "";
                pNRQueueInfo.equalTicketPrice = false;
                pNRQueueInfo.isgroup = Carrier.Base.SystemSettings.supportCarrierGroup.Contains(carrierName.ToUpper());
                PNRQueueInfo queue = pNRQueueInfo;
                PNRProcessor.RunPNR(queue);
                // Info is set before Change is raised, so whatever reacts to the change sees
                // B2BPage as the new tab.
                InfoCache.Cache.CurrentTabItem.Info = "B2BPage";
                InfoCache.Cache.CurrentTabItem.Change();
            }
            catch (Exception ex)
            {
                // Any failure, including an Info without '|', ends in a message box instead of
                // leaving the event unhandled.
                MyMessageBox.Show(ex.Message, "程序出错啦！");
            }
        }

        private void isRunningPNR_OnChange(CommonItem infoItem)
        {
            if (InvokeRequired)
            {
                Invoke(new InfoChangeHandler(isRunningPNR_OnChange), infoItem);
                return;
            }
            // The binding source is owned by components and disposed with this control. A new one
            // is created on every change and the previous one is released.
            BindingSource previousBindingSource = dgvPNRQueue.DataSource as BindingSource;
            BindingSource bindingSource = new BindingSource(components);
            // The grid's StateName column binds to a StateName property on each running item. The
            // image column is left for gifAnimation to fill.
            bindingSource.DataSource = InfoCache.Cache.isRunningPNR.runPNRItem.Values;
            dgvPNRQueue.DataSource = bindingSource;
            if (previousBindingSource != null)
            {
                previousBindingSource.Dispose();
            }
        }

        /// <summary>
        /// Binds the queue grid to an empty table with PNR and StateName columns. Auto-generation
        /// is off, so only StateName matches a grid column.
        /// </summary>
        private void initPnrQueuetable()
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("PNR", Type.GetType("System.String"));
            dataTable.Columns.Add("StateName", Type.GetType("System.String"));
            dgvPNRQueue.DataSource = dataTable;
        }

        /// <summary>
        /// Reloads the new-order grid from the local database each time the cache reports a change
        /// in new orders.
        /// </summary>
        private void b2bNewOrderItem_OnChange(CommonItem infoItem)
        {
            if (InvokeRequired)
            {
                Invoke(new InfoChangeHandler(b2bNewOrderItem_OnChange), infoItem);
            }
            else
            {
                LoadDgvNewOrder();
            }
        }

        /// <summary>
        /// Opens the ticket window for the job and payment reply held in showTktInfo. pqi, its
        /// carrierUserBase and par must all be set before Change is raised, which btnViewTkt_Click
        /// does.
        /// </summary>
        private void showTktInfo_OnChange(CommonItem infoItem)
        {
            if (InvokeRequired)
            {
                Invoke(new InfoChangeHandler(showTktInfo_OnChange), infoItem);
            }
            else
            {
                ShowTicket(InfoCache.Cache.showTktInfo.pqi.carrierUserBase.carrier, InfoCache.Cache.showTktInfo.pqi.carrierUserBase.b2buser, InfoCache.Cache.showTktInfo.pqi.PNR, InfoCache.Cache.showTktInfo.pqi.AirOrderNO, InfoCache.Cache.showTktInfo.pqi.payPrice, InfoCache.Cache.showTktInfo.par.lcti, InfoCache.Cache.showTktInfo.par.accountno, InfoCache.Cache.showTktInfo.par.PayType, InfoCache.Cache.showTktInfo.par.available_balance, InfoCache.Cache.showTktInfo.par.credit_available_amount, InfoCache.Cache.showTktInfo.par.contract_credit_available_amount);
            }
        }

        /// <summary>
        /// Looks up the carrier name from the code, then opens a non-modal XFrmTktOut with the
        /// payment account, balances and ticket list. If building or showing that window throws, a
        /// plain message box lists each passenger's name and ticket number instead. The window's
        /// airOrderNo comes from the book_no field of the last grid click, not from strOrderNo.
        /// </summary>
        private void ShowTicket(string AirCode, string strB2BName, string strPNR, string strOrderNo, string strPay, List<CommTktInfo> lTktInfos, string strPay_logon_id, string strPay_type, string strAvailable_balance, string strCredit_available_amount, string strContract_credit_available_amount)
        {
            MethodInvoker method = null;
            // Off the UI thread, the call is wrapped in a delegate that captures all eleven
            // arguments and runs again on the UI thread through Invoke.
            if (InvokeRequired)
            {
                if (method == null)
                {
                    method = delegate
                    {
                        ShowTicket(AirCode, strB2BName, strPNR, strOrderNo, strPay, lTktInfos, strPay_logon_id, strPay_type, strAvailable_balance, strCredit_available_amount, strContract_credit_available_amount);
                    };
                }
                Invoke(method);
                return;
            }
            string carrierName = "";
            CarrierInfo carrierInfo = new CarrierInfo();
            carrierInfo.carrierCode = AirCode;
            // An unknown code that makes getCarrierName throw leaves the carrier name empty.
            try
            {
                carrierName = carrierInfo.getCarrierName();
            }
            catch
            {
            }
            try
            {
                XFrmTktOut xFrmTktOut = new XFrmTktOut();
                xFrmTktOut.pay = strPay;
                xFrmTktOut.Text = "PNR：" + strPNR + "  出票界面";
                xFrmTktOut.title = string.Format("航空公司：{0}  B2B账号：{1}  PNR：{2}", carrierName, strB2BName, strPNR);
                xFrmTktOut.pay_logon_id = strPay_logon_id;
                xFrmTktOut.pay_type = strPay_type;
                xFrmTktOut.available_balance = strAvailable_balance;
                xFrmTktOut.credit_available_amount = strCredit_available_amount;
                xFrmTktOut.contract_credit_available_amount = strContract_credit_available_amount;
                xFrmTktOut.tkts = lTktInfos;
                xFrmTktOut.airOrderNo = book_no;
                xFrmTktOut.Show();
            }
            catch (Exception)
            {
                // In this fallback every ticket adds one "name:ticket number" line after the
                // heading. lTktInfos must not be null, or the fallback throws as well.
                string message = string.Format("航空公司：{0}   B2B账号：{1}   PNR：{2} 的出票情况如下：", carrierName, strB2BName, strPNR);
                foreach (CommTktInfo lTktInfo in lTktInfos)
                {
                    message = message + lTktInfo.name + ":" + lTktInfo.tktno + System.Environment.NewLine;
                }
                MessageBox.Show(message, "PNR：" + strPNR + "  出票界面", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void timGifAnimation_Tick(object sender, EventArgs e)
        {
            gifAnimation();
        }

        /// <summary>
        /// Runs on every timer tick and re-invokes itself on the UI thread if needed. It writes
        /// picProcessing's image into column 0 of each queue row and invalidates that cell so it is
        /// painted again. With no rows, nothing happens.
        /// </summary>
        private void gifAnimation()
        {
            if (InvokeRequired)
            {
                Invoke(new ImgHandler(gifAnimation));
                return;
            }
            if (dgvPNRQueue.Rows.Count > 0)
            {
                for (int i = 0; i < dgvPNRQueue.Rows.Count; i++)
                {
                    dgvPNRQueue.Rows[i].Cells[0].Value = picProcessing.Image;
                    dgvPNRQueue.InvalidateCell(0, i);
                }
            }
        }

        /// <summary>
        /// Builds the new-order grid. It reads new orders from the local database, adds two display
        /// columns and fills them row by row, binds the grid, and, when there are rows, runs the
        /// row-0 cell click so that the buttons and the order fields match the first order.
        /// </summary>
        private void LoadDgvNewOrder()
        {
            if (InvokeRequired)
            {
                Invoke(new LoadOrderHandler(LoadDgvNewOrder));
                return;
            }
            // The table must have the 订单状态, 航空公司, 行程 and 儿童 columns, plus the ones
            // dgvNewOrder_CellClick reads. Reading a missing column throws.
            DataTable newOrder = Carrier.DB.LocalOrder.getNewOrder();
            // The names of the two added columns match the DataPropertyName of two grid columns.
            // Adding them throws a duplicate-name exception if the table already has them.
            newOrder.Columns.Add("订单状态名", typeof(string));
            newOrder.Columns.Add("航空公司名称", typeof(string));
            CarrierInfo carrierInfo = new CarrierInfo();
            string[] sZMArray = InfoCache.SZMArray;
            foreach (DataRow row in newOrder.Rows)
            {
                row["订单状态名"] = GarvenexOP.GetOrderStateName(row["订单状态"].ToString());
                // One CarrierInfo is reused for every row by resetting carrierCode. When
                // getCarrierName throws for a code, that row's name cell stays DBNull.
                carrierInfo.carrierCode = row["航空公司"].ToString();
                try
                {
                    row["航空公司名称"] = carrierInfo.getCarrierName();
                }
                catch
                {
                }
                // A cell equal to the first three characters of an SZMArray entry is replaced by
                // the whole entry, and the first match wins. For example, the cell "ABC" and the
                // entry "ABCdef" give "ABCdef"; a cell with no match is left as it is. Every entry
                // needs at least three characters for Substring.
                foreach (string entry in sZMArray)
                {
                    if (row["行程"].ToString() == entry.Substring(0, 3))
                    {
                        row["行程"] = entry;
                        break;
                    }
                }
                // The same lookup runs on the 儿童 column, which the grid shows under the header 到达.
                foreach (string entry in sZMArray)
                {
                    if (row["儿童"].ToString() == entry.Substring(0, 3))
                    {
                        row["儿童"] = entry;
                        break;
                    }
                }
            }
            dgvNewOrder.DataSource = newOrder;
            if (newOrder.Rows.Count > 0)
            {
                // Column 0 of row 0 passes the index checks in dgvNewOrder_CellClick, so the first
                // row of DefaultView sets the button states and the order fields.
                dgvNewOrder_CellClick(dgvNewOrder, new DataGridViewCellEventArgs(0, 0));
            }
        }

        /// <summary>
        /// Enables the order buttons that suit the clicked row's 订单状态 and stores that row's order
        /// fields for the buttons to read. Rows are read through DataTable.DefaultView, which is
        /// what the grid displays and sorts, so e.RowIndex stays aligned with it.
        /// </summary>
        private void dgvNewOrder_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != -1 && e.RowIndex != -1)
            {
                DataTable dataTable = (DataTable)dgvNewOrder.DataSource;
                string state = dataTable.DefaultView[e.RowIndex]["订单状态"].ToString();
                if (state != null)
                {
                    // PendingPayment enables only pay and cancel, OutTicketNow only ticketing,
                    // OutTicketSucceed refund, suspend, resume, 升舱, error refund and view ticket,
                    // and Cancelled none. Any other state leaves the buttons as the previous row
                    // set them.
                    if (!(state == "PendingPayment"))
                    {
                        if (state == "OutTicketNow")
                        {
                            btnOrderCancel.Enabled = false;
                            btnOrderPay.Enabled = false;
                            btnTktOut.Enabled = true;
                            btnRefundTicket.Enabled = false;
                            btnOrderSuspend.Enabled = false;
                            btnOrderResume.Enabled = false;
                            btnShengCang.Enabled = false;
                            btnErrorRefund.Enabled = false;
                            btnViewTkt.Enabled = false;
                        }
                        else if (state == "OutTicketSucceed")
                        {
                            btnOrderCancel.Enabled = false;
                            btnOrderPay.Enabled = false;
                            btnTktOut.Enabled = false;
                            btnRefundTicket.Enabled = true;
                            btnOrderSuspend.Enabled = true;
                            btnOrderResume.Enabled = true;
                            btnShengCang.Enabled = true;
                            btnErrorRefund.Enabled = true;
                            btnViewTkt.Enabled = true;
                        }
                        else if (state == "Cancelled")
                        {
                            btnOrderCancel.Enabled = false;
                            btnOrderPay.Enabled = false;
                            btnTktOut.Enabled = false;
                            btnRefundTicket.Enabled = false;
                            btnOrderSuspend.Enabled = false;
                            btnOrderResume.Enabled = false;
                            btnShengCang.Enabled = false;
                            btnErrorRefund.Enabled = false;
                            btnViewTkt.Enabled = false;
                        }
                    }
                    else
                    {
                        btnOrderCancel.Enabled = true;
                        btnOrderPay.Enabled = true;
                        btnTktOut.Enabled = false;
                        btnRefundTicket.Enabled = false;
                        btnOrderSuspend.Enabled = false;
                        btnOrderResume.Enabled = false;
                        btnShengCang.Enabled = false;
                        btnErrorRefund.Enabled = false;
                        btnViewTkt.Enabled = false;
                    }
                }
                // Every order button reads these fields. The 渠道号 value goes only into channelno.
                book_no = dataTable.DefaultView[e.RowIndex]["订单号"].ToString();
                pnr = dataTable.DefaultView[e.RowIndex]["PNR"].ToString();
                pay = dataTable.DefaultView[e.RowIndex]["总价"].ToString();
                carrier = dataTable.DefaultView[e.RowIndex]["航空公司"].ToString();
                channelno = dataTable.DefaultView[e.RowIndex]["渠道号"].ToString();
                b2buser = dataTable.DefaultView[e.RowIndex]["B2B用户名"].ToString();
            }
            else
            {
                // A header click has an index of -1, so the fields are cleared and the order
                // buttons stop at the empty-carrier check. channelno keeps its last value.
                book_no = string.Empty;
                pnr = string.Empty;
                pay = string.Empty;
                carrier = string.Empty;
                b2buser = string.Empty;
            }
        }

        /// <summary>
        /// Queries the PNR typed into tbPNR and is public, so other code can trigger it too. Input
        /// that GarvenexOP.isRight rejects stops with a message.
        /// </summary>
        public void btnRTPNR_Click(object sender, EventArgs e)
        {
            // Resetting bigClick first means a logged-in query is treated as a small PNR. The
            // branch without a login sets it back to true.
            bigClick = false;
            if (!GarvenexOP.isRight(tbPNR.Text.Trim()))
            {
                btnRTPNR.Enabled = true;
                MyMessageBox.Show("请输入正确的PNR码！");
                return;
            }
            try
            {
                // Without a PID login the query goes through BigPnrProcessor and its reply arrives
                // later through rtPNR4B2BCommandItem, hence the wait form. With a login,
                // GarvenexOP.GetPNRInfo is used.
                if (!InfoCache.Cache.PidLoginItem.IsLogin)
                {
                    bigClick = true;
                    ProgressForm.OpenWaitFormOperate("正在连接远程服务器", "关闭");
                    GARVENEXManager.BigPnrProcessor.RunRtPnr_small(tbPNR.Text.Trim());
                }
                else
                {
                    // The input is focused and selected so the next PNR can be typed over it.
                    tbPNR.Focus();
                    tbPNR.SelectAll();
                    GarvenexOP.GetPNRInfo(tbPNR.Text.Trim());
                }
            }
            catch (Exception ex)
            {
                MyMessageBox.Show(ex.Message, "程序出错啦！");
            }
        }

        /// <summary>
        /// Queues a Policy job for the typed PNR, taken as a large PNR, under the carrier chosen in
        /// cmbCarrier. Group carriers in supportCarrierGroup are refused first, then the PNR format
        /// and the combo choice are checked. rtPNR4B2BCommandItem_OnChange also calls it with null
        /// arguments after setting tbPNR and cmbCarrier.
        /// </summary>
        private void btnBigPnrCarrier_Click(object sender, EventArgs e)
        {
            bigClick = true;
            // SelectedValue must not be null here. InitCarrier selects index 0, which provides a
            // value as long as the carrier list is not empty.
            string carrierName = cmbCarrier.SelectedValue.ToString();
            if (Carrier.Base.SystemSettings.supportCarrierGroup.Contains(carrierName.ToUpper()))
            {
                MessageBox.Show("本航空公司暂时不支持大编码PNR解析,请将本航空公司的大编码添加到小编码白名单,谢谢");
                return;
            }
            if (!GarvenexOP.isRight(tbPNR.Text.Trim()))
            {
                btnRTPNR.Enabled = true;
                MyMessageBox.Show("请输入正确的PNR码！");
                return;
            }
            // This placeholder check reads the combo's display text, while carrierName was taken
            // from its value.
            if (string.Equals(cmbCarrier.Text, "请选择") || string.IsNullOrEmpty(cmbCarrier.Text))
            {
                MyMessageBox.Show("请先选择大编码PNR的航空公司！");
                return;
            }
            string pnr = tbPNR.Text.Trim();
            List<GARVENEXSetting.DB.CarrierUsers> list = new List<GARVENEXSetting.DB.CarrierUsers>();
            // Accounts are matched the same way as in b2bPnrItem_OnChange: the four display names
            // map to CZ, MU, GD and TC, any other name must equal the account code, and only
            // in-use accounts count.
            foreach (GARVENEXSetting.DB.CarrierUsers value3 in InfoCache.CarrierUserDic.Values)
            {
                if (carrierName == "南航")
                {
                    if (value3.carrier == "CZ" && value3.inuse == 1)
                    {
                        AddCarrierUsers(list, value3);
                    }
                    continue;
                }
                switch (carrierName)
                {
                    case "东航":
                        if (value3.carrier == "MU" && value3.inuse == 1)
                        {
                            AddCarrierUsers(list, value3);
                        }
                        continue;
                    case "白云":
                        if (value3.carrier == "GD" && value3.inuse == 1)
                        {
                            AddCarrierUsers(list, value3);
                        }
                        continue;
                    case "同程":
                        if (value3.carrier == "TC" && value3.inuse == 1)
                        {
                            AddCarrierUsers(list, value3);
                        }
                        continue;
                }
                if (value3.carrier == carrierName && value3.inuse == 1)
                {
                    AddCarrierUsers(list, value3);
                }
            }
            if (list == null || list.Count == 0)
            {
                MyMessageBox.Show("系统中没有配置：" + carrierName + "的账户，请配置后使用.");
                return;
            }
            GARVENEXSetting.DB.CarrierUsers carrierUsers = new GARVENEXSetting.DB.CarrierUsers();
            if (list.Count == 1)
            {
                carrierUsers = list[0];
            }
            else if (list.Count > 1)
            {
                FrmSelectCarrierUser frmSelectCarrierUser = new FrmSelectCarrierUser();
                frmSelectCarrierUser.lcu = list;
                frmSelectCarrierUser.pnr = pnr;
                DialogResult dialogResult = frmSelectCarrierUser.ShowDialog();
                if (dialogResult == DialogResult.OK)
                {
                    carrierUsers = frmSelectCarrierUser.SelectedCarrierUser;
                    frmSelectCarrierUser.Dispose();
                }
                else
                {
                    frmSelectCarrierUser.Dispose();
                    MyMessageBox.Show("您取消了处理.");
                    return;
                }
            }
            PNRQueueInfo pNRQueueInfo = new PNRQueueInfo();
            CarrierUsersBase carrierUserBase = new CarrierUsersBase
            {
                carrier = carrierUsers.carrier,
                b2buser = carrierUsers.b2buser,
                b2bpwd = carrierUsers.b2bpwd,
                vipcode = carrierUsers.vipcode,
                linkphone = carrierUsers.linkphone,
                linkman = carrierUsers.linkman,
                ext1 = carrierUsers.ext1
            };
            pNRQueueInfo.carrierUserBase = carrierUserBase;
            pNRQueueInfo.PNR = pnr;
            pNRQueueInfo.State = PNRState.Policy;
            pNRQueueInfo.TicketState = TicketState.No;
            pNRQueueInfo.SmallPNR = "";
            pNRQueueInfo.equalTicketPrice = false;
            // Group carriers returned at the start, so this is false unless supportCarrierGroup
            // changed while the account dialog was open.
            pNRQueueInfo.isgroup = Carrier.Base.SystemSettings.supportCarrierGroup.Contains(carrierName.ToUpper());
            PNRQueueInfo queue = pNRQueueInfo;
            // Unlike b2bPnrItem_OnChange, this path does not switch the current tab.
            PNRProcessor.RunPNR(queue);
        }

        /// <summary>
        /// Adds a copy of the account, not the cached object, so changes to list entries leave
        /// InfoCache.CarrierUserDic as it was. ext2 is copied and inuse is not.
        /// </summary>
        private static void AddCarrierUsers(List<GARVENEXSetting.DB.CarrierUsers> lcu, GARVENEXSetting.DB.CarrierUsers carrierUser)
        {
            GARVENEXSetting.DB.CarrierUsers item = new GARVENEXSetting.DB.CarrierUsers
            {
                b2buser = carrierUser.b2buser,
                b2bpwd = carrierUser.b2bpwd,
                carrier = carrierUser.carrier,
                vipcode = carrierUser.vipcode,
                linkphone = carrierUser.linkphone,
                linkman = carrierUser.linkman,
                ext1 = carrierUser.ext1,
                ext2 = carrierUser.ext2
            };
            lcu.Add(item);
        }

        /// <summary>
        /// Binds the carrier combo to GarvenexOP.InitCarrierData, showing comboxText and using
        /// comboxVlaue as the value, then selects the first item. If the list is empty, setting
        /// SelectedIndex to 0 throws.
        /// </summary>
        private void InitCarrier()
        {
            List<ComboxItem> dataSource = GarvenexOP.InitCarrierData();
            cmbCarrier.DisplayMember = "comboxText";
            cmbCarrier.ValueMember = "comboxVlaue";
            cmbCarrier.DataSource = dataSource;
            cmbCarrier.SelectedIndex = 0;
        }

        /// <summary>
        /// Handles the reply to a PNR query. With the free PID in use, a failed reply only shows
        /// its text. An "ERROR" reply shows a message. Any other reply is shown in rtbPNRInfo: a
        /// split-trip reply converts the typed PNR and reruns the large-PNR button, and other
        /// replies are parsed as PnrInfo and, unless cancelled, queued as a Policy job under the
        /// large PNR.
        /// </summary>
        private void rtPNR4B2BCommandItem_OnChange(CommonItem commonItem)
        {
            if (InvokeRequired)
            {
                Invoke(new InfoChangeHandler(rtPNR4B2BCommandItem_OnChange), commonItem);
                return;
            }
            // Closes the wait form opened by btnRTPNR_Click before any message can appear.
            InfoCache.Cache.closeWaitFormItem.Change();
            if (InfoCache.Cache.IsUseFreePid && !commonItem.isSuccess)
            {
                if (!string.IsNullOrEmpty(commonItem.Info))
                {
                    MyMessageBox.Show(commonItem.Info);
                }
                return;
            }
            try
            {
                // A null Info throws at Trim and is reported by the catch. An empty or blank Info
                // is ignored.
                if (string.IsNullOrEmpty(commonItem.Info.Trim()))
                {
                    return;
                }
                if (!(commonItem.Info == "ERROR"))
                {
                    rtbPNRInfo.Text = (InfoCache.Cache.IsUseFreePid ? commonItem.Info : ("RT:" + commonItem.Info));
                    // The phrase tested here says the trip was split into two segments. In that
                    // case the typed PNR is converted and handled as a large PNR.
                    if (commonItem.Info.Contains("行程已成功拆分为以下两段"))
                    {
                        ProgressForm.OpenWaitFormOperate("正在连接远程服务器", "关闭");
                        string akNO = string.Empty;
                        string bigPnr;
                        // The wait form opened just above is closed here, before any dialog, also
                        // when the conversion throws. The conversion call runs on the UI thread
                        // and blocks it until it returns.
                        try
                        {
                            bigPnr = GarvenexOP.ConvertSmallToBigPNR(tbPNR.Text.Trim(), out akNO);
                        }
                        finally
                        {
                            InfoCache.Cache.closeWaitFormItem.Change();
                        }
                        if (!string.IsNullOrEmpty(bigPnr) && !string.IsNullOrEmpty(akNO))
                        {
                            // tbPNR and cmbCarrier are set before the call because
                            // btnBigPnrCarrier_Click reads both. That call also sets bigClick to
                            // true.
                            tbPNR.Text = bigPnr;
                            cmbCarrier.SelectedValue = akNO;
                            btnBigPnrCarrier_Click(null, null);
                        }
                        else
                        {
                            MyMessageBox.Show("大编码PNR转换失败！");
                        }
                    }
                    else
                    {
                        PnrInfo pnrInfo = new PnrInfo(commonItem.Info);
                        // After a large-PNR query, the parsed PNR moves to LargePNR. The small PNR
                        // is the text between the first and second '/' of the third-from-last '$'
                        // field. For example, fields ending "X/ABC123", "p", "q" give ABC123. A
                        // result that is not six characters long, or an index error, keeps the
                        // parsed PNR.
                        if (bigClick)
                        {
                            pnrInfo.LargePNR = pnrInfo.PNR;
                            string rtText = commonItem.Info;
                            rtText = rtText.Replace("RT:", "").Replace("RT:", "");
                            string[] fields = rtText.Split('$');
                            try
                            {
                                string field = fields[fields.Length - 3];
                                string smallPnr = field.Split('/')[1];
                                if (smallPnr.Length == 6)
                                {
                                    pnrInfo.PNR = smallPnr;
                                }
                            }
                            catch
                            {
                            }
                        }
                        // A cancelled PNR stops here, with the input selected again for a new
                        // entry.
                        if (pnrInfo.Cancelled)
                        {
                            tbPNR.Focus();
                            tbPNR.SelectAll();
                            MyMessageBox.Show("抱歉，您查询的PNR已经失效，请确认您的输入是否正确！", "提示");
                        }
                        else
                        {
                            // When no large PNR is known yet, it is looked up. A failure is
                            // swallowed and left to the empty check that follows.
                            if (string.IsNullOrEmpty(pnrInfo.LargePNR))
                            {
                                try
                                {
                                    string akNO2 = "";
                                    pnrInfo.LargePNR = GarvenexOP.ConvertSmallToBigPNR(pnrInfo.PNR, out akNO2);
                                }
                                catch
                                {
                                }
                            }
                            if (string.IsNullOrEmpty(pnrInfo.LargePNR))
                            {
                                MyMessageBox.Show("获取本PNR的大编码失败，请CT手工查询大编码再做处理！", "提示");
                            }
                            else
                            {
                                List<GARVENEXSetting.DB.CarrierUsers> list = new List<GARVENEXSetting.DB.CarrierUsers>();
                                // The account is chosen by the first flight segment's two-letter
                                // airline code. FlightInfo must have at least one entry, or an
                                // exception is thrown and its message is shown by the outer catch.
                                string carrier = pnrInfo.FlightInfo[0].AirlineEZM;
                                // Unlike the name-based matching elsewhere, accounts here are
                                // matched only by airline code and inuse equal to 1. Each one is
                                // copied field by field, including ext2.
                                foreach (GARVENEXSetting.DB.CarrierUsers value2 in InfoCache.CarrierUserDic.Values)
                                {
                                    if (value2.carrier == carrier && value2.inuse == 1)
                                    {
                                        GARVENEXSetting.DB.CarrierUsers carrierUsers = new GARVENEXSetting.DB.CarrierUsers();
                                        carrierUsers.b2buser = value2.b2buser;
                                        carrierUsers.b2bpwd = value2.b2bpwd;
                                        carrierUsers.carrier = value2.carrier;
                                        carrierUsers.vipcode = value2.vipcode;
                                        carrierUsers.linkphone = value2.linkphone;
                                        carrierUsers.linkman = value2.linkman;
                                        carrierUsers.ext1 = value2.ext1;
                                        carrierUsers.ext2 = value2.ext2;
                                        list.Add(carrierUsers);
                                    }
                                }
                                if (list == null || list.Count == 0)
                                {
                                    MyMessageBox.Show("系统中没有配置：" + pnrInfo.FlightInfo[0].AirlineEZM + "的账户，请配置后使用.");
                                }
                                else
                                {
                                    GARVENEXSetting.DB.CarrierUsers carrierUsers2 = new GARVENEXSetting.DB.CarrierUsers();
                                    if (list.Count == 1)
                                    {
                                        carrierUsers2 = list[0];
                                    }
                                    else if (list.Count > 1)
                                    {
                                        FrmSelectCarrierUser frmSelectCarrierUser = new FrmSelectCarrierUser();
                                        frmSelectCarrierUser.lcu = list;
                                        frmSelectCarrierUser.pnr = pnrInfo.LargePNR;
                                        DialogResult dialogResult = frmSelectCarrierUser.ShowDialog();
                                        if (dialogResult == DialogResult.OK)
                                        {
                                            carrierUsers2 = frmSelectCarrierUser.SelectedCarrierUser;
                                            frmSelectCarrierUser.Dispose();
                                        }
                                        else
                                        {
                                            frmSelectCarrierUser.Dispose();
                                            MyMessageBox.Show("您取消了处理.");
                                            return;
                                        }
                                    }
                                    // The job is queued under the large PNR and carries the small
                                    // PNR. It gets one PassengersInfo per traveler, with IdNo
                                    // taken from Foid and an empty ticket number. isgroup is not
                                    // set on this path.
                                    PNRQueueInfo pNRQueueInfo = new PNRQueueInfo();
                                    CarrierUsersBase carrierUserBase = new CarrierUsersBase
                                    {
                                        carrier = carrierUsers2.carrier,
                                        b2buser = carrierUsers2.b2buser,
                                        b2bpwd = carrierUsers2.b2bpwd,
                                        vipcode = carrierUsers2.vipcode,
                                        linkphone = carrierUsers2.linkphone,
                                        linkman = carrierUsers2.linkman,
                                        ext1 = carrierUsers2.ext1
                                    };
                                    pNRQueueInfo.carrierUserBase = carrierUserBase;
                                    pNRQueueInfo.PNR = pnrInfo.LargePNR;
                                    pNRQueueInfo.State = PNRState.Policy;
                                    pNRQueueInfo.TicketState = TicketState.No;
                                    pNRQueueInfo.SmallPNR = pnrInfo.PNR;
                                    List<PassengersInfo> list2 = new List<PassengersInfo>();
                                    // Traveler must not be null. An empty array gives an empty
                                    // passenger list.
                                    if (pnrInfo.Traveler.Length > 0)
                                    {
                                        Traveler[] traveler = pnrInfo.Traveler;
                                        foreach (Traveler traveler2 in traveler)
                                        {
                                            PassengersInfo passengersInfo = new PassengersInfo();
                                            passengersInfo.IdNo = traveler2.Foid;
                                            passengersInfo.PassengerName = traveler2.Name;
                                            passengersInfo.TicketNo = "";
                                            list2.Add(passengersInfo);
                                        }
                                    }
                                    pNRQueueInfo.passengersinfos = list2;
                                    pNRQueueInfo.equalTicketPrice = false;
                                    PNRQueueInfo queue = pNRQueueInfo;
                                    PNRProcessor.RunPNR(queue);
                                    InfoCache.Cache.CurrentTabItem.Info = "B2BPage";
                                    InfoCache.Cache.CurrentTabItem.Change();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // An ERROR reply shows this message and leaves rtbPNRInfo unchanged.
                    MyMessageBox.Show("大编码失效！");
                }
            }
            catch (Exception ex)
            {
                MyMessageBox.Show(ex.Message, "程序出错啦！");
            }
        }

        /// <summary>
        /// Opens the same account settings page that Load opens when no accounts are configured.
        /// </summary>
        private void btnCarrierConfig_Click(object sender, EventArgs e)
        {
            GARVENEXSetting.SysSetting.Instance.Show(GARVENEXSetting.Interface.SysSettingEnum.CarrierUsers);
        }

        /// <summary>
        /// Queues a Pay job for the selected order after the user confirms the PNR and amount. The
        /// account is the first configured one with the row's carrier and, ignoring case, its B2B
        /// user. The loop stops at that match, so the list holds at most one entry and the
        /// single-entry branch is the one that runs. GL accounts are refused.
        /// </summary>
        private void btnOrderPay_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(carrier))
            {
                MessageBox.Show("无航空公司，不能进行次操作型");
            }
            else if (MessageBox.Show("PNR：" + pnr + " 支付金额：" + pay + "，您确定要进行支付操作？", "温馨提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
            {
                // An order whose channel number contains MA ends here after the confirmation, with
                // no message and no job.
                if (channelno.Contains("MA"))
                {
                    return;
                }
                List<GARVENEXSetting.DB.CarrierUsers> list = new List<GARVENEXSetting.DB.CarrierUsers>();
                foreach (GARVENEXSetting.DB.CarrierUsers value in InfoCache.CarrierUserDic.Values)
                {
                    // Both b2buser values must be non-null for ToUpper. The grid click fills the
                    // field through ToString, so a DBNull cell becomes an empty string.
                    if (value.carrier == carrier && value.b2buser.ToUpper() == b2buser.ToUpper())
                    {
                        GARVENEXSetting.DB.CarrierUsers carrierUsers = new GARVENEXSetting.DB.CarrierUsers();
                        carrierUsers.b2buser = value.b2buser;
                        carrierUsers.b2bpwd = value.b2bpwd;
                        carrierUsers.carrier = value.carrier;
                        carrierUsers.vipcode = value.vipcode;
                        carrierUsers.linkphone = value.linkphone;
                        carrierUsers.linkman = value.linkman;
                        list.Add(carrierUsers);
                        break;
                    }
                }
                if (list == null || list.Count == 0)
                {
                    MyMessageBox.Show("系统中没有配置：" + carrier + "的账户，请配置后使用.");
                }
                else if (list.Count == 1)
                {
                    if (list[0].carrier == "GL")
                    {
                        MyMessageBox.Show("格利航空暂时不支持.");
                        return;
                    }
                    // Besides the order number, Pay carries the row's total as payPrice. It also
                    // copies linkphone and linkman, which the other order buttons leave out.
                    PNRQueueInfo pNRQueueInfo = new PNRQueueInfo();
                    CarrierUsersBase carrierUserBase = new CarrierUsersBase
                    {
                        carrier = list[0].carrier,
                        b2buser = list[0].b2buser,
                        b2bpwd = list[0].b2bpwd,
                        vipcode = list[0].vipcode,
                        linkphone = list[0].linkphone,
                        linkman = list[0].linkman
                    };
                    pNRQueueInfo.carrierUserBase = carrierUserBase;
                    pNRQueueInfo.PNR = pnr;
                    pNRQueueInfo.State = PNRState.Pay;
                    pNRQueueInfo.TicketState = TicketState.No;
                    pNRQueueInfo.AirOrderNO = book_no;
                    pNRQueueInfo.payPrice = pay;
                    PNRQueueInfo queue = pNRQueueInfo;
                    PNRProcessor.RunPNR(queue);
                }
            }
        }

        /// <summary>
        /// Queues a Cancel job for the selected order, without a confirmation prompt. The account
        /// lookup and the GL refusal are the same as in btnOrderPay_Click.
        /// </summary>
        private void btnOrderCancel_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(carrier))
            {
                MessageBox.Show("无航空公司，不能进行次操作型");
                return;
            }
            List<GARVENEXSetting.DB.CarrierUsers> list = new List<GARVENEXSetting.DB.CarrierUsers>();
            foreach (GARVENEXSetting.DB.CarrierUsers value in InfoCache.CarrierUserDic.Values)
            {
                if (value.carrier == carrier && value.b2buser.ToUpper() == b2buser.ToUpper())
                {
                    GARVENEXSetting.DB.CarrierUsers carrierUsers = new GARVENEXSetting.DB.CarrierUsers();
                    carrierUsers.b2buser = value.b2buser;
                    carrierUsers.b2bpwd = value.b2bpwd;
                    carrierUsers.carrier = value.carrier;
                    carrierUsers.vipcode = value.vipcode;
                    list.Add(carrierUsers);
                    break;
                }
            }
            if (list == null || list.Count == 0)
            {
                MyMessageBox.Show("系统中没有配置：" + carrier + "的账户，请配置后使用.");
            }
            else if (list.Count == 1)
            {
                if (list[0].carrier == "GL")
                {
                    MyMessageBox.Show("格利航空暂时不支持.");
                    return;
                }
                PNRQueueInfo pNRQueueInfo = new PNRQueueInfo();
                CarrierUsersBase carrierUserBase = new CarrierUsersBase
                {
                    carrier = list[0].carrier,
                    b2buser = list[0].b2buser,
                    b2bpwd = list[0].b2bpwd,
                    vipcode = list[0].vipcode
                };
                pNRQueueInfo.carrierUserBase = carrierUserBase;
                pNRQueueInfo.PNR = pnr;
                pNRQueueInfo.State = PNRState.Cancel;
                pNRQueueInfo.TicketState = TicketState.No;
                pNRQueueInfo.AirOrderNO = book_no;
                PNRQueueInfo queue = pNRQueueInfo;
                PNRProcessor.RunPNR(queue);
            }
        }

        /// <summary>
        /// Queues a View job for the selected order under the account matched by carrier and B2B
        /// user. TicketState is left at its default.
        /// </summary>
        private void btnwebOrderInfo_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(carrier))
            {
                MessageBox.Show("无航空公司，不能进行次操作型");
                return;
            }
            List<GARVENEXSetting.DB.CarrierUsers> list = new List<GARVENEXSetting.DB.CarrierUsers>();
            foreach (GARVENEXSetting.DB.CarrierUsers value in InfoCache.CarrierUserDic.Values)
            {
                if (value.carrier == carrier && value.b2buser.ToUpper() == b2buser.ToUpper())
                {
                    GARVENEXSetting.DB.CarrierUsers carrierUsers = new GARVENEXSetting.DB.CarrierUsers();
                    carrierUsers.b2buser = value.b2buser;
                    carrierUsers.b2bpwd = value.b2bpwd;
                    carrierUsers.carrier = value.carrier;
                    carrierUsers.vipcode = value.vipcode;
                    list.Add(carrierUsers);
                    break;
                }
            }
            if (list == null || list.Count == 0)
            {
                MyMessageBox.Show("系统中没有配置：" + carrier + "的账户，请配置后使用.");
            }
            else if (list.Count == 1)
            {
                if (list[0].carrier == "GL")
                {
                    MyMessageBox.Show("格利航空暂时不支持.");
                    return;
                }
                PNRQueueInfo pNRQueueInfo = new PNRQueueInfo();
                CarrierUsersBase carrierUserBase = new CarrierUsersBase
                {
                    carrier = list[0].carrier,
                    b2buser = list[0].b2buser,
                    b2bpwd = list[0].b2bpwd,
                    vipcode = list[0].vipcode
                };
                pNRQueueInfo.carrierUserBase = carrierUserBase;
                pNRQueueInfo.PNR = pnr;
                pNRQueueInfo.State = PNRState.View;
                pNRQueueInfo.AirOrderNO = book_no;
                PNRQueueInfo queue = pNRQueueInfo;
                PNRProcessor.RunPNR(queue);
            }
        }

        /// <summary>
        /// Queues a Refund job for the selected order. dgvNewOrder_CellClick enables this button
        /// only for OutTicketSucceed rows.
        /// </summary>
        private void btnRefundTicket_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(carrier))
            {
                MessageBox.Show("无航空公司，不能进行次操作型");
                return;
            }
            List<GARVENEXSetting.DB.CarrierUsers> list = new List<GARVENEXSetting.DB.CarrierUsers>();
            foreach (GARVENEXSetting.DB.CarrierUsers value in InfoCache.CarrierUserDic.Values)
            {
                if (value.carrier == carrier && value.b2buser.ToUpper() == b2buser.ToUpper())
                {
                    GARVENEXSetting.DB.CarrierUsers carrierUsers = new GARVENEXSetting.DB.CarrierUsers();
                    carrierUsers.b2buser = value.b2buser;
                    carrierUsers.b2bpwd = value.b2bpwd;
                    carrierUsers.carrier = value.carrier;
                    carrierUsers.vipcode = value.vipcode;
                    list.Add(carrierUsers);
                    break;
                }
            }
            if (list == null || list.Count == 0)
            {
                MyMessageBox.Show("系统中没有配置：" + carrier + "的账户，请配置后使用.");
            }
            else if (list.Count == 1)
            {
                if (list[0].carrier == "GL")
                {
                    MyMessageBox.Show("格利航空暂时不支持.");
                    return;
                }
                PNRQueueInfo pNRQueueInfo = new PNRQueueInfo();
                CarrierUsersBase carrierUserBase = new CarrierUsersBase
                {
                    carrier = list[0].carrier,
                    b2buser = list[0].b2buser,
                    b2bpwd = list[0].b2bpwd,
                    vipcode = list[0].vipcode
                };
                pNRQueueInfo.carrierUserBase = carrierUserBase;
                pNRQueueInfo.PNR = pnr;
                pNRQueueInfo.State = PNRState.Refund;
                pNRQueueInfo.AirOrderNO = book_no;
                PNRQueueInfo queue = pNRQueueInfo;
                PNRProcessor.RunPNR(queue);
            }
        }

        /// <summary>
        /// Queues an OrderSuspend job for the selected order, using the same account lookup and GL
        /// refusal as the other order buttons.
        /// </summary>
        private void btnOrderSuspend_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(carrier))
            {
                MessageBox.Show("无航空公司，不能进行次操作型");
                return;
            }
            List<GARVENEXSetting.DB.CarrierUsers> list = new List<GARVENEXSetting.DB.CarrierUsers>();
            foreach (GARVENEXSetting.DB.CarrierUsers value in InfoCache.CarrierUserDic.Values)
            {
                if (value.carrier == carrier && value.b2buser.ToUpper() == b2buser.ToUpper())
                {
                    GARVENEXSetting.DB.CarrierUsers carrierUsers = new GARVENEXSetting.DB.CarrierUsers();
                    carrierUsers.b2buser = value.b2buser;
                    carrierUsers.b2bpwd = value.b2bpwd;
                    carrierUsers.carrier = value.carrier;
                    carrierUsers.vipcode = value.vipcode;
                    list.Add(carrierUsers);
                    break;
                }
            }
            if (list == null || list.Count == 0)
            {
                MyMessageBox.Show("系统中没有配置：" + carrier + "的账户，请配置后使用.");
            }
            else if (list.Count == 1)
            {
                if (list[0].carrier == "GL")
                {
                    MyMessageBox.Show("格利航空暂时不支持.");
                    return;
                }
                PNRQueueInfo pNRQueueInfo = new PNRQueueInfo();
                CarrierUsersBase carrierUserBase = new CarrierUsersBase
                {
                    carrier = list[0].carrier,
                    b2buser = list[0].b2buser,
                    b2bpwd = list[0].b2bpwd,
                    vipcode = list[0].vipcode
                };
                pNRQueueInfo.carrierUserBase = carrierUserBase;
                pNRQueueInfo.PNR = pnr;
                pNRQueueInfo.State = PNRState.OrderSuspend;
                pNRQueueInfo.AirOrderNO = book_no;
                PNRQueueInfo queue = pNRQueueInfo;
                PNRProcessor.RunPNR(queue);
            }
        }

        /// <summary>
        /// Queues an OrderResume job for the selected order, using the same account lookup and GL
        /// refusal as the other order buttons.
        /// </summary>
        private void btnOrderResume_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(carrier))
            {
                MessageBox.Show("无航空公司，不能进行次操作型");
                return;
            }
            List<GARVENEXSetting.DB.CarrierUsers> list = new List<GARVENEXSetting.DB.CarrierUsers>();
            foreach (GARVENEXSetting.DB.CarrierUsers value in InfoCache.CarrierUserDic.Values)
            {
                if (value.carrier == carrier && value.b2buser.ToUpper() == b2buser.ToUpper())
                {
                    GARVENEXSetting.DB.CarrierUsers carrierUsers = new GARVENEXSetting.DB.CarrierUsers();
                    carrierUsers.b2buser = value.b2buser;
                    carrierUsers.b2bpwd = value.b2bpwd;
                    carrierUsers.carrier = value.carrier;
                    carrierUsers.vipcode = value.vipcode;
                    list.Add(carrierUsers);
                    break;
                }
            }
            if (list == null || list.Count == 0)
            {
                MyMessageBox.Show("系统中没有配置：" + carrier + "的账户，请配置后使用.");
            }
            else if (list.Count == 1)
            {
                if (list[0].carrier == "GL")
                {
                    MyMessageBox.Show("格利航空暂时不支持.");
                    return;
                }
                PNRQueueInfo pNRQueueInfo = new PNRQueueInfo();
                CarrierUsersBase carrierUserBase = new CarrierUsersBase
                {
                    carrier = list[0].carrier,
                    b2buser = list[0].b2buser,
                    b2bpwd = list[0].b2bpwd,
                    vipcode = list[0].vipcode
                };
                pNRQueueInfo.carrierUserBase = carrierUserBase;
                pNRQueueInfo.PNR = pnr;
                pNRQueueInfo.State = PNRState.OrderResume;
                pNRQueueInfo.AirOrderNO = book_no;
                PNRQueueInfo queue = pNRQueueInfo;
                PNRProcessor.RunPNR(queue);
            }
        }

        /// <summary>
        /// Queues a shengcang job for the selected order, behind the button labelled 升舱, with the
        /// same account lookup and GL refusal as the other order buttons.
        /// </summary>
        private void btnShengCang_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(carrier))
            {
                MessageBox.Show("无航空公司，不能进行次操作型");
                return;
            }
            List<GARVENEXSetting.DB.CarrierUsers> list = new List<GARVENEXSetting.DB.CarrierUsers>();
            foreach (GARVENEXSetting.DB.CarrierUsers value in InfoCache.CarrierUserDic.Values)
            {
                if (value.carrier == carrier && value.b2buser.ToUpper() == b2buser.ToUpper())
                {
                    GARVENEXSetting.DB.CarrierUsers carrierUsers = new GARVENEXSetting.DB.CarrierUsers();
                    carrierUsers.b2buser = value.b2buser;
                    carrierUsers.b2bpwd = value.b2bpwd;
                    carrierUsers.carrier = value.carrier;
                    carrierUsers.vipcode = value.vipcode;
                    list.Add(carrierUsers);
                    break;
                }
            }
            if (list == null || list.Count == 0)
            {
                MyMessageBox.Show("系统中没有配置：" + carrier + "的账户，请配置后使用.");
            }
            else if (list.Count == 1)
            {
                if (list[0].carrier == "GL")
                {
                    MyMessageBox.Show("格利航空暂时不支持.");
                    return;
                }
                PNRQueueInfo pNRQueueInfo = new PNRQueueInfo();
                CarrierUsersBase carrierUserBase = new CarrierUsersBase
                {
                    carrier = list[0].carrier,
                    b2buser = list[0].b2buser,
                    b2bpwd = list[0].b2bpwd,
                    vipcode = list[0].vipcode
                };
                pNRQueueInfo.carrierUserBase = carrierUserBase;
                pNRQueueInfo.PNR = pnr;
                pNRQueueInfo.State = PNRState.shengcang;
                pNRQueueInfo.AirOrderNO = book_no;
                PNRQueueInfo queue = pNRQueueInfo;
                PNRProcessor.RunPNR(queue);
            }
        }

        /// <summary>
        /// Queues an ErrorRefund job for the selected order, with the same account lookup and GL
        /// refusal as the other order buttons.
        /// </summary>
        private void btnErrorRefund_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(carrier))
            {
                MessageBox.Show("无航空公司，不能进行次操作型");
                return;
            }
            List<GARVENEXSetting.DB.CarrierUsers> list = new List<GARVENEXSetting.DB.CarrierUsers>();
            foreach (GARVENEXSetting.DB.CarrierUsers value in InfoCache.CarrierUserDic.Values)
            {
                if (value.carrier == carrier && value.b2buser.ToUpper() == b2buser.ToUpper())
                {
                    GARVENEXSetting.DB.CarrierUsers carrierUsers = new GARVENEXSetting.DB.CarrierUsers();
                    carrierUsers.b2buser = value.b2buser;
                    carrierUsers.b2bpwd = value.b2bpwd;
                    carrierUsers.carrier = value.carrier;
                    carrierUsers.vipcode = value.vipcode;
                    list.Add(carrierUsers);
                    break;
                }
            }
            if (list == null || list.Count == 0)
            {
                MyMessageBox.Show("系统中没有配置：" + carrier + "的账户，请配置后使用.");
            }
            else if (list.Count == 1)
            {
                if (list[0].carrier == "GL")
                {
                    MyMessageBox.Show("格利航空暂时不支持.");
                    return;
                }
                PNRQueueInfo pNRQueueInfo = new PNRQueueInfo();
                CarrierUsersBase carrierUserBase = new CarrierUsersBase
                {
                    carrier = list[0].carrier,
                    b2buser = list[0].b2buser,
                    b2bpwd = list[0].b2bpwd,
                    vipcode = list[0].vipcode
                };
                pNRQueueInfo.carrierUserBase = carrierUserBase;
                pNRQueueInfo.PNR = pnr;
                pNRQueueInfo.State = PNRState.ErrorRefund;
                pNRQueueInfo.AirOrderNO = book_no;
                PNRQueueInfo queue = pNRQueueInfo;
                PNRProcessor.RunPNR(queue);
            }
        }

        /// <summary>
        /// Opens the carrier's B2B site with the selected order's account. It builds an ICarrier
        /// and logs in through FrmCarrierLogin when there is no live session. AirOpenWeb then
        /// supplies the address, post data, cookies and extra headers. Under Mono these are shown
        /// in FrmOrders; otherwise the cookies go into WinINet and a new browser window navigates.
        /// </summary>
        private void btnOpenWeb_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(carrier))
            {
                MessageBox.Show("无航空公司，不能进行次操作型");
                return;
            }
            bool found = false;
            List<GARVENEXSetting.DB.CarrierUsers> list = new List<GARVENEXSetting.DB.CarrierUsers>();
            foreach (GARVENEXSetting.DB.CarrierUsers value in InfoCache.CarrierUserDic.Values)
            {
                if (value.carrier == carrier && value.b2buser.ToUpper() == b2buser.ToUpper())
                {
                    found = true;
                    GARVENEXSetting.DB.CarrierUsers carrierUsers = new GARVENEXSetting.DB.CarrierUsers();
                    carrierUsers.b2buser = value.b2buser;
                    carrierUsers.b2bpwd = value.b2bpwd;
                    carrierUsers.carrier = value.carrier;
                    carrierUsers.vipcode = value.vipcode;
                    list.Add(carrierUsers);
                    break;
                }
            }
            if (list == null || list.Count == 0)
            {
                MyMessageBox.Show("系统中没有配置：" + carrier + "的账户，请配置后使用.");
                return;
            }
            if (list.Count == 1)
            {
                ICarrier carrier2 = null;
                CarrierInfo carrierInfo = new CarrierInfo();
                if (found)
                {
                    carrierInfo.b2bUserName = list[0].b2buser;
                    carrierInfo.b2bUserPass = list[0].b2bpwd;
                    carrierInfo.carrierCode = carrier;
                    carrier2 = GarvenexOP.getICarrier(carrierInfo);
                }
                // A login dialog is shown when no carrier object was built or its session reports
                // logged out. found is true whenever list has one entry, so carrier2 stays null
                // only if getICarrier returns null.
                if (carrier2 == null || !carrier2.GetLoginStatus())
                {
                    try
                    {
                        FrmCarrierLogin frmCarrierLogin = new FrmCarrierLogin();
                        frmCarrierLogin.carrierInfo = carrierInfo;
                        // On OK, the login form's ic replaces carrier2. A null ic is caught by the
                        // null check that follows.
                        if (frmCarrierLogin.ShowDialog() == DialogResult.OK)
                        {
                            carrier2 = frmCarrierLogin.ic;
                            frmCarrierLogin.Dispose();
                        }
                        else
                        {
                            frmCarrierLogin.Dispose();
                            MyMessageBox.Show("重登录" + carrier + "失败，如果点×，请重新打开页面B2B官网页面。");
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        MyMessageBox.Show("登录出错\r\n" + ex.Message);
                        return;
                    }
                }
                if (carrier2 == null)
                {
                    MyMessageBox.Show("重登录" + carrier + "失败，如果点×，请重新打开页面B2B官网页面。");
                    return;
                }
                // AirOpenWeb fills the four fields used next. OrderpostData must come back
                // non-null, or the Split call throws.
                byte[] PostDataBytes = null;
                carrier2.AirOpenWeb(out OrderpostURL, out PostDataBytes, out OrderpostData, out strStatic);
                // Type.GetType("Mono.Runtime") returns a type only when the program runs on Mono.
                if (Type.GetType("Mono.Runtime") != null)
                {
                    // No IE browser or WinINet under Mono: the page window lists what it was given.
                    new FrmOrders { strurl = OrderpostURL, data = PostDataBytes, strCookies = OrderpostData, strAddree = strStatic }.Show();
                    return;
                }
                // The WebBrowser is created without a parent and opens the page in a browser window
                // of its own; the last one is kept and released on the next click or at disposal.
                if (openWebBrowser != null)
                {
                    openWebBrowser.Dispose();
                }
                WebBrowser webBrowser = new WebBrowser();
                openWebBrowser = webBrowser;
                // Cookies expire 15 minutes from now. The date is written in RFC 1123 form in UTC
                // with an en-US culture, so day and month names stay in English.
                DateTime value2 = DateTime.Now.AddMinutes(15.0);
                CultureInfo provider = new CultureInfo("en-US");
                string expires = value2.ToUniversalTime().ToString("R", provider);
                // OrderpostData is read as "name=value;name=value". The value is all after the
                // first '=', and a piece without '=' gets an empty value.
                string[] array = OrderpostData.Split(';');
                // CZ cookies go to one of two fixed addresses chosen by b2bBaseSetting.MUURL,
                // while every other carrier's cookies go to OrderpostURL. For example, "a=1;b=x=y"
                // sets a to "1" and b to "x=y", each followed by the expiry.
                if (carrier == "CZ")
                {
                    string lpszUrlName = (InfoCache.Cache.b2bBaseSetting.MUURL == "CZ") ? "http://www.csair.com/cn" : "http://b2b.csair.com/hk";
                    for (int i = 0; i < array.Length; i++)
                    {
                        string[] kv = array[i].Split(new char[] { '=' }, 2);
                        InternetSetCookie(lpszUrlName, kv[0], (kv.Length > 1 ? kv[1] : "") + "; expires=" + expires);
                    }
                }
                else
                {
                    for (int j = 0; j < array.Length; j++)
                    {
                        string[] kv = array[j].Split(new char[] { '=' }, 2);
                        InternetSetCookie(OrderpostURL, kv[0], (kv.Length > 1 ? kv[1] : "") + "; expires=" + expires);
                    }
                }
                // Posts PostDataBytes when it is non-null and otherwise issues a plain GET.
                // strStatic is sent as additional request headers.
                webBrowser.Navigate(OrderpostURL, "_blank", PostDataBytes, strStatic);
            }
        }

        /// <summary>
        /// Shows the single local-orders window and brings it to the front.
        /// </summary>
        private void btnAllOrder_Click(object sender, EventArgs e)
        {
            FrmlocalOrder.Instance.Show();
            FrmlocalOrder.Instance.BringToFront();
        }

        /// <summary>
        /// Queues a Ticket job carrying the order number and the row's total as payPrice.
        /// dgvNewOrder_CellClick enables this button only for OutTicketNow rows.
        /// </summary>
        private void btnTktOut_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(carrier))
            {
                MessageBox.Show("无航空公司，不能进行次操作型");
                return;
            }
            List<GARVENEXSetting.DB.CarrierUsers> list = new List<GARVENEXSetting.DB.CarrierUsers>();
            foreach (GARVENEXSetting.DB.CarrierUsers value in InfoCache.CarrierUserDic.Values)
            {
                if (value.carrier == carrier && value.b2buser.ToUpper() == b2buser.ToUpper())
                {
                    GARVENEXSetting.DB.CarrierUsers carrierUsers = new GARVENEXSetting.DB.CarrierUsers();
                    carrierUsers.b2buser = value.b2buser;
                    carrierUsers.b2bpwd = value.b2bpwd;
                    carrierUsers.carrier = value.carrier;
                    carrierUsers.vipcode = value.vipcode;
                    list.Add(carrierUsers);
                    break;
                }
            }
            if (list == null || list.Count == 0)
            {
                MyMessageBox.Show("系统中没有配置：" + carrier + "的账户，请配置后使用.");
            }
            else if (list.Count == 1)
            {
                if (list[0].carrier == "GL")
                {
                    MyMessageBox.Show("格利航空暂时不支持.");
                    return;
                }
                PNRQueueInfo pNRQueueInfo = new PNRQueueInfo();
                CarrierUsersBase carrierUserBase = new CarrierUsersBase
                {
                    carrier = list[0].carrier,
                    b2buser = list[0].b2buser,
                    b2bpwd = list[0].b2bpwd,
                    vipcode = list[0].vipcode
                };
                pNRQueueInfo.carrierUserBase = carrierUserBase;
                pNRQueueInfo.PNR = pnr;
                pNRQueueInfo.State = PNRState.Ticket;
                pNRQueueInfo.AirOrderNO = book_no;
                pNRQueueInfo.payPrice = pay;
                PNRQueueInfo queue = pNRQueueInfo;
                PNRProcessor.RunPNR(queue);
            }
        }

        /// <summary>
        /// Reads the stored payment reply for the selected order. When its flag is set, the reply
        /// is published through showTktInfo together with a minimal job holding carrier, B2B user,
        /// PNR, order number and total. Raising Change runs showTktInfo_OnChange, which opens the
        /// ticket window.
        /// </summary>
        private void btnViewTkt_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(carrier))
            {
                MessageBox.Show("无航空公司，不能进行次操作型");
                return;
            }
            PaymentReply payInfo = Carrier.DB.LocalOrder.getPayInfo(book_no, pnr);
            if (payInfo.flag)
            {
                PNRQueueInfo pNRQueueInfo = new PNRQueueInfo();
                CarrierUsersBase carrierUsersBase = new CarrierUsersBase();
                carrierUsersBase.carrier = carrier;
                carrierUsersBase.b2buser = b2buser;
                pNRQueueInfo.carrierUserBase = carrierUsersBase;
                pNRQueueInfo.PNR = pnr;
                pNRQueueInfo.AirOrderNO = book_no;
                pNRQueueInfo.payPrice = pay;
                InfoCache.Cache.showTktInfo.pqi = pNRQueueInfo;
                InfoCache.Cache.showTktInfo.par = payInfo;
                InfoCache.Cache.showTktInfo.Change();
            }
            else
            {
                MyMessageBox.Show("无此订单信息！");
            }
        }

        /// <summary>
        /// Shows the single web-pay window and brings it to the front.
        /// </summary>
        private void btnWebPay_Click(object sender, EventArgs e)
        {
            FrmWebPay.Instance.Show();
            FrmWebPay.Instance.BringToFront();
        }

        /// <summary>
        /// Shows the single carrier-order window and brings it to the front.
        /// </summary>
        private void btnCarrierOrder_Click(object sender, EventArgs e)
        {
            FrmCarrierOrder.Instance.Show();
            FrmCarrierOrder.Instance.BringToFront();
        }

        protected override void Dispose(bool disposing)
        {
            // Detaches the cache handlers and disposes the components container, including the
            // timer and the binding source created in isRunningPNR_OnChange.
            if (disposing)
            {
                InfoCache.Cache.isRunningPNR.OnChange -= isRunningPNR_OnChange;
                InfoCache.Cache.b2bNewOrderItem.OnChange -= b2bNewOrderItem_OnChange;
                InfoCache.Cache.rtPNR4B2BCommandItem.OnChange -= rtPNR4B2BCommandItem_OnChange;
                InfoCache.Cache.showTktInfo.OnChange -= showTktInfo_OnChange;
                InfoCache.Cache.b2bPnrItem.OnChange -= b2bPnrItem_OnChange;
                // The browser is disposed here on its own because it was never added to
                // components.
                if (openWebBrowser != null)
                {
                    openWebBrowser.Dispose();
                    openWebBrowser = null;
                }
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a horizontal split with the PNR input bar and reply text at upper
        /// left, the running PNR queue at upper right, and the new-order grid with its action
        /// buttons below. The buttons that depend on an order's state start disabled until
        /// dgvNewOrder_CellClick enables them. The timer starts enabled, and Load is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle17 = new DataGridViewCellStyle();
            timGifAnimation = new Timer(components);
            splitContainer1 = new SplitContainer();
            splitContainer2 = new SplitContainer();
            panel2 = new Panel();
            plPnrInfo = new Panel();
            rtbPNRInfo = new RichTextBox();
            plComparePrice = new Panel();
            btnBigPnrCarrier = new Button();
            cmbCarrier = new ComboBox();
            btnCarrierConfig = new Button();
            tbPNR = new TextBox();
            lbPNR = new Label();
            btnRTPNR = new Button();
            groupBox2 = new GroupBox();
            panel1 = new Panel();
            btnCarrierOrder = new Button();
            btnViewTkt = new Button();
            btnAllOrder = new Button();
            btnOpenWeb = new Button();
            btnErrorRefund = new Button();
            btnShengCang = new Button();
            btnOrderResume = new Button();
            btnOrderSuspend = new Button();
            btnwebOrderInfo = new Button();
            btnRefundTicket = new Button();
            btnTktOut = new Button();
            btnOrderCancel = new Button();
            btnOrderPay = new Button();
            dgvNewOrder = new DataGridView();
            dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            Column3 = new DataGridViewTextBoxColumn();
            col_carrier = new DataGridViewTextBoxColumn();
            Column1 = new DataGridViewTextBoxColumn();
            Column13 = new DataGridViewTextBoxColumn();
            Column11 = new DataGridViewTextBoxColumn();
            Column10 = new DataGridViewTextBoxColumn();
            Column12 = new DataGridViewTextBoxColumn();
            Column8 = new DataGridViewTextBoxColumn();
            Column9 = new DataGridViewTextBoxColumn();
            col_passengers = new DataGridViewTextBoxColumn();
            Col_stateName = new DataGridViewTextBoxColumn();
            Column4 = new DataGridViewTextBoxColumn();
            Column5 = new DataGridViewTextBoxColumn();
            Column6 = new DataGridViewTextBoxColumn();
            Column2 = new DataGridViewTextBoxColumn();
            Column7 = new DataGridViewTextBoxColumn();
            cab = new DataGridViewTextBoxColumn();
            picProcessing = new PictureBox();
            dataGridViewImageColumn1 = new DataGridViewImageColumn();
            groupBox1 = new GroupBox();
            StateName = new DataGridViewTextBoxColumn();
            StatusImage = new DataGridViewImageColumn();
            dgvPNRQueue = new DataGridView();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            panel2.SuspendLayout();
            plPnrInfo.SuspendLayout();
            plComparePrice.SuspendLayout();
            groupBox2.SuspendLayout();
            panel1.SuspendLayout();
            ((ISupportInitialize)dgvNewOrder).BeginInit();
            ((ISupportInitialize)picProcessing).BeginInit();
            groupBox1.SuspendLayout();
            ((ISupportInitialize)dgvPNRQueue).BeginInit();
            SuspendLayout();
            timGifAnimation.Enabled = true;
            timGifAnimation.Tick += timGifAnimation_Tick;
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = Orientation.Horizontal;
            splitContainer1.Panel1.Controls.Add(splitContainer2);
            splitContainer1.Panel2.Controls.Add(groupBox2);
            splitContainer1.Size = new Size(950, 560);
            splitContainer1.SplitterDistance = 207;
            splitContainer1.TabIndex = 13;
            splitContainer2.Dock = DockStyle.Fill;
            splitContainer2.Location = new Point(0, 0);
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Panel1.Controls.Add(panel2);
            splitContainer2.Panel2.Controls.Add(groupBox1);
            splitContainer2.Size = new Size(950, 207);
            splitContainer2.SplitterDistance = 622;
            splitContainer2.TabIndex = 0;
            panel2.Controls.Add(plPnrInfo);
            panel2.Controls.Add(plComparePrice);
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new Point(0, 0);
            panel2.Name = "panel2";
            panel2.Padding = new Padding(3, 0, 5, 5);
            panel2.Size = new Size(622, 207);
            panel2.TabIndex = 3;
            plPnrInfo.Controls.Add(rtbPNRInfo);
            plPnrInfo.Dock = DockStyle.Fill;
            plPnrInfo.Location = new Point(3, 30);
            plPnrInfo.Name = "plPnrInfo";
            plPnrInfo.Size = new Size(614, 172);
            plPnrInfo.TabIndex = 79;
            rtbPNRInfo.BackColor = SystemColors.InfoText;
            rtbPNRInfo.Dock = DockStyle.Fill;
            rtbPNRInfo.ForeColor = Color.Lime;
            rtbPNRInfo.Location = new Point(0, 0);
            rtbPNRInfo.Name = "rtbPNRInfo";
            rtbPNRInfo.ReadOnly = true;
            rtbPNRInfo.ScrollBars = RichTextBoxScrollBars.ForcedVertical;
            rtbPNRInfo.Size = new Size(614, 172);
            rtbPNRInfo.TabIndex = 7;
            rtbPNRInfo.Text = "";
            plComparePrice.Controls.Add(btnBigPnrCarrier);
            plComparePrice.Controls.Add(cmbCarrier);
            plComparePrice.Controls.Add(btnCarrierConfig);
            plComparePrice.Controls.Add(tbPNR);
            plComparePrice.Controls.Add(lbPNR);
            plComparePrice.Controls.Add(btnRTPNR);
            plComparePrice.Dock = DockStyle.Top;
            plComparePrice.Location = new Point(3, 0);
            plComparePrice.Name = "plComparePrice";
            plComparePrice.Size = new Size(614, 30);
            plComparePrice.TabIndex = 30;
            btnBigPnrCarrier.FlatStyle = FlatStyle.Popup;
            btnBigPnrCarrier.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
            btnBigPnrCarrier.ForeColor = SystemColors.ControlText;
            btnBigPnrCarrier.Location = new Point(330, 3);
            btnBigPnrCarrier.Name = "btnBigPnrCarrier";
            btnBigPnrCarrier.Size = new Size(98, 25);
            btnBigPnrCarrier.TabIndex = 81;
            btnBigPnrCarrier.Text = "大编码处理";
            btnBigPnrCarrier.UseVisualStyleBackColor = true;
            btnBigPnrCarrier.Click += btnBigPnrCarrier_Click;
            cmbCarrier.FormattingEnabled = true;
            cmbCarrier.Location = new Point(239, 4);
            cmbCarrier.Name = "cmbCarrier";
            cmbCarrier.Size = new Size(85, 20);
            cmbCarrier.TabIndex = 80;
            btnCarrierConfig.Anchor = AnchorStyles.Right;
            btnCarrierConfig.FlatStyle = FlatStyle.Popup;
            btnCarrierConfig.Location = new Point(440, 3);
            btnCarrierConfig.Margin = new Padding(9, 3, 3, 3);
            btnCarrierConfig.Name = "btnCarrierConfig";
            btnCarrierConfig.Size = new Size(95, 21);
            btnCarrierConfig.TabIndex = 78;
            btnCarrierConfig.Text = "B2B账号配置";
            btnCarrierConfig.UseVisualStyleBackColor = true;
            btnCarrierConfig.Click += btnCarrierConfig_Click;
            tbPNR.Location = new Point(42, 4);
            tbPNR.Name = "tbPNR";
            tbPNR.Size = new Size(84, 21);
            tbPNR.TabIndex = 4;
            lbPNR.AutoSize = true;
            lbPNR.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
            lbPNR.Location = new Point(6, 8);
            lbPNR.Name = "lbPNR";
            lbPNR.Size = new Size(39, 12);
            lbPNR.TabIndex = 73;
            lbPNR.Text = "PNR：";
            btnRTPNR.FlatStyle = FlatStyle.Popup;
            btnRTPNR.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
            btnRTPNR.ForeColor = SystemColors.ControlText;
            btnRTPNR.Location = new Point(132, 2);
            btnRTPNR.Name = "btnRTPNR";
            btnRTPNR.Size = new Size(70, 25);
            btnRTPNR.TabIndex = 5;
            btnRTPNR.Text = "提取PNR";
            btnRTPNR.UseVisualStyleBackColor = true;
            btnRTPNR.Click += btnRTPNR_Click;
            groupBox2.Controls.Add(panel1);
            groupBox2.Controls.Add(dgvNewOrder);
            groupBox2.Dock = DockStyle.Fill;
            groupBox2.Location = new Point(0, 0);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(950, 349);
            groupBox2.TabIndex = 12;
            groupBox2.TabStop = false;
            groupBox2.Text = "新订单";
            panel1.Controls.Add(btnCarrierOrder);
            panel1.Controls.Add(btnViewTkt);
            panel1.Controls.Add(btnAllOrder);
            panel1.Controls.Add(btnOpenWeb);
            panel1.Controls.Add(btnErrorRefund);
            panel1.Controls.Add(btnShengCang);
            panel1.Controls.Add(btnOrderResume);
            panel1.Controls.Add(btnOrderSuspend);
            panel1.Controls.Add(btnwebOrderInfo);
            panel1.Controls.Add(btnRefundTicket);
            panel1.Controls.Add(btnTktOut);
            panel1.Controls.Add(btnOrderCancel);
            panel1.Controls.Add(btnOrderPay);
            panel1.Location = new Point(3, 256);
            panel1.Name = "panel1";
            panel1.Size = new Size(944, 65);
            panel1.TabIndex = 157;
            btnCarrierOrder.Location = new Point(545, 34);
            btnCarrierOrder.Name = "btnCarrierOrder";
            btnCarrierOrder.Size = new Size(112, 23);
            btnCarrierOrder.TabIndex = 170;
            btnCarrierOrder.Text = "航司订单";
            btnCarrierOrder.UseVisualStyleBackColor = true;
            btnCarrierOrder.Click += btnCarrierOrder_Click;
            btnViewTkt.Enabled = false;
            btnViewTkt.Location = new Point(12, 34);
            btnViewTkt.Name = "btnViewTkt";
            btnViewTkt.Size = new Size(143, 23);
            btnViewTkt.TabIndex = 168;
            btnViewTkt.Text = "查看出票信息";
            btnViewTkt.UseVisualStyleBackColor = true;
            btnViewTkt.Click += btnViewTkt_Click;
            btnAllOrder.Location = new Point(427, 34);
            btnAllOrder.Name = "btnAllOrder";
            btnAllOrder.Size = new Size(112, 23);
            btnAllOrder.TabIndex = 167;
            btnAllOrder.Text = "全部订单";
            btnAllOrder.UseVisualStyleBackColor = true;
            btnAllOrder.Click += btnAllOrder_Click;
            btnOpenWeb.Location = new Point(311, 34);
            btnOpenWeb.Name = "btnOpenWeb";
            btnOpenWeb.Size = new Size(107, 23);
            btnOpenWeb.TabIndex = 166;
            btnOpenWeb.Text = "打开B2B官网";
            btnOpenWeb.UseVisualStyleBackColor = true;
            btnOpenWeb.Click += btnOpenWeb_Click;
            btnErrorRefund.Enabled = false;
            btnErrorRefund.Location = new Point(518, 5);
            btnErrorRefund.Name = "btnErrorRefund";
            btnErrorRefund.Size = new Size(113, 23);
            btnErrorRefund.TabIndex = 165;
            btnErrorRefund.Text = "差错退款";
            btnErrorRefund.UseVisualStyleBackColor = true;
            btnErrorRefund.Click += btnErrorRefund_Click;
            btnShengCang.Enabled = false;
            btnShengCang.Location = new Point(435, 5);
            btnShengCang.Name = "btnShengCang";
            btnShengCang.Size = new Size(75, 23);
            btnShengCang.TabIndex = 164;
            btnShengCang.Text = "升舱";
            btnShengCang.UseVisualStyleBackColor = true;
            btnShengCang.Click += btnShengCang_Click;
            btnOrderResume.Enabled = false;
            btnOrderResume.Location = new Point(367, 5);
            btnOrderResume.Name = "btnOrderResume";
            btnOrderResume.Size = new Size(60, 23);
            btnOrderResume.TabIndex = 163;
            btnOrderResume.Text = "解挂";
            btnOrderResume.UseVisualStyleBackColor = true;
            btnOrderResume.Click += btnOrderResume_Click;
            btnOrderSuspend.Enabled = false;
            btnOrderSuspend.Location = new Point(299, 5);
            btnOrderSuspend.Name = "btnOrderSuspend";
            btnOrderSuspend.Size = new Size(60, 23);
            btnOrderSuspend.TabIndex = 162;
            btnOrderSuspend.Text = "挂起";
            btnOrderSuspend.UseVisualStyleBackColor = true;
            btnOrderSuspend.Click += btnOrderSuspend_Click;
            btnwebOrderInfo.Location = new Point(164, 34);
            btnwebOrderInfo.Name = "btnwebOrderInfo";
            btnwebOrderInfo.Size = new Size(139, 23);
            btnwebOrderInfo.TabIndex = 161;
            btnwebOrderInfo.Text = "官网订单详情";
            btnwebOrderInfo.UseVisualStyleBackColor = true;
            btnwebOrderInfo.Click += btnwebOrderInfo_Click;
            btnRefundTicket.Enabled = false;
            btnRefundTicket.Location = new Point(231, 5);
            btnRefundTicket.Name = "btnRefundTicket";
            btnRefundTicket.Size = new Size(60, 23);
            btnRefundTicket.TabIndex = 160;
            btnRefundTicket.Text = "退票";
            btnRefundTicket.UseVisualStyleBackColor = true;
            btnRefundTicket.Click += btnRefundTicket_Click;
            btnTktOut.Enabled = false;
            btnTktOut.Location = new Point(163, 5);
            btnTktOut.Name = "btnTktOut";
            btnTktOut.Size = new Size(60, 23);
            btnTktOut.TabIndex = 159;
            btnTktOut.Text = "出票";
            btnTktOut.UseVisualStyleBackColor = true;
            btnTktOut.Click += btnTktOut_Click;
            btnOrderCancel.Enabled = false;
            btnOrderCancel.Location = new Point(80, 5);
            btnOrderCancel.Name = "btnOrderCancel";
            btnOrderCancel.Size = new Size(75, 23);
            btnOrderCancel.TabIndex = 158;
            btnOrderCancel.Text = "取消订单";
            btnOrderCancel.UseVisualStyleBackColor = true;
            btnOrderCancel.Click += btnOrderCancel_Click;
            btnOrderPay.Enabled = false;
            btnOrderPay.Location = new Point(12, 5);
            btnOrderPay.Name = "btnOrderPay";
            btnOrderPay.Size = new Size(60, 23);
            btnOrderPay.TabIndex = 157;
            btnOrderPay.Text = "支付";
            btnOrderPay.UseVisualStyleBackColor = true;
            btnOrderPay.Click += btnOrderPay_Click;
            dgvNewOrder.AllowUserToAddRows = false;
            dgvNewOrder.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(230, 230, 230);
            dgvNewOrder.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dgvNewOrder.BackgroundColor = Color.FromArgb(236, 249, 255);
            dgvNewOrder.BorderStyle = BorderStyle.None;
            dgvNewOrder.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(215, 238, 255);
            dataGridViewCellStyle2.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dataGridViewCellStyle2.ForeColor = Color.FromArgb(0, 95, 159);
            dataGridViewCellStyle2.Padding = new Padding(8, 0, 0, 0);
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            dgvNewOrder.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dgvNewOrder.Columns.AddRange(new DataGridViewColumn[]
            {
                dataGridViewTextBoxColumn1,
                Column3,
                col_carrier,
                Column1,
                Column13,
                Column11,
                Column10,
                Column12,
                Column8,
                Column9,
                col_passengers,
                Col_stateName,
                Column4,
                Column5,
                Column6,
                Column2,
                Column7,
                cab
            });
            dgvNewOrder.Dock = DockStyle.Top;
            dgvNewOrder.GridColor = Color.FromArgb(147, 209, 220);
            dgvNewOrder.Location = new Point(3, 17);
            dgvNewOrder.MultiSelect = false;
            dgvNewOrder.Name = "dgvNewOrder";
            dgvNewOrder.ReadOnly = true;
            dgvNewOrder.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = Color.FromArgb(215, 238, 255);
            dataGridViewCellStyle3.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dataGridViewCellStyle3.ForeColor = Color.FromArgb(0, 95, 159);
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(255, 255, 179);
            dataGridViewCellStyle3.SelectionForeColor = Color.Black;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            dgvNewOrder.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            dgvNewOrder.RowHeadersVisible = false;
            dgvNewOrder.RowTemplate.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvNewOrder.RowTemplate.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
            dgvNewOrder.RowTemplate.Height = 23;
            dgvNewOrder.Size = new Size(944, 233);
            dgvNewOrder.TabIndex = 154;
            dgvNewOrder.CellClick += dgvNewOrder_CellClick;
            dataGridViewTextBoxColumn1.DataPropertyName = "PNR";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle4;
            dataGridViewTextBoxColumn1.HeaderText = "PNR编码";
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.ReadOnly = true;
            dataGridViewTextBoxColumn1.Width = 70;
            Column3.DataPropertyName = "大编码";
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Column3.DefaultCellStyle = dataGridViewCellStyle5;
            Column3.HeaderText = "大编码";
            Column3.Name = "Column3";
            Column3.ReadOnly = true;
            Column3.Width = 70;
            col_carrier.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            col_carrier.DataPropertyName = "航空公司名称";
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col_carrier.DefaultCellStyle = dataGridViewCellStyle6;
            col_carrier.HeaderText = "航司";
            col_carrier.Name = "col_carrier";
            col_carrier.ReadOnly = true;
            col_carrier.Resizable = DataGridViewTriState.True;
            Column1.DataPropertyName = "订单号";
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Column1.DefaultCellStyle = dataGridViewCellStyle7;
            Column1.HeaderText = "订单编号";
            Column1.Name = "Column1";
            Column1.ReadOnly = true;
            Column1.Width = 150;
            Column13.DataPropertyName = "B2B用户名";
            Column13.HeaderText = "B2B账号";
            Column13.Name = "Column13";
            Column13.ReadOnly = true;
            Column11.DataPropertyName = "创建时间";
            Column11.HeaderText = "下单时间";
            Column11.Name = "Column11";
            Column11.ReadOnly = true;
            Column10.DataPropertyName = "票面价";
            Column10.HeaderText = "票面价格";
            Column10.Name = "Column10";
            Column10.ReadOnly = true;
            Column12.DataPropertyName = "税费";
            Column12.HeaderText = "机建燃油";
            Column12.Name = "Column12";
            Column12.ReadOnly = true;
            Column8.DataPropertyName = "支付金额";
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Column8.DefaultCellStyle = dataGridViewCellStyle8;
            Column8.HeaderText = "支付价";
            Column8.Name = "Column8";
            Column8.ReadOnly = true;
            Column9.DataPropertyName = "总价";
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Column9.DefaultCellStyle = dataGridViewCellStyle9;
            Column9.HeaderText = "总金额";
            Column9.Name = "Column9";
            Column9.ReadOnly = true;
            col_passengers.DataPropertyName = "乘客";
            col_passengers.HeaderText = "乘客姓名";
            col_passengers.Name = "col_passengers";
            col_passengers.ReadOnly = true;
            Col_stateName.DataPropertyName = "订单状态名";
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Col_stateName.DefaultCellStyle = dataGridViewCellStyle10;
            Col_stateName.HeaderText = "状态";
            Col_stateName.Name = "Col_stateName";
            Col_stateName.ReadOnly = true;
            Column4.DataPropertyName = "行程";
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Column4.DefaultCellStyle = dataGridViewCellStyle11;
            Column4.HeaderText = "出发";
            Column4.Name = "Column4";
            Column4.ReadOnly = true;
            Column5.DataPropertyName = "儿童";
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Column5.DefaultCellStyle = dataGridViewCellStyle12;
            Column5.HeaderText = "到达";
            Column5.Name = "Column5";
            Column5.ReadOnly = true;
            Column6.DataPropertyName = "航班号";
            dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Column6.DefaultCellStyle = dataGridViewCellStyle13;
            Column6.HeaderText = "航班";
            Column6.Name = "Column6";
            Column6.ReadOnly = true;
            Column2.DataPropertyName = "起飞时间";
            Column2.HeaderText = "起飞日期";
            Column2.Name = "Column2";
            Column2.ReadOnly = true;
            Column7.DataPropertyName = "乘客人数";
            dataGridViewCellStyle14.Alignment = DataGridViewContentAlignment.MiddleCenter;
            Column7.DefaultCellStyle = dataGridViewCellStyle14;
            Column7.HeaderText = "人数";
            Column7.Name = "Column7";
            Column7.ReadOnly = true;
            Column7.Width = 50;
            cab.DataPropertyName = "cab";
            dataGridViewCellStyle15.Alignment = DataGridViewContentAlignment.MiddleCenter;
            cab.DefaultCellStyle = dataGridViewCellStyle15;
            cab.HeaderText = "舱位";
            cab.Name = "cab";
            cab.ReadOnly = true;
            cab.Width = 50;
            picProcessing.Location = new Point(0, 0);
            picProcessing.Name = "picProcessing";
            picProcessing.Size = new Size(1, 1);
            picProcessing.TabIndex = 10;
            picProcessing.TabStop = false;
            dataGridViewImageColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewImageColumn1.HeaderText = "状态";
            dataGridViewImageColumn1.Image = Resources.tiao;
            dataGridViewImageColumn1.ImageLayout = DataGridViewImageCellLayout.Stretch;
            dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            dataGridViewImageColumn1.Resizable = DataGridViewTriState.True;
            dataGridViewImageColumn1.SortMode = DataGridViewColumnSortMode.Automatic;
            groupBox1.Controls.Add(dgvPNRQueue);
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Location = new Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(324, 207);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = "PNR处理队列";
            StateName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            StateName.DataPropertyName = "StateName";
            StateName.HeaderText = "状态";
            StateName.Name = "StateName";
            StateName.ReadOnly = true;
            StateName.Resizable = DataGridViewTriState.True;
            StatusImage.HeaderText = "";
            StatusImage.Name = "StatusImage";
            StatusImage.ReadOnly = true;
            StatusImage.Width = 25;
            dgvPNRQueue.AllowUserToAddRows = false;
            dgvPNRQueue.AllowUserToDeleteRows = false;
            dgvPNRQueue.AllowUserToResizeRows = false;
            dataGridViewCellStyle16.BackColor = Color.FromArgb(230, 230, 230);
            dgvPNRQueue.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle16;
            dgvPNRQueue.BackgroundColor = Color.White;
            dgvPNRQueue.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvPNRQueue.Columns.AddRange(new DataGridViewColumn[]
            {
                StatusImage,
                StateName
            });
            dgvPNRQueue.Dock = DockStyle.Fill;
            dgvPNRQueue.Location = new Point(3, 17);
            dgvPNRQueue.MultiSelect = false;
            dgvPNRQueue.Name = "dgvPNRQueue";
            dgvPNRQueue.ReadOnly = true;
            dataGridViewCellStyle17.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle17.BackColor = SystemColors.Control;
            dataGridViewCellStyle17.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            dataGridViewCellStyle17.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle17.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle17.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle17.WrapMode = DataGridViewTriState.False;
            dgvPNRQueue.RowHeadersDefaultCellStyle = dataGridViewCellStyle17;
            dgvPNRQueue.RowHeadersVisible = false;
            dgvPNRQueue.RowTemplate.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
            dgvPNRQueue.RowTemplate.Height = 21;
            dgvPNRQueue.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvPNRQueue.Size = new Size(318, 187);
            dgvPNRQueue.TabIndex = 153;
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(splitContainer1);
            Controls.Add(picProcessing);
            Name = "UC_GARVENEX";
            Size = new Size(950, 560);
            Load += UC_GARVENEX_Load;
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            splitContainer2.ResumeLayout(false);
            panel2.ResumeLayout(false);
            plPnrInfo.ResumeLayout(false);
            plComparePrice.ResumeLayout(false);
            plComparePrice.PerformLayout();
            groupBox2.ResumeLayout(false);
            panel1.ResumeLayout(false);
            ((ISupportInitialize)dgvNewOrder).EndInit();
            ((ISupportInitialize)picProcessing).EndInit();
            groupBox1.ResumeLayout(false);
            ((ISupportInitialize)dgvPNRQueue).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Delegate used to re-invoke gifAnimation on the UI thread.
        /// </summary>
        private delegate void ImgHandler();

        /// <summary>
        /// Delegate used to re-invoke LoadDgvNewOrder on the UI thread.
        /// </summary>
        private delegate void LoadOrderHandler();

        /// <summary>
        /// Delegate taking one CommonItem, the same shape as the cache change handlers.
        /// </summary>
        private delegate void LocalPNRHandler(CommonItem commonItem);
    }
}
