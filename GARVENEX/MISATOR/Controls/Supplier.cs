using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using GARVENEX.CarrierClass;
using GARVENEX.CommonObject;
using GARVENEX.CommonObject.BaseObj;
using GARVENEX.CommonObject.Control;
using GARVENEX.CommonObject.Objects;
using GARVENEX.GARVENEXManager;
using GARVENEX.GARVENEXSetting.DB;
using GARVENEX.MISATOR.OP;
using static GARVENEX.CommonObject.InfoCache;

namespace GARVENEX.MISATOR.Controls
{
    /// <summary>
    /// 联合出票供应商：拉取待出票订单，按自动出票设置交给出票流程(锁单、B2B出票、回填票号、解锁)
    /// </summary>
    public class Supplier : FHBaseUserControl
    {
        private static Supplier _instance = null;
        private static object objLock = new object();
        public static Supplier Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    lock (objLock)
                    {
                        if (_instance == null || _instance.IsDisposed)
                        {
                            _instance = new Supplier();
                        }
                    }
                }
                return _instance;
            }
        }

        private DataGridView dgvOrders;
        private RichTextBox rtbInfo;
        private Panel panel1;
        private Button btnRefresh;
        private Button btnTicket;
        private Button btnRefuse;
        private Button btnMsg;
        private Button btnDetail;
        private Button btnWebOrders;
        private TextBox tbRemark;
        private CheckBox chkAuto;
        private Timer timerDownOrder;

        public Supplier()
        {
            InitializeComponent();
            Cache.platNewOrderItem.OnChange += new InfoChangeHandler(platNewOrderItem_OnChange);
            Cache.PlatformTktInfo.OnChange += new InfoChangeHandler(PlatformTktInfo_OnChange);
            this.Disposed += delegate
            {
                Cache.platNewOrderItem.OnChange -= platNewOrderItem_OnChange;
                Cache.PlatformTktInfo.OnChange -= PlatformTktInfo_OnChange;
            };
        }

        private void Supplier_Load(object sender, EventArgs e)
        {
            chkAuto.Checked = Cache.lh800AutoTktSetting != null && Cache.lh800AutoTktSetting.AutoTktType == ENUMAutoTktType.AUTOB2B;
            btnTicket.Enabled = Cache.lh800AutoTktSetting == null || Cache.lh800AutoTktSetting.AutoTktType != ENUMAutoTktType.HANDBSP;
            timerDownOrder.Start();
            GetOrders();
        }

        void platNewOrderItem_OnChange(CommonItem item)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new InfoChangeHandler(platNewOrderItem_OnChange), item);
                return;
            }
            dgvOrders.DataSource = Cache.platNewOrderItem.runPNRItem.Values.ToList();
        }

        void PlatformTktInfo_OnChange(CommonItem item)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new InfoChangeHandler(PlatformTktInfo_OnChange), item);
                return;
            }
            rtbInfo.AppendText(DateTime.Now.ToString("HH:mm:ss") + " " + item.Info + Environment.NewLine);
        }

        /// <summary>
        /// 拉取待出票订单，新订单加入列表；自动出票时交给出票流程
        /// </summary>
        private void GetOrders()
        {
            if (string.IsNullOrEmpty(Cache.lh800BaseSetting.SupplierKey))
            {
                return;
            }
            try
            {
                List<PlatformOrder> orders = ParseOrders(SupplierTicket.GetWaitOutTicketList());
                foreach (PlatformOrder order in orders)
                {
                    if (Cache.platNewOrderItem.Add(order) && chkAuto.Checked && IsAutoType(order.ticketType))
                    {
                        RunOrder(order, "begin");
                    }
                }
            }
            catch (Exception ex)
            {
                rtbInfo.AppendText(DateTime.Now.ToString("HH:mm:ss") + " 获取待出票订单失败：" + ex.Message + Environment.NewLine);
            }
        }

        /// <summary>
        /// 订单的出票类型(B2B/BSP)是否在自动出票设置中
        /// </summary>
        private static bool IsAutoType(string ticketType)
        {
            PlatformOrderType type;
            if (Cache.lh800AutoTktSetting == null || !Enum.TryParse(ticketType, true, out type)) return true;
            return (Cache.lh800AutoTktSetting.OrderType & type) != PlatformOrderType.None;
        }

        /// <summary>
        /// 待出票订单列表：//orders/order，子节点名即PlatformOrder的属性名
        /// </summary>
        public static List<PlatformOrder> ParseOrders(string xml)
        {
            List<PlatformOrder> list = new List<PlatformOrder>();
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            XmlNode code = doc.DocumentElement.SelectSingleNode("//resultInfo/resultCode");
            if (code == null || code.InnerText != "00000")
            {
                XmlNode des = doc.DocumentElement.SelectSingleNode("//resultInfo/description");
                throw new Exception(des == null ? xml : des.InnerText);
            }
            foreach (XmlNode node in doc.DocumentElement.SelectNodes("//orders/order"))
            {
                PlatformOrder order = new PlatformOrder();
                foreach (XmlNode field in node.ChildNodes)
                {
                    PropertyInfo p = typeof(PlatformOrder).GetProperty(field.Name);
                    if (p != null) p.SetValue(order, field.InnerText, null);
                }
                list.Add(order);
            }
            return list;
        }

        /// <summary>
        /// 按监控航空公司设置(B2B账号、价格上下限、客票一律)组成出票任务
        /// </summary>
        public static PNRQueueInfo GetQueueInfo(PlatformOrder order, string autohand)
        {
            MonitorAirline ma = Cache.MonitorAirlines == null ? null : Cache.MonitorAirlines.Find(a => a.AirCode == order.airLineCode);
            if (ma == null || string.IsNullOrEmpty(ma.b2buser))
            {
                return null;
            }
            CarrierUsers user = InfoCache.CarrierUserDic.Values.FirstOrDefault(u => u.carrier == ma.AirCode && u.b2buser == ma.b2buser);
            if (user == null)
            {
                return null;
            }
            decimal price = 0;
            decimal.TryParse(order.priceDue, out price);
            decimal min = 0, max = decimal.MaxValue;
            if (ma.DataType == DataType.Percentage)
            {
                min = price * (1 - (decimal)ma.LowerLimit / 100);
                max = price * (1 + (decimal)ma.UpperLimit / 100);
            }
            else if (ma.DataType == DataType.Value)
            {
                min = price - (decimal)ma.LowerLimit;
                max = price + (decimal)ma.UpperLimit;
            }
            PNRQueueInfo pqi = new PNRQueueInfo();
            pqi.carrierUserBase = new CarrierUsersBase { carrier = user.carrier, b2buser = user.b2buser, b2bpwd = user.b2bpwd, vipcode = string.IsNullOrEmpty(ma.vipcode) ? user.vipcode : ma.vipcode, linkphone = user.linkphone, linkman = user.linkman, ext1 = user.ext1 };
            pqi.PNR = order.SmallPnrNo;
            pqi.SmallPNR = order.SmallPnrNo;
            pqi.State = PNRState.Policy;
            pqi.ticketPrice = order.cabinPrice;
            pqi.platTicketPrice = order.priceDue;
            pqi.equalTicketPrice = ma.EqualTicket;
            pqi.MinPayPrice = min;
            pqi.MaxPayPrice = max;
            pqi.PlatformCode = "MISATOR";
            pqi.PlatformOrderNo = order.orderNo;
            pqi.AUTOHAND = autohand;
            pqi.lcti = new List<Carrier.Base.CommTktInfo>();
            return pqi;
        }

        private void RunOrder(PlatformOrder order, string autohand)
        {
            PNRQueueInfo pqi = GetQueueInfo(order, autohand);
            if (pqi == null)
            {
                Cache.platNewOrderItem.updateState(order.orderNo, "未设置B2B账号");
                Cache.PlatformTktInfo.Info = "订单：" + order.orderNo + "的航空公司" + order.airLineCode + "未设置B2B账号(自动出票其他设置)";
                Cache.PlatformTktInfo.Change();
                return;
            }
            PNRProcessor.RunPNR(pqi);
        }

        private PlatformOrder SelectedOrder()
        {
            if (dgvOrders.SelectedRows.Count == 0)
            {
                MyMessageBox.Show("请选择订单", Resource.hint);
                return null;
            }
            return (PlatformOrder)dgvOrders.SelectedRows[0].DataBoundItem;
        }

        private void timerDownOrder_Tick(object sender, EventArgs e)
        {
            GetOrders();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Cache.lh800BaseSetting.SupplierKey))
            {
                MyMessageBox.Show(Resource.cbNoBindingPlatform);
                return;
            }
            GetOrders();
        }

        private void btnTicket_Click(object sender, EventArgs e)
        {
            PlatformOrder order = SelectedOrder();
            if (order != null) RunOrder(order, "");
        }

        private void btnRefuse_Click(object sender, EventArgs e)
        {
            PlatformOrder order = SelectedOrder();
            if (order == null) return;
            if (string.IsNullOrEmpty(tbRemark.Text.Trim()))
            {
                MyMessageBox.Show("请填写拒单原因", Resource.hint);
                return;
            }
            try
            {
                if (SupplierTicket.BoolRefuseOutTicketByOrder(order.orderNo, tbRemark.Text.Trim()))
                {
                    Cache.platNewOrderItem.Remove(order.orderNo);
                    MyMessageBox.Show("订单：" + order.orderNo + "已拒单", Resource.hint);
                }
                else
                {
                    MyMessageBox.Show("订单：" + order.orderNo + "拒单失败", Resource.hint);
                }
            }
            catch (Exception ex)
            {
                MyMessageBox.Show(ex.Message, Resource.refbUnknow);
            }
        }

        private void btnMsg_Click(object sender, EventArgs e)
        {
            PlatformOrder order = SelectedOrder();
            if (order == null) return;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(SupplierTicket.GetOrderMsg("1", order.orderNo));
                XmlNode node = doc.DocumentElement.SelectSingleNode("Result");
                if (node == null || node.InnerText != "success")
                {
                    XmlNode resultMsg = doc.DocumentElement.SelectSingleNode("ResultMsg");
                    MyMessageBox.Show(resultMsg == null ? "查询反馈错误，结果为空" : resultMsg.InnerText, Resource.refbUnknow);
                    return;
                }
                StringBuilder msgSb = new StringBuilder();
                foreach (XmlNode nd1 in doc.DocumentElement.SelectNodes("DataResult/resultItems"))
                {
                    msgSb.Append(Environment.NewLine + nd1.SelectSingleNode("msg").InnerText + "   " + LH800OP.getBname(nd1.SelectSingleNode("name").InnerText.Trim()) + "   " + nd1.SelectSingleNode("createtime").InnerText);
                    msgSb.Append(Environment.NewLine);
                }
                FrmMsg fm = new FrmMsg();
                fm.msg = msgSb.ToString();
                fm.orderNo = order.orderNo;
                fm.userType = "S";
                fm.Show();
            }
            catch (Exception ex)
            {
                MyMessageBox.Show(ex.Message, Resource.refbUnknow);
            }
        }

        private void btnDetail_Click(object sender, EventArgs e)
        {
            PlatformOrder order = SelectedOrder();
            if (order == null) return;
            FrmWebOrder webform = new FrmWebOrder();
            webform.strTitle = "订单详情";
            webform.strurl = SupplierTicket.GetOrderDetailUrl("1", order.orderNo);
            webform.Show();
        }

        private void btnWebOrders_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Cache.lh800BaseSetting.SupplierKey))
            {
                MyMessageBox.Show(Resource.cbNoBindingPlatform);
                return;
            }
            FrmWebOrder webform = new FrmWebOrder();
            webform.strTitle = "平台订单";
            webform.strurl = SupplierTicket.GetSupplierUrl("getSupplierOrders");
            webform.Show();
        }

        private void InitializeComponent()
        {
            this.dgvOrders = new DataGridView();
            this.rtbInfo = new RichTextBox();
            this.panel1 = new Panel();
            this.btnRefresh = new Button();
            this.btnTicket = new Button();
            this.btnRefuse = new Button();
            this.btnMsg = new Button();
            this.btnDetail = new Button();
            this.btnWebOrders = new Button();
            this.tbRemark = new TextBox();
            this.chkAuto = new CheckBox();
            this.timerDownOrder = new Timer();
            this.SuspendLayout();
            Button[] buttons = { btnRefresh, btnTicket, btnRefuse, btnMsg, btnDetail, btnWebOrders };
            string[] texts = { "刷新订单", "出票", "拒单", "查看留言", "订单详情", "平台订单" };
            EventHandler[] clicks = { btnRefresh_Click, btnTicket_Click, btnRefuse_Click, btnMsg_Click, btnDetail_Click, btnWebOrders_Click };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Text = texts[i];
                buttons[i].Size = new System.Drawing.Size(75, 23);
                buttons[i].Location = new System.Drawing.Point(8 + 80 * i, 8);
                buttons[i].Click += clicks[i];
                this.panel1.Controls.Add(buttons[i]);
            }
            this.tbRemark.Location = new System.Drawing.Point(8 + 80 * buttons.Length, 9);
            this.tbRemark.Size = new System.Drawing.Size(160, 21);
            this.tbRemark.Name = "tbRemark";
            this.chkAuto.Text = "自动出票";
            this.chkAuto.Location = new System.Drawing.Point(180 + 80 * buttons.Length, 10);
            this.chkAuto.Name = "chkAuto";
            this.panel1.Controls.Add(this.tbRemark);
            this.panel1.Controls.Add(this.chkAuto);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Height = 40;
            this.dgvOrders.Dock = DockStyle.Fill;
            this.dgvOrders.Name = "dgvOrders";
            this.dgvOrders.ReadOnly = true;
            this.dgvOrders.AllowUserToAddRows = false;
            this.dgvOrders.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrders.MultiSelect = false;
            this.rtbInfo.Dock = DockStyle.Bottom;
            this.rtbInfo.Height = 120;
            this.rtbInfo.ReadOnly = true;
            this.rtbInfo.Name = "rtbInfo";
            this.timerDownOrder.Interval = 60000;
            this.timerDownOrder.Tick += new EventHandler(this.timerDownOrder_Tick);
            this.Controls.Add(this.dgvOrders);
            this.Controls.Add(this.rtbInfo);
            this.Controls.Add(this.panel1);
            this.Name = "Supplier";
            this.Size = new System.Drawing.Size(950, 560);
            this.Load += new EventHandler(this.Supplier_Load);
            this.ResumeLayout(false);
        }
    }
}
