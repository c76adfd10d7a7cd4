using System;
using System.Drawing;
using System.Windows.Forms;
using Carrier.Base;
using GARVENEX.CommonObject;

namespace GARVENEX.SolleLin.Controls
{
    /// <summary>
    /// 东航航班查询：每个航班一张 XCtlFlightMU 卡片
    /// </summary>
    public class FrmSearchMU : Form
    {
        internal TextBox txtDep = new TextBox();
        internal TextBox txtArr = new TextBox();
        internal DateTimePicker dtDate = new DateTimePicker();
        private Button btnSearch = new Button();
        internal FlowLayoutPanel panelFlights = new FlowLayoutPanel();

        public FrmSearchMU()
        {
            Text = "东航航班查询";
            Size = new Size(820, 600);
            Label l1 = new Label { Text = "出发", AutoSize = true, Location = new Point(10, 14) };
            txtDep.SetBounds(45, 10, 60, 21);
            Label l2 = new Label { Text = "到达", AutoSize = true, Location = new Point(115, 14) };
            txtArr.SetBounds(150, 10, 60, 21);
            dtDate.SetBounds(220, 10, 120, 21);
            dtDate.Format = DateTimePickerFormat.Short;
            dtDate.Value = DateTime.Now.Date.AddDays(1);
            btnSearch.SetBounds(350, 8, 75, 25);
            btnSearch.Text = "查询";
            btnSearch.Click += new EventHandler(btnSearch_Click);
            panelFlights.SetBounds(0, 40, 804, 520);
            panelFlights.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelFlights.FlowDirection = FlowDirection.TopDown;
            panelFlights.WrapContents = false;
            panelFlights.AutoScroll = true;
            Controls.AddRange(new Control[] { l1, txtDep, l2, txtArr, dtDate, btnSearch, panelFlights });
            AcceptButton = btnSearch;
        }

        internal void btnSearch_Click(object sender, EventArgs e)
        {
            if (txtDep.Text.Trim() == "" || txtArr.Text.Trim() == "")
            {
                MessageBox.Show("请输入出发地和到达地！");
                return;
            }
            while (panelFlights.Controls.Count > 0)
            {
                Control old = panelFlights.Controls[0];
                panelFlights.Controls.RemoveAt(0);
                old.Dispose();
            }
            FlightSearchResultMU r = InfoCache.Cache.mu.AirSearchFlight(txtDep.Text.Trim().ToUpper(), txtArr.Text.Trim().ToUpper(), dtDate.Value.ToString("yyyy-MM-dd"));
            if (r.resultMsg != "")
            {
                MessageBox.Show(r.resultMsg);
                return;
            }
            foreach (FlightItemMU f in r.flights)
            {
                XCtlFlightMU ctl = new XCtlFlightMU();
                ctl.FlightItem = f;
                panelFlights.Controls.Add(ctl);
            }
        }
    }
}
