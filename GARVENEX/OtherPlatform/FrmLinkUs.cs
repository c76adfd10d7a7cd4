using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace GARVENEX.OtherPlatform
{
    /// <summary>
    /// 专业版官网
    /// </summary>
    public class FrmLinkUs : Form
    {
        private static FrmLinkUs instance;

        public static FrmLinkUs Instance
        {
            get
            {
                if (instance == null || instance.IsDisposed)
                {
                    instance = new FrmLinkUs();
                }
                return instance;
            }
        }

        private Label lbTip;
        private LinkLabel llbSite;

        /// <summary>
        /// 官网地址（AppSettings officialSiteUrl）
        /// </summary>
        private string siteUrl = GARVENEX.CarrierClass.Carrier.AppSetting.Get("officialSiteUrl");

        private FrmLinkUs()
        {
            InitializeComponent();
            llbSite.Text = siteUrl;
        }

        private void llbSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start(siteUrl);
            }
            catch (Exception ex)
            {
                MessageBox.Show("打开官网失败：" + ex.Message, "专业版官网");
            }
        }

        private void InitializeComponent()
        {
            this.lbTip = new Label();
            this.llbSite = new LinkLabel();
            this.SuspendLayout();
            this.lbTip.AutoSize = true;
            this.lbTip.Location = new Point(20, 20);
            this.lbTip.Text = "专业版官网：";
            this.llbSite.AutoSize = true;
            this.llbSite.Location = new Point(20, 50);
            this.llbSite.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llbSite_LinkClicked);
            this.ClientSize = new Size(360, 100);
            this.Controls.Add(this.lbTip);
            this.Controls.Add(this.llbSite);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Icon = global::GARVENEX.Properties.Resources.garvenex16;
            this.Name = "FrmLinkUs";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "专业版官网";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
