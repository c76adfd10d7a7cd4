/*
 * Shows one order's message and sends the user's reply, with Load choosing from userType which
 * buttons are visible. Each button trims the reply text, posts it through SupplierTicket, and then
 * checks the XML answer in three steps. The answer must load as XML, /root/globalInfo/loginFlag
 * must be "Y", and /root/error must read "N" for success. The two buyer buttons take their role
 * name from InfoCache.Cache.lh800BaseSetting.xt, which FrmLogin.Authorize sets to "L" or "P", so a
 * login must have stored a setting first.
 */
using System;
using System.Windows.Forms;
using GARVENEX.CommonObject;
using GARVENEX.CommonObject.Control;
using DalbeRix;
using System.Xml;

namespace GARVENEX.MISATOR.Controls
{
    /// <summary>
    /// Shows one order's message. User type "U" may agree or disagree, "S" may reply, and any other
    /// type is refused.
    /// </summary>
    public class FrmMsg : GARVENEX.CommonObject.BaseObj.FHBaseForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblOrderNo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RichTextBox rtxtMsg;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtSendMsg;
        private System.Windows.Forms.Button btnAgree;
        private System.Windows.Forms.Button btnNotAgree;
        private System.Windows.Forms.Button btnSuppSendMsg;

        /// <summary>
        /// orderNo, msg and userType are read in Load, so set them before the form is shown.
        /// </summary>
        public string orderNo { get; set; }
        /// <summary>
        /// Shown in the read-only rich text box, while the reply is typed separately in txtSendMsg,
        /// so the form itself does not change the original message.
        /// </summary>
        public string msg { get; set; }
        /// <summary>
        /// Compared case-sensitively with "U" and "S", so "u", null or an empty string all fall to
        /// the refusal branch.
        /// </summary>
        public string userType { get; set; }
        public FrmMsg()
        {
            InitializeComponent();
        }

        private void FrmMsg_Load(object sender, EventArgs e)
        {
            // Values are copied into the controls once here, so changing the properties after Load
            // does not change what is displayed.
            this.lblOrderNo.Text = orderNo;
            this.rtxtMsg.Text = msg;
            if (userType == "U")
            {
                // The designer leaves all three buttons visible, and they overlap. The reply
                // button spans x 149 to 303, covering the agree button (83 to 237) and the
                // disagree button (274 to 428), so each branch shows only one layout.
                this.btnSuppSendMsg.Visible = false;
                this.btnAgree.Visible = true;
                this.btnNotAgree.Visible = true;
            }
            else if (userType == "S")
            {
                this.btnAgree.Visible = false;
                this.btnNotAgree.Visible = false;
                this.btnSuppSendMsg.Visible = true;
            }
            else {
                // The form closes right after the notice, without showing the controls.
                MyMessageBox.Show("无权对订单操作");
                this.Close();
            }
        }

