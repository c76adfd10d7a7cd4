using System;
using System.Text;
using System.Windows.Forms;

namespace GARVENEX.MISATOR.Controls
{
    /// <summary>
    /// 联合出票平台网页(订单、支付、政策)，有data时以POST提交
    /// </summary>
    public class FrmWebOrder : GARVENEX.CommonObject.BaseObj.FHBaseForm
    {
        public string strTitle { get; set; }
        public string strurl { get; set; }
        public byte[] data { get; set; }

        private TextBox txtUrl;
        private WebBrowser web;

        public FrmWebOrder()
        {
            InitializeComponent();
        }

        private void FrmWebOrder_Load(object sender, EventArgs e)
        {
            this.Text = strTitle;
            this.txtUrl.Text = data == null ? strurl : strurl + Environment.NewLine + Encoding.Default.GetString(data);
            GARVENEX.CommonFunction.Logger.Info("打开平台页面：" + this.txtUrl.Text);
            if (string.IsNullOrEmpty(strurl)) return;
            if (data == null)
            {
                this.web.Navigate(strurl);
            }
            else
            {
                this.web.Navigate(strurl, null, data, "Content-Type: application/x-www-form-urlencoded\r\n");
            }
        }

        private void InitializeComponent()
        {
            this.txtUrl = new TextBox();
            this.web = new WebBrowser();
            this.SuspendLayout();
            this.txtUrl.Dock = DockStyle.Top;
            this.txtUrl.Multiline = true;
            this.txtUrl.ReadOnly = true;
            this.txtUrl.Height = 36;
            this.txtUrl.Name = "txtUrl";
            this.web.Dock = DockStyle.Fill;
            this.web.MinimumSize = new System.Drawing.Size(20, 20);
            this.web.Name = "web";
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.web);
            this.Controls.Add(this.txtUrl);
            this.Icon = GARVENEX.Properties.Resources.garvenex16;
            this.Name = "FrmWebOrder";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.FrmWebOrder_Load);
            this.ResumeLayout(false);
        }
    }
}
