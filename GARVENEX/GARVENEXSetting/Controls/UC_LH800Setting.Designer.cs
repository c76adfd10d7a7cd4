namespace GARVENEX.GARVENEXSetting.Controls
{
    partial class UC_LH800Setting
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnCancelBuyer_fx = new System.Windows.Forms.Button();
            this.btnCancelSupplier_fx = new System.Windows.Forms.Button();
            this.lbBuyerAuth_fx = new System.Windows.Forms.Label();
            this.lbSupplierAuth_fx = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rbtnAuthBuyer_fx = new System.Windows.Forms.RadioButton();
            this.rbtnAuthSupplier_fx = new System.Windows.Forms.RadioButton();
            this.rbtnAuthBuyer = new System.Windows.Forms.RadioButton();
            this.rbtnAuthSupplier = new System.Windows.Forms.RadioButton();
            this.btnSave = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbtnNoUseBuyer = new System.Windows.Forms.RadioButton();
            this.rbtnUseBuyer = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rbtnNoUseSupplier = new System.Windows.Forms.RadioButton();
            this.rbtnUseSupplier = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnCancelBuyer = new System.Windows.Forms.Button();
            this.btnCancelSupplier = new System.Windows.Forms.Button();
            this.lbBuyerAuth = new System.Windows.Forms.Label();
            this.lbSupplierAuth = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnAuth = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnCancelBuyer_fx);
            this.groupBox1.Controls.Add(this.btnCancelSupplier_fx);
            this.groupBox1.Controls.Add(this.lbBuyerAuth_fx);
            this.groupBox1.Controls.Add(this.lbSupplierAuth_fx);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.panel3);
            this.groupBox1.Controls.Add(this.btnSave);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.panel2);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.btnCancelBuyer);
            this.groupBox1.Controls.Add(this.btnCancelSupplier);
            this.groupBox1.Controls.Add(this.lbBuyerAuth);
            this.groupBox1.Controls.Add(this.lbSupplierAuth);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btnAuth);
            this.groupBox1.Location = new System.Drawing.Point(20, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(366, 333);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "LH800授权设置";
            // 
            // btnCancelBuyer_fx
            // 
            this.btnCancelBuyer_fx.Location = new System.Drawing.Point(274, 115);
            this.btnCancelBuyer_fx.Name = "btnCancelBuyer_fx";
            this.btnCancelBuyer_fx.Size = new System.Drawing.Size(75, 23);
            this.btnCancelBuyer_fx.TabIndex = 122;
            this.btnCancelBuyer_fx.Text = "取消授权";
            this.btnCancelBuyer_fx.UseVisualStyleBackColor = true;
            this.btnCancelBuyer_fx.Click += new System.EventHandler(this.btnCancelBuyer_fx_Click);
            // 
            // btnCancelSupplier_fx
            // 
            this.btnCancelSupplier_fx.Location = new System.Drawing.Point(274, 84);
            this.btnCancelSupplier_fx.Name = "btnCancelSupplier_fx";
            this.btnCancelSupplier_fx.Size = new System.Drawing.Size(75, 23);
            this.btnCancelSupplier_fx.TabIndex = 121;
            this.btnCancelSupplier_fx.Text = "取消授权";
            this.btnCancelSupplier_fx.UseVisualStyleBackColor = true;
            this.btnCancelSupplier_fx.Click += new System.EventHandler(this.btnCancelSupplier_fx_Click);
            // 
            // lbBuyerAuth_fx
            // 
            this.lbBuyerAuth_fx.AutoSize = true;
            this.lbBuyerAuth_fx.Location = new System.Drawing.Point(125, 120);
            this.lbBuyerAuth_fx.Name = "lbBuyerAuth_fx";
            this.lbBuyerAuth_fx.Size = new System.Drawing.Size(29, 12);
            this.lbBuyerAuth_fx.TabIndex = 120;
            this.lbBuyerAuth_fx.Text = "暂无";
            // 
            // lbSupplierAuth_fx
            // 
            this.lbSupplierAuth_fx.AutoSize = true;
            this.lbSupplierAuth_fx.Location = new System.Drawing.Point(125, 89);
            this.lbSupplierAuth_fx.Name = "lbSupplierAuth_fx";
            this.lbSupplierAuth_fx.Size = new System.Drawing.Size(29, 12);
            this.lbSupplierAuth_fx.TabIndex = 119;
            this.lbSupplierAuth_fx.Text = "暂无";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(18, 120);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(101, 12);
            this.label8.TabIndex = 118;
            this.label8.Text = "采购分拣授权状态";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(18, 89);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(101, 12);
            this.label9.TabIndex = 117;
            this.label9.Text = "备料分拣授权状态";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rbtnAuthBuyer_fx);
            this.panel3.Controls.Add(this.rbtnAuthSupplier_fx);
            this.panel3.Controls.Add(this.rbtnAuthBuyer);
            this.panel3.Controls.Add(this.rbtnAuthSupplier);
            this.panel3.Location = new System.Drawing.Point(75, 156);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(193, 28);
            this.panel3.TabIndex = 116;
            // 
            // rbtnAuthBuyer_fx
            // 
            this.rbtnAuthBuyer_fx.AutoSize = true;
            this.rbtnAuthBuyer_fx.Location = new System.Drawing.Point(100, 8);
            this.rbtnAuthBuyer_fx.Name = "rbtnAuthBuyer_fx";
            this.rbtnAuthBuyer_fx.Size = new System.Drawing.Size(47, 16);
            this.rbtnAuthBuyer_fx.TabIndex = 116;
            this.rbtnAuthBuyer_fx.TabStop = true;
            this.rbtnAuthBuyer_fx.Text = "采拣";
            this.rbtnAuthBuyer_fx.UseVisualStyleBackColor = true;
            // 
            // rbtnAuthSupplier_fx
            // 
            this.rbtnAuthSupplier_fx.AutoSize = true;
            this.rbtnAuthSupplier_fx.Location = new System.Drawing.Point(146, 8);
            this.rbtnAuthSupplier_fx.Name = "rbtnAuthSupplier_fx";
            this.rbtnAuthSupplier_fx.Size = new System.Drawing.Size(47, 16);
            this.rbtnAuthSupplier_fx.TabIndex = 117;
            this.rbtnAuthSupplier_fx.TabStop = true;
            this.rbtnAuthSupplier_fx.Text = "备拣";
            this.rbtnAuthSupplier_fx.UseVisualStyleBackColor = true;
            // 
            // rbtnAuthBuyer
            // 
            this.rbtnAuthBuyer.AutoSize = true;
            this.rbtnAuthBuyer.Location = new System.Drawing.Point(6, 8);
            this.rbtnAuthBuyer.Name = "rbtnAuthBuyer";
            this.rbtnAuthBuyer.Size = new System.Drawing.Size(47, 16);
            this.rbtnAuthBuyer.TabIndex = 114;
            this.rbtnAuthBuyer.TabStop = true;
            this.rbtnAuthBuyer.Text = "采购";
            this.rbtnAuthBuyer.UseVisualStyleBackColor = true;
            // 
            // rbtnAuthSupplier
            // 
            this.rbtnAuthSupplier.AutoSize = true;
            this.rbtnAuthSupplier.Location = new System.Drawing.Point(52, 8);
            this.rbtnAuthSupplier.Name = "rbtnAuthSupplier";
            this.rbtnAuthSupplier.Size = new System.Drawing.Size(47, 16);
            this.rbtnAuthSupplier.TabIndex = 115;
            this.rbtnAuthSupplier.TabStop = true;
            this.rbtnAuthSupplier.Text = "备料";
            this.rbtnAuthSupplier.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSave.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.btnSave.Location = new System.Drawing.Point(127, 293);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 113;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbtnNoUseBuyer);
            this.panel1.Controls.Add(this.rbtnUseBuyer);
            this.panel1.Location = new System.Drawing.Point(145, 235);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(210, 30);
            this.panel1.TabIndex = 112;
            // 
            // rbtnNoUseBuyer
            // 
            this.rbtnNoUseBuyer.AutoSize = true;
            this.rbtnNoUseBuyer.Location = new System.Drawing.Point(150, 6);
            this.rbtnNoUseBuyer.Name = "rbtnNoUseBuyer";
            this.rbtnNoUseBuyer.Size = new System.Drawing.Size(47, 16);
            this.rbtnNoUseBuyer.TabIndex = 1;
            this.rbtnNoUseBuyer.TabStop = true;
            this.rbtnNoUseBuyer.Text = "停用";
            this.rbtnNoUseBuyer.UseVisualStyleBackColor = true;
            // 
            // rbtnUseBuyer
            // 
            this.rbtnUseBuyer.AutoSize = true;
            this.rbtnUseBuyer.Location = new System.Drawing.Point(9, 6);
            this.rbtnUseBuyer.Name = "rbtnUseBuyer";
            this.rbtnUseBuyer.Size = new System.Drawing.Size(47, 16);
            this.rbtnUseBuyer.TabIndex = 0;
            this.rbtnUseBuyer.TabStop = true;
            this.rbtnUseBuyer.Text = "启用";
            this.rbtnUseBuyer.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 249);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(125, 12);
            this.label5.TabIndex = 111;
            this.label5.Text = "是否使用采购分销服务";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rbtnNoUseSupplier);
            this.panel2.Controls.Add(this.rbtnUseSupplier);
            this.panel2.Location = new System.Drawing.Point(145, 199);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(210, 30);
            this.panel2.TabIndex = 110;
            // 
            // rbtnNoUseSupplier
            // 
            this.rbtnNoUseSupplier.AutoSize = true;
            this.rbtnNoUseSupplier.Location = new System.Drawing.Point(150, 6);
            this.rbtnNoUseSupplier.Name = "rbtnNoUseSupplier";
            this.rbtnNoUseSupplier.Size = new System.Drawing.Size(47, 16);
            this.rbtnNoUseSupplier.TabIndex = 1;
            this.rbtnNoUseSupplier.TabStop = true;
            this.rbtnNoUseSupplier.Text = "停用";
            this.rbtnNoUseSupplier.UseVisualStyleBackColor = true;
            // 
            // rbtnUseSupplier
            // 
            this.rbtnUseSupplier.AutoSize = true;
            this.rbtnUseSupplier.Location = new System.Drawing.Point(9, 6);
            this.rbtnUseSupplier.Name = "rbtnUseSupplier";
            this.rbtnUseSupplier.Size = new System.Drawing.Size(47, 16);
            this.rbtnUseSupplier.TabIndex = 0;
            this.rbtnUseSupplier.TabStop = true;
            this.rbtnUseSupplier.Text = "启用";
            this.rbtnUseSupplier.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 209);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(125, 12);
            this.label4.TabIndex = 109;
            this.label4.Text = "是否使用备料分销服务";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 166);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 16;
            this.label3.Text = "授权类型：";
            // 
            // btnCancelBuyer
            // 
            this.btnCancelBuyer.Location = new System.Drawing.Point(274, 52);
            this.btnCancelBuyer.Name = "btnCancelBuyer";
            this.btnCancelBuyer.Size = new System.Drawing.Size(75, 23);
            this.btnCancelBuyer.TabIndex = 15;
            this.btnCancelBuyer.Text = "取消授权";
            this.btnCancelBuyer.UseVisualStyleBackColor = true;
            this.btnCancelBuyer.Click += new System.EventHandler(this.btnCancelBuyer_Click);
            // 
            // btnCancelSupplier
            // 
            this.btnCancelSupplier.Location = new System.Drawing.Point(274, 21);
            this.btnCancelSupplier.Name = "btnCancelSupplier";
            this.btnCancelSupplier.Size = new System.Drawing.Size(75, 23);
            this.btnCancelSupplier.TabIndex = 14;
            this.btnCancelSupplier.Text = "取消授权";
            this.btnCancelSupplier.UseVisualStyleBackColor = true;
            this.btnCancelSupplier.Click += new System.EventHandler(this.btnCancelSupplier_Click);
            // 
            // lbBuyerAuth
            // 
            this.lbBuyerAuth.AutoSize = true;
            this.lbBuyerAuth.Location = new System.Drawing.Point(125, 57);
            this.lbBuyerAuth.Name = "lbBuyerAuth";
            this.lbBuyerAuth.Size = new System.Drawing.Size(29, 12);
            this.lbBuyerAuth.TabIndex = 7;
            this.lbBuyerAuth.Text = "暂无";
            // 
            // lbSupplierAuth
            // 
            this.lbSupplierAuth.AutoSize = true;
            this.lbSupplierAuth.Location = new System.Drawing.Point(125, 26);
            this.lbSupplierAuth.Name = "lbSupplierAuth";
            this.lbSupplierAuth.Size = new System.Drawing.Size(29, 12);
            this.lbSupplierAuth.TabIndex = 6;
            this.lbSupplierAuth.Text = "暂无";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "采购分销授权状态";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "备料分销授权状态";
            // 
            // btnAuth
            // 
            this.btnAuth.Location = new System.Drawing.Point(274, 161);
            this.btnAuth.Name = "btnAuth";
            this.btnAuth.Size = new System.Drawing.Size(75, 23);
            this.btnAuth.TabIndex = 0;
            this.btnAuth.Text = "授权";
            this.btnAuth.UseVisualStyleBackColor = true;
            this.btnAuth.Click += new System.EventHandler(this.btnAuth_Click);
            // 
            // UC_LH800Setting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "UC_LH800Setting";
            this.Size = new System.Drawing.Size(401, 365);
            this.Load += new System.EventHandler(this.UC_LH800Setting_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnAuth;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbBuyerAuth;
        private System.Windows.Forms.Label lbSupplierAuth;
        private System.Windows.Forms.Button btnCancelBuyer;
        private System.Windows.Forms.Button btnCancelSupplier;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbtnNoUseBuyer;
        private System.Windows.Forms.RadioButton rbtnUseBuyer;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton rbtnNoUseSupplier;
        private System.Windows.Forms.RadioButton rbtnUseSupplier;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.RadioButton rbtnAuthBuyer;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RadioButton rbtnAuthSupplier;
        private System.Windows.Forms.Button btnCancelBuyer_fx;
        private System.Windows.Forms.Button btnCancelSupplier_fx;
        private System.Windows.Forms.Label lbBuyerAuth_fx;
        private System.Windows.Forms.Label lbSupplierAuth_fx;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.RadioButton rbtnAuthBuyer_fx;
        private System.Windows.Forms.RadioButton rbtnAuthSupplier_fx;
    }
}
