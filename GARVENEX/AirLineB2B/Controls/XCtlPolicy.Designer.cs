namespace GARVENEX.AirLineB2B.Controls
{
  partial class XCtlPolicy
  {
    private System.ComponentModel.IContainer components = null;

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
      this.components = new System.ComponentModel.Container();
      this.txtTPrice = new System.Windows.Forms.TextBox();
      this.panel7 = new System.Windows.Forms.Panel();
      this.txtPay = new System.Windows.Forms.TextBox();
      this.txtTax = new System.Windows.Forms.TextBox();
      this.panel4 = new System.Windows.Forms.Panel();
      this.panel1 = new System.Windows.Forms.Panel();
      this.tbRemark = new System.Windows.Forms.TextBox();
      this.txtAgentRate = new System.Windows.Forms.TextBox();
      this.txtAgentFee = new System.Windows.Forms.TextBox();
      this.panel8 = new System.Windows.Forms.Panel();
      this.txtContract = new System.Windows.Forms.TextBox();
      this.panel6 = new System.Windows.Forms.Panel();
      this.radioButton1 = new System.Windows.Forms.RadioButton();
      this.panel5 = new System.Windows.Forms.Panel();
      this.panel3 = new System.Windows.Forms.Panel();
      this.panel2 = new System.Windows.Forms.Panel();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.lbPID = new System.Windows.Forms.Label();
      this.panel7.SuspendLayout();
      this.panel4.SuspendLayout();
      this.panel1.SuspendLayout();
      this.panel8.SuspendLayout();
      this.panel6.SuspendLayout();
      this.panel5.SuspendLayout();
      this.panel3.SuspendLayout();
      this.panel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // txtTPrice
      // 
      this.txtTPrice.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
      this.txtTPrice.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.txtTPrice.ForeColor = System.Drawing.SystemColors.ControlText;
      this.txtTPrice.Location = new System.Drawing.Point(10, 5);
      this.txtTPrice.Name = "txtTPrice";
      this.txtTPrice.ReadOnly = true;
      this.txtTPrice.Size = new System.Drawing.Size(108, 14);
      this.txtTPrice.TabIndex = 3;
      this.txtTPrice.Text = "";
      this.txtTPrice.Click += new System.EventHandler(this.XCtlPolicy_Click);
      // 
      // panel7
      // 
      this.panel7.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
      this.panel7.Controls.Add(this.txtPay);
      this.panel7.Location = new System.Drawing.Point(1, 110);
      this.panel7.Name = "panel7";
      this.panel7.Size = new System.Drawing.Size(120, 21);
      this.panel7.TabIndex = 43;
      this.panel7.Click += new System.EventHandler(this.XCtlPolicy_Click);
      // 
      // txtPay
      // 
      this.txtPay.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
      this.txtPay.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.txtPay.ForeColor = System.Drawing.Color.FromArgb(165, 0, 0);
      this.txtPay.Location = new System.Drawing.Point(10, 4);
      this.txtPay.Name = "txtPay";
      this.txtPay.ReadOnly = true;
      this.txtPay.Size = new System.Drawing.Size(108, 14);
      this.txtPay.TabIndex = 1;
      this.txtPay.Text = "";
      this.txtPay.Click += new System.EventHandler(this.XCtlPolicy_Click);
      // 
      // txtTax
      // 
      this.txtTax.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
      this.txtTax.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.txtTax.ForeColor = System.Drawing.SystemColors.ControlText;
      this.txtTax.Location = new System.Drawing.Point(10, 4);
      this.txtTax.Name = "txtTax";
      this.txtTax.ReadOnly = true;
      this.txtTax.Size = new System.Drawing.Size(108, 14);
      this.txtTax.TabIndex = 4;
      this.txtTax.Text = "";
      this.txtTax.Click += new System.EventHandler(this.XCtlPolicy_Click);
      // 
      // panel4
      // 
      this.panel4.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
      this.panel4.Controls.Add(this.txtTPrice);
      this.panel4.Location = new System.Drawing.Point(1, 44);
      this.panel4.Name = "panel4";
      this.panel4.Size = new System.Drawing.Size(120, 21);
      this.panel4.TabIndex = 45;
      this.panel4.Click += new System.EventHandler(this.XCtlPolicy_Click);
      // 
      // panel1
      // 
      this.panel1.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
      this.panel1.Controls.Add(this.lbPID);
      this.panel1.Controls.Add(this.tbRemark);
      this.panel1.Location = new System.Drawing.Point(1, 153);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(120, 21);
      this.panel1.TabIndex = 46;
      this.panel1.Click += new System.EventHandler(this.XCtlPolicy_Click);
      // 
      // tbRemark
      // 
      this.tbRemark.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
      this.tbRemark.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.tbRemark.ForeColor = System.Drawing.SystemColors.ControlText;
      this.tbRemark.Location = new System.Drawing.Point(9, 3);
      this.tbRemark.Name = "tbRemark";
      this.tbRemark.ReadOnly = true;
      this.tbRemark.Size = new System.Drawing.Size(108, 14);
      this.tbRemark.TabIndex = 2;
      this.tbRemark.Text = "";
      this.tbRemark.Click += new System.EventHandler(this.XCtlPolicy_Click);
      // 
      // txtAgentRate
      // 
      this.txtAgentRate.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
      this.txtAgentRate.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.txtAgentRate.ForeColor = System.Drawing.SystemColors.ControlText;
      this.txtAgentRate.Location = new System.Drawing.Point(9, 4);
      this.txtAgentRate.Name = "txtAgentRate";
      this.txtAgentRate.ReadOnly = true;
      this.txtAgentRate.Size = new System.Drawing.Size(108, 14);
      this.txtAgentRate.TabIndex = 20;
      this.txtAgentRate.Text = "";
      this.txtAgentRate.Click += new System.EventHandler(this.XCtlPolicy_Click);
      // 
      // txtAgentFee
      // 
      this.txtAgentFee.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
      this.txtAgentFee.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.txtAgentFee.ForeColor = System.Drawing.SystemColors.ControlText;
      this.txtAgentFee.Location = new System.Drawing.Point(10, 4);
      this.txtAgentFee.Name = "txtAgentFee";
      this.txtAgentFee.ReadOnly = true;
      this.txtAgentFee.Size = new System.Drawing.Size(108, 14);
      this.txtAgentFee.TabIndex = 5;
      this.txtAgentFee.Text = "";
      this.txtAgentFee.Click += new System.EventHandler(this.XCtlPolicy_Click);
      // 
      // panel8
      // 
      this.panel8.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
      this.panel8.Controls.Add(this.txtContract);
      this.panel8.Location = new System.Drawing.Point(1, 132);
      this.panel8.Name = "panel8";
      this.panel8.Size = new System.Drawing.Size(120, 20);
      this.panel8.TabIndex = 42;
      this.panel8.Click += new System.EventHandler(this.XCtlPolicy_Click);
      // 
      // txtContract
      // 
      this.txtContract.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
      this.txtContract.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.txtContract.ForeColor = System.Drawing.SystemColors.ControlText;
      this.txtContract.Location = new System.Drawing.Point(6, 5);
      this.txtContract.Name = "txtContract";
      this.txtContract.ReadOnly = true;
      this.txtContract.Size = new System.Drawing.Size(108, 14);
      this.txtContract.TabIndex = 2;
      this.txtContract.Text = "";
      this.txtContract.Click += new System.EventHandler(this.XCtlPolicy_Click);
      // 
      // panel6
      // 
      this.panel6.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
      this.panel6.Controls.Add(this.txtAgentFee);
      this.panel6.Location = new System.Drawing.Point(1, 88);
      this.panel6.Name = "panel6";
      this.panel6.Size = new System.Drawing.Size(120, 21);
      this.panel6.TabIndex = 44;
      this.panel6.Click += new System.EventHandler(this.XCtlPolicy_Click);
      // 
      // radioButton1
      // 
      this.radioButton1.AutoSize = true;
      this.radioButton1.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
      this.radioButton1.Location = new System.Drawing.Point(10, 3);
      this.radioButton1.Name = "radioButton1";
      this.radioButton1.Size = new System.Drawing.Size(53, 16);
      this.radioButton1.TabIndex = 0;
      this.radioButton1.TabStop = true;
      this.radioButton1.Text = "";
      this.radioButton1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      this.radioButton1.UseVisualStyleBackColor = false;
      this.radioButton1.Click += new System.EventHandler(this.radioButton1_Click);
      // 
      // panel5
      // 
      this.panel5.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
      this.panel5.Controls.Add(this.txtTax);
      this.panel5.Location = new System.Drawing.Point(1, 66);
      this.panel5.Name = "panel5";
      this.panel5.Size = new System.Drawing.Size(120, 21);
      this.panel5.TabIndex = 40;
      this.panel5.Click += new System.EventHandler(this.XCtlPolicy_Click);
      // 
      // panel3
      // 
      this.panel3.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
      this.panel3.Controls.Add(this.txtAgentRate);
      this.panel3.Location = new System.Drawing.Point(1, 22);
      this.panel3.Name = "panel3";
      this.panel3.Size = new System.Drawing.Size(120, 21);
      this.panel3.TabIndex = 41;
      this.panel3.Click += new System.EventHandler(this.XCtlPolicy_Click);
      // 
      // panel2
      // 
      this.panel2.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
      this.panel2.Controls.Add(this.radioButton1);
      this.panel2.Location = new System.Drawing.Point(1, 0);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(120, 21);
      this.panel2.TabIndex = 39;
      this.panel2.Click += new System.EventHandler(this.XCtlPolicy_Click);
      // 
      // lbPID
      // 
      this.lbPID.AutoSize = true;
      this.lbPID.Location = new System.Drawing.Point(73, 3);
      this.lbPID.Name = "lbPID";
      this.lbPID.Size = new System.Drawing.Size(0, 12);
      this.lbPID.TabIndex = 3;
      this.lbPID.Visible = false;
      // 
      // XCtlPolicy
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.panel7);
      this.Controls.Add(this.panel4);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.panel8);
      this.Controls.Add(this.panel6);
      this.Controls.Add(this.panel5);
      this.Controls.Add(this.panel3);
      this.Controls.Add(this.panel2);
      this.Margin = new System.Windows.Forms.Padding(1);
      this.Name = "XCtlPolicy";
      this.Size = new System.Drawing.Size(121, 174);
      this.Load += new System.EventHandler(this.XCtlPolicy_Load);
      this.Click += new System.EventHandler(this.XCtlPolicy_Click);
      this.panel7.ResumeLayout(false);
      this.panel7.PerformLayout();
      this.panel4.ResumeLayout(false);
      this.panel4.PerformLayout();
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.panel8.ResumeLayout(false);
      this.panel8.PerformLayout();
      this.panel6.ResumeLayout(false);
      this.panel6.PerformLayout();
      this.panel5.ResumeLayout(false);
      this.panel5.PerformLayout();
      this.panel3.ResumeLayout(false);
      this.panel3.PerformLayout();
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.TextBox txtTPrice;
    private System.Windows.Forms.Panel panel7;
    private System.Windows.Forms.TextBox txtPay;
    private System.Windows.Forms.TextBox txtTax;
    private System.Windows.Forms.Panel panel4;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.TextBox tbRemark;
    private System.Windows.Forms.TextBox txtAgentRate;
    private System.Windows.Forms.TextBox txtAgentFee;
    private System.Windows.Forms.Panel panel8;
    private System.Windows.Forms.TextBox txtContract;
    private System.Windows.Forms.Panel panel6;
    private System.Windows.Forms.RadioButton radioButton1;
    private System.Windows.Forms.Panel panel5;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.Label lbPID;
  }
}
