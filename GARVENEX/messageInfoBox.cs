using System;
using System.Drawing;
using System.Windows.Forms;
using GARVENEX.CommonObject;

namespace GARVENEX
{
    /// <summary>
    /// 最新消息窗口：显示平台滚动消息，停靠在屏幕右下角
    /// </summary>
    public class messageInfoBox : Form
    {
        private TextBox txtMsg;

        public messageInfoBox()
        {
            InitializeComponent();
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            this.Location = new Point(area.Right - this.Width, area.Bottom - this.Height);
            ShowMsg(InfoCache.Cache.GARVENEXMsgItem);
            InfoCache.Cache.GARVENEXMsgItem.OnChange += new InfoChangeHandler(ShowMsg);
        }

        private void ShowMsg(CommonItem item)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new InfoChangeHandler(ShowMsg), item);
                return;
            }
            txtMsg.Text = item.Info;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            InfoCache.Cache.GARVENEXMsgItem.OnChange -= new InfoChangeHandler(ShowMsg);
            base.OnFormClosed(e);
        }

        private void InitializeComponent()
        {
            this.txtMsg = new TextBox();
            this.SuspendLayout();
            this.txtMsg.Dock = DockStyle.Fill;
            this.txtMsg.Multiline = true;
            this.txtMsg.ReadOnly = true;
            this.txtMsg.BackColor = Color.White;
            this.ClientSize = new Size(300, 120);
            this.Controls.Add(this.txtMsg);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "最新消息";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
