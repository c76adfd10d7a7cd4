/*
 * A user control for viewing and editing batch-execution keywords held in a shared cache. One
 * instance, reached through Instance, binds the cache's values to a read-only grid. Selecting a
 * row copies that entry into the detail fields, showing weekdays as checkboxes and an optional run
 * time. Editing runs in a fixed order: select a row, press Edit to enable the fields, then Save,
 * which validates the input, writes through BlackBatchKeyOP.AddorUpdate, updates the cache and
 * rebinds the grid. Cancel overwrites the selected entry with blank values by the same path. Both
 * tell the operator that a process restart is needed for the change to apply.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARVENEX.CommonObject.BaseObj;
using GARVENEX.CommonObject.Interface;
using GARVENEX.CommonObject.Control;
using DalbeRix.Exception;
using GARVENEX.CommonObject;
using GARVENEX.DBObject.Black;
using GARVENEX.GARVENEXSetting.OP;

namespace GARVENEX.GARVENEXSetting.Controls
{
    /// <summary>
    /// Implements IControlReset through the two Reset4 methods near the end.
    /// </summary>
    public class UC_BlackBatkey : FHBaseUserControl, IControlReset
    {
        /// <summary>
        /// Static, so it is shared by every instance that Instance creates. While it is false,
        /// loadBatchKeyCache reloads the cache from local configuration.
        /// </summary>
        internal static bool isLoaded = false;
        /// <summary>
        /// Guards only the creation of _instance in Instance. Cache access elsewhere does not take
        /// it.
        /// </summary>
        private static object objLock = new object();

        /// <summary>
        /// Holds the single live control. It is replaced once the old one is disposed, and the new
        /// one runs the constructor and loadBatchKeyCache again.
        /// </summary>
        private static UC_BlackBatkey _instance = null;
        public static UC_BlackBatkey Instance
        {
            get
            {
                // The instance is recreated once the previous one is disposed. The second test
                // inside the lock stops two threads from each building one.
                if (_instance == null || _instance.IsDisposed)
                {
                    lock (objLock)
                    {
                        if (_instance == null || _instance.IsDisposed)
                        {
                            _instance = new UC_BlackBatkey();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// The private constructor means callers must go through Instance.
        /// </summary>
        private UC_BlackBatkey()
        {
            InitializeComponent();

            // The fields open read-only until Edit is pressed.
            setControlsEnabled(false);

            // Binding happens here, before the control is shown. The grid can therefore already
            // have rows, and a selection, by the time Edit is first pressed.
            loadBatchKeyCache();
        }

        private void UC_BlackBatkey_Load(object sender, EventArgs e)
        {
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Cancel reads SelectedRows[0], which is valid only because this check requires at
            // least one row and one selection.
            if (!checkBeforeEditAndCancel())
                return;

            setControlsEnabled(true);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (!checkBeforeEditAndCancel())
                return;

            // Only OK continues. Closing the dialog or choosing Cancel leaves the entry untouched.
            if (DialogResult.OK == MyMessageBox.Show("确认取消选中的批量执行关键字吗？", "询问", MessageBoxButtons.OKCancel))
            {
                BlackBatchKey cls = new BlackBatchKey();
                try
                {
                    // Clearing keeps the key's row and overwrites its fields with "无", empty text
                    // and the MinValue time. The entry is not removed.
                    cls.RecordModify = true;
                    // Uses the raw cell text, while Save trims the key box. A key with surrounding
                    // spaces is written under different text in the two paths.
                    cls.BatchKey = dgvBatchKeys.SelectedRows[0].Cells["BatchKey"].Value.ToString();
                    cls.BatchName = "无";
                    cls.BatchContent = string.Empty;
                    cls.ValidDate = string.Empty;
                    cls.ExecuteTime = DateTime.MinValue;
                    BlackBatchKeyOP.AddorUpdate(cls);
                    // The cache is touched only after AddorUpdate returns. A failed write leaves
                    // both the cache and the grid unchanged.
                    BlackBatchKeyOP.updateBatchCache(cls);
                    this.loadBatchKeyCache();
                    // The write has already succeeded at this point. The message only reminds the
                    // operator that the running process keeps the old settings.
                    MyMessageBox.Show("请重启EPT进程以生效", "警告");
                }
                catch (System.Exception ex)
                {
                    MyMessageBox.Show("取消时异常：" + ex.Message, "警告");
                }
            }

        }

        private void dgvBatchKeys_SelectionChanged(object sender, EventArgs e)
        {
            // This fires with no selected row while the grid is rebinding. Reading SelectedRows[0]
            // then would throw.
            if (dgvBatchKeys.SelectedRows.Count < 1)
            {
                return;
            }

            // Any row change leaves edit mode, so the operator must press Edit again before
            // changing the newly selected key.
            setControlsEnabled(false);
            txtBatchKey.Text = dgvBatchKeys.SelectedRows[0].Cells["BatchKey"].Value.ToString();
            txtBatchName.Text = dgvBatchKeys.SelectedRows[0].Cells["BatchName"].Value.ToString();
            // The cache is indexed by the converted key, not by the text shown in the grid cell.
            string batchKey = BlackBatchKeyOP.convertBatchKey(txtBatchKey.Text);
            // This assumes every grid row has a cache entry under its converted key. The grid is
            // bound to the cache's own values, so the two match unless the cache changes without a
            // rebind.
            BlackBatchKey cls = BlackBatchKeyOP.batchkeyCache[batchKey];
            txtBatchContent.Text = cls.BatchContent;
            foreach (var control in gbValidDate.Controls)
            {
                CheckBox cb = control as CheckBox;
                if (cb != null)
                {
                    // Checkbox names drop their "cb" prefix to give the day token, so cbMon
                    // matches "Mon". The test is a substring match against the stored comma list.
                    cb.Checked = cls.ValidDate.Contains((cb.Name.Substring(2)));
                }
            }
            // DateTime.MinValue marks "no run time" and is shown as an empty box. Save writes the
            // same sentinel back when the box is empty.
            txtExecuteTime.Text = (DateTime.MinValue.Equals(cls.ExecuteTime)) ? string.Empty : cls.ExecuteTime.ToString("yyyy-MM-dd HH:mm:ss");
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The three fields are trimmed once here. Both the checks below and the saved values
            // use the trimmed text.
            string strBatchName = txtBatchName.Text.Trim();
            // txtBatchKey is disabled in the designer and is left out of setControlsEnabled. Save
            // therefore always writes under the key of the selected row.
            string strBatchKey = txtBatchKey.Text.Trim();
            string strBatchContent = txtBatchContent.Text.Trim();
            // The key box is filled only from a selected row. It is therefore empty only when
            // nothing has been selected yet.
            if (string.IsNullOrEmpty(strBatchKey))
            {
                MyMessageBox.Show("请至少输入批量关键字", "警告");
                return;
            }
            // The limits are checked on the trimmed text, so surrounding whitespace does not count
            // toward 100 or 200.
            if (strBatchName.Length > 100)
            {
                MyMessageBox.Show("批量执行描述长度不能大于100", "警告");
                return;
            }
            if (strBatchContent.Length > 200)
            {
                MyMessageBox.Show("批量执行命令长度不能大于200", "警告");
                return;
            }
            // Stays MinValue when the box is blank. Parsing uses the current culture.
            DateTime time = DateTime.MinValue;
            // The && stops TryParse from running on a blank box. When TryParse fails, the method
            // returns before the reset value of time could be saved.
            if (!string.IsNullOrEmpty(txtExecuteTime.Text.Trim()) &&
                !DateTime.TryParse(txtExecuteTime.Text.Trim(), out time))
            {
                MyMessageBox.Show("指定执行时间格式不正确", "警告");
                return;
            }

            try
            {
                // Each save builds a new object instead of changing the cached one.
                // updateBatchCache then applies it to the cache.
                BlackBatchKey cls = new BlackBatchKey();
                cls.RecordModify = true;
                cls.BatchName = strBatchName;
                cls.BatchKey = strBatchKey;
                cls.BatchContent = strBatchContent;

                // If no day is checked, ValidDate keeps whatever value the new object was given.
                foreach (var control in gbValidDate.Controls)
                {
                    CheckBox cb = control as CheckBox;
                    if (cb != null && cb.Checked)
                    {
                        // Days are joined in the order gbValidDate.Controls enumerates them, which
                        // is the order they were added (Sun first, Mon last). Checking Mon and Wed
                        // therefore stores "Wed,Mon".
                        cls.ValidDate += string.IsNullOrEmpty(cls.ValidDate) ? cb.Name.Substring(2) : "," + cb.Name.Substring(2);
                    }
                }
                cls.ExecuteTime = time;
                // The same order as in Cancel: persist, update the cache, then rebind. If
                // AddorUpdate throws, the cache and grid stay unchanged.
                BlackBatchKeyOP.AddorUpdate(cls);
                BlackBatchKeyOP.updateBatchCache(cls);
                this.loadBatchKeyCache();
                MyMessageBox.Show("保存成功，请重启EPT进程使配置生效", "警告");
            }
            catch (DBException)
            {
                MyMessageBox.Show("保存到本地配置时发生异常，请告知FAE", "警告");
            }
            catch (System.Exception)
            {
                MyMessageBox.Show("保存到本地配置时发生异常，请告知FAE", "警告");
            }
        }

        private void btnSOE_Click(object sender, EventArgs e)
        {
            // Paste inserts at the caret and replaces any selected text.
            txtBatchContent.Paste(@"
SOE_LOGIN.")
;
            // Returns focus to the command box after the button click, so typing carries on at the
            // caret.
            txtBatchContent.Focus();
        }

        private void btnTab_Click(object sender, EventArgs e)
        {
            // The multiline box keeps the default AcceptsTab of false, so the Tab key moves focus
            // away. This button is the way to put a tab into the command.
            txtBatchContent.Paste("\t");

            txtBatchContent.Focus();
        }

        private void btnExecute_Click(object sender, EventArgs e)
        {
            // Inserts only a line break at the caret.
            txtBatchContent.Paste(@"
");

            txtBatchContent.Focus();
        }


        private void loadBatchKeyCache()
        {
            // The cache is read from local configuration only while isLoaded is false. Later calls
            // just rebind what is already in memory.
            if (!isLoaded)
                BlackBatchKeyOP.LoadCache();

            // A fresh BindingSource on every call makes the grid show the cache as it is after
            // updateBatchCache.
            BindingSource bindingSource = new BindingSource();
            // The grid shows the cache's Values collection. Hidden columns carry Tid,
            // BatchContent, ValidDate and ExecuteTime, so they stay bound without being displayed.
            bindingSource.DataSource = BlackBatchKeyOP.batchkeyCache.Values;
            // Rebinding can raise SelectionChanged, which reloads the detail fields and turns edit
            // mode off.
            this.dgvBatchKeys.DataSource = bindingSource;
        }

        /// <summary>
        /// The key box and the Edit and Cancel buttons are not toggled here. Only the editable
        /// fields and Save follow edit mode.
        /// </summary>
        private void setControlsEnabled(bool isEnable)
        {
            // Called with false from the constructor and on every row change. It is called with
            // true only after checkBeforeEditAndCancel passes in the Edit handler.
            txtBatchName.Enabled = isEnable;
            txtBatchContent.Enabled = isEnable;
            cbFri.Enabled = isEnable;
            cbMon.Enabled = isEnable;
            cbSat.Enabled = isEnable;
            cbSun.Enabled = isEnable;
            cbThu.Enabled = isEnable;
            cbTue.Enabled = isEnable;
            cbWed.Enabled = isEnable;
            btnSOE.Enabled = isEnable;
            btnTab.Enabled = isEnable;
            btnExecute.Enabled = isEnable;
            txtExecuteTime.Enabled = isEnable;
            btnSave.Enabled = isEnable;
        }

        /// <summary>
        /// An empty grid is checked first so that it gets its own message. Both failures show a
        /// warning and return false, and each caller then stops.
        /// </summary>
        private bool checkBeforeEditAndCancel()
        {
            bool result;
            // AllowUserToAddRows is false, so Rows.Count is just the number of bound entries, with
            // no extra new-row line.
            if (this.dgvBatchKeys.Rows.Count == 0)
            {
                MyMessageBox.Show("暂无批量关键字，不能修改", "警告");
                result = false;
            }
            else if (this.dgvBatchKeys.SelectedRows.Count == 0)
            {
                MyMessageBox.Show("请选中要修改的关键字", "警告");
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }

        public void Reset4FHLogout()
        {
            try
            {
            }
            catch (SettingException ex)
            {
                MyMessageBox.Show(ex.Message, "警告");
            }
            catch (GARVENEX.CommonObject.TELSANOException ex)
            {
                MyMessageBox.Show(ex.Message, "警告");
            }
            catch (System.Exception ex)
            {
                MyMessageBox.Show("进程异常，请联系开发人员：\r\n" + ex.ToString(), "严重警告");
            }
        }

        public void Reset4PidLogout()
        {
            try
            {
            }
            catch (SettingException ex)
            {
                MyMessageBox.Show(ex.Message, "警告");
            }
            catch (GARVENEX.CommonObject.TELSANOException ex)
            {
                MyMessageBox.Show(ex.Message, "警告");
            }
            catch (System.Exception ex)
            {
                MyMessageBox.Show("进程异常，请联系开发人员：\r\n" + ex.ToString(), "严重警告");
            }
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container if one was created, then lets the base class release the
        /// child controls.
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
        /// Sets up the layout. The grid uses full-row selection with MultiSelect off, so at most
        /// one row is selected, and SelectedRows[0] is that row whenever the count is above zero.
        /// The column DataPropertyName values must match property names on the cached entries for
        /// binding to fill them. The handlers also read cells by column Name, so a rename must
        /// change both.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gbBatch = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtExecuteTime = new System.Windows.Forms.TextBox();
            this.btnTab = new System.Windows.Forms.Button();
            this.btnSOE = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnExecute = new System.Windows.Forms.Button();
            this.txtBatchName = new System.Windows.Forms.TextBox();
            this.gbValidDate = new System.Windows.Forms.GroupBox();
            this.cbSun = new System.Windows.Forms.CheckBox();
            this.cbSat = new System.Windows.Forms.CheckBox();
            this.cbFri = new System.Windows.Forms.CheckBox();
            this.cbThu = new System.Windows.Forms.CheckBox();
            this.cbWed = new System.Windows.Forms.CheckBox();
            this.cbTue = new System.Windows.Forms.CheckBox();
            this.cbMon = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtBatchContent = new System.Windows.Forms.TextBox();
            this.txtBatchKey = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.dgvBatchKeys = new System.Windows.Forms.DataGridView();
            this.BatchKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BatchName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Tid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BatchContent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValidDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ExecuteTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbBatch.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbValidDate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBatchKeys)).BeginInit();
            this.SuspendLayout();
            // 
            // gbBatch
            // 
            this.gbBatch.Controls.Add(this.groupBox1);
            this.gbBatch.Controls.Add(this.btnCancel);
            this.gbBatch.Controls.Add(this.btnEdit);
            this.gbBatch.Controls.Add(this.dgvBatchKeys);
            this.gbBatch.Location = new System.Drawing.Point(3, 2);
            this.gbBatch.Name = "gbBatch";
            this.gbBatch.Size = new System.Drawing.Size(395, 365);
            this.gbBatch.TabIndex = 1;
            this.gbBatch.TabStop = false;
            this.gbBatch.Text = "批量执行关键字";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtExecuteTime);
            this.groupBox1.Controls.Add(this.btnTab);
            this.groupBox1.Controls.Add(this.btnSOE);
            this.groupBox1.Controls.Add(this.btnSave);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnExecute);
            this.groupBox1.Controls.Add(this.txtBatchName);
            this.groupBox1.Controls.Add(this.gbValidDate);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtBatchContent);
            this.groupBox1.Controls.Add(this.txtBatchKey);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(6, 182);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(386, 178);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 155);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(125, 12);
            this.label4.TabIndex = 15;
            this.label4.Text = "指定执行时间(可选)：";
            // 
            // txtExecuteTime
            // 
            this.txtExecuteTime.Location = new System.Drawing.Point(135, 152);
            this.txtExecuteTime.Name = "txtExecuteTime";
            this.txtExecuteTime.Size = new System.Drawing.Size(141, 21);
            this.txtExecuteTime.TabIndex = 11;
            // 
            // btnTab
            // 
            this.btnTab.Location = new System.Drawing.Point(314, 47);
            this.btnTab.Name = "btnTab";
            this.btnTab.Size = new System.Drawing.Size(62, 23);
            this.btnTab.TabIndex = 14;
            this.btnTab.Text = "Tab";
            this.btnTab.UseVisualStyleBackColor = true;
            this.btnTab.Click += new System.EventHandler(this.btnTab_Click);
            // 
            // btnSOE
            // 
            this.btnSOE.Location = new System.Drawing.Point(314, 14);
            this.btnSOE.Name = "btnSOE";
            this.btnSOE.Size = new System.Drawing.Size(62, 23);
            this.btnSOE.TabIndex = 13;
            this.btnSOE.Text = "SOE";
            this.btnSOE.UseVisualStyleBackColor = true;
            this.btnSOE.Click += new System.EventHandler(this.btnSOE_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(308, 152);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(68, 23);
            this.btnSave.TabIndex = 16;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "批量描述：";
            // 
            // btnExecute
            // 
            this.btnExecute.Location = new System.Drawing.Point(314, 80);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Size = new System.Drawing.Size(62, 23);
            this.btnExecute.TabIndex = 15;
            this.btnExecute.Text = "回车";
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // txtBatchName
            // 
            this.txtBatchName.Location = new System.Drawing.Point(70, 14);
            this.txtBatchName.Name = "txtBatchName";
            this.txtBatchName.Size = new System.Drawing.Size(122, 21);
            this.txtBatchName.TabIndex = 2;
            // 
            // gbValidDate
            // 
            this.gbValidDate.Controls.Add(this.cbSun);
            this.gbValidDate.Controls.Add(this.cbSat);
            this.gbValidDate.Controls.Add(this.cbFri);
            this.gbValidDate.Controls.Add(this.cbThu);
            this.gbValidDate.Controls.Add(this.cbWed);
            this.gbValidDate.Controls.Add(this.cbTue);
            this.gbValidDate.Controls.Add(this.cbMon);
            this.gbValidDate.Location = new System.Drawing.Point(7, 105);
            this.gbValidDate.Name = "gbValidDate";
            this.gbValidDate.Size = new System.Drawing.Size(369, 42);
            this.gbValidDate.TabIndex = 10;
            this.gbValidDate.TabStop = false;
            this.gbValidDate.Text = "生效日期";
            // 
            // cbSun
            // 
            this.cbSun.AutoSize = true;
            this.cbSun.Location = new System.Drawing.Point(310, 18);
            this.cbSun.Name = "cbSun";
            this.cbSun.Size = new System.Drawing.Size(48, 16);
            this.cbSun.TabIndex = 6;
            this.cbSun.Text = "周日";
            this.cbSun.UseVisualStyleBackColor = true;
            // 
            // cbSat
            // 
            this.cbSat.AutoSize = true;
            this.cbSat.Location = new System.Drawing.Point(259, 19);
            this.cbSat.Name = "cbSat";
            this.cbSat.Size = new System.Drawing.Size(48, 16);
            this.cbSat.TabIndex = 5;
            this.cbSat.Text = "周六";
            this.cbSat.UseVisualStyleBackColor = true;
            // 
            // cbFri
            // 
            this.cbFri.AutoSize = true;
            this.cbFri.Location = new System.Drawing.Point(208, 19);
            this.cbFri.Name = "cbFri";
            this.cbFri.Size = new System.Drawing.Size(48, 16);
            this.cbFri.TabIndex = 4;
            this.cbFri.Text = "周五";
            this.cbFri.UseVisualStyleBackColor = true;
            // 
            // cbThu
            // 
            this.cbThu.AutoSize = true;
            this.cbThu.Location = new System.Drawing.Point(157, 19);
            this.cbThu.Name = "cbThu";
            this.cbThu.Size = new System.Drawing.Size(48, 16);
            this.cbThu.TabIndex = 3;
            this.cbThu.Text = "周四";
            this.cbThu.UseVisualStyleBackColor = true;
            // 
            // cbWed
            // 
            this.cbWed.AutoSize = true;
            this.cbWed.Location = new System.Drawing.Point(107, 19);
            this.cbWed.Name = "cbWed";
            this.cbWed.Size = new System.Drawing.Size(48, 16);
            this.cbWed.TabIndex = 2;
            this.cbWed.Text = "周三";
            this.cbWed.UseVisualStyleBackColor = true;
            // 
            // cbTue
            // 
            this.cbTue.AutoSize = true;
            this.cbTue.Location = new System.Drawing.Point(57, 19);
            this.cbTue.Name = "cbTue";
            this.cbTue.Size = new System.Drawing.Size(48, 16);
            this.cbTue.TabIndex = 1;
            this.cbTue.Text = "周二";
            this.cbTue.UseVisualStyleBackColor = true;
            // 
            // cbMon
            // 
            this.cbMon.AutoSize = true;
            this.cbMon.Location = new System.Drawing.Point(7, 19);
            this.cbMon.Name = "cbMon";
            this.cbMon.Size = new System.Drawing.Size(48, 16);
            this.cbMon.TabIndex = 0;
            this.cbMon.Text = "周一";
            this.cbMon.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(197, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "关键字";
            // 
            // txtBatchContent
            // 
            this.txtBatchContent.Location = new System.Drawing.Point(7, 58);
            this.txtBatchContent.Multiline = true;
            this.txtBatchContent.Name = "txtBatchContent";
            this.txtBatchContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtBatchContent.Size = new System.Drawing.Size(298, 45);
            this.txtBatchContent.TabIndex = 9;
            // 
            // txtBatchKey
            // 
            this.txtBatchKey.Enabled = false;
            this.txtBatchKey.Location = new System.Drawing.Point(238, 14);
            this.txtBatchKey.Name = "txtBatchKey";
            this.txtBatchKey.Size = new System.Drawing.Size(67, 21);
            this.txtBatchKey.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 43);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "批量命令：";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(314, 98);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(314, 42);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 5;
            this.btnEdit.Text = "修改";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // dgvBatchKeys
            // 
            this.dgvBatchKeys.AllowUserToAddRows = false;
            this.dgvBatchKeys.AllowUserToDeleteRows = false;
            this.dgvBatchKeys.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.dgvBatchKeys.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvBatchKeys.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvBatchKeys.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.BatchKey,
            this.BatchName,
            this.Tid,
            this.BatchContent,
            this.ValidDate,
            this.ExecuteTime});
            this.dgvBatchKeys.Location = new System.Drawing.Point(6, 20);
            this.dgvBatchKeys.MultiSelect = false;
            this.dgvBatchKeys.Name = "dgvBatchKeys";
            this.dgvBatchKeys.ReadOnly = true;
            this.dgvBatchKeys.RowHeadersVisible = false;
            this.dgvBatchKeys.RowTemplate.Height = 23;
            this.dgvBatchKeys.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBatchKeys.Size = new System.Drawing.Size(302, 160);
            this.dgvBatchKeys.StandardTab = true;
            this.dgvBatchKeys.TabIndex = 0;
            this.dgvBatchKeys.SelectionChanged += new System.EventHandler(this.dgvBatchKeys_SelectionChanged);
            // 
            // BatchKey
            // 
            this.BatchKey.DataPropertyName = "BatchKey";
            this.BatchKey.HeaderText = "批量关键字";
            this.BatchKey.Name = "BatchKey";
            this.BatchKey.ReadOnly = true;
            this.BatchKey.Width = 110;
            // 
            // BatchName
            // 
            this.BatchName.DataPropertyName = "BatchName";
            this.BatchName.HeaderText = "批量描述：";
            this.BatchName.Name = "BatchName";
            this.BatchName.ReadOnly = true;
            this.BatchName.Width = 171;
            // 
            // Tid
            // 
            this.Tid.DataPropertyName = "Tid";
            this.Tid.HeaderText = "Tid";
            this.Tid.Name = "Tid";
            this.Tid.ReadOnly = true;
            this.Tid.Visible = false;
            this.Tid.Width = 5;
            // 
            // BatchContent
            // 
            this.BatchContent.DataPropertyName = "BatchContent";
            this.BatchContent.HeaderText = "BatchContent";
            this.BatchContent.Name = "BatchContent";
            this.BatchContent.ReadOnly = true;
            this.BatchContent.Visible = false;
            this.BatchContent.Width = 5;
            // 
            // ValidDate
            // 
            this.ValidDate.DataPropertyName = "ValidDate";
            this.ValidDate.HeaderText = "ValidDate";
            this.ValidDate.Name = "ValidDate";
            this.ValidDate.ReadOnly = true;
            this.ValidDate.Visible = false;
            this.ValidDate.Width = 5;
            // 
            // ExecuteTime
            // 
            this.ExecuteTime.DataPropertyName = "ExecuteTime";
            this.ExecuteTime.HeaderText = "ExecuteTime";
            this.ExecuteTime.Name = "ExecuteTime";
            this.ExecuteTime.ReadOnly = true;
            this.ExecuteTime.Visible = false;
            this.ExecuteTime.Width = 5;
            // 
            // UC_BlackBatkey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbBatch);
            this.Name = "UC_BlackBatkey";
            this.Size = new System.Drawing.Size(406, 372);
            this.Load += new System.EventHandler(this.UC_BlackBatkey_Load);
            this.gbBatch.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbValidDate.ResumeLayout(false);
            this.gbValidDate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBatchKeys)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox gbBatch;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.TextBox txtBatchKey;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtBatchName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dgvBatchKeys;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtBatchContent;
        private System.Windows.Forms.GroupBox gbValidDate;
        private System.Windows.Forms.CheckBox cbSun;
        private System.Windows.Forms.CheckBox cbSat;
        private System.Windows.Forms.CheckBox cbFri;
        private System.Windows.Forms.CheckBox cbThu;
        private System.Windows.Forms.CheckBox cbWed;
        private System.Windows.Forms.CheckBox cbTue;
        private System.Windows.Forms.CheckBox cbMon;
        /// <summary>
        /// Holds the detail fields and Save. Its controls are toggled one by one in
        /// setControlsEnabled, not through the group box.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnExecute;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnTab;
        private System.Windows.Forms.Button btnSOE;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Free text parsed in Save under the current culture. An empty box means no run time.
        /// </summary>
        private System.Windows.Forms.TextBox txtExecuteTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn BatchKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn BatchName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Tid;
        private System.Windows.Forms.DataGridViewTextBoxColumn BatchContent;
        private System.Windows.Forms.DataGridViewTextBoxColumn ValidDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExecuteTime;
    }
}
