using System.Drawing;
using System.Windows.Forms;

namespace GARVENEX.AirLineB2B.Controls
{
    /// <summary>
    /// 网页支付窗口
    /// </summary>
    public class FrmWebPay : Form
    {
        private static FrmWebPay instance;

        public static FrmWebPay Instance
        {
            get
            {
                if (instance == null || instance.IsDisposed)
                    instance = new FrmWebPay();
                return instance;
            }
        }

        private readonly WebBrowser web = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };

        private FrmWebPay()
        {
            Text = "网页支付";
            Size = new Size(900, 640);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(web);
        }
    }
}
