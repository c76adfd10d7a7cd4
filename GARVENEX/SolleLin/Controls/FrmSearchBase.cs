/*
 * Lets a user choose departure and arrival airports, a date and passenger counts, runs a flight
 * search on a background worker, and stacks one XCtlFlightBase per returned flight in a scrolling
 * panel. Airport text boxes query AirPortDAL on each key release and fill a paired list box.
 * Picking an entry writes code|city|name into the box, and only the part before the first '|' is
 * sent to the search. The click handler copies inputs into fields that DoWork reads, and
 * RunWorkerCompleted rebuilds panel1 on the UI thread. A cache change event, attached in the
 * constructor and detached in Dispose, shifts flight controls downward when a row expands.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Carrier.Base;
using Carrier.DB.DAL;
using GARVENEX.Entity.Model;
using GARVENEX.CommonObject;
using Common.Helpers;
using GARVENEX.Entity.Enum;
using GARVENEX.SolleLin;


namespace GARVENEX.SolleLin.Controls
{
    /// <summary>
    /// 航班内嵌页面
    /// </summary>
    public partial class FrmSearchBase : Form
    {

        #region Global
        /// <summary>
        /// Maps each airport text box's Name to the list box showing its suggestions; filled on
        /// load and used by the key, leave and selection handlers.
        /// </summary>
        Dictionary<string, ListBox> dctInputBoxNameAndShowListBox = new Dictionary<string, ListBox>();
        /// <summary>
        /// Search inputs set on the UI thread by button1_Click and read by bWorker_DoWork, so they
        /// must be assigned before RunWorkerAsync.
        /// </summary>
        string depcity = "";
        string arrcity = "";
        string date = "";
        string adunum = "";
        string chdnum = "";
        string infnum = "";
        /// <summary>
        /// Result of the latest search; written by the worker and set to null when the worker
        /// reports an error.
        /// </summary>
        List<FlightItem> searchResult = null;

        /// <summary>
        /// 下单数据 上一个页面传递过来的
        /// </summary>
        FlightItem orderResult = new FlightItem();
        /// <summary>
        /// Filled as an out value by the search call and passed unchanged to every flight control,
        /// together with paxList and WebClient.
        /// </summary>
        object orderData = new object();


        /// <summary>
        /// //接口供应商抓取记录----修复：接口下单之后抓取记录丢失
        /// </summary>
        HttpWebClient WebClient = new HttpWebClient();
        /// <summary>
        /// Rebuilt on each search click with one entry per counted person, typed ADT, then CHD,
        /// then INF; for example, 2 adults and 1 child give three entries.
        /// </summary>
        List<Passenger> paxList = null;
        BackgroundWorker bWorker = new BackgroundWorker();
        #endregion

        public FrmSearchBase()
        {
            InitializeComponent();
            InfoCache.Cache.b2cflightheight.OnChange += new InfoChangeHandler(b2cflightheight_OnChange);
            bWorker.DoWork += new DoWorkEventHandler(bWorker_DoWork);
            bWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bWorker_RunWorkerCompleted);
        }

        #region 查询

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // Stops a second search while one is running, since the worker reads the shared
                // input fields.
                if (bWorker.IsBusy == true)
                {
                    MessageBox.Show("正在获取航班数据…………");
                    return;
                }

                // Text such as "ABC|City|Airport" gives "ABC"; typed text without a '|' is used
                // whole.
                depcity = txtDepart.Text.Split('|')[0];
                arrcity = txtArrival.Text.Split('|')[0];

                date = dtFlightDate.Value.ToString("yyyy-MM-dd");
                // Items are the integers 0 to 9 added by LoadControlData, kept as strings because
                // the search call takes strings.
                adunum = cboAmount_ADT.SelectedItem.ToString();
                chdnum = cboAmount_CHD.SelectedItem.ToString();
                infnum = cboAmount_INF.SelectedItem.ToString();

                // The combined count must be between 1 and 9; for example, 5 adults plus 5
                // children is 10 and is rejected.
                if (Convert.ToInt32(adunum) + Convert.ToInt32(chdnum) + Convert.ToInt32(infnum) < 1)
                {
                    MessageBox.Show("出行人数不能小于1！");
                    return;
                }
                if (Convert.ToInt32(adunum) + Convert.ToInt32(chdnum) + Convert.ToInt32(infnum) > 9)
                {
                    MessageBox.Show("出行人数不能大于9！");
                    return;
                }

                //乘机人（成人ADT，儿童CHD，婴儿INF）
                paxList = new List<Passenger>();
                for (int i = 0; i < Convert.ToInt32(adunum); i++)
                {
                    Passenger pax = new Passenger();
                    pax.PaxType = PaxType.ADT;
                    paxList.Add(pax);
                }
                for (int i = 0; i < Convert.ToInt32(chdnum); i++)
                {
                    Passenger pax = new Passenger();
                    pax.PaxType = PaxType.CHD;
                    paxList.Add(pax);
                }
                for (int i = 0; i < Convert.ToInt32(infnum); i++)
                {
                    Passenger pax = new Passenger();
                    pax.PaxType = PaxType.INF;
                    paxList.Add(pax);
                }

                if (depcity == "")
                {
                    MessageBox.Show("出发地不能为空！");
                    return;
                }
                if (arrcity == "")
                {
                    MessageBox.Show("到达地不能为空！");
                    return;
                }

                // The wait panel replaces the results panel while the worker runs, and
                // RunWorkerCompleted swaps them back.
                panelWait.Visible = true;
                panel1.Visible = false;

                if (bWorker.IsBusy != true)
                {
                    bWorker.RunWorkerAsync();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so it touches no controls; it only reads the input fields
        /// and writes searchResult, orderData and WebClient.
        /// </summary>
        void bWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            searchResult = InfoCache.Cache.scal.AirSearchFlightAPI(depcity, arrcity, date, adunum, chdnum, infnum, out orderData, out WebClient);
        }

        /// <summary>
        /// Runs on the UI thread after DoWork. An exception thrown in DoWork arrives here as
        /// e.Error and is handled as an empty result.
        /// </summary>
        void bWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            panelWait.Visible = false;
            panel1.Visible = true;

            if (e.Error != null)
            {
                searchResult = null;
            }

            int X = 0;
            int Y = 0;
            // Removes and disposes the previous flight controls one at a time from index 0,
            // releasing their handles before the new list is added.
            while (panel1.Controls.Count > 0)
            {
                Control oldCtl = panel1.Controls[0];
                panel1.Controls.RemoveAt(0);
                oldCtl.Dispose();
            }

            if (searchResult == null || searchResult.Count == 0)
            {
                MessageBox.Show("接口查询数据为空,请您确保查询条件无误后再次查询。");
            }
            else if (searchResult.Count > 0)
            {
                // Each control is placed at the running Y total, which is the sum of the heights
                // of the controls above it.
                foreach (FlightItem item in searchResult)
                {
                    XCtlFlightBase ctl = new XCtlFlightBase();
                    ctl.FlightItem = item;
                    ctl.orderData = orderData;
                    ctl.paxList = paxList;
                    ctl.WebClient = WebClient;
                    ctl.Location = new Point(X, Y);
                    panel1.Controls.Add(ctl);
                    Y += ctl.Height;
                }
            }
        }

        /// <summary>
        /// 展开舱位订里程
        /// </summary>
        void b2cflightheight_OnChange(CommonItem item)
        {
            // The event may be raised on another thread, so the call is re-posted to the UI thread
            // with Invoke.
            if (this.InvokeRequired)
            {
                this.Invoke(new InfoChangeHandler(b2cflightheight_OnChange), new object[] { item });
            }
            else
            {
                // Info is read as "row,offset", and every flight control whose SortNo is greater
                // than row moves down by offset pixels. For example, "3,40" moves SortNo 4, 5 and
                // later down by 40.
                string info = item.Info;
                string line = info.Split(',')[0];
                string yicount = info.Split(',')[1];

                foreach (Control item1 in panel1.Controls)
                {
                    if (item1 is XCtlFlightBase)
                    {
                        if (int.Parse((item1 as XCtlFlightBase).FlightItem.SortNo.ToString()) > int.Parse(line))
                            item1.Location = new Point(item1.Location.X, item1.Location.Y + int.Parse(yicount));
                    }
                }
            }
        }

        #endregion

        #region 加载城市

        private void FrmSearchBase_Load(object sender, EventArgs e)
        {
            LoadControlData();

        }

        private void LoadControlData()
        {
            //加载日期样式
            this.dtFlightDate.CustomFormat = "yyyy-MM-dd";

            //加载 成人 儿童 婴儿
            ComboBox[] cboarr = new[] { cboAmount_ADT, cboAmount_CHD, cboAmount_INF };

            foreach (var cbo in cboarr)
            {
                //加载 人数
                cbo.Items.Clear();
                // Each combo gets 0 through 9 and starts at 0. Adults are then set to index 1, so
                // a new form searches for one adult.
                for (int i = 0; i <= 9; i++)
                {
                    cbo.Items.Add(i);
                }
                cbo.SelectedIndex = 0;
            }
            //加载 成人 选中的值
            cboAmount_ADT.SelectedIndex = 1;

            dtFlightDate.Value = DateTime.Now.Date;

            // The guard keeps a repeated load from adding duplicate keys, which Dictionary.Add
            // would reject with an exception.
            if (dctInputBoxNameAndShowListBox.Count == 0)
            {
                dctInputBoxNameAndShowListBox.Add(txtDepart.Name, lstDepart);
                dctInputBoxNameAndShowListBox.Add(txtArrival.Name, lstArrival);
            }
        }

        private void lstAirport_Click(object sender, EventArgs e)
        {
            ProcessAirportSelect(sender);
        }

        /// <summary>
        /// 处理选择机场
        /// </summary>
        /// <param name="sender">发送对象</param>
        private void ProcessAirportSelect(Object sender)
        {
            // Shared by a click and by Enter on a suggestion list. It hides the list and finds the
            // owning text box by a reverse lookup in the dictionary. It then writes the selected
            // line into that box, and after a departure choice it moves focus to arrival.
            ListBox thisBox = sender as ListBox;

            if (thisBox == null)
            {
                return;
            }

            if (thisBox.SelectedItem == null)
            {
                return;
            }

            thisBox.Visible = false;

            if (thisBox.SelectedIndex >= thisBox.Items.Count)
            {
                return;
            }

            string InputBoxName = string.Empty;

            foreach (var item in dctInputBoxNameAndShowListBox)
            {
                if (item.Value.Equals(thisBox))
                {
                    InputBoxName = item.Key;
                    break;
                }
            }

            if (string.IsNullOrEmpty(InputBoxName))
            {
                return;
            }

            string selectTxt = thisBox.SelectedItem.ToString();

            // Find also searches nested controls, matching the Name stored as the dictionary key.
            Control[] ctl = this.Controls.Find(InputBoxName, true);

            if (ctl != null && ctl.Length > 0)
            {
                Control button = ctl[0];
                button.Text = selectTxt;

                if (button.Name == txtDepart.Name)
                {
                    txtArrival.Focus();
                }
            }
        }
        private void lstAirport_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ProcessAirportSelect(sender);
            }
        }

        private void txtAirport_KeyUp(object sender, KeyEventArgs e)
        {
            TextBox thisBox = sender as TextBox;

            // Down arrow moves focus into the list and selects its first entry. Any other key with
            // non-empty trimmed text reruns the airport lookup and refills the list. Empty text
            // leaves the old list unchanged.
            if (dctInputBoxNameAndShowListBox.ContainsKey(thisBox.Name))
            {
                ListBox lstAirport = dctInputBoxNameAndShowListBox[thisBox.Name];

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
                    string key = thisBox.Text.Trim();

                    if (key.Length >= 1)
                    {
                        lstAirport.Items.Clear();
                        AirPortDAL dal = new AirPortDAL();
                        List<Carrier.DB.Entity.AirPort> airPortList = dal.SearchAirport(key);

                        foreach (var item in airPortList)
                        {
                            // This code|city|name format is what button1_Click splits on '|'.
                            string thisItem = string.Format("{0}|{1}|{2}", item.AirPortCode, item.CityName, item.AirPortName);

                            lstAirport.Items.Add(thisItem);
                        }

                        lstAirport.Show();
                        lstAirport.BringToFront();
                    }
                }

            }

        }

        private void txtDepart_Leave(object sender, EventArgs e)
        {
            TextBox thisBox = sender as TextBox;

            if (dctInputBoxNameAndShowListBox.ContainsKey(thisBox.Name))
            {
                ListBox lstAirport = dctInputBoxNameAndShowListBox[thisBox.Name];
                // Leave also fires when focus moves into the suggestion list, so the list is
                // hidden only if it did not take focus; this keeps Down-arrow navigation working.
                if (!lstAirport.Focused)
                {
                    lstAirport.Visible = false;
                }
            }
        }




        #endregion
    }
}
