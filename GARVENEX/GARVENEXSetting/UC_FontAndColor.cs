/*
 * Lets the user pick a font, text colour and background colour by changing a read-only preview
 * box, then saves the preview's values. When the control is constructed, the preview is filled
 * from Cache.fontColorItem. The font, colour and defaults buttons change only the preview. The Yes
 * button copies the preview into FontColorItem and then calls SettingOP.UpdateFontAndColor. Code
 * reaches the control through the lazily created Instance, which is rebuilt once the previous one
 * has been disposed. Each handler catches its own exceptions and shows them in a message box
 * instead of passing them on.
 */
using GARVENEX.CommonObject;
using GARVENEX.CommonObject.BaseObj;
using GARVENEX.CommonObject.Control;
using GARVENEX.CommonObject.Interface;
using System;
using System.Drawing;
using System.Windows.Forms;
using GARVENEX.GARVENEXSetting.Exception;
using GARVENEX.GARVENEXSetting.OP;
using static GARVENEX.CommonObject.InfoCache;


namespace GARVENEX.GARVENEXSetting
{
    public class UC_FontAndColor : FHBaseUserControl, IControlReset
    {
        /// <summary>
        /// The shared control; Instance replaces it when it is null or has been disposed.
        /// </summary>
        private static UC_FontAndColor _instance;

        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox1;
        private Panel panel1;
        private Panel panel2;
        private Label label1;
        private RichTextBox richTextBox;
        private Button btnBackColor;
        private Button btnForeColor;
        private Button btnSetFont;
        private Button btnDefault;
        private Button btnYes;
        private Button btnNo;

