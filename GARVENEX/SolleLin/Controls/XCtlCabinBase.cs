using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Common.Helpers;
using GARVENEX.CommonObject;
using GARVENEX.Entity.Model;

namespace GARVENEX.SolleLin.Controls
{
    /// <summary>
    /// 接口供应商航班的舱位行，预订后进入乘机人录入
    /// </summary>
    public class XCtlCabinBase : UserControl
    {
        private Label lblCabin = new Label();
        private Label lblPrice = new Label();
        private Button btnBook = new Button();

        public object orderData { get; set; }
        public List<Passenger> paxList { get; set; }
        public FlightItem orderResult { get; set; }
        public HttpWebClient WebClient { get; set; }

        public XCtlCabinBase()
        {
            Size = new Size(700, 30);
            lblCabin.SetBounds(3, 8, 300, 18);
            lblPrice.SetBounds(310, 8, 150, 18);
            lblPrice.ForeColor = Color.OrangeRed;
            btnBook.SetBounds(600, 3, 75, 24);
            btnBook.Text = "预订";
            btnBook.Click += new EventHandler(btnBook_Click);
            Controls.AddRange(new Control[] { lblCabin, lblPrice, btnBook });
        }

        private CabinPriceItem cab;
        public CabinPriceItem Cab
        {
            get { return cab; }
            set
            {
                cab = value;
                lblCabin.Text = cab.PriceType + "  " + cab.Cabin + "舱  " + (cab.Seat > 9 ? "充足" : "剩余" + cab.Seat + "个");
                lblPrice.Text = "￥" + cab.Price;
            }
        }

        private void btnBook_Click(object sender, EventArgs e)
        {
            // 乘机人录入只读 CabinPriceItems[0]，即选中的舱位
            FlightItem fi = (FlightItem)orderResult.GetType().GetMethod("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(orderResult, null);
            fi.CabinPriceItems = new List<CabinPriceItem> { cab };
            FrmInputPassenger frm = FrmInputPassenger.Instance;
            frm.flightItem = fi;
            frm.orderData = orderData;
            frm.paxList = paxList;
            frm.WebClient = WebClient;
            frm.Show();
        }
    }
}
