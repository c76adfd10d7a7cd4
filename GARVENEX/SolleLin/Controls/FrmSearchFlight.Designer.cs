using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Management;
using log4net;
using Carrier.Base;
using GARVENEX.Entity.Model;
using GARVENEX.SolleLin.Common;
using GARVENEX.Common.Utility;
using Common.Helpers;
using Newtonsoft.Json.Linq;

namespace GARVENEX.SolleLin.Controls
{
    partial class FrmSearchFlight
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSearchFlight));
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlDataList = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lstDepart = new System.Windows.Forms.ListBox();
            this.lstArrival = new System.Windows.Forms.ListBox();
            this.lblReturnDate = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.dtReturnDate = new System.Windows.Forms.DateTimePicker();
            this.cboAmount_INF = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cboAmount_CHD = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cboAmount_ADT = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.dtFlightDate = new System.Windows.Forms.DateTimePicker();
            this.grpTripType = new System.Windows.Forms.GroupBox();
            this.rboTripType_OW = new System.Windows.Forms.RadioButton();
            this.rboTripType_RT = new System.Windows.Forms.RadioButton();
            this.lblMsg = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.txtArrival = new System.Windows.Forms.TextBox();
            this.txtDepart = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.txtFlightSelectTip = new System.Windows.Forms.RichTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.wbTicketRule = new System.Windows.Forms.WebBrowser();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.grpTripType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnlDataList);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 113);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1121, 425);
            this.panel1.TabIndex = 171;
            // 
            // pnlDataList
            // 
            this.pnlDataList.AutoScroll = true;
            this.pnlDataList.BackColor = System.Drawing.Color.Gray;
            this.pnlDataList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDataList.Location = new System.Drawing.Point(0, 0);
            this.pnlDataList.Name = "pnlDataList";
            this.pnlDataList.Size = new System.Drawing.Size(1121, 425);
            this.pnlDataList.TabIndex = 161;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lstDepart);
            this.panel2.Controls.Add(this.lstArrival);
            this.panel2.Controls.Add(this.lblReturnDate);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.dtReturnDate);
            this.panel2.Controls.Add(this.cboAmount_INF);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.cboAmount_CHD);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.cboAmount_ADT);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.dtFlightDate);
            this.panel2.Controls.Add(this.grpTripType);
            this.panel2.Controls.Add(this.lblMsg);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.pictureBox3);
            this.panel2.Controls.Add(this.txtArrival);
            this.panel2.Controls.Add(this.txtDepart);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.btnSearch);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1121, 113);
            this.panel2.TabIndex = 172;
            // 
            // lstDepart
            // 
            this.lstDepart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstDepart.FormattingEnabled = true;
            this.lstDepart.ItemHeight = 12;
            this.lstDepart.Location = new System.Drawing.Point(55, 39);
            this.lstDepart.Name = "lstDepart";
            this.lstDepart.Size = new System.Drawing.Size(220, 242);
            this.lstDepart.TabIndex = 177;
            this.lstDepart.Visible = false;
            this.lstDepart.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstAirport_KeyUp);
            this.lstDepart.Click += new System.EventHandler(this.lstAirport_Click);
            // 
            // lstArrival
            // 
            this.lstArrival.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstArrival.FormattingEnabled = true;
            this.lstArrival.ItemHeight = 12;
            this.lstArrival.Location = new System.Drawing.Point(211, 39);
            this.lstArrival.Name = "lstArrival";
            this.lstArrival.Size = new System.Drawing.Size(220, 242);
            this.lstArrival.TabIndex = 178;
            this.lstArrival.Visible = false;
            this.lstArrival.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstAirport_KeyUp);
            this.lstArrival.Click += new System.EventHandler(this.lstAirport_Click);
            // 
            // lblReturnDate
            // 
            this.lblReturnDate.AutoSize = true;
            this.lblReturnDate.BackColor = System.Drawing.Color.Transparent;
            this.lblReturnDate.Location = new System.Drawing.Point(562, 60);
            this.lblReturnDate.Name = "lblReturnDate";
            this.lblReturnDate.Size = new System.Drawing.Size(53, 12);
            this.lblReturnDate.TabIndex = 189;
            this.lblReturnDate.Text = "回程日期";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(366, 60);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 188;
            this.label8.Text = "去程日期";
            // 
            // dtReturnDate
            // 
            this.dtReturnDate.Location = new System.Drawing.Point(619, 56);
            this.dtReturnDate.Name = "dtReturnDate";
            this.dtReturnDate.Size = new System.Drawing.Size(112, 21);
            this.dtReturnDate.TabIndex = 187;
            // 
            // cboAmount_INF
            // 
            this.cboAmount_INF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAmount_INF.FormattingEnabled = true;
            this.cboAmount_INF.Location = new System.Drawing.Point(219, 56);
            this.cboAmount_INF.Name = "cboAmount_INF";
            this.cboAmount_INF.Size = new System.Drawing.Size(35, 20);
            this.cboAmount_INF.TabIndex = 186;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(185, 60);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 185;
            this.label7.Text = "婴儿";
            // 
            // cboAmount_CHD
            // 
            this.cboAmount_CHD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAmount_CHD.FormattingEnabled = true;
            this.cboAmount_CHD.Location = new System.Drawing.Point(135, 56);
            this.cboAmount_CHD.Name = "cboAmount_CHD";
            this.cboAmount_CHD.Size = new System.Drawing.Size(35, 20);
            this.cboAmount_CHD.TabIndex = 182;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(103, 60);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 181;
            this.label6.Text = "儿童";
            // 
            // cboAmount_ADT
            // 
            this.cboAmount_ADT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAmount_ADT.FormattingEnabled = true;
            this.cboAmount_ADT.Location = new System.Drawing.Point(54, 56);
            this.cboAmount_ADT.Name = "cboAmount_ADT";
            this.cboAmount_ADT.Size = new System.Drawing.Size(35, 20);
            this.cboAmount_ADT.TabIndex = 180;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(19, 60);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 179;
            this.label5.Text = "成人";
            // 
            // dtFlightDate
            // 
            this.dtFlightDate.CustomFormat = "";
            this.dtFlightDate.Location = new System.Drawing.Point(423, 56);
            this.dtFlightDate.Name = "dtFlightDate";
            this.dtFlightDate.Size = new System.Drawing.Size(112, 21);
            this.dtFlightDate.TabIndex = 174;
            this.dtFlightDate.ValueChanged += new System.EventHandler(this.dtFlightDate_ValueChanged);
            // 
            // grpTripType
            // 
            this.grpTripType.Controls.Add(this.rboTripType_OW);
            this.grpTripType.Controls.Add(this.rboTripType_RT);
            this.grpTripType.Location = new System.Drawing.Point(423, 11);
            this.grpTripType.Name = "grpTripType";
            this.grpTripType.Size = new System.Drawing.Size(196, 31);
            this.grpTripType.TabIndex = 191;
            this.grpTripType.TabStop = false;
            // 
            // rboTripType_OW
            // 
            this.rboTripType_OW.AutoSize = true;
            this.rboTripType_OW.Checked = true;
            this.rboTripType_OW.Location = new System.Drawing.Point(6, 11);
            this.rboTripType_OW.Name = "rboTripType_OW";
            this.rboTripType_OW.Size = new System.Drawing.Size(47, 16);
            this.rboTripType_OW.TabIndex = 167;
            this.rboTripType_OW.TabStop = true;
            this.rboTripType_OW.Text = "单程";
            this.rboTripType_OW.UseVisualStyleBackColor = true;
            this.rboTripType_OW.CheckedChanged += new System.EventHandler(this.rboTripType_CheckedChanged);
            // 
            // rboTripType_RT
            // 
            this.rboTripType_RT.AutoSize = true;
            this.rboTripType_RT.Location = new System.Drawing.Point(82, 11);
            this.rboTripType_RT.Name = "rboTripType_RT";
            this.rboTripType_RT.Size = new System.Drawing.Size(47, 16);
            this.rboTripType_RT.TabIndex = 168;
            this.rboTripType_RT.Text = "往返";
            this.rboTripType_RT.UseVisualStyleBackColor = true;
            this.rboTripType_RT.CheckedChanged += new System.EventHandler(this.rboTripType_CheckedChanged);
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Font = new System.Drawing.Font("心ZYxiaobiaoti-Lt02", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMsg.ForeColor = System.Drawing.Color.Red;
            this.lblMsg.Location = new System.Drawing.Point(128, 90);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(218, 19);
            this.lblMsg.TabIndex = 170;
            this.lblMsg.Text = "送！加红包 高铁片送翡翠高铁";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(388, 24);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(29, 12);
            this.label10.TabIndex = 190;
            this.label10.Text = "乘机";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(55, 90);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 184;
            this.label3.Text = "舱位规则";
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox3.BackgroundImage")));
            this.pictureBox3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox3.Location = new System.Drawing.Point(25, 86);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(20, 20);
            this.pictureBox3.TabIndex = 183;
            this.pictureBox3.TabStop = false;
            // 
            // txtArrival
            // 
            this.txtArrival.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtArrival.Location = new System.Drawing.Point(211, 20);
            this.txtArrival.Name = "txtArrival";
            this.txtArrival.Size = new System.Drawing.Size(121, 21);
            this.txtArrival.TabIndex = 176;
            this.txtArrival.Leave += new System.EventHandler(this.txtAirport_Leave);
            this.txtArrival.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtAirport_KeyUp);
            // 
            // txtDepart
            // 
            this.txtDepart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDepart.Location = new System.Drawing.Point(55, 20);
            this.txtDepart.Name = "txtDepart";
            this.txtDepart.Size = new System.Drawing.Size(121, 21);
            this.txtDepart.TabIndex = 175;
            this.txtDepart.Leave += new System.EventHandler(this.txtAirport_Leave);
            this.txtDepart.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtAirport_KeyUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(188, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 173;
            this.label2.Text = "到";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(28, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 172;
            this.label1.Text = "从";
            // 
            // btnSearch
            // 
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSearch.Location = new System.Drawing.Point(758, 54);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 171;
            this.btnSearch.Text = "查询";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.txtFlightSelectTip);
            this.panel3.Controls.Add(this.label9);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.wbTicketRule);
            this.panel3.Controls.Add(this.btnConfirm);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 538);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1121, 200);
            this.panel3.TabIndex = 173;
            // 
            // txtFlightSelectTip
            // 
            this.txtFlightSelectTip.BackColor = System.Drawing.SystemColors.Control;
            this.txtFlightSelectTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFlightSelectTip.Location = new System.Drawing.Point(640, 35);
            this.txtFlightSelectTip.Name = "txtFlightSelectTip";
            this.txtFlightSelectTip.ReadOnly = true;
            this.txtFlightSelectTip.Size = new System.Drawing.Size(374, 147);
            this.txtFlightSelectTip.TabIndex = 175;
            this.txtFlightSelectTip.TabStop = false;
            this.txtFlightSelectTip.Text = "";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(638, 17);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 174;
            this.label9.Text = "起飞提示信息";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 173;
            this.label4.Text = "舱位规则";
            // 
            // wbTicketRule
            // 
            this.wbTicketRule.Location = new System.Drawing.Point(14, 35);
            this.wbTicketRule.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbTicketRule.Name = "wbTicketRule";
            this.wbTicketRule.Size = new System.Drawing.Size(620, 147);
            this.wbTicketRule.TabIndex = 172;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(1034, 131);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 51);
            this.btnConfirm.TabIndex = 171;
            this.btnConfirm.Text = "确认";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // FrmSearchFlight
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1121, 738);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Name = "FrmSearchFlight";
            this.Text = "机票查询";
            this.Load += new System.EventHandler(this.FrmSearchFlight_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.grpTripType.ResumeLayout(false);
            this.grpTripType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlDataList;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ListBox lstDepart;
        private System.Windows.Forms.ListBox lstArrival;
        private System.Windows.Forms.Label lblReturnDate;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DateTimePicker dtReturnDate;
        private System.Windows.Forms.ComboBox cboAmount_INF;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cboAmount_CHD;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cboAmount_ADT;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dtFlightDate;
        private System.Windows.Forms.GroupBox grpTripType;
        private System.Windows.Forms.RadioButton rboTripType_OW;
        private System.Windows.Forms.RadioButton rboTripType_RT;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.TextBox txtArrival;
        private System.Windows.Forms.TextBox txtDepart;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.WebBrowser wbTicketRule;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.RichTextBox txtFlightSelectTip;
    }
}
