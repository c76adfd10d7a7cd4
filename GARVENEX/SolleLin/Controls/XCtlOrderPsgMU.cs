using System.Drawing;
using System.Windows.Forms;
using Carrier.Base.Model;

namespace GARVENEX.SolleLin.Controls
{
    /// <summary>
    /// 东航下单页的一行乘机人
    /// </summary>
    public class XCtlOrderPsgMU : UserControl
    {
        public RadioButton rbtnADT = new RadioButton();
        public RadioButton rbtnCHD = new RadioButton();
        public TextBox txtName = new TextBox();
        public ComboBox cbCertificateType = new ComboBox();
        public TextBox txtIDNo = new TextBox();
        public TextBox txtMobile = new TextBox();
        public TextBox txtCardNo = new TextBox();

        public XCtlOrderPsgMU()
        {
            Size = new Size(950, 50);
            rbtnADT.Text = "成人";
            rbtnADT.Checked = true;
            rbtnADT.SetBounds(10, 14, 55, 20);
            rbtnCHD.Text = "儿童";
            rbtnCHD.SetBounds(65, 14, 55, 20);
            Label l1 = new Label { Text = "姓名", AutoSize = true, Location = new Point(125, 17) };
            txtName.SetBounds(160, 13, 90, 21);
            cbCertificateType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbCertificateType.SetBounds(260, 13, 110, 21);
            foreach (CertificateType t in System.Enum.GetValues(typeof(CertificateType)))
            {
                cbCertificateType.Items.Add(t);
            }
            cbCertificateType.SelectedItem = CertificateType.IDCard;
            txtIDNo.SetBounds(375, 13, 160, 21);
            Label l2 = new Label { Text = "手机", AutoSize = true, Location = new Point(545, 17) };
            txtMobile.SetBounds(580, 13, 110, 21);
            Label l3 = new Label { Text = "会员卡号", AutoSize = true, Location = new Point(700, 17) };
            txtCardNo.SetBounds(760, 13, 120, 21);
            Controls.AddRange(new Control[] { rbtnADT, rbtnCHD, l1, txtName, cbCertificateType, txtIDNo, l2, txtMobile, l3, txtCardNo });
            rbtnADT.CheckedChanged += delegate { GARVENEX.CommonObject.InfoCache.Cache.b2cmuorderPsgNum.Change(); };
        }
    }
}
