/*
 * Runs a flight search for one carrier and lets the user pick one cabin for each returned flight
 * step. The user picks departure and arrival airports from a suggestion list, dates, trip type and
 * passenger counts. Search runs the carrier's SearchTripSolution on a thread-pool thread and
 * marshals rendering back to the UI thread, where each FlightStep becomes an XCtlFlightStep in
 * pnlDataList. The filter and results are kept in pnlDataList.Tag, and CarrierContext is shared
 * from search through validation to the passenger dialog. Confirm needs a finished search and a
 * selected cabin in every rendered step before it validates and opens FrmPassengerInput.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Carrier.Base;
using Common.Helpers;
using GARVENEX.SolleLin.Common;
using GARVENEX.Common.Utility;
using GARVENEX.Entity.Model;
using Carrier.DB.DAL;
using Carrier.DB.Entity;
using Common;
using GARVENEX.CarrierClass;
using Newtonsoft.Json.Linq;

namespace GARVENEX.SolleLin.Controls
{
    /// <summary>
    /// 机票查询
    /// </summary>
    public partial class FrmSearchFlight : Form
    {
        /// <summary>
        /// Must be assigned before the form is shown: Load throws if it is null, and the handlers
        /// read its codes, tips and search and validation methods.
        /// </summary>
        public ICarrierBase Carrier { get; set; }
        /// <summary>
        /// Created once in Load and reused by every search, by validation and by the passenger
        /// dialog; each search overwrites its SearchFilter.
        /// </summary>
        private CarrierContext CarrierContext { get; set; }

        /// <summary>
        /// Pairs each airport text box's Name with the ListBox that shows its suggestions; the key,
        /// leave and selection handlers use it to find one from the other.
        /// </summary>
        Dictionary<string, ListBox> dctInputBoxNameAndShowListBox = new Dictionary<string, ListBox>();

        public FrmSearchFlight()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 窗口加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmSearchFlight_Load(object sender, EventArgs e)
        {
            if (Carrier == null)
            {
                throw new ApplicationException("承运人为NULL");
            }

            // Reuses the carrier's own WebClient when it has one, otherwise starts a fresh
            // HttpWebClient.
            CarrierContext = new CarrierContext
            {
                WebClient = (Carrier != null && Carrier.WebClient != null) ? Carrier.WebClient : new HttpWebClient(),
            };

            //初始化
            LoadControlData();

            //设置调试数据
            if (SystemSettings.GARVENEX_IsDebugStatus)
            {
                // Debug preset: the first day of the month three months ahead, e.g. a date on the
                // 17th gives AddDays(-(17 - 1)) = AddDays(-16), the 1st.
                var dt = DateTime.Now.AddMonths(3).Date;
                dt = dt.AddDays(-(dt.Day - 1));
                if (rboTripType_RT.Enabled)
                {
                    rboTripType_RT.Checked = true;
                }
                // Setting the departure date fires dtFlightDate_ValueChanged, which resets the
                // return date, so the 14-day return must be assigned afterwards.
                dtFlightDate.Value = dt;
                dtReturnDate.Value = dt.AddDays(14);
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void LoadControlData()
        {
            // Appends to the designer title, so each call adds another suffix; it is only called
            // from Load.
            this.Text += string.Format(":({0})({1})({2})", this.Carrier.AirCode, this.Carrier.SaleChannel, this.Carrier.AirCorpName);
            lblMsg.Text = string.Empty;
            txtFlightSelectTip.Text = this.Carrier.FlightSelectTip;

            // Both pickers start at today as their floor; dtFlightDate_ValueChanged later raises
            // the return picker's floor to the departure date.
            dtFlightDate.MinDate = dtReturnDate.MinDate = DateTime.Now.Date;
            dtFlightDate.Format = dtReturnDate.Format = DateTimePickerFormat.Custom;
            dtFlightDate.CustomFormat = dtReturnDate.CustomFormat = Global.DATE_FORMAT_SHORT;
            // Called directly so the return picker's MinDate and Value match the departure date
            // even if no ValueChanged fires.
            dtFlightDate_ValueChanged(dtFlightDate, new EventArgs());

            new ComboBox[] { cboAmount_ADT, cboAmount_CHD, cboAmount_INF }.ToList().ForEach(cb =>
            {
                cb.Items.Clear();
                // Adults range 1..9 and children and infants 0..9, so SelectedIndex 0 defaults to
                // one adult and no others.
                for (var i = (cb.Equals(cboAmount_ADT) ? 1 : 0); i <= 9; i++)
                {
                    cb.Items.Add(i);
                }
                cb.SelectedIndex = 0;
            });

            // The Tag values are matched against SupportTripType by their ToString text.
            rboTripType_OW.Tag = TripType.OW;
            rboTripType_RT.Tag = TripType.RT;

            // With no supported trip types listed, both radio buttons keep their designer
            // visibility.
            if (this.Carrier != null 
                && this.Carrier.SupportTripType != null 
                && this.Carrier.SupportTripType.Count > 0)
            {
                foreach (var control in this.grpTripType.Controls)
                {
                    var rboTripType = control as RadioButton;
                    if (rboTripType != null && rboTripType.Tag != null)
                    {
                        rboTripType.Visible = (this.Carrier.SupportTripType.Contains(rboTripType.Tag.ToString()));
                    }
                }
            }

            // Fires ValueChanged, which moves the return date to the next day; the next line sets
            // the same value explicitly.
            dtFlightDate.Value = DateTime.Now.Date;
            dtReturnDate.Value = DateTime.Now.Date.AddDays(1);
            rboTripType_OW.Checked = true;
            // Called explicitly because setting Checked to a value it already has raises no
            // CheckedChanged, and the return-date controls still need their visibility set.
            rboTripType_CheckedChanged(rboTripType_OW, new EventArgs());

            // Guards against a duplicate-key exception if this runs more than once.
            if (dctInputBoxNameAndShowListBox.Count == 0)
            {
                dctInputBoxNameAndShowListBox.Add(txtDepart.Name, lstDepart);
                dctInputBoxNameAndShowListBox.Add(txtArrival.Name, lstArrival);
            }
            // Moves the 242-pixel-high suggestion lists from the 113-pixel-high top panel onto the
            // form, so they can extend over the results; panel2 sits at (0,0), so their
            // coordinates keep the same position.
            lstDepart.Parent = this;
            lstArrival.Parent = this;
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (Carrier == null)
            {
                MessageBox.Show("承运人为NULL,无法查询!");
                return;
            }

            // Checks run in order; the first failure shows a message and nothing is searched.
            var searchFilter = GetSearchFilter();
            // GetSearchFilter takes each airport as the text before the first '|', or the whole
            // text when there is none, so these are empty only when a box is empty or starts with
            // '|'.
            if (string.IsNullOrEmpty(searchFilter.DepartureAirport) || string.IsNullOrEmpty(searchFilter.ArriveAirport))
            {
                MessageBox.Show("请选择航程");
                return;
            }
            if (searchFilter.TravelDate < DateTime.Now.Date)
            {
                MessageBox.Show("乘机日期, 必须大于等于当前日期");
                return;
            }
            // ReturnDate is set only for a round trip, so one-way searches skip this check.
            if (searchFilter.ReturnDate != null && searchFilter.ReturnDate < searchFilter.TravelDate)
            {
                MessageBox.Show("回程日期,必须大于等于去程日期");
                return;
            }
            if (searchFilter.Amount_ADT <= 0)
            {
                MessageBox.Show("成人乘机人数必须大于0");
                return;
            }

            this.CarrierContext.SearchFilter = searchFilter;
            // Disabled until the worker's finally block runs; btnConfirm reads this flag to refuse
            // confirming while a search is running.
            btnSearch.Enabled = false;

            lblMsg.Text = "正在查询航班请等待...";
            // The carrier call runs off the UI thread; every control update below goes back
            // through Invoke or RenderOnUIThread.
            ThreadPool.QueueUserWorkItem((obj) =>
                {
                    var watch = new System.Diagnostics.Stopwatch();
                    try
                    {
                        watch.Start();
                        // A null result is turned into an empty list so rendering and the count
                        // message still work.
                        var searchResult = this.Carrier.SearchTripSolution(this.CarrierContext);
                        if (searchResult == null)
                        {
                            searchResult = new List<FlightStep>();
                        }
                        // The Tag below is set before rendering, and btnConfirm later reads it to
                        // get back the filter and results of this search.
                        watch.Stop();

                        //更新数据
                        this.pnlDataList.Tag = new FlightSearchResult() 
                        {
                            SearchFilter = searchFilter,
                            SearchResult = searchResult,
                        };
                        var renderAction = new DelegateRenderFlightStepList(this.RenderDataList);
                        // Invoke waits for RenderDataList to finish, so the "found N" text is
                        // already in lblMsg when the elapsed time is appended, e.g. 2.5 seconds
                        // gives "[航程:02.50秒]".
                        this.Invoke(renderAction, new object[] { searchResult });
                        GARVENEX.CommonFunction.UIHelper.RenderOnUIThread<object>(this, (objtmp) =>
                        { 
                            this.lblMsg.Text = string.Format("{0} [航程:{1}秒]", this.lblMsg.Text, watch.Elapsed.TotalSeconds.ToString("#00.00")); 
                        }, null);                        
                    }
                    catch (Exception exce)
                    {
                        // The exception is passed through as the state argument so the UI-thread
                        // callback can show its message.
                        GARVENEX.CommonFunction.UIHelper.RenderOnUIThread(this, (exec) =>
                        {
                            this.lblMsg.Text = string.Empty;
                            MessageBox.Show("查询过程出现错误:" + exec.Message);
                        }, exce);
                    }
                    finally
                    {
                        // Runs on success and on failure, so the search button is always
                        // re-enabled.
                        GARVENEX.CommonFunction.UIHelper.RenderOnUIThread<object>(this, (objtmp) => 
                        { 
                            this.btnSearch.Enabled = true; 
                        }, null);
                    }
                });
        }

        /// <summary>
        /// 航程数据初始化
        /// </summary>
        /// <param name="searchResult">搜索结果</param>
        private void RenderDataList(List<FlightStep> searchResult)
        {
            lblMsg.Text = string.Format("查询到 {0} 个航程", searchResult.Count);
            var pnlData = this.pnlDataList;
            // Removes and disposes each old step control; removing them alone would not dispose
            // them.
            while (pnlData.Controls.Count > 0)
            {
                Control old = pnlData.Controls[0];
                pnlData.Controls.RemoveAt(0);
                old.Dispose();
            }
            // Built from last to first: Top-docked controls added later stack above earlier ones,
            // so step 0 shows at the top while the Controls collection holds the steps in reverse
            // order.
            for (var i = searchResult.Count - 1; i >= 0; i--)
            {
                var item = searchResult[i];

                var ctrlFlightStep = new XCtlFlightStep(item);
                ctrlFlightStep.Dock = DockStyle.Top;
                // The name keeps the step's index in searchResult.
                ctrlFlightStep.Name = "FlightStep_" + i;

                if (i >= 0)
                {
                    // Every step reports cabin changes to the same handler, which refreshes the
                    // rule pane.
                    ctrlFlightStep.SelectedCabinPriceItemChanged += new EventHandler<EventArgs<CabinPriceItem>>(ctrlFlightStep_SelectedCabinPriceItemChanged);
                }

                pnlData.Controls.Add(ctrlFlightStep);
            }
        }

        /// <summary>
        /// 已选择的舱位选项
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        void ctrlFlightStep_SelectedCabinPriceItemChanged(object sender, EventArgs<CabinPriceItem> e)
        {
            //清除原有的票务规则
            wbTicketRule.DocumentText = string.Empty;

            //兰州航空：当选择某个航班后，舱规要显示其运价规则，而不是起飞前订票规则。

            if (this.Carrier.SerialCode.Equals("lanzhouhangkong", StringComparison.OrdinalIgnoreCase))
            {
                // For carriers with this SerialCode (compared case-insensitively), the fare rule
                // is fetched from a service by posting the item's Ext1 as "wspol", instead of
                // using the item's TicketRule.
                try
                {
                    var stream = new HttpWebClient { Encoding = Encoding.UTF8 };
                    // Keeps only the host and port of the configured API URL and puts a fixed
                    // service path after them.
                    var url = string.Format(@"http://{0}/ctrip_service/lanZhouAir/LanZhouAirServ.asmx/GetPriceRule", new Uri(SystemSettings.GARVENEX_ApiQueryUrl).Authority);
                    var postData = new NameValueCollection(){
                        {"wspol",e.EventData.Ext1}
                    };
                    var strPriceRule = stream.PostData(url, postData, stream.Encoding);
                    if (!string.IsNullOrEmpty(strPriceRule))
                    {
                        var htmlPriceRule = string.Empty;
                        // Expects a JSON array whose first element holds a RULEINFO array; each
                        // rule becomes a "<BR/>" line prefixed with the passenger-type text from
                        // CarrierNMU.GetPaxEIType.
                        var retrunjson = SerializeHelper.JsonDeserialize<JArray>(strPriceRule);
                        foreach (var arule in retrunjson[0].Value<JArray>("RULEINFO"))
                        {
                            htmlPriceRule += "<BR/>" + CarrierNMU.GetPaxEIType(arule.Value<string>("psgType")) + arule.Value<string>("rule");
                        }
                        wbTicketRule.DocumentText = htmlPriceRule;
                    }
                }
                catch (Exception)
                {
                    // Any failure, whether network, parsing or missing fields, replaces the rules
                    // with this message.
                    wbTicketRule.DocumentText = "查询机票规则异常,请联系管理员";
                }
            }
            else
            {
                // A null item leaves the pane empty from the clearing at the start of the method.
                if (e.EventData != null)
                {
                    wbTicketRule.DocumentText = e.EventData.TicketRule;
                }   
            }            
        }

        /// <summary>
        /// 获取搜索条件
        /// </summary>
        /// <returns>搜索条件</returns>
        private FlightSearchFilter GetSearchFilter()
        {
            var searchFilter = new FlightSearchFilter()
            {
                DepartureAirport = txtDepart.Text.Split('|')[0],
                ArriveAirport = txtArrival.Text.Split('|')[0],
                AirCode = this.Carrier.AirCode,
                SaleChannel = this.Carrier.SaleChannel,
                TravelDate = dtFlightDate.Value,
            };
            // One-way searches leave ReturnDate unset, which btnSearch_Click treats as having no
            // return leg.
            if (rboTripType_RT.Checked)
            {
                searchFilter.ReturnDate = dtReturnDate.Value;
            }
            // The combo items are ints, so they are rendered to text and parsed back; the child
            // box fills Amount_CNN.
            searchFilter.Amount_ADT = Convert.ToInt32(cboAmount_ADT.SelectedItem.ToString());
            searchFilter.Amount_CNN = Convert.ToInt32(cboAmount_CHD.SelectedItem.ToString());
            searchFilter.Amount_INF = Convert.ToInt32(cboAmount_INF.SelectedItem.ToString());
            return searchFilter;
        }

        /// <summary>
        /// 单程往返类型勾选时
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void rboTripType_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler and it fires for the one unchecked as well, so
            // it reads RT's state rather than the sender's.
            var ctrl = sender as Control;
            if (ctrl != null)
            {
                dtReturnDate.Visible = rboTripType_RT.Checked;
                lblReturnDate.Visible = dtReturnDate.Visible;
            }
        }

        /// <summary>
        /// 出发日期改变时
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void dtFlightDate_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the return date from preceding departure; every departure change resets the
            // return date to the next day, discarding any earlier return choice.
            dtReturnDate.MinDate = dtFlightDate.Value;
            dtReturnDate.Value = dtFlightDate.Value.AddDays(1);
        }

        /// <summary>
        /// 机场选择
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void lstAirport_Click(object sender, EventArgs e)
        {
            ProcessAirportSelect(sender);
        }

        /// <summary>
        /// 处理机场选择
        /// </summary>
        /// <param name="sender">发送者</param>
        private void ProcessAirportSelect(object sender)
        {
            var lstairport = sender as ListBox;
            if (lstairport == null)
            {
                return;
            }
            if (lstairport.SelectedItem == null)
            {
                return;
            }
            // Hidden before the lookup, so the list closes even when no text box is paired with
            // it.
            lstairport.Visible = false;
            if (lstairport.SelectedIndex >= lstairport.Items.Count)
            {
                return;
            }
            string showInputControlName = string.Empty;
            // Reverse lookup: finds the text box name whose paired list is this one.
            foreach (var kvp in dctInputBoxNameAndShowListBox)
            {
                if (kvp.Value.Equals(lstairport))
                {
                    showInputControlName = kvp.Key;
                    break;
                }
            }
            if (string.IsNullOrEmpty(showInputControlName))
            {
                return;
            }
            var resulttext = lstairport.SelectedItem.ToString();
            // Searches recursively because the text boxes live inside panel2, not directly on the
            // form.
            var ctls = this.Controls.Find(showInputControlName, true);
            if (ctls != null && ctls.Length > 0)
            {
                var ctrInputText = ctls[0];
                // Writes the whole suggestion line into the box; GetSearchFilter later cuts out
                // the airport part.
                ctrInputText.Text = resulttext;
                if (ctrInputText.Name == txtDepart.Name)
                {
                    // After a departure pick, focus moves on to the arrival box.
                    txtArrival.Focus();
                }
            }
        }

        /// <summary>
        ///  机场搜索关键字改变
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void txtAirport_KeyUp(object sender, KeyEventArgs e)
        {
            var txt = sender as TextBox;
            if (dctInputBoxNameAndShowListBox.ContainsKey(txt.Name))
            {
                var lstairport = dctInputBoxNameAndShowListBox[txt.Name];
                // Down arrow moves into the list and selects the first suggestion; any other key
                // reruns the search.
                if (e.KeyCode == Keys.Down)
                {
                    lstairport.Focus();
                    if (lstairport.Items.Count > 0)
                    {
                        lstairport.SelectedIndex = 0;
                    }
                }
                else
                {
                    string searchText = txt.Text.Trim();
                    // Blank input leaves the current suggestions untouched.
                    if ((searchText == null) || (searchText.Length < 1))
                    {
                        return;
                    }

                    lstairport.Items.Clear();

                    // The airport lookup runs on the UI thread on every key release.
                    var airportDAL = new AirPortDAL();
                    var list = airportDAL.SearchAirport(searchText);
                    foreach (var item in list)
                    {
                        //遍历填充下拉框
                        var showtext = string.Format("{0}（{1}）{2}", item.AirPortCode, item.CityName, item.AirPortName);
                        lstairport.Items.Add(showtext);
                    }

                    // BringToFront is needed because the list is now a direct child of the form
                    // and must draw over the panels.
                    lstairport.Show();
                    lstairport.BringToFront();
                }
            }
        }

        /// <summary>
        /// 机场列表按键响应
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void lstAirport_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter in the list picks the selected airport, just as a click does.
            if (e.KeyCode == Keys.Return)
            {
                ProcessAirportSelect(sender);
            }
        }

        /// <summary>
        /// 机场输入框丢失焦点事件
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void txtAirport_Leave(object sender, EventArgs e)
        {
            var txt = sender as TextBox;
            if (dctInputBoxNameAndShowListBox.ContainsKey(txt.Name))
            {
                var lstairport = dctInputBoxNameAndShowListBox[txt.Name];
                // Leaving the box for its own list, after Down or a click, keeps the list open;
                // moving anywhere else hides it.
                if (!lstairport.Focused)
                {
                    lstairport.Visible = false;
                }
            }
        }

        /// <summary>
        /// 确认
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            var pnlDataList = this.pnlDataList;
            var searchResult = pnlDataList.Tag as FlightSearchResult;
            if (Carrier == null)
            {
                MessageBox.Show("承运人为NULL,无法处理航程");
            }
            else if (btnSearch.Enabled == false)
            {
                MessageBox.Show("正在查询中，请先等待该查询结束后再处理");
            }
            else if (searchResult == null)
            {
                MessageBox.Show("请先进行查询操作");
            }
            else
            {
                var searchFilterPlan = new List<FlightCabinSelectedItem>();
                // Counts the rendered steps; each one needs a selected cabin before anything is
                // validated.
                var stepCount = 0;
                foreach (var control in pnlDataList.Controls)
                {
                    var ctrlFlightStep = control as XCtlFlightStep;
                    if (ctrlFlightStep != null)
                    {
                        stepCount++;
                        if (ctrlFlightStep.SelectedFlightCabin != null)
                        {
                            searchFilterPlan.Add(ctrlFlightStep.SelectedFlightCabin);
                        }
                    }
                }
                // The panel holds the steps in reverse, so reversing puts the selections back in
                // search-result order.
                searchFilterPlan.Reverse();

                if (searchFilterPlan.Count != stepCount)
                {
                    MessageBox.Show("您的选择未完全,请确认您未选的航线并重新选择");
                    return;
                }

                string error;
                // The carrier may reject the combination, and its error text is shown.
                if (!Carrier.ValidateSelectedTripSolution(CarrierContext, searchFilterPlan, out error))
                {
                    MessageBox.Show("航程验证不通过，原因：" + error);
                    return;
                }

                // Uses the filter saved with the rendered results, not the current inputs, and
                // disposes the dialog once it closes.
                using (var frm = new FrmPassengerInput(Carrier, CarrierContext, searchResult.SearchFilter, searchFilterPlan))
                {
                    frm.ShowDialog();
                    frm.BringToFront();
                }
            }
        }

        /// <summary>
        /// Pairs a search's filter with its results so Confirm works on what is shown even after
        /// the inputs change.
        /// </summary>
        private class FlightSearchResult
        {
            public FlightSearchFilter SearchFilter { get; set; }
            public List<FlightStep> SearchResult { get; set; }
        }

        /// <summary>
        /// Matches RenderDataList so it can be passed to Control.Invoke from the worker thread.
        /// </summary>
        private delegate void DelegateRenderFlightStepList(List<FlightStep> searchResult);
    }
}
