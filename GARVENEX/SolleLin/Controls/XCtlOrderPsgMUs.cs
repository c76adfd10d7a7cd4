/*
 * Collects the passengers and the contact for one order on a single screen. Nine fixed passenger
 * rows in panelPSG start hidden except the first and are revealed one at a time, either by the add
 * button or by ticking a saved traveller, which copies that traveller's details into a row.
 * Revealing a row raises the shared b2cmuorderPsgNum event, whose handler recounts adult and child
 * rows and asks xCtlOrderFlightMU1 to reload its price. btnOK_Click validates the rows and the
 * contact, builds the passenger and contact JSON by string concatenation, and commits through
 * InfoCache.Cache.mu. On success it saves travellers and the contact through CustInfoBLL and, once
 * the user confirms, hands a PaymentIn to ticketProcess.payinthread on a background thread. The
 * caller must set oi before the control loads, because loadinfo reads it on Load and btnOK_Click
 * reads its sessionId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Carrier.Base;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using Carrier.Base.Model;
using Newtonsoft.Json;
using GARVENEX.CommonFunction;
using GARVENEX.CommonObject;
using GARVENEX.CommonFunction;

namespace GARVENEX.SolleLin.Controls
{
    public class XCtlOrderPsgMUs : UserControl
    {

        #region 变量
        /// <summary>
        /// Order input set by the caller: loadinfo reads routingInfo, contactInfo and
        /// airPaxInfoList from it, and btnOK_Click reads sessionId through this.oi because a local
        /// string of the same name shadows it there.
        /// </summary>
        public OrderPreIn_Price_MU oi = null;
        /// <summary>
        /// Saved travellers keyed by paxName, filled by loadinfo and looked up by add2 using a
        /// checkbox's text, so a checkbox's Text must equal its key exactly.
        /// </summary>
        public Dictionary<string, airPaxInfo_MU> dic = new Dictionary<string, airPaxInfo_MU>(); 

        #endregion

        #region 构造函数
        public XCtlOrderPsgMUs()
        {
            InitializeComponent();
            // The event is also raised by add1 and add2 after a row is revealed, so each new row
            // triggers a price recount.
            InfoCache.Cache.b2cmuorderPsgNum.OnChange += new InfoChangeHandler(b2cmuorderPsgNum_OnChange);
        }

        private void b2cmuorderPsgNum_OnChange(GARVENEX.CommonObject.CommonItem item)
        {
            // The event can arrive on a non-UI thread, and the handler reads and writes controls,
            // so it re-enters itself on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new InfoChangeHandler(b2cmuorderPsgNum_OnChange), new object[] { item });
            }
            else
            {
                try
                {
                    int adt = 0;
                    int chd = 0;
                    // Only visible rows count, and any row without the adult button checked counts
                    // as a child; for example three visible rows with one set to child give adt =
                    // 2 and chd = 1.
                    foreach (Control c in panelPSG.Controls)
                    {
                        if (c is XCtlOrderPsgMU)
                        {
                            if (((XCtlOrderPsgMU)c).Visible)
                            {
                                if (((XCtlOrderPsgMU)c).rbtnADT.Checked)
                                {
                                    adt++;
                                }
                                else
                                {
                                    chd++;
                                }
                            }
                        }
                    }
                    xCtlOrderFlightMU1.AdtNum = adt;
                    xCtlOrderFlightMU1.ChdNum = chd;
                    // Both counts must be assigned before LoadPrice, which is expected to read
                    // them; any exception is swallowed and leaves the previous price showing.
                    xCtlOrderFlightMU1.LoadPrice();
                }
                catch
                {
                }
            }           
        }

        #endregion

        #region 加载
        private void XCtlOrderPsgMUs_Load(object sender, EventArgs e)
        {
            loadinfo();
        }

        /// <summary>
        /// Public so the caller can fill the screen, but a second call re-adds the same names to
        /// dic, where Add throws and the catch ends the method.
        /// </summary>
        public void loadinfo()
        {
            try
            {
                if (oi != null)
                {
                    xCtlOrderFlightMU1.routingInfo = oi.routingInfo;
                    txtContactName.Text = oi.contactInfo.contactName;
                    txtContactMobile.Text = oi.contactInfo.contactMobile;
                    txtContactEmail.Text = oi.contactInfo.contactEmail;

                    if (oi.airPaxInfoList.Count > 0)
                    {
                        // The i < 10 bound matches the ten checkboxes ckbp0 to ckbp9, so
                        // travellers past the tenth are never offered.
                        for (int i = 0; i < oi.airPaxInfoList.Count&&i<10; i++)
                        {
                            foreach (Control c in panelCLK.Controls)
                            {
                                // Checkboxes are matched by their Name, so renaming one in the
                                // designer silently drops that traveller.
                                if (c is CheckBox && c.Name == "ckbp" + i.ToString())
                                {
                                    CheckBox ckb = c as CheckBox;
                                    ckb.Text = oi.airPaxInfoList[i].paxName;
                                    ckb.Visible = true;
                                    // Two travellers with the same paxName make Add throw; the
                                    // catch then ends the method, so that checkbox stays visible
                                    // but later travellers are not shown.
                                    dic.Add(oi.airPaxInfoList[i].paxName, oi.airPaxInfoList[i]);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        private void btnAddPsg_Click(object sender, EventArgs e)
        {
            add1();
        }

        /// <summary>
        /// Reveals the first hidden row in panelPSG.Controls order and grows the panel by one row
        /// height of 50; when all nine rows are visible it does nothing.
        /// </summary>
        private void add1()
        {
            try
            {
                foreach (Control c in panelPSG.Controls)
                {
                    if (c is XCtlOrderPsgMU)
                    {
                        if (!((XCtlOrderPsgMU)c).Visible)
                        {
                            ((XCtlOrderPsgMU)c).Visible = true;
                            panelPSG.Height += 50;
                            // Publishes "120" through b2cmuorderheight, then raises both change
                            // events; the second one triggers the adult and child recount above.
                            InfoCache.Cache.b2cmuorderheight.Info = "120";
                            InfoCache.Cache.b2cmuorderheight.Change();
                            InfoCache.Cache.b2cmuorderPsgNum.Change();
                            return;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shared by all ten checkboxes; only a tick acts, so clearing a box leaves the passenger
        /// row as it is, and ticking it again adds the traveller a second time.
        /// </summary>
        private void ckbp0_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
            {
                string name = ((CheckBox)sender).Text;
                add2(name);
            }
        }

        /// <summary>
        /// Prefers reuse: the first visible row with an empty name is filled. Only if none exists
        /// is a hidden row revealed and filled. If nine rows are visible and named, nothing
        /// happens. A name missing from dic throws KeyNotFoundException, which the catch swallows.
        /// </summary>
        private void add2(string name)
        {
            try
            {
                foreach (Control c in panelPSG.Controls)
                {
                    if (c is XCtlOrderPsgMU)
                    {
                        if (((XCtlOrderPsgMU)c).Visible)
                        {
                            if (((XCtlOrderPsgMU)c).txtName.Text == "")
                            {
                                ((XCtlOrderPsgMU)c).txtName.Text = dic[name].paxName;
                                ((XCtlOrderPsgMU)c).txtMobile.Text = dic[name].mobile;
                                ((XCtlOrderPsgMU)c).txtIDNo.Text = dic[name].idNo;
                                ((XCtlOrderPsgMU)c).txtCardNo.Text = dic[name].ffpNo;
                                // Filling an already visible row leaves the passenger count
                                // unchanged, so no change event is raised here.
                                return;
                            }
                        }
                    }
                }
                foreach (Control c in panelPSG.Controls)
                {
                    if (c is XCtlOrderPsgMU)
                    {
                        if (!((XCtlOrderPsgMU)c).Visible)
                        {
                            ((XCtlOrderPsgMU)c).Visible = true;
                            panelPSG.Height += 50;
                            ((XCtlOrderPsgMU)c).txtName.Text = dic[name].paxName;
                            ((XCtlOrderPsgMU)c).txtMobile.Text = dic[name].mobile;
                            ((XCtlOrderPsgMU)c).txtIDNo.Text = dic[name].idNo;
                            ((XCtlOrderPsgMU)c).txtCardNo.Text = dic[name].ffpNo;
                            InfoCache.Cache.b2cmuorderheight.Info = "120";
                            InfoCache.Cache.b2cmuorderheight.Change();
                            InfoCache.Cache.b2cmuorderPsgNum.Change();
                            return;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Validates every visible row, builds two parallel outputs per row (a JSON object for the
        /// order and a Passenger for the traveller store), checks the contact, then commits
        /// synchronously on the UI thread.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            StringBuilder jsonAirPsg = new StringBuilder();
            jsonAirPsg.Append("{\"psgs\":[");
            StringBuilder jsonAshx = new StringBuilder();
            List<Passenger> psglist = new List<Passenger>();

            foreach (Control c in panelPSG.Controls)
            {
                if (c is XCtlOrderPsgMU)
                {
                    XCtlOrderPsgMU psg = c as XCtlOrderPsgMU;
                    if (psg.Visible)
                    {
                        // One incomplete visible row aborts the whole submit; the card number
                        // field is optional.
                        if (psg.txtName.Text.Trim() == "" || psg.txtMobile.Text.Trim() == "" || psg.txtIDNo.Text.Trim() == "")
                        {
                            MessageBox.Show("请填写乘机人的信息。");
                            return;
                        }
                        // The child radio button maps to "C05"; everything else is sent as "ADT".
                        string pt = "ADT";
                        if (psg.rbtnCHD.Checked)
                        {
                            pt = "C05";
                        }
                        // TaiwanCompatriotTravelCard and StudentCard are sent with the same code
                        // as IDCard, and a value not listed leaves cardtype empty.
                        string cardtype = "";
                        if ((CertificateType)psg.cbCertificateType.SelectedItem == CertificateType.IDCard)
                        {
                            cardtype = "NI";
                        }
                        else if ((CertificateType)psg.cbCertificateType.SelectedItem == CertificateType.Passport)
                        {
                            cardtype = "PP";
                        }
                        else if ((CertificateType)psg.cbCertificateType.SelectedItem == CertificateType.HomeVisitPermit)
                        {
                            cardtype = "HX";
                        }
                        else if ((CertificateType)psg.cbCertificateType.SelectedItem == CertificateType.MilitaryOfficerCard)
                        {
                            cardtype = "JQ";
                        }
                        else if ((CertificateType)psg.cbCertificateType.SelectedItem == CertificateType.Other)
                        {
                            cardtype = "QT";
                        }
                        else if ((CertificateType)psg.cbCertificateType.SelectedItem == CertificateType.TaiwanCompatriotTravelCard)
                        {
                            cardtype = "NI";
                        }
                        else if ((CertificateType)psg.cbCertificateType.SelectedItem == CertificateType.StudentCard)
                        {
                            cardtype = "NI";
                        }


                        // Each row becomes one object ending in a comma; the trailing comma is
                        // trimmed when the array is closed.
                        jsonAshx.Append("{\"qj\":\"" + pt + "\",");
                        jsonAshx.Append("\"name\":\"" + psg.txtName.Text.Trim() + "\",");
                        jsonAshx.Append("\"cardnum\":\"" + psg.txtIDNo.Text.Trim() + "\",");
                        jsonAshx.Append("\"mobile\":\"" + psg.txtMobile.Text.Trim() + "\",");
                        jsonAshx.Append("\"cardno\":\"" + psg.txtCardNo.Text.Trim() + "\",");
                        jsonAshx.Append("\"cardtype\":\"" + cardtype + "\"},");

                        #region 获取常旅客信息
                        // CertificateType is always IDCard here, whatever the combo box shows, so
                        // the birth-date and gender block below runs for every passenger.
                        Passenger psgInfo = new Passenger
                        {
                            FamilyName = psg.txtName.Text.Trim(),
                            GivenName = string.Empty,

                            PaxType = psg.rbtnADT.Checked ? PaxType.ADT : PaxType.CHD,
                            CertificateType = CertificateType.IDCard,
                            CertificateNo = psg.txtIDNo.Text.Trim(),
                        };
                        if (psgInfo.CertificateType == CertificateType.IDCard)
                        {
                            // An 18-character number is read at characters 6 to 13 as yyyyMMdd,
                            // and a 15-character number at characters 6 to 11 as yyMMdd. If
                            // characters 6 to 13 are 19900215, Born becomes 15 February 1990.
                            // Other lengths leave Born unset, and a non-date throws
                            // FormatException out of the handler before anything is sent.
                            if (psgInfo.CertificateNo.Length == 18)
                            {
                                psgInfo.Born = DateTime.ParseExact(psgInfo.CertificateNo.Substring(6, 8), "yyyyMMdd", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                            }
                            else if (psgInfo.CertificateNo.Length == 15)
                            {
                                psgInfo.Born = DateTime.ParseExact(psgInfo.CertificateNo.Substring(6, 6), "yyMMdd", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                            }

                            // A failed gender lookup is ignored and PaxGender keeps its default.
                            try
                            {
                                psgInfo.PaxGender = Carrier.Base.Helper.GetSexFromIdCard(psgInfo.CertificateNo);
                            }
                            catch (Exception ex)
                            {
                            }
                        }

                        psgInfo.Mobile = psg.txtMobile.Text.Trim();
                        psgInfo.Email = string.Empty;
                        psgInfo.MembershipNO = psg.txtCardNo.Text.Trim();

                        psgInfo.CertIssuePlace = "中国";
                        psgInfo.Country = "中国";
                        // The expiry date is set one year from the moment of submission.
                        psgInfo.CertExpiryDate = DateTime.Now.AddYears(1);
                        psglist.Add(psgInfo);
                        #endregion
                    }
                }
            }
            string psgs = jsonAshx.ToString();
            // An empty builder means no row was visible, so nothing is sent.
            if (psgs.Length == 0)
            {
                MessageBox.Show("请添加乘机人！");
                return;
            }
            // With two rows the result is {"psgs":[{...},{...}]}; without the TrimEnd the array
            // would end in a comma.
            jsonAirPsg.Append(psgs.TrimEnd(','));
            jsonAirPsg.Append("]}");


            if (txtContactName.Text.Trim() == "" || txtContactMobile.Text.Trim() == "")
            {
                MessageBox.Show("请填写联系人的姓名和手机号码！");
                return;
            }
            // This local string shadows the oi field for the rest of the method.
            string oi = "{\"linkname\":\"" + txtContactName.Text.Trim() + "\",\"linkmobile\":\"" + txtContactMobile.Text.Trim() + "\",\"linkemail\":\"" + txtContactEmail.Text.Trim() + "\"}";

            ContactInfo linkman = new ContactInfo
            {
                FamilyName = txtContactName.Text.Trim(),
                Email = txtContactEmail.Text.Trim(),
                Mobile = txtContactMobile.Text.Trim()
            };

            string sessionid = this.oi.sessionId;
            OrderReply orderReply = new OrderReply();

            // The button stays disabled during the blocking commit to prevent a double submit; the
            // finally block re-enables it on every path, including while a payment thread is still
            // running.
            btnOK.Enabled = false;
            try
            {
                string _paytype = PayTypeForMU.YSLPay.ToString();
                // Overwrites the default on the line above, so the pay type always comes from
                // GetPayTypeOrChannelForMU.
                _paytype = GARVENEXApiRequestHelper.GetPayTypeOrChannelForMU(PubConstant.YBPayWayStr, InfoCache.Cache.b2bPaymentItem.accountno);
                InfoCache.Cache.mu.commit(jsonAirPsg.ToString(), oi, sessionid, _paytype, out orderReply);

                // Travellers are stored and payment is offered only when the reply's flag is set;
                // otherwise its message is shown.
                if (orderReply.flag)
                {
                    //保存常旅客信息
                    try
                    {
                        // Any failure while storing travellers is only logged and does not affect
                        // the order already placed.
                        const string carrier = PubConstant.YBPayWayStr;
                        var lstCustInfo = new List<CustInfo>();
                        if (psglist != null)
                        {
                            foreach (var psg in psglist)
                            {
                                var cust = CustInfoBLL.CreateCustInfoFromPassenger(psg, carrier, AirType.国内杂备.ToString(), orderReply.b2corderno, Convert.ToDecimal(orderReply.payprice));
                                if (cust != null)
                                {
                                    // Only records that pass ValidateCust are saved, so a
                                    // traveller can be dropped while the order still succeeds.
                                    if (cust.ValidateCust())
                                    {
                                        lstCustInfo.Add(cust);
                                    }
                                }
                            }
                        }
                        if (linkman != null)
                        {
                            var link = CustInfoBLL.CreateCustInfoFromContactInfo(linkman, carrier, AirType.国内杂备.ToString(), orderReply.b2corderno, Convert.ToDecimal(orderReply.payprice));
                            if (link != null)
                            {
                                if (link.ValidateCust())
                                {
                                    lstCustInfo.Add(link);
                                }
                            }
                        }
                        CustInfoBLL.SaveCust(lstCustInfo);
                    }
                    catch (Exception ex)
                    {
                        Logger.Debug("B2C保存常旅客或联系人出现异常" + ex);
                    }

                    // Payment starts only when the user presses OK; Cancel leaves the committed
                    // order as it is.
                    if (DialogResult.OK == MessageBox.Show("订单提交成功，订单编号为:" + orderReply.b2corderno + "\r\n折扣金额:" + orderReply.discountprice + "\r\n实付金额:" + orderReply.payprice + "\r\n是否确认支付订单？", "通知", MessageBoxButtons.OKCancel))
                    {
                        #region 支付
                        // The payment input carries the same pay type that was used for the
                        // commit.
                        Carrier.Base.PaymentIn paymentin = new Carrier.Base.PaymentIn();
                        paymentin.payaccount = InfoCache.Cache.b2bPaymentItem.accountno;
                        paymentin.b2borderno = orderReply.b2corderno;
                        paymentin.callbackurl = "";
                        paymentin.payprice = orderReply.payprice;
                        paymentin.platformorderno = "";
                        paymentin.pnr = "";
                        paymentin.carrier = PubConstant.YBPayWayStr;
                        paymentin.payType = _paytype;


                        //提示对话框
                        GARVENEX.CommonObject.Control.ProgressForm.OpenWaitFormOperate("请稍候", "正在支付。。。");

                        // A background thread does not keep the process alive on exit. The
                        // apartment state must be set before Start, because it cannot be changed
                        // once the thread is running.
                        Thread paythread = new Thread(new ParameterizedThreadStart(ticketProcess.payinthread));
                        paythread.IsBackground = true;
                        paythread.SetApartmentState(ApartmentState.STA);
                        paythread.Start(paymentin);

                        #endregion
                    }
                }
                else
                {
                    MessageBox.Show("下单失败！" + orderReply.message);
                }
            }
            catch { }
            finally
            {
                btnOK.Enabled = true;
            }
        }

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes only the designer container; the child controls are disposed through the base
        /// class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) InfoCache.Cache.b2cmuorderPsgNum.OnChange -= b2cmuorderPsgNum_OnChange;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout stacks xCtlOrderFlightMU1 (146 high, docked top), panelC (fill, holding
        /// panelTop at 84 and panelPSG) and panelb (100 high, docked bottom), giving 146 + 136 +
        /// 100 = 382. The nine rows are 50 high and docked top, and only xCtlOrderPsgMU1 starts
        /// visible. All ten checkboxes start hidden and share ckbp0_CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTop = new System.Windows.Forms.Panel();
            this.btnAddPsg = new System.Windows.Forms.Button();
            this.panelCLK = new System.Windows.Forms.Panel();
            this.ckbp9 = new System.Windows.Forms.CheckBox();
            this.ckbp8 = new System.Windows.Forms.CheckBox();
            this.ckbp7 = new System.Windows.Forms.CheckBox();
            this.ckbp6 = new System.Windows.Forms.CheckBox();
            this.ckbp5 = new System.Windows.Forms.CheckBox();
            this.ckbp4 = new System.Windows.Forms.CheckBox();
            this.ckbp3 = new System.Windows.Forms.CheckBox();
            this.ckbp2 = new System.Windows.Forms.CheckBox();
            this.ckbp1 = new System.Windows.Forms.CheckBox();
            this.ckbp0 = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.panelb = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtContactEmail = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtContactMobile = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtContactName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.panelC = new System.Windows.Forms.Panel();
            this.panelPSG = new System.Windows.Forms.Panel();
            this.xCtlOrderPsgMU9 = new XCtlOrderPsgMU();
            this.xCtlOrderPsgMU8 = new XCtlOrderPsgMU();
            this.xCtlOrderPsgMU7 = new XCtlOrderPsgMU();
            this.xCtlOrderPsgMU6 = new XCtlOrderPsgMU();
            this.xCtlOrderPsgMU5 = new XCtlOrderPsgMU();
            this.xCtlOrderPsgMU4 = new XCtlOrderPsgMU();
            this.xCtlOrderPsgMU3 = new XCtlOrderPsgMU();
            this.xCtlOrderPsgMU2 = new XCtlOrderPsgMU();
            this.xCtlOrderPsgMU1 = new XCtlOrderPsgMU();
            this.xCtlOrderFlightMU1 = new XCtlOrderFlightMU();
            this.panelTop.SuspendLayout();
            this.panelCLK.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelb.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelC.SuspendLayout();
            this.panelPSG.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(60, 80, 170);
            this.panelTop.Controls.Add(this.btnAddPsg);
            this.panelTop.Controls.Add(this.panelCLK);
            this.panelTop.Controls.Add(this.label1);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Margin = new System.Windows.Forms.Padding(0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(950, 84);
            this.panelTop.TabIndex = 1;
            // 
            // btnAddPsg
            // 
            this.btnAddPsg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddPsg.ForeColor = System.Drawing.SystemColors.Window;
            this.btnAddPsg.Location = new System.Drawing.Point(818, 14);
            this.btnAddPsg.Name = "btnAddPsg";
            this.btnAddPsg.Size = new System.Drawing.Size(101, 23);
            this.btnAddPsg.TabIndex = 1;
            this.btnAddPsg.Text = "添加乘机人";
            this.btnAddPsg.UseVisualStyleBackColor = true;
            this.btnAddPsg.Click += new System.EventHandler(this.btnAddPsg_Click);
            // 
            // panelCLK
            // 
            this.panelCLK.BackColor = System.Drawing.SystemColors.Window;
            this.panelCLK.Controls.Add(this.ckbp9);
            this.panelCLK.Controls.Add(this.ckbp8);
            this.panelCLK.Controls.Add(this.ckbp7);
            this.panelCLK.Controls.Add(this.ckbp6);
            this.panelCLK.Controls.Add(this.ckbp5);
            this.panelCLK.Controls.Add(this.ckbp4);
            this.panelCLK.Controls.Add(this.ckbp3);
            this.panelCLK.Controls.Add(this.ckbp2);
            this.panelCLK.Controls.Add(this.ckbp1);
            this.panelCLK.Controls.Add(this.ckbp0);
            this.panelCLK.Controls.Add(this.label2);
            this.panelCLK.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCLK.Location = new System.Drawing.Point(0, 45);
            this.panelCLK.Name = "panelCLK";
            this.panelCLK.Size = new System.Drawing.Size(950, 39);
            this.panelCLK.TabIndex = 2;
            // 
            // ckbp9
            // 
            this.ckbp9.AutoSize = true;
            this.ckbp9.Location = new System.Drawing.Point(833, 13);
            this.ckbp9.Name = "ckbp9";
            this.ckbp9.Size = new System.Drawing.Size(66, 16);
            this.ckbp9.TabIndex = 10;
            this.ckbp9.Text = "乘机人B";
            this.ckbp9.UseVisualStyleBackColor = true;
            this.ckbp9.Visible = false;
            this.ckbp9.CheckedChanged += new System.EventHandler(this.ckbp0_CheckedChanged);
            // 
            // ckbp8
            // 
            this.ckbp8.AutoSize = true;
            this.ckbp8.Location = new System.Drawing.Point(750, 13);
            this.ckbp8.Name = "ckbp8";
            this.ckbp8.Size = new System.Drawing.Size(66, 16);
            this.ckbp8.TabIndex = 9;
            this.ckbp8.Text = "乘机人A";
            this.ckbp8.UseVisualStyleBackColor = true;
            this.ckbp8.Visible = false;
            this.ckbp8.CheckedChanged += new System.EventHandler(this.ckbp0_CheckedChanged);
            // 
            // ckbp7
            // 
            this.ckbp7.AutoSize = true;
            this.ckbp7.Location = new System.Drawing.Point(667, 13);
            this.ckbp7.Name = "ckbp7";
            this.ckbp7.Size = new System.Drawing.Size(66, 16);
            this.ckbp7.TabIndex = 8;
            this.ckbp7.Text = "乘机人B";
            this.ckbp7.UseVisualStyleBackColor = true;
            this.ckbp7.Visible = false;
            this.ckbp7.CheckedChanged += new System.EventHandler(this.ckbp0_CheckedChanged);
            // 
            // ckbp6
            // 
            this.ckbp6.AutoSize = true;
            this.ckbp6.Location = new System.Drawing.Point(584, 13);
            this.ckbp6.Name = "ckbp6";
            this.ckbp6.Size = new System.Drawing.Size(66, 16);
            this.ckbp6.TabIndex = 7;
            this.ckbp6.Text = "乘机人A";
            this.ckbp6.UseVisualStyleBackColor = true;
            this.ckbp6.Visible = false;
            this.ckbp6.CheckedChanged += new System.EventHandler(this.ckbp0_CheckedChanged);
            // 
            // ckbp5
            // 
            this.ckbp5.AutoSize = true;
            this.ckbp5.Location = new System.Drawing.Point(501, 13);
            this.ckbp5.Name = "ckbp5";
            this.ckbp5.Size = new System.Drawing.Size(66, 16);
            this.ckbp5.TabIndex = 6;
            this.ckbp5.Text = "乘机人B";
            this.ckbp5.UseVisualStyleBackColor = true;
            this.ckbp5.Visible = false;
            this.ckbp5.CheckedChanged += new System.EventHandler(this.ckbp0_CheckedChanged);
            // 
            // ckbp4
            // 
            this.ckbp4.AutoSize = true;
            this.ckbp4.Location = new System.Drawing.Point(418, 13);
            this.ckbp4.Name = "ckbp4";
            this.ckbp4.Size = new System.Drawing.Size(66, 16);
            this.ckbp4.TabIndex = 5;
            this.ckbp4.Text = "乘机人A";
            this.ckbp4.UseVisualStyleBackColor = true;
            this.ckbp4.Visible = false;
            this.ckbp4.CheckedChanged += new System.EventHandler(this.ckbp0_CheckedChanged);
            // 
            // ckbp3
            // 
            this.ckbp3.AutoSize = true;
            this.ckbp3.Location = new System.Drawing.Point(335, 13);
            this.ckbp3.Name = "ckbp3";
            this.ckbp3.Size = new System.Drawing.Size(66, 16);
            this.ckbp3.TabIndex = 4;
            this.ckbp3.Text = "乘机人B";
            this.ckbp3.UseVisualStyleBackColor = true;
            this.ckbp3.Visible = false;
            this.ckbp3.CheckedChanged += new System.EventHandler(this.ckbp0_CheckedChanged);
            // 
            // ckbp2
            // 
            this.ckbp2.AutoSize = true;
            this.ckbp2.Location = new System.Drawing.Point(252, 13);
            this.ckbp2.Name = "ckbp2";
            this.ckbp2.Size = new System.Drawing.Size(66, 16);
            this.ckbp2.TabIndex = 3;
            this.ckbp2.Text = "乘机人A";
            this.ckbp2.UseVisualStyleBackColor = true;
            this.ckbp2.Visible = false;
            this.ckbp2.CheckedChanged += new System.EventHandler(this.ckbp0_CheckedChanged);
            // 
            // ckbp1
            // 
            this.ckbp1.AutoSize = true;
            this.ckbp1.Location = new System.Drawing.Point(169, 13);
            this.ckbp1.Name = "ckbp1";
            this.ckbp1.Size = new System.Drawing.Size(66, 16);
            this.ckbp1.TabIndex = 2;
            this.ckbp1.Text = "乘机人B";
            this.ckbp1.UseVisualStyleBackColor = true;
            this.ckbp1.Visible = false;
            this.ckbp1.CheckedChanged += new System.EventHandler(this.ckbp0_CheckedChanged);
            // 
            // ckbp0
            // 
            this.ckbp0.AutoSize = true;
            this.ckbp0.Location = new System.Drawing.Point(86, 13);
            this.ckbp0.Name = "ckbp0";
            this.ckbp0.Size = new System.Drawing.Size(66, 16);
            this.ckbp0.TabIndex = 1;
            this.ckbp0.Text = "乘机人A";
            this.ckbp0.UseVisualStyleBackColor = true;
            this.ckbp0.Visible = false;
            this.ckbp0.CheckedChanged += new System.EventHandler(this.ckbp0_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "常用乘机人：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(15, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(105, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "乘机人信息";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(60, 80, 170);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(950, 46);
            this.panel1.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(15, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(105, 14);
            this.label3.TabIndex = 0;
            this.label3.Text = "联系人信息";
            // 
            // panelb
            // 
            this.panelb.Controls.Add(this.panel2);
            this.panelb.Controls.Add(this.panel1);
            this.panelb.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelb.Location = new System.Drawing.Point(0, 282);
            this.panelb.Margin = new System.Windows.Forms.Padding(0);
            this.panelb.Name = "panelb";
            this.panelb.Size = new System.Drawing.Size(950, 100);
            this.panelb.TabIndex = 10;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Window;
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.txtContactEmail);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.txtContactMobile);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.txtContactName);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 46);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(950, 54);
            this.panel2.TabIndex = 10;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(60, 80, 170);
            this.btnOK.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(723, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(196, 44);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "提交订单";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Red;
            this.label8.Location = new System.Drawing.Point(415, 24);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(11, 12);
            this.label8.TabIndex = 12;
            this.label8.Text = "*";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Red;
            this.label7.Location = new System.Drawing.Point(167, 25);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(11, 12);
            this.label7.TabIndex = 11;
            this.label7.Text = "*";
            // 
            // txtContactEmail
            // 
            this.txtContactEmail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtContactEmail.Location = new System.Drawing.Point(525, 20);
            this.txtContactEmail.Name = "txtContactEmail";
            this.txtContactEmail.Size = new System.Drawing.Size(157, 21);
            this.txtContactEmail.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(464, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 4;
            this.label6.Text = "电子邮箱：";
            // 
            // txtContactMobile
            // 
            this.txtContactMobile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtContactMobile.Location = new System.Drawing.Point(264, 20);
            this.txtContactMobile.Name = "txtContactMobile";
            this.txtContactMobile.Size = new System.Drawing.Size(148, 21);
            this.txtContactMobile.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(203, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "手机号码：";
            // 
            // txtContactName
            // 
            this.txtContactName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtContactName.Location = new System.Drawing.Point(64, 20);
            this.txtContactName.Name = "txtContactName";
            this.txtContactName.Size = new System.Drawing.Size(100, 21);
            this.txtContactName.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "联系人：";
            // 
            // panelC
            // 
            this.panelC.Controls.Add(this.panelPSG);
            this.panelC.Controls.Add(this.panelTop);
            this.panelC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelC.Location = new System.Drawing.Point(0, 146);
            this.panelC.Margin = new System.Windows.Forms.Padding(0);
            this.panelC.Name = "panelC";
            this.panelC.Size = new System.Drawing.Size(950, 136);
            this.panelC.TabIndex = 12;
            // 
            // panelPSG
            // 
            this.panelPSG.Controls.Add(this.xCtlOrderPsgMU9);
            this.panelPSG.Controls.Add(this.xCtlOrderPsgMU8);
            this.panelPSG.Controls.Add(this.xCtlOrderPsgMU7);
            this.panelPSG.Controls.Add(this.xCtlOrderPsgMU6);
            this.panelPSG.Controls.Add(this.xCtlOrderPsgMU5);
            this.panelPSG.Controls.Add(this.xCtlOrderPsgMU4);
            this.panelPSG.Controls.Add(this.xCtlOrderPsgMU3);
            this.panelPSG.Controls.Add(this.xCtlOrderPsgMU2);
            this.panelPSG.Controls.Add(this.xCtlOrderPsgMU1);
            this.panelPSG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPSG.Location = new System.Drawing.Point(0, 84);
            this.panelPSG.Name = "panelPSG";
            this.panelPSG.Size = new System.Drawing.Size(950, 52);
            this.panelPSG.TabIndex = 8;
            // 
            // xCtlOrderPsgMU9
            // 
            this.xCtlOrderPsgMU9.BackColor = System.Drawing.SystemColors.Window;
            this.xCtlOrderPsgMU9.Dock = System.Windows.Forms.DockStyle.Top;
            this.xCtlOrderPsgMU9.Location = new System.Drawing.Point(0, 400);
            this.xCtlOrderPsgMU9.Margin = new System.Windows.Forms.Padding(0);
            this.xCtlOrderPsgMU9.Name = "xCtlOrderPsgMU9";
            this.xCtlOrderPsgMU9.Size = new System.Drawing.Size(950, 50);
            this.xCtlOrderPsgMU9.TabIndex = 8;
            this.xCtlOrderPsgMU9.Visible = false;
            // 
            // xCtlOrderPsgMU8
            // 
            this.xCtlOrderPsgMU8.BackColor = System.Drawing.SystemColors.Window;
            this.xCtlOrderPsgMU8.Dock = System.Windows.Forms.DockStyle.Top;
            this.xCtlOrderPsgMU8.Location = new System.Drawing.Point(0, 350);
            this.xCtlOrderPsgMU8.Margin = new System.Windows.Forms.Padding(0);
            this.xCtlOrderPsgMU8.Name = "xCtlOrderPsgMU8";
            this.xCtlOrderPsgMU8.Size = new System.Drawing.Size(950, 50);
            this.xCtlOrderPsgMU8.TabIndex = 7;
            this.xCtlOrderPsgMU8.Visible = false;
            // 
            // xCtlOrderPsgMU7
            // 
            this.xCtlOrderPsgMU7.BackColor = System.Drawing.SystemColors.Window;
            this.xCtlOrderPsgMU7.Dock = System.Windows.Forms.DockStyle.Top;
            this.xCtlOrderPsgMU7.Location = new System.Drawing.Point(0, 300);
            this.xCtlOrderPsgMU7.Margin = new System.Windows.Forms.Padding(0);
            this.xCtlOrderPsgMU7.Name = "xCtlOrderPsgMU7";
            this.xCtlOrderPsgMU7.Size = new System.Drawing.Size(950, 50);
            this.xCtlOrderPsgMU7.TabIndex = 6;
            this.xCtlOrderPsgMU7.Visible = false;
            // 
            // xCtlOrderPsgMU6
            // 
            this.xCtlOrderPsgMU6.BackColor = System.Drawing.SystemColors.Window;
            this.xCtlOrderPsgMU6.Dock = System.Windows.Forms.DockStyle.Top;
            this.xCtlOrderPsgMU6.Location = new System.Drawing.Point(0, 250);
            this.xCtlOrderPsgMU6.Margin = new System.Windows.Forms.Padding(0);
            this.xCtlOrderPsgMU6.Name = "xCtlOrderPsgMU6";
            this.xCtlOrderPsgMU6.Size = new System.Drawing.Size(950, 50);
            this.xCtlOrderPsgMU6.TabIndex = 5;
            this.xCtlOrderPsgMU6.Visible = false;
            // 
            // xCtlOrderPsgMU5
            // 
            this.xCtlOrderPsgMU5.BackColor = System.Drawing.SystemColors.Window;
            this.xCtlOrderPsgMU5.Dock = System.Windows.Forms.DockStyle.Top;
            this.xCtlOrderPsgMU5.Location = new System.Drawing.Point(0, 200);
            this.xCtlOrderPsgMU5.Margin = new System.Windows.Forms.Padding(0);
            this.xCtlOrderPsgMU5.Name = "xCtlOrderPsgMU5";
            this.xCtlOrderPsgMU5.Size = new System.Drawing.Size(950, 50);
            this.xCtlOrderPsgMU5.TabIndex = 4;
            this.xCtlOrderPsgMU5.Visible = false;
            // 
            // xCtlOrderPsgMU4
            // 
            this.xCtlOrderPsgMU4.BackColor = System.Drawing.SystemColors.Window;
            this.xCtlOrderPsgMU4.Dock = System.Windows.Forms.DockStyle.Top;
            this.xCtlOrderPsgMU4.Location = new System.Drawing.Point(0, 150);
            this.xCtlOrderPsgMU4.Margin = new System.Windows.Forms.Padding(0);
            this.xCtlOrderPsgMU4.Name = "xCtlOrderPsgMU4";
            this.xCtlOrderPsgMU4.Size = new System.Drawing.Size(950, 50);
            this.xCtlOrderPsgMU4.TabIndex = 3;
            this.xCtlOrderPsgMU4.Visible = false;
            // 
            // xCtlOrderPsgMU3
            // 
            this.xCtlOrderPsgMU3.BackColor = System.Drawing.SystemColors.Window;
            this.xCtlOrderPsgMU3.Dock = System.Windows.Forms.DockStyle.Top;
            this.xCtlOrderPsgMU3.Location = new System.Drawing.Point(0, 100);
            this.xCtlOrderPsgMU3.Margin = new System.Windows.Forms.Padding(0);
            this.xCtlOrderPsgMU3.Name = "xCtlOrderPsgMU3";
            this.xCtlOrderPsgMU3.Size = new System.Drawing.Size(950, 50);
            this.xCtlOrderPsgMU3.TabIndex = 2;
            this.xCtlOrderPsgMU3.Visible = false;
            // 
            // xCtlOrderPsgMU2
            // 
            this.xCtlOrderPsgMU2.BackColor = System.Drawing.SystemColors.Window;
            this.xCtlOrderPsgMU2.Dock = System.Windows.Forms.DockStyle.Top;
            this.xCtlOrderPsgMU2.Location = new System.Drawing.Point(0, 50);
            this.xCtlOrderPsgMU2.Margin = new System.Windows.Forms.Padding(0);
            this.xCtlOrderPsgMU2.Name = "xCtlOrderPsgMU2";
            this.xCtlOrderPsgMU2.Size = new System.Drawing.Size(950, 50);
            this.xCtlOrderPsgMU2.TabIndex = 1;
            this.xCtlOrderPsgMU2.Visible = false;
            // 
            // xCtlOrderPsgMU1
            // 
            this.xCtlOrderPsgMU1.BackColor = System.Drawing.SystemColors.Window;
            this.xCtlOrderPsgMU1.Dock = System.Windows.Forms.DockStyle.Top;
            this.xCtlOrderPsgMU1.Location = new System.Drawing.Point(0, 0);
            this.xCtlOrderPsgMU1.Margin = new System.Windows.Forms.Padding(0);
            this.xCtlOrderPsgMU1.Name = "xCtlOrderPsgMU1";
            this.xCtlOrderPsgMU1.Size = new System.Drawing.Size(950, 50);
            this.xCtlOrderPsgMU1.TabIndex = 0;
            // 
            // xCtlOrderFlightMU1
            // 
            this.xCtlOrderFlightMU1.BackColor = System.Drawing.SystemColors.Window;
            this.xCtlOrderFlightMU1.Dock = System.Windows.Forms.DockStyle.Top;
            this.xCtlOrderFlightMU1.Location = new System.Drawing.Point(0, 0);
            this.xCtlOrderFlightMU1.Margin = new System.Windows.Forms.Padding(0);
            this.xCtlOrderFlightMU1.Name = "xCtlOrderFlightMU1";
            this.xCtlOrderFlightMU1.Size = new System.Drawing.Size(950, 146);
            this.xCtlOrderFlightMU1.TabIndex = 11;
            // 
            // XCtlOrderPsgMUs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            // Inherit: the form's scaling sizes this control and its rows together (Mono scales a
            // Font-mode user control's children but not the control itself).
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panelC);
            this.Controls.Add(this.xCtlOrderFlightMU1);
            this.Controls.Add(this.panelb);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "XCtlOrderPsgMUs";
            this.Size = new System.Drawing.Size(950, 382);
            this.Load += new System.EventHandler(this.XCtlOrderPsgMUs_Load);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelCLK.ResumeLayout(false);
            this.panelCLK.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelb.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panelC.ResumeLayout(false);
            this.panelPSG.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panelCLK;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnAddPsg;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panelb;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox txtContactEmail;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtContactMobile;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtContactName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Receives the adult and child counts and reloads the fare whenever the visible rows
        /// change.
        /// </summary>
        private XCtlOrderFlightMU xCtlOrderFlightMU1;
        private System.Windows.Forms.Panel panelC;
        private System.Windows.Forms.Panel panelPSG;
        /// <summary>
        /// These names must stay "ckbp0" to "ckbp9", because loadinfo finds the checkboxes by name.
        /// </summary>
        private System.Windows.Forms.CheckBox ckbp1;
        private System.Windows.Forms.CheckBox ckbp0;
        private System.Windows.Forms.CheckBox ckbp9;
        private System.Windows.Forms.CheckBox ckbp8;
        private System.Windows.Forms.CheckBox ckbp7;
        private System.Windows.Forms.CheckBox ckbp6;
        private System.Windows.Forms.CheckBox ckbp5;
        private System.Windows.Forms.CheckBox ckbp4;
        private System.Windows.Forms.CheckBox ckbp3;
        private System.Windows.Forms.CheckBox ckbp2;
        /// <summary>
        /// add1, add2 and btnOK_Click find the rows by type, not by field, so a row added here must
        /// also be added to panelPSG to take part.
        /// </summary>
        private XCtlOrderPsgMU xCtlOrderPsgMU3;
        private XCtlOrderPsgMU xCtlOrderPsgMU2;
        private XCtlOrderPsgMU xCtlOrderPsgMU1;
        private XCtlOrderPsgMU xCtlOrderPsgMU9;
        private XCtlOrderPsgMU xCtlOrderPsgMU8;
        private XCtlOrderPsgMU xCtlOrderPsgMU7;
        private XCtlOrderPsgMU xCtlOrderPsgMU6;
        private XCtlOrderPsgMU xCtlOrderPsgMU5;
        private XCtlOrderPsgMU xCtlOrderPsgMU4;
        private System.Windows.Forms.Button btnOK;

        #endregion

    }
}
