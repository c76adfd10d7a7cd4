/*
 * A flight-search window. It gathers a route, a date, passenger counts and a coupon code, runs the
 * search on a BackgroundWorker, and shows the flights and their price lines when the worker
 * completes. button1_Click copies the inputs into fields on the UI thread. bWorker_DoWork reads
 * those fields and stores the result in s, and bWorker_RunWorkerCompleted renders s. The price
 * grid is also refilled whenever the shared cache's price item changes. Coupons are fetched
 * synchronously from a remote API into a second grid. Airport boxes get suggestions from a
 * database lookup, pairing each text box with its list through a dictionary that Load fills.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Carrier.Base;
using GARVENEX.Properties;
using Newtonsoft.Json;
using S = Common.Helpers.StringHelper;
using GARVENEX.Entity.Coupon;
using System.Collections.Generic;
using GARVENEX.CommonObject;
using GARVENEX.CommonObject.Control;
using Common.Helpers;
using Carrier.DB.DAL;
using Carrier.DB.Entity;
using Common;
using GARVENEX.AirLineB2B.Controls;

namespace GARVENEX.SolleLin.Controls
{
    public class FrmSearchCA : Form
    {
        /// <summary>
        /// Result of the latest search. It is written on the worker thread and read in the
        /// completed handler, and it stays null until the first search finishes.
        /// </summary>
        private FlightSearchResultCA s = null;
        private BackgroundWorker bWorker = new BackgroundWorker();
        /// <summary>
        /// Maps a text box Name to its suggestion ListBox. It is filled once in Load and used by
        /// KeyUp, Leave and the reverse lookup in ProcessAirportSelect.
        /// </summary>
        private Dictionary<string, ListBox> dctInputBoxNameAndShowListBox = new Dictionary<string, ListBox>();
        /// <summary>
        /// These search inputs are copied from controls before RunWorkerAsync, so the worker never
        /// reads controls itself.
        /// </summary>
        private string hidDep = null;
        private string hidArr = null;
        private string date = null;
        private int adunum = 0;
        private int chdnum = 0;
        private string couponCode = null;

        public FrmSearchCA()
        {
            InitializeComponent();

            bWorker.DoWork += new DoWorkEventHandler(bWorker_DoWork);
            bWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bWorker_RunWorkerCompleted);

            // The subscription is removed in Dispose. The cache holds this form until the handler
            // is detached.
            InfoCache.Cache.b2cCaPriceItem.OnChange += b2cCaPriceItem_OnChange;
        }

        /// <summary>
        ///     加载价格信息
        /// </summary>
        private void b2cCaPriceItem_OnChange(CommonItem infoItem)
        {
            // The cache may raise OnChange on another thread. Invoke re-runs this handler
            // synchronously on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new InfoChangeHandler(b2cCaPriceItem_OnChange), new object[] { infoItem });
            }
            else
            {
                // A null or empty item list hides panel2 and leaves the grid's old rows. A
                // non-empty list refills the grid but does not change panel2's visibility.
                if (InfoCache.Cache.b2cCaPriceItem.items == null || InfoCache.Cache.b2cCaPriceItem.items.Count == 0) { panel2.Visible = false; return; };
                try
                {
                    // Row indexers find columns case-insensitively, so "Item" reaches the "item"
                    // column, which the grid binds by DataPropertyName. Any failure is swallowed
                    // and leaves the previous rows.
                    DataTable dt = new DataTable();
                    dt.Columns.Add("item");
                    dt.Columns.Add("price");

                    foreach (ItemPriceCA item in InfoCache.Cache.b2cCaPriceItem.items)
                    {
                        DataRow dr = dt.NewRow();
                        dr["Item"] = item.item;
                        dr["Price"] = item.price;
                        dt.Rows.Add(dr);
                    }

                    this.dataGridView1.DataSource = dt;
                }
                catch { }
            }
        }

        private void bWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. An exception here surfaces as e.Error in
            // RunWorkerCompleted, not at this call.
            s = InfoCache.Cache.ca.AirSearchFlight(hidDep, hidArr, date, adunum.ToString(), chdnum.ToString(), couponCode);
        }

        private void bWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after the worker ends, whether it failed or not.
            panelWait.Visible = false;
            panel1.Visible = true;
            dataGridView2.Visible = false;

            // Empties panel1 by always removing index 0. panelWait and dataGridView2 are
            // field-held and reused, so they are only detached. Every other child, such as the
            // previous flight control, is disposed.
            while (this.panel1.Controls.Count > 0)
            {
                Control old = this.panel1.Controls[0];
                this.panel1.Controls.RemoveAt(0);
                if (old != panelWait && old != dataGridView2) old.Dispose();
            }

            // The error is reported after clearing, so panel1 stays empty.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }

            // A null flight list gives a message. An empty non-null list shows nothing and no
            // message.
            if (s.flights == null)
            {
                MessageBox.Show("航程没有舱位！");
            }
            else if (s.flights.Count > 0)
            {
                XCtlFlightCA x = new XCtlFlightCA();
                x.flights = s.flights;
                this.panel1.Controls.Add(x);

                #region [     价格信息加载        ]
                // panel2 becomes visible only when the result carries price items. Otherwise it
                // stays hidden from button1_Click.
                if (s.items.Count > 0)
                {
                    panel2.Visible = true;
                    try
                    {
                        DataTable dt = new DataTable();
                        dt.Columns.Add("item");
                        dt.Columns.Add("price");

                        foreach (ItemPriceCA item in s.items)
                        {
                            DataRow dr = dt.NewRow();
                            dr["Item"] = item.item;
                            dr["Price"] = item.price;
                            dt.Rows.Add(dr);
                        }

                        this.dataGridView1.DataSource = dt;
                    }
                    catch { }
                }
                #endregion
            }


        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Suggestions read "code|city,airport", so only the code before the first '|' is kept,
            // as in "ABC|City,Airport" giving "ABC". Typed text with no '|' is used whole.
            hidDep = this.txtDepart.Text.Split('|')[0];
            hidArr = this.txtArrival.Text.Split('|')[0];

            try
            {
                // Refuses a second search while one runs, before any field is changed. A running
                // worker therefore never sees its inputs change.
                if (bWorker.IsBusy)
                {
                    MessageBox.Show("正在检索，请稍等！");
                    return;
                }

                // The date is sent as text, such as 2024-05-01.
                date = this.dateTimePicker1.Value.ToString("yyyy-MM-dd");
                if (hidDep == null || hidDep == "") { MessageBox.Show("请选择出发地！"); return; }
                if (hidArr == null || hidArr == "") { MessageBox.Show("请选择到达地！"); return; }
                // The combo boxes are editable. Text that is not a number, or is out of the Int16
                // range, throws and is reported by the catch below, so no search starts.
                adunum = Convert.ToInt16(cmbAdu.Text);
                // Values come from the combo text, not from SelectedIndex.
                chdnum = Convert.ToInt16(cmbChd.Text);
                couponCode = txtCode.Text;

                // The result panels are hidden until RunWorkerCompleted decides what to show.
                panelWait.Visible = true;
                panel1.Visible = false;
                panel2.Visible = false;

                if (!bWorker.IsBusy) bWorker.RunWorkerAsync();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Booking depends on the cache's Info string. A null or empty value stops here.
            if (string.IsNullOrEmpty(InfoCache.Cache.b2cCaPriceItem.Info))
            {
                MyMessageBox.Show("对不起，无法预定！");
                return;
            };

            // An empty resultMsg is treated as success. The dialog opens only with at least one
            // price item and exactly one flight.
            FlightSearchResultCA reTT = InfoCache.Cache.ca.getSimpleTaxInfo(InfoCache.Cache.b2cCaPriceItem.Info);
            if (string.IsNullOrEmpty(reTT.resultMsg))
            {
                if (reTT.items.Count > 0 && reTT.flights.Count == 1)
                {
                    // re is assigned before load() is called, and ShowDialog blocks until the
                    // confirm window closes.
                    FrmConfirmCA frmC = new FrmConfirmCA();
                    frmC.re = reTT;
                    frmC.load();
                    frmC.ShowDialog();
                }
                else
                    MessageBox.Show("请先选航班,再提交！");
            }
            else
            {
                MessageBox.Show("幸运航空网 " + reTT.resultMsg);
            }
        }

        private void FrmSearchCA_Load(object sender, EventArgs e)
        {
            // Index 0 gives 1 adult and 0 children from the designer lists, and the date defaults
            // to tomorrow.
            cmbAdu.SelectedIndex = 0;
            cmbChd.SelectedIndex = 0;
            dateTimePicker1.Value = DateTime.Now.AddDays(1);

            // Guards against adding the same key twice, which would throw, if Load runs again.
            if (dctInputBoxNameAndShowListBox.Count == 0)
            {
                dctInputBoxNameAndShowListBox.Add(this.txtDepart.Name, this.lstDepart);
                dctInputBoxNameAndShowListBox.Add(this.txtArrival.Name, this.lstArrival);
            }
        }

        /// <summary>
        /// Coupon lookup runs synchronously on the UI thread, so the window does not respond during
        /// the POST.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            hidDep = this.txtDepart.Text.Split('|')[0];
            hidArr = this.txtArrival.Text.Split('|')[0];

            dataGridView2.Visible = true;
            panelWait.Visible = false;

            // Clears panel1 the same way as RunWorkerCompleted, then makes dataGridView2 its only
            // child.
            while (this.panel1.Controls.Count > 0)
            {
                Control old = this.panel1.Controls[0];
                this.panel1.Controls.RemoveAt(0);
                if (old != panelWait && old != dataGridView2) old.Dispose();
            }
            this.panel1.Controls.Add(dataGridView2);
            // Only the designer columns are shown, each bound by DataPropertyName to a Coupon
            // property.
            dataGridView2.AutoGenerateColumns = false;

            date = this.dateTimePicker1.Value.ToString("yyyy-MM-dd");
            // Validation runs after the panel is cleared, so a missing airport still leaves the
            // empty coupon grid showing.
            if (hidDep == null || hidDep == "") { MessageBox.Show("请选择出发地！"); return; }
            if (hidArr == null || hidArr == "") { MessageBox.Show("请选择到达地！"); return; }
            string strResult = string.Empty;
            ExecuteResult<List<GARVENEX_Coupon>> exeResult = new ExecuteResult<List<GARVENEX_Coupon>>();
            try
            {
                // 对象初始化
                HttpWebClient httpClient = new HttpWebClient();
                httpClient.Encoding = System.Text.Encoding.UTF8;
                // 请求参数集合
                NameValueCollection collection = new NameValueCollection();
                // 目标URL
                string url = SystemSettings.GARVENEX_ApiQueryUrl;
                // These form fields are posted to the configured query URL, with the carrier code
                // fixed at "AA".
                collection.Add("method", "GetCouponsByCarrier");
                collection.Add("carrierCode", "AA");
                collection.Add("origin", this.hidDep);
                collection.Add("destination", this.hidArr);
                collection.Add("flightDate", this.date);
                // 获取数据
                strResult = httpClient.PostData(url, collection, httpClient.Encoding);
                // The reply is parsed into ExecuteResult. HasError shows the server message and
                // stops.
                exeResult = JsonConvert.DeserializeObject<ExecuteResult<List<GARVENEX_Coupon>>>(strResult);
                if (exeResult.HasError)
                {
                    MessageBox.Show(exeResult.Message);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            // The result list is read without a null check. An empty list shows a message and
            // binds nothing.
            if (exeResult.Result.Count == 0)
            {
                MessageBox.Show("未查到优惠码信息！");
            }
            else
            {
                // Parses the same reply a second time, which yields the same list as
                // exeResult.Result.
                var res = JsonConvert.DeserializeObject<ExecuteResult<List<GARVENEX_Coupon>>>(strResult);
                List<Carrier.Base.Coupon> list = new List<Carrier.Base.Coupon>();
                foreach (var item in res.Result)
                {
                    Carrier.Base.Coupon c = new Carrier.Base.Coupon();
                    c.Amount = item.Amount.ToString();
                    c.Cabin = item.Cabin;
                    c.CouponCode = item.CouponCode;
                    // An empty flight number is displayed as "全部" (all flights).
                    c.FlightNO = item.FlightNO == "" ? "全部" : item.FlightNO;
                    // UseDayOfWeek has one flag per day. "1111111" shows as all. Otherwise each
                    // '1' at index i adds "周" plus week[i], so "1010000" becomes "周1，周3".
                    if (item.UseDayOfWeek == "1111111")
                    {
                        c.UseDayOfWeek = "全部";
                    }
                    else
                    {
                        string week = "12345671";
                        List<string> listDOW = new List<string>();
                        for (int i = 0; i < item.UseDayOfWeek.Length; i++)
                        {
                            char a = item.UseDayOfWeek[i];
                            if (a == '1')
                            {
                                listDOW.Add("周" + week[i]);
                            }
                        }
                        c.UseDayOfWeek = StringHelper.Join("，", listDOW);
                    }
                    // Codes 0, 1, 2 and 4 get labels. Any other value leaves TripType as the new
                    // Coupon had it.
                    switch (item.TripType)
                    {
                        case 0:
                            c.TripType = "全部";
                            break;
                        case 1:
                            c.TripType = "单程";
                            break;
                        case 2:
                            c.TripType = "往返";
                            break;
                        case 4:
                            c.TripType = "指定日期";
                            break;
                    }
                    list.Add(c);

                }
                // CellClick later casts DataSource back to this exact List type.
                dataGridView2.DataSource = list;
            }
        }

        private void dataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Index -1 means a header row or column, which is ignored. Row index maps straight
            // into the bound list.
            if (e.ColumnIndex != -1 && e.RowIndex != -1)
            {
                List<Carrier.Base.Coupon> list = (List<Carrier.Base.Coupon>)(dataGridView2.DataSource);
                txtCode.Text = list[e.RowIndex].CouponCode.ToString();
            }
        }

        /// <summary>
        /// 输入框KEYUP处理
        /// </summary>
        private void txtAirport_KeyUp(object sender, KeyEventArgs e)
        {
            TextBox inputBox = sender as TextBox;
            // Boxes not in the dictionary, including any before Load runs, are ignored.
            if (this.dctInputBoxNameAndShowListBox.ContainsKey(inputBox.Name))
            {
                ListBox lstAirport = this.dctInputBoxNameAndShowListBox[inputBox.Name];

                // Down moves focus into the list and preselects the first entry, so Enter can pick
                // it.
                if (e.KeyCode == Keys.Down)
                {
                    lstAirport.Focus();
                    if (lstAirport.Items.Count > 0)
                    {
                        lstAirport.SelectedIndex = 0;
                    }
                
                }
                else
                {
                    string keyword = inputBox.Text.Trim();
                    // Blank input keeps the previous suggestions.
                    if (keyword.Length < 1) return;

                    // Each key release clears the list and runs a fresh database search.
                    lstAirport.Items.Clear();

                    AirPortDAL airportDal = new AirPortDAL();
                    List<AirPort> airportInfo = airportDal.SearchAirport(keyword);


                    foreach (AirPort item in airportInfo)
                    {
                        // This "code|city,airport" form is what the search buttons split on '|'.
                        string showInfo = string.Format("{0}|{1},{2}", item.AirPortCode, item.CityName, item.AirPortName);
                        lstAirport.Items.Add(showInfo);
                    }

                    // BringToFront lets the list overlap the controls drawn below the input row.
                    lstAirport.Show();
                    lstAirport.BringToFront();
                
                }
            }
        }

        /// <summary>
        /// 选择机场
        /// </summary>
        private void lstAirport_Click(object sender, EventArgs e)
        {
            ProcessAirportSelect(sender);
        }

        /// <summary>
        /// 处理下拉框选择机场
        /// </summary>
        private void ProcessAirportSelect(object sender)
        {
            // Shared by mouse Click and Enter key. Anything other than a ListBox with a selection
            // returns early.
            ListBox lstAirport = sender as ListBox;
            if (lstAirport == null) return;
            if (lstAirport.SelectedItem == null) return;

            // The list is hidden as soon as a selection exists, before the remaining checks.
            lstAirport.Visible = false;

            if (lstAirport.SelectedIndex >= lstAirport.Items.Count) return;

            string inputControlName = string.Empty;
            // Reverse lookup: finds which text box owns this list.
            foreach (KeyValuePair<string, ListBox> kv in this.dctInputBoxNameAndShowListBox)
            {
                if (kv.Value.Equals(lstAirport))
                {
                    inputControlName = kv.Key;
                    break;
                }
            }

            if (string.IsNullOrEmpty(inputControlName))
            {
                return;
            }

            string selectedItem = lstAirport.SelectedItem.ToString();
            // Find searches nested controls by name. The first match receives the whole selected
            // entry.
            Control[] controls = this.Controls.Find(inputControlName, true);
            if (controls != null && controls.Length > 0)
            {
                Control ctrl = controls[0];
                ctrl.Text = selectedItem;

                // After the departure is chosen, focus moves on to the arrival box.
                if (ctrl.Name == this.txtDepart.Name)
                {
                    this.txtArrival.Focus();
                }
            }
        }

        private void lstAirport_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.ProcessAirportSelect(sender);
            }
        }

        /// <summary>
        /// 隐藏机场
        /// </summary>
        private void txtDepart_Leave(object sender, EventArgs e)
        {
            TextBox inputBox = sender as TextBox;
            if (this.dctInputBoxNameAndShowListBox.ContainsKey(inputBox.Name))
            {
                ListBox lstAirport = this.dctInputBoxNameAndShowListBox[inputBox.Name];
                // Leaving the box hides its list unless focus went into that list, as after
                // pressing Down.
                if (!lstAirport.Focused)
                {
                    lstAirport.Visible = false;
                }
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Detaching from the shared cache lets this form be released and stops later changes
            // from invoking on a disposed form.
            if (disposing) InfoCache.Cache.b2cCaPriceItem.OnChange -= b2cCaPriceItem_OnChange;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. dataGridView2 starts inside panelWait, and button2_Click moves it into
        /// panel1.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSearchCA));
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            this.panelWait = new Panel();
            this.dataGridView2 = new DataGridView();
            this.TripType = new DataGridViewTextBoxColumn();
            this.FlightNO = new DataGridViewTextBoxColumn();
            this.Cabin = new DataGridViewTextBoxColumn();
            this.Amount = new DataGridViewTextBoxColumn();
            this.CouponCode = new DataGridViewTextBoxColumn();
            this.UseDayOfWeek = new DataGridViewTextBoxColumn();
            this.label4 = new Label();
            this.label3 = new Label();
            this.pictureBox3 = new PictureBox();
            this.dateTimePicker1 = new DateTimePicker();
            this.label2 = new Label();
            this.label1 = new Label();
            this.panel1 = new Panel();
            this.button1 = new Button();
            this.dataGridView1 = new DataGridView();
            this.item = new DataGridViewTextBoxColumn();
            this.price = new DataGridViewTextBoxColumn();
            this.pictureBox2 = new PictureBox();
            this.panel2 = new Panel();
            this.btnNext = new Button();
            this.niceLine2 = new NiceLine();
            this.label5 = new Label();
            this.cmbAdu = new ComboBox();
            this.cmbChd = new ComboBox();
            this.label6 = new Label();
            this.label7 = new Label();
            this.txtCode = new TextBox();
            this.button2 = new Button();
            this.lstDepart = new ListBox();
            this.txtDepart = new TextBox();
            this.lstArrival = new ListBox();
            this.txtArrival = new TextBox();
            this.panelWait.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelWait
            // 
            this.panelWait.BackColor = SystemColors.Window;
            this.panelWait.Controls.Add(this.dataGridView2);
            this.panelWait.Controls.Add(this.label4);
            this.panelWait.Location = new Point(0, 3);
            this.panelWait.Name = "panelWait";
            this.panelWait.Size = new Size(749, 100);
            this.panelWait.TabIndex = 118;
            this.panelWait.Visible = false;
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(230, 230, 230);
            this.dataGridView2.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView2.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView2.BackgroundColor = Color.FromArgb(236, 249, 255);
            this.dataGridView2.BorderStyle = BorderStyle.None;
            this.dataGridView2.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dataGridView2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView2.Columns.AddRange(new DataGridViewColumn[] {
            this.TripType,
            this.FlightNO,
            this.Cabin,
            this.Amount,
            this.CouponCode,
            this.UseDayOfWeek});
            this.dataGridView2.GridColor = Color.FromArgb(147, 209, 220);
            this.dataGridView2.Location = new Point(0, 3);
            this.dataGridView2.MultiSelect = false;
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.ReadOnly = true;
            this.dataGridView2.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dataGridView2.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView2.RowHeadersVisible = false;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = Color.FromArgb(230, 230, 230);
            this.dataGridView2.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridView2.RowTemplate.Height = 23;
            this.dataGridView2.Size = new Size(753, 223);
            this.dataGridView2.TabIndex = 134;
            this.dataGridView2.Visible = false;
            this.dataGridView2.CellClick += new DataGridViewCellEventHandler(this.dataGridView2_CellClick);
            // 
            // TripType
            // 
            this.TripType.DataPropertyName = "TripType";
            this.TripType.HeaderText = "行程类型";
            this.TripType.Name = "TripType";
            this.TripType.ReadOnly = true;
            this.TripType.Width = 120;
            // 
            // FlightNO
            // 
            this.FlightNO.DataPropertyName = "FlightNO";
            this.FlightNO.HeaderText = "航班号";
            this.FlightNO.Name = "FlightNO";
            this.FlightNO.ReadOnly = true;
            this.FlightNO.Width = 120;
            // 
            // Cabin
            // 
            this.Cabin.DataPropertyName = "Cabin";
            this.Cabin.HeaderText = "舱位";
            this.Cabin.Name = "Cabin";
            this.Cabin.ReadOnly = true;
            this.Cabin.Width = 150;
            // 
            // Amount
            // 
            this.Amount.DataPropertyName = "Amount";
            this.Amount.HeaderText = "优惠金额";
            this.Amount.Name = "Amount";
            this.Amount.ReadOnly = true;
            // 
            // CouponCode
            // 
            this.CouponCode.DataPropertyName = "CouponCode";
            this.CouponCode.HeaderText = "优惠码";
            this.CouponCode.Name = "CouponCode";
            this.CouponCode.ReadOnly = true;
            // 
            // UseDayOfWeek
            // 
            this.UseDayOfWeek.DataPropertyName = "UseDayOfWeek";
            this.UseDayOfWeek.HeaderText = "适用星期";
            this.UseDayOfWeek.Name = "UseDayOfWeek";
            this.UseDayOfWeek.ReadOnly = true;
            this.UseDayOfWeek.Width = 150;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(266, 46);
            this.label4.Name = "label4";
            this.label4.Size = new Size(137, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "正在查询，请稍候……";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Location = new Point(44, 58);
            this.label3.Name = "label3";
            this.label3.Size = new Size(53, 12);
            this.label3.TabIndex = 117;
            this.label3.Text = "航班信息";
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = Color.Transparent;
            this.pictureBox3.BackgroundImage = ((Image)(resources.GetObject("pictureBox3.BackgroundImage")));
            this.pictureBox3.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox3.Location = new Point(14, 54);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new Size(20, 20);
            this.pictureBox3.TabIndex = 116;
            this.pictureBox3.TabStop = false;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new Point(320, 23);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new Size(112, 21);
            this.dateTimePicker1.TabIndex = 115;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Location = new Point(171, 27);
            this.label2.Name = "label2";
            this.label2.Size = new Size(17, 12);
            this.label2.TabIndex = 114;
            this.label2.Text = "到";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Location = new Point(16, 27);
            this.label1.Name = "label1";
            this.label1.Size = new Size(17, 12);
            this.label1.TabIndex = 113;
            this.label1.Text = "从";
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = SystemColors.Window;
            this.panel1.Controls.Add(this.panelWait);
            this.panel1.Location = new Point(13, 80);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(752, 244);
            this.panel1.TabIndex = 112;
            // 
            // button1
            // 
            this.button1.FlatStyle = FlatStyle.Popup;
            this.button1.Location = new Point(687, 20);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 111;
            this.button1.Text = "查询";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.TopLeft;
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.BackgroundColor = Color.FromArgb(236, 249, 255);
            this.dataGridView1.BorderStyle = BorderStyle.None;
            this.dataGridView1.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            this.dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle6.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = Color.FromArgb(0, 0, 64);
            dataGridViewCellStyle6.Padding = new Padding(11, 0, 0, 0);
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.item,
            this.price});
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = SystemColors.Window;
            dataGridViewCellStyle7.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle7.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridView1.GridColor = Color.FromArgb(255, 192, 192);
            this.dataGridView1.Location = new Point(3, 27);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = Color.FromArgb(215, 238, 255);
            dataGridViewCellStyle8.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle8.ForeColor = Color.FromArgb(0, 95, 159);
            dataGridViewCellStyle8.SelectionBackColor = Color.FromArgb(255, 255, 179);
            dataGridViewCellStyle8.SelectionForeColor = Color.Black;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridView1.RowHeadersWidth = 23;
            this.dataGridView1.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.FromArgb(255, 255, 179);
            this.dataGridView1.RowTemplate.DefaultCellStyle.SelectionForeColor = Color.Black;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(743, 170);
            this.dataGridView1.TabIndex = 124;
            // 
            // item
            // 
            this.item.DataPropertyName = "item";
            this.item.FillWeight = 80F;
            this.item.HeaderText = "项目";
            this.item.MinimumWidth = 2;
            this.item.Name = "item";
            // 
            // price
            // 
            this.price.DataPropertyName = "price";
            this.price.FillWeight = 20F;
            this.price.HeaderText = "价格";
            this.price.MinimumWidth = 2;
            this.price.Name = "price";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = Color.Transparent;
            this.pictureBox2.Image = ((Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new Point(2, 8);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(238, 16);
            this.pictureBox2.TabIndex = 123;
            this.pictureBox2.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.Transparent;
            this.panel2.Controls.Add(this.btnNext);
            this.panel2.Controls.Add(this.dataGridView1);
            this.panel2.Controls.Add(this.niceLine2);
            this.panel2.Controls.Add(this.pictureBox2);
            this.panel2.Location = new Point(16, 332);
            this.panel2.Margin = new Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(749, 231);
            this.panel2.TabIndex = 126;
            this.panel2.Visible = false;
            // 
            // btnNext
            // 
            this.btnNext.BackColor = Color.Tomato;
            this.btnNext.FlatStyle = FlatStyle.Popup;
            this.btnNext.ForeColor = SystemColors.HighlightText;
            this.btnNext.Location = new Point(658, 203);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(75, 23);
            this.btnNext.TabIndex = 126;
            this.btnNext.Text = "下一步";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            // 
            // niceLine2
            // 
            this.niceLine2.BackColor = Color.Transparent;
            this.niceLine2.Caption = "价格信息";
            this.niceLine2.CaptionMarginSpace = 1;
            this.niceLine2.Font = new Font("宋体", 9F, FontStyle.Bold);
            this.niceLine2.Location = new Point(20, 9);
            this.niceLine2.Name = "niceLine2";
            this.niceLine2.Size = new Size(737, 16);
            this.niceLine2.TabIndex = 125;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.Transparent;
            this.label5.Location = new Point(434, 25);
            this.label5.Name = "label5";
            this.label5.Size = new Size(41, 12);
            this.label5.TabIndex = 127;
            this.label5.Text = "成人：";
            // 
            // cmbAdu
            // 
            this.cmbAdu.FormattingEnabled = true;
            this.cmbAdu.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.cmbAdu.Location = new Point(471, 22);
            this.cmbAdu.Name = "cmbAdu";
            this.cmbAdu.Size = new Size(35, 20);
            this.cmbAdu.TabIndex = 128;
            // 
            // cmbChd
            // 
            this.cmbChd.FormattingEnabled = true;
            this.cmbChd.Items.AddRange(new object[] {
            "0",
            "1",
            "2"});
            this.cmbChd.Location = new Point(547, 22);
            this.cmbChd.Name = "cmbChd";
            this.cmbChd.Size = new Size(35, 20);
            this.cmbChd.TabIndex = 130;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = Color.Transparent;
            this.label6.Location = new Point(508, 25);
            this.label6.Name = "label6";
            this.label6.Size = new Size(41, 12);
            this.label6.TabIndex = 129;
            this.label6.Text = "儿童：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = Color.Transparent;
            this.label7.Location = new Point(583, 25);
            this.label7.Name = "label7";
            this.label7.Size = new Size(53, 12);
            this.label7.TabIndex = 131;
            this.label7.Text = "优惠码：";
            // 
            // txtCode
            // 
            this.txtCode.Location = new Point(632, 21);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new Size(49, 21);
            this.txtCode.TabIndex = 132;
            // 
            // button2
            // 
            this.button2.FlatStyle = FlatStyle.Popup;
            this.button2.Location = new Point(687, 51);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 133;
            this.button2.Text = "查看优惠码";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // lstDepart
            // 
            this.lstDepart.BorderStyle = BorderStyle.FixedSingle;
            this.lstDepart.FormattingEnabled = true;
            this.lstDepart.ItemHeight = 12;
            this.lstDepart.Location = new Point(39, 46);
            this.lstDepart.Name = "lstDepart";
            this.lstDepart.Size = new Size(220, 242);
            this.lstDepart.TabIndex = 161;
            this.lstDepart.Visible = false;
            this.lstDepart.KeyUp += new KeyEventHandler(this.lstAirport_KeyUp);
            this.lstDepart.Click += new EventHandler(this.lstAirport_Click);
            // 
            // txtDepart
            // 
            this.txtDepart.BorderStyle = BorderStyle.FixedSingle;
            this.txtDepart.Location = new Point(39, 23);
            this.txtDepart.Name = "txtDepart";
            this.txtDepart.Size = new Size(121, 21);
            this.txtDepart.TabIndex = 160;
            this.txtDepart.Leave += new EventHandler(this.txtDepart_Leave);
            this.txtDepart.KeyUp += new KeyEventHandler(this.txtAirport_KeyUp);
            // 
            // lstArrival
            // 
            this.lstArrival.BorderStyle = BorderStyle.FixedSingle;
            this.lstArrival.FormattingEnabled = true;
            this.lstArrival.ItemHeight = 12;
            this.lstArrival.Location = new Point(193, 46);
            this.lstArrival.Name = "lstArrival";
            this.lstArrival.Size = new Size(220, 242);
            this.lstArrival.TabIndex = 163;
            this.lstArrival.Visible = false;
            this.lstArrival.KeyUp += new KeyEventHandler(this.lstAirport_KeyUp);
            this.lstArrival.Click += new EventHandler(this.lstAirport_Click);
            // 
            // txtArrival
            // 
            this.txtArrival.BorderStyle = BorderStyle.FixedSingle;
            this.txtArrival.Location = new Point(193, 23);
            this.txtArrival.Name = "txtArrival";
            this.txtArrival.Size = new Size(121, 21);
            this.txtArrival.TabIndex = 162;
            this.txtArrival.Leave += new EventHandler(this.txtDepart_Leave);
            this.txtArrival.KeyUp += new KeyEventHandler(this.txtAirport_KeyUp);
            // 
            // FrmSearchCA
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = Resources.BodyBackgroundImage2;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(780, 577);
            this.Controls.Add(this.lstArrival);
            this.Controls.Add(this.txtArrival);
            this.Controls.Add(this.lstDepart);
            this.Controls.Add(this.txtDepart);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cmbChd);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cmbAdu);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.button1);
            this.Icon = Resources.garvenex16;
            this.Name = "FrmSearchCA";
            this.Text = "航班查询";
            this.Load += new EventHandler(this.FrmSearchCA_Load);
            this.panelWait.ResumeLayout(false);
            this.panelWait.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Panel panelWait;
        private Label label4;
        private Label label3;
        private PictureBox pictureBox3;
        private DateTimePicker dateTimePicker1;
        private Label label2;
        private Label label1;
        /// <summary>
        /// Holds either the flight control or the coupon grid, and is emptied before each is shown.
        /// </summary>
        private Panel panel1;
        private Button button1;
        private NiceLine niceLine2;
        private DataGridView dataGridView1;
        private PictureBox pictureBox2;
        private DataGridViewTextBoxColumn item;
        private DataGridViewTextBoxColumn price;
        /// <summary>
        /// Holds the price grid and the Next button, and is hidden until a search returns price
        /// items.
        /// </summary>
        private Panel panel2;
        private Button btnNext;
        private Label label5;
        private ComboBox cmbAdu;
        private ComboBox cmbChd;
        private Label label6;
        private Label label7;
        private TextBox txtCode;
        private Button button2;
        /// <summary>
        /// Field-held so it survives panel1 being cleared. Its DataSource is always the List of
        /// Coupon built in button2_Click.
        /// </summary>
        private DataGridView dataGridView2;
        private DataGridViewTextBoxColumn TripType;
        private DataGridViewTextBoxColumn FlightNO;
        private DataGridViewTextBoxColumn Cabin;
        private DataGridViewTextBoxColumn Amount;
        private DataGridViewTextBoxColumn CouponCode;
        private DataGridViewTextBoxColumn UseDayOfWeek;
        /// <summary>
        /// Suggestion list for txtDepart, paired with it in Load.
        /// </summary>
        private ListBox lstDepart;
        private TextBox txtDepart;
        private ListBox lstArrival;
        private TextBox txtArrival;
    }
}