        /// <summary>
        /// 单件设计模式
        /// </summary>
        public static UC_FontAndColor Instance
        {
            get
            {
                // Double-checked locking: the outer check skips the lock on most reads, and the
                // inner check stops two threads that both saw null from each creating a control.
                if (_instance == null || _instance.IsDisposed)
                {
                    lock (objLock)
                    {
                        if (_instance == null || _instance.IsDisposed)
                        {
                            _instance = new UC_FontAndColor();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// Static initializers run before the first access to Instance, so objLock is already set
        /// even though it is declared below the property.
        /// </summary>
        private static object objLock = new object();

        public UC_FontAndColor()
        {
            InitializeComponent();

            try
            {
                // RefreshUI writes to richTextBox, so it must run after InitializeComponent.
                // Instance reuses one control, so the preview is loaded from the cache only here.
                this.RefreshUI();
            }
            catch (FontAndColorException face)
            {
                // Errors are shown, not rethrown, so construction still returns a control. Its
                // preview keeps the designer defaults or whatever cached values were applied
                // before the failure.
                MyMessageBox.Show(face.Message, "系统提示");
            }
            catch (System.Exception exc)
            {
                MyMessageBox.Show("发生异常：" + exc.ToString(), "报错");
            }
        }

        private void btnBackColor_Click(object sender, EventArgs e)
        {
            try
            {
                ColorDialog dialog = new ColorDialog();
                dialog.AllowFullOpen = true;
                dialog.AnyColor = true;
                dialog.FullOpen = true;
                // Starting the dialog at the current colour means Cancel leaves the preview as it
                // was; only OK writes the pick.
                dialog.Color = this.richTextBox.BackColor;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.richTextBox.BackColor = dialog.Color;
                }
            }
            catch (FontAndColorException face)
            {
                MyMessageBox.Show(face.Message, "系统提示");
            }
            catch (System.Exception exc)
            {
                MyMessageBox.Show("发生异常：" + exc.ToString(), "报错");
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Looks up an open form by the name SysSetting (the settings window); if there is
                // none, nothing happens.
                Form fm = Application.OpenForms["SysSetting"];
                if (fm != null)
                {
                    Application.OpenForms["SysSetting"].Close();
                }
            }
            catch (System.Exception exc)
            {
                MyMessageBox.Show("发生异常：" + exc.ToString(), "报错");
            }
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            try
            {
                // Changes only the preview; nothing is stored until Yes is clicked. The size 12 is
                // in points, the default unit of this Font constructor.
                this.richTextBox.ForeColor = Color.LawnGreen;
                this.richTextBox.Font = new Font("宋体", 12);
                this.richTextBox.BackColor = Color.Black;
            }
            catch (FontAndColorException face)
            {
                MyMessageBox.Show(face.Message, "系统提示");
            }
            catch (System.Exception exc)
            {
                MyMessageBox.Show("发生异常：" + exc.ToString(), "报错");
            }
        }

        private void btnForeColor_Click(object sender, EventArgs e)
        {
            try
            {
                ColorDialog dialog = new ColorDialog();
                dialog.AllowFullOpen = true;
                dialog.AnyColor = true;
                dialog.FullOpen = true;
                dialog.Color = this.richTextBox.ForeColor;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.richTextBox.ForeColor = dialog.Color;
                }
            }
            catch (FontAndColorException face)
            {
                MyMessageBox.Show(face.Message, "系统提示");
            }
            catch (System.Exception exc)
            {
                MyMessageBox.Show("发生异常：" + exc.ToString(), "报错");
            }
        }

        private void btnSetFont_Click(object sender, EventArgs e)
        {
            try
            {
                FontDialog dialog = new FontDialog();
                // Effects are hidden, so this dialog offers no text colour; that comes only from
                // the fore colour button. ShowDialog(this) makes the dialog owned by this
                // control's window.
                dialog.ShowEffects = false;
                dialog.AllowSimulations = false;
                dialog.Font = this.richTextBox.Font;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.richTextBox.Font = dialog.Font;
                }
            }
            catch (FontAndColorException face)
            {
                MyMessageBox.Show(face.Message, "系统提示");
            }
            catch (System.Exception exc)
            {
                MyMessageBox.Show("发生异常：" + exc.ToString(), "报错");
            }
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            try
            {
                // All three values are assigned before UpdateFontAndColor, which takes no
                // arguments. The confirmation tells the user the change applies only after
                // reconnecting.
                FontColorItem.BgColor = this.richTextBox.BackColor;
                FontColorItem.Color = this.richTextBox.ForeColor;
                FontColorItem.Font = this.richTextBox.Font;
                SettingOP.UpdateFontAndColor();
                MyMessageBox.Show("修改成功，重新连接系统后方可生效。");
            }
            catch (SettingException se)
            {
                MyMessageBox.Show(se.Message, "系统提示");
            }
            catch (System.Exception exc)
            {
                MyMessageBox.Show("发生异常：" + exc.ToString(), "报错");
            }
        }

        protected override void Dispose(bool disposing)
        {
            // After disposal IsDisposed is true, so the next access to Instance builds a fresh
            // control.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The preview is read-only, single-line and skipped by tab navigation.
        /// btnNo's click is wired to btnClose_Click, and Load is wired to an empty handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.panel2 = new Panel();
            this.label1 = new Label();
            this.panel1 = new Panel();
            this.richTextBox = new RichTextBox();
            this.btnBackColor = new Button();
            this.btnForeColor = new Button();
            this.btnSetFont = new Button();
            this.btnDefault = new Button();
            this.btnYes = new Button();
            this.btnNo = new Button();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = SystemColors.Control;
            this.groupBox1.Controls.Add(this.panel2);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.btnYes);
            this.groupBox1.Controls.Add(this.btnNo);
            this.groupBox1.Location = new Point(3, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(394, 342);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.WhiteSmoke;
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label1);
            this.panel2.Location = new Point(23, 21);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(106, 21);
            this.panel2.TabIndex = 24;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 4);
            this.label1.Name = "label1";
            this.label1.Size = new Size(89, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "";
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.WhiteSmoke;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.richTextBox);
            this.panel1.Controls.Add(this.btnBackColor);
            this.panel1.Controls.Add(this.btnForeColor);
            this.panel1.Controls.Add(this.btnSetFont);
            this.panel1.Controls.Add(this.btnDefault);
            this.panel1.Location = new Point(6, 30);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(375, 256);
            this.panel1.TabIndex = 19;
            // 
            // richTextBox
            // 
            this.richTextBox.BackColor = SystemColors.ControlText;
            this.richTextBox.BorderStyle = BorderStyle.None;
            this.richTextBox.ForeColor = Color.LawnGreen;
            this.richTextBox.Location = new Point(11, 20);
            this.richTextBox.Multiline = false;
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.ReadOnly = true;
            this.richTextBox.ScrollBars = RichTextBoxScrollBars.None;
            this.richTextBox.Size = new Size(352, 192);
            this.richTextBox.TabIndex = 100;
            this.richTextBox.TabStop = false;
            this.richTextBox.Text = "";
            this.richTextBox.WordWrap = false;
            // 
            // btnBackColor
            // 
            this.btnBackColor.FlatStyle = FlatStyle.Popup;
            this.btnBackColor.Location = new Point(287, 222);
            this.btnBackColor.Name = "btnBackColor";
            this.btnBackColor.Size = new Size(75, 23);
            this.btnBackColor.TabIndex = 5;
            this.btnBackColor.Text = "";
            this.btnBackColor.UseVisualStyleBackColor = true;
            this.btnBackColor.Click += new EventHandler(this.btnBackColor_Click);
            // 
            // btnForeColor
            // 
            this.btnForeColor.FlatStyle = FlatStyle.Popup;
            this.btnForeColor.Location = new Point(206, 222);
            this.btnForeColor.Name = "btnForeColor";
            this.btnForeColor.Size = new Size(75, 23);
            this.btnForeColor.TabIndex = 4;
            this.btnForeColor.Text = "";
            this.btnForeColor.UseVisualStyleBackColor = true;
            this.btnForeColor.Click += new EventHandler(this.btnForeColor_Click);
            // 
            // btnSetFont
            // 
            this.btnSetFont.FlatStyle = FlatStyle.Popup;
            this.btnSetFont.Location = new Point(44, 222);
            this.btnSetFont.Name = "btnSetFont";
            this.btnSetFont.Size = new Size(75, 23);
            this.btnSetFont.TabIndex = 2;
            this.btnSetFont.Text = "";
            this.btnSetFont.UseVisualStyleBackColor = true;
            this.btnSetFont.Click += new EventHandler(this.btnSetFont_Click);
            // 
            // btnDefault
            // 
            this.btnDefault.FlatStyle = FlatStyle.Popup;
            this.btnDefault.Location = new Point(125, 222);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new Size(75, 23);
            this.btnDefault.TabIndex = 3;
            this.btnDefault.Text = "";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new EventHandler(this.btnDefault_Click);
            // 
            // btnYes
            // 
            this.btnYes.DialogResult = DialogResult.Yes;
            this.btnYes.FlatStyle = FlatStyle.Popup;
            this.btnYes.ForeColor = Color.Blue;
            this.btnYes.Location = new Point(203, 299);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new Size(75, 23);
            this.btnYes.TabIndex = 20;
            this.btnYes.Text = "";
            this.btnYes.UseVisualStyleBackColor = true;
            this.btnYes.Click += new EventHandler(this.btnYes_Click);
            // 
            // btnNo
            // 
            this.btnNo.DialogResult = DialogResult.No;
            this.btnNo.FlatStyle = FlatStyle.Popup;
            this.btnNo.ForeColor = Color.Red;
            this.btnNo.Location = new Point(293, 299);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new Size(75, 23);
            this.btnNo.TabIndex = 22;
            this.btnNo.Text = "";
            this.btnNo.UseVisualStyleBackColor = true;
            this.btnNo.Click += new EventHandler(this.btnClose_Click);
            // 
            // UC_FontAndColor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.groupBox1);
            this.Name = "UC_FontAndColor";
            this.Size = new Size(401, 365);
            this.Load += new EventHandler(this.UC_FontAndColor_Load);
            this.groupBox1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void RefreshUI()
        {
            try
            {
                //背景色
                this.richTextBox.BackColor = Cache.fontColorItem.BgColor;
                //字体颜色
                this.richTextBox.ForeColor = Cache.fontColorItem.Color;
                //文字
                this.richTextBox.Font = Cache.fontColorItem.Font;
            }
            catch (FontAndColorException ex)
            {
                // A FontAndColorException passes to the caller unchanged. Any other error is
                // replaced by a FontAndColorException with a fixed message, so the constructor
                // reports it through its first catch as a plain notice.
                throw ex;
            }
            catch (System.Exception)
            {
                throw new FontAndColorException("初始化字体颜色窗口失败。");
            }
        }

        #region 重置控件

        /// <summary>
        /// 清空界面（FH退出系统时调用）
        /// </summary>
        public void Reset4FHLogout()
        {
            try
            {
            }
            catch (SettingException exc)
            {
                MyMessageBox.Show(exc.Message, "系统提示");
            }
            catch (TELSANOException q)
            {
                MyMessageBox.Show(q.Message, "系统提示");
            }
            catch (System.Exception exc)
            {
                MyMessageBox.Show("发生异常：" + exc.ToString(), "报错");
            }
        }

        /// <summary>
        /// 清空界面（FH退出PID后调用）
        /// </summary>
        public void Reset4PidLogout()
        {
            try
            {
            }
            catch (SettingException exc)
            {
                MyMessageBox.Show(exc.Message, "系统提示");
            }
            catch (TELSANOException q)
            {
                MyMessageBox.Show(q.Message, "系统提示");
            }
            catch (System.Exception exc)
            {
                MyMessageBox.Show("发生异常：" + exc.ToString(), "报错");
            }
        }

        #endregion

        /// <summary>
        /// Load does nothing, so showing the shared instance again keeps its current preview rather
        /// than reloading it from the cache.
        /// </summary>
        private void UC_FontAndColor_Load(object sender, EventArgs e)
        {

        }

        
    }
}
