using System.Collections.Generic;
using GARVENEX.GARVENEXSetting.DB;

namespace GARVENEX.GARVENEXSetting.Controls
{
    partial class UC_CarrierSetting
    {
        private static UC_CarrierSetting _instance = null;
        private static object objLock = new object();

        /// <summary>
        /// 全部出票账号
        /// </summary>
        private List<CarrierUsers> userList;
        /// <summary>
        /// true: 确定按钮新增账号; false: 保存所选账号
        /// </summary>
        private bool isadd;

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.dgvAllCarrier = new System.Windows.Forms.DataGridView();
            this.colCarrierName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvCarrierInfo = new System.Windows.Forms.DataGridView();
            this.colb2buser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colb2bpwd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colcarrier = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colinuse = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colvipcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.collinkman = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.collinkphone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colext1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colext2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbOptionName = new System.Windows.Forms.GroupBox();
            this.lblCarrier = new System.Windows.Forms.Label();
            this.txtCarrier = new System.Windows.Forms.TextBox();
            this.lblb2buser = new System.Windows.Forms.Label();
            this.txtb2buser = new System.Windows.Forms.TextBox();
            this.lblb2bpwd = new System.Windows.Forms.Label();
            this.txtb2bpwd = new System.Windows.Forms.TextBox();
            this.lblvipcode = new System.Windows.Forms.Label();
            this.txtvipcode = new System.Windows.Forms.TextBox();
            this.lblLinkMan = new System.Windows.Forms.Label();
            this.txtLinkMan = new System.Windows.Forms.TextBox();
            this.lblLinkPhone = new System.Windows.Forms.Label();
            this.txtLinkPhone = new System.Windows.Forms.TextBox();
            this.lblCity = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.lblInuse = new System.Windows.Forms.Label();
            this.cbInuse = new System.Windows.Forms.ComboBox();
            this.panelExt1 = new System.Windows.Forms.Panel();
            this.lblExt1 = new System.Windows.Forms.Label();
            this.txtExt1 = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.panelCZSetting = new System.Windows.Forms.Panel();
            this.lblCZ = new System.Windows.Forms.Label();
            this.rbtnCZdx = new System.Windows.Forms.RadioButton();
            this.rbtnCZwt = new System.Windows.Forms.RadioButton();
            this.btnCZSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAllCarrier)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCarrierInfo)).BeginInit();
            this.gbOptionName.SuspendLayout();
            this.panelExt1.SuspendLayout();
            this.panelCZSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvAllCarrier
            // 
            this.dgvAllCarrier.AllowUserToAddRows = false;
            this.dgvAllCarrier.AllowUserToDeleteRows = false;
            this.dgvAllCarrier.BackgroundColor = System.Drawing.Color.White;
            this.dgvAllCarrier.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAllCarrier.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCarrierName});
            this.dgvAllCarrier.Location = new System.Drawing.Point(3, 3);
            this.dgvAllCarrier.MultiSelect = false;
            this.dgvAllCarrier.Name = "dgvAllCarrier";
            this.dgvAllCarrier.ReadOnly = true;
            this.dgvAllCarrier.RowHeadersVisible = false;
            this.dgvAllCarrier.RowTemplate.Height = 23;
            this.dgvAllCarrier.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAllCarrier.Size = new System.Drawing.Size(150, 410);
            this.dgvAllCarrier.TabIndex = 0;
            this.dgvAllCarrier.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAllCarrier_CellClick);
            // 
            // colCarrierName
            // 
            this.colCarrierName.DataPropertyName = "comboxText";
            this.colCarrierName.HeaderText = "航空公司";
            this.colCarrierName.Name = "colCarrierName";
            this.colCarrierName.ReadOnly = true;
            this.colCarrierName.Width = 128;
            // 
            // dgvCarrierInfo
            // 
            this.dgvCarrierInfo.AllowUserToAddRows = false;
            this.dgvCarrierInfo.AllowUserToDeleteRows = false;
            this.dgvCarrierInfo.BackgroundColor = System.Drawing.Color.White;
            this.dgvCarrierInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCarrierInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colb2buser,
            this.colb2bpwd,
            this.colcarrier,
            this.colinuse,
            this.colvipcode,
            this.collinkman,
            this.collinkphone,
            this.colext1,
            this.colext2});
            this.dgvCarrierInfo.Location = new System.Drawing.Point(159, 3);
            this.dgvCarrierInfo.MultiSelect = false;
            this.dgvCarrierInfo.Name = "dgvCarrierInfo";
            this.dgvCarrierInfo.ReadOnly = true;
            this.dgvCarrierInfo.RowHeadersVisible = false;
            this.dgvCarrierInfo.RowTemplate.Height = 23;
            this.dgvCarrierInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCarrierInfo.Size = new System.Drawing.Size(455, 170);
            this.dgvCarrierInfo.TabIndex = 1;
            this.dgvCarrierInfo.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvCA_CellFormatting);
            this.dgvCarrierInfo.SelectionChanged += new System.EventHandler(this.dgvCA_SelectionChanged);
            // 
            // columns of dgvCarrierInfo: CellFormatting masks column 1 (password) and words column
            // 3 (inuse); InitSetting shows column 7 (ext1) for FM only
            // 
            this.colb2buser.DataPropertyName = "b2buser";
            this.colb2buser.HeaderText = "账号";
            this.colb2buser.Name = "colb2buser";
            this.colb2bpwd.DataPropertyName = "b2bpwd";
            this.colb2bpwd.HeaderText = "密码";
            this.colb2bpwd.Name = "colb2bpwd";
            this.colb2bpwd.Width = 60;
            this.colcarrier.DataPropertyName = "carrier";
            this.colcarrier.HeaderText = "航司";
            this.colcarrier.Name = "colcarrier";
            this.colcarrier.Width = 40;
            this.colinuse.DataPropertyName = "inuse";
            this.colinuse.HeaderText = "状态";
            this.colinuse.Name = "colinuse";
            this.colinuse.Width = 50;
            this.colvipcode.DataPropertyName = "vipcode";
            this.colvipcode.HeaderText = "大客户编码";
            this.colvipcode.Name = "colvipcode";
            this.colvipcode.Width = 80;
            this.collinkman.DataPropertyName = "linkman";
            this.collinkman.HeaderText = "联系人";
            this.collinkman.Name = "collinkman";
            this.collinkman.Width = 60;
            this.collinkphone.DataPropertyName = "linkphone";
            this.collinkphone.HeaderText = "联系电话";
            this.collinkphone.Name = "collinkphone";
            this.collinkphone.Width = 80;
            this.colext1.DataPropertyName = "ext1";
            this.colext1.HeaderText = "扩展信息";
            this.colext1.Name = "colext1";
            this.colext2.DataPropertyName = "ext2";
            this.colext2.HeaderText = "城市";
            this.colext2.Name = "colext2";
            this.colext2.Width = 60;
            // 
            // gbOptionName
            // 
            this.gbOptionName.Controls.Add(this.lblCarrier);
            this.gbOptionName.Controls.Add(this.txtCarrier);
            this.gbOptionName.Controls.Add(this.lblb2buser);
            this.gbOptionName.Controls.Add(this.txtb2buser);
            this.gbOptionName.Controls.Add(this.lblb2bpwd);
            this.gbOptionName.Controls.Add(this.txtb2bpwd);
            this.gbOptionName.Controls.Add(this.lblvipcode);
            this.gbOptionName.Controls.Add(this.txtvipcode);
            this.gbOptionName.Controls.Add(this.lblLinkMan);
            this.gbOptionName.Controls.Add(this.txtLinkMan);
            this.gbOptionName.Controls.Add(this.lblLinkPhone);
            this.gbOptionName.Controls.Add(this.txtLinkPhone);
            this.gbOptionName.Controls.Add(this.lblCity);
            this.gbOptionName.Controls.Add(this.txtCity);
            this.gbOptionName.Controls.Add(this.lblInuse);
            this.gbOptionName.Controls.Add(this.cbInuse);
            this.gbOptionName.Controls.Add(this.panelExt1);
            this.gbOptionName.Controls.Add(this.btnAdd);
            this.gbOptionName.Controls.Add(this.btnOK);
            this.gbOptionName.Controls.Add(this.btnDelete);
            this.gbOptionName.Location = new System.Drawing.Point(159, 179);
            this.gbOptionName.Name = "gbOptionName";
            this.gbOptionName.Size = new System.Drawing.Size(455, 180);
            this.gbOptionName.TabIndex = 2;
            this.gbOptionName.TabStop = false;
            this.gbOptionName.Text = "运营商详情";
            // 
            // editor fields, two columns
            // 
            this.lblCarrier.Location = new System.Drawing.Point(10, 24);
            this.lblCarrier.Size = new System.Drawing.Size(70, 20);
            this.lblCarrier.Text = "航空公司:";
            this.txtCarrier.Location = new System.Drawing.Point(85, 21);
            this.txtCarrier.Name = "txtCarrier";
            this.txtCarrier.ReadOnly = true;
            this.txtCarrier.Size = new System.Drawing.Size(130, 21);
            this.lblInuse.Location = new System.Drawing.Point(230, 24);
            this.lblInuse.Size = new System.Drawing.Size(70, 20);
            this.lblInuse.Text = "状态:";
            this.cbInuse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbInuse.Items.AddRange(new object[] {
            "启 用",
            "禁 用"});
            this.cbInuse.Location = new System.Drawing.Point(305, 21);
            this.cbInuse.Name = "cbInuse";
            this.cbInuse.Size = new System.Drawing.Size(130, 20);
            this.lblb2buser.Location = new System.Drawing.Point(10, 51);
            this.lblb2buser.Size = new System.Drawing.Size(70, 20);
            this.lblb2buser.Text = "账号:";
            this.txtb2buser.Location = new System.Drawing.Point(85, 48);
            this.txtb2buser.Name = "txtb2buser";
            this.txtb2buser.Size = new System.Drawing.Size(130, 21);
            this.lblb2bpwd.Location = new System.Drawing.Point(230, 51);
            this.lblb2bpwd.Size = new System.Drawing.Size(70, 20);
            this.lblb2bpwd.Text = "密码:";
            this.txtb2bpwd.Location = new System.Drawing.Point(305, 48);
            this.txtb2bpwd.Name = "txtb2bpwd";
            this.txtb2bpwd.PasswordChar = '*';
            this.txtb2bpwd.Size = new System.Drawing.Size(130, 21);
            this.lblvipcode.Location = new System.Drawing.Point(10, 78);
            this.lblvipcode.Name = "lblvipcode";
            this.lblvipcode.Size = new System.Drawing.Size(70, 20);
            this.lblvipcode.Text = "大客户编码:";
            this.txtvipcode.Location = new System.Drawing.Point(85, 75);
            this.txtvipcode.Name = "txtvipcode";
            this.txtvipcode.Size = new System.Drawing.Size(130, 21);
            this.lblCity.Location = new System.Drawing.Point(230, 78);
            this.lblCity.Size = new System.Drawing.Size(70, 20);
            this.lblCity.Text = "城市:";
            this.txtCity.Location = new System.Drawing.Point(305, 75);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(130, 21);
            this.lblLinkMan.Location = new System.Drawing.Point(10, 105);
            this.lblLinkMan.Size = new System.Drawing.Size(70, 20);
            this.lblLinkMan.Text = "联系人:";
            this.txtLinkMan.Location = new System.Drawing.Point(85, 102);
            this.txtLinkMan.Name = "txtLinkMan";
            this.txtLinkMan.Size = new System.Drawing.Size(130, 21);
            this.lblLinkPhone.Location = new System.Drawing.Point(230, 105);
            this.lblLinkPhone.Size = new System.Drawing.Size(70, 20);
            this.lblLinkPhone.Text = "联系电话:";
            this.txtLinkPhone.Location = new System.Drawing.Point(305, 102);
            this.txtLinkPhone.Name = "txtLinkPhone";
            this.txtLinkPhone.Size = new System.Drawing.Size(130, 21);
            // 
            // panelExt1 (FM)
            // 
            this.panelExt1.Controls.Add(this.lblExt1);
            this.panelExt1.Controls.Add(this.txtExt1);
            this.panelExt1.Location = new System.Drawing.Point(5, 127);
            this.panelExt1.Name = "panelExt1";
            this.panelExt1.Size = new System.Drawing.Size(215, 27);
            this.panelExt1.Visible = false;
            this.lblExt1.Location = new System.Drawing.Point(5, 6);
            this.lblExt1.Size = new System.Drawing.Size(70, 20);
            this.lblExt1.Text = "扩展信息:";
            this.txtExt1.Location = new System.Drawing.Point(80, 3);
            this.txtExt1.Name = "txtExt1";
            this.txtExt1.Size = new System.Drawing.Size(130, 21);
            // 
            // btnAdd, btnOK, btnDelete
            // 
            this.btnAdd.Location = new System.Drawing.Point(230, 150);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(65, 23);
            this.btnAdd.Text = "新 增";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnOK.Location = new System.Drawing.Point(300, 150);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(65, 23);
            this.btnOK.Tag = 0;
            this.btnOK.Text = "添 加";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnDelete.Location = new System.Drawing.Point(370, 150);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(65, 23);
            this.btnDelete.Text = "删 除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // panelCZSetting (ZH): CZ task source
            // 
            this.panelCZSetting.Controls.Add(this.lblCZ);
            this.panelCZSetting.Controls.Add(this.rbtnCZdx);
            this.panelCZSetting.Controls.Add(this.rbtnCZwt);
            this.panelCZSetting.Controls.Add(this.btnCZSave);
            this.panelCZSetting.Location = new System.Drawing.Point(159, 365);
            this.panelCZSetting.Name = "panelCZSetting";
            this.panelCZSetting.Size = new System.Drawing.Size(455, 48);
            this.panelCZSetting.Visible = false;
            this.lblCZ.Location = new System.Drawing.Point(5, 15);
            this.lblCZ.Size = new System.Drawing.Size(80, 20);
            this.lblCZ.Text = "任务来源:";
            this.rbtnCZdx.Location = new System.Drawing.Point(90, 12);
            this.rbtnCZdx.Name = "rbtnCZdx";
            this.rbtnCZdx.Size = new System.Drawing.Size(110, 24);
            this.rbtnCZdx.Text = "东方任务";
            this.rbtnCZwt.Location = new System.Drawing.Point(205, 12);
            this.rbtnCZwt.Name = "rbtnCZwt";
            this.rbtnCZwt.Size = new System.Drawing.Size(110, 24);
            this.rbtnCZwt.Text = "网通任务";
            this.btnCZSave.Location = new System.Drawing.Point(370, 12);
            this.btnCZSave.Name = "btnCZSave";
            this.btnCZSave.Size = new System.Drawing.Size(65, 23);
            this.btnCZSave.Text = "保 存";
            this.btnCZSave.UseVisualStyleBackColor = true;
            this.btnCZSave.Click += new System.EventHandler(this.btnCZSave_Click);
            // 
            // UC_CarrierSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvAllCarrier);
            this.Controls.Add(this.dgvCarrierInfo);
            this.Controls.Add(this.gbOptionName);
            this.Controls.Add(this.panelCZSetting);
            this.Name = "UC_CarrierSetting";
            this.Size = new System.Drawing.Size(619, 420);
            this.Load += new System.EventHandler(this.UC_CarrierSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAllCarrier)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCarrierInfo)).EndInit();
            this.gbOptionName.ResumeLayout(false);
            this.gbOptionName.PerformLayout();
            this.panelExt1.ResumeLayout(false);
            this.panelExt1.PerformLayout();
            this.panelCZSetting.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvAllCarrier;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCarrierName;
        private System.Windows.Forms.DataGridView dgvCarrierInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colb2buser;
        private System.Windows.Forms.DataGridViewTextBoxColumn colb2bpwd;
        private System.Windows.Forms.DataGridViewTextBoxColumn colcarrier;
        private System.Windows.Forms.DataGridViewTextBoxColumn colinuse;
        private System.Windows.Forms.DataGridViewTextBoxColumn colvipcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn collinkman;
        private System.Windows.Forms.DataGridViewTextBoxColumn collinkphone;
        private System.Windows.Forms.DataGridViewTextBoxColumn colext1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colext2;
        private System.Windows.Forms.GroupBox gbOptionName;
        private System.Windows.Forms.Label lblCarrier;
        private System.Windows.Forms.TextBox txtCarrier;
        private System.Windows.Forms.Label lblb2buser;
        private System.Windows.Forms.TextBox txtb2buser;
        private System.Windows.Forms.Label lblb2bpwd;
        private System.Windows.Forms.TextBox txtb2bpwd;
        private System.Windows.Forms.Label lblvipcode;
        private System.Windows.Forms.TextBox txtvipcode;
        private System.Windows.Forms.Label lblLinkMan;
        private System.Windows.Forms.TextBox txtLinkMan;
        private System.Windows.Forms.Label lblLinkPhone;
        private System.Windows.Forms.TextBox txtLinkPhone;
        private System.Windows.Forms.Label lblCity;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label lblInuse;
        private System.Windows.Forms.ComboBox cbInuse;
        private System.Windows.Forms.Panel panelExt1;
        private System.Windows.Forms.Label lblExt1;
        private System.Windows.Forms.TextBox txtExt1;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Panel panelCZSetting;
        private System.Windows.Forms.Label lblCZ;
        private System.Windows.Forms.RadioButton rbtnCZdx;
        private System.Windows.Forms.RadioButton rbtnCZwt;
        private System.Windows.Forms.Button btnCZSave;
    }
}
