using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GARVENEX.CarrierClass;

namespace GARVENEX.AirLineB2B.Controls
{
    /// <summary>
    /// 选择B2B政策：每条政策一个 XCtlPolicy，只能选一条；可改大客户编码、联系人、联系电话，可选保险
    /// </summary>
    public class XFrmSelPolicy : Form
    {
        public List<PolicyData> ps = new List<PolicyData>();
        public List<string> pnrinfo = new List<string>();
        /// <summary>
        /// 运价行
        /// </summary>
        public List<string> pf;
        /// <summary>
        /// 保险价格（每人）
        /// </summary>
        public List<string> ins;
        public string paircode;
        public string title;

        private readonly Label lblTitle = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft, Font = new Font("宋体", 10F, FontStyle.Bold) };
        private readonly TextBox txtPnrInfo = new TextBox { Dock = DockStyle.Top, Height = 90, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Font = new Font("宋体", 9F) };
        private readonly FlowLayoutPanel pnlPolicy = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
        private readonly TextBox txtVip = new TextBox { Width = 100 };
        private readonly TextBox txtLinkman = new TextBox { Width = 80 };
        private readonly TextBox txtPhone = new TextBox { Width = 100 };
        private readonly TextBox txtExt1 = new TextBox { Width = 80 };
        private readonly CheckBox chkIns = new CheckBox { Text = "购买保险", AutoSize = true, Visible = false };
        private readonly ComboBox cmbIns = new ComboBox { Width = 60, DropDownStyle = ComboBoxStyle.DropDownList, Visible = false };
        private readonly List<XCtlPolicy> ctls = new List<XCtlPolicy>();
        private decimal insAdded = 0;

        public XFrmSelPolicy()
        {
            Size = new Size(780, 520);
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            FlowLayoutPanel bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 64 };
            Button btnOK = new Button { Text = "确定", Width = 75 };
            Button btnCancel = new Button { Text = "取消", Width = 75, DialogResult = DialogResult.Cancel };
            bottom.Controls.AddRange(new Control[] {
                new Label { Text = "大客户编码", AutoSize = true, Padding = new Padding(0, 6, 0, 0) }, txtVip,
                new Label { Text = "联系人", AutoSize = true, Padding = new Padding(0, 6, 0, 0) }, txtLinkman,
                new Label { Text = "联系电话", AutoSize = true, Padding = new Padding(0, 6, 0, 0) }, txtPhone,
                new Label { Text = "备注", AutoSize = true, Padding = new Padding(0, 6, 0, 0) }, txtExt1,
                chkIns, cmbIns, btnOK, btnCancel });
            Controls.Add(pnlPolicy);
            Controls.Add(bottom);
            Controls.Add(txtPnrInfo);
            Controls.Add(lblTitle);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            btnOK.Click += btnOK_Click;
            chkIns.CheckedChanged += delegate { ApplyIns(); };
            cmbIns.SelectedIndexChanged += delegate { ApplyIns(); };
            Load += XFrmSelPolicy_Load;
        }

        public string paircodevip
        {
            get { return txtVip.Text.Trim(); }
            set { txtVip.Text = value; }
        }

        public string phone
        {
            get { return txtPhone.Text.Trim(); }
            set { txtPhone.Text = value; }
        }

        public string linkman
        {
            get { return txtLinkman.Text.Trim(); }
            set { txtLinkman.Text = value; }
        }

        public string ext1
        {
            get { return txtExt1.Text.Trim(); }
            set { txtExt1.Text = value; }
        }

        public bool NeedInsurance
        {
            get { return chkIns.Checked; }
        }

        /// <summary>
        /// 每人保险金额，没有选保险时为空
        /// </summary>
        public string insPay
        {
            get { return chkIns.Checked && cmbIns.SelectedItem != null ? cmbIns.SelectedItem.ToString() : ""; }
        }

        private void XFrmSelPolicy_Load(object sender, EventArgs e)
        {
            lblTitle.Text = title;
            List<string> lines = new List<string>(pnrinfo);
            if (pf != null)
                lines.AddRange(pf);
            txtPnrInfo.Text = string.Join(Environment.NewLine, lines.ToArray());
            if (ins != null && ins.Count > 0)
            {
                cmbIns.Items.AddRange(ins.ToArray());
                cmbIns.SelectedIndex = 0;
                chkIns.Visible = cmbIns.Visible = true;
            }
            for (int i = 0; i < ps.Count; i++)
            {
                XCtlPolicy ctl = new XCtlPolicy();
                ctl.Policy = ps[i];
                ctl.PIndex = i + 1;
                ctl.SelectPolicyChanged += ctl_SelectPolicyChanged;
                ctls.Add(ctl);
                pnlPolicy.Controls.Add(ctl);
            }
            if (ctls.Count > 0)
                ctls[0].SetSelected(true);
        }

        /// <summary>
        /// 点击的政策选中，其它的不选
        /// </summary>
        private void ctl_SelectPolicyChanged(object sender, SelectPolicyEventArgs e)
        {
            XCtlPolicy selected = sender as XCtlPolicy;
            foreach (XCtlPolicy ctl in ctls)
            {
                if (ctl != selected && ctl.GetSelected())
                    ctl.SetSelected(false);
            }
            if (selected != null && !selected.GetSelected())
                selected.SetSelected(true);
        }

        private void ApplyIns()
        {
            decimal now = 0;
            decimal.TryParse(insPay, out now);
            foreach (XCtlPolicy ctl in ctls)
                ctl.AddInsPay(now - insAdded);
            insAdded = now;
        }

        /// <summary>
        /// 选中的政策，没有选中时为 null
        /// </summary>
        public PolicyData GetSelectedPolicy()
        {
            foreach (XCtlPolicy ctl in ctls)
            {
                if (ctl.GetSelected())
                    return ctl.Policy;
            }
            return null;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (GetSelectedPolicy() == null)
            {
                MessageBox.Show("请选择政策！", "提示");
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// 选择国际航班政策：与国内相同，运价行显示在PNR内容下
    /// </summary>
    public class XFrmSelInternationalPolicy : XFrmSelPolicy
    {
    }
}
