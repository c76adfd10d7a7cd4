namespace GARVENEX.SolleLin.Controls
{
    partial class FrmSearchBase
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing) GARVENEX.CommonObject.InfoCache.Cache.b2cflightheight.OnChange -= b2cflightheight_OnChange;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSearchBase));
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.panelWait = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dtFlightDate = new System.Windows.Forms.DateTimePicker();
            this.txtDepart = new System.Windows.Forms.TextBox();
            this.txtArrival = new System.Windows.Forms.TextBox();
            this.lstDepart = new System.Windows.Forms.ListBox();
            this.lstArrival = new System.Windows.Forms.ListBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cboAmount_ADT = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cboAmount_CHD = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cboAmount_INF = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.panelWait.SuspendLayout();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(61, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 144;
            this.label3.Text = "";
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox3.BackgroundImage")));
            this.pictureBox3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox3.Location = new System.Drawing.Point(31, 65);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(20, 20);
            this.pictureBox3.TabIndex = 143;
            this.pictureBox3.TabStop = false;
            // 
            // panelWait
            // 
            this.panelWait.BackColor = System.Drawing.SystemColors.Window;
            this.panelWait.Controls.Add(this.label4);
            this.panelWait.Location = new System.Drawing.Point(12, 91);
            this.panelWait.Name = "panelWait";
            this.panelWait.Size = new System.Drawing.Size(744, 91);
            this.panelWait.TabIndex = 146;
            this.panelWait.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(266, 46);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(137, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "";
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Location = new System.Drawing.Point(10, 93);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(744, 379);
            this.panel1.TabIndex = 145;
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button1.Location = new System.Drawing.Point(681, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 131;
            this.button1.Text = "";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(29, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 132;
            this.label1.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(184, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 133;
            this.label2.Text = "";
            // 
            // dtFlightDate
            // 
            this.dtFlightDate.Location = new System.Drawing.Point(333, 12);
            this.dtFlightDate.Name = "dtFlightDate";
            this.dtFlightDate.Size = new System.Drawing.Size(112, 21);
            this.dtFlightDate.TabIndex = 134;
            // 
            // txtDepart
            // 
            this.txtDepart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDepart.Location = new System.Drawing.Point(51, 12);
            this.txtDepart.Name = "txtDepart";
            this.txtDepart.Size = new System.Drawing.Size(121, 21);
            this.txtDepart.TabIndex = 135;
            this.txtDepart.Leave += new System.EventHandler(this.txtDepart_Leave);
            this.txtDepart.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtAirport_KeyUp);
            // 
            // txtArrival
            // 
            this.txtArrival.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtArrival.Location = new System.Drawing.Point(207, 12);
            this.txtArrival.Name = "txtArrival";
            this.txtArrival.Size = new System.Drawing.Size(121, 21);
            this.txtArrival.TabIndex = 136;
            this.txtArrival.Leave += new System.EventHandler(this.txtDepart_Leave);
            this.txtArrival.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtAirport_KeyUp);
            // 
            // lstDepart
            // 
            this.lstDepart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstDepart.FormattingEnabled = true;
            this.lstDepart.ItemHeight = 12;
            this.lstDepart.Location = new System.Drawing.Point(51, 35);
            this.lstDepart.Name = "lstDepart";
            this.lstDepart.Size = new System.Drawing.Size(220, 242);
            this.lstDepart.TabIndex = 153;
            this.lstDepart.Visible = false;
            this.lstDepart.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstAirport_KeyUp);
            this.lstDepart.Click += new System.EventHandler(this.lstAirport_Click);
            // 
            // lstArrival
            // 
            this.lstArrival.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstArrival.FormattingEnabled = true;
            this.lstArrival.ItemHeight = 12;
            this.lstArrival.Location = new System.Drawing.Point(207, 35);
            this.lstArrival.Name = "lstArrival";
            this.lstArrival.Size = new System.Drawing.Size(220, 242);
            this.lstArrival.TabIndex = 154;
            this.lstArrival.Visible = false;
            this.lstArrival.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstAirport_KeyUp);
            this.lstArrival.Click += new System.EventHandler(this.lstAirport_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(449, 16);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 12);
            this.label9.TabIndex = 163;
            this.label9.Text = "";
            // 
            // cboAmount_ADT
            // 
            this.cboAmount_ADT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAmount_ADT.FormattingEnabled = true;
            this.cboAmount_ADT.Location = new System.Drawing.Point(477, 12);
            this.cboAmount_ADT.Name = "cboAmount_ADT";
            this.cboAmount_ADT.Size = new System.Drawing.Size(35, 20);
            this.cboAmount_ADT.TabIndex = 164;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(517, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 12);
            this.label8.TabIndex = 165;
            this.label8.Text = "";
            // 
            // cboAmount_CHD
            // 
            this.cboAmount_CHD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAmount_CHD.FormattingEnabled = true;
            this.cboAmount_CHD.Location = new System.Drawing.Point(549, 12);
            this.cboAmount_CHD.Name = "cboAmount_CHD";
            this.cboAmount_CHD.Size = new System.Drawing.Size(35, 20);
            this.cboAmount_CHD.TabIndex = 166;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(596, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 167;
            this.label7.Text = "";
            // 
            // cboAmount_INF
            // 
            this.cboAmount_INF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAmount_INF.Enabled = false;
            this.cboAmount_INF.FormattingEnabled = true;
            this.cboAmount_INF.Location = new System.Drawing.Point(630, 12);
            this.cboAmount_INF.Name = "cboAmount_INF";
            this.cboAmount_INF.Size = new System.Drawing.Size(35, 20);
            this.cboAmount_INF.TabIndex = 168;
            // 
            // FrmSearchBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(766, 485);
            this.Controls.Add(this.cboAmount_INF);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cboAmount_CHD);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cboAmount_ADT);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.lstArrival);
            this.Controls.Add(this.lstDepart);
            this.Controls.Add(this.panelWait);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.txtArrival);
            this.Controls.Add(this.txtDepart);
            this.Controls.Add(this.dtFlightDate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmSearchBase";
            this.Text = "";
            this.Load += new System.EventHandler(this.FrmSearchBase_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.panelWait.ResumeLayout(false);
            this.panelWait.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Panel panelWait;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtFlightDate;
        private System.Windows.Forms.TextBox txtDepart;
        private System.Windows.Forms.TextBox txtArrival;
        private System.Windows.Forms.ListBox lstDepart;
        private System.Windows.Forms.ListBox lstArrival;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cboAmount_ADT;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cboAmount_CHD;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cboAmount_INF;
    }
}
