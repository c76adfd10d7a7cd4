/*
 * A WinForms window that lists air orders stored locally in the exp_newAirOrder table and sends
 * actions for the selected order. GetSearchSql turns the search controls into a WHERE condition in
 * _strSql. dgvBind reads one page through PageData, adds display columns in formatDT and binds the
 * page to the grid. Clicking a row (or the simulated click after each load) copies that order's
 * PNR, order number, amount, carrier, channel and B2B user into fields and enables buttons by
 * order state. Each action button matches those fields against the cached carrier accounts and,
 * when exactly one account matches, passes a PNRQueueInfo with a chosen PNRState to
 * PNRProcessor.RunPNR.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GARVENEX.AirLineB2B.OP;
using GARVENEX.CarrierClass;
using Carrier.Base;
using GARVENEX.CommonObject;
using GARVENEX.CommonObject.BaseObj;
using GARVENEX.CommonObject.Control;
using GARVENEX.GARVENEXManager;
using GARVENEX.GARVENEXSetting.DB;
using GARVENEX.Properties;

namespace GARVENEX.AirLineB2B.Controls
{
    /// <summary>
    /// The order fields below are the only link between the grid and the action buttons.
    /// dgvNewOrder_CellClick writes them, and every button handler reads them and never reads the
    /// grid.
    /// </summary>
    public class FrmlocalOrder : FHBaseForm
    {
        /// <summary>
        /// The single window returned by Instance. It is replaced once it has been disposed.
        /// </summary>
        private static FrmlocalOrder _instance;
        /// <summary>
        /// Lock object for the second null-or-disposed check in Instance.
        /// </summary>
        private static readonly object objLock = new object();
        /// <summary>
        /// WHERE condition without the keyword, written by GetSearchSql and passed to
        /// PageData.QueryCondition in dgvBind. It always starts with " bit_deleted = 0 ".
        /// </summary>
        private string _strSql = string.Empty;
        /// <summary>
        /// Holds the selected row's tmcOrderNO, not a book_no column. It becomes AirOrderNO in
        /// every queued request, and btnTktOut_Click uses it to detect a selection.
        /// </summary>
        private string book_no = string.Empty;
        /// <summary>
        /// pnr and pay come from the selected row's pnr and payOrderPrice columns. pay is the
        /// amount shown in the payment prompt and goes into payPrice for payment and ticketing.
        /// </summary>
        private string pnr = string.Empty;
        private string pay = string.Empty;
        private string OrderpostData = string.Empty;
        private string OrderpostURL = string.Empty;
        private string strStatic = string.Empty;
        /// <summary>
        /// Selected row's carrier code. An empty value means "no row selected" to every action
        /// handler except ticketing. It also forms half of the account match against
        /// InfoCache.CarrierUserDic.
        /// </summary>
        private string carrier = string.Empty;
        /// <summary>
        /// Selected row's B2Buser. Account lookups compare it with each cached account's b2buser
        /// after ToUpper on both sides, so case does not matter.
        /// </summary>
        private string b2buser = string.Empty;
        /// <summary>
        /// Selected row's channelno. Only the payment handler reads it.
        /// </summary>
        private string channelno = string.Empty;

        /// <summary>
        /// 得到窗体实例
        /// </summary>
        public static FrmlocalOrder Instance
        {
            // A disposed form cannot be shown again. After the user closes the window, the next
            // access to Instance therefore builds a new FrmlocalOrder with freshly filled combo
            // boxes and an empty selection.
            get
            {
                //双if加上lock关键字实现线程安全的单例模式
                //解决因为互斥锁lock阻塞线程而导致性能和体验不佳的问题
                if (_instance == null || _instance.IsDisposed)
                {
                    lock (objLock)
                    {
                        if (_instance == null || _instance.IsDisposed)
                        {
                            _instance = new FrmlocalOrder();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// The constructor is public, so code can create windows without Instance. Such windows are
        /// not tracked by the singleton.
        /// </summary>
        public FrmlocalOrder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        private void FrmlocalOrder_Load(object sender, EventArgs e)
        {
            // The date pickers start enabled to match chkUseDate, which the designer sets to
            // Checked.
            EnableDate(true);
            // The three combo boxes are filled before the first Bind. GetSearchSql reads their
            // Text and SelectedValue, and an unfilled box would give an empty or null value there.
            InitCarrier();
            InitStatutes();
            InitOrderSource();
            // Paging restarts at page 1 each time the form loads. The designer leaves PageCurrent
            // at 0.
            this.pager1.PageCurrent = 1;
            this.pager1.Bind();
        }

        /// <summary>
        /// 日期开关
        /// </summary>
        private void EnableDate(bool enable)
        {
            // Only the pickers' Enabled state changes here. Whether dates take part in the search
            // depends on chkUseDate.Checked, which GetSearchSql reads.
            dateTimePicker1.Enabled = enable;
            dateTimePicker2.Enabled = enable;
        }

        /// <summary>绑定分页数据源
        /// 
        /// </summary>
        private int pager1_EventPaging(EventPagingArg e)
        {
            // The pager gets the total row count of the filtered query from dgvBind. The current
            // page and page size are read from pager1 itself rather than from e.
            return dgvBind();
        }

        /// <summary>
        /// 绑定表格数据
        /// </summary>
        private int dgvBind()
        {
            // GetSearchSql must run first. It refreshes _strSql from the controls, which feeds
            // QueryCondition below.
            GetSearchSql();
            PageData pageData = new PageData();
            // Paging is delegated to PageData. The table, key column, sort column, the page window
            // from pager1 and the WHERE text built above are handed over, and all columns are
            // requested.
            pageData.TableName = "exp_newAirOrder";
            pageData.PrimaryKey = "tmcOrderNO";
            pageData.OrderStr = "order_date";
            pageData.PageIndex = this.pager1.PageCurrent;
            pageData.PageSize = this.pager1.PageSize;
            pageData.QueryCondition = _strSql;
            pageData.QueryFieldName = " * ";
            // Only the first table of the returned DataSet is used.
            DataTable dt = pageData.QueryDataTable().Tables[0];
            // formatDT fills orderState_Name and Col_CarrierNameCN. The designer columns bind to
            // these by DataPropertyName, so they stay blank without this step.
            dt = formatDT(dt);
            pager1.bindingSource.DataSource = dt;
            pager1.bindingNavigator.BindingSource = pager1.bindingSource;
            // Automatic columns are off, so only the designer's fifteen columns appear. Each takes
            // its value from the table column named in its DataPropertyName.
            dgvNewOrder.AutoGenerateColumns = false;
            dgvNewOrder.DataSource = pager1.bindingSource;
            // Simulates a click on the first cell, so the button states and the selected order
            // match row 0 after each load. An empty page clears the selected order.
            if (dt.Rows.Count > 0)
            {
                this.dgvNewOrder_CellClick(this.dgvNewOrder, new DataGridViewCellEventArgs(0, 0));
            }
            else
            {
                this.dgvNewOrder_CellClick(this.dgvNewOrder, new DataGridViewCellEventArgs(-1, -1));
            }
            // Returned through pager1_EventPaging to the pager. Row-button state and the selected
            // order have already been reset by the simulated click above.
            return pageData.TotalCount;
        }

        /// <summary>
        /// 对数据进行格式化
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private DataTable formatDT(DataTable dt)
        {
            //添加新列
            dt.Columns.Add("orderState_Name", typeof(string));//订单状态
            // formatDT adds both columns to the table it is given, so that table must not already
            // have them. Adding a column that exists throws.
            dt.Columns.Add("Col_CarrierNameCN", typeof(string));// 航空公司

            // A single CarrierInfo is reused for every row. Only carrierCode is changed before
            // each getCarrierName call.
            CarrierInfo carrierInfo = new CarrierInfo();
            // Each entry of this array is matched by its first three characters. A matching entry
            // replaces the whole city-code cell.
            string[] arrstr = InfoCache.SZMArray;
            foreach (DataRow dr in dt.Rows)
            {
                //设置订单状态
                dr["orderState_Name"] = GarvenexOP.GetOrderStateName(dr["orderState"].ToString());
                //设置航空公司名称                   
                string carrierCode = dr["carrier"].ToString();
                carrierInfo.carrierCode = carrierCode;
                // A failing name lookup is swallowed. Col_CarrierNameCN then stays DBNull for that
                // row and the loop continues with the next row.
                try
                {
                    dr["Col_CarrierNameCN"] = carrierInfo.getCarrierName();
                }
                catch { }
                //设置出发城市三字码
                foreach (string s in arrstr)
                {
                    string item = s;
                    // First match wins. For a fromcityCode of ABC and an entry ABCxyz, the cell
                    // becomes ABCxyz and the search stops. With no match, the three-letter code
                    // stays as it was.
                    if (dr["fromcityCode"].ToString() == item.Substring(0, 3))
                    {
                        dr["fromcityCode"] = item;
                        break;
                    }
                }
                //设置到达城市三字码
                foreach (string s in arrstr)
                {
                    string item = s;
                    // Same rule as for the departure city. The two loops scan the whole array once
                    // per row each.
                    if (dr["tocityCode"].ToString() == item.Substring(0, 3))
                    {
                        dr["tocityCode"] = item;
                        break;
                    }
                }
            }

            return dt;
        }

        /// <summary>
        ///日期开关 开关日期选择框
        /// </summary>
        private void chkUseDate_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on every toggle. Unticking disables both pickers, and GetSearchSql then leaves
            // the order-date range out.
            EnableDate(chkUseDate.Checked);
        }

        /// <summary>
        /// 转义sql字符串中的单引号
        /// </summary>
        private static string SqlEscape(string value)
        {
            // Doubles each single quote so a value cannot end the SQL string literal it is placed
            // in. For example, O'Brien becomes O''Brien. A null value gives an empty string.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// 组合查询sql
        /// </summary>
        private void GetSearchSql()
        {
            // Conditions are joined with " and " onto a base that excludes rows marked deleted. An
            // empty search therefore lists every undeleted order.
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();
            sbSql.Append(" bit_deleted = 0 ");

            if (!String.IsNullOrEmpty(txtPNR.Text))//PNR查询
            {
                string str = txtPNR.Text.Trim();
                // Only trimmed text of exactly six characters is accepted. Otherwise the user is
                // told and the method returns before _strSql is assigned.
                if (str.Length != 6)
                {
                    MyMessageBox.Show("请输入PNR位数有误");
                    return;
                }
                // Exact match on the pnr column.
                sbSql.Append(" and pnr ='" + SqlEscape(str) + "'");
            }
            if (!String.IsNullOrEmpty(txtsmallPNR.Text))//小编码查询
            {
                // This box filters on tmcOrderNO, the same column dgvBind uses as the primary key.
                // It applies the same six-character rule as the PNR box.
                string str = txtsmallPNR.Text.Trim();
                if (str.Length != 6)
                {
                    MyMessageBox.Show("请输入小编码位数有误");
                    return;
                }
                sbSql.Append(" and tmcOrderNO ='" + SqlEscape(str) + "'");
            }
            if (!String.IsNullOrEmpty(txtb2borderno.Text.Trim()))//B2BorderNO
            {
                sbSql.Append(" and B2BorderNO ='" + SqlEscape(txtb2borderno.Text.Trim()) + "'");
            }
            if (!String.IsNullOrEmpty(txtPassengers.Text.Trim()))//乘机人
            {
                // Keeps orders that have at least one undeleted passenger whose name contains the
                // text. For example, "Li" matches any name containing Li. The link is through
                // book_no in p_Passengers.
                sbSql.Append(@" and book_no in ( select book_no from p_Passengers where bit_deleted=0 and name like '%" +
                             SqlEscape(txtPassengers.Text.Trim()) + "%' )");
            }
            //下单日期
            if (chkUseDate.Checked)
            {
                // Only the date part is used. The range ends before the day after the second
                // date, so orders placed at any time on the end day are included.
                string firstDate = dateTimePicker1.Value.ToString("yyyy-MM-dd");
                string secondDate = dateTimePicker2.Value.AddDays(1).ToString("yyyy-MM-dd");
                sbSql.Append(" and orderstarttime >= '" + firstDate + "' and orderstarttime < '" + secondDate + "' ");
            }

            //订单状态
            if (!String.Equals(cmbOrderState.Text, "所有") && !String.IsNullOrEmpty(cmbOrderState.Text))
            {
                // The value is the numeric code from InitStatutes and is appended without quotes.
                // Choosing 出票中 adds " and orderstate=5". 所有 adds nothing, and neither does empty
                // text.
                string kState = cmbOrderState.SelectedValue.ToString();
                sbSql.Append(" and orderstate=" + kState);
            }
            //航空公司
            if (!String.Equals(cmbCarrier.Text, "所有") && !String.IsNullOrEmpty(cmbCarrier.Text))
            {
                // Carrier filtering uses the SelectedValue from the list supplied by
                // GarvenexOP.InitCarrierData, not the displayed text.
                string carrier = cmbCarrier.SelectedValue.ToString();
                sbSql.Append(" and  carrier='" + SqlEscape(carrier) + "'");
            }
            //B2B帐号
            if (!String.IsNullOrEmpty(txtB2Buser.Text.Trim()))//B2BorderNO
            {
                sbSql.Append(" and B2Buser='" + SqlEscape(txtB2Buser.Text.Trim()) + "'");
            }
            //订单来源
            if (!String.Equals(cmbOrderSource.Text, "所有") && !String.IsNullOrEmpty(cmbOrderSource.Text))
            {
                // The displayed text decides the column and the value decides the pattern. With
                // the default 淘宝 entry this adds " and ( channelno like '%淘宝%' ) ", and B2B
                // filters DownloadType instead.
                string ordersource = cmbOrderSource.SelectedValue.ToString();
                if (cmbOrderSource.Text == "淘宝")
                {
                    sbSql.Append(" and ( channelno like '%" + SqlEscape(ordersource) + @"%' ) ");
                }
                else if (cmbOrderSource.Text == "B2B")
                    sbSql.Append(" and ( DownloadType like '%" + SqlEscape(ordersource) + @"%' ) ");
            }

            // Stored only after every check has passed. dgvBind reads it right after this call.
            _strSql = sbSql.ToString();
        }

        /// <summary>
        /// 搜索
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Runs the same paging path as form load, so the filter is rebuilt from the current
            // control values. The page number is not reset here.
            pager1.Bind();
        }

        /// <summary>
        /// 初始化订单状态
        /// </summary>
        private void InitStatutes()
        {
            // The values 0, 5, 6 and 14 are the same state codes dgvNewOrder_CellClick switches on
            // to enable buttons. "-1" stands for 所有 and is never sent to the query.
            List<ComboxItem> items = new List<ComboxItem>();
            ComboxItem item = new ComboxItem();
            item.comboxText = "所有";
            item.comboxVlaue = "-1";
            items.Add(item);

            ComboxItem item1 = new ComboxItem();
            item1.comboxText = "新订单";
            item1.comboxVlaue = "0";
            items.Add(item1);

            ComboxItem item2 = new ComboxItem();
            item2.comboxText = "出票中";
            item2.comboxVlaue = "5";
            items.Add(item2);

            ComboxItem item3 = new ComboxItem();
            item3.comboxText = "出票完成";
            item3.comboxVlaue = "6";
            items.Add(item3);

            ComboxItem item4 = new ComboxItem();
            item4.comboxText = "买家取消";
            item4.comboxVlaue = "14";
            items.Add(item4);

            cmbOrderState.DisplayMember = "comboxText";
            cmbOrderState.ValueMember = "comboxVlaue";
            cmbOrderState.DataSource = items;
            // Starts on 所有, so no state condition is applied until the user picks one.
            cmbOrderState.SelectedIndex = 0;
        }

        /// <summary>
        /// 初始化航空公司
        /// </summary>
        private void InitCarrier()
        {
            // The first item of the supplied list is selected. GetSearchSql skips the carrier
            // condition only when the displayed text is 所有 or empty.
            List<ComboxItem> cbiCarrier = GarvenexOP.InitCarrierData();

            cmbCarrier.DisplayMember = "comboxText";
            cmbCarrier.ValueMember = "comboxVlaue";
            cmbCarrier.DataSource = cbiCarrier;
            cmbCarrier.SelectedIndex = 0;
        }

        /// <summary>
        /// 初始化订单来源
        /// </summary>
        private void InitOrderSource()
        {
            List<ComboxItem> items = new List<ComboxItem>();
            ComboxItem item = new ComboxItem();
            item.comboxText = "所有";
            item.comboxVlaue = "-1";
            items.Add(item);

            ComboxItem item1 = new ComboxItem();
            item1.comboxText = "淘宝";
            item1.comboxVlaue = "淘宝";
            items.Add(item1);

            ComboxItem item2 = new ComboxItem();
            item2.comboxText = "B2B";
            item2.comboxVlaue = "B2B";
            items.Add(item2);

            cmbOrderSource.DisplayMember = "comboxText";
            cmbOrderSource.ValueMember = "comboxVlaue";
            cmbOrderSource.DataSource = items;
            // Index 1 is 淘宝. On first load the grid therefore shows only orders whose channelno
            // contains 淘宝, not all orders.
            cmbOrderSource.SelectedIndex = 1;
        }

        /// <summary>
        /// 列表选择一行：获取订单号，获取航空公司，获取PNR，记录目前的订单状态
        /// </summary>
        private void dgvNewOrder_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row or column index of -1 (header clicks, or the empty-page call from dgvBind)
            // clears the selected order instead of reading a row.
            if (e.ColumnIndex != -1 && e.RowIndex != -1)
            {
                // The grid's DataSource is the pager's BindingSource, and its DataSource is the
                // DataTable set in dgvBind.
                BindingSource bs = dgvNewOrder.DataSource as BindingSource;
                DataTable dt = (DataTable)bs.DataSource;
                // Rows are read through DefaultView, so e.RowIndex counts rows in the view's
                // current order.
                string state = dt.DefaultView[e.RowIndex]["orderstate"].ToString();
                // Buttons follow the order state. New orders (0) allow cancel and pay, orders
                // being ticketed (5) allow ticketing, completed orders (6) allow the after-sale
                // actions, and buyer-cancelled orders (14) allow none. Any other state leaves the
                // buttons as they were.
                switch (state)
                {
                    case "0":
                        btnOrderCancel.Enabled = true;
                        btnOrderPay.Enabled = true;
                        btnTktOut.Enabled = false;
                        btnRefundTicket.Enabled = false;
                        btnOrderSuspend.Enabled = false;
                        btnOrderResume.Enabled = false;
                        btnShengCang.Enabled = false;
                        btnErrorRefund.Enabled = false;

                        break;
                    case "5":
                        btnOrderCancel.Enabled = false;
                        btnOrderPay.Enabled = false;
                        btnTktOut.Enabled = true;
                        btnRefundTicket.Enabled = false;
                        btnOrderSuspend.Enabled = false;
                        btnOrderResume.Enabled = false;
                        btnShengCang.Enabled = false;
                        btnErrorRefund.Enabled = false;
                        break;
                    // Completed orders enable refund, suspend, resume, 生仓 and error refund
                    // together. Pay, cancel and ticketing are turned off.
                    case "6":
                        btnOrderCancel.Enabled = false;
                        btnOrderPay.Enabled = false;
                        btnTktOut.Enabled = false;
                        btnRefundTicket.Enabled = true;
                        btnOrderSuspend.Enabled = true;
                        btnOrderResume.Enabled = true;
                        btnShengCang.Enabled = true;
                        btnErrorRefund.Enabled = true;
                        break;
                    case "14":
                        btnOrderCancel.Enabled = false;
                        btnOrderPay.Enabled = false;
                        btnTktOut.Enabled = false;
                        btnRefundTicket.Enabled = false;
                        btnOrderSuspend.Enabled = false;
                        btnOrderResume.Enabled = false;
                        btnShengCang.Enabled = false;
                        btnErrorRefund.Enabled = false;
                        break;
                }

                // From here on, every action handler acts on these values until the next click or
                // reload.
                book_no = dt.DefaultView[e.RowIndex]["tmcOrderNO"].ToString();
                pnr = dt.DefaultView[e.RowIndex]["pnr"].ToString();
                pay = dt.DefaultView[e.RowIndex]["payOrderPrice"].ToString();
                carrier = dt.DefaultView[e.RowIndex]["carrier"].ToString();
                channelno = dt.DefaultView[e.RowIndex]["channelno"].ToString();
                b2buser = dt.DefaultView[e.RowIndex]["B2Buser"].ToString();
            }
            else
            {
                // channelno is not reset here, so it keeps the value from the last row read.
                book_no = string.Empty;
                pnr = string.Empty;
                pay = string.Empty;
                carrier = string.Empty;
                b2buser = string.Empty;
            }
        }

        /// <summary>
        /// 订单支付
        /// </summary>
        private void btnOrderPay_Click(object sender, EventArgs e)
        {
            // An empty carrier means no row is selected. Rows whose carrier column is empty are
            // treated the same way.
            if (string.IsNullOrEmpty(carrier))
            {
                System.Windows.Forms.MessageBox.Show("请选择记录");
            }
            else
            {
                // The prompt shows the PNR under the label 订单号 together with the amount. Cancel
                // leaves the handler without doing anything.
                if (MessageBox.Show("是否为订单号:" + pnr + ";订单支付金额为：" + pay + " 进行支付", "确认", MessageBoxButtons.OKCancel,
                                MessageBoxIcon.Information) == DialogResult.OK)
                {
                    // Orders whose channelno contains B2B end here after confirmation, and nothing
                    // is queued.
                    if (channelno.Contains("B2B"))
                    {
                        return;
                    }
                    
                    bool isCarrier = false;
                    List<CarrierUsers> userCarrier = new List<CarrierUsers>();
                    // Collects every cached account with the same carrier code (case-sensitive)
                    // and the same B2B user (ignoring case). The matches are copied into new
                    // CarrierUsers objects with user, password, carrier and vipcode.
                    foreach (CarrierUsers carr in InfoCache.CarrierUserDic.Values)
                    {
                        if (carr.carrier == this.carrier && carr.b2buser.ToUpper() == b2buser.ToUpper())
                        {
                            isCarrier = true;
                            GARVENEXSetting.DB.CarrierUsers user = new GARVENEXSetting.DB.CarrierUsers();
                            user.b2buser = carr.b2buser;
                            user.b2bpwd = carr.b2bpwd;
                            user.carrier = carr.carrier;
                            user.vipcode = carr.vipcode;
                            userCarrier.Add(user);
                        }
                    }
                    // With no matching account the user is told which carrier lacks a registered
                    // account.
                    if (userCarrier.Count == 0)
                    {
                        MyMessageBox.Show("未注册" + this.carrier + "账号");
                        return;
                    }
                    // A request is queued only when exactly one account matches.
                    if (userCarrier.Count == 1)
                    {
                        // The payment request carries carrier, user and password, the PNR, the
                        // order number and the payment amount. It is marked as not yet ticketed.
                        PNRQueueInfo pqff = new PNRQueueInfo();
                        CarrierUsersBase cuser = new CarrierUsersBase();
                        cuser.carrier = userCarrier[0].carrier;
                        cuser.b2buser = userCarrier[0].b2buser;
                        cuser.b2bpwd = userCarrier[0].b2bpwd;
                        pqff.carrierUserBase = cuser;
                        pqff.PNR = pnr;
                        pqff.State = PNRState.Pay;
                        pqff.TicketState = TicketState.No;
                        pqff.AirOrderNO = book_no;
                        pqff.payPrice = pay;
                        // Processing of the request is handed to PNRProcessor.RunPNR. Nothing in
                        // this form reloads the grid afterwards.
                        PNRProcessor.RunPNR(pqff);
                    }
                }
            }
        }

        /// <summary>
        /// 订单取消
        /// </summary>
        private void btnOrderCancel_Click(object sender, EventArgs e)
        {
            // Buyer cancellation follows the same account lookup as payment, without a
            // confirmation prompt. Its request also carries vipcode.
            if (string.IsNullOrEmpty(carrier))
            {
                System.Windows.Forms.MessageBox.Show("请选择记录");
            }
            else
            {
                bool isCarrier = false;
                List<CarrierUsers> userCarrier = new List<CarrierUsers>();
                foreach (CarrierUsers carr in InfoCache.CarrierUserDic.Values)
                {
                    if (carr.carrier == this.carrier && carr.b2buser.ToUpper() == b2buser.ToUpper())
                    {
                        isCarrier = true;
                        GARVENEXSetting.DB.CarrierUsers user = new GARVENEXSetting.DB.CarrierUsers();
                        user.b2buser = carr.b2buser;
                        user.b2bpwd = carr.b2bpwd;
                        user.carrier = carr.carrier;
                        user.vipcode = carr.vipcode;
                        userCarrier.Add(user);
                    }
                }
                if (userCarrier.Count == 0)
                {
                    MyMessageBox.Show("未注册" + this.carrier + "账号");
                    return;
                }
                if (userCarrier.Count == 1)
                {
                    PNRQueueInfo pqff = new PNRQueueInfo();
                    CarrierUsersBase cuser = new CarrierUsersBase();
                    cuser.carrier = userCarrier[0].carrier;
                    cuser.b2buser = userCarrier[0].b2buser;
                    cuser.b2bpwd = userCarrier[0].b2bpwd;
                    cuser.vipcode = userCarrier[0].vipcode;
                    pqff.carrierUserBase = cuser;
                    pqff.PNR = pnr;
                    // PNRState.Cancel selects cancellation. The ticket state is marked No, and no
                    // payment amount is sent.
                    pqff.State = PNRState.Cancel;
                    pqff.TicketState = TicketState.No;
                    pqff.AirOrderNO = book_no;
                    PNRProcessor.RunPNR(pqff);
                }
            }
        }

        /// <summary>
        /// 出票
        /// </summary>
        private void btnTktOut_Click(object sender, EventArgs e)
        {
            // Ticketing tests book_no rather than carrier to detect a selection. Both are cleared
            // together when no row is selected.
            if (string.IsNullOrEmpty(book_no))
            {
                System.Windows.Forms.MessageBox.Show("请选择记录");
            }
            else
            {
                List<CarrierUsers> userCarrier = new List<CarrierUsers>();
                foreach (CarrierUsers carr in InfoCache.CarrierUserDic.Values)
                {
                    if (carr.carrier == this.carrier && carr.b2buser.ToUpper() == b2buser.ToUpper())
                    {
                        GARVENEXSetting.DB.CarrierUsers user = new GARVENEXSetting.DB.CarrierUsers();
                        user.b2buser = carr.b2buser;
                        user.b2bpwd = carr.b2bpwd;
                        user.carrier = carr.carrier;
                        user.vipcode = carr.vipcode;
                        userCarrier.Add(user);
                    }
                }
                if (userCarrier.Count == 0)
                {
                    MyMessageBox.Show("未注册" + this.carrier + "账号");
                    return;
                }
                if (userCarrier.Count == 1)
                {
                    PNRQueueInfo pqff = new PNRQueueInfo();
                    CarrierUsersBase cuser = new CarrierUsersBase();
                    cuser.carrier = userCarrier[0].carrier;
                    cuser.b2buser = userCarrier[0].b2buser;
                    cuser.b2bpwd = userCarrier[0].b2bpwd;
                    cuser.vipcode = userCarrier[0].vipcode;
                    pqff.carrierUserBase = cuser;
                    pqff.PNR = pnr;
                    // Ticketing sends the payment amount and leaves TicketState as PNRQueueInfo
                    // sets it.
                    pqff.State = PNRState.Ticket;
                    pqff.AirOrderNO = book_no;
                    pqff.payPrice = pay;
                    PNRProcessor.RunPNR(pqff);
                }
            }
        }

        /// <summary>
        /// 客票退票
        /// </summary>
        private void btnRefundTicket_Click(object sender, EventArgs e)
        {
            // Refund follows the same lookup and queues PNRState.Refund with PNR and order number
            // only.
            if (string.IsNullOrEmpty(carrier))
            {
                System.Windows.Forms.MessageBox.Show("请选择记录");
            }
            else
            {
                bool isCarrier = false;
                List<CarrierUsers> userCarrier = new List<CarrierUsers>();
                foreach (CarrierUsers carr in InfoCache.CarrierUserDic.Values)
                {
                    if (carr.carrier == this.carrier && carr.b2buser.ToUpper() == b2buser.ToUpper())
                    {
                        isCarrier = true;
                        GARVENEXSetting.DB.CarrierUsers user = new GARVENEXSetting.DB.CarrierUsers();
                        user.b2buser = carr.b2buser;
                        user.b2bpwd = carr.b2bpwd;
                        user.carrier = carr.carrier;
                        user.vipcode = carr.vipcode;
                        userCarrier.Add(user);
                    }
                }
                if (userCarrier.Count == 0)
                {
                    MyMessageBox.Show("未注册" + this.carrier + "账号");
                    return;
                }
                if (userCarrier.Count == 1)
                {
                    PNRQueueInfo pqff = new PNRQueueInfo();
                    CarrierUsersBase cuser = new CarrierUsersBase();
                    cuser.carrier = userCarrier[0].carrier;
                    cuser.b2buser = userCarrier[0].b2buser;
                    cuser.b2bpwd = userCarrier[0].b2bpwd;
                    cuser.vipcode = userCarrier[0].vipcode;
                    pqff.carrierUserBase = cuser;
                    pqff.PNR = pnr;
                    pqff.State = PNRState.Refund;
                    pqff.AirOrderNO = book_no;
                    PNRProcessor.RunPNR(pqff);
                }
            }
        }

        /// <summary>
        /// 订单挂起
        /// </summary>
        private void btnOrderSuspend_Click(object sender, EventArgs e)
        {
            // Suspend queues PNRState.OrderSuspend for the selected order, using the single
            // matching account.
            if (string.IsNullOrEmpty(carrier))
            {
                System.Windows.Forms.MessageBox.Show("请选择记录");
            }
            else
            {
                bool isCarrier = false;
                List<CarrierUsers> userCarrier = new List<CarrierUsers>();
                foreach (CarrierUsers carr in InfoCache.CarrierUserDic.Values)
                {
                    if (carr.carrier == this.carrier && carr.b2buser.ToUpper() == b2buser.ToUpper())
                    {
                        isCarrier = true;
                        GARVENEXSetting.DB.CarrierUsers user = new GARVENEXSetting.DB.CarrierUsers();
                        user.b2buser = carr.b2buser;
                        user.b2bpwd = carr.b2bpwd;
                        user.carrier = carr.carrier;
                        user.vipcode = carr.vipcode;
                        userCarrier.Add(user);
                    }
                }
                if (userCarrier.Count == 0)
                {
                    MyMessageBox.Show("未注册" + this.carrier + "账号");
                    return;
                }
                if (userCarrier.Count == 1)
                {
                    PNRQueueInfo pqff = new PNRQueueInfo();
                    CarrierUsersBase cuser = new CarrierUsersBase();
                    cuser.carrier = userCarrier[0].carrier;
                    cuser.b2buser = userCarrier[0].b2buser;
                    cuser.b2bpwd = userCarrier[0].b2bpwd;
                    cuser.vipcode = userCarrier[0].vipcode;
                    pqff.carrierUserBase = cuser;
                    pqff.PNR = pnr;
                    pqff.State = PNRState.OrderSuspend;
                    pqff.AirOrderNO = book_no;
                    PNRProcessor.RunPNR(pqff);
                }
            }
        }

        /// <summary>
        /// 订单恢复
        /// </summary>
        private void btnOrderResume_Click(object sender, EventArgs e)
        {
            // Resume queues PNRState.OrderResume, using the same lookup as suspend.
            if (string.IsNullOrEmpty(carrier))
            {
                System.Windows.Forms.MessageBox.Show("请选择记录");
            }
            else
            {
                bool isCarrier = false;
                List<CarrierUsers> userCarrier = new List<CarrierUsers>();
                foreach (CarrierUsers carr in InfoCache.CarrierUserDic.Values)
                {
                    if (carr.carrier == this.carrier && carr.b2buser.ToUpper() == b2buser.ToUpper())
                    {
                        isCarrier = true;
                        GARVENEXSetting.DB.CarrierUsers user = new GARVENEXSetting.DB.CarrierUsers();
                        user.b2buser = carr.b2buser;
                        user.b2bpwd = carr.b2bpwd;
                        user.carrier = carr.carrier;
                        user.vipcode = carr.vipcode;
                        userCarrier.Add(user);
                    }
                }
                if (userCarrier.Count == 0)
                {
                    MyMessageBox.Show("未注册" + this.carrier + "账号");
                    return;
                }
                if (userCarrier.Count == 1)
                {
                    PNRQueueInfo pqff = new PNRQueueInfo();
                    CarrierUsersBase cuser = new CarrierUsersBase();
                    cuser.carrier = userCarrier[0].carrier;
                    cuser.b2buser = userCarrier[0].b2buser;
                    cuser.b2bpwd = userCarrier[0].b2bpwd;
                    cuser.vipcode = userCarrier[0].vipcode;
                    pqff.carrierUserBase = cuser;
                    pqff.PNR = pnr;
                    pqff.State = PNRState.OrderResume;
                    pqff.AirOrderNO = book_no;
                    PNRProcessor.RunPNR(pqff);
                }
            }
        }

        /// <summary>
        /// 生仓
        /// </summary>
        private void btnShengCang_Click(object sender, EventArgs e)
        {
            // 生仓 queues PNRState.shengcang for the selected order through the same account lookup.
            if (string.IsNullOrEmpty(carrier))
            {
                System.Windows.Forms.MessageBox.Show("请选择记录");
            }
            else
            {
                bool isCarrier = false;
                List<CarrierUsers> userCarrier = new List<CarrierUsers>();
                foreach (CarrierUsers carr in InfoCache.CarrierUserDic.Values)
                {
                    if (carr.carrier == this.carrier && carr.b2buser.ToUpper() == b2buser.ToUpper())
                    {
                        isCarrier = true;
                        GARVENEXSetting.DB.CarrierUsers user = new GARVENEXSetting.DB.CarrierUsers();
                        user.b2buser = carr.b2buser;
                        user.b2bpwd = carr.b2bpwd;
                        user.carrier = carr.carrier;
                        user.vipcode = carr.vipcode;
                        userCarrier.Add(user);
                    }
                }
                if (userCarrier.Count == 0)
                {
                    MyMessageBox.Show("未注册" + this.carrier + "账号");
                    return;
                }
                if (userCarrier.Count == 1)
                {
                    PNRQueueInfo pqff = new PNRQueueInfo();
                    CarrierUsersBase cuser = new CarrierUsersBase();
                    cuser.carrier = userCarrier[0].carrier;
                    cuser.b2buser = userCarrier[0].b2buser;
                    cuser.b2bpwd = userCarrier[0].b2bpwd;
                    cuser.vipcode = userCarrier[0].vipcode;
                    pqff.carrierUserBase = cuser;
                    pqff.PNR = pnr;
                    pqff.State = PNRState.shengcang;
                    pqff.AirOrderNO = book_no;
                    PNRProcessor.RunPNR(pqff);
                }
            }
        }

        /// <summary>
        /// 客票出错退票
        /// </summary>
        private void btnErrorRefund_Click(object sender, EventArgs e)
        {
            // Error refund queues PNRState.ErrorRefund. Like the other after-sale buttons, it is
            // enabled only for state 6.
            if (string.IsNullOrEmpty(carrier))
            {
                System.Windows.Forms.MessageBox.Show("请选择记录");
            }
            else
            {
                bool isCarrier = false;
                List<CarrierUsers> userCarrier = new List<CarrierUsers>();
                foreach (CarrierUsers carr in InfoCache.CarrierUserDic.Values)
                {
                    if (carr.carrier == this.carrier && carr.b2buser.ToUpper() == b2buser.ToUpper())
                    {
                        isCarrier = true;
                        GARVENEXSetting.DB.CarrierUsers user = new GARVENEXSetting.DB.CarrierUsers();
                        user.b2buser = carr.b2buser;
                        user.b2bpwd = carr.b2bpwd;
                        user.carrier = carr.carrier;
                        user.vipcode = carr.vipcode;
                        userCarrier.Add(user);
                    }
                }
                if (userCarrier.Count == 0)
                {
                    MyMessageBox.Show("未注册" + this.carrier + "账号");
                    return;
                }
                if (userCarrier.Count == 1)
                {
                    PNRQueueInfo pqff = new PNRQueueInfo();
                    CarrierUsersBase cuser = new CarrierUsersBase();
                    cuser.carrier = userCarrier[0].carrier;
                    cuser.b2buser = userCarrier[0].b2buser;
                    cuser.b2bpwd = userCarrier[0].b2bpwd;
                    cuser.vipcode = userCarrier[0].vipcode;
                    pqff.carrierUserBase = cuser;
                    pqff.PNR = pnr;
                    pqff.State = PNRState.ErrorRefund;
                    pqff.AirOrderNO = book_no;
                    PNRProcessor.RunPNR(pqff);
                }
            }
        }

        /// <summary>
        /// 获取web订单信息
        /// </summary>
        private void btnwebOrderInfo_Click(object sender, EventArgs e)
        {
            // This button's Enabled state is never changed in this form, so it can be used for an
            // order in any state. An empty selection still stops at the carrier check.
            if (string.IsNullOrEmpty(carrier))
            {
                System.Windows.Forms.MessageBox.Show("请选择记录");
            }
            else
            {
                bool isCarrier = false;
                List<CarrierUsers> userCarrier = new List<CarrierUsers>();
                foreach (CarrierUsers carr in InfoCache.CarrierUserDic.Values)
                {
                    if (carr.carrier == this.carrier && carr.b2buser.ToUpper() == b2buser.ToUpper())
                    {
                        isCarrier = true;
                        GARVENEXSetting.DB.CarrierUsers user = new GARVENEXSetting.DB.CarrierUsers();
                        user.b2buser = carr.b2buser;
                        user.b2bpwd = carr.b2bpwd;
                        user.carrier = carr.carrier;
                        user.vipcode = carr.vipcode;
                        userCarrier.Add(user);
                    }
                }
                if (userCarrier.Count == 0)
                {
                    MyMessageBox.Show("未注册" + this.carrier + "账号");
                    return;
                }
                if (userCarrier.Count == 1)
                {
                    PNRQueueInfo pqff = new PNRQueueInfo();
                    CarrierUsersBase cuser = new CarrierUsersBase();
                    cuser.carrier = userCarrier[0].carrier;
                    cuser.b2buser = userCarrier[0].b2buser;
                    cuser.b2bpwd = userCarrier[0].b2bpwd;
                    cuser.vipcode = userCarrier[0].vipcode;
                    pqff.carrierUserBase = cuser;
                    pqff.PNR = pnr;
                    // PNRState.View asks for the order's web information. No amount or ticket
                    // state is sent.
                    pqff.State = PNRState.View;
                    pqff.AirOrderNO = book_no;
                    PNRProcessor.RunPNR(pqff);
                }
            }
        }

        #region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer's component container before the base form. Once disposed,
        /// Instance builds a new form on its next access.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the search group, the grid, the action buttons and the pager, and wires all event
        /// handlers. Every action button except the web-info button starts disabled until a row
        /// click enables it. The pager's PageSize of 20 sets the rows per query, and chkUseDate
        /// starts checked, so the date range applies by default.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtB2Buser = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chkUseDate = new System.Windows.Forms.CheckBox();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.cmbOrderState = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbCarrier = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPassengers = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtb2borderno = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtsmallPNR = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtPNR = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dgvNewOrder = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_carrier = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_passengers = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_stateName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cab = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.btnErrorRefund = new System.Windows.Forms.Button();
            this.btnShengCang = new System.Windows.Forms.Button();
            this.btnOrderResume = new System.Windows.Forms.Button();
            this.btnOrderSuspend = new System.Windows.Forms.Button();
            this.btnwebOrderInfo = new System.Windows.Forms.Button();
            this.btnRefundTicket = new System.Windows.Forms.Button();
            this.btnTktOut = new System.Windows.Forms.Button();
            this.btnOrderCancel = new System.Windows.Forms.Button();
            this.btnOrderPay = new System.Windows.Forms.Button();
            this.pager1 = new Pager();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbOrderSource = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNewOrder)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbOrderSource);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.txtB2Buser);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.chkUseDate);
            this.groupBox1.Controls.Add(this.dateTimePicker2);
            this.groupBox1.Controls.Add(this.dateTimePicker1);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.btnSearch);
            this.groupBox1.Controls.Add(this.cmbOrderState);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cmbCarrier);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtPassengers);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtb2borderno);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtsmallPNR);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtPNR);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(760, 134);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            // 
            // txtB2Buser
            // 
            this.txtB2Buser.Location = new System.Drawing.Point(280, 71);
            this.txtB2Buser.Name = "txtB2Buser";
            this.txtB2Buser.Size = new System.Drawing.Size(121, 21);
            this.txtB2Buser.TabIndex = 16;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(222, 75);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 15;
            this.label4.Text = "B2B帐号";
            // 
            // chkUseDate
            // 
            this.chkUseDate.AutoSize = true;
            this.chkUseDate.Checked = true;
            this.chkUseDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUseDate.Location = new System.Drawing.Point(354, 101);
            this.chkUseDate.Name = "chkUseDate";
            this.chkUseDate.Size = new System.Drawing.Size(48, 16);
            this.chkUseDate.TabIndex = 8;
            this.chkUseDate.Text = "启用";
            this.chkUseDate.CheckedChanged += new System.EventHandler(this.chkUseDate_CheckedChanged);
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Location = new System.Drawing.Point(227, 98);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(121, 21);
            this.dateTimePicker2.TabIndex = 14;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(81, 98);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(121, 21);
            this.dateTimePicker1.TabIndex = 13;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(207, 102);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(17, 12);
            this.label8.TabIndex = 11;
            this.label8.Text = "至";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(21, 101);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 12;
            this.label9.Text = "下单日期";
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(629, 12);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 9;
            this.btnSearch.Text = "搜索";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // cmbOrderState
            // 
            this.cmbOrderState.FormattingEnabled = true;
            this.cmbOrderState.Location = new System.Drawing.Point(280, 43);
            this.cmbOrderState.Name = "cmbOrderState";
            this.cmbOrderState.Size = new System.Drawing.Size(121, 20);
            this.cmbOrderState.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(222, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "订单状态";
            // 
            // cmbCarrier
            // 
            this.cmbCarrier.FormattingEnabled = true;
            this.cmbCarrier.Location = new System.Drawing.Point(475, 14);
            this.cmbCarrier.Name = "cmbCarrier";
            this.cmbCarrier.Size = new System.Drawing.Size(121, 20);
            this.cmbCarrier.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(413, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "航空公司";
            // 
            // txtPassengers
            // 
            this.txtPassengers.Location = new System.Drawing.Point(81, 70);
            this.txtPassengers.Name = "txtPassengers";
            this.txtPassengers.Size = new System.Drawing.Size(121, 21);
            this.txtPassengers.TabIndex = 6;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(21, 73);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "乘机人";
            // 
            // txtb2borderno
            // 
            this.txtb2borderno.Location = new System.Drawing.Point(475, 41);
            this.txtb2borderno.Name = "txtb2borderno";
            this.txtb2borderno.Size = new System.Drawing.Size(121, 21);
            this.txtb2borderno.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(413, 45);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "订单号";
            // 
            // txtsmallPNR
            // 
            this.txtsmallPNR.Location = new System.Drawing.Point(81, 42);
            this.txtsmallPNR.Name = "txtsmallPNR";
            this.txtsmallPNR.Size = new System.Drawing.Size(121, 21);
            this.txtsmallPNR.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(22, 45);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "小编码";
            // 
            // txtPNR
            // 
            this.txtPNR.Location = new System.Drawing.Point(81, 14);
            this.txtPNR.Name = "txtPNR";
            this.txtPNR.Size = new System.Drawing.Size(121, 21);
            this.txtPNR.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "PNR";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Location = new System.Drawing.Point(12, 143);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(760, 465);
            this.panel1.TabIndex = 5;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dgvNewOrder);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(760, 465);
            this.splitContainer1.SplitterDistance = 391;
            this.splitContainer1.TabIndex = 0;
            // 
            // dgvNewOrder
            // 
            this.dgvNewOrder.AllowUserToAddRows = false;
            this.dgvNewOrder.AllowUserToDeleteRows = false;
            this.dgvNewOrder.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.dgvNewOrder.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvNewOrder.BackgroundColor = System.Drawing.Color.White;
            this.dgvNewOrder.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(238)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(95)))), ((int)(((byte)(159)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvNewOrder.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvNewOrder.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvNewOrder.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.Column3,
            this.Column1,
            this.col_carrier,
            this.col_passengers,
            this.Column9,
            this.Column8,
            this.Col_stateName,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column10,
            this.Column2,
            this.Column7,
            this.cab});
            this.dgvNewOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvNewOrder.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(147)))), ((int)(((byte)(209)))), ((int)(((byte)(220)))));
            this.dgvNewOrder.Location = new System.Drawing.Point(0, 0);
            this.dgvNewOrder.MultiSelect = false;
            this.dgvNewOrder.Name = "dgvNewOrder";
            this.dgvNewOrder.ReadOnly = true;
            this.dgvNewOrder.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(238)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(95)))), ((int)(((byte)(159)))));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(179)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvNewOrder.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvNewOrder.RowHeadersVisible = false;
            this.dgvNewOrder.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvNewOrder.RowTemplate.Height = 23;
            this.dgvNewOrder.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvNewOrder.Size = new System.Drawing.Size(760, 391);
            this.dgvNewOrder.TabIndex = 155;
            this.dgvNewOrder.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvNewOrder_CellClick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "pnr";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewTextBoxColumn1.HeaderText = "PNR";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 70;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "B2BorderNO";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column3.DefaultCellStyle = dataGridViewCellStyle5;
            this.Column3.HeaderText = "B2B单号";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 70;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "tmcOrderNO";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle6;
            this.Column1.HeaderText = "订单号";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 150;
            // 
            // col_carrier
            // 
            this.col_carrier.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.col_carrier.DataPropertyName = "Col_CarrierNameCN";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.col_carrier.DefaultCellStyle = dataGridViewCellStyle7;
            this.col_carrier.HeaderText = "航空公司";
            this.col_carrier.Name = "col_carrier";
            this.col_carrier.ReadOnly = true;
            this.col_carrier.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // col_passengers
            // 
            this.col_passengers.DataPropertyName = "passengers";
            this.col_passengers.HeaderText = "乘机人";
            this.col_passengers.Name = "col_passengers";
            this.col_passengers.ReadOnly = true;
            // 
            // Column9
            // 
            this.Column9.DataPropertyName = "payOrderPrice";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column9.DefaultCellStyle = dataGridViewCellStyle8;
            this.Column9.HeaderText = "支付金额";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            // 
            // Column8
            // 
            this.Column8.DataPropertyName = "ticketPrice";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column8.DefaultCellStyle = dataGridViewCellStyle9;
            this.Column8.HeaderText = "票面价";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            // 
            // Col_stateName
            // 
            this.Col_stateName.DataPropertyName = "orderState_Name";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Col_stateName.DefaultCellStyle = dataGridViewCellStyle10;
            this.Col_stateName.HeaderText = "状态";
            this.Col_stateName.Name = "Col_stateName";
            this.Col_stateName.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "fromcityCode";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column4.DefaultCellStyle = dataGridViewCellStyle11;
            this.Column4.HeaderText = "出发城市";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.DataPropertyName = "tocityCode";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column5.DefaultCellStyle = dataGridViewCellStyle12;
            this.Column5.HeaderText = "到达城市";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // Column6
            // 
            this.Column6.DataPropertyName = "flightDate";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column6.DefaultCellStyle = dataGridViewCellStyle13;
            this.Column6.HeaderText = "航班日期";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // Column10
            // 
            this.Column10.DataPropertyName = "B2Buser";
            this.Column10.HeaderText = "B2B用户";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "orderstarttime";
            this.Column2.HeaderText = "下单日期";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column7
            // 
            this.Column7.DataPropertyName = "flightNo";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column7.DefaultCellStyle = dataGridViewCellStyle14;
            this.Column7.HeaderText = "航班号";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.Width = 50;
            // 
            // cab
            // 
            this.cab.DataPropertyName = "cab";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.cab.DefaultCellStyle = dataGridViewCellStyle15;
            this.cab.HeaderText = "舱位";
            this.cab.Name = "cab";
            this.cab.ReadOnly = true;
            this.cab.Width = 50;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.btnErrorRefund);
            this.splitContainer2.Panel1.Controls.Add(this.btnShengCang);
            this.splitContainer2.Panel1.Controls.Add(this.btnOrderResume);
            this.splitContainer2.Panel1.Controls.Add(this.btnOrderSuspend);
            this.splitContainer2.Panel1.Controls.Add(this.btnwebOrderInfo);
            this.splitContainer2.Panel1.Controls.Add(this.btnRefundTicket);
            this.splitContainer2.Panel1.Controls.Add(this.btnTktOut);
            this.splitContainer2.Panel1.Controls.Add(this.btnOrderCancel);
            this.splitContainer2.Panel1.Controls.Add(this.btnOrderPay);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.pager1);
            this.splitContainer2.Size = new System.Drawing.Size(760, 70);
            this.splitContainer2.SplitterDistance = 41;
            this.splitContainer2.TabIndex = 0;
            // 
            // btnErrorRefund
            // 
            this.btnErrorRefund.Enabled = false;
            this.btnErrorRefund.Location = new System.Drawing.Point(521, 11);
            this.btnErrorRefund.Name = "btnErrorRefund";
            this.btnErrorRefund.Size = new System.Drawing.Size(75, 23);
            this.btnErrorRefund.TabIndex = 174;
            this.btnErrorRefund.Text = "出错退票";
            this.btnErrorRefund.UseVisualStyleBackColor = true;
            this.btnErrorRefund.Click += new System.EventHandler(this.btnErrorRefund_Click);
            // 
            // btnShengCang
            // 
            this.btnShengCang.Enabled = false;
            this.btnShengCang.Location = new System.Drawing.Point(438, 11);
            this.btnShengCang.Name = "btnShengCang";
            this.btnShengCang.Size = new System.Drawing.Size(75, 23);
            this.btnShengCang.TabIndex = 173;
            this.btnShengCang.Text = "生仓";
            this.btnShengCang.UseVisualStyleBackColor = true;
            this.btnShengCang.Click += new System.EventHandler(this.btnShengCang_Click);
            // 
            // btnOrderResume
            // 
            this.btnOrderResume.Enabled = false;
            this.btnOrderResume.Location = new System.Drawing.Point(370, 11);
            this.btnOrderResume.Name = "btnOrderResume";
            this.btnOrderResume.Size = new System.Drawing.Size(60, 23);
            this.btnOrderResume.TabIndex = 172;
            this.btnOrderResume.Text = "恢复";
            this.btnOrderResume.UseVisualStyleBackColor = true;
            this.btnOrderResume.Click += new System.EventHandler(this.btnOrderResume_Click);
            // 
            // btnOrderSuspend
            // 
            this.btnOrderSuspend.Enabled = false;
            this.btnOrderSuspend.Location = new System.Drawing.Point(302, 11);
            this.btnOrderSuspend.Name = "btnOrderSuspend";
            this.btnOrderSuspend.Size = new System.Drawing.Size(60, 23);
            this.btnOrderSuspend.TabIndex = 171;
            this.btnOrderSuspend.Text = "挂起";
            this.btnOrderSuspend.UseVisualStyleBackColor = true;
            this.btnOrderSuspend.Click += new System.EventHandler(this.btnOrderSuspend_Click);
            // 
            // btnwebOrderInfo
            // 
            this.btnwebOrderInfo.Location = new System.Drawing.Point(604, 11);
            this.btnwebOrderInfo.Name = "btnwebOrderInfo";
            this.btnwebOrderInfo.Size = new System.Drawing.Size(139, 23);
            this.btnwebOrderInfo.TabIndex = 170;
            this.btnwebOrderInfo.Text = "获取web订单信息";
            this.btnwebOrderInfo.UseVisualStyleBackColor = true;
            this.btnwebOrderInfo.Click += new System.EventHandler(this.btnwebOrderInfo_Click);
            // 
            // btnRefundTicket
            // 
            this.btnRefundTicket.Enabled = false;
            this.btnRefundTicket.Location = new System.Drawing.Point(234, 11);
            this.btnRefundTicket.Name = "btnRefundTicket";
            this.btnRefundTicket.Size = new System.Drawing.Size(60, 23);
            this.btnRefundTicket.TabIndex = 169;
            this.btnRefundTicket.Text = "退票";
            this.btnRefundTicket.UseVisualStyleBackColor = true;
            this.btnRefundTicket.Click += new System.EventHandler(this.btnRefundTicket_Click);
            // 
            // btnTktOut
            // 
            this.btnTktOut.Enabled = false;
            this.btnTktOut.Location = new System.Drawing.Point(166, 11);
            this.btnTktOut.Name = "btnTktOut";
            this.btnTktOut.Size = new System.Drawing.Size(60, 23);
            this.btnTktOut.TabIndex = 168;
            this.btnTktOut.Text = "出票";
            this.btnTktOut.UseVisualStyleBackColor = true;
            this.btnTktOut.Click += new System.EventHandler(this.btnTktOut_Click);
            // 
            // btnOrderCancel
            // 
            this.btnOrderCancel.Enabled = false;
            this.btnOrderCancel.Location = new System.Drawing.Point(83, 11);
            this.btnOrderCancel.Name = "btnOrderCancel";
            this.btnOrderCancel.Size = new System.Drawing.Size(75, 23);
            this.btnOrderCancel.TabIndex = 167;
            this.btnOrderCancel.Text = "买家取消";
            this.btnOrderCancel.UseVisualStyleBackColor = true;
            this.btnOrderCancel.Click += new System.EventHandler(this.btnOrderCancel_Click);
            // 
            // btnOrderPay
            // 
            this.btnOrderPay.Enabled = false;
            this.btnOrderPay.Location = new System.Drawing.Point(15, 11);
            this.btnOrderPay.Name = "btnOrderPay";
            this.btnOrderPay.Size = new System.Drawing.Size(60, 23);
            this.btnOrderPay.TabIndex = 166;
            this.btnOrderPay.Text = "支付";
            this.btnOrderPay.UseVisualStyleBackColor = true;
            this.btnOrderPay.Click += new System.EventHandler(this.btnOrderPay_Click);
            // 
            // pager1
            // 
            this.pager1.Location = new System.Drawing.Point(13, 0);
            this.pager1.Name = "pager1";
            this.pager1.NMax = 0;
            this.pager1.PageCount = 0;
            this.pager1.PageCurrent = 0;
            this.pager1.PageSize = 20;
            this.pager1.Size = new System.Drawing.Size(734, 30);
            this.pager1.TabIndex = 0;
            this.pager1.EventPaging += new EventPagingHandler(this.pager1_EventPaging);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(222, 17);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 17;
            this.label10.Text = "订单来源";
            // 
            // cmbOrderSource
            // 
            this.cmbOrderSource.FormattingEnabled = true;
            this.cmbOrderSource.Location = new System.Drawing.Point(280, 15);
            this.cmbOrderSource.Name = "cmbOrderSource";
            this.cmbOrderSource.Size = new System.Drawing.Size(121, 20);
            this.cmbOrderSource.TabIndex = 18;
            // 
            // FrmlocalOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 632);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.Icon = global::GARVENEX.Properties.Resources.garvenex16;
            this.Name = "FrmlocalOrder";
            this.Text = "本地订单";
            this.Load += new System.EventHandler(this.FrmlocalOrder_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvNewOrder)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Its Checked value decides whether GetSearchSql adds the order-date range. Its
        /// CheckedChanged handler enables or disables both pickers to match.
        /// </summary>
        private System.Windows.Forms.CheckBox chkUseDate;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnSearch;
        /// <summary>
        /// Filled by InitStatutes. GetSearchSql uses its SelectedValue as the numeric orderstate
        /// code.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbOrderState;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbCarrier;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtPassengers;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtb2borderno;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtsmallPNR;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtPNR;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Read-only, with single-cell selection and no multi-select. Its CellClick handler records
        /// the clicked row's order fields and sets which action buttons are enabled.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvNewOrder;
        private System.Windows.Forms.SplitContainer splitContainer2;
        /// <summary>
        /// Drives paging. Its EventPaging handler calls dgvBind, and its bindingSource is the
        /// grid's data source.
        /// </summary>
        private Pager pager1;
        private System.Windows.Forms.Button btnErrorRefund;
        private System.Windows.Forms.Button btnShengCang;
        private System.Windows.Forms.Button btnOrderResume;
        private System.Windows.Forms.Button btnOrderSuspend;
        private System.Windows.Forms.Button btnwebOrderInfo;
        private System.Windows.Forms.Button btnRefundTicket;
        private System.Windows.Forms.Button btnTktOut;
        private System.Windows.Forms.Button btnOrderCancel;
        private System.Windows.Forms.Button btnOrderPay;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_carrier;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_passengers;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_stateName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn cab;
        private System.Windows.Forms.TextBox txtB2Buser;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Filled by InitOrderSource with 淘宝 selected by default. GetSearchSql picks the filtered
        /// column from its displayed text.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbOrderSource;
        private System.Windows.Forms.Label label10;

        #endregion
    }
}
