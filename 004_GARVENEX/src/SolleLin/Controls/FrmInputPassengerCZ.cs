using System.Drawing;
using System.Web;
using System.Windows.Forms;
using Carrier.Base;

namespace GARVENEX.SolleLin.Controls
{
    /// <summary>
    /// 南航乘机人录入：显示下单返回的航班舱位数据，录入乘机人
    /// </summary>
    public class FrmInputPassengerCZ : Form
    {
        private Label lblOrder = new Label();
        private XCtlOrderPsg psg = new XCtlOrderPsg(new PaxType[] { PaxType.ADT, PaxType.CHD });

        public FrmInputPassengerCZ()
        {
            Text = "乘机人信息";
            Size = new Size(800, 160);
            lblOrder.SetBounds(10, 10, 770, 20);
            psg.Location = new Point(10, 40);
            Controls.AddRange(new Control[] { lblOrder, psg });
        }

        /// <summary>
        /// 下单返回的数据（flight=..&amp;cabin=..&amp;price=..）
        /// </summary>
        public string datastring
        {
            set
            {
                var q = HttpUtility.ParseQueryString(value ?? "");
                lblOrder.Text = "航班：" + q["flight"] + "  舱位：" + q["cabin"] + "  票价：" + q["price"];
            }
        }
    }
}
