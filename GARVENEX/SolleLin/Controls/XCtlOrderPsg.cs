using System;
using System.Drawing;
using System.Windows.Forms;
using Carrier.Base;
using Carrier.Base.Model;
using GARVENEX.CommonObject;

namespace GARVENEX.SolleLin.Controls
{
    /// <summary>
    /// 乘机人录入页的一行乘机人
    /// </summary>
    public class XCtlOrderPsg : UserControl
    {
        private ComboBox cbPaxType = new ComboBox();
        private TextBox txtFamilyName = new TextBox();
        private TextBox txtGivenName = new TextBox();
        private ComboBox cbCertificateType = new ComboBox();
        private TextBox txtCertificateNo = new TextBox();
        private DateTimePicker dtBorn = new DateTimePicker();
        private TextBox txtMobile = new TextBox();

        public XCtlOrderPsg(PaxType[] paxTypes)
        {
            Size = new Size(780, 30);
            cbPaxType.DropDownStyle = cbCertificateType.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (PaxType t in paxTypes)
            {
                cbPaxType.Items.Add(t);
            }
            cbPaxType.SelectedIndex = 0;
            foreach (CertificateType t in Enum.GetValues(typeof(CertificateType)))
            {
                cbCertificateType.Items.Add(t);
            }
            cbCertificateType.SelectedItem = CertificateType.IDCard;
            dtBorn.Format = DateTimePickerFormat.Short;
            dtBorn.Value = DateTime.Now.Date.AddYears(-30);
            cbPaxType.SetBounds(3, 4, 60, 21);
            txtFamilyName.SetBounds(68, 4, 60, 21);
            txtGivenName.SetBounds(132, 4, 80, 21);
            cbCertificateType.SetBounds(216, 4, 110, 21);
            txtCertificateNo.SetBounds(330, 4, 160, 21);
            dtBorn.SetBounds(494, 4, 110, 21);
            txtMobile.SetBounds(608, 4, 110, 21);
            Controls.AddRange(new Control[] { cbPaxType, txtFamilyName, txtGivenName, cbCertificateType, txtCertificateNo, dtBorn, txtMobile });
        }

        public Passenger GetInputPassengerInfo()
        {
            return new Passenger
            {
                PaxType = (PaxType)cbPaxType.SelectedItem,
                FamilyName = txtFamilyName.Text,
                GivenName = txtGivenName.Text,
                CertificateType = (CertificateType)cbCertificateType.SelectedItem,
                CertificateNo = txtCertificateNo.Text,
                Born = dtBorn.Value.Date,
                Mobile = txtMobile.Text
            };
        }
    }
}
