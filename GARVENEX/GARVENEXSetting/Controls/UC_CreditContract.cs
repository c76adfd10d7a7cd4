/*
 * A WinForms settings panel that grants, shows and revokes the payment authorization held in the
 * shared Cache.b2bPaymentItem. Two grant buttons check their text boxes, turn the chosen day radio
 * button into a period string and pass it to a CreditContract call. Only when the exact success
 * message comes back do they reload PaymentSettings into the cache and refresh the account label.
 * Revoking picks an UPDATE or a DELETE on credit_payment, depending on whether operatorname is
 * set, then reloads the cache to confirm the result. Callers reach one shared instance through
 * Instance, which rebuilds the control after it has been disposed.
 */
using System;
using System.ComponentModel;
namespace GARVENEX.GARVENEXSetting.Controls
{
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Carrier.DB;
    using GARVENEX.CarrierClass;
    using GARVENEX.CommonObject;
    using GARVENEX.CommonObject.BaseObj;
    using GARVENEX.CommonObject.Control;
    using static GARVENEX.CommonObject.InfoCache;
    using GARVENEX.CommonObject.Interface;
    using GARVENEX.CommonFunction;
    using GARVENEX.Properties;
    public class UC_CreditContract : FHBaseUserControl, IControlReset
    {
        private IContainer components;
        /// <summary>
        /// Lock object for the second null-or-disposed check in Instance, so that only one thread
        /// can build the shared control.
        /// </summary>
        private static object objLock;
        /// <summary>
        /// The shared control handed out by Instance; it is replaced once IsDisposed becomes true.
        /// </summary>
        private static UC_CreditContract _instance;
        private Button btczy;
        private Button btRemoveSign;
        private Button btzh;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label lblCompany;
        private Label lblSumday;
        private Label lbCurrentPayInfo;
        private GroupBox groupBox1;
        private Panel panel1;
        private Panel panel3;
        private RadioButton rad15;
        private RadioButton rad30;
        private RadioButton rad7;
        private RadioButton radforever;
        private RadioButton radNO;
        private RadioButton radone;
        private RadioButton radYes;
        private TextBox txtLoginName;
        private TextBox txtLoginPWD;
        private TextBox txtUserName;
        private TextBox txtUserPwd;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UC_CreditContract()
        {
            this.components = null;
            this.InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btczy_Click(object sender, EventArgs e)
        {
            string loginName = "";
            // Empty or whitespace-only input shows a prompt and returns before anything is sent;
            // the same guard repeats for user name and user password.
            if ((this.txtLoginName.Text.Trim() != null) && (this.txtLoginName.Text.Trim() != ""))
            {
                loginName = this.txtLoginName.Text.Trim();
            }
            else
            {
                MyMessageBox.Show("请输入登录名!");
                return;
            }
            string userName = "";
            if ((this.txtUserName.Text.Trim() != null) && (this.txtUserName.Text.Trim() != ""))
            {
                userName = this.txtUserName.Text.Trim();
            }
            else
            {
                MyMessageBox.Show("请输入用户名!");
                return;
            }
            string userPwd = "";
            if ((this.txtUserPwd.Text.Trim() != null) && (this.txtUserPwd.Text.Trim() != ""))
            {
                userPwd = this.txtUserPwd.Text.Trim();
            }
            else
            {
                MyMessageBox.Show("请输入用户密码!");
                return;
            }
            // Maps the checked day option to the period argument, for example 15天 gives "15" and
            // 永久 gives "99999999". InitializeComponent leaves every option unchecked, so the final
            // else prompt runs until the user picks one.
            string period = "";
            if (this.radone.Checked)
            {
                period = "1";
            }
            else if (this.rad7.Checked)
            {
                period = "7";
            }
            else if (this.rad15.Checked)
            {
                period = "15";
            }
            else if (this.rad30.Checked)
            {
                period = "30";
            }
            else if (this.radforever.Checked)
            {
                period = "99999999";
            }
            else
            {
                MyMessageBox.Show("请选择!", "提示");
                return;
            }
            string companyinfo = "";
            string type = "2";
            // Passed as-is: an empty first argument, the trimmed fields, the period, type "2" and
            // true. The returned text is shown to the user whatever it says.
            string footstr = CreditContract.CreditContract_czy("", loginName, userName, userPwd, period, type, true);
            // Success is recognised only by exact equality with this message. If the wording
            // returned by CreditContract_czy differs even slightly, the label is not refreshed,
            // although the message still appears.
            if (footstr == "企业授权支付密码授权成功，授权成功后3分钟左右生效!")
            {
                // Reloads the settings so the cache and the label agree. A non-empty operatorname
                // is shown as the company name; otherwise accountno is shown.
                Cache.b2bPaymentItem = PaymentSettings.load();
                if (Cache.b2bPaymentItem.operatorname != "")
                {
                    this.lbCurrentPayInfo.Text = "企业名称: " + Cache.b2bPaymentItem.operatorname + "       (最多需等待10分钟即可生效)";
                }
                else
                {
                    this.lbCurrentPayInfo.Text = "支付账号: " + Cache.b2bPaymentItem.accountno + "       (最多需等待10分钟即可生效)";
                }
            }
            MyMessageBox.Show(footstr, "提示");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btzh_Click(object sender, EventArgs e)
        {
            // Same flow as btczy_Click, but it reads txtLoginPWD instead of the user name and
            // password boxes, and it calls CreditContract_zh.
            string loginName = "";
            if ((this.txtLoginName.Text.Trim() != null) && (this.txtLoginName.Text.Trim() != ""))
            {
                loginName = this.txtLoginName.Text.Trim();
            }
            else
            {
                MyMessageBox.Show("请输入登录名!", "提示");
                return;
            }
            string userPwd = "";
            if ((this.txtLoginPWD.Text.Trim() != null) && (this.txtLoginPWD.Text.Trim() != ""))
            {
                userPwd = this.txtLoginPWD.Text.Trim();
            }
            else
            {
                MessageBox.Show("请输入登录账户密码!");
                return;
            }
            string period = "";
            if (this.radone.Checked)
            {
                period = "1";
            }
            else if (this.rad7.Checked)
            {
                period = "7";
            }
            else if (this.rad15.Checked)
            {
                period = "15";
            }
            else if (this.rad30.Checked)
            {
                period = "30";
            }
            else if (this.radforever.Checked)
            {
                period = "99999999";
            }
            else
            {
                MyMessageBox.Show("请选择!", "提示");
                return;
            }
            string companyinfo = "";
            string type = "2";
            string footstr = CreditContract.CreditContract_zh("", loginName, userPwd, period, type, true);
            // This success message differs from the one btczy_Click compares against; each handler
            // must match the text its own call returns.
            if (footstr == "授权成功，授权成功后3分钟左右生效!")
            {
                Cache.b2bPaymentItem = PaymentSettings.load();
                if (Cache.b2bPaymentItem.operatorname != "")
                {
                    this.lbCurrentPayInfo.Text = "企业名称: " + Cache.b2bPaymentItem.operatorname + "       (最多需等待10分钟即可生效)";
                }
                else
                {
                    this.lbCurrentPayInfo.Text = "支付账号: " + Cache.b2bPaymentItem.accountno + "       (最多需等待10分钟即可生效)";
                }
            }
            MyMessageBox.Show(footstr, "提示");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset4FHLogout()
        {
            try
            {
            }
            catch (SettingException exception)
            {
                MyMessageBox.Show(exception.Message, "提示");
            }
            catch (TELSANOException exception2)
            {
                MyMessageBox.Show(exception2.Message, "提示");
            }
            catch (System.Exception exception3)
            {
                MyMessageBox.Show("刷新界面错误:" + exception3.ToString(), "错误");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset4PidLogout()
        {
            try
            {
            }
            catch (SettingException exception)
            {
                MyMessageBox.Show(exception.Message, "提示");
            }
            catch (TELSANOException exception2)
            {
                MyMessageBox.Show(exception2.Message, "提示");
            }
            catch (System.Exception exception3)
            {
                MyMessageBox.Show("刷新界面错误:" + exception3.ToString(), "错误");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UC_CreditContract_Load(object sender, EventArgs e)
        {
            // Dereferences Cache.b2bPaymentItem, so the cache must be loaded before the control
            // loads. When accountno and operatorname are both empty, the label keeps its designer
            // text "...".
            if (Cache.b2bPaymentItem.accountno != "" || Cache.b2bPaymentItem.operatorname != "")
            {
                if (Cache.b2bPaymentItem.operatorname != "")
                {
                    this.lbCurrentPayInfo.Text = "企业名称: " + Cache.b2bPaymentItem.operatorname + "       (最多需等待10分钟即可生效)";
                }
                else
                {
                    this.lbCurrentPayInfo.Text = "支付账号: " + Cache.b2bPaymentItem.accountno + "       (最多需等待10分钟即可生效)";
                }
            }
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal; for example
        /// O'Brien becomes O''Brien. A null value stays null, and string.Format renders it as
        /// empty.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btRemoveSign_Click(object sender, EventArgs e)
        {
            try
            {
                string loginname = "";//要撤销的登陆账号
                string type = "";
                // loginname takes accountno and type takes operatorname; both go into the SQL and
                // the messages below.
                if (Cache.b2bPaymentItem.accountno != "" || Cache.b2bPaymentItem.operatorname != "")
                {
                    loginname = Cache.b2bPaymentItem.accountno;
                    type = Cache.b2bPaymentItem.operatorname;

                    if (Cache.b2bPaymentItem.operatorname != "")//企业直连授权
                    {
                        // Company authorization is marked inactive with Active = 'N' instead of
                        // being deleted, and it must match both operatorname and loginname.
                        string strActive = string.Format(@"UPDATE credit_payment SET Active = 'N' WHERE operatorname = '{0}' AND loginname = '{1}'", EscapeSqlValue(type), EscapeSqlValue(loginname));
                        int iNum = DbManagerSQL.ExecuteSql(strActive);
                        // When zero rows are affected, nothing matched. The handler reports
                        // failure and returns, leaving the cache and the fields as they were.
                        if (iNum <= 0)
                        {
                            MyMessageBox.Show("企业[" + type + "]授权的账号撤销失败!", "提示");
                            return;
                        }
                        // Success is judged from the reloaded cache item, not only from the row
                        // count. Only an empty operatorname after the reload clears the fields and
                        // reports success.
                        Cache.b2bPaymentItem = PaymentSettings.load();
                        if (string.IsNullOrEmpty(Cache.b2bPaymentItem.operatorname))//集合中已将数据清空
                        {
                            this.lbCurrentPayInfo.Text = "...";
                            this.txtLoginName.Text = "";
                            this.txtLoginPWD.Text = "";
                            this.txtUserName.Text = "";
                            this.txtUserPwd.Text = "";

                            MyMessageBox.Show("企业[" + type + "]授权的账号撤销成功!", "提示");
                        }
                        else//集合未做任何变换
                        {
                            MyMessageBox.Show("企业[" + type + "]授权的账号撤销失败!", "提示");
                            
                        }
                    }
                    else//自行授权
                    {
                        // A self-granted authorization is deleted outright by accountno, using the
                        // escaped value.
                        string strRemove = @"delete from credit_payment WHERE accountno = '" + EscapeSqlValue(loginname) + @"'";
                        int iNum = DbManagerSQL.ExecuteSql(strRemove);
                        if (iNum <= 0)
                        {
                            MyMessageBox.Show("用户名账号[" + loginname + "]授权的账号撤销失败!", "提示");
                            return;
                        }
                        Cache.b2bPaymentItem = PaymentSettings.load();
                        // This branch checks accountno rather than operatorname, because it is the
                        // field this kind of authorization fills.
                        if (string.IsNullOrEmpty(Cache.b2bPaymentItem.accountno))//集合中已将数据清空
                        {
                            this.lbCurrentPayInfo.Text = "...";
                            this.txtLoginName.Text = "";
                            this.txtLoginPWD.Text = "";
                            this.txtUserName.Text = "";
                            this.txtUserPwd.Text = "";
                            MyMessageBox.Show("用户名账号[" + loginname + "]授权的账号撤销成功!", "提示");
                        }
                        else//集合未做任何变换
                        {
                            MyMessageBox.Show("用户名账号[" + loginname + "]授权的账号撤销失败!", "提示");
                            
                        }
                    }
                }
                else
                {
                    MyMessageBox.Show("暂无授权账号无需撤销!", "提示");
                }
            }
            catch (System.Exception ex)
            {
                // The database may already have changed before the exception, so the message tells
                // the user to refresh or restart to see the real state.
                Logger.Error("撤销授权方法", ex);
                MyMessageBox.Show("撤销失败," + ex.Message + ",建议撤销结果可刷新[信用额度设置]界面获取授权状态查看或重启程序!", "提示");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit dispose, not from finalization.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.lbCurrentPayInfo = new Label();
            this.label6 = new Label();
            this.label5 = new Label();
            this.btczy = new Button();
            this.btzh = new Button();
            this.lblSumday = new Label();
            this.panel1 = new Panel();
            this.radone = new RadioButton();
            this.rad7 = new RadioButton();
            this.radforever = new RadioButton();
            this.rad15 = new RadioButton();
            this.rad30 = new RadioButton();
            this.panel3 = new Panel();
            this.radNO = new RadioButton();
            this.radYes = new RadioButton();
            this.lblCompany = new Label();
            this.txtUserPwd = new TextBox();
            this.label4 = new Label();
            this.txtUserName = new TextBox();
            this.label3 = new Label();
            this.txtLoginPWD = new TextBox();
            this.label2 = new Label();
            this.txtLoginName = new TextBox();
            this.label1 = new Label();
            this.btRemoveSign = new Button();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            base.SuspendLayout();
            this.groupBox1.BackColor = Color.Transparent;
            this.groupBox1.Controls.Add(this.btRemoveSign);
            this.groupBox1.Controls.Add(this.lbCurrentPayInfo);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.btczy);
            this.groupBox1.Controls.Add(this.btzh);
            this.groupBox1.Controls.Add(this.lblSumday);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.panel3);
            this.groupBox1.Controls.Add(this.lblCompany);
            this.groupBox1.Controls.Add(this.txtUserPwd);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtUserName);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtLoginPWD);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtLoginName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new Point(12, 0x10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x176, 0x151);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "填写授权账号";
            this.lbCurrentPayInfo.AutoSize = true;
            this.lbCurrentPayInfo.Location = new Point(0x65, 0x132);
            this.lbCurrentPayInfo.Name = "lbCurrentPayInfo";
            this.lbCurrentPayInfo.Size = new Size(0x11, 12);
            this.lbCurrentPayInfo.TabIndex = 0x68;
            this.lbCurrentPayInfo.Text = "...";
            this.label6.AutoSize = true;
            this.label6.Location = new Point(6, 0x132);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x59, 12);
            this.label6.TabIndex = 0x67;
            this.label6.Text = "当前支付账户:";
            this.label5.AutoSize = true;
            this.label5.Location = new Point(0x60, 90);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0xd1, 12);
            this.label5.TabIndex = 0x66;
            this.label5.Text = "说明：未申请此授权则将使用客户权限额度!";
            this.btczy.FlatStyle = FlatStyle.Popup;
            this.btczy.ForeColor = Color.Blue;
            this.btczy.Location = new Point(0x97, 0x10a);
            this.btczy.Name = "btczy";
            this.btczy.Size = new Size(0x4b, 0x17);
            this.btczy.TabIndex = 0x65;
            this.btczy.Text = "查询授权";
            this.btczy.UseVisualStyleBackColor = true;
            this.btczy.Click += new EventHandler(this.btczy_Click);
            this.btzh.FlatStyle = FlatStyle.Popup;
            this.btzh.ForeColor = Color.Blue;
            this.btzh.Location = new Point(0x37, 0x10a);
            this.btzh.Name = "btzh";
            this.btzh.Size = new Size(0x4b, 0x17);
            this.btzh.TabIndex = 100;
            this.btzh.Text = "账户授权";
            this.btzh.UseVisualStyleBackColor = true;
            this.btzh.Click += new EventHandler(this.btzh_Click);
            this.lblSumday.AutoSize = true;
            this.lblSumday.Location = new Point(6, 0xc1);
            this.lblSumday.Name = "lblSumday";
            this.lblSumday.Size = new Size(0x59, 12);
            this.lblSumday.TabIndex = 0x60;
            this.lblSumday.Text = "授权有效天数:";
            this.panel1.Controls.Add(this.radone);
            this.panel1.Controls.Add(this.rad7);
            this.panel1.Controls.Add(this.radforever);
            this.panel1.Controls.Add(this.rad15);
            this.panel1.Controls.Add(this.rad30);
            this.panel1.Location = new Point(0x62, 0xb7);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x108, 0x20);
            this.panel1.TabIndex = 0x63;
            this.radone.AutoSize = true;
            this.radone.Location = new Point(3, 8);
            this.radone.Name = "radone";
            this.radone.Size = new Size(0x29, 0x10);
            this.radone.TabIndex = 0x35;
            this.radone.TabStop = true;
            this.radone.Text = "1天";
            this.radone.UseVisualStyleBackColor = true;
            this.rad7.AutoSize = true;
            this.rad7.Location = new Point(0x2f, 8);
            this.rad7.Name = "rad7";
            this.rad7.Size = new Size(0x29, 0x10);
            this.rad7.TabIndex = 0x36;
            this.rad7.TabStop = true;
            this.rad7.Text = "7天";
            this.rad7.UseVisualStyleBackColor = true;
            this.radforever.AutoSize = true;
            this.radforever.Location = new Point(0xd1, 9);
            this.radforever.Name = "radforever";
            this.radforever.Size = new Size(0x2f, 0x10);
            this.radforever.TabIndex = 0x39;
            this.radforever.TabStop = true;
            this.radforever.Text = "永久";
            this.radforever.UseVisualStyleBackColor = true;
            this.rad15.AutoSize = true;
            this.rad15.Location = new Point(0x5f, 8);
            this.rad15.Name = "rad15";
            this.rad15.Size = new Size(0x2f, 0x10);
            this.rad15.TabIndex = 0x37;
            this.rad15.TabStop = true;
            this.rad15.Text = "15天";
            this.rad15.UseVisualStyleBackColor = true;
            this.rad30.AutoSize = true;
            this.rad30.Location = new Point(0x96, 8);
            this.rad30.Name = "rad30";
            this.rad30.Size = new Size(0x2f, 0x10);
            this.rad30.TabIndex = 0x38;
            this.rad30.TabStop = true;
            this.rad30.Text = "30天";
            this.rad30.UseVisualStyleBackColor = true;
            this.panel3.Controls.Add(this.radNO);
            this.panel3.Controls.Add(this.radYes);
            this.panel3.Location = new Point(0x62, 0xdf);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(0xbc, 0x1c);
            this.panel3.TabIndex = 0x62;
            this.panel3.Visible = false;
            this.radNO.AutoSize = true;
            this.radNO.Location = new Point(0x73, 7);
            this.radNO.Name = "radNO";
            this.radNO.Size = new Size(0x23, 0x10);
            this.radNO.TabIndex = 0x2b;
            this.radNO.TabStop = true;
            this.radNO.Text = "否";
            this.radNO.UseVisualStyleBackColor = true;
            this.radYes.AutoSize = true;
            this.radYes.Location = new Point(3, 7);
            this.radYes.Name = "radYes";
            this.radYes.Size = new Size(0x23, 0x10);
            this.radYes.TabIndex = 0x2a;
            this.radYes.TabStop = true;
            this.radYes.Text = "是";
            this.radYes.UseVisualStyleBackColor = true;
            this.lblCompany.AutoSize = true;
            this.lblCompany.Location = new Point(6, 0xe8);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new Size(0x59, 12);
            this.lblCompany.TabIndex = 0x61;
            this.lblCompany.Text = "是否企业授权:";
            this.lblCompany.Visible = false;
            this.txtUserPwd.Location = new Point(0x62, 0x94);
            this.txtUserPwd.Name = "txtUserPwd";
            this.txtUserPwd.Size = new Size(0xad, 0x15);
            this.txtUserPwd.TabIndex = 7;
            this.txtUserPwd.UseSystemPasswordChar = true;
            this.label4.AutoSize = true;
            this.label4.Location = new Point(0x12, 0x97);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x4d, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "用户登录密码";
            this.txtUserName.Location = new Point(0x62, 0x75);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new Size(0xad, 0x15);
            this.txtUserName.TabIndex = 5;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(0x12, 120);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x41, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "用户名账户";
            this.txtLoginPWD.Location = new Point(0x62, 0x38);
            this.txtLoginPWD.Name = "txtLoginPWD";
            this.txtLoginPWD.Size = new Size(0xad, 0x15);
            this.txtLoginPWD.TabIndex = 3;
            this.txtLoginPWD.UseSystemPasswordChar = true;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0x12, 60);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x41, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "登录账户密码";
            this.txtLoginName.Location = new Point(0x62, 0x1b);
            this.txtLoginName.Name = "txtLoginName";
            this.txtLoginName.Size = new Size(0xad, 0x15);
            this.txtLoginName.TabIndex = 1;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0x12, 30);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "登录账户名";
            this.btRemoveSign.FlatStyle = FlatStyle.Popup;
            this.btRemoveSign.ForeColor = Color.Blue;
            this.btRemoveSign.Location = new Point(0xf7, 0x10a);
            this.btRemoveSign.Name = "btRemoveSign";
            this.btRemoveSign.Size = new Size(0x4b, 0x17);
            this.btRemoveSign.TabIndex = 0x69;
            this.btRemoveSign.Text = "撤销授权";
            this.btRemoveSign.UseVisualStyleBackColor = true;
            this.btRemoveSign.Click += new EventHandler(this.btRemoveSign_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = Resources.BodyBackgroundImage;
            base.Controls.Add(this.groupBox1);
            base.Name = "UC_CreditContract";
            base.Size = new Size(0x191, 0x16d);
            base.Load += new EventHandler(this.UC_CreditContract_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            base.ResumeLayout(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static UC_CreditContract()
        {
            _instance = null;
            objLock = new object();
        }

        public static UC_CreditContract Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Double-checked creation: the outer test skips the lock once a live instance
                // exists. The inner test stops two threads that both passed the outer test from
                // each building a control. A disposed control counts as missing, so reopening the
                // panel after it was closed yields a fresh one.
                if ((_instance == null) || _instance.IsDisposed)
                {
                    lock (objLock)
                    {
                        if ((_instance == null) || _instance.IsDisposed)
                        {
                            _instance = new UC_CreditContract();
                        }
                    }
                }
                return _instance;
            }
        }
    }
}
