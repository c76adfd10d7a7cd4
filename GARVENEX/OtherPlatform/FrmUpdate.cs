using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GARVENEX.CommonObject;

namespace GARVENEX.OtherPlatform
{
    /// <summary>
    /// 检查升级
    /// </summary>
    public class FrmUpdate : Form
    {
        private static FrmUpdate instance;

        public static FrmUpdate Instance
        {
            get
            {
                if (instance == null || instance.IsDisposed)
                {
                    instance = new FrmUpdate();
                }
                return instance;
            }
        }

        private Label lbCurrent;
        private Label lbLatest;
        private TextBox txtDescription;
        private Button btnUpdate;
        private Button btnClose;

        /// <summary>
        /// 升级描述
        /// </summary>
        private List<string> resultItems;

        private FrmUpdate()
        {
            InitializeComponent();
        }

        private void FrmUpdate_Shown(object sender, EventArgs e)
        {
            lbCurrent.Text = "当前版本：" + InfoCache.GARVENEXVersion;
            lbLatest.Text = "正在检查升级...";
            txtDescription.Text = "";
            btnUpdate.Enabled = false;
            new Thread(new ThreadStart(CheckUpdate)).Start();
        }

        private void CheckUpdate()
        {
            List<string> items = update.getUpdateInfo(GARVENEX.CarrierClass.Carrier.AppSetting.Get("autoUpdateUrl"), "/index.html",
                Application.StartupPath + @"\UpdateArchive", 1);
            try
            {
                this.Invoke(new MethodInvoker(() => ShowUpdateInfo(items)));
            }
            catch
            { }
        }

        private void ShowUpdateInfo(List<string> items)
        {
            resultItems = items;
            if (items == null)
            {
                lbLatest.Text = "检查升级失败，无法连接升级服务器";
                return;
            }
            decimal latest, current;
            bool hasNew = decimal.TryParse(items[1], out latest)
                && (!decimal.TryParse(InfoCache.GARVENEXVersion, out current) || latest > current);
            lbLatest.Text = "最新版本：" + items[1] + "（" + items[2] + "）" + (hasNew ? "" : "  已是最新版本");
            txtDescription.Text = items[4];
            btnUpdate.Enabled = hasNew;
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                string tempFileCompare = @"garvenex-updata";
                string allPath = Application.StartupPath + @"\UpdateArchive" + tempFileCompare + @".zip";
                update.installUpdateRestart(resultItems[3], resultItems[4], "cmd /c start " + Application.StartupPath + @"\UpdateArchive",
                    tempFileCompare, allPath, "version", Application.StartupPath + @"\OperationJuhe.dll", resultItems[1]);
                Application.Exit();
            }
            catch (Exception ex)
            {
                MessageBox.Show("升级失败：" + ex.Message, "检查升级");
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lbCurrent = new Label();
            this.lbLatest = new Label();
            this.txtDescription = new TextBox();
            this.btnUpdate = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.lbCurrent.AutoSize = true;
            this.lbCurrent.Location = new Point(15, 15);
            this.lbLatest.AutoSize = true;
            this.lbLatest.Location = new Point(15, 40);
            this.txtDescription.Location = new Point(15, 65);
            this.txtDescription.Multiline = true;
            this.txtDescription.ReadOnly = true;
            this.txtDescription.ScrollBars = ScrollBars.Vertical;
            this.txtDescription.Size = new Size(370, 120);
            this.btnUpdate.Location = new Point(220, 195);
            this.btnUpdate.Size = new Size(75, 25);
            this.btnUpdate.Text = "升级";
            this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);
            this.btnClose.Location = new Point(310, 195);
            this.btnClose.Size = new Size(75, 25);
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.ClientSize = new Size(400, 235);
            this.Controls.Add(this.lbCurrent);
            this.Controls.Add(this.lbLatest);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Icon = global::GARVENEX.Properties.Resources.garvenex16;
            this.Name = "FrmUpdate";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "检查升级";
            this.Shown += new EventHandler(this.FrmUpdate_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
