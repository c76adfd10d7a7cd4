/*
 * A settings panel that shows the cached list of monitored airlines in a grid and lets the user
 * edit each carrier's flags, handling type, price limits and account. It writes the edited rows
 * back to the cache and to storage. On load the handling-type column gets a fixed three-entry
 * list, and the grid is bound through a BindingSource to the cache's MonitorAirlines. Clicking an
 * account cell turns it into a combo of that carrier's accounts from CarrierUserDic, written as
 * "account|vipcode" when a vip code exists. Formatting joins b2buser and vipcode for display, and
 * Save splits them again before building new MonitorAirline items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using GARVENEX.MISATOR;
using GARVENEX.CommonObject.Control;
using GARVENEX.GARVENEXSetting.DB;
using GARVENEX.CommonObject.BaseObj;
using GARVENEX.CommonObject.Interface;

namespace GARVENEX.GARVENEXSetting.Controls
{
    public class UC_LH800AutoTktOtherSetting : FHBaseUserControl, IControlReset
    {
        private static UC_LH800AutoTktOtherSetting _instance = null;
        /// <summary>
        /// Creates the shared instance lazily and builds a new one once the previous one is
        /// disposed. The second check inside the lock keeps two threads that both saw null from
        /// each building one.
        /// </summary>
        public static UC_LH800AutoTktOtherSetting Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    lock (objLock)
                    {
                        if (_instance == null || _instance.IsDisposed)
                            _instance = new UC_LH800AutoTktOtherSetting();
                    }
                }
                return _instance;
            }
        }
        private static object objLock = new object();

        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private DataGridView dataGridViewMonitorAirline;
        private RichTextBox richTextBox2;
        private Button btnSave;
        private DataGridViewTextBoxColumn ColumnAirCode;
        private DataGridViewCheckBoxColumn ColumnUseMonitor;
        private DataGridViewCheckBoxColumn col_equalticket;
        private DataGridViewComboBoxColumn ColumnDataType;
        private DataGridViewTextBoxColumn ColumnLowerLimit;
        private DataGridViewTextBoxColumn ColumnUpperLimit;
        private DataGridViewTextBoxColumn col_b2buser;

        public UC_LH800AutoTktOtherSetting()
        {
            this.components = null;
            InitializeComponent();
        }

        /// <summary>
        /// Nothing is cleared on either logout, so the grid keeps its rows and edits.
        /// </summary>
        public void Reset4FHLogout()
        {

        }

        public void Reset4PidLogout()
        {

        }

        /// <summary>
        /// The list order No, Percentage, Value matters: DataTypeCell turns a stored DataType into
        /// a position in this same list.
        /// </summary>
        private void FillComBoxDataType()
        {
            List<ComboBoxDataTypeData> list = new List<ComboBoxDataTypeData>();
            list.Add(new ComboBoxDataTypeData { Value = DataType.No, Text = "禁用" });
            list.Add(new ComboBoxDataTypeData { Value = DataType.Percentage, Text = "按百分比" });
            list.Add(new ComboBoxDataTypeData { Value = DataType.Value, Text = "按数字值" });
            // The template has to be set before the grid is bound in LoadCarrierMonitor, because
            // the rows created by binding copy it, so every handling-type cell is a DataTypeCell.
            ColumnDataType.CellTemplate = new DataTypeCell();
            ColumnDataType.DataSource = list;
            ColumnDataType.DisplayMember = "Text";
            ColumnDataType.ValueMember = "Value";
        }

        private void LoadCarrierMonitor()
        {
            FillComBoxDataType();
            BindingSource source = new BindingSource();
            // The grid edits the cached MonitorAirline objects in place through this binding,
            // while Save builds new objects.
            source.DataSource = GARVENEX.CommonObject.InfoCache.Cache.MonitorAirlines;
            this.dataGridViewMonitorAirline.DataSource = source;
        }

        private void UC_LH800AutoTktOtherSetting_Load(object sender, EventArgs e)
        {
            // This must be set before binding so only the seven designer columns appear, filled by
            // DataPropertyName. The handlers read cells by the fixed indices 0 to 6 of that column
            // order.
            dataGridViewMonitorAirline.AutoGenerateColumns = false;
            LoadCarrierMonitor();
        }

        private void dataGridViewMonitorAirline_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling this event stops the grid from showing its default error dialog for bad
            // cell values.
            string str = e.ToString();
        }

        private void dataGridViewMonitorAirline_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Index 6 is the b2buser column, and clicks on header cells (row -1) are ignored.
            if (e.ColumnIndex == 6)
            {
                if (e.RowIndex > -1)
                {
                    string codePublic = this.dataGridViewMonitorAirline.Rows[e.RowIndex].Cells[0].Value.ToString();
                    string b2buser = string.Empty;
                    // Gathers every account of this row's carrier as a comma-led list. For users a
                    // (vip v) and b it gives ",a|v,b", which the leading-comma removal and the
                    // split turn into the items "a|v" and "b". With no matching user the string
                    // stays empty and the split yields one empty item.
                    foreach (CarrierUsers user in GARVENEX.CommonObject.InfoCache.CarrierUserDic.Values)
                    {
                        if (user.carrier == codePublic)
                        {
                            b2buser += "," + user.b2buser;
                            if (!string .IsNullOrEmpty (user .vipcode ))
                            {
                                b2buser += "|" + user.vipcode;
                            }
                        }
                    }
                    if (b2buser.Length > 1)
                    {
                        b2buser = b2buser.Substring(1);
                    }
                    string[] items = b2buser.Split(new char[]{','});
                    DataGridViewComboBoxCell comboxCell = new DataGridViewComboBoxCell();
                    comboxCell.Items.AddRange(items);
                    // The text cell in this row is replaced with a combo cell so the user can pick
                    // from the carrier's accounts. Other rows keep their text cells. Where the
                    // setter inserts the cell before the old one (Mono), both are taken out, the old
                    // one keeping its column index, and the new one is put back alone, current and
                    // in edit (the next click would replace it again), so its arrow opens the list.
                    DataGridViewCellCollection cells = this.dataGridViewMonitorAirline.Rows[e.RowIndex].Cells;
                    cells[e.ColumnIndex] = comboxCell;
                    if (cells.Count > this.dataGridViewMonitorAirline.Columns.Count)
                    {
                        cells.RemoveAt(e.ColumnIndex);
                        cells.RemoveAt(e.ColumnIndex);
                        cells.Insert(e.ColumnIndex, comboxCell);
                        this.dataGridViewMonitorAirline.CurrentCell = comboxCell;
                        this.dataGridViewMonitorAirline.BeginEdit(true);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a fresh MonitorAirline list from every grid row, reading cells by column index.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            List<MonitorAirline> list = new List<MonitorAirline>();
            for (int i = 0; i < this.dataGridViewMonitorAirline.Rows.Count; i++)
            {
                string airCode = null;
                string b2buser = string.Empty;
                Boolean useMonitor = false;
                Boolean equalticket = true;
                DataType dataType = DataType.No;
                float lowValue = 0;
                float highValue = 0;
                string vipcode = string.Empty;
                airCode = this.dataGridViewMonitorAirline.Rows[i].Cells[0].Value.ToString();
                // A checkbox value that fails to parse leaves the flag false, because TryParse
                // assigns its out value either way. This also overrides the initial true of
                // equalticket.
                bool.TryParse(this.dataGridViewMonitorAirline.Rows[i].Cells[1].Value.ToString(), out useMonitor);
                bool.TryParse(this.dataGridViewMonitorAirline.Rows[i].Cells[2].Value.ToString(), out equalticket);
                // The cast holds because DataTypeCell.ParseFormattedValue stores a DataType, not
                // the shown text.
                dataType = (DataType)this.dataGridViewMonitorAirline.Rows[i].Cells[3].Value;
                // A limit that is not a number is saved as 0.
                float.TryParse(this.dataGridViewMonitorAirline.Rows[i].Cells[4].Value.ToString(), out lowValue);
                float.TryParse(this.dataGridViewMonitorAirline.Rows[i].Cells[5].Value.ToString(), out highValue);
                // FormattedValue is read instead of Value, so the joined "account|vip" text from
                // CellFormatting, or the picked combo item, is what gets split. For example "a|v"
                // gives b2buser "a" and vipcode "v", while "b" keeps an empty vipcode.
                b2buser = dataGridViewMonitorAirline.Rows[i].Cells[6].FormattedValue.ToString();
                if (b2buser.Contains("|"))
                {
                    vipcode = b2buser.Split('|')[1];
                    b2buser = b2buser.Split('|')[0];
                }
                // Rows without an air code are dropped from the saved list.
                if (!string.IsNullOrEmpty(airCode))
                {
                    MonitorAirline item = new MonitorAirline();
                    item.AirCode = airCode;
                    item.b2buser  = b2buser;
                    item.DataType = dataType;
                    item.LowerLimit = lowValue;
                    item.UpperLimit = highValue;
                    item.UseMonitor = useMonitor;
                    item.EqualTicket = equalticket;
                    item.vipcode = vipcode;
                    list.Add(item);
                }
            }
            // The cache receives the new list first, then the same list is persisted.
            GARVENEX.CommonObject.InfoCache.Cache.MonitorAirlines = list;          
            MonitorAirlines.Save(list);

            MyMessageBox.Show("保存成功!");
        }

        private void dataGridViewMonitorAirline_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // Every bound row wraps a MonitorAirline, since the grid's source is the cached
                // MonitorAirlines list.
                MonitorAirline a = (MonitorAirline)this.dataGridViewMonitorAirline.Rows[e.RowIndex].DataBoundItem;
                if (e.ColumnIndex == 6)
                {
                    // Without a vip code the cell keeps showing b2buser alone, so it never gets a
                    // trailing "|".
                    if (!string.IsNullOrEmpty(a.vipcode))
                    {
                        e.Value = a.b2buser + "|" + a.vipcode;
                    }
                }
                else if (e.ColumnIndex == 3)
                {
                    // 处理类型 shows each DataType by its text, also where the combo cell does not
                    // map DisplayMember and ValueMember itself (Mono)
                    foreach (ComboBoxDataTypeData data in (List<ComboBoxDataTypeData>)ColumnDataType.DataSource)
                        if (data.Value.Equals(e.Value))
                        {
                            e.Value = data.Text;
                            e.FormattingApplied = true;
                        }
                }
            }
        }

        /// <summary>
        /// 处理类型's cell: its list opens on the cell's own DataType and a chosen text is stored as
        /// its DataType, also where the combo cell does not map DisplayMember and ValueMember
        /// itself (Mono).
        /// </summary>
        private class DataTypeCell : DataGridViewComboBoxCell
        {
            /// <summary>
            /// After the base setup, the editing combo is pointed at the list entry whose Value
            /// equals the DataType stored in this row. If no entry matches, FindIndex gives -1 and
            /// the combo shows no selection.
            /// </summary>
            public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
            {
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
                ((ComboBox)DataGridView.EditingControl).SelectedIndex = ((List<ComboBoxDataTypeData>)((DataGridViewComboBoxColumn)OwningColumn).DataSource).FindIndex(data => data.Value.Equals(GetValue(rowIndex)));
            }

            /// <summary>
            /// Maps a chosen text such as "按百分比" back to its DataType. Any text not in the list is
            /// left to the base parsing.
            /// </summary>
            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
            {
                foreach (ComboBoxDataTypeData data in (List<ComboBoxDataTypeData>)((DataGridViewComboBoxColumn)OwningColumn).DataSource)
                    if (data.Text.Equals(formattedValue))
                        return data.Value;
                return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when disposing is true and it has been
            // assigned. Base disposal always runs afterwards to release the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_LH800AutoTktOtherSetting));
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.richTextBox2 = new System.Windows.Forms.RichTextBox();
            this.dataGridViewMonitorAirline = new System.Windows.Forms.DataGridView();
            this.ColumnAirCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnUseMonitor = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.col_equalticket = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnDataType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnLowerLimit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnUpperLimit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_b2buser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMonitorAirline)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.btnSave);
            this.groupBox1.Controls.Add(this.richTextBox2);
            this.groupBox1.Controls.Add(this.dataGridViewMonitorAirline);
            this.groupBox1.Location = new System.Drawing.Point(15, 14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(383, 367);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "出票其他设置";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(132, 338);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "保存/确认";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // richTextBox2
            // 
            this.richTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.richTextBox2.Location = new System.Drawing.Point(4, 208);
            this.richTextBox2.Name = "richTextBox2";
            this.richTextBox2.Size = new System.Drawing.Size(373, 124);
            this.richTextBox2.TabIndex = 42;
            this.richTextBox2.Text = resources.GetString("richTextBox2.Text");
            // 
            // dataGridViewMonitorAirline
            // 
            this.dataGridViewMonitorAirline.AllowUserToAddRows = false;
            this.dataGridViewMonitorAirline.AllowUserToDeleteRows = false;
            this.dataGridViewMonitorAirline.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewMonitorAirline.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnAirCode,
            this.ColumnUseMonitor,
            this.col_equalticket,
            this.ColumnDataType,
            this.ColumnLowerLimit,
            this.ColumnUpperLimit,
            this.col_b2buser});
            this.dataGridViewMonitorAirline.Location = new System.Drawing.Point(3, 17);
            this.dataGridViewMonitorAirline.Name = "dataGridViewMonitorAirline";
            this.dataGridViewMonitorAirline.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewMonitorAirline.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewMonitorAirline.RowHeadersVisible = false;
            this.dataGridViewMonitorAirline.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dataGridViewMonitorAirline.RowTemplate.Height = 20;
            this.dataGridViewMonitorAirline.Size = new System.Drawing.Size(374, 185);
            this.dataGridViewMonitorAirline.TabIndex = 3;
            this.dataGridViewMonitorAirline.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewMonitorAirline_CellFormatting);
            this.dataGridViewMonitorAirline.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewMonitorAirline_CellClick);
            this.dataGridViewMonitorAirline.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewMonitorAirline_DataError);
            // 
            // ColumnAirCode
            // 
            this.ColumnAirCode.DataPropertyName = "AirCode";
            this.ColumnAirCode.HeaderText = "航司";
            this.ColumnAirCode.Name = "ColumnAirCode";
            this.ColumnAirCode.ReadOnly = true;
            this.ColumnAirCode.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnAirCode.Width = 40;
            // 
            // ColumnUseMonitor
            // 
            this.ColumnUseMonitor.DataPropertyName = "UseMonitor";
            this.ColumnUseMonitor.HeaderText = "备用\r\n设备";
            this.ColumnUseMonitor.Name = "ColumnUseMonitor";
            this.ColumnUseMonitor.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnUseMonitor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnUseMonitor.Width = 40;
            // 
            // col_equalticket
            // 
            this.col_equalticket.DataPropertyName = "EqualTicket";
            this.col_equalticket.HeaderText = "客票\r\n一律";
            this.col_equalticket.Name = "col_equalticket";
            this.col_equalticket.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.col_equalticket.Width = 40;
            // 
            // ColumnDataType
            // 
            this.ColumnDataType.DataPropertyName = "DataType";
            this.ColumnDataType.HeaderText = "处理类型";
            this.ColumnDataType.Items.AddRange(new object[] {
            "禁用",
            "按百分比",
            "按数字值"});
            this.ColumnDataType.Name = "ColumnDataType";
            this.ColumnDataType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnDataType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnDataType.Width = 70;
            // 
            // ColumnLowerLimit
            // 
            this.ColumnLowerLimit.DataPropertyName = "LowerLimit";
            this.ColumnLowerLimit.HeaderText = "价格下限";
            this.ColumnLowerLimit.Name = "ColumnLowerLimit";
            this.ColumnLowerLimit.Width = 55;
            // 
            // ColumnUpperLimit
            // 
            this.ColumnUpperLimit.DataPropertyName = "UpperLimit";
            this.ColumnUpperLimit.HeaderText = "价格上限";
            this.ColumnUpperLimit.Name = "ColumnUpperLimit";
            this.ColumnUpperLimit.Width = 55;
            // 
            // col_b2buser
            // 
            this.col_b2buser.DataPropertyName = "b2buser";
            this.col_b2buser.HeaderText = "b2b账号|vip";
            this.col_b2buser.Name = "col_b2buser";
            this.col_b2buser.Width = 95;
            // 
            // UC_LH800AutoTktOtherSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::GARVENEX.Properties.Resources.BodyBackgroundImage;
            this.Controls.Add(this.groupBox1);
            this.Name = "UC_LH800AutoTktOtherSetting";
            this.Size = new System.Drawing.Size(401, 400);
            this.Load += new System.EventHandler(this.UC_LH800AutoTktOtherSetting_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMonitorAirline)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
