using System;
using System.Drawing;
using System.Windows.Forms;
using GARVENEX.CommonObject;
using GARVENEX.CommonObject.BaseObj;
using GARVENEX.CommonObject.Control;
using GARVENEX.GARVENEXSetting.OP;

namespace GARVENEX.GARVENEXSetting.Controls
{
    /// <summary>
    /// 基础设置: 自动升级、打印、办公室号、航站区域、佣金显示、默认出发/到达三字码
    /// </summary>
    public class UC_Set : FHBaseUserControl
    {
        private static UC_Set _instance;
        private static object objLock = new object();

        private CheckBox cbAutoClientUpdate;
        private CheckBox cbShowCommission;
        private CheckBox cbIsBoloOne;
        private TextBox txtPrinterNo;
        private TextBox txtOfficeNum;
        private ComboBox cbFlightArea;
        private TextBox txtFromSzm;
        private TextBox txtToSzm;
        private Button btnSave;

        public static UC_Set Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    lock (objLock)
                    {
                        if (_instance == null || _instance.IsDisposed)
                        {
                            _instance = new UC_Set();
                        }
                    }
                }
                return _instance;
            }
        }

        public UC_Set()
        {
            InitializeComponent();
        }

        private void UC_Set_Load(object sender, EventArgs e)
        {
            cbAutoClientUpdate.Checked = InfoCache.AutoClientUpdate;
            cbShowCommission.Checked = InfoCache.Cache.ShowCommission;
            cbIsBoloOne.Checked = InfoCache.printSettingItem.IsBoloOne == "1";
            txtPrinterNo.Text = InfoCache.printSettingItem.PrinterNo;
            txtOfficeNum.Text = InfoCache.OfficeNum;
            cbFlightArea.Text = InfoCache.FlightArea;
            txtFromSzm.Text = InfoCache.DefaultFromSzm;
            txtToSzm.Text = InfoCache.DefaultToSzm;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                BasicSetting.AutoClientUpdate = cbAutoClientUpdate.Checked;
                BasicSetting.ShowCommission = cbShowCommission.Checked;
                BasicSetting.IsBoloOne = cbIsBoloOne.Checked ? "1" : "0";
                BasicSetting.PrinterNo = txtPrinterNo.Text.Trim();
                BasicSetting.OfficeNum = txtOfficeNum.Text.Trim();
                BasicSetting.FlightArea = cbFlightArea.Text;
                SettingOP.UpdateBasicSet();
                DefalutSzmItem.DefaultFromSzm = txtFromSzm.Text.Trim().ToUpper();
                SettingOP.UpdateDefaultFromSzm();
                DefalutSzmItem.DefaultToSzm = txtToSzm.Text.Trim().ToUpper();
                SettingOP.UpdateDefaultToSzm();
                MyMessageBox.Show("保存成功", "提示");
            }
            catch (SettingException ex)
            {
                MyMessageBox.Show(ex.Message, "提示");
            }
            catch (System.Exception ex)
            {
                MyMessageBox.Show("系统错误,错误信息:" + ex.ToString(), "提示");
            }
        }

        private void InitializeComponent()
        {
            this.cbAutoClientUpdate = new CheckBox();
            this.cbShowCommission = new CheckBox();
            this.cbIsBoloOne = new CheckBox();
            this.txtPrinterNo = new TextBox();
            this.txtOfficeNum = new TextBox();
            this.cbFlightArea = new ComboBox();
            this.txtFromSzm = new TextBox();
            this.txtToSzm = new TextBox();
            this.btnSave = new Button();
            this.SuspendLayout();
            this.cbAutoClientUpdate.Location = new Point(20, 15);
            this.cbAutoClientUpdate.Size = new Size(200, 22);
            this.cbAutoClientUpdate.Text = "启动时自动升级客户端";
            this.cbShowCommission.Location = new Point(20, 42);
            this.cbShowCommission.Size = new Size(200, 22);
            this.cbShowCommission.Text = "显示佣金";
            this.cbIsBoloOne.Location = new Point(20, 69);
            this.cbIsBoloOne.Size = new Size(200, 22);
            this.cbIsBoloOne.Text = "行程单逐张打印";
            this.Controls.Add(NewLabel("打印机编号:", 20, 101));
            this.txtPrinterNo.Location = new Point(130, 98);
            this.txtPrinterNo.Size = new Size(150, 21);
            this.Controls.Add(NewLabel("办公室号:", 20, 128));
            this.txtOfficeNum.Location = new Point(130, 125);
            this.txtOfficeNum.Size = new Size(150, 21);
            this.Controls.Add(NewLabel("航站区域:", 20, 155));
            this.cbFlightArea.Items.AddRange(new object[] { "0", "1", "2", "3" });
            this.cbFlightArea.Location = new Point(130, 152);
            this.cbFlightArea.Size = new Size(150, 20);
            this.Controls.Add(NewLabel("默认出发三字码:", 20, 182));
            this.txtFromSzm.Location = new Point(130, 179);
            this.txtFromSzm.MaxLength = 3;
            this.txtFromSzm.Size = new Size(150, 21);
            this.Controls.Add(NewLabel("默认到达三字码:", 20, 209));
            this.txtToSzm.Location = new Point(130, 206);
            this.txtToSzm.MaxLength = 3;
            this.txtToSzm.Size = new Size(150, 21);
            this.btnSave.Location = new Point(130, 245);
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.Text = "保 存";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.Controls.Add(this.cbAutoClientUpdate);
            this.Controls.Add(this.cbShowCommission);
            this.Controls.Add(this.cbIsBoloOne);
            this.Controls.Add(this.txtPrinterNo);
            this.Controls.Add(this.txtOfficeNum);
            this.Controls.Add(this.cbFlightArea);
            this.Controls.Add(this.txtFromSzm);
            this.Controls.Add(this.txtToSzm);
            this.Controls.Add(this.btnSave);
            this.Name = "UC_Set";
            this.Size = new Size(580, 360);
            this.Load += new EventHandler(this.UC_Set_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private static Label NewLabel(string text, int x, int y)
        {
            return new Label { Text = text, Location = new Point(x, y), Size = new Size(105, 20) };
        }
    }
}
