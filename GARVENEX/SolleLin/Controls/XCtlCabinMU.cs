using System;
using System.Drawing;
using System.Windows.Forms;
using Carrier.Base;
using GARVENEX.CommonObject;

namespace GARVENEX.SolleLin.Controls
{
    /// <summary>
    /// 东航舱位行：显示产品、舱位、余座和价格，预订后进入乘机人录入
    /// </summary>
    public class XCtlCabinMU : UserControl
    {
        private Label lblProduct = new Label();
        private Label lblCabin = new Label();
        private Label lblPrice = new Label();
        private Button btnBook = new Button();

        public XCtlCabinMU()
        {
            Size = new Size(700, 30);
            lblProduct.SetBounds(3, 8, 260, 18);
            lblCabin.SetBounds(270, 8, 160, 18);
            lblPrice.SetBounds(440, 8, 120, 18);
            lblPrice.ForeColor = Color.OrangeRed;
            btnBook.SetBounds(600, 3, 75, 24);
            btnBook.Text = "预订";
            btnBook.Click += new EventHandler(btnBook_Click);
            Controls.AddRange(new Control[] { lblProduct, lblCabin, lblPrice, btnBook });
        }

        private CabinItemMU cab;
        public CabinItemMU Cab
        {
            get { return cab; }
            set
            {
                cab = value;
                lblProduct.Text = cab.productNm;
                lblCabin.Text = cab.cabinCode + "舱  余座:" + cab.cabinLeft;
                lblPrice.Text = "￥" + cab.price;
            }
        }

        private void btnBook_Click(object sender, EventArgs e)
        {
            // index is "route,product", as AirSearchFlight fills it
            string[] idx = cab.index.Split(',');
            btnBook.Enabled = false;
            try
            {
                OrderPreIn_Price_MU oi = InfoCache.Cache.mu.getSimpleTaxInfo(idx[0], idx[1], cab.sessionId);
                if (InfoCache.Cache.mu.ErrMsg != "" || oi == null)
                {
                    MessageBox.Show(InfoCache.Cache.mu.ErrMsg);
                    return;
                }
                FrmInputPassengerMU.Instance.oi = oi;
                FrmInputPassengerMU.Instance.Show();
            }
            finally
            {
                btnBook.Enabled = true;
            }
        }
    }
}
