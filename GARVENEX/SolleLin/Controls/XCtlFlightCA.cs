using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Carrier.Base;
using GARVENEX.CommonObject;

namespace GARVENEX.SolleLin.Controls
{
    /// <summary>
    /// 国航航班列表：每个航班一行，各舱位价格可点选；点选后取该舱位价格明细并通知查询窗口
    /// </summary>
    public class XCtlFlightCA : UserControl
    {
        private static readonly string[] cabins = { "F", "C", "Y1", "Y2", "Y3" };

        public XCtlFlightCA()
        {
            AutoScroll = true;
            Dock = DockStyle.Fill;
        }

        public List<FlightItemCA> flights
        {
            set
            {
                Controls.Clear();
                int y = 3;
                foreach (FlightItemCA f in value)
                {
                    Label l = new Label();
                    l.SetBounds(3, y + 5, 330, 18);
                    l.Text = f.Flight + "  " + f.Depart + " - " + f.Arrive + "  " + f.Airports + "  " + f.flightType + (f.isShare ? "  " + f.shareTip : "");
                    Controls.Add(l);
                    int x = 340;
                    foreach (string c in cabins)
                    {
                        string price = (string)typeof(FlightItemCA).GetProperty("Price" + c).GetValue(f, null);
                        string index = (string)typeof(FlightItemCA).GetProperty("index" + c).GetValue(f, null);
                        if (!string.IsNullOrEmpty(price))
                        {
                            RadioButton rb = new RadioButton();
                            rb.SetBounds(x, y + 2, 80, 22);
                            rb.Text = c.Substring(0, 1) + " ￥" + price;
                            rb.Tag = index;
                            rb.CheckedChanged += new EventHandler(rb_CheckedChanged);
                            Controls.Add(rb);
                        }
                        x += 82;
                    }
                    y += 28;
                }
            }
        }

        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            if (!rb.Checked)
            {
                return;
            }
            foreach (Control c in Controls)
            {
                if (c is RadioButton && c != rb)
                {
                    ((RadioButton)c).Checked = false;
                }
            }
            FlightSearchResultCA r = InfoCache.Cache.ca.getSimpleTaxInfo((string)rb.Tag);
            InfoCache.Cache.b2cCaPriceItem.items = r.items ?? new List<ItemPriceCA>();
            InfoCache.Cache.b2cCaPriceItem.Info = (string)rb.Tag;
            InfoCache.Cache.b2cCaPriceItem.Change();
        }
    }

    /// <summary>
    /// 国航订单确认：显示所选航班和价格明细
    /// </summary>
    public class FrmConfirmCA : Form
    {
        private Label lblFlight = new Label();
        private DataGridView dgvPrice = new DataGridView();
        private Button btnOK = new Button();

        public FlightSearchResultCA re { get; set; }

        public FrmConfirmCA()
        {
            Text = "订单确认";
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(420, 300);
            lblFlight.SetBounds(10, 10, 390, 20);
            dgvPrice.SetBounds(10, 35, 390, 180);
            dgvPrice.ReadOnly = true;
            dgvPrice.AllowUserToAddRows = false;
            dgvPrice.Columns.Add("item", "项目");
            dgvPrice.Columns.Add("price", "金额");
            btnOK.SetBounds(165, 225, 75, 25);
            btnOK.Text = "确定";
            btnOK.DialogResult = DialogResult.OK;
            Controls.AddRange(new Control[] { lblFlight, dgvPrice, btnOK });
            AcceptButton = btnOK;
        }

        public void load()
        {
            lblFlight.Text = re.flights[0].Flight + "  " + re.flights[0].Cabin + "舱  " + re.TripName;
            dgvPrice.Rows.Clear();
            foreach (ItemPriceCA i in re.items)
            {
                dgvPrice.Rows.Add(i.item, i.price);
            }
        }
    }
}