        /// <summary>
        /// The request is made directly in the click handler, so the form does not respond until
        /// SendOrderMsg returns.
        /// </summary>
        private void btnAgree_Click(object sender, EventArgs e)
        {
            try
            {
                // Text is trimmed first, so a reply of only spaces is rejected before any request
                // is sent.
                var cont = this.txtSendMsg.Text.Trim();
                if (string.IsNullOrEmpty(cont))
                {
                    MyMessageBox.Show("请填写回复信息");
                    return;
                }
                string xt = "";
                // xt "L" is sent as Buyer; any other value, including "P", is sent as UnionBuyer.
                if (InfoCache.Cache.lh800BaseSetting.xt == "L")
                {
                    xt = "Buyer";
                }
                else
                {
                    xt = "UnionBuyer";
                }
                // "Y" records agreement; the disagree button sends "N" through the same call.
                string result = SupplierTicket.SendOrderMsg(orderNo, "Y", cont, xt);
                XmlDocument doc = new XmlDocument();
                try
                {
                    // A reply that is not XML shows an error and keeps the form open for another
                    // try.
                    doc.LoadXml(result);
                }
                catch
                {
                    MyMessageBox.Show("返回数据错误", "提示");
                    return;
                }
                // Both globalInfo nodes must exist. A loginFlag other than "Y" means the request
                // was refused, and cause holds the reason shown.
                XmlNode loginFlag = doc.DocumentElement.SelectSingleNode("/root/globalInfo/loginFlag");
                XmlNode cause = doc.DocumentElement.SelectSingleNode("/root/globalInfo/cause");
                if (loginFlag == null || cause == null)
                {
                    MyMessageBox.Show("ss数据异常", "提示");
                    return;
                }
                // This check is exact, so "y" or " Y" counts as refused, unlike the lenient
                // /root/error check below.
                if (loginFlag.InnerText != "Y")
                {
                    MyMessageBox.Show(cause.InnerText, "提示");
                    return;
                }
                // The variable is reused for /root/error. Its text is trimmed and upper-cased, so
                // " n " counts as success; any other text counts as failure.
                loginFlag = doc.DocumentElement.SelectSingleNode("/root/error");
                // If /root/error is absent, the node is null, and the resulting exception reaches
                // the outer catch, which shows its message and leaves the form open.
                if (loginFlag.InnerText.Trim().ToUpper() == "N")
                {
                    MyMessageBox.Show("回复成功", "提示");
                }
                else
                {
                    MyMessageBox.Show("回复失败", "提示");
                }
                // The form closes after either outcome; only the earlier returns keep it open.
                this.Close();
            }
            catch (Exception ex)
            {
                // Any other exception, including one from the request itself, is shown and the
                // form stays open.
                MyMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Differs from btnAgree_Click only in the "N" flag, so a change to the reply checks has to
        /// be made here, in the agree handler and in the supplier handler alike.
        /// </summary>
        private void btnNotAgree_Click(object sender, EventArgs e)
        {
            try
            {
                var cont = this.txtSendMsg.Text.Trim();
                if (string.IsNullOrEmpty(cont))
                {
                    MyMessageBox.Show("请填写回复信息");
                    return;
                }
                string xt = "";
                // The cached setting is read on each click, so the role follows whatever the
                // latest login stored.
                if (InfoCache.Cache.lh800BaseSetting.xt == "L")
                {
                    xt = "Buyer";
                }
                else
                {
                    xt = "UnionBuyer";
                }
                string result = SupplierTicket.SendOrderMsg(orderNo, "N", cont, xt);
                XmlDocument doc = new XmlDocument();
                try
                {
                    doc.LoadXml(result);
                }
                catch
                {
                    MyMessageBox.Show("返回数据错误", "提示");
                    return;
                }
                XmlNode loginFlag = doc.DocumentElement.SelectSingleNode("/root/globalInfo/loginFlag");
                XmlNode cause = doc.DocumentElement.SelectSingleNode("/root/globalInfo/cause");
                if (loginFlag == null || cause == null)
                {
                    MyMessageBox.Show("ss数据异常", "提示");
                    return;
                }
                if (loginFlag.InnerText != "Y")
                {
                    MyMessageBox.Show(cause.InnerText, "提示");
                    return;
                }
                loginFlag = doc.DocumentElement.SelectSingleNode("/root/error");
                if (loginFlag.InnerText.Trim().ToUpper() == "N")
                {
                    MyMessageBox.Show("回复成功", "提示");
                }
                else
                {
                    MyMessageBox.Show("回复失败", "提示");
                }
                this.Close();
            }
            catch (Exception ex)
            {
                MyMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Visible only for user type "S"; it posts through SupplierSendOrderMsg instead of
        /// SendOrderMsg.
        /// </summary>
        private void btnSuppSendMsg_Click(object sender, EventArgs e)
        {
            try
            {
                var cont = this.txtSendMsg.Text.Trim();
                if (string.IsNullOrEmpty(cont))
                {
                    MyMessageBox.Show("请填写回复信息");
                    return;
                }

                // A supplier reply carries no role and no agree flag.
                string result = SupplierTicket.SupplierSendOrderMsg(orderNo, cont);
                XmlDocument doc = new XmlDocument();
                try
                {
                    doc.LoadXml(result);
                }
                catch
                {
                    MyMessageBox.Show("返回数据错误", "提示");
                    return;
                }
                // Same response checks as the buyer buttons.
                XmlNode loginFlag = doc.DocumentElement.SelectSingleNode("/root/globalInfo/loginFlag");
                XmlNode cause = doc.DocumentElement.SelectSingleNode("/root/globalInfo/cause");
                if (loginFlag == null || cause == null)
                {
                    MyMessageBox.Show("ss数据异常", "提示");
                    return;
                }
                if (loginFlag.InnerText != "Y")
                {
                    MyMessageBox.Show(cause.InnerText, "提示");
                    return;
                }
                loginFlag = doc.DocumentElement.SelectSingleNode("/root/error");
                if (loginFlag.InnerText.Trim().ToUpper() == "N")
                {
                    MyMessageBox.Show("回复成功", "提示");
                }
                else
                {
                    MyMessageBox.Show("回复失败", "提示");
                }
                this.Close();
            }
            catch (Exception ex)
            {
                // Request and parsing exceptions end here, including one from a missing
                // /root/error node. The form is not closed, so the typed reply stays in the box
                // for another try.
                MyMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Releases components, if any, before the base form does its own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls and wires Load and the three Click handlers. Without
        /// those hookups the form shows no order data and the buttons do nothing.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMsg));
            this.lblOrderNo = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.rtxtMsg = new System.Windows.Forms.RichTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSendMsg = new System.Windows.Forms.TextBox();
            this.btnAgree = new System.Windows.Forms.Button();
            this.btnNotAgree = new System.Windows.Forms.Button();
            this.btnSuppSendMsg = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblOrderNo
            // 
            this.lblOrderNo.AutoSize = true;
            this.lblOrderNo.Location = new System.Drawing.Point(95, 20);
            this.lblOrderNo.Name = "lblOrderNo";
            this.lblOrderNo.Size = new System.Drawing.Size(17, 12);
            this.lblOrderNo.TabIndex = 13;
            this.lblOrderNo.Text = "--";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 12;
            this.label1.Text = "订单编号：";
            // 
            // rtxtMsg
            // 
            this.rtxtMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rtxtMsg.Location = new System.Drawing.Point(12, 112);
            this.rtxtMsg.Name = "rtxtMsg";
            this.rtxtMsg.ReadOnly = true;
            this.rtxtMsg.Size = new System.Drawing.Size(416, 149);
            this.rtxtMsg.TabIndex = 14;
            this.rtxtMsg.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 15;
            this.label2.Text = "回复信息：";
            // 
            // txtSendMsg
            // 
            this.txtSendMsg.Location = new System.Drawing.Point(83, 46);
            this.txtSendMsg.Name = "txtSendMsg";
            this.txtSendMsg.Size = new System.Drawing.Size(345, 21);
            this.txtSendMsg.TabIndex = 16;
            // 
            // btnAgree
            // 
            this.btnAgree.BackColor = System.Drawing.SystemColors.Control;
            this.btnAgree.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAgree.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnAgree.Location = new System.Drawing.Point(83, 73);
            this.btnAgree.Name = "btnAgree";
            this.btnAgree.Size = new System.Drawing.Size(154, 23);
            this.btnAgree.TabIndex = 17;
            this.btnAgree.Text = "同意";
            this.btnAgree.UseVisualStyleBackColor = false;
            this.btnAgree.Click += new System.EventHandler(this.btnAgree_Click);
            // 
            // btnNotAgree
            // 
            this.btnNotAgree.BackColor = System.Drawing.SystemColors.Control;
            this.btnNotAgree.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnNotAgree.ForeColor = System.Drawing.Color.Crimson;
            this.btnNotAgree.Location = new System.Drawing.Point(274, 73);
            this.btnNotAgree.Name = "btnNotAgree";
            this.btnNotAgree.Size = new System.Drawing.Size(154, 23);
            this.btnNotAgree.TabIndex = 18;
            this.btnNotAgree.Text = "不同意";
            this.btnNotAgree.UseVisualStyleBackColor = false;
            this.btnNotAgree.Click += new System.EventHandler(this.btnNotAgree_Click);
            // 
            // btnSuppSendMsg
            // 
            this.btnSuppSendMsg.BackColor = System.Drawing.SystemColors.Control;
            this.btnSuppSendMsg.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSuppSendMsg.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.btnSuppSendMsg.Location = new System.Drawing.Point(149, 73);
            this.btnSuppSendMsg.Name = "btnSuppSendMsg";
            this.btnSuppSendMsg.Size = new System.Drawing.Size(154, 23);
            this.btnSuppSendMsg.TabIndex = 19;
            this.btnSuppSendMsg.Text = "回复";
            this.btnSuppSendMsg.UseVisualStyleBackColor = false;
            this.btnSuppSendMsg.Click += new System.EventHandler(this.btnSuppSendMsg_Click);
            // 
            // FrmMsg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 273);
            this.Controls.Add(this.btnSuppSendMsg);
            this.Controls.Add(this.btnNotAgree);
            this.Controls.Add(this.btnAgree);
            this.Controls.Add(this.txtSendMsg);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.rtxtMsg);
            this.Controls.Add(this.lblOrderNo);
            this.Controls.Add(this.label1);
            this.Icon = GARVENEX.Properties.Resources.garvenex16;
            this.Name = "FrmMsg";
            this.Text = "订单消息";
            this.Load += new System.EventHandler(this.FrmMsg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
