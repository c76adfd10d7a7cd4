/*
 * Runs the buyer order panel. A worker thread hands control back to the UI thread, which fetches
 * an order table for the checked status codes and binds it to the grid; a timer repeats that fetch
 * at a chosen interval. Four handlers subscribed to Cache items receive booking-record and fare
 * text. The plain pair fills the text boxes and asks for platform policy. The pay pair reads the
 * order, price and PNR stored when the pay menu item was picked, sums the stored price, and opens
 * the payment page only if the fare text contains that sum. The other buttons and menu items open
 * FrmWebOrder or FrmMsg pages; each first checks that BuyerKey or SupplierKey is set and picks its
 * address by Cache.lh800BaseSetting.xt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GARVENEX.CommonObject;
using GARVENEX.CommonObject.BaseObj;
using GARVENEX.CommonObject.Control;
using static GARVENEX.CommonObject.InfoCache;
using GARVENEX.CommonObject.Objects;
using GARVENEX.AirLineB2B.OP;
using GARVENEX.MISATOR.OP;

namespace GARVENEX.MISATOR.Controls
{
    /// <summary>
    /// Every platform choice reads Cache.lh800BaseSetting at the moment of the click or tick, so
    /// the control keeps no copy of the settings.
    /// </summary>
    public class Buyer : FHBaseUserControl
    {
        /// <summary>
        /// Signature used to call gettable again through Control.Invoke when it runs off the UI
        /// thread.
        /// </summary>
        private delegate void LoadOrderHandler();

        /// <summary>
        /// 单例
        /// </summary>
        private static Buyer _instance;
        /// <summary>
        /// Creates the control on first use, and again whenever the held instance has been
        /// disposed, so callers never get back a disposed control.
        /// </summary>
        public static Buyer Instance
        {
            // The attribute makes the debugger step over this getter.
            [System.Diagnostics.DebuggerStepThrough]
            get { if (_instance == null || _instance.IsDisposed) _instance = new Buyer(); return _instance; }
        }

        /// <summary>
        /// Order number, ticket price text and PNR of the row picked through the pay menu item.
        /// tsmiOrderPay_Click sets them and PatPNR4PlatformPay_OnChange reads them later, so they
        /// carry state across the PNR and fare round trip.
        /// </summary>
        private string torderid4pay = string.Empty;
        /// <summary>
        /// May hold several amounts separated by '|'; the pay handler adds them up before
        /// comparing.
        /// </summary>
        private string ticketPrice4pay = string.Empty;
        private string pnr4pay = string.Empty;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Buyer()
        {
            // Creates every child control. The grid setting below would fail on a null grid if
            // this did not run first.
            InitializeComponent();

            // Only the designer-defined columns appear. Each binds to a DataTable column by its
            // DataPropertyName (orderNo, pnr, state, ticketPrice and others), and any other table
            // columns are not shown.
            dgvOrderList.AutoGenerateColumns = false;

            //平台查询PNR信息
            Cache.rtPNR4Platform.OnChange += new InfoChangeHandler(rtPNR4Platform_OnChange);
            //平台查询PAT价格信息
            Cache.PatPNR4Platform.OnChange += new InfoChangeHandler(PatPNR4Platform_OnChange);
            //支付查询PNR信息
            Cache.rtPNR4PlatformPay.OnChange += new InfoChangeHandler(rtPNR4PlatformPay_OnChange);
            //支付查询PAT价格信息
            Cache.PatPNR4PlatformPay.OnChange += new InfoChangeHandler(PatPNR4PlatformPay_OnChange);
        }

        /// <summary>
        /// 自动拉取订单，定时
        /// </summary>
        private void timerDownOrder_Tick(object sender, EventArgs e)
        {
            // Each tick goes through the same count and status checks in runTask before any fetch.
            runTask();
        }

        /// <summary>
        /// 拉单
        /// </summary>
        private void runTask()
        {
            // The parse overwrites the default 10. Text that is not a number shows a message and
            // stops before any fetch.
            int orderNum = 10;
            try
            {
                orderNum = int.Parse(cbxOrderNum.Text);
            }
            catch
            {
                MyMessageBox.Show(Resource.refbCountNotRight);
                return;
            }
            // At least one status box must be checked. gettable depends on this, because it strips
            // the leading comma from a list that must not be empty.
            if (chkWaitPay.Checked || chkWaitTkt.Checked || chkRefuse.Checked)
            {

            }
            else
            {
                chkAutoDownOrder.Checked = false;
                MyMessageBox.Show(Resource.cbCheckAtLeast1Status); 
                return;
            }

            // The fetch itself runs through gettableInthread; see gettable for how it returns to
            // the UI thread.
            gettableInthread();
        }

        private void gettableInthread()
        {
            // Each call starts its own thread, and nothing tracks threads started earlier.
            new Thread(gettable).Start();
        }

        /// <summary>
        /// 获取订单列表
        /// </summary>
        private void gettable()
        {
            // On the worker thread the method calls itself again on the UI thread through Invoke,
            // and the worker waits until that finishes. The check boxes, the SupplierTicket call
            // and the grid binding therefore all run on the UI thread.
            if (this.InvokeRequired) { this.Invoke(new LoadOrderHandler(gettable)); }
            else
            {
                // Builds a comma list of status codes in box order. For example, checking the
                // first and third boxes gives ",20,80", which the Substring below turns into
                // "20,80".
                string orderState = string.Empty;

                if (chkWaitPay.Checked)
                {
                    orderState += ",20";
                }

                if (chkWaitTkt.Checked)
                {
                    orderState += ",50";
                }

                if (chkRefuse.Checked)
                {
                    orderState += ",80";
                }

                orderState = orderState.Substring(1);

                // Parsed again rather than passed in; runTask has already confirmed that the text
                // parses.
                int iOrderNum = int.Parse(cbxOrderNum.Text);

                string typename = string.Empty;

                // An xt of "L" selects buyer type "2"; every other value, "P" included,
                // selects "4".
                if (Cache.lh800BaseSetting.xt == "L")
                    typename = "2";
                else
                    typename = "4";


                DataTable dtResult = SupplierTicket.GetOrdersTable(typename, iOrderNum, orderState);
                // A non-empty result replaces the grid's data source. A null or empty result
                // clears any rows already shown.
                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    dgvOrderList.DataSource = dtResult;
                }
                else
                {
                    if (dgvOrderList.Rows.Count > 0)
                    {
                        dgvOrderList.DataSource = null;
                    }
                }
            }
        }

        /// <summary>
        /// 自动刷新开关
        /// </summary>
        private void chkAutoDownOrder_Click(object sender, EventArgs e)
        {
            try
            {
                // The interval text is in minutes. It is parsed before the check state is read, so
                // a bad value goes straight to the outer catch and shows its message.
                int min = int.Parse(cbxRefeshTime.Text);
                CheckBox chk = (CheckBox)sender;
                if (chk.Checked)
                {
                    // Turning auto-fetch on needs at least one status box. Without one, the box is
                    // unchecked again and nothing starts.
                    if (chkWaitPay.Checked || chkWaitTkt.Checked || chkRefuse.Checked)
                    {

                    }
                    else
                    {
                        MyMessageBox.Show(Resource.cbCheckAtLeast1Status);
                        chk.Checked = false;
                        return;
                    }

                    int orderNum = 10;
                    try
                    {
                       orderNum = int.Parse(cbxOrderNum.Text);
                    }
                    catch
                    {
                        chk.Checked = false;
                        MyMessageBox.Show(Resource.refbCountNotRight);
                        return;
                    }

                    // The status boxes are locked while the timer runs, so every tick fetches the
                    // same set; turning auto-fetch off unlocks them.
                    chkWaitPay.Enabled = false;
                    chkWaitTkt.Enabled = false;
                    chkRefuse.Enabled = false;
                    timerDownOrder.Enabled = true;
                    // Minutes become milliseconds: "3" gives 3 * 1000 * 60 = 180000. The first
                    // fetch runs at once through runTask instead of waiting one full interval.
                    timerDownOrder.Interval = min * 1000 * 60;
                    runTask();
                }
                else
                {
                    chkWaitPay.Enabled = true;
                    chkWaitTkt.Enabled = true;
                    chkRefuse.Enabled = true;
                    timerDownOrder.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MyMessageBox.Show(ex.Message, Resource.hint);
            }
        }

        private void Buyer_Load(object sender, EventArgs e)
        {
            // Selects the first list items, so the defaults are a 1-minute interval and 10 orders.
            cbxRefeshTime.SelectedIndex = 0;
            cbxOrderNum.SelectedIndex = 0;
            try
            {
                // Only xt "P" shows the distribution buttons. Without a SupplierKey only the
                // order-list button appears; with one, the three payment buttons appear instead.
                // Any other xt hides all four. Exceptions are swallowed, which leaves whatever
                // visibility was already set.
                if (Cache.lh800BaseSetting.xt == "P")
                {
                    if (String.IsNullOrEmpty(Cache.lh800BaseSetting.SupplierKey))
                    {
                        btnFxShowOrder.Visible = true;
                    }
                    else
                    {
                        btnfxPayOrder.Visible = true;
                        btnfxPayDate.Visible = true;
                        btnfxOrder.Visible = true;
                    }
                }
                else
                {
                    btnFxShowOrder.Visible = false;
                    btnfxPayOrder.Visible = false;
                    btnfxPayDate.Visible = false;
                    btnfxOrder.Visible = false;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 提取PNR
        /// </summary>
        public void btnRTPNR_Click(object sender, EventArgs e)
        {
            // Needs a bound buyer key and a PNR that GarvenexOP.isRight accepts. The lookup reply
            // is taken up by the handler subscribed to Cache.rtPNR4Platform, which fills the boxes
            // and moves on to the fare step.
            if (String.IsNullOrEmpty(Cache.lh800BaseSetting.BuyerKey))
            {
                MyMessageBox.Show(Resource.cbNoBindingPlatform);
                return;
            }
            string PNR = tbPNR.Text.Trim();
            if (!GarvenexOP.isRight(PNR))
            {
                MyMessageBox.Show(Resource.PNR_Not_Correct);
                return;
            }
            try
            {
                GarvenexOP.GetPNRInfo4Platform(PNR);
            }
            catch (Exception ex)
            {
                MyMessageBox.Show(ex.Message, Resource.hint);
            }
        }

        /// <summary>
        /// 手动取价格
        /// </summary>
        private void btnHandgetPolicy_Click(object sender, EventArgs e)
        {
            // Sends the same policy request as the automatic path in PatPNR4Platform_OnChange, but
            // from whatever the two boxes hold. The length test rejects short text, including the
            // 8-character placeholder "此处为PNR信息". The fare box only has to be non-blank.
            if (String.IsNullOrEmpty(Cache.lh800BaseSetting.BuyerKey))
            {
                MyMessageBox.Show(Resource.cbNoBindingPlatform);
                return;
            }
            else if (rtbPNRInfo.Text.Trim().Length < 20)
            {
                MyMessageBox.Show(Resource.refbPNRINfoError);
                return;
            }
            else if (rtxtPatInfo.Text.Trim() == "")
            {
                MyMessageBox.Show(Resource.refbPATInfoError);
                return;
            }

            LH800OP.GetPlatformPolicy(rtbPNRInfo.Text.Trim(), rtxtPatInfo.Text.Trim());
        }

        /// <summary>
        /// PAT返回值事件
        /// </summary>
        void PatPNR4Platform_OnChange(CommonItem commonItem)
        {
            // Moves to the UI thread and closes the wait form before anything else, so the wait
            // form closes on empty or failing replies too.
            if (this.InvokeRequired) { this.Invoke(new InfoChangeHandler(PatPNR4Platform_OnChange), commonItem); }
            else
            {
                Cache.closeWaitFormItem.Change();
                try
                {
                    if (String.IsNullOrEmpty(commonItem.Info))
                    {
                        MyMessageBox.Show(Resource.refbPATInfoError);
                    }
                    else
                    {
                        // When Cache.IsUseFreePid is set the box gets the fare text unchanged;
                        // otherwise it gets "$B" in front. The policy request then sends the
                        // trimmed box contents, prefix included.
                        rtxtPatInfo.Text = Cache.IsUseFreePid ? commonItem.Info : "$B" + commonItem.Info;

                        LH800OP.GetPlatformPolicy(rtbPNRInfo.Text.Trim(), rtxtPatInfo.Text.Trim());
                    }
                }
                catch (Exception ex)
                {
                    MyMessageBox.Show(ex.Message, Resource.hint);
                }
            }
        }

        /// <summary>
        /// 取Pat返回值事件
        /// </summary>
        void PatPNR4PlatformPay_OnChange(CommonItem commonItem)
        {
            // Last step of the pay path. It uses the fields stored by tsmiOrderPay_Click, so that
            // menu item must have run first.
            if (this.InvokeRequired) { this.Invoke(new InfoChangeHandler(PatPNR4PlatformPay_OnChange), commonItem); }
            else
            {
                Cache.closeWaitFormItem.Change();
                try
                {
                    if (String.IsNullOrEmpty(commonItem.Info))
                    {
                        MyMessageBox.Show(Resource.refbPATInfoError);
                    }
                    else
                    {
                        rtxtPatInfo.Text = Cache.IsUseFreePid ? commonItem.Info : "$B" + commonItem.Info;

                        // Adds up the stored price text: "500" gives 500 and "500|300" gives 800.
                        // Convert.ToDecimal throws on a part that is not a number, which ends in
                        // the catch below.
                        string[] arrTicketPrice = ticketPrice4pay.Split('|');
                        Decimal buySum = 0.0M;
                        if (arrTicketPrice.Length == 1)
                        {
                            buySum = Convert.ToDecimal(arrTicketPrice[0]);
                        }
                        else if (arrTicketPrice.Length > 1)
                        {
                            foreach (string one in arrTicketPrice)
                            {
                                buySum += Convert.ToDecimal(one);
                            }
                        }
                        // A substring test on the two-decimal form: a sum of 800 must appear
                        // as "800.00", not preceded by another digit, somewhere in the fare text.
                        // On a miss the payment page is not opened.
                        if (ContainsAmount(commonItem.Info, buySum.ToString("0.00")))
                        {
                        }
                        else
                        {
                            MyMessageBox.Show("PAT返回结果中并未找到实际的支付价格：" + buySum.ToString("0.00") + "。请检查.");
                            return;
                        }

                        // The payment page address uses type "2" when xt is "L" and "4"
                        // otherwise, together with the stored order number.
                        FrmWebOrder webform = new FrmWebOrder();
                        if (Cache.lh800BaseSetting.xt == "L")
                        {
                            webform.strTitle = Resource.cbCustomerWantPay;
                            webform.strurl = SupplierTicket.GetOrderPayUrl("2", torderid4pay);
                        }
                        else
                        {
                            webform.strTitle = Resource.cbJxFxWantPay;
                            webform.strurl = SupplierTicket.GetOrderPayUrl("4", torderid4pay);
                        }
                        webform.Show();
                    }
                }
                catch (Exception ex)
                {
                    MyMessageBox.Show(ex.Message, Resource.refbUnknow);
                }
            }
        }

        private static bool ContainsAmount(string text, string amount)
        {
            int pos = text.IndexOf(amount, StringComparison.Ordinal);
            while (pos >= 0)
            {
                if (pos == 0 || !char.IsDigit(text[pos - 1]))
                    return true;
                pos = text.IndexOf(amount, pos + 1, StringComparison.Ordinal);
            }
            return false;
        }

        /// <summary>
        ///PNR返回值事件--平台查询
        /// </summary>
        void rtPNR4Platform_OnChange(CommonItem commonItem)
        {
            if (this.InvokeRequired) { this.Invoke(new InfoChangeHandler(rtPNR4Platform_OnChange), commonItem); }
            else
            {
                Cache.closeWaitFormItem.Change();
                // With Cache.IsUseFreePid set, a failed lookup stops here and shows Info only when
                // Info holds text. With it unset, isSuccess is not looked at.
                if (Cache.IsUseFreePid && !commonItem.isSuccess)
                {
                    if (!string.IsNullOrEmpty(commonItem.Info))
                    {
                        MyMessageBox.Show(commonItem.Info);
                    }
                    return;
                }
                try
                {
                    // Empty text, or text equal to the no-office-code resource, ends without
                    // touching the boxes.
                    if (String.IsNullOrEmpty(commonItem.Info))
                    {
                        return;
                    }

                    if (commonItem.Info == Resource.NO_FIND_OFFICECODE)
                        return;

                    rtbPNRInfo.Text = Cache.IsUseFreePid ? commonItem.Info : "$B" + commonItem.Info;
                    // The code box takes the PNR parsed from the unprefixed reply only when one is
                    // found; otherwise it keeps what was typed.
                    PnrInfo pInfo = new PnrInfo(commonItem.Info);//不同编码可以取出pnr
                    if (!String.IsNullOrEmpty(pInfo.PNR))
                    {
                        tbPNR.Text = pInfo.PNR;
                    }
                    // A cancelled record stops before any fare request, and the code box is
                    // selected so another code can be typed straight away.
                    if (pInfo.Cancelled)
                    {
                        tbPNR.Focus();
                        tbPNR.SelectAll();
                        MyMessageBox.Show(Resource.PNR_Cancel_Cant_Pat, Resource.refbUnknow);
                        return;
                    }
                    //提供给外接功能调用取PAT
                    if (pInfo.Traveler.Length > 0)
                    {
                        // A record with travelers asks for the fare. The child variant is used
                        // whenever ChildCount is non-zero, so a record with one child among three
                        // travelers takes the child call. A record with no travelers makes no fare
                        // request.
                        if (pInfo.ChildCount == 0)
                        {
                            GarvenexOP.GetPATInfo4Platform();
                        }
                        else
                        {
                            GarvenexOP.GetCHDPATInfo4Platform();
                        }
                    }
                }
                catch (Exception ex)
                {
                    MyMessageBox.Show(ex.Message, Resource.hint);
                }
            }
        }

        /// <summary>
        ///PNR返回值事件--平台支付
        /// </summary>
        void rtPNR4PlatformPay_OnChange(CommonItem commonItem)
        {
            // Mirrors rtPNR4Platform_OnChange for the pay path, with two differences: empty text
            // shows an unknown-error message, and a cancelled record does not reselect the code
            // box. Its pay-side fare calls feed the price check in PatPNR4PlatformPay_OnChange.
            if (this.InvokeRequired) { this.Invoke(new InfoChangeHandler(rtPNR4PlatformPay_OnChange), commonItem); }
            else
            {
                Cache.closeWaitFormItem.Change();
                if (Cache.IsUseFreePid && !commonItem.isSuccess)
                {
                    if (!string.IsNullOrEmpty(commonItem.Info))
                    {
                        MyMessageBox.Show(commonItem.Info);
                    }
                    return;
                }
                try
                {
                    if (String.IsNullOrEmpty(commonItem.Info))
                    {
                        MyMessageBox.Show(Resource.refbUnknow);
                        return;
                    }

                    if (commonItem.Info == Resource.NO_FIND_OFFICECODE)
                        return;

                    rtbPNRInfo.Text = Cache.IsUseFreePid ? commonItem.Info : "$B" + commonItem.Info;
                    PnrInfo pInfo = new PnrInfo(commonItem.Info);//不同编码可以取出pnr
                    if (!String.IsNullOrEmpty(pInfo.PNR))
                    {
                        tbPNR.Text = pInfo.PNR;
                    }
                    if (pInfo.Cancelled)
                    {
                        MyMessageBox.Show(Resource.PNR_Cancel_Cant_Pat, Resource.refbUnknow);
                        return;
                    }
                    //提供给外接功能调用取PAT
                    if (pInfo.Traveler.Length > 0)
                    {
                        if (pInfo.ChildCount == 0)
                        {
                            GarvenexOP.GetPATInfo4PlatformPay();
                        }
                        else
                        {
                            GarvenexOP.GetCHDPATInfo4PlatformPay();
                        }
                    }
                }
                catch (Exception ex)
                {
                    MyMessageBox.Show(ex.Message, Resource.refbUnknow);
                }
            }
        }




        private void rtbPNRInfo_Click(object sender, EventArgs e)
        {
            // Clears the designer placeholder on click; any other text is kept.
            if (rtbPNRInfo.Text == @"此处为PNR信息")
            {
                rtbPNRInfo.Text = "";
            }
        }

        /// <summary>
        /// Same placeholder clearing for the fare box.
        /// </summary>
        private void rtxtPatInfo_Click(object sender, EventArgs e)
        {
            if (rtxtPatInfo.Text == @"此处为价格政策")
            {
                rtxtPatInfo.Text = "";
            }
        }

        private void btnBuyerShowOrder_Click(object sender, EventArgs e)
        {
            // xt "L" and xt "P" each have their own buyer URL builder. For any other xt the
            // form opens with neither title nor address set.
            if (string.IsNullOrEmpty(Cache.lh800BaseSetting.BuyerKey))
            {
                MyMessageBox.Show(Resource.cbNoBindingPlatform);
            }
            else
            {
                FrmWebOrder webform = new FrmWebOrder();
                if (Cache.lh800BaseSetting.xt == "L")
                {
                    webform.strTitle = Resource.cbCustomerWantPay;
                    webform.strurl = SupplierTicket.GetBuyerUrl("getBuyingOrder");
                }
                else if (Cache.lh800BaseSetting.xt == "P")
                {
                    webform.strTitle = Resource.cbJxFxWantPay;
                    webform.strurl = SupplierTicket.GetBuyerUrl_jxfx("getBuyingOrder");
                }
                webform.Show();
            }
        }

        private void btnBuyerShowReturn_Click(object sender, EventArgs e)
        {
            // Refund list page: "L" uses GetBuyerUrl and every other xt uses GetBuyerUrl_jxfx.
            // The date-change button below follows the same split.
            if (string.IsNullOrEmpty(Cache.lh800BaseSetting.BuyerKey))
            {
                MyMessageBox.Show(Resource.cbNoBindingPlatform);
            }
            else
            {
                FrmWebOrder webform = new FrmWebOrder();
                if (Cache.lh800BaseSetting.xt == "L")
                {
                    webform.strTitle = Resource.cbCustomerWantPay;
                    webform.strurl = SupplierTicket.GetBuyerUrl("getBuyingRefundTicketOrder");
                }
                else
                {
                    webform.strTitle = Resource.cbJxFxWantPay;
                    webform.strurl = SupplierTicket.GetBuyerUrl_jxfx("getBuyingRefundTicketOrder");
                }
                webform.Show();
            }
        }

        private void btnBuyerShowDate_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Cache.lh800BaseSetting.BuyerKey))
            {
                MyMessageBox.Show(Resource.cbNoBindingPlatform);
            }
            else
            {
                FrmWebOrder webform = new FrmWebOrder();
                if (Cache.lh800BaseSetting.xt == "L")
                {
                    webform.strTitle = Resource.cbCustomerWantPay;
                    webform.strurl = SupplierTicket.GetBuyerUrl("getBuyingChangeFlight");
                }
                else
                {
                    webform.strTitle = Resource.cbJxFxWantPay;
                    webform.strurl = SupplierTicket.GetBuyerUrl_jxfx("getBuyingChangeFlight");
                }
                webform.Show();
            }
        }


        private void miCopyPnr_Click(object sender, EventArgs e)
        {
            try
            {
                // SelectedRows[0] throws when no row is selected, and Value.ToString throws on a
                // null cell value. Both end in the general catch, which shows the exception text.
                if (dgvOrderList.SelectedRows[0].Cells["col_pnr"] != null)
                    Clipboard.SetText(dgvOrderList.SelectedRows[0].Cells["col_pnr"].Value.ToString());
            }
            catch (TELSANOException ex)
            {
                MyMessageBox.Show(ex.Message, Resource.refbUnknow);
            }
            catch (Exception ex)
            {
                MyMessageBox.Show(Resource.saveFaild + ex.ToString(), Resource.hint);
            }
        }

        private void dgvOrderList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Acts only on right clicks on data rows; header clicks have RowIndex -1. The row
                // is selected first because the copy, detail, pay and message items all read
                // SelectedRows[0].
                if (e.Button != MouseButtons.Right || e.RowIndex <= -1)
                    return;
                dgvOrderList.Rows[e.RowIndex].Selected = true;

                // Pay is enabled only when the row's state text equals Resource.WaitOrder, and
                // message viewing only when it equals Resource.WaitTicket. The items are found by
                // their designer names, so renaming them breaks these lookups.
                if (dgvOrderList.SelectedRows[0].Cells["col_state"].Value.ToString() != Resource.WaitOrder)
                {
                    msPnr.Items.Find("tsmiOrderPay", false)[0].Enabled = false;
                }
                else
                {
                    msPnr.Items.Find("tsmiOrderPay", false)[0].Enabled = true;
                }
                if (dgvOrderList.SelectedRows[0].Cells["col_state"].Value.ToString() != Resource.WaitTicket)
                {
                    msPnr.Items.Find("tsmiMsg", false)[0].Enabled = false;
                }
                else
                {
                    msPnr.Items.Find("tsmiMsg", false)[0].Enabled = true;
                }

                // The menu position is the screen mouse point minus the location of the shared
                // Instance.
                msPnr.Show(Control.MousePosition.X - Buyer.Instance.Location.X, Control.MousePosition.Y - Buyer.Instance.Location.Y);
            }
            catch (TELSANOException ex)
            {
                MyMessageBox.Show(ex.Message, Resource.refbUnknow);
            }
            catch (Exception ex)
            {
                MyMessageBox.Show(Resource.saveFaild + ex.ToString(), Resource.hint);
            }
        }

        /// <summary>
        /// Same selection rules as the PNR copy item, but reads the col_orderNo cell.
        /// </summary>
        private void miCopyOrderNo_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvOrderList.SelectedRows[0].Cells["col_orderNo"] != null)
                    Clipboard.SetText(dgvOrderList.SelectedRows[0].Cells["col_orderNo"].Value.ToString());
            }
            catch (TELSANOException ex)
            {
                MyMessageBox.Show(ex.Message, Resource.refbUnknow);
            }
            catch (Exception ex)
            {
                MyMessageBox.Show(Resource.saveFaild + ex.ToString(), Resource.hint);
            }
        }

        /// <summary>
        /// The detail page address uses type "2" when xt is "L" and "4" otherwise.
        /// </summary>
        private void tsmiOrderDetail_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvOrderList.SelectedRows[0].Cells["col_orderNo"] != null)
                {
                    String torderid = dgvOrderList.SelectedRows[0].Cells["col_orderNo"].Value.ToString();
                    FrmWebOrder webform = new FrmWebOrder();
                    if (Cache.lh800BaseSetting.xt == "L")
                    {
                        webform.strTitle = Resource.cbCustomerWantPay;
                        webform.strurl = SupplierTicket.GetOrderDetailUrl("2", torderid);
                    }
                    else
                    {
                        webform.strTitle = Resource.cbJxFxWantPay;
                        webform.strurl = SupplierTicket.GetOrderDetailUrl("4", torderid);
                    }
                    webform.Show();
                }
            }
            catch (TELSANOException ex)
            {
                MyMessageBox.Show(ex.Message, Resource.refbUnknow);
            }
            catch (Exception ex)
            {
                MyMessageBox.Show(Resource.saveFaild + ex.ToString(), Resource.hint);
            }
        }

        /// <summary>
        /// Starts the pay path by storing the row's order number, price and PNR in the shared
        /// fields, then requesting the record. The handlers on the pay cache items read these
        /// fields, so a second pay click before they finish replaces the values.
        /// </summary>
        private void tsmiOrderPay_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvOrderList.SelectedRows[0].Cells["col_orderNo"] != null)
                {
                    torderid4pay = dgvOrderList.SelectedRows[0].Cells["col_orderNo"].Value.ToString();
                    ticketPrice4pay = dgvOrderList.SelectedRows[0].Cells["col_ticketPrice"].Value.ToString();
                    pnr4pay = dgvOrderList.SelectedRows[0].Cells["col_pnr"].Value.ToString();

                    // A DBNull cell turns into an empty string here, so a row with a missing order
                    // number, price or PNR stops with a prompt.
                    if (String.IsNullOrEmpty(torderid4pay) || String.IsNullOrEmpty(ticketPrice4pay) || String.IsNullOrEmpty(pnr4pay))
                    {
                        MyMessageBox.Show("请先单击订单列表，然后再执行本操作");
                        return;
                    }

                    if (String.IsNullOrEmpty(Cache.lh800BaseSetting.BuyerKey))
                    {
                        MyMessageBox.Show(Resource.cbNoBindingPlatform);
                        return;
                    }
                    if (!GarvenexOP.isRight(pnr4pay))
                    {
                        MyMessageBox.Show("请仔细核对PNR编码！[" + pnr4pay + "]");
                        return;
                    }
                    GarvenexOP.GetPNRInfo4PlatformPay(pnr4pay);
                }
            }
            catch (TELSANOException ex)
            {
                MyMessageBox.Show(ex.Message, Resource.refbUnknow);
            }
            catch (Exception ex)
            {
                MyMessageBox.Show(Resource.saveFaild + ex.ToString(), Resource.hint);
            }
        }

        private void tsmiMsg_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvOrderList.SelectedRows[0].Cells["col_orderNo"] != null)
                {
                    String orderNo = dgvOrderList.SelectedRows[0].Cells["col_orderNo"].Value.ToString();
                    if (String.IsNullOrEmpty(orderNo))
                    {
                        MyMessageBox.Show("订单编号为空，无法查看留言信息", Resource.refbUnknow);
                        return;
                    }
                    // Always queries as buyer type "2", whatever value xt holds.
                    string msgInfo = SupplierTicket.GetOrderMsg("2", orderNo);
                    // The reply must be XML whose root has Result and ResultMsg children. Text
                    // that fails to parse, an empty reply included, shows the empty-result
                    // message.
                    System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                    try
                    {
                        doc.LoadXml(msgInfo);
                    }
                    catch
                    {
                        MyMessageBox.Show("查询反馈结果为空", Resource.refbUnknow);
                        return;
                    }
                    System.Xml.XmlNode node = doc.DocumentElement.SelectSingleNode("Result");
                    System.Xml.XmlNode resultMsg = doc.DocumentElement.SelectSingleNode("ResultMsg");
                    if (node == null || resultMsg == null)
                    {
                        MyMessageBox.Show("查询反馈错误，结果为空", Resource.refbUnknow);
                        return;
                    }
                    // Any Result text other than "success" shows the ResultMsg text instead.
                    if (node.InnerText != "success")
                    {
                        MyMessageBox.Show(resultMsg.InnerText, Resource.refbUnknow);
                        return;
                    }
                    node = doc.DocumentElement.SelectSingleNode("DataResult");
                    if (node == null)
                    {
                        MyMessageBox.Show("查询反馈错误，没有可用数据", Resource.refbUnknow);
                        return;
                    }

                    StringBuilder msgSb = new StringBuilder();
                    // Only resultItems children are used. Each must contain createtime,
                    // suppearname, name and msg, or reading InnerText of a missing node throws
                    // into the general catch. Each item becomes an entry of the message, the name
                    // passed through LH800OP.getBname, and the time, three spaces apart, with a
                    // blank line between entries.
                    foreach (System.Xml.XmlNode nd1 in node)
                    {
                        if (nd1.Name == "resultItems")
                        {
                            string createTime = nd1.SelectSingleNode("createtime").InnerText;
                            string suppearname = nd1.SelectSingleNode("suppearname").InnerText;
                            string name = LH800OP.getBname(nd1.SelectSingleNode("name").InnerText.Trim());
                            string msg = nd1.SelectSingleNode("msg").InnerText;
                            msgSb.Append(Environment.NewLine + msg + "   " + name + "   " + createTime);
                            msgSb.Append(Environment.NewLine);
                        }
                    }

                    // Opens FrmMsg with the built text, the order number and "U" (buyer) as its user
                    // type.
                    FrmMsg fm = new FrmMsg();
                    fm.msg = msgSb.ToString();
                    fm.orderNo = orderNo;
                    fm.userType = "U";

                    fm.Show();
                }

            }
            catch (TELSANOException ex)
            {
                MyMessageBox.Show(ex.Message, Resource.refbUnknow);
            }
            catch (Exception ex)
            {
                MyMessageBox.Show(Resource.saveFaild + ex.ToString(), Resource.hint);
            }
        }

        private void btnFxShowOrder_Click(object sender, EventArgs e)
        {
            // Checks BuyerKey. With xt "L" it only shows a permission message, and the form
            // created below is never shown. "P" opens the distribution order list. Any other xt
            // shows the form without an address.
            if (string.IsNullOrEmpty(Cache.lh800BaseSetting.BuyerKey))
            {
                MyMessageBox.Show(Resource.cbNoBindingPlatform);
            }
            else
            {
                FrmWebOrder webform = new FrmWebOrder();
                if (Cache.lh800BaseSetting.xt == "L")
                {
                    MyMessageBox.Show("当前用户：" + Cache.lh800BaseSetting.BuyerName + "无分销订单查询权限");
                }
                else
                {
                    if (Cache.lh800BaseSetting.xt == "P")
                    {
                        webform.strTitle = Resource.cbJxFxWantPay;
                        webform.strurl = SupplierTicket.GetBuyerUrl_fx("getFxBuyingOrder");
                    }
                    webform.Show();
                }
            }
        }

        private void btnfxPayOrder_Click(object sender, EventArgs e)
        {
            // These three payment buttons check SupplierKey rather than BuyerKey. They differ only
            // in the action name passed to GetSupplierUrl_fx, and the "L" branch shows a message
            // instead of a page.
            if (string.IsNullOrEmpty(Cache.lh800BaseSetting.SupplierKey))
            {
                MyMessageBox.Show(Resource.cbNoBindingPlatform);
            }
            else
            {
                FrmWebOrder webform = new FrmWebOrder();
                if (Cache.lh800BaseSetting.xt == "L")
                {
                    MyMessageBox.Show("当前用户：" + Cache.lh800BaseSetting.SupplierName + "无分销订单支付权限");
                }
                else
                {
                    webform.strTitle = "订单支付";
                    webform.strurl = SupplierTicket.GetSupplierUrl_fx("getFxOrderPayment");
                    webform.Show();
                }
            }
        }

        /// <summary>
        /// Change-flight payment page, with the same checks as the order payment button.
        /// </summary>
        private void btnfxPayDate_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Cache.lh800BaseSetting.SupplierKey))
            {
                MyMessageBox.Show(Resource.cbNoBindingPlatform);
            }
            else
            {
                FrmWebOrder webform = new FrmWebOrder();
                if (Cache.lh800BaseSetting.xt == "L")
                {
                    MyMessageBox.Show("当前用户：" + Cache.lh800BaseSetting.SupplierName + "无分销订单支付权限");
                }
                else
                {
                    webform.strTitle = "订单支付";
                    webform.strurl = SupplierTicket.GetSupplierUrl_fx("getFxChangeFlightPayment");
                    webform.Show();
                }
            }
        }

        /// <summary>
        /// Page for action getFxOrderTicket, with the same checks as the order payment button.
        /// </summary>
        private void btnfxOrder_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Cache.lh800BaseSetting.SupplierKey))
            {
                MyMessageBox.Show(Resource.cbNoBindingPlatform);
            }
            else
            {
                FrmWebOrder webform = new FrmWebOrder();
                if (Cache.lh800BaseSetting.xt == "L")
                {
                    MyMessageBox.Show("当前用户：" + Cache.lh800BaseSetting.SupplierName + "无分销订单支付权限");
                }
                else
                {
                    webform.strTitle = "订单支付";
                    webform.strurl = SupplierTicket.GetSupplierUrl_fx("getFxOrderTicket");
                    webform.Show();
                }
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the timer and the context menu created in InitializeComponent, so
            // both are disposed here together with the control.
            if (disposing)
            {
                Cache.rtPNR4Platform.OnChange -= new InfoChangeHandler(rtPNR4Platform_OnChange);
                Cache.PatPNR4Platform.OnChange -= new InfoChangeHandler(PatPNR4Platform_OnChange);
                Cache.rtPNR4PlatformPay.OnChange -= new InfoChangeHandler(rtPNR4PlatformPay_OnChange);
                Cache.PatPNR4PlatformPay.OnChange -= new InfoChangeHandler(PatPNR4PlatformPay_OnChange);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// Builds the layout. The left side holds the PNR and fare boxes and their buttons; the
        /// right side holds the fetch settings and a read-only order grid that selects one full row
        /// at a time. All three status boxes start checked, the count list offers 10 to 100, and
        /// the interval list offers 1 to 10 minutes. The distribution buttons start hidden until
        /// Buyer_Load decides. Menu handlers look up the col_orderNo, col_pnr, col_state and
        /// col_ticketPrice columns by name.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsStyle = new DataGridViewCellStyle();
            this.timerDownOrder = new System.Windows.Forms.Timer(this.components);
            this.splitContainer1 = new SplitContainerEx();
            this.splitContainer2 = new SplitContainer();
            this.rtbPNRInfo = new RichTextBox();
            this.rtxtPatInfo = new RichTextBox();
            this.plComparePrice = new Panel();
            this.btnHandgetPolicy = new Button();
            this.tbPNR = new TextBox();
            this.lbPNR = new Label();
            this.btnRTPNR = new Button();
            this.plPnrInfo = new Panel();
            this.btnfxOrder = new Button();
            this.btnfxPayDate = new Button();
            this.btnfxPayOrder = new Button();
            this.btnFxShowOrder = new Button();
            this.btnBuyerShowReturn = new Button();
            this.btnBuyerShowOrder = new Button();
            this.btnBuyerShowDate = new Button();
            this.groupBox1 = new GroupBox();
            this.dgvOrderList = new DataGridView();
            this.index = new DataGridViewTextBoxColumn();
            this.col_orderNo = new DataGridViewTextBoxColumn();
            this.col_pnr = new DataGridViewTextBoxColumn();
            this.col_state = new DataGridViewTextBoxColumn();
            this.col_pptime = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.col_ticketPrice = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.FlightNum = new DataGridViewTextBoxColumn();
            this.Column5 = new DataGridViewTextBoxColumn();
            this.Column6 = new DataGridViewTextBoxColumn();
            this.Passenger = new DataGridViewTextBoxColumn();
            this.Column7 = new DataGridViewTextBoxColumn();
            this.bigPNR = new DataGridViewTextBoxColumn();
            this.panel2 = new Panel();
            this.panel1 = new Panel();
            this.chkRefuse = new CheckBox();
            this.chkWaitTkt = new CheckBox();
            this.chkWaitPay = new CheckBox();
            this.label2 = new Label();
            this.cbxOrderNum = new ComboBox();
            this.label1 = new Label();
            this.chkAutoDownOrder = new CheckBox();
            this.label5 = new Label();
            this.cbxRefeshTime = new ComboBox();
            this.label4 = new Label();
            this.msPnr = new ContextMenuStrip(this.components);
            this.miCopyPnr = new ToolStripMenuItem();
            this.miCopyOrderNo = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsmiOrderDetail = new ToolStripMenuItem();
            this.tsmiOrderPay = new ToolStripMenuItem();
            this.tsmiMsg = new ToolStripMenuItem();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.plComparePrice.SuspendLayout();
            this.plPnrInfo.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.dgvOrderList)).BeginInit();
            this.panel1.SuspendLayout();
            this.msPnr.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerDownOrder
            // 
            this.timerDownOrder.Tick += new EventHandler(this.timerDownOrder_Tick);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = BorderStyle.Fixed3D;
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel1MinSize = 0;
            this.splitContainer1.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel2.Controls.Add(this.panel2);
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Panel2MinSize = 0;
            this.splitContainer1.Size = new Size(950, 560);
            this.splitContainer1.SplitterDistance = 499;
            this.splitContainer1.SplitterWidth = 9;
            this.splitContainer1.TabIndex = 1;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.Location = new Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.rtbPNRInfo);
            this.splitContainer2.Panel1.Controls.Add(this.rtxtPatInfo);
            this.splitContainer2.Panel1.Controls.Add(this.plComparePrice);
            this.splitContainer2.Panel2.Controls.Add(this.plPnrInfo);
            this.splitContainer2.Size = new Size(495, 556);
            this.splitContainer2.SplitterDistance = 459;
            this.splitContainer2.TabIndex = 0;
            // 
            // rtbPNRInfo
            // 
            this.rtbPNRInfo.BackColor = SystemColors.InfoText;
            this.rtbPNRInfo.Dock = DockStyle.Fill;
            this.rtbPNRInfo.ForeColor = Color.Lime;
            this.rtbPNRInfo.Location = new Point(0, 30);
            this.rtbPNRInfo.Name = "rtbPNRInfo";
            this.rtbPNRInfo.ScrollBars = RichTextBoxScrollBars.ForcedVertical;
            this.rtbPNRInfo.Size = new Size(495, 260);
            this.rtbPNRInfo.TabIndex = 7;
            this.rtbPNRInfo.Text = "此处为PNR信息";
            this.rtbPNRInfo.Click += new EventHandler(this.rtbPNRInfo_Click);
            // 
            // rtxtPatInfo
            // 
            this.rtxtPatInfo.BackColor = SystemColors.InfoText;
            this.rtxtPatInfo.Dock = DockStyle.Bottom;
            this.rtxtPatInfo.ForeColor = Color.Lime;
            this.rtxtPatInfo.Location = new Point(0, 290);
            this.rtxtPatInfo.Name = "rtxtPatInfo";
            this.rtxtPatInfo.ScrollBars = RichTextBoxScrollBars.ForcedVertical;
            this.rtxtPatInfo.Size = new Size(495, 169);
            this.rtxtPatInfo.TabIndex = 8;
            this.rtxtPatInfo.Text = "此处为价格政策";
            this.rtxtPatInfo.Click += new EventHandler(this.rtxtPatInfo_Click);
            // 
            // plComparePrice
            // 
            this.plComparePrice.Controls.Add(this.btnHandgetPolicy);
            this.plComparePrice.Controls.Add(this.tbPNR);
            this.plComparePrice.Controls.Add(this.lbPNR);
            this.plComparePrice.Controls.Add(this.btnRTPNR);
            this.plComparePrice.Dock = DockStyle.Top;
            this.plComparePrice.Location = new Point(0, 0);
            this.plComparePrice.Name = "plComparePrice";
            this.plComparePrice.Size = new Size(495, 30);
            this.plComparePrice.TabIndex = 30;
            // 
            // btnHandgetPolicy
            // 
            this.btnHandgetPolicy.FlatStyle = FlatStyle.Popup;
            this.btnHandgetPolicy.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btnHandgetPolicy.ForeColor = SystemColors.ControlText;
            this.btnHandgetPolicy.Location = new Point(275, 2);
            this.btnHandgetPolicy.Name = "btnHandgetPolicy";
            this.btnHandgetPolicy.Size = new Size(108, 25);
            this.btnHandgetPolicy.TabIndex = 74;
            this.btnHandgetPolicy.Text = "手动取政策";
            this.btnHandgetPolicy.UseVisualStyleBackColor = true;
            this.btnHandgetPolicy.Click += new EventHandler(this.btnHandgetPolicy_Click);
            // 
            // tbPNR
            // 
            this.tbPNR.Location = new Point(42, 4);
            this.tbPNR.Name = "tbPNR";
            this.tbPNR.Size = new Size(84, 21);
            this.tbPNR.TabIndex = 4;
            // 
            // lbPNR
            // 
            this.lbPNR.AutoSize = true;
            this.lbPNR.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lbPNR.Location = new Point(6, 8);
            this.lbPNR.Name = "lbPNR";
            this.lbPNR.Size = new Size(39, 12);
            this.lbPNR.TabIndex = 73;
            this.lbPNR.Text = "PNR:";
            // 
            // btnRTPNR
            // 
            this.btnRTPNR.FlatStyle = FlatStyle.Popup;
            this.btnRTPNR.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btnRTPNR.ForeColor = SystemColors.ControlText;
            this.btnRTPNR.Location = new Point(132, 2);
            this.btnRTPNR.Name = "btnRTPNR";
            this.btnRTPNR.Size = new Size(108, 25);
            this.btnRTPNR.TabIndex = 5;
            this.btnRTPNR.Text = "提取PNR";
            this.btnRTPNR.UseVisualStyleBackColor = true;
            this.btnRTPNR.Click += new EventHandler(this.btnRTPNR_Click);
            // 
            // plPnrInfo
            // 
            this.plPnrInfo.Controls.Add(this.btnfxOrder);
            this.plPnrInfo.Controls.Add(this.btnfxPayDate);
            this.plPnrInfo.Controls.Add(this.btnfxPayOrder);
            this.plPnrInfo.Controls.Add(this.btnFxShowOrder);
            this.plPnrInfo.Controls.Add(this.btnBuyerShowReturn);
            this.plPnrInfo.Controls.Add(this.btnBuyerShowOrder);
            this.plPnrInfo.Controls.Add(this.btnBuyerShowDate);
            this.plPnrInfo.Dock = DockStyle.Fill;
            this.plPnrInfo.Location = new Point(0, 0);
            this.plPnrInfo.Name = "plPnrInfo";
            this.plPnrInfo.Size = new Size(495, 93);
            this.plPnrInfo.TabIndex = 79;
            // 
            // btnfxOrder
            // 
            this.btnfxOrder.Location = new Point(324, 39);
            this.btnfxOrder.Name = "btnfxOrder";
            this.btnfxOrder.Size = new Size(75, 23);
            this.btnfxOrder.TabIndex = 10;
            this.btnfxOrder.Text = "退票支付";
            this.btnfxOrder.UseVisualStyleBackColor = true;
            this.btnfxOrder.Visible = false;
            this.btnfxOrder.Click += new EventHandler(this.btnfxOrder_Click);
            // 
            // btnfxPayDate
            // 
            this.btnfxPayDate.Location = new Point(126, 39);
            this.btnfxPayDate.Name = "btnfxPayDate";
            this.btnfxPayDate.Size = new Size(171, 23);
            this.btnfxPayDate.TabIndex = 9;
            this.btnfxPayDate.Text = "改期支付";
            this.btnfxPayDate.UseVisualStyleBackColor = true;
            this.btnfxPayDate.Visible = false;
            this.btnfxPayDate.Click += new EventHandler(this.btnfxPayDate_Click);
            // 
            // btnfxPayOrder
            // 
            this.btnfxPayOrder.Location = new Point(27, 39);
            this.btnfxPayOrder.Name = "btnfxPayOrder";
            this.btnfxPayOrder.Size = new Size(75, 23);
            this.btnfxPayOrder.TabIndex = 8;
            this.btnfxPayOrder.Text = "订单支付";
            this.btnfxPayOrder.UseVisualStyleBackColor = true;
            this.btnfxPayOrder.Visible = false;
            this.btnfxPayOrder.Click += new EventHandler(this.btnfxPayOrder_Click);
            // 
            // btnFxShowOrder
            // 
            this.btnFxShowOrder.Location = new Point(324, 3);
            this.btnFxShowOrder.Name = "btnFxShowOrder";
            this.btnFxShowOrder.Size = new Size(75, 23);
            this.btnFxShowOrder.TabIndex = 5;
            this.btnFxShowOrder.Text = "分销订单";
            this.btnFxShowOrder.UseVisualStyleBackColor = true;
            this.btnFxShowOrder.Visible = false;
            this.btnFxShowOrder.Click += new EventHandler(this.btnFxShowOrder_Click);
            // 
            // btnBuyerShowReturn
            // 
            this.btnBuyerShowReturn.Location = new Point(126, 3);
            this.btnBuyerShowReturn.Name = "btnBuyerShowReturn";
            this.btnBuyerShowReturn.Size = new Size(75, 23);
            this.btnBuyerShowReturn.TabIndex = 3;
            this.btnBuyerShowReturn.Text = "待购退票";
            this.btnBuyerShowReturn.UseVisualStyleBackColor = true;
            this.btnBuyerShowReturn.Click += new EventHandler(this.btnBuyerShowReturn_Click);
            // 
            // btnBuyerShowOrder
            // 
            this.btnBuyerShowOrder.Location = new Point(27, 3);
            this.btnBuyerShowOrder.Name = "btnBuyerShowOrder";
            this.btnBuyerShowOrder.Size = new Size(75, 23);
            this.btnBuyerShowOrder.TabIndex = 1;
            this.btnBuyerShowOrder.Text = "待购订单";
            this.btnBuyerShowOrder.UseVisualStyleBackColor = true;
            this.btnBuyerShowOrder.Click += new EventHandler(this.btnBuyerShowOrder_Click);
            // 
            // btnBuyerShowDate
            // 
            this.btnBuyerShowDate.Location = new Point(222, 3);
            this.btnBuyerShowDate.Name = "btnBuyerShowDate";
            this.btnBuyerShowDate.Size = new Size(75, 23);
            this.btnBuyerShowDate.TabIndex = 4;
            this.btnBuyerShowDate.Text = "待购改期";
            this.btnBuyerShowDate.UseVisualStyleBackColor = true;
            this.btnBuyerShowDate.Click += new EventHandler(this.btnBuyerShowDate_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgvOrderList);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new Point(0, 73);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(438, 429);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "订单列表";
            // 
            // dgvOrderList
            // 
            this.dgvOrderList.AllowUserToAddRows = false;
            this.dgvOrderList.AllowUserToDeleteRows = false;
            this.dgvOrderList.AllowUserToResizeRows = false;
            alternatingStyle.BackColor = Color.FromArgb(230, 230, 230);
            this.dgvOrderList.AlternatingRowsDefaultCellStyle = alternatingStyle;
            this.dgvOrderList.BackgroundColor = Color.White;
            this.dgvOrderList.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            this.dgvOrderList.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.dgvOrderList.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgvOrderList.ColumnHeadersHeight = 20;
            this.dgvOrderList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvOrderList.Columns.AddRange(new DataGridViewColumn[] {
            this.index,
            this.col_orderNo,
            this.col_pnr,
            this.col_state,
            this.col_pptime,
            this.Column4,
            this.col_ticketPrice,
            this.Column2,
            this.FlightNum,
            this.Column5,
            this.Column6,
            this.Passenger,
            this.Column7,
            this.bigPNR});
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = SystemColors.Window;
            cellStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            cellStyle.ForeColor = SystemColors.ControlText;
            cellStyle.SelectionBackColor = SystemColors.Highlight;
            cellStyle.SelectionForeColor = SystemColors.HighlightText;
            cellStyle.WrapMode = DataGridViewTriState.False;
            this.dgvOrderList.DefaultCellStyle = cellStyle;
            this.dgvOrderList.Dock = DockStyle.Fill;
            this.dgvOrderList.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dgvOrderList.Location = new Point(3, 17);
            this.dgvOrderList.MultiSelect = false;
            this.dgvOrderList.Name = "dgvOrderList";
            this.dgvOrderList.ReadOnly = true;
            this.dgvOrderList.RowHeadersVisible = false;
            this.dgvOrderList.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            rowsStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowsStyle.WrapMode = DataGridViewTriState.True;
            this.dgvOrderList.RowsDefaultCellStyle = rowsStyle;
            this.dgvOrderList.RowTemplate.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dgvOrderList.RowTemplate.DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            this.dgvOrderList.RowTemplate.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.dgvOrderList.RowTemplate.Height = 23;
            this.dgvOrderList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrderList.Size = new Size(432, 409);
            this.dgvOrderList.TabIndex = 12;
            this.dgvOrderList.TabStop = false;
            this.dgvOrderList.CellMouseDown += new DataGridViewCellMouseEventHandler(this.dgvOrderList_CellMouseDown);
            // 
            // index
            // 
            this.index.HeaderText = "";
            this.index.Name = "index";
            this.index.ReadOnly = true;
            this.index.Width = 30;
            // 
            // col_orderNo
            // 
            this.col_orderNo.DataPropertyName = "orderNo";
            this.col_orderNo.HeaderText = "订单号";
            this.col_orderNo.Name = "col_orderNo";
            this.col_orderNo.ReadOnly = true;
            // 
            // col_pnr
            // 
            this.col_pnr.DataPropertyName = "pnr";
            this.col_pnr.HeaderText = "PNR";
            this.col_pnr.Name = "col_pnr";
            this.col_pnr.ReadOnly = true;
            this.col_pnr.Width = 65;
            // 
            // col_state
            // 
            this.col_state.DataPropertyName = "state";
            this.col_state.HeaderText = "状态";
            this.col_state.Name = "col_state";
            this.col_state.ReadOnly = true;
            // 
            // col_pptime
            // 
            this.col_pptime.DataPropertyName = "pptime";
            this.col_pptime.HeaderText = "下单时间";
            this.col_pptime.Name = "col_pptime";
            this.col_pptime.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "orderPrice";
            this.Column4.HeaderText = "订单金额";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // col_ticketPrice
            // 
            this.col_ticketPrice.DataPropertyName = "ticketPrice";
            this.col_ticketPrice.HeaderText = "票价";
            this.col_ticketPrice.Name = "col_ticketPrice";
            this.col_ticketPrice.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "airline";
            this.Column2.HeaderText = "航空公司";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // FlightNum
            // 
            this.FlightNum.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.FlightNum.DataPropertyName = "flightNo";
            this.FlightNum.HeaderText = "航班号";
            this.FlightNum.MinimumWidth = 85;
            this.FlightNum.Name = "FlightNum";
            this.FlightNum.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.DataPropertyName = "departureTime";
            this.Column5.HeaderText = "起飞时间";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // Column6
            // 
            this.Column6.DataPropertyName = "cabin";
            this.Column6.HeaderText = "舱位";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // Passenger
            // 
            this.Passenger.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Passenger.DataPropertyName = "passenger";
            this.Passenger.HeaderText = "乘客";
            this.Passenger.MinimumWidth = 60;
            this.Passenger.Name = "Passenger";
            this.Passenger.ReadOnly = true;
            // 
            // Column7
            // 
            this.Column7.DataPropertyName = "voyage";
            this.Column7.HeaderText = "航程";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            // 
            // bigPNR
            // 
            this.bigPNR.DataPropertyName = "bigPNR";
            this.bigPNR.HeaderText = "大编码";
            this.bigPNR.Name = "bigPNR";
            this.bigPNR.ReadOnly = true;
            this.bigPNR.Width = 65;
            // 
            // panel2
            // 
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 502);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(438, 54);
            this.panel2.TabIndex = 13;
            // 
            // panel1
            // 
            this.panel1.BackColor = SystemColors.Control;
            this.panel1.Controls.Add(this.chkRefuse);
            this.panel1.Controls.Add(this.chkWaitTkt);
            this.panel1.Controls.Add(this.chkWaitPay);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.cbxOrderNum);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.chkAutoDownOrder);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.cbxRefeshTime);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(438, 73);
            this.panel1.TabIndex = 13;
            // 
            // chkRefuse
            // 
            this.chkRefuse.AutoSize = true;
            this.chkRefuse.Checked = true;
            this.chkRefuse.CheckState = CheckState.Checked;
            this.chkRefuse.Location = new Point(263, 45);
            this.chkRefuse.Name = "chkRefuse";
            this.chkRefuse.Size = new Size(72, 16);
            this.chkRefuse.TabIndex = 68;
            this.chkRefuse.Text = "拒绝出票";
            this.chkRefuse.UseVisualStyleBackColor = true;
            // 
            // chkWaitTkt
            // 
            this.chkWaitTkt.AutoSize = true;
            this.chkWaitTkt.Checked = true;
            this.chkWaitTkt.CheckState = CheckState.Checked;
            this.chkWaitTkt.Location = new Point(185, 45);
            this.chkWaitTkt.Name = "chkWaitTkt";
            this.chkWaitTkt.Size = new Size(72, 16);
            this.chkWaitTkt.TabIndex = 67;
            this.chkWaitTkt.Text = "等待出票";
            this.chkWaitTkt.UseVisualStyleBackColor = true;
            // 
            // chkWaitPay
            // 
            this.chkWaitPay.AutoSize = true;
            this.chkWaitPay.Checked = true;
            this.chkWaitPay.CheckState = CheckState.Checked;
            this.chkWaitPay.Location = new Point(107, 45);
            this.chkWaitPay.Name = "chkWaitPay";
            this.chkWaitPay.Size = new Size(72, 16);
            this.chkWaitPay.TabIndex = 66;
            this.chkWaitPay.Text = Resource.WaitOrder;
            this.chkWaitPay.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 46);
            this.label2.Name = "label2";
            this.label2.Size = new Size(89, 12);
            this.label2.TabIndex = 65;
            this.label2.Text = "订单状态选择：";
            // 
            // cbxOrderNum
            // 
            this.cbxOrderNum.FormattingEnabled = true;
            this.cbxOrderNum.Items.AddRange(new object[] {
            "10",
            "20",
            "30",
            "50",
            "100"});
            this.cbxOrderNum.Location = new Point(363, 12);
            this.cbxOrderNum.Name = "cbxOrderNum";
            this.cbxOrderNum.Size = new Size(64, 20);
            this.cbxOrderNum.TabIndex = 64;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(304, 16);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 12);
            this.label1.TabIndex = 63;
            this.label1.Text = "拉单数：";
            // 
            // chkAutoDownOrder
            // 
            this.chkAutoDownOrder.AutoSize = true;
            this.chkAutoDownOrder.Location = new Point(12, 15);
            this.chkAutoDownOrder.Name = "chkAutoDownOrder";
            this.chkAutoDownOrder.Size = new Size(96, 16);
            this.chkAutoDownOrder.TabIndex = 62;
            this.chkAutoDownOrder.Text = "自动拉取订单";
            this.chkAutoDownOrder.UseVisualStyleBackColor = true;
            this.chkAutoDownOrder.Click += new EventHandler(this.chkAutoDownOrder_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = Color.Red;
            this.label5.Location = new Point(259, 16);
            this.label5.Name = "label5";
            this.label5.Size = new Size(29, 12);
            this.label5.TabIndex = 60;
            this.label5.Text = "分钟";
            // 
            // cbxRefeshTime
            // 
            this.cbxRefeshTime.FormattingEnabled = true;
            this.cbxRefeshTime.Items.AddRange(new object[] {
            "1",
            "3",
            "5",
            "10"});
            this.cbxRefeshTime.Location = new Point(189, 12);
            this.cbxRefeshTime.Name = "cbxRefeshTime";
            this.cbxRefeshTime.Size = new Size(64, 20);
            this.cbxRefeshTime.TabIndex = 59;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(125, 16);
            this.label4.Name = "label4";
            this.label4.Size = new Size(65, 12);
            this.label4.TabIndex = 58;
            this.label4.Text = "刷新间隔：";
            // 
            // msPnr
            // 
            this.msPnr.Items.AddRange(new ToolStripItem[] {
            this.miCopyPnr,
            this.miCopyOrderNo,
            this.toolStripSeparator1,
            this.tsmiOrderDetail,
            this.tsmiOrderPay,
            this.tsmiMsg});
            this.msPnr.Name = "msPnr";
            this.msPnr.Size = new Size(135, 120);
            // 
            // miCopyPnr
            // 
            this.miCopyPnr.Name = "miCopyPnr";
            this.miCopyPnr.Size = new Size(134, 22);
            this.miCopyPnr.Text = "复制PNR";
            this.miCopyPnr.Click += new EventHandler(this.miCopyPnr_Click);
            // 
            // miCopyOrderNo
            // 
            this.miCopyOrderNo.Name = "miCopyOrderNo";
            this.miCopyOrderNo.Size = new Size(134, 22);
            this.miCopyOrderNo.Text = "复制订单号";
            this.miCopyOrderNo.Click += new EventHandler(this.miCopyOrderNo_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(131, 6);
            // 
            // tsmiOrderDetail
            // 
            this.tsmiOrderDetail.Name = "tsmiOrderDetail";
            this.tsmiOrderDetail.Size = new Size(134, 22);
            this.tsmiOrderDetail.Text = "订单详情";
            this.tsmiOrderDetail.Click += new EventHandler(this.tsmiOrderDetail_Click);
            // 
            // tsmiOrderPay
            // 
            this.tsmiOrderPay.Name = "tsmiOrderPay";
            this.tsmiOrderPay.Size = new Size(134, 22);
            this.tsmiOrderPay.Text = "订单支付";
            this.tsmiOrderPay.Click += new EventHandler(this.tsmiOrderPay_Click);
            // 
            // tsmiMsg
            // 
            this.tsmiMsg.Name = "tsmiMsg";
            this.tsmiMsg.Size = new Size(134, 22);
            this.tsmiMsg.Text = "查看留言";
            this.tsmiMsg.Click += new EventHandler(this.tsmiMsg_Click);
            // 
            // Buyer
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "Buyer";
            this.Size = new Size(950, 560);
            this.Load += new EventHandler(this.Buyer_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.plComparePrice.ResumeLayout(false);
            this.plComparePrice.PerformLayout();
            this.plPnrInfo.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvOrderList)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.msPnr.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private IContainer components = null;
        /// <summary>
        /// Interval and Enabled are set only in chkAutoDownOrder_Click; every Tick calls runTask.
        /// </summary>
        private System.Windows.Forms.Timer timerDownOrder;
        private SplitContainer splitContainer2;
        private DataGridView dgvOrderList;
        private Panel panel1;
        private CheckBox chkAutoDownOrder;
        private Label label5;
        private ComboBox cbxRefeshTime;
        private Label label4;
        private Panel plPnrInfo;
        private RichTextBox rtxtPatInfo;
        private RichTextBox rtbPNRInfo;
        private Panel plComparePrice;
        private Button btnHandgetPolicy;
        /// <summary>
        /// Public, like btnRTPNR below, so other code can fill the code box and reach the lookup
        /// button.
        /// </summary>
        public TextBox tbPNR;
        private Label lbPNR;
        public Button btnRTPNR;
        private Button btnBuyerShowReturn;
        private Button btnBuyerShowOrder;
        private Button btnBuyerShowDate;
        private ComboBox cbxOrderNum;
        private Label label1;
        private GroupBox groupBox1;
        private Panel panel2;
        /// <summary>
        /// Context menu shown from dgvOrderList_CellMouseDown; its pay and message items are
        /// enabled according to the clicked row's state.
        /// </summary>
        private ContextMenuStrip msPnr;
        private ToolStripMenuItem miCopyPnr;
        private ToolStripMenuItem miCopyOrderNo;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tsmiOrderDetail;
        private Label label2;
        private CheckBox chkWaitTkt;
        private CheckBox chkWaitPay;
        private ToolStripMenuItem tsmiOrderPay;
        private CheckBox chkRefuse;
        private ToolStripMenuItem tsmiMsg;
        private SplitContainerEx splitContainer1;
        private DataGridViewTextBoxColumn index;
        private DataGridViewTextBoxColumn col_orderNo;
        private DataGridViewTextBoxColumn col_pnr;
        private DataGridViewTextBoxColumn col_state;
        private DataGridViewTextBoxColumn col_pptime;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn col_ticketPrice;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn FlightNum;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Passenger;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn bigPNR;
        private Button btnFxShowOrder;
        private Button btnfxOrder;
        private Button btnfxPayDate;
        private Button btnfxPayOrder;
    }
}
