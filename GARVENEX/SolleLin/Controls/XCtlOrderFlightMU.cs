using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Carrier.Base;

namespace GARVENEX.SolleLin.Controls
{
    /// <summary>
    /// 东航下单页的航程与价格
    /// </summary>
    public class XCtlOrderFlightMU : UserControl
    {
        private Label lblRoute = new Label();
        private Label lblTime = new Label();
        private Label lblPrice = new Label();

        public routingInfo_MU routingInfo { get; set; }
        public List<paxPrice_MU> paxPrice { get; set; }
        public int AdtNum { get; set; }
        public int ChdNum { get; set; }

        public XCtlOrderFlightMU()
        {
            Size = new Size(950, 146);
            AdtNum = 1;
            lblRoute.SetBounds(10, 10, 900, 20);
            lblTime.SetBounds(10, 40, 900, 20);
            lblPrice.SetBounds(10, 80, 900, 20);
            lblPrice.ForeColor = Color.OrangeRed;
            Controls.AddRange(new Control[] { lblRoute, lblTime, lblPrice });
        }

        public void loadinfo()
        {
            if (routingInfo == null)
            {
                return;
            }
            lblRoute.Text = routingInfo.marketCarrier + routingInfo.marketFltNo + "  " + routingInfo.departCityName + routingInfo.departAirportName + routingInfo.departTerm
                + " - " + routingInfo.arriveCityName + routingInfo.arriveAirportName + routingInfo.arriveTerm + "  " + routingInfo.cabinCode + "舱  " + routingInfo.airPlane;
            lblTime.Text = "起飞：" + routingInfo.departDate + "    到达：" + routingInfo.arriveDate;
            LoadPrice();
        }

        /// <summary>
        /// 按成人、儿童人数合计票价
        /// </summary>
        public void LoadPrice()
        {
            lblPrice.Text = "合计：￥" + TotalPrice().ToString("0.00");
        }

        public decimal TotalPrice()
        {
            decimal total = 0;
            if (paxPrice == null)
            {
                return total;
            }
            foreach (paxPrice_MU p in paxPrice)
            {
                if (p.paxType == "ADT")
                {
                    total += p.tktprice * AdtNum;
                }
                else
                {
                    total += p.tktprice * ChdNum;
                }
            }
            return total;
        }
    }
}
