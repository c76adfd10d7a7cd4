/*
 * Shows the shared hotkey cache in a grid and lets the user assign a new key to the selected
 * function. Selecting a row fills the function and hotkey boxes. A key-up in the read-only hotkey
 * box checks the combination, then sets the display text and the private keyData value. OK writes
 * keyData through BlackHotkeyOP, reloads the cache and rebinds the grid. One instance is created
 * lazily and reused until it is disposed, and Cancel closes an open form named "SysSetting".
 */
using GARVENEX.CommonObject.BaseObj;
using GARVENEX.CommonObject.Control;
using GARVENEX.CommonObject.Enums;
using GARVENEX.DBObject.Black;
using GARVENEX.GARVENEXSetting.OP;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace GARVENEX.GARVENEXSetting.Controls
{
    /// <summary>
    /// 快捷键设置窗体
    /// </summary>
    public class UC_BlackHotkey : FHBaseUserControl, GARVENEX.CommonObject.Interface.IControlReset
    {
        #region 单一实例模式
        /// <summary>
        /// Lock object used only by the Instance getter to serialize creation of _instance.
        /// </summary>
        private static object objLock = new Object();
        /// <summary>
        /// Null until Instance is first read, and replaced whenever the held control has been
        /// disposed.
        /// </summary>
        private static UC_BlackHotkey _instance = null;
        /// <summary>
        /// 黑单资料对象实例
        /// </summary>
        public static UC_BlackHotkey Instance
        {
            get
            {
                // The instance is rebuilt once disposed, because a closed host form disposes it.
                if (_instance == null || _instance.IsDisposed)
                {
                    lock (objLock)
                    {
                        // This is checked again under the lock so two threads cannot both create
                        // an instance.
                        if (_instance == null || _instance.IsDisposed)
                        {
                            _instance = new UC_BlackHotkey();
                        }
                    }
                }
                
                return _instance;
            }
        }
        #endregion
        //构造函数
        /// <summary>
        /// 默认构造函数
        /// </summary>
        private UC_BlackHotkey()
        {
            // InitializeComponent creates dgvHotkeys, so it must run before LoadHotkeys binds data
            // to it.
            InitializeComponent();

            //绑定数据源到DataGridView
            LoadHotkeys();
        }

        /// <summary>
        /// Nothing runs on Load, because the grid is already bound in the constructor.
        /// </summary>
        private void UC_BlackHotkey_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// 加载热键
        /// </summary>
        private void LoadHotkeys()
        {
            // The grid binds straight to the shared cache, so it has to be rebound after each
            // reload.
            dgvHotkeys.DataSource = BlackHotkeyOP.hotkeyCache;
            dgvHotkeys.Refresh();
        }


        /// <summary>
        /// 列表选择事件
        /// </summary>
        private void dgvHotkeys_SelectionChanged(object sender, EventArgs e)
        {
            // SelectionChanged can fire with no selected row, for example while the grid is being
            // rebound or when the cache is empty. MultiSelect is false, so at most one row is
            // selected and index 0 is that row.
            if (dgvHotkeys.SelectedRows.Count < 1)
            {
                return;
            }

            //赋值
            txtFuncKey.Text = dgvHotkeys.SelectedRows[0].Cells["Funckey"].Value.ToString();
            // Modifier prefixes are removed for display, but keyData is not restored from the row,
            // so saving still needs a new key press.
            txtHotkey.Text = Regex.Replace(dgvHotkeys.SelectedRows[0].Cells["Hotkey"].Value.ToString(),"Ctrl\\+|Alt\\+|Menu\\+|Shift\\+","");
        }
        #region 事件

        /// <summary>
        /// 保存配置
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            //获取功能值
            string funcKey = txtFuncKey.Text;
            //获取快捷键值
            string hotKey = txtHotkey.Text;

            // keyData is set only by an accepted key press, so filled text alone, such as text
            // from a grid selection, never saves.
            if (string.IsNullOrEmpty(hotKey) || string.IsNullOrEmpty(keyData))
            {
                // Both refusals return without a message, so the user sees no feedback.
                return;
            }

            // Only DBException from DalbeRix is handled here. Any other exception thrown by the
            // write or the reload leaves this handler.
            try
            {
                //保存记录
                BlackHotkey hotkey = new BlackHotkey();
                hotkey.RecordModify = true;
                hotkey.FuncKey = funcKey;
                // The record takes keyData rather than the text box, so Ctrl+F5 is stored in its
                // numeric form while FuncKey comes from the selected row's text.
                hotkey.HotKey = keyData;
                // The cache is reloaded only after the write, so the rebound grid shows the saved
                // key.
                BlackHotkeyOP.AddorUpdate(hotkey);

                //重新加载缓存
                BlackHotkeyOP.LoadCache();

                //绑定DataSource
                LoadHotkeys();

                // Clearing keyData means a second click without a new key press does nothing.
                keyData = string.Empty;
                // The success message appears only after the write, the cache reload and the
                // rebind have all returned.
                GARVENEX.CommonObject.Control.MyMessageBox.Show("设置成功!");
            }
            catch (DalbeRix.Exception.DBException)
            {
                // On this path keyData is not cleared, so clicking OK again retries the same key.
                GARVENEX.CommonObject.Control.MyMessageBox.Show("设置失败!");
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            //清空数据
            txtFuncKey.Clear();
            // keyData is not cleared here, but btnOk_Click still refuses to save because txtHotkey
            // is now empty.
            txtHotkey.Clear();

            //关闭弹出窗口
            if (System.Windows.Forms.Application.OpenForms["SysSetting"] != null)
            {
                // Closing the host form disposes this control, which is why the Instance getter
                // builds a new one after a dispose.
                System.Windows.Forms.Application.OpenForms["SysSetting"].Close();
            }
        }

        /// <summary>
        /// Null until the first accepted key press. After that it holds "Ctrl+n", "Shift+n" or "n",
        /// where n is the numeric Keys code.
        /// </summary>
        private string keyData;   //通用keydata键值
        /// <summary>
        /// 选择自定义窗体键盘事件
        /// </summary>
        private void txtHotkey_KeyUp(object sender, KeyEventArgs e)
        {
            // ymd2 builds the display text such as "Ctrl+", and ymd3 holds the bare modifier name
            // used in keyData. temp1 keeps the text from before this key press.
            string ymd2 = "";
            string ymd3 = "";
            string temp1 = this.txtHotkey.Text;
            
            // Ctrl is tested before Shift and Alt, so Ctrl+Shift or Ctrl+Alt combinations are
            // recorded as Ctrl only.
            if (e.Control)
            {
                // In Keys order the PageUp to Down range also takes in End, Home, Left and Right.
                if ((e.KeyCode < Keys.A || e.KeyCode > Keys.Z || e.KeyCode == Keys.Q || e.KeyCode == Keys.Y
                    || e.KeyCode == Keys.P || e.KeyCode == Keys.Z || e.KeyCode == Keys.X || e.KeyCode == Keys.C
                    || e.KeyCode == Keys.V) && (e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9) && (e.KeyCode < Keys.F1 || e.KeyCode > Keys.F12)
                    && (e.KeyCode < Keys.PageUp || e.KeyCode > Keys.Down) && e.KeyCode != Keys.Insert)
                {

                    // Ctrl+C passes every clause: it is an excluded letter and lies outside the
                    // digit, F-key and navigation ranges, so it is refused here. Ctrl+A fails the
                    // first clause and is accepted. The text and keyData keep their earlier values
                    // on refusal.
                    MyMessageBox.Show("按下的组合键只能为Ctrl+A-Z、Ctrl + 0-9和Ctrl+F1-F12、Ctrl+Up、Ctrl+Down、Ctrl+Page Up、Ctrl+Page Down、Ctrl+insert");
                    return;
                }
                // F4 and F6 pass the range test above and are refused here.
                if (e.KeyCode == Keys.F4 || e.KeyCode == Keys.F6)
                {
                    MyMessageBox.Show("功能键4、6不能和Ctrl键组合使用");
                    return;
                }
                // The display prefix ends with "+", while ymd3 omits it because the "+" is added
                // when keyData is built.
                ymd2 = "Ctrl+";
                ymd3 = "Ctrl";
            }
            else if (e.Shift)
            {
                // PageUp to Home takes in PageUp, PageDown, End and Home. Left to Down takes in
                // the four arrows.
                if ((e.KeyCode < Keys.F1 || e.KeyCode > Keys.F12) && (e.KeyCode < Keys.PageUp || e.KeyCode > Keys.Home) && (e.KeyCode < Keys.Left || e.KeyCode > Keys.Down))
                {
                    // Shift+A, for example, falls outside all three ranges and is refused, leaving
                    // the text and keyData unchanged.
                    MyMessageBox.Show("按下的组合键只能为Shift+F1-F12和Shift+Page Up、Shift+Page Down、Shift+Home、Shift+Left、Shift+Up、Shift+Right、Shift+Down");
                    return;
                }
                ymd2 = "Shift+";
                ymd3 = "Shift";
            }
            else if (e.Alt)
            {
                // An Alt combination is ignored, and the text and keyData stay unchanged.
                return;
            }
            else
            {
                // A key without a modifier must be F1 to F12, Pause, Home or End. Any other key
                // leaves the text and keyData as they were.
                if ((e.KeyCode < Keys.F1 || e.KeyCode > Keys.F12) && (e.KeyCode != Keys.Pause && e.KeyCode != Keys.Home) && e.KeyCode != Keys.End)
                {
                    // Writing back temp1 keeps whatever text was shown before this key-up.
                    this.txtHotkey.Text = temp1;
                    return;
                }
            }
            // Digit keys print as "D0" to "D9", so the leading "D" is dropped and Ctrl+D7 shows as
            // "Ctrl+7".
            ymd2 = ymd2 + ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) ? e.KeyCode.ToString().Remove(0, 1) : e.KeyCode.ToString());
            // Typical display results are "Ctrl+7", "Shift+F2" and a bare "Home".
            this.txtHotkey.Text = ymd2;
            // Keys values are numeric codes: Keys.D7 gives "55", so Ctrl+7 is stored as "Ctrl+55",
            // and Home gives "36".
            string keyValue = ((int)e.KeyCode).ToString();
            // keyData stores the modifier name plus the numeric Keys value, not the display text:
            // Ctrl+F5 is saved as "Ctrl+116" and a bare F5 as "116".
            this.keyData = (!string.IsNullOrEmpty(ymd3) ? (ymd3.ToString() + "+" + keyValue.ToString()) : keyValue.ToString());
        }
        #endregion
        /// <summary>
        /// 窗体注销
        /// </summary>
        /// <param name="disposing">true如果应释放托管资源。</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and only base.Dispose
            // does any work here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnRecover = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.txtHotkey = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtFuncKey = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dgvHotkeys = new System.Windows.Forms.DataGridView();
            this.Funckey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FuncDes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Hotkey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHotkeys)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnRecover);
            this.groupBox1.Controls.Add(this.btnCancel);
            this.groupBox1.Controls.Add(this.btnOk);
            this.groupBox1.Controls.Add(this.txtHotkey);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtFuncKey);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.dgvHotkeys);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(400, 355);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "快捷键信息";
            // 
            // btnRecover
            // 
            this.btnRecover.Location = new System.Drawing.Point(269, 326);
            this.btnRecover.Name = "btnRecover";
            this.btnRecover.Size = new System.Drawing.Size(75, 23);
            this.btnRecover.TabIndex = 7;
            this.btnRecover.Text = "恢复默认";
            this.btnRecover.UseVisualStyleBackColor = true;
            this.btnRecover.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(269, 298);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(269, 254);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "确定保存";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // txtHotkey
            // 
            this.txtHotkey.BackColor = System.Drawing.Color.White;
            this.txtHotkey.Location = new System.Drawing.Point(23, 298);
            this.txtHotkey.Name = "txtHotkey";
            this.txtHotkey.ReadOnly = true;
            this.txtHotkey.Size = new System.Drawing.Size(150, 21);
            this.txtHotkey.TabIndex = 4;
            this.txtHotkey.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtHotkey_KeyUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 283);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "快捷键";
            // 
            // txtFuncKey
            // 
            this.txtFuncKey.Enabled = false;
            this.txtFuncKey.Location = new System.Drawing.Point(21, 254);
            this.txtFuncKey.Name = "txtFuncKey";
            this.txtFuncKey.ReadOnly = true;
            this.txtFuncKey.Size = new System.Drawing.Size(152, 21);
            this.txtFuncKey.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 239);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "功能";
            // 
            // dgvHotkeys
            // 
            this.dgvHotkeys.AllowUserToAddRows = false;
            this.dgvHotkeys.AllowUserToDeleteRows = false;
            this.dgvHotkeys.AllowUserToResizeRows = false;
            this.dgvHotkeys.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHotkeys.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Funckey,
            this.FuncDes,
            this.Hotkey});
            this.dgvHotkeys.Location = new System.Drawing.Point(6, 20);
            this.dgvHotkeys.MultiSelect = false;
            this.dgvHotkeys.Name = "dgvHotkeys";
            this.dgvHotkeys.ReadOnly = true;
            this.dgvHotkeys.RowHeadersVisible = false;
            this.dgvHotkeys.RowTemplate.Height = 23;
            this.dgvHotkeys.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvHotkeys.Size = new System.Drawing.Size(388, 190);
            this.dgvHotkeys.TabIndex = 0;
            this.dgvHotkeys.SelectionChanged += new System.EventHandler(this.dgvHotkeys_SelectionChanged);
            // 
            // Funckey
            // 
            this.Funckey.DataPropertyName = "Funckey";
            this.Funckey.HeaderText = "功能";
            this.Funckey.Name = "Funckey";
            this.Funckey.ReadOnly = true;
            this.Funckey.Width = 120;
            // 
            // FuncDes
            // 
            this.FuncDes.DataPropertyName = "FuncDes";
            this.FuncDes.HeaderText = "功能描述";
            this.FuncDes.Name = "FuncDes";
            this.FuncDes.ReadOnly = true;
            this.FuncDes.Width = 180;
            // 
            // Hotkey
            // 
            this.Hotkey.DataPropertyName = "Hotkey";
            this.Hotkey.HeaderText = "快捷键";
            this.Hotkey.Name = "Hotkey";
            this.Hotkey.ReadOnly = true;
            this.Hotkey.Width = 85;
            // 
            // UC_BlackHotkey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "UC_BlackHotkey";
            this.Size = new System.Drawing.Size(406, 361);
            this.Load += new System.EventHandler(this.UC_BlackHotkey_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHotkeys)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// Designer container, left null because no component in this control needs it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtHotkey;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtFuncKey;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dgvHotkeys;
        private System.Windows.Forms.Button btnRecover;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.DataGridViewTextBoxColumn Funckey;
        private System.Windows.Forms.DataGridViewTextBoxColumn FuncDes;
        private System.Windows.Forms.DataGridViewTextBoxColumn Hotkey;

        /// <summary>
        /// FH登陆注销
        /// </summary>
        #region IControlReset 成员

        public void Reset4FHLogout()
        {
            try
            {
            }
            catch (SettingException se)
            {
                MyMessageBox.Show(se.Message, "提示信息");
            }
            catch (GARVENEX.CommonObject.TELSANOException qe)
            {
                MyMessageBox.Show(qe.Message, "提示信息");
            }
            catch (System.Exception ex)
            {
                // SettingException and TELSANOException show only their message, while any other
                // exception shows its full ToString text under a system-fault caption.
                MyMessageBox.Show("初始化报错：" + ex.ToString(), "系统故障");
            }
        }

        #endregion

        /// <summary>
        /// Pid登陆注销
        /// </summary>
        #region IControlReset 成员

        public void Reset4PidLogout()
        {
            try
            {
            }
            catch (SettingException se)
            {
                MyMessageBox.Show(se.Message, "提示信息");
            }
            catch (GARVENEX.CommonObject.TELSANOException qe)
            {
                MyMessageBox.Show(qe.Message, "提示信息");
            }
            catch (System.Exception ex)
            {
                // The same three-level handling as Reset4FHLogout, with the same captions and
                // message format.
                MyMessageBox.Show("初始化报错：" + ex.ToString(), "系统故障");
            }
        }

        #endregion
    }
}
