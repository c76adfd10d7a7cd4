using System;
using System.Drawing;
using System.Windows.Forms;

namespace GARVENEX.AirLineB2B.Controls
{
    /// <summary>
    /// 处理中提示窗口
    /// </summary>
    public class LoadForm : Form
    {
        private static LoadForm instance;
        private readonly Timer closeTimer = new Timer();

        public static LoadForm Instance
        {
            get
            {
                if (instance == null || instance.IsDisposed)
                    instance = new LoadForm();
                return instance;
            }
        }

        public LoadForm()
        {
            instance = this;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(220, 50);
            Controls.Add(new Label { Text = "正在处理，请稍候...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            closeTimer.Interval = 2000;
            // Dispose, not Close: Mono ignores Close while a dialog (the policy choice) disables the form
            closeTimer.Tick += delegate { closeTimer.Stop(); Dispose(); };
            Shown += delegate { closeTimer.Start(); };
        }
    }
}
