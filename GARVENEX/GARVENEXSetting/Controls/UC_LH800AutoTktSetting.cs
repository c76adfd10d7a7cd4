using System;
using System.Windows.Forms;
using GARVENEX.MISATOR;
using GARVENEX.CommonObject.BaseObj;
using GARVENEX.CommonObject.Control;
using GARVENEX.CommonObject.Interface;

namespace GARVENEX.GARVENEXSetting.Controls
{
    /// <summary>
    /// 联合出票自动出票设置：出票方式与自动处理的订单类型
    /// </summary>
    public class UC_LH800AutoTktSetting : FHBaseUserControl, IControlReset
    {
        private static UC_LH800AutoTktSetting _instance = null;
        private static object objLock = new object();
        public static UC_LH800AutoTktSetting Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    lock (objLock)
                    {
                        if (_instance == null || _instance.IsDisposed)
                            _instance = new UC_LH800AutoTktSetting();
                    }
                }
                return _instance;
            }
        }

        private GroupBox groupBox1;
        private RadioButton rbtnAutoB2B;
        private RadioButton rbtnHandB2B;
        private RadioButton rbtnHandBSP;
        private CheckBox chkB2B;
        private CheckBox chkBSP;
        private Button btnSave;

        public UC_LH800AutoTktSetting()
        {
            InitializeComponent();
        }

        public void Reset4FHLogout()
        {
        }

        public void Reset4PidLogout()
        {
        }

        private void UC_LH800AutoTktSetting_Load(object sender, EventArgs e)
        {
            AutoTktSettingItem item = GARVENEX.CommonObject.InfoCache.Cache.lh800AutoTktSetting ?? new AutoTktSettingItem();
            rbtnAutoB2B.Checked = item.AutoTktType == ENUMAutoTktType.AUTOB2B;
            rbtnHandB2B.Checked = item.AutoTktType == ENUMAutoTktType.HANDB2B;
            rbtnHandBSP.Checked = item.AutoTktType == ENUMAutoTktType.HANDBSP;
            chkB2B.Checked = (item.OrderType & PlatformOrderType.B2B) == PlatformOrderType.B2B;
            chkBSP.Checked = (item.OrderType & PlatformOrderType.BSP) == PlatformOrderType.BSP;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            AutoTktSettingItem item = new AutoTktSettingItem();
            item.AutoTktType = rbtnAutoB2B.Checked ? ENUMAutoTktType.AUTOB2B : rbtnHandBSP.Checked ? ENUMAutoTktType.HANDBSP : ENUMAutoTktType.HANDB2B;
            item.OrderType = (chkB2B.Checked ? PlatformOrderType.B2B : PlatformOrderType.None) | (chkBSP.Checked ? PlatformOrderType.BSP : PlatformOrderType.None);
            try
            {
                AutoTktSetting.save(item);
                GARVENEX.CommonObject.InfoCache.Cache.lh800AutoTktSetting = item;
                MyMessageBox.Show("保存成功!");
            }
            catch (System.Exception ex)
            {
                GARVENEX.CommonFunction.Logger.Error(ex.ToString());
                MyMessageBox.Show("保存失败!");
            }
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.rbtnAutoB2B = new RadioButton();
            this.rbtnHandB2B = new RadioButton();
            this.rbtnHandBSP = new RadioButton();
            this.chkB2B = new CheckBox();
            this.chkBSP = new CheckBox();
            this.btnSave = new Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            this.rbtnAutoB2B.Text = "平台自动出票";
            this.rbtnAutoB2B.Name = "rbtnAutoB2B";
            this.rbtnAutoB2B.Location = new System.Drawing.Point(20, 30);
            this.rbtnHandB2B.Text = "平台手动出票";
            this.rbtnHandB2B.Name = "rbtnHandB2B";
            this.rbtnHandB2B.Location = new System.Drawing.Point(20, 60);
            this.rbtnHandBSP.Text = "手动出票";
            this.rbtnHandBSP.Name = "rbtnHandBSP";
            this.rbtnHandBSP.Location = new System.Drawing.Point(20, 90);
            this.chkB2B.Text = "B2B订单";
            this.chkB2B.Name = "chkB2B";
            this.chkB2B.Location = new System.Drawing.Point(20, 130);
            this.chkBSP.Text = "BSP订单";
            this.chkBSP.Name = "chkBSP";
            this.chkBSP.Location = new System.Drawing.Point(140, 130);
            this.btnSave.Text = "保存/确认";
            this.btnSave.Name = "btnSave";
            this.btnSave.Location = new System.Drawing.Point(132, 338);
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.groupBox1.Text = "自动出票设置";
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Location = new System.Drawing.Point(15, 14);
            this.groupBox1.Size = new System.Drawing.Size(383, 367);
            this.groupBox1.Controls.AddRange(new Control[] { rbtnAutoB2B, rbtnHandB2B, rbtnHandBSP, chkB2B, chkBSP, btnSave });
            this.Controls.Add(this.groupBox1);
            this.BackgroundImage = global::GARVENEX.Properties.Resources.BodyBackgroundImage;
            this.Name = "UC_LH800AutoTktSetting";
            this.Size = new System.Drawing.Size(401, 400);
            this.Load += new EventHandler(this.UC_LH800AutoTktSetting_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
