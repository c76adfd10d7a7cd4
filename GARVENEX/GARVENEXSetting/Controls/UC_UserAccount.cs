/*
 * Runs the account login panel. The constructor fills the login-type list, the saved server list,
 * the local-IP choices and the saved accounts, then puts grey hint text in an empty account or
 * password box. Choosing a saved account copies its password, server, port and login type into the
 * fields. Connecting first logs out and turns off free mode, checks the fields, then copies them
 * into one try-login entry for each local outgoing IP and one for the client network IP before
 * closing the settings form and connecting. After a successful login, SaveCadAccountAfterLogin
 * writes the account and server back to local storage and reloads both lists, which are mirrored
 * in the static dicCad and serverList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GARVENEX.GARVENEXSetting.OP;
using GARVENEX.CommonObject;
using GARVENEX.GARVENEXSetting.DB;
using GARVENEX.CommonObject.Interface;
using GARVENEX.GARVENEXSetting.Exception;
using GARVENEX.CommonFunction;
using GARVENEX.CarrierClass;
using GARVENEX.CommonObject.Control;
using GARVENEX.CommonObject.BaseObj;
using GARVENEX.CommonObject.Enums;
using Config = GARVENEX.CommonObject.Config;
using System.Xml;

namespace GARVENEX.GARVENEXSetting.Controls
{
    public class UC_UserAccount : FHBaseUserControl, IControlReset
    {
        #region 变量
        /// <summary>
        /// Saved accounts keyed by user name, rebuilt by LoadCads. It decides whether
        /// SaveCadAccountAfterLogin adds or updates an account and supplies the fields when an
        /// account is picked. Because it is static, every instance sees the same contents.
        /// </summary>
        public static Dictionary<string, Users> dicCad = new Dictionary<string, Users>();
        /// <summary>
        /// History of server addresses, replaced as a whole by LoadServer. Membership decides
        /// whether a stored account's server is shown and whether a newly used server is added
        /// after login.
        /// </summary>
        public static List<string> serverList = new List<string>();
        /// <summary>
        /// Grey hint placed in the empty account box; CadIsRight and the focus handlers treat it as
        /// no account entered.
        /// </summary>
        private string accountTip = "输入账号";
        /// <summary>
        /// Hint shown in the empty password box with masking turned off, so the hint text can be
        /// read.
        /// </summary>
        private string pwdTip = "输入密码";
        /// <summary>
        /// Backing field for Instance; it is replaced once the control it holds has been disposed.
        /// </summary>
        private static UC_UserAccount _instance = null;
        private static readonly object objLock = new object();
        #endregion

        #region APP Config Doc(用于操作Home\AppConfig\AppConfig.config)
        /// <summary>
        /// APP Config Doc
        /// </summary>
        private XmlDocument appconfigDoc = null;

        /// <summary>
        /// APP Config Doc
        /// </summary>
        private XmlDocument AppConfigDoc
        {
            get
            {
                // The file is loaded on first access only. Later reads and the save in
                // UpdateAppConfigLocalIP all use this one in-memory document, so a written value
                // is read back without reloading.
                if (appconfigDoc == null)
                {
                    appconfigDoc = new XmlDocument();
                    appconfigDoc.Load(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AppConfig", "AppConfig.config"));
                }
                return appconfigDoc;
            }
        }
        #endregion

        #region 属性

        /// <summary>
        /// 单件模式
        /// </summary>
        public static UC_UserAccount Instance
        {
            get
            {

                // Double-checked creation. The outer test avoids taking the lock once a live
                // instance exists. The inner test stops two threads that both saw null from each
                // building a control. A disposed control, for example one closed together with its
                // form, is swapped for a new one, so callers never get a disposed instance.
                if (_instance == null || _instance.IsDisposed)
                {
                    lock (objLock)
                    {
                        if (_instance == null || _instance.IsDisposed)
                        {
                            _instance = new UC_UserAccount();
                        }
                    }
                }
                return _instance;
            }
        }

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public UC_UserAccount()
        {
            try
            {
                this.InitializeComponent();
                // The order matters. LoadTypeCBO selects index 0, which runs
                // cmbLoginType_SelectedIndexChanged to enable or disable the account fields.
                // LoadServer fills serverList before LoadCads selects the first account, because
                // that selection runs userNmComboBox_SelectedIndexChanged, which checks
                // serverList.
                LoadTypeCBO();
                LoadServer();
                LoadCads();
    
                // LoadCads may already have put the first saved account in the box. The hint is
                // shown only when nothing was selected. Assigning the hint raises
                // userNmComboBox_TextChanged, which also clears the password.
                if (string.IsNullOrEmpty(this.cmbAccount.Text) || this.cmbAccount.Text == accountTip)
                {
                    this.cmbAccount.Text = accountTip;
                    this.cmbAccount.ForeColor = Color.Gray;
                }
                else
                {
                    this.cmbAccount.ForeColor = SystemColors.ControlText;
                }

                // Masking and colour are set after the text on purpose: assigning Text raises
                // txtPwd_TextChanged, which turns masking on and sets the normal colour. These
                // lines then undo that for the hint.
                if (string.IsNullOrEmpty(this.txtPwd.Text) || this.txtPwd.Text == pwdTip)
                {
                    this.txtPwd.Text = pwdTip;
                    this.txtPwd.UseSystemPasswordChar = false;
                    this.txtPwd.ForeColor = Color.Gray;
                }
                else
                {
                    this.txtPwd.UseSystemPasswordChar = true;
                    this.txtPwd.ForeColor = SystemColors.ControlText;
                }
                btnOwnPid.BackColor = SystemColors.Window;
            }
            catch
            {
            }
        }
        #endregion

        #region 用户账号操作

        /// <summary>
        /// 加载用户账号控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UC_UserAccount_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 登录CAD账户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btConnect_Click(object sender, EventArgs e)
        {
            try
            {
                //连接CAD之前，必须先断开自由Pid
                if (InfoCache.Cache.IsUseFreePid)
                {
                    // Free mode is switched off and stored before a personal account is logged in,
                    // as the comment above requires.
                    OpenOrCloseFreePid(false);
                }

                //如果已经登录了pid，则需要先退出
                AccountDisconnect();

                CadAccountItem.ResetMark();

                //重置尝试的实体信息
                Config.ResetTryPidItem();

                // CadIsRight shows its own message and focuses the bad field, so a false result
                // needs no further handling here. The logout above has already happened by then.
                if (CadIsRight())
                {
                    string pid = "";
                    string pwd = "";

                    // Login types that need no credentials send the login-type text as the account
                    // name and an empty password.
                    if (!NeedAccountPwd())
                    {
                        pid = cmbLoginType.Text;
                        pwd = "";
                    }
                    else
                    {
                        pid = cmbAccount.Text;
                        pwd = txtPwd.Text.Trim();
                    }

                    // Fills one try-login entry for each configured local IP; entry i pairs with
                    // Config.LocalIps[i]. PidTryloginItem must therefore hold at least
                    // LocalIps.Count entries, plus a last entry when ClientNetIp is set. For
                    // example, two local IPs and a client IP fill entries 0, 1 and the last one,
                    // and raise CadAccountItem.IpCount by 3.
                    for (int i = 0; i < Config.LocalIps.Count; i++)
                    {
                        InfoCache.Cache.PidTryloginItem[i].PidAccount = pid;
                        InfoCache.Cache.PidTryloginItem[i].Pwd = pwd;
                        InfoCache.Cache.PidTryloginItem[i].ServerIp = cbServerIp.Text.Trim();
                        // CadIsRight has already limited the port text to an optional plus sign
                        // followed by digits that do not start with zero, so "443" and "+80" both
                        // convert here.
                        InfoCache.Cache.PidTryloginItem[i].Port = Convert.ToInt32(txtServerPort.Text.Trim());
                        // Config.cadAccountTypelist maps the display text of the login type to its
                        // enum value; the same dictionary fills cmbLoginType in LoadTypeCBO.
                        InfoCache.Cache.PidTryloginItem[i].AccountType = Config.cadAccountTypelist[cmbLoginType.Text];
                        InfoCache.Cache.PidTryloginItem[i].isSavePwd = cbRemember.Checked;
                        InfoCache.Cache.PidTryloginItem[i].OutMachineIp = Config.LocalIps[i];
                        InfoCache.Cache.PidTryloginItem[i].isSuccess = false;
                        InfoCache.Cache.PidTryloginItem[i].IsLogin = false;
                        CadAccountItem.IpCount++;
                    }

                    // The last try-login entry is kept for the client network IP and is filled
                    // only when one is known.
                    if (!string.IsNullOrEmpty(Config.ClientNetIp))
                    {
                        InfoCache.Cache.PidTryloginItem[InfoCache.Cache.PidTryloginItem.Count - 1].PidAccount = pid;
                        InfoCache.Cache.PidTryloginItem[InfoCache.Cache.PidTryloginItem.Count - 1].Pwd = pwd;
                        InfoCache.Cache.PidTryloginItem[InfoCache.Cache.PidTryloginItem.Count - 1].ServerIp = cbServerIp.Text.Trim();
                        InfoCache.Cache.PidTryloginItem[InfoCache.Cache.PidTryloginItem.Count - 1].Port = Convert.ToInt32(txtServerPort.Text.Trim());
                        InfoCache.Cache.PidTryloginItem[InfoCache.Cache.PidTryloginItem.Count - 1].AccountType = Config.cadAccountTypelist[cmbLoginType.Text];
                        InfoCache.Cache.PidTryloginItem[InfoCache.Cache.PidTryloginItem.Count - 1].isSavePwd = cbRemember.Checked;
                        InfoCache.Cache.PidTryloginItem[InfoCache.Cache.PidTryloginItem.Count - 1].OutMachineIp = Config.ClientNetIp;
                        InfoCache.Cache.PidTryloginItem[InfoCache.Cache.PidTryloginItem.Count - 1].isSuccess = false;
                        InfoCache.Cache.PidTryloginItem[InfoCache.Cache.PidTryloginItem.Count - 1].IsLogin = false;
                        CadAccountItem.IpCount++;
                    }

                    // The settings form is closed before AccountConnect opens its wait form and
                    // starts the connection.
                    SysSetting.Instance.Close();

                    AccountConnect();
                }
            }
            catch (System.Exception ex)
            {
                // PidAccountException thrown by CadIsRight or AccountConnect also ends up here,
                // because it is caught as System.Exception.
                MyMessageBox.Show("登录pid时，发生异常，详细：" + ex.ToString(), "登录pid");
            }
        }

        /// <summary>
        /// Cad账户退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btDisconnect_Click(object sender, EventArgs e)
        {
            try
            {
                // Only closes the settings form, found by name in Application.OpenForms; nothing
                // here calls AccountDisconnect.
                if (Application.OpenForms["SysSetting"] != null)
                {
                    Application.OpenForms["SysSetting"].Close();
                }                
            }
            catch (System.Exception ex)
            {
                MyMessageBox.Show("退出pid时，发生异常，详细：" + ex.ToString(), "退出pid");
            }
        }

        /// <summary>
        /// 关闭登录窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Same as btDisconnect_Click: closes the settings form when it is open. btCancel
                // also carries DialogResult.No.
                if (Application.OpenForms["SysSetting"] != null)
                {
                    Application.OpenForms["SysSetting"].Close();
                }
            }
            catch (System.Exception ex)
            {
                MyMessageBox.Show("退出pid时，发生异常，详细：" + ex.ToString(), "退出pid");
            }
        }

        /// <summary>
        /// 删除用户账号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbDeleteAccount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Any current session is logged out before the stored account list changes.
                AccountDisconnect();

                // With no saved accounts there is nothing to delete; only the box is cleared.
                if (dicCad.Count == 0)
                {
                    cmbAccount.Text = "";
                    return;
                }

                // Only a name that exists in dicCad is deleted. A typed name that is not stored
                // leaves storage unchanged, but the lists are still reloaded.
                if (dicCad.ContainsKey(cmbAccount.Text))
                {
                    Users userOld = dicCad[cmbAccount.Text];
                    PidAccountOp.DeleteUser(userOld);
                }
                
                // LoadCads rebinds the list and selects the first remaining account, which refills
                // password, server, port and type through userNmComboBox_SelectedIndexChanged.
                LoadCads();

                if (dicCad.Count == 0)
                {
                    cmbAccount.Text = "";
                    this.cbServerIp.Text = "";
                }

            }
            catch (PidAccountException ex)
            {
                // PidAccountException thrown by LoadCads carries a short readable message, so only
                // that message is shown.
                MyMessageBox.Show(ex.Message, "提示");
            }
            catch (System.Exception ex)
            {
                MyMessageBox.Show("删除用户账号时，发生异常，详细：" + ex.ToString(), "提示");
            }
        }

        private void llbDeleteServerList_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // With an empty server history nothing is done and no message is shown.
                if(serverList.Count < 1)
                {
                    return;
                }
                if (cbServerIp.Text == "")
                {                    
                    MyMessageBox.Show("请选择ip");
                    return;
                }
                string ip = cbServerIp.Text;
                // An address typed into the box that is not in the history is ignored, and the
                // list is reloaded anyway.
                if (serverList.Contains(ip))
                {
                    ServerListOP.DeleteServer(ip);
                }

                // LoadServer clears cbServerIp.Text and rebuilds the local IP list, so the box is
                // empty after every delete. The extra clear below only repeats this when the
                // history is empty.
                LoadServer();
                if (serverList.Count < 1)
                {
                    cbServerIp.Text = "";
                    return;
                }
            }
            catch (PidAccountException ex)
            {
                MyMessageBox.Show(ex.Message, "提示");
            }
            catch (System.Exception ex)
            {
                MyMessageBox.Show("删除用户账号时，发生异常，详细：" + ex.ToString(), "提示");
            }
        }

        /// <summary>
        /// 用户账户发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void userNmComboBox_TextChanged(object sender, EventArgs e)
        {
            // Any change of the account text clears the password, so a password entered for one
            // name is not carried over to another.
            this.txtPwd.Text = "";
        }

        private void userNmComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The selected name comes from the list that LoadCads built from dicCad's keys.
                Users user = dicCad[cmbAccount.Text];

                // A stored password is restored only when the account was saved with "remember
                // password". Otherwise the box is cleared and the checkbox unticked.
                if (user.IsSavePwd)
                {
                    this.cbRemember.Checked = true;
                    this.txtPwd.Text = user.Pwd.ToString();
                }
                else
                {
                    this.cbRemember.Checked = false;
                    this.txtPwd.Text = "";
                }
                
                // The stored server is shown only if it is still in the history list; a deleted
                // server leaves the box blank.
                if(serverList.Contains(user.Ip.ToString()))
                {
                    this.cbServerIp.Text = user.Ip.ToString();
                }
                else
                {
                    cbServerIp.Text = "";
                }
               
                // Port 443, the standard HTTPS port, ticks secure transport. Changing Checked
                // raises chbIsSafeTrans_CheckedChanged, which writes 443 or 80 into the port box,
                // so the stored port is written after it.
                if (user.Port == 443)
                {
                    this.chbIsSafeTrans.Checked = true;
                }
                else
                {
                    this.chbIsSafeTrans.Checked = false;
                }
                this.txtServerPort.Text = user.Port.ToString();
                
                // Reverse lookup from the stored enum value to its display key in
                // Config.cadAccountTypelist. Setting Text on this drop-down list selects the
                // matching item, which runs cmbLoginType_SelectedIndexChanged to enable or disable
                // the account fields.
                this.cmbLoginType.Text =
                   PrireRaDic.ReturnKeyByValue<string, CadAccountTypeEnum>(Config.cadAccountTypelist, (CadAccountTypeEnum)user.LoginType).ToString();
            }
            catch (PidAccountException ex)
            {
                MyMessageBox.Show(ex.Message, "提示");
            }
            catch (System.Exception ex)
            {
                MyMessageBox.Show("查询用户账号时，发生异常，详细：" + ex.ToString(), "提示");
            }
        }
        #endregion

        #region 连接服务器
        /// <summary>
        /// 账号登录类型改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbLoginType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Login types that NeedAccountPwd rejects disable the account and password boxes,
                // because btConnect_Click ignores them for those types.
                if (!NeedAccountPwd())
                {
                    this.cmbAccount.Enabled = false;
                    this.txtPwd.Enabled = false;
                }
                else
                {
                    this.cmbAccount.Enabled = true;
                    this.txtPwd.Enabled = true;
                }
            }
            catch (System.Exception ex)
            {
                MyMessageBox.Show("登录方式改变时，发生异常，详细：" + ex.ToString(), "提示");
            }
        }

        /// <summary>
        /// 是否安全传输
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chbIsSafeTrans_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking uses 443 (HTTPS) and unticking uses 80 (HTTP). Either way, any custom port
            // typed earlier is overwritten.
            if (chbIsSafeTrans.Checked)
            {
                this.txtServerPort.Text = "443";
            }
            else
            {
                this.txtServerPort.Text = "80";
            }
        }
        #endregion

        #region LocalIp相关

        /// <summary>
        /// 设置pid登录ip
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtLocalIP_Validated(object sender, EventArgs e)
        {
            try
            {
                // Writes the chosen IP to AppConfig only when it differs from the stored one; any
                // failure is reported with one generic message.
                SetLocalIp4Pid();
            }
            catch
            {
                MyMessageBox.Show("设置pid登录ip，发生异常");
            }
        }

        /// <summary>
        /// 控制localip的隐藏和显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void llbLocalIp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Toggles the panel; the link text switches between the "set" wording and the plain
            // label, depending on visibility.
            if (pnlLocalIp.Visible)
            {
                llbLocalIp.Text = "设置PID登录IP";
                pnlLocalIp.Visible = false;
                return;
            }
            llbLocalIp.Text = "PID登录IP";
            pnlLocalIp.Visible = true;
        }

        /// <summary>
        /// 恢复原有网络，即不经过代理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void llbResume_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Index 0 is always the placeholder added first by GetLocalIP. When the box is
                // validated, cbLocalIP_Validated stores the placeholder as an empty value and
                // Config.outMachineIp falls back to 127.0.0.1.
                this.cbLocalIP.SelectedIndex = 0;
            }
            catch
            {
                MyMessageBox.Show("设置pid登录ip，发生异常");
            }
        }

        /// <summary>
        /// 点击则保持不动，重新获取local IP，并将它自动填到控件中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void llbGetLocalIP_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The link is disabled while the address lookup runs so it cannot be clicked
                // again; finally turns it back on even when the lookup throws.
                this.llbGetLocalIP.Enabled = false;

                string machineIp = "";
                string netIp = "";
                // Only the machine IP is used; the network IP returned alongside it is not used.
                WebHelper.GetClientIpAddress(out machineIp, out netIp);

                // The address is added only if missing, so repeated clicks do not create duplicate
                // items.
                if (!cbLocalIP.Items.Contains(machineIp))
                {
                    cbLocalIP.Items.Add(machineIp);                    
                }
                cbLocalIP.SelectedItem = machineIp;
            }
            catch
            {
                MyMessageBox.Show("获取真实ip，发生异常");
            }
            finally
            {
                this.llbGetLocalIP.Enabled = true;
            }
        }

        /// <summary>
        /// 设置app.config配置的localip
        /// </summary>
        private void SetLocalIp4Pid()
        {
            // Compares with the stored attribute so that the file is written, and the success
            // message shown, only when the value changed.
            if (GetAppConfigOUTMACHINEIP() != this.cbLocalIP.SelectedText.Trim())
            {
                UpdateAppConfigLocalIP(this.cbLocalIP.SelectedText.Trim());
                MyMessageBox.Show("设置成功", "提示");
            }
        }
        #endregion

        #region 控件操作

        /// <summary>
        /// 登录名获取焦点，若为提示语，则清空提示语
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbAccount_Enter(object sender, EventArgs e)
        {
            try
            {
                // Convert.ToString turns a null text into an empty string, so the comparison
                // cannot throw on null.
                if (accountTip.Equals(Convert.ToString(this.cmbAccount.Text).Trim()))
                {
                    this.cmbAccount.Text = System.String.Empty;
                    this.cmbAccount.ForeColor = System.Drawing.SystemColors.WindowText;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// 登录名失去焦点，为空则加上提示语
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbAccount_Leave(object sender, EventArgs e)
        {
            try
            {
                // An empty or blank account box gets the hint back. The second test also greys a
                // box whose text the user typed to equal the hint.
                if (string.IsNullOrEmpty(cmbAccount.Text.Trim()))
                {
                    cmbAccount.Text = accountTip;
                }
                if (accountTip.Equals(cmbAccount.Text.Trim()))
                {
                    cmbAccount.ForeColor = Color.Gray;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// 密码文本改变，则取消提示语，以源密码样式显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPwd_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Runs on every change, including the hint being assigned; code that shows the
                // hint resets masking and colour after assigning it.
                this.txtPwd.ForeColor = System.Drawing.SystemColors.ControlText;
                this.txtPwd.UseSystemPasswordChar = true;
            }
            catch
            { }
        }

        private void cbLocalIP_SelectedIndexChanged(object sender, EventArgs e)
        {    
           
        }

        private void cbLocalIP_Validated(object sender, EventArgs e)
        {
            try
            {
                string localIP = this.cbLocalIP.Text.Trim() == "[声明]请选择IP" ? "" : this.cbLocalIP.Text.Trim();
                if (!string.IsNullOrEmpty(localIP))
                {
                    if (!System.Text.RegularExpressions.Regex.IsMatch(localIP, @"^((2(5[0-5]|[0-4]\d))|[1]?\d{1,2})(\.((2(5[0-5]|[0-4]\d))|[1]?\d{1,2})){3}$"))
                    {
                        MyMessageBox.Show("ip地址不正确", "提示");
                        return;
                    }
                }
                UpdateAppConfigLocalIP(localIP);
                Config.outMachineIp = string.IsNullOrEmpty(localIP) ? "127.0.0.1" : localIP;
            }
            catch
            { }
        }
        /// <summary>
        /// 用户自己的PID改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnUserSelfPid_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps the two radio buttons opposite to each other and shows either the
                // personal-account controls or the free-mode button.
                rbtnFreePid.Checked = !rbtnUserSelfPid.Checked;
                PidChagedSetCtrlsVisible(rbtnUserSelfPid.Checked);
            }
            catch (TELSANOException ex)
            {
                Logger.Error(ex.Message);
                MyMessageBox.Show(ex.Message);
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex.ToString());
                MyMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 选中自己的Pid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOwnPid_Click(object sender, EventArgs e)
        {
            try
            {
                // The background colour marks which mode is active: Window for the personal
                // account, Control for free mode.
                btnOwnPid.BackColor = SystemColors.Window;
                PidChagedSetCtrlsVisible(true);
            }
            catch (TELSANOException ex)
            {
                Logger.Error(ex.Message);
                MyMessageBox.Show(ex.Message);
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex.ToString());
                MyMessageBox.Show(ex.Message);
            }
        }
        private void btnFreePid_Click(object sender, EventArgs e)
        {
            try
            {
                btnOwnPid.BackColor = SystemColors.Control;
                PidChagedSetCtrlsVisible(false);
            }
            catch (TELSANOException ex)
            {
                Logger.Error(ex.Message);
                MyMessageBox.Show(ex.Message);
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex.ToString());
                MyMessageBox.Show(ex.Message);
            }
        }

        private void btnOpenFreePid_Click(object sender, EventArgs e)
        {
            try
            {
                //如果自由pid当前是登录成功状态，那么需要先登出，最后才改变是否启用自由Pid的标志位
                if (this.btnOpenFreePid.Text.Contains("启用") && InfoCache.Cache.PidLoginItem.IsLogin)
                {
                    AccountDisconnect();
                }
                // The button text decides the direction: text containing "关闭" means free mode is
                // on, so false is passed to turn it off. For example, "关闭自由PID" passes false and
                // "启用自由PID" passes true.
                OpenOrCloseFreePid(!this.btnOpenFreePid.Text.Contains("关闭"));
            }
            catch (TELSANOException ex)
            {
                Logger.Error(ex.ToString());
                MyMessageBox.Show(ex.Message);
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex.ToString());
                MyMessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region LOGIN_BTN_CLICK私有方法
        /// <summary>
        /// 加载登录类型
        /// </summary>
        private void LoadTypeCBO()
        {
            try
            {
                // Items follow the enumeration order of Config.cadAccountTypelist. Selecting index
                // 0 throws when the dictionary is empty, and that error is rethrown as
                // PidAccountException.
                this.cmbLoginType.Items.Clear();
                foreach (KeyValuePair<string, CadAccountTypeEnum> textD in Config.cadAccountTypelist)
                {
                    this.cmbLoginType.Items.Add(textD.Key.ToString());
                }
                cmbLoginType.SelectedIndex = 0;
            }
            catch (PidAccountException ex)
            {
                throw ex;
            }
            catch (System.Exception)
            {
                throw new PidAccountException("加载登录方式列表，发生异常");
            }
        }

        /// <summary>
        /// 加载历史服务器
        /// </summary>
        private void LoadServer()
        {
            try
            {
                this.cbServerIp.Items.Clear();
                // The shared serverList is replaced by the freshly loaded list before the combo
                // box is filled from it.
                serverList = ServerListOP.LoadServerList();
                foreach (string server in serverList)
                {
                    this.cbServerIp.Items.Add(server);
                }
                this.cbServerIp.Text = "";
                // Rebuilds the local IP choices. A non-empty SERVERIP entry in the application's
                // appSettings then overrides the text shown in cbLocalIP.
                GetLocalIP();
                if (!string.IsNullOrEmpty(System.Configuration.ConfigurationSettings.AppSettings["SERVERIP"]))
                {
                    this.cbLocalIP.Text = System.Configuration.ConfigurationSettings.AppSettings["SERVERIP"];
                }

            }
            catch (PidAccountException ex)
            {
                throw ex;
            }
            catch (System.Exception)
            {
                throw new PidAccountException("加载CAD服务器ip列表，发生异常");
            }
        }

        /// <summary>
        /// 刷新登录用户
        /// </summary>
        private void LoadCads()
        {
            try
            {
                // A new, unset Users object is passed as the condition. The result is sorted with
                // UserComparer so the drop-down follows that order. A name that appears twice
                // keeps the later record in dicCad but is listed twice in the drop-down.
                List<Users> userList = PidAccountOp.GetUsersByCondition(new Users());

                userList.Sort(new PidAccountOp.UserComparer());

                List<string> userName = new List<string>();
                dicCad.Clear();
                foreach (Users user in userList)
                {
                    if (!string.IsNullOrEmpty(user.UserName))
                    {
                        userName.Add(user.UserName);
                        if (!dicCad.ContainsKey(user.UserName))
                        {
                            dicCad.Add(user.UserName, user);
                        }
                        else
                        {
                            dicCad[user.UserName] = user;
                        }
                    }
                }
                // Binding the list and selecting index 0 runs userNmComboBox_SelectedIndexChanged,
                // which fills the fields from the first account.
                this.cmbAccount.DataSource = userName;
                if (this.cmbAccount.Items.Count > 0)
                {
                    this.cmbAccount.SelectedIndex = 0;
                }
            }
            catch (PidAccountException ex)
            {
                throw ex;
            }
            catch (System.Exception)
            {
                throw new PidAccountException("加载登录用户，发生异常");
            }
        }

        /// <summary>
        /// 判定Cad认证信息是否正确
        /// </summary>
        /// <returns>正确true，不正确false</returns>
        private bool CadIsRight()
        {
            try
            {
                // Account and password are checked only for login types that need them. Server,
                // port and login type are always checked, in that order, and the first failure
                // stops the check.
                if (NeedAccountPwd())
                {
                    if (string.IsNullOrEmpty(this.cmbAccount.Text) || this.cmbAccount.Text.Trim() == accountTip)
                    {
                        MyMessageBox.Show("用户账号不能为空", "提示");
                        this.cmbAccount.Focus();
                        this.cmbAccount.SelectAll();
                        return false;
                    }
                    if (string.IsNullOrEmpty(this.txtPwd.Text))
                    {
                        MyMessageBox.Show("用户密码不能为空", "提示");
                        this.txtPwd.Focus();
                        return false;
                    }
                }
                if (string.IsNullOrEmpty(this.cbServerIp.Text))
                {
                    MyMessageBox.Show("Cad服务器IP地址不能为空", "提示");
                    this.cbServerIp.Focus();
                    return false;
                }
                // The pattern allows an optional plus sign and a first digit from 1 to 9: "443"
                // and "+80" pass, while "0", "08" and "abc" fail.
                if (string.IsNullOrEmpty(this.txtServerPort.Text) || !System.Text.RegularExpressions.Regex.IsMatch(this.txtServerPort.Text.Trim(), @"^\+?[1-9][0-9]*$"))
                {
                    MyMessageBox.Show("Cad服务器端口号格式不正确", "提示");
                    this.txtServerPort.Focus();
                    return false;
                }
                if (string.IsNullOrEmpty(this.cmbLoginType.Text))
                {
                    MyMessageBox.Show("请选择登录方式", "提示");
                    this.cmbLoginType.Focus();
                    return false;
                }
                return true;
            }
            catch (System.Exception)
            {
                // Any unexpected error, such as an unknown login type inside NeedAccountPwd, is
                // wrapped in PidAccountException for the caller.
                throw new PidAccountException("检查CAD认证信息，发生异常");
            }
        }

        /// <summary>
        /// 判断是否需要验证账户信息
        /// </summary>
        /// <returns>true 需要</returns>
        private bool NeedAccountPwd()
        {
            // The dictionary indexer throws KeyNotFoundException when the box text is not a key,
            // for example when it is empty.
            CadAccountTypeEnum type = Config.cadAccountTypelist[cmbLoginType.Text];
            return type == CadAccountTypeEnum.Password ||
                   type == CadAccountTypeEnum.TravelSky ||
                   type == CadAccountTypeEnum.TravelSkyB2b ||
                   type == CadAccountTypeEnum.AirlinePwd;
        }

        /// <summary>
        /// 登录CAD
        /// </summary>
        private void AccountConnect()
        {
            try
            {
                // The wait form is opened before CommandProcessor.Connect is called. Any exception
                // from either call is wrapped in PidAccountException, which btConnect_Click shows.
                ProgressForm.OpenWaitFormOperate("正在登录…", "正在登录，请稍候…");
                GARVENEX.GARVENEXManager.CommandProcessor.Connect();
            }
            catch (System.Exception)
            {
                throw new PidAccountException("登录Cad，发生异常");
            }
        }

        /// <summary>
        /// CAD登录成功后将登录的账户保存到本地数据库
        /// </summary>
        public void SaveCadAccountAfterLogin()
        {
            try
            {
                // Builds the record from InfoCache.Cache.PidLoginItem, not from the try-login
                // entries. SetIndex is stamped with the current time, and the password is kept
                // only when isSavePwd is set. LoginType stores the enum's numeric value:
                // ToString("d") gives its decimal text, for example "2", which is then converted
                // to 2.
                Users userNew = new Users();
                userNew.RecordModify = true;

                userNew.UserName = InfoCache.Cache.PidLoginItem.PidAccount;
                userNew.Ip = InfoCache.Cache.PidLoginItem.ServerIp;
                userNew.Port = InfoCache.Cache.PidLoginItem.Port;
                userNew.SetIndex = DateTime.Now;
                userNew.Pwd = InfoCache.Cache.PidLoginItem.isSavePwd ? InfoCache.Cache.PidLoginItem.Pwd : string.Empty;
                userNew.LoginType = Convert.ToInt32(InfoCache.Cache.PidLoginItem.AccountType.ToString("d"));
                userNew.IsSavePwd = InfoCache.Cache.PidLoginItem.isSavePwd;

                // A name not yet in dicCad is added. A known name is updated with the Tid of the
                // stored record, so the existing row is reused.
                if (dicCad.Count < 1 || !dicCad.ContainsKey(userNew.UserName))
                {
                    PidAccountOp.AddUser(userNew);
                }
                else
                {
                    userNew.Tid = dicCad[userNew.UserName].Tid;
                    PidAccountOp.UpdateUser(userNew);
                }

                // A server not yet in the history is stored and the list reloaded; LoadServer also
                // clears the server box text.
                if (!serverList.Contains(userNew.Ip))
                {
                    ServerListOP.AddServer(userNew.Ip);
                    LoadServer();
                }


                // Reloads the accounts so that dicCad includes the record just saved; this selects
                // the first account again.
                LoadCads();
            }
            catch (System.Exception)
            {
                MyMessageBox.Show("保存登录用户信息，发生异常");
            }
        }

        /// <summary>
        /// 远端服务器账号退出
        /// </summary>
        private void AccountDisconnect()
        {
            // Disconnects, then blanks every try-login entry; port -1 marks an entry as unset.
            // Every registered IControlReset in InfoCache.ResetCacheControls is then told about
            // the logout, and null entries are skipped.
            GARVENEX.GARVENEXManager.CommandProcessor.DisConnect();
            foreach (CadAccountItem cadAccountItem in InfoCache.Cache.PidTryloginItem)
            {
                cadAccountItem.PidAccount = string.Empty;
                cadAccountItem.Pwd = string.Empty;
                cadAccountItem.ServerIp = string.Empty;
                cadAccountItem.Port = -1;
            }
            foreach (IControlReset ctrl in InfoCache.ResetCacheControls)
            {
                if (ctrl != null)
                {
                    ctrl.Reset4PidLogout();
                }
            }
        }
        #endregion

        #region 操作AppConfig中的OutMachineIP
        /// <summary>
        /// 获取AppConfig.config中的OutMachineIP属性
        /// </summary>
        /// <returns></returns>
        private string GetAppConfigOUTMACHINEIP()
        {
            // Reads the OURMACHINEIP attribute of the first add element that has a key attribute
            // under configuration/appSettings. If no such element exists, the cast result is null
            // and GetAttribute throws.
            return ((XmlElement)GetAppConfigaddNode("appSettings")).GetAttribute("OURMACHINEIP");
        }

        /// <summary>
        /// 更新AppConfig.config中的OutMachineIP属性
        /// </summary>
        /// <param name="ipvalue"></param>
        private void UpdateAppConfigLocalIP(string ipvalue)
        {
            ((XmlElement)GetAppConfigaddNode("appSettings")).SetAttribute("OURMACHINEIP", ipvalue);
            // Changes the attribute on the cached document, then writes the whole document back to
            // the same path it was loaded from.
            AppConfigDoc.Save(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AppConfig", "AppConfig.config"));
        }
        /// <summary>
        /// 获取AppConfig.config中的某一个节点
        /// </summary>
        /// <param name="nodeName"></param>
        /// <returns></returns>
        private XmlNode GetAppConfigaddNode(string nodeName)
        {
            // For "appSettings" the XPath is "configuration/appSettings/add[@key]", and
            // SelectSingleNode returns only the first match.
            return AppConfigDoc.SelectSingleNode("configuration/" + nodeName + "/add[@key]");
        }
        /// <summary>
        /// 获取IP
        /// </summary>
        private void GetLocalIP()
        {
            try
            {
                // The placeholder always sits at index 0, which llbResume_LinkClicked and
                // cbLocalIP_Validated rely on. If anything fails, the list is left with only the
                // placeholder.
                cbLocalIP.Items.Clear();
                cbLocalIP.Items.Add("[声明]请选择IP");
                for (int i = 0; i < Config.LocalIps.Count; i++)
                {
                    // Only entries that match the same dotted-quad pattern used in
                    // cbLocalIP_Validated are offered.
                    if (System.Text.RegularExpressions.Regex.IsMatch(Config.LocalIps[i].ToString(), @"^((2(5[0-5]|[0-4]\d))|[1]?\d{1,2})(\.((2(5[0-5]|[0-4]\d))|[1]?\d{1,2})){3}$"))
                    {
                        cbLocalIP.Items.Add(Config.LocalIps[i].ToString());
                    }
                }
                // The client network IP is added after the local ones unless it is already listed.
                if (!string.IsNullOrEmpty(Config.ClientNetIp))
                {
                    if (!cbLocalIP.Items.Contains(Config.ClientNetIp))
                    {
                        cbLocalIP.Items.Add(Config.ClientNetIp);
                    }
                }
            }
            catch
            {
                cbLocalIP.Items.Clear();
                cbLocalIP.Items.Add("[声明]请选择IP");
            }
        }
        #endregion

        #region FreePid相关

        /// <summary>
        /// Pid类型改变时，设置器控件是否可见
        /// </summary>
        /// <param name="isVisible"></param>
        private void PidChagedSetCtrlsVisible(bool isVisible)
        {
            // The free-mode button is shown only while the personal-account groups and the connect
            // and cancel buttons are hidden, and the other way round.
            this.btnOpenFreePid.Visible = !isVisible;
            // The button text follows InfoCache.Cache.IsUseFreePid, and btnOpenFreePid_Click reads
            // that text to decide which way to switch.
            this.btnOpenFreePid.Text = InfoCache.Cache.IsUseFreePid ? "关闭自由PID" : "启用自由PID";

            this.gbPidInfo.Visible = isVisible;            
            this.gbConnectSetting.Visible = isVisible;
            this.btConnect.Visible = isVisible;
            this.btCancel.Visible = isVisible;
        }

        /// <summary>
        /// 开启或者关闭FreePid
        /// </summary>
        /// <param name="isOpenFreePid"></param>
        private void OpenOrCloseFreePid(bool isOpenFreePid)
        {
            // Stores the flag through SettingOP, refreshes the button text, and calls
            // FreePidOpenedChangeItem.Change last so listeners run after the setting is saved.
            BasicSetting.IsUseFreePid = isOpenFreePid;
            SettingOP.UpdateIsUseFreePid();
            btnOpenFreePid.Text = InfoCache.Cache.IsUseFreePid ? "关闭自由PID" : "启用自由PID";
            InfoCache.Cache.FreePidOpenedChangeItem.Change();
        }

        #endregion

        #region IControlReset 成员

        /// <summary>
        /// FH登出后，重置界面
        /// </summary>
        public void Reset4FHLogout()
        {
            try
            {
            }
            catch (SettingException ex)
            {
                MyMessageBox.Show(ex.Message, "提示");
            }
            catch (TELSANOException ex)
            {
                MyMessageBox.Show(ex.Message, "提示");
            }
            catch (System.Exception ex)
            {
                MyMessageBox.Show("FH登出，处理控件显示时出现异常" + ex.ToString(), "异常");
            }
        }

        /// <summary>
        /// PId登出后，重置界面
        /// </summary>
        public void Reset4PidLogout()
        {
            // Called through IControlReset, as AccountDisconnect does for every entry in
            // InfoCache.ResetCacheControls.
            try
            {
            }
            catch (SettingException ex)
            {
                MyMessageBox.Show(ex.Message, "提示");
            }
            catch (TELSANOException ex)
            {
                MyMessageBox.Show(ex.Message, "提示");
            }
            catch (System.Exception ex)
            {
                MyMessageBox.Show("PID登出，处理控件显示时出现异常" + ex.ToString(), "异常");
            }
        }

        #endregion

        #region Dispose
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only when disposing from managed code, then lets
            // the base class release the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 控件生成代码

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox gbConnectSetting;
        private System.Windows.Forms.LinkLabel llbDeleteServerList;
        private System.Windows.Forms.ComboBox cbServerIp;
        private System.Windows.Forms.TextBox txtServerPort;
        private System.Windows.Forms.Label lblLogonType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbLoginType;
        private System.Windows.Forms.Button btConnect;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chbIsSafeTrans;
        private System.Windows.Forms.Panel pnlLocalIp;
        private System.Windows.Forms.LinkLabel llbLocalIp;
        private System.Windows.Forms.LinkLabel llbResume;
        private System.Windows.Forms.LinkLabel llbGetLocalIP;
        private System.Windows.Forms.ComboBox cbLocalIP;
        private System.Windows.Forms.Button btDisconnect;
        private System.Windows.Forms.RadioButton rbtnFreePid;
        private System.Windows.Forms.RadioButton rbtnUserSelfPid;
        private System.Windows.Forms.GroupBox gbPidInfo;
        private System.Windows.Forms.ComboBox cmbAccount;
        private System.Windows.Forms.CheckBox cbRemember;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel lbDeleteAccount;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPwd;
        private System.Windows.Forms.Button btnOpenFreePid;
        private System.Windows.Forms.Button btnOwnPid;

        /// <summary>
        /// Builds and positions the child controls and attaches their event handlers. The starting
        /// state is: remember-password ticked, secure transport ticked with port 443, the local IP
        /// panel hidden, and the free-mode button and mode selectors hidden. cmbLoginType is a
        /// DropDownList, so only the listed login types can be chosen.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gbPidInfo = new System.Windows.Forms.GroupBox();
            this.cmbAccount = new System.Windows.Forms.ComboBox();
            this.cbRemember = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lbDeleteAccount = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.btDisconnect = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.gbConnectSetting = new System.Windows.Forms.GroupBox();
            this.llbLocalIp = new System.Windows.Forms.LinkLabel();
            this.pnlLocalIp = new System.Windows.Forms.Panel();
            this.cbLocalIP = new System.Windows.Forms.ComboBox();
            this.llbResume = new System.Windows.Forms.LinkLabel();
            this.llbGetLocalIP = new System.Windows.Forms.LinkLabel();
            this.label5 = new System.Windows.Forms.Label();
            this.chbIsSafeTrans = new System.Windows.Forms.CheckBox();
            this.llbDeleteServerList = new System.Windows.Forms.LinkLabel();
            this.cbServerIp = new System.Windows.Forms.ComboBox();
            this.txtServerPort = new System.Windows.Forms.TextBox();
            this.lblLogonType = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbLoginType = new System.Windows.Forms.ComboBox();
            this.btConnect = new System.Windows.Forms.Button();
            this.btnOpenFreePid = new System.Windows.Forms.Button();
            this.rbtnFreePid = new System.Windows.Forms.RadioButton();
            this.rbtnUserSelfPid = new System.Windows.Forms.RadioButton();
            this.btnOwnPid = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.gbPidInfo.SuspendLayout();
            this.gbConnectSetting.SuspendLayout();
            this.pnlLocalIp.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.gbPidInfo);
            this.groupBox1.Controls.Add(this.btDisconnect);
            this.groupBox1.Controls.Add(this.btCancel);
            this.groupBox1.Controls.Add(this.gbConnectSetting);
            this.groupBox1.Controls.Add(this.btConnect);
            this.groupBox1.Controls.Add(this.btnOpenFreePid);
            this.groupBox1.Location = new System.Drawing.Point(3, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(394, 343);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "登录PID";
            // 
            // gbPidInfo
            // 
            this.gbPidInfo.Controls.Add(this.cmbAccount);
            this.gbPidInfo.Controls.Add(this.cbRemember);
            this.gbPidInfo.Controls.Add(this.label2);
            this.gbPidInfo.Controls.Add(this.lbDeleteAccount);
            this.gbPidInfo.Controls.Add(this.label1);
            this.gbPidInfo.Controls.Add(this.txtPwd);
            this.gbPidInfo.Location = new System.Drawing.Point(19, 18);
            this.gbPidInfo.Name = "gbPidInfo";
            this.gbPidInfo.Size = new System.Drawing.Size(351, 92);
            this.gbPidInfo.TabIndex = 4;
            this.gbPidInfo.TabStop = false;
            this.gbPidInfo.Text = "PID账户";
            // 
            // cmbAccount
            // 
            this.cmbAccount.FormattingEnabled = true;
            this.cmbAccount.Location = new System.Drawing.Point(72, 25);
            this.cmbAccount.Name = "cmbAccount";
            this.cmbAccount.Size = new System.Drawing.Size(170, 20);
            this.cmbAccount.TabIndex = 100;
            this.cmbAccount.SelectedIndexChanged += new System.EventHandler(this.userNmComboBox_SelectedIndexChanged);
            this.cmbAccount.Leave += new System.EventHandler(this.cmbAccount_Leave);
            this.cmbAccount.Enter += new System.EventHandler(this.cmbAccount_Enter);
            this.cmbAccount.TextChanged += new System.EventHandler(this.userNmComboBox_TextChanged);
            // 
            // cbRemember
            // 
            this.cbRemember.AutoSize = true;
            this.cbRemember.BackColor = System.Drawing.Color.Transparent;
            this.cbRemember.Checked = true;
            this.cbRemember.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbRemember.ForeColor = System.Drawing.Color.Black;
            this.cbRemember.Location = new System.Drawing.Point(249, 55);
            this.cbRemember.Name = "cbRemember";
            this.cbRemember.Size = new System.Drawing.Size(72, 16);
            this.cbRemember.TabIndex = 109;
            this.cbRemember.Text = "保存密码";
            this.cbRemember.UseVisualStyleBackColor = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(17, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 235;
            this.label2.Text = "密    码";
            // 
            // lbDeleteAccount
            // 
            this.lbDeleteAccount.AutoSize = true;
            this.lbDeleteAccount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbDeleteAccount.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lbDeleteAccount.LinkColor = System.Drawing.Color.Black;
            this.lbDeleteAccount.Location = new System.Drawing.Point(247, 29);
            this.lbDeleteAccount.Name = "lbDeleteAccount";
            this.lbDeleteAccount.Size = new System.Drawing.Size(65, 12);
            this.lbDeleteAccount.TabIndex = 108;
            this.lbDeleteAccount.TabStop = true;
            this.lbDeleteAccount.Text = "删除账户";
            this.lbDeleteAccount.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbDeleteAccount_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(17, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 234;
            this.label1.Text = "账    号";
            // 
            // txtPwd
            // 
            this.txtPwd.Location = new System.Drawing.Point(72, 52);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.Size = new System.Drawing.Size(170, 21);
            this.txtPwd.TabIndex = 101;
            this.txtPwd.UseSystemPasswordChar = true;
            this.txtPwd.TextChanged += new System.EventHandler(this.txtPwd_TextChanged);
            // 
            // btDisconnect
            // 
            this.btDisconnect.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btDisconnect.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.btDisconnect.Location = new System.Drawing.Point(133, 291);
            this.btDisconnect.Name = "btDisconnect";
            this.btDisconnect.Size = new System.Drawing.Size(75, 23);
            this.btDisconnect.TabIndex = 8;
            this.btDisconnect.Text = "退出PID";
            this.btDisconnect.UseVisualStyleBackColor = true;
            this.btDisconnect.Visible = false;
            this.btDisconnect.Click += new System.EventHandler(this.btDisconnect_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btCancel.ForeColor = System.Drawing.Color.Red;
            this.btCancel.Location = new System.Drawing.Point(295, 291);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 7;
            this.btCancel.Text = "取消";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // gbConnectSetting
            // 
            this.gbConnectSetting.Controls.Add(this.llbLocalIp);
            this.gbConnectSetting.Controls.Add(this.pnlLocalIp);
            this.gbConnectSetting.Controls.Add(this.chbIsSafeTrans);
            this.gbConnectSetting.Controls.Add(this.llbDeleteServerList);
            this.gbConnectSetting.Controls.Add(this.cbServerIp);
            this.gbConnectSetting.Controls.Add(this.txtServerPort);
            this.gbConnectSetting.Controls.Add(this.lblLogonType);
            this.gbConnectSetting.Controls.Add(this.label3);
            this.gbConnectSetting.Controls.Add(this.label4);
            this.gbConnectSetting.Controls.Add(this.cmbLoginType);
            this.gbConnectSetting.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.gbConnectSetting.Location = new System.Drawing.Point(19, 119);
            this.gbConnectSetting.Name = "gbConnectSetting";
            this.gbConnectSetting.Size = new System.Drawing.Size(351, 166);
            this.gbConnectSetting.TabIndex = 5;
            this.gbConnectSetting.TabStop = false;
            this.gbConnectSetting.Text = "服务器连接设置";
            // 
            // llbLocalIp
            // 
            this.llbLocalIp.AutoSize = true;
            this.llbLocalIp.Location = new System.Drawing.Point(14, 101);
            this.llbLocalIp.Name = "llbLocalIp";
            this.llbLocalIp.Size = new System.Drawing.Size(269, 12);
            this.llbLocalIp.TabIndex = 252;
            this.llbLocalIp.TabStop = true;
            this.llbLocalIp.Text = "设置PID登录IP";
            this.llbLocalIp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbLocalIp_LinkClicked);
            // 
            // pnlLocalIp
            // 
            this.pnlLocalIp.Controls.Add(this.cbLocalIP);
            this.pnlLocalIp.Controls.Add(this.llbResume);
            this.pnlLocalIp.Controls.Add(this.llbGetLocalIP);
            this.pnlLocalIp.Controls.Add(this.label5);
            this.pnlLocalIp.Location = new System.Drawing.Point(18, 119);
            this.pnlLocalIp.Name = "pnlLocalIp";
            this.pnlLocalIp.Size = new System.Drawing.Size(326, 44);
            this.pnlLocalIp.TabIndex = 251;
            this.pnlLocalIp.Visible = false;
            // 
            // cbLocalIP
            // 
            this.cbLocalIP.FormattingEnabled = true;
            this.cbLocalIP.Location = new System.Drawing.Point(54, 3);
            this.cbLocalIP.Name = "cbLocalIP";
            this.cbLocalIP.Size = new System.Drawing.Size(170, 20);
            this.cbLocalIP.TabIndex = 253;
            this.cbLocalIP.SelectedIndexChanged += new System.EventHandler(this.cbLocalIP_SelectedIndexChanged);
            this.cbLocalIP.Validated += new System.EventHandler(this.cbLocalIP_Validated);
            // 
            // llbResume
            // 
            this.llbResume.AutoSize = true;
            this.llbResume.Location = new System.Drawing.Point(228, 1);
            this.llbResume.Name = "llbResume";
            this.llbResume.Size = new System.Drawing.Size(53, 12);
            this.llbResume.TabIndex = 251;
            this.llbResume.TabStop = true;
            this.llbResume.Text = "不使用IP";
            this.llbResume.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbResume_LinkClicked);
            // 
            // llbGetLocalIP
            // 
            this.llbGetLocalIP.AutoSize = true;
            this.llbGetLocalIP.LinkColor = System.Drawing.Color.Blue;
            this.llbGetLocalIP.Location = new System.Drawing.Point(228, 15);
            this.llbGetLocalIP.Name = "llbGetLocalIP";
            this.llbGetLocalIP.Size = new System.Drawing.Size(65, 12);
            this.llbGetLocalIP.TabIndex = 250;
            this.llbGetLocalIP.TabStop = true;
            this.llbGetLocalIP.Text = "获取真实IP";
            this.llbGetLocalIP.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbGetLocalIP_LinkClicked);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(3, 7);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 247;
            this.label5.Text = "PID IP：";
            // 
            // chbIsSafeTrans
            // 
            this.chbIsSafeTrans.AutoSize = true;
            this.chbIsSafeTrans.Checked = true;
            this.chbIsSafeTrans.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbIsSafeTrans.Location = new System.Drawing.Point(143, 78);
            this.chbIsSafeTrans.Name = "chbIsSafeTrans";
            this.chbIsSafeTrans.Size = new System.Drawing.Size(72, 16);
            this.chbIsSafeTrans.TabIndex = 249;
            this.chbIsSafeTrans.Text = "安全传输";
            this.chbIsSafeTrans.UseVisualStyleBackColor = true;
            this.chbIsSafeTrans.CheckedChanged += new System.EventHandler(this.chbIsSafeTrans_CheckedChanged);
            // 
            // llbDeleteServerList
            // 
            this.llbDeleteServerList.AutoSize = true;
            this.llbDeleteServerList.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.llbDeleteServerList.LinkColor = System.Drawing.Color.Black;
            this.llbDeleteServerList.Location = new System.Drawing.Point(247, 51);
            this.llbDeleteServerList.Name = "llbDeleteServerList";
            this.llbDeleteServerList.Size = new System.Drawing.Size(65, 12);
            this.llbDeleteServerList.TabIndex = 110;
            this.llbDeleteServerList.TabStop = true;
            this.llbDeleteServerList.Text = "删除历史IP";
            this.llbDeleteServerList.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llbDeleteServerList_LinkClicked);
            // 
            // cbServerIp
            // 
            this.cbServerIp.FormattingEnabled = true;
            this.cbServerIp.Location = new System.Drawing.Point(72, 47);
            this.cbServerIp.Name = "cbServerIp";
            this.cbServerIp.Size = new System.Drawing.Size(170, 20);
            this.cbServerIp.TabIndex = 103;
            // 
            // txtServerPort
            // 
            this.txtServerPort.Location = new System.Drawing.Point(72, 74);
            this.txtServerPort.Name = "txtServerPort";
            this.txtServerPort.Size = new System.Drawing.Size(64, 21);
            this.txtServerPort.TabIndex = 104;
            this.txtServerPort.Text = "443";
            // 
            // lblLogonType
            // 
            this.lblLogonType.AutoSize = true;
            this.lblLogonType.BackColor = System.Drawing.Color.Transparent;
            this.lblLogonType.ForeColor = System.Drawing.Color.Black;
            this.lblLogonType.Location = new System.Drawing.Point(14, 24);
            this.lblLogonType.Name = "lblLogonType";
            this.lblLogonType.Size = new System.Drawing.Size(53, 12);
            this.lblLogonType.TabIndex = 226;
            this.lblLogonType.Text = "登录方式";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(5, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 234;
            this.label3.Text = "服务器IP：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(29, 78);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 245;
            this.label4.Text = "端口";
            // 
            // cmbLoginType
            // 
            this.cmbLoginType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLoginType.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmbLoginType.FormattingEnabled = true;
            this.cmbLoginType.Location = new System.Drawing.Point(72, 19);
            this.cmbLoginType.Name = "cmbLoginType";
            this.cmbLoginType.Size = new System.Drawing.Size(170, 20);
            this.cmbLoginType.TabIndex = 102;
            this.cmbLoginType.SelectedIndexChanged += new System.EventHandler(this.cmbLoginType_SelectedIndexChanged);
            // 
            // btConnect
            // 
            this.btConnect.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btConnect.ForeColor = System.Drawing.Color.Blue;
            this.btConnect.Location = new System.Drawing.Point(214, 291);
            this.btConnect.Name = "btConnect";
            this.btConnect.Size = new System.Drawing.Size(75, 23);
            this.btConnect.TabIndex = 6;
            this.btConnect.Text = "登录PID";
            this.btConnect.UseVisualStyleBackColor = true;
            this.btConnect.Click += new System.EventHandler(this.btConnect_Click);
            // 
            // btnOpenFreePid
            // 
            this.btnOpenFreePid.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOpenFreePid.ForeColor = System.Drawing.Color.Blue;
            this.btnOpenFreePid.Location = new System.Drawing.Point(275, 180);
            this.btnOpenFreePid.Name = "btnOpenFreePid";
            this.btnOpenFreePid.Size = new System.Drawing.Size(89, 23);
            this.btnOpenFreePid.TabIndex = 9;
            this.btnOpenFreePid.Text = "启用自由PID";
            this.btnOpenFreePid.UseVisualStyleBackColor = true;
            this.btnOpenFreePid.Visible = false;
            this.btnOpenFreePid.Click += new System.EventHandler(this.btnOpenFreePid_Click);
            // 
            // rbtnFreePid
            // 
            this.rbtnFreePid.AutoSize = true;
            this.rbtnFreePid.Location = new System.Drawing.Point(237, 16);
            this.rbtnFreePid.Name = "rbtnFreePid";
            this.rbtnFreePid.Size = new System.Drawing.Size(95, 16);
            this.rbtnFreePid.TabIndex = 2;
            this.rbtnFreePid.TabStop = true;
            this.rbtnFreePid.Text = "自由PID模式";
            this.rbtnFreePid.UseVisualStyleBackColor = true;
            this.rbtnFreePid.Visible = false;
            // 
            // rbtnUserSelfPid
            // 
            this.rbtnUserSelfPid.AutoSize = true;
            this.rbtnUserSelfPid.Checked = true;
            this.rbtnUserSelfPid.Location = new System.Drawing.Point(89, 16);
            this.rbtnUserSelfPid.Name = "rbtnUserSelfPid";
            this.rbtnUserSelfPid.Size = new System.Drawing.Size(95, 16);
            this.rbtnUserSelfPid.TabIndex = 1;
            this.rbtnUserSelfPid.TabStop = true;
            this.rbtnUserSelfPid.Text = "用我自己的Pid";
            this.rbtnUserSelfPid.UseVisualStyleBackColor = true;
            this.rbtnUserSelfPid.Visible = false;
            this.rbtnUserSelfPid.CheckedChanged += new System.EventHandler(this.rbtnUserSelfPid_CheckedChanged);
            // 
            // btnOwnPid
            // 
            this.btnOwnPid.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOwnPid.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOwnPid.Location = new System.Drawing.Point(7, 0);
            this.btnOwnPid.Name = "btnOwnPid";
            this.btnOwnPid.Size = new System.Drawing.Size(85, 23);
            this.btnOwnPid.TabIndex = 1;
            this.btnOwnPid.Text = "用我自己的PID";
            this.btnOwnPid.UseVisualStyleBackColor = true;
            this.btnOwnPid.Visible = false;
            this.btnOwnPid.Click += new System.EventHandler(this.btnOwnPid_Click);
            // 
            // UC_UserAccount
            // 
            this.Controls.Add(this.btnOwnPid);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.rbtnUserSelfPid);
            this.Controls.Add(this.rbtnFreePid);
            this.Name = "UC_UserAccount";
            this.Size = new System.Drawing.Size(406, 361);
            this.Load += new System.EventHandler(this.UC_UserAccount_Load);
            this.groupBox1.ResumeLayout(false);
            this.gbPidInfo.ResumeLayout(false);
            this.gbPidInfo.PerformLayout();
            this.gbConnectSetting.ResumeLayout(false);
            this.gbConnectSetting.PerformLayout();
            this.pnlLocalIp.ResumeLayout(false);
            this.pnlLocalIp.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
