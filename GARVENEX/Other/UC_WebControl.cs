using System;
using System.Drawing;
using System.Windows.Forms;
using GARVENEX.CommonObject;

namespace GARVENEX.Other
{
    /// <summary>
    /// 网页显示控件：标题栏、刷新按钮和浏览器
    /// </summary>
    public class UC_WebControl : UserControl
    {
        private Panel plTitle;
        private Label lbTitle;
        private Button btnRefresh;
        private WebBrowser webBrowser;

        /// <summary>
        /// 点击刷新时通知的事项
        /// </summary>
        private CommonItem refreshItem;

        public UC_WebControl(CommonItem refreshItem, string title)
        {
            this.refreshItem = refreshItem;
            InitializeComponent();
            lbTitle.Text = title;
        }

        /// <summary>
        /// 当前显示的网页内容
        /// </summary>
        public string GetDocument()
        {
            return webBrowser.DocumentText;
        }

        /// <summary>
        /// 显示网页内容
        /// </summary>
        public void SetDocument(string html)
        {
            webBrowser.DocumentText = html;
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            if (refreshItem != null)
            {
                refreshItem.Change();
            }
        }

        private void InitializeComponent()
        {
            this.plTitle = new Panel();
            this.lbTitle = new Label();
            this.btnRefresh = new Button();
            this.webBrowser = new WebBrowser();
            this.plTitle.SuspendLayout();
            this.SuspendLayout();
            this.plTitle.Controls.Add(this.btnRefresh);
            this.plTitle.Controls.Add(this.lbTitle);
            this.plTitle.Dock = DockStyle.Top;
            this.plTitle.Height = 28;
            this.lbTitle.AutoSize = true;
            this.lbTitle.Location = new Point(6, 7);
            this.btnRefresh.Text = "刷新";
            this.btnRefresh.Dock = DockStyle.Right;
            this.btnRefresh.Width = 60;
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            this.webBrowser.Dock = DockStyle.Fill;
            this.webBrowser.ScriptErrorsSuppressed = true;
            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.plTitle);
            this.Name = "UC_WebControl";
            this.Size = new Size(800, 500);
            this.plTitle.ResumeLayout(false);
            this.plTitle.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
