using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Carrier.Base;
using GARVENEX.Entity.Model;
using GARVENEX.SolleLin.Common;

namespace GARVENEX.SolleLin.Controls
{
    /// <summary>
    /// 按所选行程录入乘机人
    /// </summary>
    public class FrmPassengerInput : Form
    {
        public FrmPassengerInput(ICarrierBase carrier, CarrierContext context, FlightSearchFilter filter, List<FlightCabinSelectedItem> selected)
        {
            Text = "乘机人信息:" + carrier.AirCorpName;
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(800, 120 + 30 * (selected.Count + filter.Amount_ADT + filter.Amount_CNN + filter.Amount_INF));
            int y = 10;
            foreach (FlightCabinSelectedItem s in selected)
            {
                Label l = new Label();
                l.SetBounds(10, y, 770, 20);
                l.Text = s.FlightItem.FlightNo + "  " + s.FlightItem.DepartAirport + "-" + s.FlightItem.ArriveAirport + "  " + s.FlightItem.DepartTime.ToString("yyyy-MM-dd HH:mm") + "  " + s.CabinPriceItem.Cabin + "舱 ￥" + s.CabinPriceItem.Price;
                Controls.Add(l);
                y += 30;
            }
            int[] counts = { filter.Amount_ADT, filter.Amount_CNN, filter.Amount_INF };
            PaxType[] types = { PaxType.ADT, PaxType.CHD, PaxType.INF };
            for (int t = 0; t < 3; t++)
            {
                for (int i = 0; i < counts[t]; i++)
                {
                    XCtlOrderPsg psg = new XCtlOrderPsg(new PaxType[] { types[t] });
                    psg.Location = new Point(10, y);
                    Controls.Add(psg);
                    y += 30;
                }
            }
        }
    }
}
