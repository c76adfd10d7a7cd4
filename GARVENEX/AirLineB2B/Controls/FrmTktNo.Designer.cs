using GARVENEX.CommonObject.Control;

namespace GARVENEX.AirLineB2B.Controls
{
    partial class FrmTktNo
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTktNo));
            this.gridTkt = new System.Windows.Forms.DataGridView();
            this.seq = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tktno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.copyColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.timerTips = new System.Windows.Forms.Timer(this.components);
            this.lblTips = new System.Windows.Forms.Label();
            this.lblOrderNo = new System.Windows.Forms.Label();
            this.lblPNR = new System.Windows.Forms.Label();
            this.niceLine1 = new NiceLine();
            ((System.ComponentModel.ISupportInitialize)(this.gridTkt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridTkt
            // 
            this.gridTkt.AllowUserToAddRows = false;
            this.gridTkt.AllowUserToDeleteRows = false;
            this.gridTkt.AllowUserToOrderColumns = true;
            this.gridTkt.BackgroundColor = System.Drawing.Color.FromArgb(236, 249, 255);
            this.gridTkt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridTkt.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(215, 238, 255);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(0, 95, 159);
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridTkt.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridTkt.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.seq,
            this.name,
            this.id,
            this.tktno,
            this.copyColumn});
            this.gridTkt.Cursor = System.Windows.Forms.Cursors.Default;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridTkt.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridTkt.GridColor = System.Drawing.Color.FromArgb(147, 209, 220);
            this.gridTkt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.gridTkt.Location = new System.Drawing.Point(10, 63);
            this.gridTkt.Name = "gridTkt";
            this.gridTkt.ReadOnly = true;
            this.gridTkt.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridTkt.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(215, 238, 255);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(0, 95, 159);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(255, 255, 179);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.gridTkt.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.gridTkt.RowHeadersWidth = 23;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.gridTkt.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.gridTkt.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.gridTkt.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(255, 255, 179);
            this.gridTkt.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.gridTkt.RowTemplate.Height = 23;
            this.gridTkt.Size = new System.Drawing.Size(505, 158);
            this.gridTkt.TabIndex = 60;
            this.gridTkt.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridTkt_CellMouseMove);
            this.gridTkt.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridTkt_CellClick);
            // 
            // seq
            // 
            this.seq.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.seq.DataPropertyName = "Seq";
            this.seq.FillWeight = 20F;
            this.seq.HeaderText = "序号";
            this.seq.Name = "Seq";
            this.seq.ReadOnly = true;
            this.seq.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.seq.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.seq.Width = 40;
            // 
            // name
            // 
            this.name.DataPropertyName = "Name";
            this.name.HeaderText = "姓名";
            this.name.Name = "Name";
            this.name.ReadOnly = true;
            this.name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.name.Width = 120;
            // 
            // id
            // 
            this.id.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.id.DataPropertyName = "ID";
            this.id.HeaderText = "证件号";
            this.id.MinimumWidth = 2;
            this.id.Name = "ID";
            this.id.ReadOnly = true;
            this.id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tktno
            // 
            this.tktno.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.tktno.DataPropertyName = "TktNo";
            this.tktno.HeaderText = "票号";
            this.tktno.MinimumWidth = 2;
            this.tktno.Name = "TktNo";
            this.tktno.ReadOnly = true;
            this.tktno.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.tktno.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // copyColumn
            // 
            this.copyColumn.Description = "点击复制票号";
            this.copyColumn.HeaderText = "复制";
            this.copyColumn.Image = global::GARVENEX.Properties.Resources.copy;
            this.copyColumn.Name = "copyColumn";
            this.copyColumn.ReadOnly = true;
            this.copyColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.copyColumn.ToolTipText = "点击复制票号";
            this.copyColumn.Width = 54;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(10, 41);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(15, 16);
            this.pictureBox1.TabIndex = 59;
            this.pictureBox1.TabStop = false;
            // 
            // timerTips
            // 
            this.timerTips.Interval = 3000;
            this.timerTips.Tick += new System.EventHandler(this.timerTips_Tick);
            // 
            // lblTips
            // 
            this.lblTips.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTips.AutoSize = true;
            this.lblTips.BackColor = System.Drawing.Color.Transparent;
            this.lblTips.ForeColor = System.Drawing.Color.Black;
            this.lblTips.Location = new System.Drawing.Point(12, 230);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(35, 12);
            this.lblTips.TabIndex = 62;
            this.lblTips.Text = "提示";
            // 
            // lblOrderNo
            // 
            this.lblOrderNo.AutoSize = true;
            this.lblOrderNo.BackColor = System.Drawing.SystemColors.Window;
            this.lblOrderNo.Location = new System.Drawing.Point(115, 19);
            this.lblOrderNo.Name = "lblOrderNo";
            this.lblOrderNo.Size = new System.Drawing.Size(47, 12);
            this.lblOrderNo.TabIndex = 63;
            this.lblOrderNo.Text = "订单号：";
            // 
            // lblPNR
            // 
            this.lblPNR.AutoSize = true;
            this.lblPNR.BackColor = System.Drawing.SystemColors.Window;
            this.lblPNR.Location = new System.Drawing.Point(287, 19);
            this.lblPNR.Name = "lblPNR";
            this.lblPNR.Size = new System.Drawing.Size(29, 12);
            this.lblPNR.TabIndex = 64;
            this.lblPNR.Text = "PNR：";
            // 
            // niceLine1
            // 
            this.niceLine1.BackColor = System.Drawing.Color.Transparent;
            this.niceLine1.Caption = "票号信息";
            this.niceLine1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            this.niceLine1.Location = new System.Drawing.Point(28, 41);
            this.niceLine1.Name = "niceLine1";
            this.niceLine1.Size = new System.Drawing.Size(486, 16);
            this.niceLine1.TabIndex = 61;
            // 
            // FrmTktNo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::GARVENEX.Properties.Resources.BodyBackgroundImage;
            this.ClientSize = new System.Drawing.Size(531, 250);
            this.Controls.Add(this.lblPNR);
            this.Controls.Add(this.lblOrderNo);
            this.Controls.Add(this.lblTips);
            this.Controls.Add(this.niceLine1);
            this.Controls.Add(this.gridTkt);
            this.Controls.Add(this.pictureBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmTktNo";
            this.Text = "票号信息";
            this.Load += new System.EventHandler(this.FrmTktNo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridTkt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private NiceLine niceLine1;
        private System.Windows.Forms.DataGridView gridTkt;
        private System.Windows.Forms.DataGridViewTextBoxColumn seq;
        private System.Windows.Forms.DataGridViewTextBoxColumn name;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn tktno;
        private System.Windows.Forms.DataGridViewImageColumn copyColumn;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Timer timerTips;
        private System.Windows.Forms.Label lblTips;
        private System.Windows.Forms.Label lblOrderNo;
        private System.Windows.Forms.Label lblPNR;
    }
}
