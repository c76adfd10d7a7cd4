using System;
using System.Drawing;
using System.Windows.Forms;
using Carrier.Base;
using GARVENEX.CommonObject;
using GARVENEX.SolleLin.Controls;

namespace GARVENEX.SolleLin.Common
{
    /// <summary>
    /// 自动出票账号登录：登录航空公司官网账号（记住账号密码），再打开该航司的航班查询或订单管理
    /// </summary>
    public class FrmSolleLin : Form
    {
        private static FrmSolleLin _instance = null;
        private static readonly object objLock = new object();

        public static FrmSolleLin Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    lock (objLock)
                    {
                        if (_instance == null || _instance.IsDisposed)
                        {
                            _instance = new FrmSolleLin();
                        }
                    }
                }
                return _instance;
            }
        }

        internal ComboBox cbCarrier = new ComboBox();
        internal TextBox txtUser = new TextBox();
        internal TextBox txtPwd = new TextBox();
        internal TextBox txtCode = new TextBox();
        private PictureBox pbCode = new PictureBox();
        internal Label lblState = new Label();
        private Button btnLogin = new Button();
        private Button btnSearch = new Button();
        private Button btnOrder = new Button();
        private Button btnTrip = new Button();

        public FrmSolleLin()
        {
            Text = "自动出票账号登录";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            ClientSize = new Size(330, 215);
            cbCarrier.DropDownStyle = ComboBoxStyle.DropDownList;
            cbCarrier.Items.AddRange(new object[] { "MU", "CA", "CZ", "3U" });
            txtPwd.PasswordChar = '*';
            AddRow("航空公司", cbCarrier, 12);
            AddRow("账号", txtUser, 40);
            AddRow("密码", txtPwd, 68);
            AddRow("验证码", txtCode, 96);
            txtCode.Width = 80;
            pbCode.SetBounds(175, 94, 80, 24);
            pbCode.Cursor = Cursors.Hand;
            pbCode.Click += delegate { LoadCheckImage(); };
            lblState.SetBounds(80, 126, 240, 18);
            btnLogin.SetBounds(10, 175, 72, 28);
            btnLogin.Text = "登录";
            btnSearch.SetBounds(88, 175, 72, 28);
            btnSearch.Text = "航班查询";
            btnTrip.SetBounds(166, 175, 72, 28);
            btnTrip.Text = "航程查询";
            btnOrder.SetBounds(244, 175, 72, 28);
            btnOrder.Text = "订单管理";
            Controls.AddRange(new Control[] { pbCode, lblState, btnLogin, btnSearch, btnTrip, btnOrder });
            cbCarrier.SelectedIndexChanged += new EventHandler(cbCarrier_SelectedIndexChanged);
            btnLogin.Click += new EventHandler(btnLogin_Click);
            btnSearch.Click += new EventHandler(btnSearch_Click);
            btnOrder.Click += new EventHandler(btnOrder_Click);
            btnTrip.Click += new EventHandler(btnTrip_Click);
            AcceptButton = btnLogin;
            cbCarrier.SelectedIndex = 0;
        }

        private void AddRow(string caption, Control c, int y)
        {
            Label l = new Label();
            l.Text = caption;
            l.SetBounds(15, y + 3, 60, 18);
            c.SetBounds(80, y, 230, 21);
            Controls.Add(l);
            Controls.Add(c);
        }

        private string Carrier
        {
            get { return cbCarrier.SelectedItem.ToString(); }
        }

        /// <summary>
        /// 当前航司的官网对象
        /// </summary>
        private object CarrierObject
        {
            get
            {
                switch (Carrier)
                {
                    case "MU": return InfoCache.Cache.mu;
                    case "CA": return InfoCache.Cache.ca;
                    case "CZ": return InfoCache.Cache.cz;
                    default: return InfoCache.Cache.scal;
                }
            }
        }

        private bool Islogin
        {
            get { return CarrierObject is CarrierMU ? ((CarrierMU)CarrierObject).Islogin : ((CarrierB2C)CarrierObject).Islogin; }
        }

        private void cbCarrier_SelectedIndexChanged(object sender, EventArgs e)
        {
            string usr, pwd;
            LoadData.loadUsr(Carrier, out usr, out pwd);
            txtUser.Text = usr;
            txtPwd.Text = pwd;
            txtCode.Text = "";
            lblState.Text = Islogin ? "已登录" : "未登录";
            btnOrder.Enabled = Carrier == global::Carrier.Const.CARRIER_CA || Carrier == global::Carrier.Const.CARRIER_CZ || Carrier == global::Carrier.Const.CARRIER_MU;
            btnTrip.Enabled = Carrier == global::Carrier.Const.CARRIER_MU;
            LoadCheckImage();
        }

        private void LoadCheckImage()
        {
            pbCode.Image = CarrierObject is CarrierMU ? ((CarrierMU)CarrierObject).getCheckImage() : ((CarrierB2C)CarrierObject).getCheckImage();
        }

        internal void btnLogin_Click(object sender, EventArgs e)
        {
            if (txtUser.Text.Trim() == "" || txtPwd.Text == "")
            {
                MessageBox.Show("请输入账号和密码！");
                return;
            }
            RET_CODE rc;
            string msg;
            if (CarrierObject is CarrierMU)
            {
                rc = ((CarrierMU)CarrierObject).Login(txtUser.Text.Trim(), txtPwd.Text, txtCode.Text.Trim());
                msg = ((CarrierMU)CarrierObject).ErrMsg;
            }
            else
            {
                rc = ((CarrierB2C)CarrierObject).Login(txtUser.Text.Trim(), txtPwd.Text, txtCode.Text.Trim());
                msg = ((CarrierB2C)CarrierObject).ErrMsg;
            }
            if (rc == RET_CODE.OK)
            {
                lblState.Text = "已登录";
            }
            else
            {
                lblState.Text = "登录失败：" + msg;
                LoadCheckImage();
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (!Islogin)
            {
                MessageBox.Show("请先登录！");
                return;
            }
            switch (Carrier)
            {
                case "MU": new FrmSearchMU().Show(); break;
                case "CA": new FrmSearchCA().Show(); break;
                case "CZ": new FrmSearchCZ().Show(); break;
                default: new FrmSearchBase().Show(); break;
            }
        }

        /// <summary>
        /// 通用航程查询（单程、往返），确认后录入乘机人
        /// </summary>
        private void btnTrip_Click(object sender, EventArgs e)
        {
            FrmSearchFlight frm = new FrmSearchFlight();
            frm.Carrier = new CarrierNMU();
            frm.Show();
        }

        private void btnOrder_Click(object sender, EventArgs e)
        {
            if (!Islogin)
            {
                MessageBox.Show("请先登录！");
                return;
            }
            // the open window loaded another carrier's states: a new one loads this carrier's
            if (FrmOrder.Carrier != Carrier)
                FrmOrder.Instance.Close();
            FrmOrder.Carrier = Carrier;
            FrmOrder.Instance.Show();
            FrmOrder.Instance.Activate();
        }
    }
}
