using System;
using System.Drawing;
using System.Windows.Forms;
using Carrier.Base;
using GARVENEX.AirLineB2B.OP;
using GARVENEX.CarrierClass;

namespace GARVENEX.AirLineB2B.Controls
{
    /// <summary>
    /// 航司B2B登录：确定后 ic 为已登录的会话
    /// </summary>
    public class FrmCarrierLogin : Form
    {
        public CarrierInfo carrierInfo;
        public ICarrier ic;

        private readonly TextBox txtUser = new TextBox { Location = new Point(90, 20), Width = 160 };
        private readonly TextBox txtPwd = new TextBox { Location = new Point(90, 52), Width = 160, UseSystemPasswordChar = true };

        public FrmCarrierLogin()
        {
            Text = "B2B登录";
            ClientSize = new Size(280, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            Button btnOK = new Button { Text = "登录", Location = new Point(90, 90), Width = 75 };
            Button btnCancel = new Button { Text = "取消", Location = new Point(175, 90), Width = 75, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] {
                new Label { Text = "B2B账号", Location = new Point(20, 23), AutoSize = true }, txtUser,
                new Label { Text = "密码", Location = new Point(20, 55), AutoSize = true }, txtPwd, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            btnOK.Click += btnOK_Click;
            Load += delegate
            {
                Text = carrierInfo.getCarrierName() + " B2B登录";
                txtUser.Text = carrierInfo.b2bUserName;
                txtPwd.Text = carrierInfo.b2bUserPass;
            };
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            carrierInfo.b2bUserName = txtUser.Text.Trim();
            carrierInfo.b2bUserPass = txtPwd.Text;
            ic = GarvenexOP.getICarrier(carrierInfo);
            if (ic == null)
            {
                MessageBox.Show("系统暂不支持该航空公司：" + carrierInfo.carrierCode, "提示");
                return;
            }
            if (!ic.GetLoginStatus())
            {
                MessageBox.Show("登录失败，请检查B2B账号和密码！", "提示");
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
