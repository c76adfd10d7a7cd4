using System.Drawing;
using System.Windows.Forms;

namespace PopupControl
{
    /// <summary>
    /// 以下拉方式显示任意控件的弹出框
    /// </summary>
    public class Popup : ToolStripDropDown
    {
        private Control content;
        private ToolStripControlHost host;

        public Popup(Control content)
        {
            this.content = content;
            AutoSize = false;
            DoubleBuffered = true;
            ResizeRedraw = true;
            Padding = Margin = Padding.Empty;
            host = new ToolStripControlHost(content);
            host.Padding = host.Margin = Padding.Empty;
            host.AutoSize = false;
            Size = content.Size;
            Items.Add(host);
        }

        public Control Content
        {
            get { return content; }
        }

        /// <summary>
        /// 是否可调整大小
        /// </summary>
        public bool Resizable { get; set; }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            if (host != null)
            {
                host.Size = Size - Padding.Size;
            }
        }

        /// <summary>
        /// Hides by closing: under Mono, Show makes the drop-down the keyboard capture and a click tracker, which
        /// only Escape's dismiss and Close undo; left to a plain Hide they reach the popup after Dispose.
        /// </summary>
        public new void Hide()
        {
            ProcessDialogKey(Keys.Escape);
            Close();
        }

        /// <summary>
        /// 在控件下方显示
        /// </summary>
        public void Show(Control control)
        {
            Show(control, new Point(0, control.Height));
        }
    }
}
