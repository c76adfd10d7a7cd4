using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Carrier.Base;

namespace GARVENEX.AirLineB2B.Controls
{
    /// <summary>
    /// 出票结果：支付信息与各乘客票号
    /// </summary>
    public class XFrmTktOut : Form
    {
        public string pay;
        public string title;
        public string pay_logon_id;
        public string pay_type;
        public string available_balance;
        public string credit_available_amount;
        public string contract_credit_available_amount;
        public string airOrderNo;
        public List<CommTktInfo> tkts = new List<CommTktInfo>();

        private readonly Label lblTitle = new Label { Dock = DockStyle.Top, Height = 26, TextAlign = ContentAlignment.MiddleLeft, Font = new Font("宋体", 10F, FontStyle.Bold) };
        private readonly Label lblPay = new Label { Dock = DockStyle.Top, Height = 60 };
        private readonly DataGridView dgvTkt = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };

        public XFrmTktOut()
        {
            Size = new Size(560, 340);
            StartPosition = FormStartPosition.CenterScreen;
            dgvTkt.Columns.Add("seq", "序号");
            dgvTkt.Columns.Add("name", "乘客姓名");
            dgvTkt.Columns.Add("id", "证件号");
            dgvTkt.Columns.Add("tktno", "票号");
            Controls.Add(dgvTkt);
            Controls.Add(lblPay);
            Controls.Add(lblTitle);
            Load += XFrmTktOut_Load;
        }

        private void XFrmTktOut_Load(object sender, EventArgs e)
        {
            lblTitle.Text = title;
            lblPay.Text = string.Format("订单号：{0}    支付金额：{1}\r\n支付账号：{2}    支付方式：{3}\r\n可用余额：{4}    信用可用额度：{5}    签约可用额度：{6}",
                airOrderNo, pay, pay_logon_id, pay_type, available_balance, credit_available_amount, contract_credit_available_amount);
            if (tkts == null)
                return;
            foreach (CommTktInfo t in tkts)
            {
                dgvTkt.Rows.Add(t.seq, t.name, t.id, t.tktno);
            }
        }
    }
}
