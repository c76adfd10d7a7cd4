using System;
using System.Drawing;
using System.Windows.Forms;
using GARVENEX.CarrierClass;
using GARVENEX.CommonObject;
using GARVENEX.CommonObject.BaseObj;
using GARVENEX.CommonObject.Control;
using GARVENEX.GARVENEXSetting.OP;

namespace GARVENEX.GARVENEXSetting.Controls
{
    /// <summary>
    /// B2B基础设置: 启用B2B专业版、半自动出票、票号长度、南航网站
    /// </summary>
    public class UC_B2BBaseSetting : FHBaseUserControl
    {
        private static UC_B2BBaseSetting _instance;
        private static object objLock = new object();

        private CheckBox cbIsUseGarvenex;
        private CheckBox cbOpType;
        private CheckBox cbTktLength;
        private RadioButton rbtnMUURLCZ;
        private RadioButton rbtnMUURLHK;
        private Button btnSave;

        public static UC_B2BBaseSetting Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    lock (objLock)
                    {
                        if (_instance == null || _instance.IsDisposed)
                        {
                            _instance = new UC_B2BBaseSetting();
                        }
                    }
                }
                return _instance;
            }
        }

        public UC_B2BBaseSetting()
        {
            InitializeComponent();
        }

        private void UC_B2BBaseSetting_Load(object sender, EventArgs e)
        {
            SettingItem item = InfoCache.Cache.b2bBaseSetting;
            cbIsUseGarvenex.Checked = item.IsUseGarvenex;
            cbOpType.Checked = item.OpType == "AllIn";
            cbTktLength.Checked = item.TKTLENTH == "0";
            rbtnMUURLCZ.Checked = item.MUURL == "CZ";
            rbtnMUURLHK.Checked = item.MUURL != "CZ";
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                SettingItem item = InfoCache.Cache.b2bBaseSetting;
                item.IsUseGarvenex = cbIsUseGarvenex.Checked;
                item.OpType = cbOpType.Checked ? "AllIn" : "";
                item.TKTLENTH = cbTktLength.Checked ? "0" : "1";
                item.MUURL = rbtnMUURLCZ.Checked ? "CZ" : "HK";
                BaseSettings.save(item);
                B2bSettings.load();
                MyMessageBox.Show("保存成功", "提示");
            }
            catch (System.Exception ex)
            {
                MyMessageBox.Show("保存失败:" + ex.Message, "提示");
            }
        }

        private void InitializeComponent()
        {
            this.cbIsUseGarvenex = new CheckBox();
            this.cbOpType = new CheckBox();
            this.cbTktLength = new CheckBox();
            this.rbtnMUURLCZ = new RadioButton();
            this.rbtnMUURLHK = new RadioButton();
            this.btnSave = new Button();
            GroupBox gbMUURL = new GroupBox();
            this.SuspendLayout();
            this.cbIsUseGarvenex.Location = new Point(20, 15);
            this.cbIsUseGarvenex.Size = new Size(300, 22);
            this.cbIsUseGarvenex.Text = "启用B2B专业版";
            this.cbOpType.Location = new Point(20, 42);
            this.cbOpType.Size = new Size(300, 22);
            this.cbOpType.Text = "半自动出票(支付前提示)";
            this.cbTktLength.Location = new Point(20, 69);
            this.cbTktLength.Size = new Size(300, 22);
            this.cbTktLength.Text = "复制票号时只取10位";
            gbMUURL.Location = new Point(20, 100);
            gbMUURL.Size = new Size(300, 50);
            gbMUURL.Text = "南航网站";
            this.rbtnMUURLCZ.Location = new Point(15, 20);
            this.rbtnMUURLCZ.Size = new Size(120, 22);
            this.rbtnMUURLCZ.Text = "南航官网";
            this.rbtnMUURLHK.Location = new Point(150, 20);
            this.rbtnMUURLHK.Size = new Size(120, 22);
            this.rbtnMUURLHK.Text = "南航B2B";
            gbMUURL.Controls.Add(this.rbtnMUURLCZ);
            gbMUURL.Controls.Add(this.rbtnMUURLHK);
            this.btnSave.Location = new Point(20, 165);
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.Text = "保 存";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.Controls.Add(this.cbIsUseGarvenex);
            this.Controls.Add(this.cbOpType);
            this.Controls.Add(this.cbTktLength);
            this.Controls.Add(gbMUURL);
            this.Controls.Add(this.btnSave);
            this.Name = "UC_B2BBaseSetting";
            this.Size = new Size(430, 360);
            this.Load += new EventHandler(this.UC_B2BBaseSetting_Load);
            this.ResumeLayout(false);
        }
    }
}
