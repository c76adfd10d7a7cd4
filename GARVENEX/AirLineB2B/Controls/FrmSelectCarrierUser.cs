/*
 * Shows the accounts in lcu as a column of buttons, and optionally the pnr in the title. A click
 * stores the chosen account in SelectedCarrierUser and closes the dialog with OK. Each button's
 * label is built from the carrier, user, optional description, VIP code and, for CTZ only, the
 * link phone. The form height is sized to the number of buttons.
 */
using GARVENEX.CarrierClass;
using GARVENEX.CommonObject.BaseObj;
using GARVENEX.CommonObject.Control;
using GARVENEX.GARVENEXSetting.DB;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GARVENEX.AirLineB2B.Controls
{
    public class FrmSelectCarrierUser : FHBaseForm
    {
        public List<CarrierUsers> lcu;
        public string pnr;

        private IContainer components;
        public CarrierUsers SelectedCarrierUser;

        public FrmSelectCarrierUser()
        {
            InitializeComponent();

            components = null;
        }

        private void FrmSelectCarrierUser_Load(object sender, EventArgs e)
        {
            initData();
        }

        private void initData()
        {
            if (!string.IsNullOrEmpty(pnr))
            {
                this.Text = "选择帐号-" + pnr;
            }

            int iCount = lcu.Count;
            List<Button> btns = new List<Button>();
            for (int i = 0; i < iCount; i++)
            {
                // A blank ext2 is used as-is and adds nothing, while a non-blank one is wrapped.
                // For example, carrier "CA", user "u1" and ext2 "x" give " CA:u1(x)".
                string desc = string.IsNullOrEmpty(lcu[i].ext2) ? lcu[i].ext2 : string.Format("({0})", lcu[i].ext2);

                ImageButton btn = new ImageButton { Tag = lcu[i], Text = string.Format(" {0}:{1}{2}", lcu[i].carrier, lcu[i].b2buser, desc) };
                //vip code && vipcode非空 才拼接进text中
                //特殊处理:ctz参照中转的b2buser需要拼接linkphone
                if (!string.IsNullOrEmpty(lcu[i].vipcode))
                {
                    // The link phone is added only for carrier CTZ (any case) and only when set;
                    // it comes after the VIP code when both are present.
                    if (lcu[i].carrier.Equals("CTZ", System.StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(lcu[i].linkphone))
                        btn.Text += " " + lcu[i].vipcode + " " + lcu[i].linkphone + " ";
                    else
                        btn.Text += " " + lcu[i].vipcode + " ";
                }
                else
                {
                    if (lcu[i].carrier.Equals("CTZ", System.StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(lcu[i].linkphone))
                        btn.Text += " " + lcu[i].linkphone + " ";
                }

                btn.ForeColor = Color.White;
                btn.Enabled = true;
                btn.Visible = true;
                // Buttons are 27 pixels tall at y = i*27+4, so they stack with no gap from the
                // top.
                btn.Location = new Point(4, i * 27 + 4);
                btn.Name = "username" + i.ToString();
                btn.Size = new Size(160, 27);
                btn.BackgroundImage = GARVENEX.Properties.Resources.XFrmBtnimage;
                btn.TabIndex = i;
                btn.UseCompatibleTextRendering = false;
                btn.AutoEllipsis = true;
                btn.Click += new EventHandler(dc);
                btns.Add(btn);
            }
            iCount = btns.Count;
            var temp = iCount;
            // For 3 accounts the height is 45 + 3*28 - 1 = 128.
            this.Height = 45 + temp * (27 + 1) - 1;
            for (int j = 0; j < iCount; j++)
            {
                this.Controls.Add(btns[j]);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmSelectCarrierUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(172, 30);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSelectCarrierUser";
            this.ShowIcon = false;
            this.Text = "选择帐号";
            this.Load += new System.EventHandler(this.FrmSelectCarrierUser_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The button's Tag carries its account; setting DialogResult on a modal form closes it,
        /// and a button without a CarrierUsers tag does nothing.
        /// </summary>
        private void dc(object sender, EventArgs e)
        {
            CarrierUsers t = (sender as Button).Tag as CarrierUsers;
            if (t != null)
            {
                SelectedCarrierUser = t;
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
