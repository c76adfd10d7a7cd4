using System.Drawing;
using System.Windows.Forms;
using GARVENEX.Entity.Model;

namespace GARVENEX.SolleLin.Controls
{
    /// <summary>
    /// 乘机人录入页的航班信息
    /// </summary>
    public class XCtlOrderFlight : UserControl
    {
        private Label lblFlight = new Label();

        public XCtlOrderFlight()
        {
            Size = new Size(780, 30);
            lblFlight.SetBounds(3, 8, 770, 18);
            Controls.Add(lblFlight);
        }

        public FlightItem flightInfo
        {
            set
            {
                lblFlight.Text = value.FlightNo + "  " + value.DepartAirport + value.DepartTerm + " " + value.DepartTime.ToString("yyyy-MM-dd HH:mm")
                    + " - " + value.ArriveAirport + value.ArriveTerm + " " + value.ArriveTime.ToString("HH:mm") + "  " + value.CabinPriceItems[0].Cabin + "舱 ￥" + value.CabinPriceItems[0].Price;
            }
        }
    }
}
