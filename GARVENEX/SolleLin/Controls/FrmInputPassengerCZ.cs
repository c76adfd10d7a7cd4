using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using Carrier.Base;
using GARVENEX.CommonObject;

namespace GARVENEX.SolleLin.Controls
{
    /// <summary>
    /// 南航乘机人录入：显示下单返回的航班舱位数据，录入乘机人（最多9人，填了姓名的行提交）并提交到该订单
    /// </summary>
    public class FrmInputPassengerCZ : Form
    {
        private Label lblOrder = new Label();
        private List<XCtlOrderPsg> psgs = new List<XCtlOrderPsg>();
        private Button btnOK = new Button();
        private string orderNo = "";

        public FrmInputPassengerCZ()
        {
            Text = "乘机人信息";
            Size = new Size(800, 400);
            lblOrder.SetBounds(10, 10, 770, 20);
            Controls.Add(lblOrder);
            for (int i = 0; i < 9; i++)
            {
                XCtlOrderPsg psg = new XCtlOrderPsg(new PaxType[] { PaxType.ADT, PaxType.CHD });
                psg.Location = new Point(10, 35 + i * 30);
                psgs.Add(psg);
                Controls.Add(psg);
            }
            btnOK.SetBounds(680, 320, 90, 27);
            btnOK.Text = "提交订单";
            btnOK.Click += new EventHandler(btnOK_Click);
            Controls.Add(btnOK);
        }

        /// <summary>
        /// 下单返回的数据（orderNo=..&amp;flight=..&amp;cabin=..&amp;price=..）
        /// </summary>
        public string datastring
        {
            set
            {
                var q = HttpUtility.ParseQueryString(value ?? "");
                orderNo = q["orderNo"] ?? "";
                lblOrder.Text = "航班：" + q["flight"] + "  舱位：" + q["cabin"] + "  票价：" + q["price"] + "  订单号：" + orderNo;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            List<Passenger> list = new List<Passenger>();
            foreach (XCtlOrderPsg psg in psgs)
            {
                Passenger p = psg.GetInputPassengerInfo();
                if ((p.FamilyName + p.GivenName).Trim() != "")
                {
                    list.Add(p);
                }
            }
            if (list.Count == 0)
            {
                MessageBox.Show("请填写乘机人！");
                return;
            }
            string reply = InfoCache.Cache.cz.SubmitPassengers(orderNo, list);
            if (InfoCache.Cache.cz.ErrMsg != "")
            {
                MessageBox.Show("提交乘机人错误：" + InfoCache.Cache.cz.ErrMsg);
                return;
            }
            var q = HttpUtility.ParseQueryString(reply);
            MessageBox.Show("订单提交成功，订单编号为:" + q["orderNo"] + "，应付金额:" + q["amount"] + "元，请在订单管理中支付。");
            Close();
        }
    }
}
