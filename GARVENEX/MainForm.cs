/*
 * Runs the client's main window. It hosts a tab control with the black-screen terminal page and
 * optional B2B, supplier and buyer pages, and keeps the toolbar, status bar and pages in step with
 * shared state held in InfoCache.Cache. The constructor subscribes a handler to each Cache item's
 * OnChange. Other modules and worker threads call Change() on an item, and the matching handler
 * re-enters on the UI thread through Invoke before it touches any control. MainForm_Load runs
 * startup in a fixed order: database upgrades, cache loading, version parsing, building the tabs,
 * PID login, clipboard monitoring, then background update checks and periodic timers. Closing the
 * window hides it to the tray icon, and the tray menu's exit item ends the process.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Reflection;
using GARVENEX.GARVENEXSetting;
using GARVENEX.GARVENEXSetting.Interface;
using GARVENEX.CommonObject;
using static GARVENEX.CommonObject.InfoCache;
using GARVENEX.CommonObject.Control;
using System.Runtime.InteropServices;
using GARVENEX.GARVENEXEtermControls;
using GARVENEX.CommonFunction;
using GARVENEX.CommandQuery.Controls;
using GARVENEX.Other;
using GARVENEX.CarrierClass;
using GARVENEX.CommonObject.BaseObj;
using System.Diagnostics;
using GARVENEX.AirLineB2B;
using GARVENEX.AirLineB2B.OP;
using GARVENEX.CommonObject.Interface;
using GARVENEX.CommonObject.Enums;
using GARVENEX.AirLineB2B.Controls;
using GARVENEX.MISATOR;
using GARVENEX.MISATOR.Controls;
using GARVENEX.GARVENEXSetting.DB;
using Carrier.DB;
using GARVENEX.SolleLin.Common;
using GARVENEX.OtherPlatform;
using System.Configuration;
using Carrier.Common;
using GARVENEX.SolleLin.Controls;
using Common.Helpers;

namespace GARVENEX
{
    public partial class MainForm : FHBaseForm, IControlReset
    {

        #region WIN

        /// <summary>
        /// 设置窗口文本消息
        /// </summary>
        public const UInt32 WM_SETTEXT = 0x000C;

        /// <summary>
        /// dll引入
        /// </summary>
        /// <param name="LibFilePath"></param>
        /// <param name="nSecret"></param>
        /// <returns></returns>
        [DllImport("Sunday.dll", EntryPoint = "LoadLibFromFile")]
        public static extern Int32 LoadLibFromFile(string LibFilePath, string nSecret);     
 

        /// <summary>
        /// The string overload of SendMessage marshals lParam as a pointer to a text buffer, which
        /// is the form WM_SETTEXT above expects for setting a window's or edit control's text. The
        /// int result is whatever the target window's procedure returns.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(
             IntPtr hWnd,  // handle to destination window 句柄
             uint Msg,    // message 
             int wParam,   // first message parameter, 常设置为0
             string lParam    // second message parameter 要送到的消息
             );

        /// <summary>
        /// FindWindowEx searches the children of hwndParent, starting after hwndChildAfter
        /// (IntPtr.Zero starts at the first child), for a window whose class and caption match the
        /// given strings. It returns IntPtr.Zero when nothing matches.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "FindWindowEx")]
        public static extern IntPtr FindWindowEx(IntPtr hwndParent, //handle to parent window 
       IntPtr hwndChildAfter, //handle to child window 
       string lpszClass, //class name 
       string lpszWindow //window name 
       );


        #endregion

        #region Win10接收箱转换


        #region INTERNAL

        /// <summary>
        /// 将进程的工作集裁减到指定的最大值和最小值之间。
        /// 如果希望使操作系统足以有效地使用共享内存，则应为参数 dwMinimumWorkingSetSize 和 dwMaximumWorkingSetSize 指定值 (SIZE_T)-1。
        /// 这样，如果共享内存过多，操作系统会裁減所有进程的工作集。
        /// 参数:进程操作 最小值 最大值
        /// 返回值:
        /// 如果函数成功，则返回值为非零;如果函数失败，则返回值为零。要获取扩展的错误信息，请调用 GetLastError。
        /// 头文件:winbase.h
        /// 导入库:kernel32.lib
        /// </summary>
        /// <param name="pProcess"></param>
        /// <param name="dwMinimumWorkingSetSize"></param>
        /// <param name="dwMaximumWorkingSetSize"></param>
        /// <returns></returns>
        [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        internal static extern bool SetProcessWorkingSetSize(IntPtr pProcess, int dwMinimumWorkingSetSize, int dwMaximumWorkingSetSize);

        /// <summary>
        /// 检索指定进程的伪句柄。
        /// 伪句柄是表示当前进程的特殊常量。
        /// 返回值:
        /// 调用进程的伪句柄。
        /// 头文件:processthreadsapi.h（包括 Windows.h）
        /// 导入库:kernel32.lib
        /// </summary>
        /// <returns></returns>
        [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        internal static extern IntPtr GetCurrentProcess();


        #endregion

        #endregion

        #region 构造

        /// <summary>
        /// 主窗体
        /// </summary>
        public MainForm()
        {
            // InitializeComponent has to come first: the tooltip and size settings below use
            // designer-created controls such as lbIsLogin and panel1, and every handler being
            // subscribed updates those controls.
            InitializeComponent();
            // Each Cache item raises OnChange when some code calls its Change(), and these
            // subscriptions turn those calls into UI updates. Change() is also called from worker
            // threads, for example by getPlatformNotice, so every handler begins with an
            // InvokeRequired check.
            Cache.PidLoginItem.OnChange += new InfoChangeHandler(PidLoginItem_OnChange);
            // Only the try-login items already in PidTryloginItem at construction time are
            // subscribed. Each reports the outcome of one login attempt, and PidTrylogin_OnChange
            // lets the first success become the active PID login.
            foreach (CadAccountItem tryItem in Cache.PidTryloginItem)
            {
                tryItem.OnChange += new InfoChangeHandler(PidTrylogin_OnChange);
            }
            // needSetAccount asks the user to enter the account again. connKicked and connDroped
            // end the PID session with a message, and EtermMsgItem carries terminal text toward
            // the black screen.
            Cache.needSetAccount.OnChange += new InfoChangeHandler(needSetAccount_OnChange);
            Cache.connKickedItem.OnChange += new InfoChangeHandler(connKicked_OnChange);
            Cache.connDropedItem.OnChange += new InfoChangeHandler(connDroped_OnChange);
            Cache.EtermMsgItem.OnChange += new InfoChangeHandler(EtermMsg_OnChange);
            Cache.connOtherEventItem.OnChange += new InfoChangeHandler(connOtherEvent_OnChange);
            Cache.AllowTicketTip.OnChange += new InfoChangeHandler(allowTicketTip_OnChange);
            Cache.EtermWebRefresh.OnChange += new InfoChangeHandler(EtermWebRefresh_onChange);
            Cache.isRunningCmd.OnChange += new InfoChangeHandler(isRunningCmd_OnChange);
            Cache.ipRedirectItem.OnChange += new InfoChangeHandler(ipRedirectItem_OnChange);
            Cache.closeWaitFormItem.OnChange += new InfoChangeHandler(closeWaitFormItem_OnChange);
            Cache.closeMyWaitFormItem.OnChange += new InfoChangeHandler(closeMyWaitFormItem_OnChange);
            Cache.FreePidOpenedChangeItem.OnChange += new InfoChangeHandler(FreePidOpenedChangeItem_OnChange);
            Cache.runBlackCmd.OnChange += new InfoChangeHandler(runBlackCmd_OnChange);
            Cache.runGetPlatformPolicyCmd.OnChange += new InfoChangeHandler(runGetPlatformPolicyCmd_OnChange);
            Cache.runGetCarrierPolicyCmd.OnChange += new InfoChangeHandler(runGetCarrierPolicyCmd_OnChange);
            Cache.IsUseGARVENEX.OnChange += new InfoChangeHandler(IsUseGARVENEX_OnChange);
            Cache.IsUseSupplier.OnChange += new InfoChangeHandler(IsUseSupplier_OnChange);
            Cache.IsUseBuyer.OnChange += new InfoChangeHandler(IsUseBuyer_OnChange);
            // CurrentTabItem lets any module switch the visible tab by setting Info to a page key
            // and calling Change(); CurrentTabItem_OnChange lists the keys it accepts.
            Cache.CurrentTabItem.OnChange += new InfoChangeHandler(CurrentTabItem_OnChange);
            Cache.GARVENEXMsgItem.OnChange += new InfoChangeHandler(GARVENEXMsg_OnChange);
            Cache.b2cshowTktInfo.OnChange += new InfoChangeHandler(b2cshowTktInfo_OnChange);

            toolTip.SetToolTip(lbIsLogin, "PID登录状态");
            // The window may grow to the primary screen's working area plus 15 pixels each way.
            // For example, a 1920x1040 working area allows up to 1935x1055, and the window cannot
            // be resized below 1000x735.
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            this.MaximumSize = new Size(workingArea.Width + 15, workingArea.Height + 15);
            this.MinimumSize = new Size(1000, 735);
            // Replaces the designer width of 206 pixels with 75, so panel1 shows little more than
            // the keyboard-state picture at its left. The separator at x=129 and lbIsLogin at
            // x=136 fall outside the narrowed panel and are clipped.
            panel1.Size = new Size(75, 18);
            // isAppRunning is a process-wide flag in InfoCache. Adding the form to
            // ResetCacheControls puts this IControlReset implementer into the cache's shared reset
            // list.
            InfoCache.isAppRunning = true;
            InfoCache.ResetCacheControls.Add(this);
        }
        #endregion

        #region 账号登录、登出

        /// <summary>
        /// 账户登出之后控件重置
        /// </summary>
        public void Reset4PidLogout()
        {
        }

        /// <summary>
        /// 当账户为免账户时登出之后的控件重置
        /// </summary>
        public void Reset4FHLogout()
        {
            // Clears pending tips and marks that no command is running and no message is being
            // received. isRunning is written directly rather than through Change(), so
            // isRunningCmd_OnChange does not fire here and the keyboard picture is reset to its
            // free image by hand.
            InfoCache.Cache.tipsMsgItem.tipsInfo.Clear();
            InfoCache.Cache.isRunningCmd.isRunning = false;
            InfoCache.Cache.isReceivingEHMsg = false;
            picKeyboard.Image = Properties.Resources.keyboardfree;

            InfoCache.Cache.isReceivingEHMsg = false;
        }

        /// <summary>
        /// 系统启动登录操作
        /// </summary>
        private void PidLoginItem_OnChange(CommonItem infoItem)
        {
            // Invoke re-runs this same handler on the UI thread and blocks the calling thread
            // until it finishes. The return keeps the worker-thread call from touching controls.
            // Every *_OnChange handler below opens with this pattern.
            if (this.InvokeRequired)
            {
                this.Invoke(new InfoChangeHandler(PidLoginItem_OnChange), infoItem);
                return;
            }
            // Menu and toolbar enablement switches before either branch runs, so the rest of the
            // handler already sees the connect and disconnect items in their new state.
            SetPidLoginChanged();
            // On login, the wait form is closed through closeWaitFormItem and the account settings
            // control saves the account that just logged in. On logout, the original account type
            // falls back to Password and MainFormOP resets controls for the logged-out state.
            if (Cache.PidLoginItem.IsLogin)
            {
                //保存登录记录
                Cache.closeWaitFormItem.Change();

                GARVENEX.GARVENEXSetting.Controls.UC_UserAccount.Instance.SaveCadAccountAfterLogin();//保存账户
            }
            else
            {
                Cache.PidLoginItem.OriginalAccountType = CadAccountTypeEnum.Password;
                MainFormOP.ResetAllControlPidLogout();
            }
            //重置界面状态
            SetControlsStatePidLoginChanged();
        }

        /// <summary>
        /// 设置除黑屏以外的其他标签页控件状态
        /// </summary>
        private void SetControlsStatePidLoginChanged()
        {
            // Fills the status-bar account panel and, on login, brings the black screen forward.
            // The panel width is recomputed from the label text each time because lbUserAddress
            // sizes itself while plAccount keeps a fixed size.
            if (InfoCache.Cache.PidLoginItem.IsLogin)
            {
                // For account A1, server S1 and port 350 the label reads "PID：A1  S1:350", with
                // two spaces between the account and the server.
                lbUserAddress.Text = "PID：" + InfoCache.Cache.PidLoginItem.PidAccount
                                        + "  " + InfoCache.Cache.PidLoginItem.ServerIp
                                        + ":" + InfoCache.Cache.PidLoginItem.Port
                                        + "";

                // The width estimate is 6 pixels per character, 6 more for each ASCII letter or
                // digit, plus 24. The same formula is used at both other places that resize
                // plAccount.
                plAccount.Size = new Size(lbUserAddress.Text.Length * 6 + Regex.Matches(lbUserAddress.Text, @"[a-zA-Z0-9]").Count * 6 + 24, plAccount.Size.Height);
                plAccount.Visible = true;

                // Index 0 is the black-screen page, because LoadTabPageAddControl adds it before
                // any optional page, so a fresh login always lands the user on the terminal.
                if (tabControl.SelectedIndex != 0)
                {
                    tabControl.SelectedIndex = 0;
                }
                // Setting BackColor to White and then back to the saved colour raises two property
                // changes, each of which invalidates the rich text box. It therefore repaints even
                // though its final colour is unchanged. Focus then routes typing to the terminal,
                // and Refresh repaints the whole form at once.
                Color temp = ucScreenBlack.richTextBoxBlackScreen.BackColor;
                ucScreenBlack.richTextBoxBlackScreen.BackColor = Color.White;
                ucScreenBlack.richTextBoxBlackScreen.BackColor = temp;
                ucScreenBlack.richTextBoxBlackScreen.Focus();
                this.Refresh();
            }
            else
            {
                // While logged out the ticket message panel is hidden. It is shown again only by
                // GenerateMessageTips, when the cache grants permission.
                plMessageBox.Visible = false;
                lbUserAddress.Text = @"未登录PID";
                // For the logged-out text "未登录PID" (6 characters, 3 of them ASCII letters) the
                // width is 6*6 + 3*6 + 24 = 78 pixels.
                plAccount.Size = new Size(lbUserAddress.Text.Length * 6 + Regex.Matches(lbUserAddress.Text, @"[a-zA-Z0-9]").Count * 6 + 24, plAccount.Size.Height);
            }
        }

        /// <summary>
        /// 用户登录状态改变
        /// </summary>
        private void PidTrylogin_OnChange(CommonItem infoItem)
        {
            // Handles one login attempt's result. Several CadAccountItem attempts can report here,
            // and the static SuccCount, FailCount and ErrMsg on CadAccountItem gather their
            // outcomes under CadAccountItem.ForLock.
            if (this.InvokeRequired)
            {
                this.Invoke(new InfoChangeHandler(PidTrylogin_OnChange), infoItem);
                return;
            }
            CadAccountItem item = infoItem as CadAccountItem;
            // Once one attempt has succeeded and the PID session is up, results from remaining
            // attempts are dropped. A late success cannot overwrite the active login, and a late
            // failure cannot raise an error box.
            if (CadAccountItem.SuccCount > 0 && Cache.PidLoginItem.IsLogin)
            {
                return;
            }
            if (item.IsLogin)
            {
                // Inside the lock, the winning attempt's account, password, type, server, port,
                // save-password choice and outer machine IP are copied into PidLoginItem.
                // PidLoginItem.Change() then reaches PidLoginItem_OnChange, which updates menus,
                // the status bar and the saved account.
                lock (CadAccountItem.ForLock)
                {
                    CadAccountItem.SuccCount++;
                    Cache.PidLoginItem.PidAccount = item.PidAccount;
                    Cache.PidLoginItem.Pwd = item.Pwd;
                    Cache.PidLoginItem.AccountType = item.AccountType;
                    Cache.PidLoginItem.ServerIp = item.ServerIp;
                    Cache.PidLoginItem.Port = item.Port;
                    Cache.PidLoginItem.isSavePwd = item.isSavePwd;
                    Cache.PidLoginItem.OutMachineIp = item.OutMachineIp;
                    Cache.PidLoginItem.isSuccess = true;
                    Cache.PidLoginItem.IsLogin = true;
                    Cache.PidLoginItem.Change();
                }
                // The wait form shown during login is closed after the lock has been released.
                Cache.closeWaitFormItem.Change();
            }
            else
            {
                // A failure is reported only while no attempt has logged in. FailCount rises, the
                // item's Info goes to ReportErrMsg and the resulting ErrMsg is shown. ResetMark is
                // then called, the wait form is closed and the account settings page opens.
                lock (CadAccountItem.ForLock)
                {
                    if (!Cache.PidLoginItem.IsLogin)
                    {
                        CadAccountItem.FailCount++;
                        CadAccountItem.ReportErrMsg(item.Info);
                        MyMessageBox.Show(CadAccountItem.ErrMsg, "EPT账户登录");
                        CadAccountItem.ResetMark();
                        Cache.closeWaitFormItem.Change();
                        SysSetting.Instance.Show(SysSettingEnum.UserAccount);
                    }
                }
            }
        }

        /// <summary>
        /// 重新设置账户
        /// </summary>
        private void needSetAccount_OnChange(CommonItem infoItem)
        {
            // Blanks the stored PID account, password and server and sets Port to -1, so
            // PidLoginItem no longer holds the previous values. It then closes the wait form and
            // opens the account settings page. A failure to open that page is reported with the
            // full exception text.
            if (this.InvokeRequired)
            {
                this.Invoke(new InfoChangeHandler(needSetAccount_OnChange), infoItem);
                return;
            }
            try
            {
                Cache.PidLoginItem.PidAccount = string.Empty;
                Cache.PidLoginItem.Pwd = string.Empty;
                Cache.PidLoginItem.ServerIp = string.Empty;
                Cache.PidLoginItem.Port = -1;
                Cache.closeWaitFormItem.Change();
                SysSetting.Instance.Show(SysSettingEnum.UserAccount);
            }
            catch (Exception ex)
            {
                MyMessageBox.Show("启动账户设置窗口\r\n" + ex.ToString(), "登录");
            }
        }
        #endregion

        #region B2C出票信息

        /// <summary>
        /// 显示B2C出票信息
        /// </summary>
        private void b2cshowTktInfo_OnChange(CommonItem infoItem)
        {
            // Unpacks the payload in b2cshowTktInfo.par into the ticket-result window, so the
            // sender must fill par before calling Change().
            if (this.InvokeRequired)
            {
                this.Invoke(new InfoChangeHandler(b2cshowTktInfo_OnChange), infoItem);
                return;
            }
            Showb2cTicket(InfoCache.Cache.b2cshowTktInfo.par.carrier,
                InfoCache.Cache.b2cshowTktInfo.par.b2buser,
                InfoCache.Cache.b2cshowTktInfo.par.b2borderno,
                InfoCache.Cache.b2cshowTktInfo.par.payprice,
                InfoCache.Cache.b2cshowTktInfo.par.lcti,
                InfoCache.Cache.b2cshowTktInfo.par.accountno,
                InfoCache.Cache.b2cshowTktInfo.par.PayType,
                InfoCache.Cache.b2cshowTktInfo.par.available_balance,
                InfoCache.Cache.b2cshowTktInfo.par.credit_available_amount,
                InfoCache.Cache.b2cshowTktInfo.par.contract_credit_available_amount);
        }

        /// <summary>
        /// 弹出出票结果窗口
        /// </summary>
        private void Showb2cTicket(string AirCode, string strB2BName, string strOrderNo, string strPay, List<Carrier.Base.CommTktInfo> lTktInfos, string strPay_logon_id, string strPay_type, string strAvailable_balance, string strCredit_available_amount, string strContract_credit_available_amount)
        {
            // Showb2cTicket marshals again on its own, so it behaves the same whichever thread
            // calls it. The lambda captures all ten arguments and replays the call on the UI
            // thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => Showb2cTicket(AirCode, strB2BName, strOrderNo, strPay, lTktInfos, strPay_logon_id, strPay_type, strAvailable_balance, strCredit_available_amount, strContract_credit_available_amount)));
                return;
            }
            // Two carrier codes map to Chinese display names. Any other code, including an empty
            // one, is shown exactly as passed.
            string airName = "";
            switch (AirCode)
            {
                case "CA":
                    airName = "国航";
                    break;
                case "MU":
                    airName = "东航";
                    break;
                default:
                    airName = AirCode;
                    break;
            }
            try
            {
                // The result window gets the payment amount and a title of the form "name
                // B2B-user  订单号：order". It also gets the payer login, the pay type and three
                // balance figures, each as the string it arrived as.
                XFrmTktOut frm = new XFrmTktOut();
                frm.pay = strPay;
                frm.Text = "出票结果";
                frm.title = string.Format("{0}  {1}  订单号：{2}", airName, strB2BName, strOrderNo);
                frm.pay_logon_id = strPay_logon_id;
                frm.pay_type = strPay_type;
                frm.available_balance = strAvailable_balance;
                frm.credit_available_amount = strCredit_available_amount;
                frm.contract_credit_available_amount = strContract_credit_available_amount;
                // Each ticket is copied field by field (id, name, seq, tktno) into a new list, so
                // the window holds objects separate from those in the cache payload. Any other
                // CommTktInfo fields keep their defaults.
                List<Carrier.Base.CommTktInfo> tkts = new List<Carrier.Base.CommTktInfo>();
                foreach (Carrier.Base.CommTktInfo info in lTktInfos)
                {
                    Carrier.Base.CommTktInfo tkt = new Carrier.Base.CommTktInfo();
                    tkt.id = info.id;
                    tkt.name = info.name;
                    tkt.seq = info.seq;
                    tkt.tktno = info.tktno;
                    tkts.Add(tkt);
                }
                frm.tkts = tkts;
                frm.Show();
            }
            catch (Exception)
            {
                // If building or showing the window throws, the same result goes to a plain
                // message box: a header line, then one "name:ticket" line per ticket. For example,
                // tickets P1/T1 and P2/T2 give the lines "P1:T1" and "P2:T2".
                string msg = string.Format("{0} {1} 出票成功：\r\n", airName, strB2BName);
                foreach (Carrier.Base.CommTktInfo info in lTktInfos)
                {
                    msg = msg + info.name + ":" + info.tktno + Environment.NewLine;
                }
                MessageBox.Show(msg, "出票结果", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion

        #region 平台开关
        /// <summary>
        /// 启用公共平台发生改变改变时
        /// </summary>
        private void IsUseSupplier_OnChange(CommonItem item)
        {
            // Adds or removes the supplier tab to match item.isSuccess. The menu check mark is set
            // here too, because the change can come from the menu click or from
            // LoadTabPageAddControl at startup.
            if (this.InvokeRequired)
            {
                this.Invoke(new InfoChangeHandler(IsUseSupplier_OnChange), item);
                return;
            }
            bool findExisted;
            if (item.isSuccess)
            {
                findExisted = false;
                // Pages are found by Name, which ReportTabPage sets to the TabPageCodeEnum member
                // name, so "PageMISATOR" must match TabPageCodeEnum.PageMISATOR. The search means
                // repeated enable calls add the page only once.
                for (int n = 0; n < tabControl.TabPages.Count; ++n)
                {
                    if (tabControl.TabPages[n].Name == "PageMISATOR")
                    {
                        findExisted = true;
                        break;
                    }
                }

                if (!findExisted)
                {
                    string pageTitle = "";
                    pageTitle = "联合出票供应商";


                    #region
                    //加载添加新指令执行项
                    tabPageMISATOR = new TabPage();
                    // A new TabPage is built for each add, while ucMisator is the shared
                    // Supplier.Instance. A removed and re-added page therefore shows the same
                    // module object.
                    ReportTabPage(TabPageCodeEnum.PageMISATOR, tabPageMISATOR, ucMisator, pageTitle, true);
                    #endregion
                }
                tsmiUseSupplier.Checked = true;
            }
            else
            {
                // Only the first page with that name is removed. When no such page exists, nothing
                // changes except the check mark.
                for (int n = 0; n < tabControl.TabPages.Count; ++n)
                {
                    if (tabControl.TabPages[n].Name == "PageMISATOR")
                    {
                        tabControl.TabPages.RemoveAt(n);
                        break;
                    }
                }
                tsmiUseSupplier.Checked = false;
            }

        }

        /// <summary>
        /// Walks every descendant of Ctl depth first and sets the visibility of the supplier login
        /// fields by control name. With xt equal to "MISATOR", labSuplierID is shown only while
        /// SupplierKey is empty, and tbLogin, tbPassword and tbPwd only while it is set, so the two
        /// groups never show together. With any other xt all of them stay hidden.
        /// </summary>
        private void TraverControl(Control Ctl)
        {
            foreach (Control c in Ctl.Controls)
            {
                //Label
                if (c.Name == "labSuplierID")
                {
                    //只有WebService
                    if (InfoCache.Cache.lh800BaseSetting.xt == "MISATOR")
                    {
                        if (string.IsNullOrEmpty(InfoCache.Cache.lh800BaseSetting.SupplierKey))
                        {
                            c.Visible = true;
                        }
                        else
                        {
                            c.Visible = false;
                        }
                    }
                    else
                    {
                        c.Visible = false;
                    }
                }
                // TextBox
                if (c.Name == "tbLogin" || c.Name == "tbPassword" || c.Name == "tbPwd")
                {
                    //只有WebService
                    if (InfoCache.Cache.lh800BaseSetting.xt == "MISATOR")
                    {
                        if (!string.IsNullOrEmpty(InfoCache.Cache.lh800BaseSetting.SupplierKey))
                        {
                            c.Visible = true;
                        }
                        else
                        {
                            c.Visible = false;
                        }
                    }
                    else
                    {
                        c.Visible = false;
                    }
                }

                //没有拥有控件的情况
                if (c.Controls.Count == 0) continue;
                // Controls with children are walked recursively; leaf controls were skipped by the
                // continue above.
                Control _c = c;
                TraverControl(_c);//递归遍历
            }
        }

        /// <summary>
        /// 启动公共平台发生改变
        /// </summary>
        private void IsUseBuyer_OnChange(CommonItem item)
        {
            // Uses the same add-or-remove logic as the supplier switch, for the buyer tab. When
            // the page already exists, the TraverControl visibility rules are applied again to its
            // hosted control's children, so settings changed since the page was built take effect.
            // A freshly built page is not traversed here.
            if (this.InvokeRequired)
            {
                this.Invoke(new InfoChangeHandler(IsUseBuyer_OnChange), item);
                return;
            }
            bool findExisted;
            if (item.isSuccess)
            {
                findExisted = false;
                for (int n = 0; n < tabControl.TabPages.Count; ++n)
                {
                    if (tabControl.TabPages[n].Name == "PageLH800Buy")
                    {
                        findExisted = true;

                        // Controls[0] is the first control hosted on the page, so an existing
                        // buyer page must contain at least one control when this runs.
                        foreach (Control c in tabControl.TabPages[n].Controls[0].Controls)
                        {

                            TraverControl(c);
                        }
                        break;
                    }
                }

                if (!findExisted)
                {
                    //加载添加新指令执行项
                    tabPageLH800Buy = new TabPage();
                    string pageTitle = "";
                    pageTitle = "联合出票发单方";
                    ReportTabPage(TabPageCodeEnum.PageLH800Buy, tabPageLH800Buy, uclh800buy, pageTitle, true);
                }
                tsmiUseBuyer.Checked = true;
            }
            else
            {
                for (int n = 0; n < tabControl.TabPages.Count; ++n)
                {
                    if (tabControl.TabPages[n].Name == "PageLH800Buy")
                    {
                        tabControl.TabPages.RemoveAt(n);
                        break;
                    }
                }
                tsmiUseBuyer.Checked = false;
            }

        }

        /// <summary>
        /// 启用B2B专业版发生改变
        /// </summary>
        private void IsUseGARVENEX_OnChange(CommonItem item)
        {
            // Uses the same add-or-remove logic for the B2B page, which is named "PageB2BOperate"
            // and hosts the shared UC_GARVENEX instance.
            if (this.InvokeRequired)
            {
                this.Invoke(new InfoChangeHandler(IsUseGARVENEX_OnChange), item);
                return;
            }
            bool findExisted;
            if (item.isSuccess)
            {
                findExisted = false;
                for (int n = 0; n < tabControl.TabPages.Count; ++n)
                {
                    if (tabControl.TabPages[n].Name == "PageB2BOperate")
                    {
                        findExisted = true;
                        break;
                    }
                }

                if (!findExisted)
                {
                    tabPageB2B = new TabPage();
                    ReportTabPage(TabPageCodeEnum.PageB2BOperate, tabPageB2B, ucGARVENEX, "B2B专业版", true);
                }
                tsmiUseGarvenex.Checked = true;
            }
            else
            {
                for (int n = 0; n < tabControl.TabPages.Count; ++n)
                {
                    if (tabControl.TabPages[n].Name == "PageB2BOperate")
                    {
                        tabControl.TabPages.RemoveAt(n);
                        break;
                    }
                }
                tsmiUseGarvenex.Checked = false;
            }
        }
        #endregion

        #region 状态栏

        /// <summary>
        /// 更改当前功能标签页
        /// </summary>
        private void CurrentTabItem_OnChange(CommonItem item)
        {
            // Maps the key in item.Info to a page: "BlackPage", "LH800BuyPage", "B2BPage" and
            // "LH800Page" select the black, buyer, B2B and supplier pages. Any other key falls
            // back to the black screen. These keys differ from the page Names used by the platform
            // switches.
            if (this.InvokeRequired)
            {
                this.Invoke(new InfoChangeHandler(CurrentTabItem_OnChange), item);
                return;
            }
            switch (item.Info)
            {
                case "BlackPage":
                    tabControl.SelectedTab = tabPageBlack;
                    break;
                case "LH800BuyPage":
                    tabControl.SelectedTab = tabPageLH800Buy;
                    break;
                case "B2BPage":
                    tabControl.SelectedTab = tabPageB2B;
                    break;
                case "LH800Page":
                    tabControl.SelectedTab = tabPageMISATOR;
                    break;
                default:
                    tabControl.SelectedTab = tabPageBlack;
                    break;
            }
            // Refresh repaints the newly selected page immediately instead of waiting for the next
            // paint cycle.
            tabControl.SelectedTab.Refresh();
        }
        #endregion

        #region 注销

        /// <summary>
        /// 注销
        /// </summary>
        private void connKicked_OnChange(CommonItem item)
        {
            // For a kicked connection, the text in item.Info is shown to the user first, then
            // MainFormOP.PidLogOut ends the PID login.
            if (this.InvokeRequired)
            {
                this.Invoke(new InfoChangeHandler(connKicked_OnChange), item);
                return;
            }


            MyMessageBox.Show(item.Info);
            MainFormOP.PidLogOut();
        }

        /// <summary>
        /// 链接中断
        /// </summary>
        private void connDroped_OnChange(CommonItem item)
        {
            // A dropped connection is handled like a kicked one: the message in item.Info is
            // shown, then the PID login is ended.
            if (this.InvokeRequired)
            {
                this.Invoke(new InfoChangeHandler(connDroped_OnChange), item);
                return;
            }

            MyMessageBox.Show(item.Info);
            MainFormOP.PidLogOut();
        }

        /// <summary>
        /// 收到Eterm信息
        /// </summary>
        private void EtermMsg_OnChange(CommonItem item)
        {
            // Terminal output is not drawn here. It is copied into screenBlackItem and announced
            // with Change(), so whatever listens on that item receives the text.
            if (this.InvokeRequired)
            {
                this.Invoke(new InfoChangeHandler(EtermMsg_OnChange), item);
                return;
            }

            InfoCache.Cache.screenBlackItem.Info = item.Info;
            InfoCache.Cache.screenBlackItem.Change();
        }

        /// <summary>
        /// 提示信息
        /// </summary>
        private void connOtherEvent_OnChange(CommonItem item)
        {
            // Other connection events only need their message shown; the login state is left
            // unchanged.
            if (this.InvokeRequired)
            {
                this.Invoke(new InfoChangeHandler(connOtherEvent_OnChange), item);
                return;
            }

            MyMessageBox.Show(item.Info);
        }
        #endregion

        #region 获取市场运营数据
        /// <summary>
        /// 允许出票消息提示框
        /// </summary>
        private void allowTicketTip_OnChange(CommonItem infoItem)
        {
            // Re-evaluates the ticket message panel whenever the ticketing permission item
            // changes.
            if (this.InvokeRequired)
            {
                this.Invoke(new InfoChangeHandler(allowTicketTip_OnChange), infoItem);
                return;
            }
            GenerateMessageTips();
        }
        #endregion

        #region 发送指令
        /// <summary>
        /// 黑屏显示指令
        /// </summary>
        private void runBlackCmd_OnChange(CommonItem infoItem)
        {
            // Switches to the terminal page and appends item.Info, a line break and the terminal
            // prompt. AppendTextWithoutExecuteCommand adds this text without running it as a
            // command.
            if (this.InvokeRequired)
            {
                this.Invoke(new InfoChangeHandler(runBlackCmd_OnChange), infoItem);
                return;
            }

            tabControl.SelectedTab = tabPageBlack;
            ucScreenBlack.richTextBoxBlackScreen.AppendTextWithoutExecuteCommand(infoItem.Info + "\r\n" + EtermBlackBox.strPrompt);
        }

        /// <summary>
        /// 查询联合出票平台政策
        /// </summary>
        private void runGetPlatformPolicyCmd_OnChange(CommonItem infoItem)
        {
            // Drives the buyer module as if the user had typed a PNR and pressed its query button.
            // The PNR from item.Info goes into tbPNR, and the click handler is called directly
            // with null sender and arguments.
            if (this.InvokeRequired)
            {
                this.Invoke(new InfoChangeHandler(runGetPlatformPolicyCmd_OnChange), infoItem);
                return;
            }

            uclh800buy.tbPNR.Text = infoItem.Info;
            uclh800buy.btnRTPNR_Click(null, null);
        }


       /// <summary>
        /// 查询航空公司政策
        /// </summary>
        private void runGetCarrierPolicyCmd_OnChange(CommonItem infoItem)
        {
            // Does the same for the B2B module: the PNR goes into its tbPNR and its query handler
            // runs.
            if (this.InvokeRequired)
            {
                this.Invoke(new InfoChangeHandler(runGetCarrierPolicyCmd_OnChange), infoItem);
                return;
            }

            ucGARVENEX.tbPNR.Text = infoItem.Info;
            ucGARVENEX.btnRTPNR_Click(null, null);
        }



        /// <summary>
        /// 是否指令运行发生改变
        /// </summary>
        private void isRunningCmd_OnChange(CommonItem commonItem)
        {
            // Mirrors command execution in the status bar: the keyboard picture shows the locked
            // image while a command runs and the free image otherwise. A wait form opens only when
            // runCommandItem asks for one. It is attached to ParentControl if given, otherwise to
            // the form named ParentFormName, otherwise to "MainForm".
            if (this.InvokeRequired)
            {
                this.Invoke(new InfoChangeHandler(isRunningCmd_OnChange), commonItem);
                return;
            }

            IsRunningCmd isRunningItem = commonItem as IsRunningCmd;
            if (isRunningItem.isRunning)
            {
                picKeyboard.Image = Properties.Resources.keyboardlock;
                //需要展示等待窗口
                try
                {
                    if (isRunningItem.runCommandItem.ShouldShowWaitControl)
                    {
                        if (isRunningItem.runCommandItem.ParentControl != null)
                        {
                            ProgressForm.OpenWaitFormOperate(isRunningItem.runCommandItem.ParentControl, isRunningItem.runCommandItem.FormText);
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(isRunningItem.runCommandItem.ParentFormName))
                            {
                                ProgressForm.OpenWaitFormOperate(isRunningItem.runCommandItem.ParentFormName, isRunningItem.runCommandItem.FormText);
                            }
                            else
                            {
                                ProgressForm.OpenWaitFormOperate("MainForm", isRunningItem.runCommandItem.FormText);
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            else
            {
                picKeyboard.Image = Properties.Resources.keyboardfree;
                //需要关闭等待窗口
                try
                {
                    // When the command ends, the wait form is closed through closeWaitFormItem
                    // only if one was requested. Errors in either branch are swallowed, so the
                    // keyboard picture update always stands.
                    if (isRunningItem.runCommandItem.ShouldShowWaitControl)
                    {
                        Cache.closeWaitFormItem.Change();
                    }
                }
                catch
                {

                }
            }
        }
        #endregion

        #region 返回的信息
        /// <summary>
        /// IP重定向
        /// </summary>
        private void ipRedirectItem_OnChange(CommonItem infoItem)
        {
            // Accepts only text made of ASCII letters or digits, one colon, then a digit from 1 to
            // 9 followed by at least one more digit. "AB12:350" matches, while "AB12:5" (one
            // digit) and "AB12:10.1" (a dot) do not. Text that does not match is ignored.
            if (this.InvokeRequired)
            {
                this.Invoke(new InfoChangeHandler(ipRedirectItem_OnChange), infoItem);
                return;
            }
            try
            {
                //开始重定向IP
                if (Regex.IsMatch(InfoCache.Cache.ipRedirectItem.Info, @"^[a-zA-Z0-9]+[:]{1}[1-9]{1}[0-9]+$"))
                {
                    // For "AB12:350" Username becomes "AB12" and ServerIp becomes "350". The split
                    // is at the first colon, which the pattern guarantees is the only one.
                    string Username = InfoCache.Cache.ipRedirectItem.Info.Substring(0, InfoCache.Cache.ipRedirectItem.Info.IndexOf(":"));
                    string ServerIp = InfoCache.Cache.ipRedirectItem.Info.Substring(InfoCache.Cache.ipRedirectItem.Info.IndexOf(":") + 1);

                    Users u = new Users();
                    u.UserName = Username;
                    // The stored user is changed only when the first returned record has exactly
                    // this UserName. RecordModify is set before UpdateUser is called.
                    List<Users> userList = u.GetUsersByCondition(u);
                    if (userList.Count > 0)
                    {
                        if(Username == userList[0].UserName)
                        { 
                            u = userList[0];
                            u.RecordModify = true;
                            u.Ip = ServerIp;
                            u.UpdateUser(u);
                        }
                    }
                    // The value is added to ServerList whether or not a user record was found. Any
                    // exception in the whole handler is swallowed.
                    ServerList.AddServer(ServerIp);
                }
            }
            catch
            { }
        }


        /// <summary>
        /// 关闭显示表单排队
        /// </summary>
        private void closeWaitFormItem_OnChange(CommonItem item)
        {
            // After marshalling, BeginInvoke queues the close instead of running it now. The wait
            // form therefore closes only after the current UI message, including the code that
            // raised the change, has finished.
            if (this.InvokeRequired)
            {
                this.Invoke(new InfoChangeHandler(closeWaitFormItem_OnChange), item);
                return;
            }
            try
            {
                this.BeginInvoke(new MethodInvoker(CloseWaitForm));
            }
            catch
            { }
        }

        /// <summary>
        /// Any error thrown by ProgressForm.CloseWaitForm is ignored.
        /// </summary>
        private void CloseWaitForm()
        {
            try
            {
                ProgressForm.CloseWaitForm();
            }
            catch
            { }
        }


        /// <summary>
        /// 关闭显示表单排队
        /// </summary>
        private void closeMyWaitFormItem_OnChange(CommonItem item)
        {
            // Queues the same delayed close for the wait form handled by MyProgressForm, a
            // different class from ProgressForm.
            if (this.InvokeRequired)
            {
                this.Invoke(new InfoChangeHandler(closeMyWaitFormItem_OnChange), item);
                return;
            }
            try
            {
                this.BeginInvoke(new MethodInvoker(CloseMyWaitForm));
            }
            catch
            { }
        }

        private void CloseMyWaitForm()
        {
            try
            {
                MyProgressForm.CloseWaitForm();
            }
            catch
            { }
        }



        /// <summary>
        /// Eterm页面刷新
        /// </summary>
        private void EtermWebRefresh_onChange(CommonItem item)
        {
            // Passes goHome true, so a page that lacks the refresh marker is replaced by a fresh
            // fetch.
            LoadEtermWeb(true);
        }

        /// <summary>
        /// Refreshing the Eterm page needs an active PID login. Without one, the user is told so
        /// and the account settings page opens instead.
        /// </summary>
        private void LoadEtermWeb(bool goHome)
        {
            if (!InfoCache.Cache.PidLoginItem.IsLogin)
            {
                MyMessageBox.Show("请先PID登录完毕再刷新页面");
                SysSetting.Instance.Show(SysSettingEnum.UserAccount);
                return;
            }
            LoadEtermWebDoc(ucEtermWeb, goHome);
        }

        /// <summary>
        /// 加载Eterm web控件信息
        /// </summary>
        private void LoadEtermWebDoc(UC_WebControl browser, bool goHome)
        {
            // The fetch is skipped when the browser already has a document that either contains
            // "REFRESHPAGE" or is kept because goHome is false. With goHome true, an empty
            // document or one without the marker is reloaded. With goHome false, only an empty
            // document is.
            string doc = browser.GetDocument();
            if (!string.IsNullOrEmpty(doc) && (doc.Contains("REFRESHPAGE") || !goHome))
            {
                //已经有数据了，此时表示自动刷新
                return;
            }
            // The HTML is fetched on a new thread so the window stays responsive. InitEtermWeb
            // receives the browser as its object argument and writes back through
            // SetEtermWebDocument.
            Thread t1 = new Thread(new ParameterizedThreadStart(InitEtermWeb));
            t1.Start(browser);
        }

        /// <summary>
        /// 设置出票提示信息框
        /// </summary>
        private void GenerateMessageTips()
        {
            // Both branches reduce to one rule: the panel is visible exactly when
            // AllowTicketTip.hasPermission is true.
            if (InfoCache.Cache.AllowTicketTip.hasPermission)
            {
                plMessageBox.Visible = InfoCache.Cache.AllowTicketTip.hasPermission;
            }
            else
            {
                plMessageBox.Visible = false;
            }
        }

        /// <summary>
        /// Pid账号发生改变
        /// </summary>
        private void FreePidOpenedChangeItem_OnChange(CommonItem commonItem)
        {
            // Rewrites the account text for three states. Logged in shows "PID：account
            // server:port", logged out with IsUseFreePid shows "免账户", and otherwise "未登录PID" is
            // shown. Unlike SetControlsStatePidLoginChanged, this makes the panel visible in every
            // case. Errors are ignored.
            if (this.InvokeRequired)
            {
                this.Invoke(new InfoChangeHandler(FreePidOpenedChangeItem_OnChange), commonItem);
                return;
            }
            try
            {
                if (InfoCache.Cache.PidLoginItem.IsLogin)
                {
                    lbUserAddress.Text = "PID：" + InfoCache.Cache.PidLoginItem.PidAccount
                                        + "  " + InfoCache.Cache.PidLoginItem.ServerIp
                                        + ":" + InfoCache.Cache.PidLoginItem.Port
                                        + "";
                }
                else
                {
                    if (InfoCache.Cache.IsUseFreePid)
                    {
                        lbUserAddress.Text = "免账户";
                    }
                    else
                    {
                        lbUserAddress.Text = "未登录PID";
                    }
                }

                plAccount.Visible = true;
                plAccount.Size = new Size(lbUserAddress.Text.Length * 6 + Regex.Matches(lbUserAddress.Text, @"[a-zA-Z0-9]").Count * 6 + 24, plAccount.Size.Height);
            }

            catch { }
        }
        #endregion

        #region 初始化
        /// <summary>
        /// 加载控件
        /// </summary>
        private void LoadTabControl()
        {
            // The order matters. The tab control is created or emptied and placed in
            // panelTabControl, then the module instances are obtained. Only then are the pages
            // built, because ReportTabPage hosts those instances.
            GenerageTabControl();
            panelTabControl.Controls.Add(tabControl);
            GenerateAllModuleInstance();
            LoadTabPageAddControl();
        }

        /// <summary>
        /// 设置标签页控件控件
        /// </summary>
        private void LoadTabPageAddControl()
        {
           // The black-screen page is added first so it gets index 0, which
           // SetControlsStatePidLoginChanged relies on when it selects index 0.
           tabPageBlack = new TabPage();

            ReportTabPage(TabPageCodeEnum.PageBlack, tabPageBlack, ucScreenBlack, "黑屏操作区", true);//默认标签页
            #region 设置平台启动状态改变时
            // Raising the three platform switches runs their handlers with the isSuccess values
            // already in the cache. The optional pages therefore appear at startup without a menu
            // click.
            Cache.IsUseGARVENEX.Change();
            Cache.IsUseSupplier.Change();
            Cache.IsUseBuyer.Change();
            #endregion
        }

        /// <summary>
        /// 报告标签页
        /// </summary>
        private void ReportTabPage(TabPageCodeEnum pageCode, TabPage page, Control ucControl, string pageTitle, bool add2Parent)
        {
            // Name is set from the enum member so the platform handlers can later find and remove
            // the page by that string. With add2Parent false the page is only labelled and filled,
            // not added to the tab control. A null ucControl leaves the page empty.
            page.Text = pageTitle;
            page.Name = pageCode.ToString();
            if (add2Parent)
            {
                tabControl.Controls.Add(page);
            }
            if (ucControl != null)
            {
                MainFormOP.GenerateCommonTabPage(page, ucControl, true);
            }
        }

        /// <summary>
        /// 创建各种功能模块的实例
        /// </summary>
        private void GenerateAllModuleInstance()
        {
            // Three modules come from their Instance properties, so rebuilding the tabs reuses the
            // same objects. Only the Eterm web control is created anew, bound to the
            // EtermWebRefresh item and a fixed string.
            ucScreenBlack = ScreenBlack.Instance;
            ucGARVENEX = UC_GARVENEX.Instance;
            ucMisator = Supplier.Instance;
            uclh800buy = Buyer.Instance;
            ucEtermWeb = new UC_WebControl(InfoCache.Cache.EtermWebRefresh, "Eterm独立窗口首页面");
        }

        /// <summary>
        /// 创建标签页控件
        /// </summary>
        private void GenerageTabControl()
        {
            // The tab control is created and wired to tabControl_SelectedIndexChanged only once;
            // later calls only clear its pages. Removal runs from the last index down, so each
            // RemoveAt leaves the remaining indices valid.
            if (tabControl == null)
            {
                tabControl = new UC_TabControl();
                tabControl.Name = "tabControl";
                tabControl.Visible = true;
                tabControl.SizeMode = TabSizeMode.Normal;
                tabControl.Dock = DockStyle.Fill;
                tabControl.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);
            }
            for (int n = tabControl.Controls.Count - 1; n >= 0; --n)
            {
                tabControl.Controls.RemoveAt(n);
            }
        }

        /// <summary>
        /// 标签页选中项发生改变
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The local variable hides the field of the same name and holds the sender.
            // BlackScreenSelect is cleared on every switch and set again only when the black
            // screen ends up selected.
            TabControl tabControl = (TabControl)sender;
            InfoCache.BlackScreenSelect = false;
            // The page's first control loads its data each time its page is selected, provided it
            // implements IControlLoadData. Any exception from that load is ignored.
            if (tabControl.SelectedTab.Controls != null
                && tabControl.SelectedTab.Controls.Count > 0
                && tabControl.SelectedTab.Controls[0] != null)
            {
                Control c = tabControl.SelectedTab.Controls[0];
                if (c is IControlLoadData)
                {
                    try
                    {
                        (c as IControlLoadData).LoadDataWhenControlLoaded();
                    }
                    catch (Exception)
                    { }
                }
            }

            // Returning to the terminal gives the rich text box focus and calls ReInitPosition on
            // it before the flag is set.
            if (tabControl.SelectedTab == tabPageBlack)
            {
                ucScreenBlack.richTextBoxBlackScreen.Focus();
                ucScreenBlack.richTextBoxBlackScreen.ReInitPosition();
                InfoCache.BlackScreenSelect = true;
            }
            // Searches only the top-level form's direct children (searchAllChildren is false) for
            // controls named "tabPageB2B", and disposes the first child of each match.
            Control.ControlCollection cc = this.TopLevelControl.Controls;
            Control[] c1 = cc.Find("tabPageB2B", false);
            if (c1 != null && c1.Length > 0)
            {
                for (int i = 0; i < c1.Length; i++)
                {
                    if (c1[i].Controls.Count > 0)
                    {
                        c1[i].Controls[0].Dispose();
                    }
                }

            }
        }
        #endregion

        #region 设置账户相关

        /// <summary>
        /// 托盘菜单退出
        /// </summary>
        private void menuExit_Click(object sender, EventArgs e)
        {
            // DefaultDesktopOnly shows the confirmation on the active desktop. On Yes, the tray
            // icon is hidden first. Environment.Exit then ends the process without raising
            // FormClosing, so MainForm_FormClosing does not turn this exit into a hide.
            if (System.Windows.Forms.MessageBox.Show("确定退出系统么？", "退出系统", MessageBoxButtons.YesNo,
        MessageBoxIcon.Asterisk,
        MessageBoxDefaultButton.Button1,
        MessageBoxOptions.DefaultDesktopOnly) == DialogResult.Yes)
            {
                notifyIcon1.Visible = false;
                Environment.Exit(Environment.ExitCode);
            }
        }


        #endregion

        #region 设置相关

        /// <summary>
        /// 显示订单管理界面
        /// </summary>

        private void menuOrderMan_Click(object sender, EventArgs e)
        {
            // FrmCarrierOrder is one shared instance, and BringToFront lifts it above other
            // windows when it is already open.
            FrmCarrierOrder.Instance.Show();
            FrmCarrierOrder.Instance.BringToFront();
        }

        /// <summary>
        /// 显示设置界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuSetting_Click(object sender, EventArgs e)
        {
            try
            {
                // Errors while opening the settings window are ignored.
                SysSetting.Instance.Show(SysSettingEnum.UserAccount);
            }
            catch { }
        }
        #endregion

        #region Web 
        /// <summary>
        /// CA电商管理平台
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CA_Web_Click(object sender, EventArgs e)
        {
            // Each handler in this region passes a fixed web address to Process.Start, which uses
            // shell execution by default and so hands the address to the system's default browser.
            // Nothing is checked before launch, and a launch failure is not caught in these
            // handlers.
            string Link = "";
            Link = @"http://W2DTicketing.csair.com/salesRebate2/checkLogin.do";
            System.Diagnostics.Process.Start(Link);
        }

        /// <summary>
        /// MU电商管理平台
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MU_Web_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://122.225.239.14:8080/newsalesrebate/login");
        }

        /// <summary>
        /// NS3电商管理平台
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void N3U_Web_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.xinhailv.com/openWebPath/offlineLoginRedirect?pageUrl=ns3/app/zh-CN/home.html");
        }

        /// <summary>
        /// NSC电商管理平台
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NSC_Web_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://10.94.64.149/ticket/admin.loginPage.do?code=");
        }

        /// <summary>
        /// 吉祥航空HO账号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 吉祥航空HOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://airline.juneyaoair.com/weixin/js/login? &userName=<user-name>&password=<password>");
        }

        /// <summary>
        /// 南方航空运价系统
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CZ_Web_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://tfc.csair.com/pms99/login.jsp");
        }

        /// <summary>
        /// 南龙航空接单平台
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NMF_WEB_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://203.0.113.10:82/web/User/login.aspx");
        }

        #endregion

        #region 右键菜单
        /// <summary>
        /// 显示窗体
        /// </summary>
        private void ShowMain()
        {
            // Show makes a hidden form visible, then the window state toggles: a minimized window
            // is restored to Normal, and any other state is minimized. A tray click on an open
            // window therefore minimizes it. ShowInTaskbar and Activate restore the taskbar button
            // and focus.
            this.Show();
            if (this.WindowState == FormWindowState.Minimized)//窗体最小化
            {
                this.WindowState = FormWindowState.Normal;//窗体正常显示
            }
            else
            {
                this.WindowState = FormWindowState.Minimized;//窗体最小化显示
            }
            this.ShowInTaskbar = true;
            this.Activate();
        }
        /// <summary>
        /// 托盘菜单双击
        /// </summary>
        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ShowMain();
        }

        /// <summary>
        /// 托盘菜单单击
        /// </summary>
        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
        {
            // Only the left button toggles the window; the right button opens contextMenuStrip1,
            // which InitializeComponent attached to the tray icon.
            if (e.Button == MouseButtons.Left)
            {
                ShowMain();
            }
        }

        /// <summary>
        /// 窗体关闭前置事件
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close started by the user, such as the title-bar button or Alt+F4, is cancelled
            // and turned into minimize-and-hide, with the tray icon kept visible. Closes for other
            // reasons, such as a Windows shutdown, go ahead.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.WindowState = FormWindowState.Minimized;//窗体最小化
                notifyIcon1.Visible = true;

                this.Hide();
                return;
            }
        }

        /// <summary>
        /// 输入PNR菜单
        /// </summary>
        /// <param name="e"></param>
        private void menuInputPNR_Click(object sender, EventArgs e)
        {
            // XFrmPNR is a shared instance placed at the coordinates held in Cache.x and Cache.y;
            // the Manual start position makes it keep that Location.
            XFrmPNR.Instance.Location = new Point(InfoCache.Cache.x, InfoCache.Cache.y);
            XFrmPNR.Instance.StartPosition = FormStartPosition.Manual;
            XFrmPNR.Instance.Show();
        }
        #endregion

        #region 监听剪贴板
        /// <summary>
        /// 自动监控客户端PNR
        /// </summary>
        private void InitializeMonitor()
        {
            // This must run before the clipboard menu item, StartMonitor or StopMonitor are used,
            // because all three dereference clipBoardMonitor. MainForm_Load calls it after login
            // has been started.
            clipBoardMonitor = new ClipBoardMonitor();
            clipBoardMonitor.OnClipboardStatusChange += ClipBoardMonitor_OnClipboardStatusChange;
        }

        /// <summary>
        /// 启动剪贴板监控
        /// </summary>
        public void StartMonitor()
        {
            // UserClipBoard is the monitor's on/off switch, and the menu check mark is kept equal
            // to it here and in StopMonitor.
            clipBoardMonitor.UserClipBoard = true;
            menuClip.Checked = true;
        }

        /// <summary>
        /// 终止剪贴板监控
        /// </summary>
        public void StopMonitor()
        {
            clipBoardMonitor.UserClipBoard = false;
            menuClip.Checked = false;
        }

        /// <summary>
        /// 窗体内响应剪贴板改变事件
        /// </summary>
        private void ClipBoardMonitor_OnClipboardStatusChange(object sender, ClipBoardMonitor.ClipboardEventArgs ce)
        {
            // Strips spaces, hyphens, slashes and parentheses from copied text and treats exactly
            // six remaining characters as a PNR. "AB-C 12/3" becomes "ABC123" and opens XFrmPNR
            // with that code, while "ABC 1234" becomes seven characters and is ignored. Any six
            // characters qualify, letters or not.
            if (ce == null) return;
            ClipBoardMonitor.ClipItem clipText = ce.dataObject;
            if (clipText == null) return;
            string cb = clipText.Content.Replace(" ", "").Replace("-", "").Replace("/", "").Replace("(", "").Replace(")", "");

            if (cb.Length == 6)
            {
                // The PNR window is placed as in menuInputPNR, filled with the code, activated and
                // made topmost, so it appears over the application the text was copied from.
                XFrmPNR.Instance.Location = new Point(InfoCache.Cache.x, InfoCache.Cache.y);
                XFrmPNR.Instance.StartPosition = FormStartPosition.Manual;
                XFrmPNR.Instance.Show();
                XFrmPNR.Instance.SetPNR(cb);
                XFrmPNR.Instance.Activate();
                XFrmPNR.Instance.TopMost = true;
                XFrmPNR.Instance.BringToFront();
            }
        }

        /// <summary>
        /// Toggles according to the monitor's own flag rather than the check mark; StartMonitor and
        /// StopMonitor keep the two equal.
        /// </summary>
        private void menuClip_Click(object sender, EventArgs e)
        {
            if (clipBoardMonitor.UserClipBoard == true)
            {
                StopMonitor();
            }
            else
            {
                StartMonitor();
            }
        }
        #endregion

        /// <summary>
        /// Opens the shared settings window on the LH800 base page; the toolbar button
        /// tsbLh800BaseSetting opens the same page.
        /// </summary>
        private void 身份认证ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SysSetting.Instance.Show(SysSettingEnum.LH800BaseSetting);
        }

        private void 自动出票设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SysSetting.Instance.Show(SysSettingEnum.LH800AutktSetting);
        }

        private void 监控航空公司设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SysSetting.Instance.Show(SysSettingEnum.LH800MonitorSetting);
        }

        private void LinkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmLinkUs.Instance.Show();
        }

        private void tsbCarrierUserSetting_Click(object sender, EventArgs e)
        {
            SysSetting.Instance.Show(SysSettingEnum.CarrierUsers);
        }

        private void tsbPayAccountSetting_Click(object sender, EventArgs e)
        {
            SysSetting.Instance.Show(SysSettingEnum.CreditContract);
        }

        private void tsbLh800BaseSetting_Click(object sender, EventArgs e)
        {
            SysSetting.Instance.Show(SysSettingEnum.LH800BaseSetting);
        }

        private void tsmiUseGarvenex_Click(object sender, EventArgs e)
        {
            // The chained assignment flips the menu check and captures the new value in one step.
            // Change() then runs IsUseGARVENEX_OnChange, which adds or removes the B2B page and
            // sets the check mark again to the same value.
            bool _result = tsmiUseGarvenex.Checked = !tsmiUseGarvenex.Checked;
            InfoCache.Cache.IsUseGARVENEX.isSuccess = _result;
            InfoCache.Cache.IsUseGARVENEX.Change();
        }

        private void tsmiUseSupplier_Click(object sender, EventArgs e)
        {
            try
            {
                // Without a SupplierKey the switch cannot be toggled in either direction; the
                // message is shown and the check mark stays as it was.
                if (string.IsNullOrEmpty(InfoCache.Cache.lh800BaseSetting.SupplierKey))
                {
                    MyMessageBox.Show("必须先设置完正确的身份认证设置，才能打开功能");
                    return;
                }
                bool _result = tsmiUseSupplier.Checked = !tsmiUseSupplier.Checked;
                InfoCache.Cache.IsUseSupplier.isSuccess = _result;
                InfoCache.Cache.IsUseSupplier.Change();
            }
            catch (Exception ex)
            {
                MyMessageBox.Show("启动系统出错：" + ex.Message);
            }
        }

        private void tsmiUseBuyer_Click(object sender, EventArgs e)
        {
            try
            {
                // The buyer switch needs a BuyerKey in the same way. Any exception during the
                // toggle is reported with its message.
                if (string.IsNullOrEmpty(InfoCache.Cache.lh800BaseSetting.BuyerKey))
                {
                    MyMessageBox.Show("必须先设置完正确的身份认证设置，才能打开功能");
                    return;
                }
                bool _result = tsmiUseBuyer.Checked = !tsmiUseBuyer.Checked;
                InfoCache.Cache.IsUseBuyer.isSuccess = _result;
                InfoCache.Cache.IsUseBuyer.Change();
            }
            catch (Exception ex)
            {
                MyMessageBox.Show("启动系统出错：" + ex.Message);
            }
        }

        /// <summary>
        /// 检查升级
        /// </summary>
        private void tsmiCheckUpdate_Click(object sender, EventArgs e)
        {
            // Shows the shared update window on demand; the automatic check at startup runs
            // separately in checkForUpdate.
            FrmUpdate.Instance.Show();
        }

        #region 启动就执行的事项

        /// <summary>
        /// 设置参数信息
        /// </summary>
        private void unpackCommandline()
        {
            // Takes the first argument that starts with "--" after trimming, plus every argument
            // after it, joined with no separator. Arguments "--version:" and "2.5" join to
            // "--version:2.5". The first two characters are dropped, "version" before the colon
            // selects the branch, and "2.5" after it is saved and announced. Missing parts throw,
            // and the error is silently ignored.
            bool bgithuborder = false;
            string argv = "";
            string[] args = Environment.GetCommandLineArgs(); // 命令行字符串数组  
            foreach (string arg in args)
            {
                if (bgithuborder == false)
                {
                    bgithuborder = arg.Trim().StartsWith("--");
                }
                if (bgithuborder)
                {
                    argv += arg;
                }
            }
            if (bgithuborder)
            {
                try
                {
                    string str = argv.Remove(0, 2);
                    if (str.Split(':')[0] == "version")
                    {
                        //重新执行
                        LocalSystem.saveVersion(argv.Remove(0, 2).Split(':')[1]);
                        MyMessageBox.Show("更新成功，欢迎使用新版EPT客户端，最新版编号为：" + argv.Remove(0, 2).Split(':')[1]);
                    }
                }
                catch
                { }
            }
            // The version, title and update time come from GarvenexOP.getVersion, not from the
            // command line. They fill the static fields, InfoCache, the window caption and the
            // version label. checkForUpdate compares against InfoCache.GARVENEXVersion, so this
            // must run before that thread starts.
            GARVENEX.CommonObject.Attribute.ClientVersion ver = GarvenexOP.getVersion();
            InfoCache.GARVENEXVersion = version = ver.Version;
            description = ver.Description;
            InfoCache.GARVENEXUpdateTime = updateTime = ver.UpdateTime;
            this.Text = description;
            lbVersion.Text = "版本 " + version;
        }

        /// <summary>
        /// 更新数据库
        /// </summary>
        private void UpdateSql()
        {
            // Update.sql in the startup folder is applied once: its statements run, then the file
            // is deleted. A file with no statements is deleted without running anything. If
            // parsing or execution throws, the catch skips the delete, so the same file is tried
            // again at the next start.
            try
            {
                string path = Application.StartupPath + @"\Update.sql";
                if (File.Exists(path))
                {
                    List<string> listSql = GetTsqlsFormSqlFile(path);
                    if (listSql.Count > 0)
                    {
                        LocalSystem.UpdateFromSql(listSql);
                    }

                    File.Delete(path);
                }
            }
            catch { }
        }

        /// <summary>
        /// 取得sql文件中的tsql语句(, 不支持Go的语法)
        /// </summary>
        /// <param name="varFileName">sql文件路径</param>
        private List<string> GetTsqlsFormSqlFile(string varFileName)
        {
            // Reads the file as GB2312 and splits it into batches at lines that are exactly "GO"
            // in any letter case. Blank lines and lines starting with "--" are dropped, and other
            // lines are kept with CRLF. Lines "CREATE …", "GO", "-- note", "INSERT …" give two
            // batches, the second added after the loop because no GO follows it. Two GO lines in a
            // row give an empty batch.
            System.IO.StreamReader sr = new System.IO.StreamReader(varFileName, System.Text.Encoding.GetEncoding("GB2312"));
            List<string> result = new List<string>();
            string tempSql = "";
            string row = "";
            while (sr.Peek() > -1)
            {
                row = sr.ReadLine();
                if (row == "")
                {
                    continue;
                }
                if (row.StartsWith("--"))
                {
                    continue;
                }
                else if (row.ToUpper() != "GO")
                {
                    tempSql += row;
                    tempSql += "\r\n";
                }
                else
                {
                    result.Add(tempSql);
                    tempSql = "";
                }
            }
            sr.Close();
            if (tempSql != "")
                result.Add(tempSql);//最后一段没有GO
            return result;
        }

        /// <summary>
        /// 检查更新
        /// </summary>
        private void checkForUpdate()
        {
            // Runs on its own thread started by MainForm_Load. If OperationJuhe.dll exists with a
            // major version below 2, a replacement is first downloaded over it. Its URL is
            // autoUpdateUrl plus "\OperationJuhe.dll", with any "\UpdateArchive" segment replaced
            // by "--".
            try
            {

                string baseurl = ConfigurationManager.AppSettings["autoUpdateUrl"];

                //比对当前主DLL 是否已经存在，如果存在且版本过低，就下载新版本的主DLL
                string filePath = Application.StartupPath + @"\OperationJuhe.dll";
                string newfileUrl = (baseurl + @"\OperationJuhe.dll").Replace(@"\UpdateArchive", "--");
                if (File.Exists(filePath))
                {
                    AssemblyName asscheck = AssemblyName.GetAssemblyName(filePath);
                    int v = asscheck.Version.Major;
                    if (v < 2)
                    {
                        HttpWebClient hc = new HttpWebClient();
                        hc.DownloadFile(newfileUrl, filePath);
                    }
                }
                // A null result ends the check. Otherwise item 1 is read as the offered version
                // and items 3 and 4 go to the installer, so the list needs at least five entries.
                List<string> resultItems = update.getUpdateInfo(
                     baseurl,											// 升级URL地址
                     "/index.html",													// 升级描述文件名
                     Application.StartupPath + @"\UpdateArchive",	// 升级文件保存的本地存储位置 getLocalPath()
                     1);				// 是否提示 当提示时，不用变量1的指示
                if (resultItems == null)
                {
                    return;
                }
                // Versions compare as decimals parsed in the current culture, so "2.6" beats "2.5"
                // but "2.10", read as 2.1, counts as lower than "2.9".
                bool res = Decimal.Parse(resultItems[1]) > Decimal.Parse(InfoCache.GARVENEXVersion);
                if (res)
                {
                    //安装路径
                    string tempFileCompare = @"garvenex-updata";
                    // The archive path is the startup folder, "\UpdateArchive" and
                    // "garvenex-updata.zip" joined with no separator between the last two.
                    string allPath = Application.StartupPath + @"\UpdateArchive" + tempFileCompare + @".zip";
                    //开始升级
                    update.installUpdateRestart(resultItems[3], resultItems[4], "cmd /c start " + Application.StartupPath + @"\UpdateArchive",
                       tempFileCompare, allPath,
                        "version", filePath, resultItems[1]);
                    // The close is marshalled with Invoke because this method runs on a worker
                    // thread.
                    this.Invoke(new MethodInvoker(this.Close));
                }
            }
            catch { }
        }

        /// <summary>
        /// 加载登录设置
        /// </summary>
        private void LoadJumpWindow()
        {
            // Hides the shared PNR window without disposing it, so a later Show reuses the same
            // instance.
            XFrmPNR.Instance.Hide();
        }

        /// <summary>
        /// 检测必要的系统item
        /// </summary>
        private void checkLocalSystem()
        {
        }

        #endregion

        #region 连接和断开菜单

        /// <summary>
        /// 设置登录登出菜单的状态
        /// </summary>
        private void SetPidLoginChanged()
        {
            // Keeps the four login controls in step. While logged in, only the disconnect item and
            // button are enabled and the black screen uses the configured background colour. While
            // logged out, only the connect ones are enabled and the background is gray.
            if (GARVENEX.CommonObject.InfoCache.Cache.PidLoginItem.IsLogin)
            {
                连接ToolStripMenuItem.Enabled = false;
                断开ToolStripMenuItem.Enabled = true;
                tsbConnect.Enabled = false;
                tsbDisConnect.Enabled = true;
                ucScreenBlack.richTextBoxBlackScreen.BackColorEx = InfoCache.Cache.fontColorItem.BgColor;
            }
            else
            {
                连接ToolStripMenuItem.Enabled = true;
                断开ToolStripMenuItem.Enabled = false;
                tsbConnect.Enabled = true;
                tsbDisConnect.Enabled = false;
                ucScreenBlack.richTextBoxBlackScreen.BackColorEx = Color.Gray;
            }
        }

        /// <summary>
        /// 主菜单连接事件用户登录
        /// </summary>
        private void 连接ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The File menu logs in directly through MainFormOP.PidLogIn, whereas the toolbar's
            // connect button opens the account settings page.
            MainFormOP.PidLogIn();
        }

        /// <summary>
        /// 主菜单断开事件
        /// </summary>
        private void 断开ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // All four disconnect paths shown (menu, toolbar, kicked and dropped connection) end
            // in MainFormOP.PidLogOut.
            MainFormOP.PidLogOut();
        }

        /// <summary>
        /// 系统设置
        /// </summary>
        private void 系统ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SysSetting.Instance.Show(SysSettingEnum.UserAccount);
        }

        /// <summary>
        /// Eterm连接设置
        /// </summary>
        private void eterm配置设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This menu item and the toolbar system-settings button both open the UserAccount page
            // of the settings window.
            SysSetting.Instance.Show(SysSettingEnum.UserAccount);
        }

        /// <summary>
        /// Eterm字体设置
        /// </summary>
        private void 字体设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SysSetting.Instance.Show(SysSettingEnum.FontAndColor);
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 启动记事本
        /// </summary>
        private void startNotePad()
        {
            // Starts NotePad.exe without the shell and with redirected standard input and output,
            // which requires UseShellExecute to be false. The process is neither waited on nor
            // read from, and a launch failure is swallowed.
            Process mProcess;
            try
            {
                mProcess = new Process();
                // 启动的外部程序名
                mProcess.StartInfo.FileName = @"NotePad.exe";
                // 是否使用操作系统shell启动
                mProcess.StartInfo.UseShellExecute = false;
                // 接受来自调用程序的输入信息
                mProcess.StartInfo.RedirectStandardInput = true;
                // 由调用程序获取输出信息
                mProcess.StartInfo.RedirectStandardOutput = true;
                // 启动程序
                mProcess.Start();
            }
            catch
            {
                mProcess = null;
            }
        }

        /// <summary>
        /// 启动计算器
        /// </summary>
        private void startCalc()
        {
            // Uses the same launch pattern for Calc.exe.
            Process mProcess;
            try
            {
                mProcess = new Process();
                // 启动的外部程序名
                mProcess.StartInfo.FileName = @"Calc.exe";
                // 是否使用操作系统shell启动
                mProcess.StartInfo.UseShellExecute = false;
                // 接受来自调用程序的输入信息
                mProcess.StartInfo.RedirectStandardInput = true;
                // 由调用程序获取输出信息
                mProcess.StartInfo.RedirectStandardOutput = true;
                // 启动程序
                mProcess.Start();
            }
            catch
            {
                mProcess = null;
            }
        }

        /// <summary>
        /// 记事本
        /// </summary>
        private void 记事本ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startNotePad();
        }

        /// <summary>
        /// 计算器
        /// </summary>
        private void 计算器ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startCalc();
        }

        /// <summary>
        /// 主功能条单击事件"连接"
        /// </summary>
        private void tsbConnect_Click(object sender, EventArgs e)
        {
            // Unlike the File menu's login item, the toolbar connect button only opens the account
            // settings page.
            SysSetting.Instance.Show(SysSettingEnum.UserAccount);
        }

        /// <summary>
        /// 主功能条单击事件"断开"
        /// </summary>
        private void tsbDisConnect_Click(object sender, EventArgs e)
        {
            MainFormOP.PidLogOut();
        }

        private void tsbSystemSetting_Click(object sender, EventArgs e)
        {
            SysSetting.Instance.Show(SysSettingEnum.UserAccount);
        }

        private void tsbEtermSetting_Click(object sender, EventArgs e)
        {
            SysSetting.Instance.Show(SysSettingEnum.FontAndColor);
        }

        private void CarrierUserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SysSetting.Instance.Show(SysSettingEnum.CarrierUsers);
        }

        /// <summary>
        /// 信用账号设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PayRZToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SysSetting.Instance.Show(SysSettingEnum.CreditContract);
        }

        #endregion

        #region B2B平台设置

        private void BaseB2BToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SysSetting.Instance.Show(SysSettingEnum.B2BbaseSetting);
        }



        #endregion

        #region 定位刷新界面
        /// <summary>
        /// 延迟加载刷新Eterm web控件
        /// </summary>
        /// <param name="obj"></param>
        private void InitEtermWeb(object obj)
        {
            // Runs on the thread started by LoadEtermWebDoc. A waiting message is shown first,
            // then GetEtermWebHtml is tried up to three times and the first success is displayed.
            // If all three fail, the third exception's message is shown in place of the page.
            UC_WebControl browser = obj as UC_WebControl;
            SetEtermWebDocument(browser, "<div align=\"center\"><h3>系统正在获取Eterm首页，请稍后...</h3></div>");
            string html;
            try
            {
                //先尝试获取eterm首页信息。
                try
                {
                    html = MainFormHelper.GetEtermWebHtml();
                }
                catch
                {
                    try
                    {
                        html = MainFormHelper.GetEtermWebHtml();
                    }
                    catch
                    {
                        html = MainFormHelper.GetEtermWebHtml();
                    }
                }
            }
            catch (Exception ex)
            {
                html = ex.Message;
            }

            SetEtermWebDocument(browser, html);
        }

        /// <summary>
        /// This delegate matches SetEtermWebDocument, so the call can be replayed through Invoke.
        /// </summary>
        private delegate void InitEtermWebDel(UC_WebControl wb, string html);

        /// <summary>
        /// 设置Eterm web控件显示信息
        /// </summary>
        private void SetEtermWebDocument(UC_WebControl wb, string html)
        {
            // Checks the browser's InvokeRequired but invokes through the form; both live on the
            // UI thread, so the call lands in the same place. Errors from SetDocument are ignored.
            if (wb.InvokeRequired)
            {
                this.Invoke(new InitEtermWebDel(SetEtermWebDocument), wb, html);
                return;
            }
            try
            {
                wb.SetDocument(html);
            }
            catch { }
        }
        #endregion

        #region 启动自动事件

        /// <summary>
        /// 启动监控
        /// </summary>
        private System.Threading.Timer runTimer = null;

        /// <summary>
        /// Keeping each System.Threading.Timer in a field keeps it reachable, because an
        /// unreferenced timer can be garbage collected and stop firing. runTimer drives
        /// RefreshProcB2C and this one drives RefreshB2B.
        /// </summary>
        private System.Threading.Timer runTimerRefresh = null;

        /// <summary>
        /// Starts from the showads app setting and is overwritten from the database in
        /// checkShowAds.
        /// </summary>
        private string showads = ConfigurationManager.AppSettings["showads"];

        private System.Threading.Timer runTimerB2C = null;

        /// <summary>
        /// 本地剪贴板监听
        /// </summary>
        private ClipBoardMonitor clipBoardMonitor;

        /// <summary>
        /// 窗体加载
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            #region 本系统数据库升级操作

            // The database is upgraded before any cached data is loaded. The two required steps,
            // the carrier-users table change and InterfaceImpl.LoadCache, end the process on
            // failure. The other steps swallow their errors and startup continues.
            UpdateSql();//如果存在Update.sql的sql文件 则执行

            //检测发布时间
            try
            {
                LocalSystem.checkTableAll();
            }
            catch
            {

            }

            checkShowAds();
            #endregion

            try
            {
                // If the carrier-users table cannot be altered, the user is told and
                // Environment.Exit ends the process; the return only closes the handler formally.
                Carrier.DB.Common.AlterNewColumnForCarrierUsers();
            }
            catch
            {
                GARVENEX.CommonObject.Control.MyMessageBox.Show("出票账号数据表升级失败，系统将退出。");
                Environment.Exit(Environment.ExitCode);
                return;
            }

            #region

            try
            {
                // The script creates CustomerPayParentType only when sysobjects has no user table
                // by that name, so running it again changes nothing. AddNewTableForEPTDB receives
                // it under a fixed key string, and any failure is ignored.
                const string sql20170912 = @"use GARVENEX
if not exists (select name from [GARVENEX].dbo.sysobjects where id = object_id('CustomerPayParentType') and ObjectProperty(id, N'IsUserTable') = 1)
begin
create table [GARVENEX].dbo.CustomerPayParentType(
   id int identity(1,1),
   cpparent_type varchar(50) default '',--CustomerPayParentType类型  1：供应商    2：平台      3:获帮航空    4：  机构平台
   cpparent_name varchar(50) default ''--CustomerPayParentType控制额度下限
)
end";
                Carrier.DB.Common.AddNewTableForEPTDB("2017-09-12", sql20170912);
            }
            catch
            { }
            #endregion
            #region 黑屏数据    

            try
            {
                // Loading the cache is required: a failure is shown, logged with the exception and
                // ends the process.
                GARVENEX.GARVENEXSetting.Interface.InterfaceImpl.LoadCache();
            }
            catch (Exception ex)
            {
                MyMessageBox.Show("系统初始化数据失败，系统将退出。");
                Logger.Error("系统初始化数据失败：" + ex);
                Environment.Exit(Environment.ExitCode);
                return;
            }
            try
            {
                // RefreshBaseData runs on a thread-pool thread and only creates timers, so Load
                // does not wait for the first refreshes.
                ThreadPool.QueueUserWorkItem(RefreshBaseData);
            }
            catch
            { }

            //获取本机IP
            new Thread(new ThreadStart(MainFormHelper.GetMachineIDIp)).Start();
            #endregion 黑屏


            //加载基本信息
            unpackCommandline();
            // checkLocalSystem has an empty body, so this call does nothing.
            checkLocalSystem();

            #region 主窗体相关

            //加载标签页控件
            LoadTabControl();
            #endregion
            // The tabs exist by now, so ucScreenBlack is set. The gray background stands until a
            // successful login lets SetPidLoginChanged apply the configured colour.
            ucScreenBlack.richTextBoxBlackScreen.BackColorEx = Color.Gray;
            MainFormOP.PidLogIn();

            //选择黑屏标签
            tabControl.SelectedTab = tabPageBlack;
            // The clipboard monitor is created after login has been started; the tray menu item
            // switches it on and off.
            InitializeMonitor();

            //信息清理
            Carrier.DB.LocalOrder.CleanupData();
            // The update check runs on its own thread and reads InfoCache.GARVENEXVersion, which
            // unpackCommandline set above.
            new Thread(new ThreadStart(checkForUpdate)).Start();
            tabControl.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);
            //检测系统数据是否正常
            new Thread(new ThreadStart(Carrier.Base.CheckData.checkAll)).Start();
            // RefreshProcB2C fires at once and then every 60,000 ms (1 minute); RefreshB2B fires
            // at once and then every 600,000 ms (10 minutes). Both callbacks run on thread-pool
            // threads, not the UI thread.
            runTimer = new System.Threading.Timer(RefreshProcB2C, null, 0, 60000);
            runTimerRefresh = new System.Threading.Timer(RefreshB2B, null, 0, 600000);

            #region 加载公共黑屏指令dll库
            try
            {
                // Loads two libraries through the native LoadLibFromFile export. A missing native
                // DLL raises DllNotFoundException, which is ignored so startup goes on, and the
                // returned values are not checked.
                int libFIleType = LoadLibFromFile(@"GARVENEX.GARVENEXEtermControls.dll", "<lib-secret>");
                int libFIleType2 = LoadLibFromFile(@"GARVENEX.ReservationInterface.dll", "<lib-secret>");
            }
            catch (DllNotFoundException)
            { }
            #endregion
        }
        #endregion

        #region 校验广告
        /// <summary>
        /// 检查是否显示广告并初始化设置
        /// </summary>
        private void checkShowAds()
        {
            //执行语句查看是否Show Ads参数值存在
            string sqlExist = @"select count(*) from ods_other_m where descr='Show Ads'";
            // Makes sure the "Show Ads" setting exists. When no row has that descr, a row with
            // enum_type 146 and code '1' and a row with enum_type 145 are inserted. This first
            // query is outside any try, so a database error here propagates out of MainForm_Load.
            if (int.Parse(DbManagerSQL.GetSingle(sqlExist).ToString()) == 0)
            {
                //没有的情况,则添加新参数值
                string sqlInsert = @"INSERT INTO [dbo].[ods_other_m]
           ([enum_type],[code],[name],[descr],[parentenum])
     VALUES
           (146
           ,'1','是','Show Ads'
           ,145)";
                DbManagerSQL.ExecuteSql(sqlInsert);
                string sqlMatch = @"INSERT INTO [dbo].[ods_other_m]
           ([enum_type],[code],[name],[descr],[parentenum])
     VALUES
           (145
           ,'1','显示广告','Show Ads'
           ,0)";
                DbManagerSQL.ExecuteSql(sqlMatch);
            }
            //然后查询是否显示。
            try
            {
                // The value read is the code of the enum_type 146 row, and an empty result becomes
                // "1". Errors leave showads at its previous value. The final if has an empty body,
                // so the value has no visible effect in this method.
                showads = DbManagerSQL.GetSingle(@"select code from ods_other_m where descr='Show Ads' and enum_type=146").ToString();
                if (string.IsNullOrEmpty(showads))
                {
                    showads = "1";
                }
            }
            catch { }
            if(showads == "1")
            { 
            }

        }

        #endregion

        #region 检查更新
        /// <summary>
        /// 检查更新
        /// </summary>
        /// <param name="obj"></param>
        private void getUpdateNotice(object obj)
        {
            // Repeats checkForUpdate's version check and install without the DLL step. It takes an
            // object argument to fit thread-pool or timer callbacks, and unlike checkForUpdate it
            // calls Close without Invoke.
            try
            {
                string baseurl = ConfigurationManager.AppSettings["autoUpdateUrl"];
                List<string> resultItems = update.getUpdateInfo(
                     baseurl,
                     "/index.html",													// 升级描述文件名
                     Application.StartupPath + @"\UpdateArchive",	// 升级文件保存的本地存储位置 getLocalPath()
                     1);				// 是否提示 当提示时，不用变量1的指示
                if (resultItems == null)
                {
                    return;
                }
                bool res = Decimal.Parse(resultItems[1]) > Decimal.Parse(InfoCache.GARVENEXVersion);
                if (res)
                {
                    //安装路径
                    string tempFileCompare = @"garvenex-updata";
                    string allPath = Application.StartupPath + @"\UpdateArchive" + tempFileCompare + @".zip";
                    //目标升级文件
                    string targetFile = Application.StartupPath + @"\OperationJuhe.dll";
                    //开始升级
                    update.installUpdateRestart(resultItems[3], resultItems[4], "cmd /c start " + Application.StartupPath + @"\UpdateArchive",
                       tempFileCompare, allPath,
                        "version", targetFile, resultItems[1]);
                    this.Close();
                }
            }
            catch
            {

            }
        }
        #endregion

        #region 帮助

        /// <summary>
        /// 帮助
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiHelp_Click(object sender, EventArgs e)
        {
            //获得当前EXE文件所在的目录
            string strPath = AppDomain.CurrentDomain.BaseDirectory;
            //合并目录和帮助文件名称的路径
            string strFilePath = Path.Combine(strPath, "帮助.doc");
            //判断是否存在帮助文件
            if (File.Exists(strFilePath))
            {
                //打开帮助文件
                Process.Start(strFilePath);
            }
            else
            {
                // Reached when 帮助.doc is missing from the application base directory; when the
                // file is present, Process.Start hands it to the program associated with .doc
                // files.
                MessageBox.Show(this, "抱歉，文件不存在不能打开！", "帮助");
            }
        }
        #endregion

        #region 释放系统多余内存

        /// <summary>
        /// 释放系统占用内存
        /// </summary>
        private void FreeMem()
        {
            // Runs every 10 seconds from timer_Freemem, whose Interval InitializeComponent sets to
            // 10000. Passing -1 for both sizes asks Windows to trim the working set, and trimmed
            // pages are read back in as they are touched. Only a missing DLL or entry point is
            // caught, and the return value is ignored.
            try
            {
                IntPtr pHandle = GetCurrentProcess();
                SetProcessWorkingSetSize(pHandle, -1, -1);
            }
            catch (DllNotFoundException)
            { }
            catch (EntryPointNotFoundException)
            { }
        }


        /// <summary>
        /// 系统资源释放
        /// </summary>
        private void timer_Freemem_Tick(object sender, EventArgs e)
        {
            FreeMem();
        }
        #endregion

        #region 滚动信息处理


        /// <summary>
        /// 显示显示窗口
        /// </summary>
        private void ShowTipsForm()
        {
            // The message window is created lazily and built again once it has been disposed, for
            // example after the user closed it. Calling Show on an already visible window leaves
            // it as it is.
            if (msgBox == null || msgBox.IsDisposed)
            {
                InitNewEhtMsgBox();
            }
            msgBox.Show();
        }

        /// <summary>
        /// 初始化EtermMsgBox
        /// </summary>
        private void InitNewEhtMsgBox()
        {
            // TopMost keeps the message window above other windows; it stays hidden until
            // ShowTipsForm calls Show.
            msgBox = new messageInfoBox();
            msgBox.Name = "messageInfoBox";
            msgBox.TabIndex = 50;
            msgBox.TopMost = true;

        }

        /// <summary>
        /// 消息显示窗
        /// </summary>
        private messageInfoBox msgBox;

        #region 获取公共平台的政策

        /// <summary>
        /// 更改政策
        /// </summary>
        private void GARVENEXMsg_OnChange(CommonItem item)
        {
            // Every notice updates the rolling label, with each tab replaced by two spaces. The
            // popup appears only while the 最新消息 check box is ticked.
            if (this.InvokeRequired)
            {
                this.Invoke(new InfoChangeHandler(GARVENEXMsg_OnChange), item);
                return;
            }
            lblRollNews.Text = item.Info.Replace("\t", "  ");

            if (cbMessageBox.Checked)
                ShowTipsForm();
        }

        /// <summary>
        /// Fetches a notice only when IsUseSupplier is "1" and a SupplierKey is set. A reply of
        /// "2;0;1" becomes "未确认：2; 已确认：0; 已超时：1; " plus a fixed tail, while "0;0;0" gives the fixed
        /// text "获取联合出票提示信息:00". A reply that is not three semicolon-separated numbers is shown as
        /// received. Each result goes through GARVENEXMsgItem.Change(), whose handler marshals to
        /// the UI thread.
        /// </summary>
        private void getPlatformNotice()
        {
            try
            {
                if (GARVENEX.CommonObject.InfoCache.Cache.lh800BaseSetting.IsUseSupplier == "1")
                {
                    if (!string.IsNullOrEmpty(GARVENEX.CommonObject.InfoCache.Cache.lh800BaseSetting.SupplierKey))
                    {
                        string str = MISATOR.SupplierTicket.GetNotice();
                        if (!string.IsNullOrEmpty(str))
                        {
                            try
                            {
                                if (int.Parse(str.Split(';')[0]) > 0 ||
                       int.Parse(str.Split(';')[1]) > 0 ||
                       int.Parse(str.Split(';')[2]) > 0)
                                {
                                    string noticestr = string.Empty;
                                    noticestr += "未确认：" + str.Split(';')[0] + "; ";
                                    noticestr += "已确认：" + str.Split(';')[1] + "; ";
                                    noticestr += "已超时：" + str.Split(';')[2] + "; ";
                                    noticestr += "出票成功：redflag   ";
                                    InfoCache.Cache.GARVENEXMsgItem.Info = noticestr;
                                    InfoCache.Cache.GARVENEXMsgItem.Change();
                                }
                                else
                                {
                                    InfoCache.Cache.GARVENEXMsgItem.Info = "获取联合出票提示信息:00";
                                    InfoCache.Cache.GARVENEXMsgItem.Change();
                                }

                            }
                            catch
                            {
                                InfoCache.Cache.GARVENEXMsgItem.Info = str;
                                InfoCache.Cache.GARVENEXMsgItem.Change();
                            }
                        }
                    }
                }
            }
            catch { }
        }

        private void timer_GetPlatformNotice_Tick(object sender, EventArgs e)
        {
            // timer_GetPlatformNotice ticks on the UI thread every 60,000 ms, so each tick moves
            // the fetch onto a new thread and the window stays responsive.
            new Thread(new ThreadStart(getPlatformNotice)).Start();
        }
        #endregion
        #endregion



        #region 其它平台设置

        private void 其它平台ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SysSetting.Instance.Show(SysSettingEnum.otherPlatformSetting);
        }

        private void 其它平台出票ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmPlatformSupplier.Instance.Show();
        }
        #endregion

        #region 获取系统日志

        /// <summary>
        /// Copies today's log, Log\log.yyyy-MM-dd.txt under the startup folder, to the desktop as
        /// logyyyy-MM-dd.txt. An earlier copy from the same day is overwritten. A missing log is
        /// reported, and copy errors are shown with their message.
        /// </summary>
        private void LogSaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                //获得当前EXE文件所在目录下的日志目录
                string strPath = Application.StartupPath + "\\Log";
                string strFilePath = strPath + "\\log." + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
                if (!File.Exists(strFilePath))
                {
                    MessageBox.Show("没有文件获取日志！");
                }
                else
                {
                    //获取桌面
                    string saveName = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    saveName = saveName + "\\log" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
                    File.Copy(strFilePath, saveName, true);
                    MessageBox.Show("获取本地系统日志成功，请到桌面目录下查看该文件或发送该文件给系统管理员！");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("获取客户端日志失败:" + ex.Message);
            }
        }
        #endregion

        #region B2C
        private void menuSolleLin_Click(object sender, EventArgs e)
        {
            FrmSolleLin.Instance.Show();
        }

        /// <summary>
        /// Runs every minute on a thread-pool thread and calls Refresh on each of the ca, mu and cz
        /// sessions whose Islogin is true; sessions that are not logged in are left alone.
        /// </summary>
        public void RefreshProcB2C(object obj)
        {
            if (GARVENEX.CommonObject.InfoCache.Cache.ca.Islogin)
            {//刷新登录
                GARVENEX.CommonObject.InfoCache.Cache.ca.Refresh();
            }
            if (GARVENEX.CommonObject.InfoCache.Cache.mu.Islogin)
            {
                GARVENEX.CommonObject.InfoCache.Cache.mu.Refresh();
            }
            if (GARVENEX.CommonObject.InfoCache.Cache.cz.Islogin)
            {
                GARVENEX.CommonObject.InfoCache.Cache.cz.Refresh();
            }
        }

        private void RefreshB2B(object obj)
        {
            // Runs every 10 minutes from runTimerRefresh and hands the work to LocalOrder.refresh.
            Carrier.DB.LocalOrder.refresh();
        }
        #endregion

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
        }

        private void 清空登录缓存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Stored login data is cleared through LocalOrder.CleanupLoginData, and any error
                // is ignored.
                Carrier.DB.LocalOrder.CleanupLoginData();
            }
            catch
            { }
        }




        /// <summary>
        /// 更新基础数据
        /// </summary>
        /// <param name="state"></param>
        public void RefreshBaseData(object state)
        {
            #region 刷新机场 每隔30分钟执行1次
            // Creates five timers that fire at once and then repeat. Airports refresh every
            // 1,800,000 ms (30 minutes), customer pay data every 600,000 ms (10 minutes), security
            // settings every 3,600,000 ms (1 hour), GARVENEX security settings every 120,000 ms (2
            // minutes), and the order-log upload runs every 1,800,000 ms (30 minutes).
            timers.Add(new System.Threading.Timer(RefreshAirport, null, 0, 1800000));
            #endregion
            timers.Add(new System.Threading.Timer(obj => CarrierCommon.CutomerInfo.CustomerPayDAL.GetInstance().LoadData(), null, 0, 600000));
            timers.Add(new System.Threading.Timer(obj => CarrierCommon.CutomerInfo.CustomerPayDAL.GetInstance().LoadSecuritySetting(), null, 0, 3600000));
            timers.Add(new System.Threading.Timer(obj => CarrierCommon.CutomerInfo.CustomerPayDAL.GetInstance().LoadGARVENEXSecuritySetting(), null, 0, 120000));
            timers.Add(new System.Threading.Timer(obj => CarrierCommon.CutomerInfo.CustomerPayDAL.GetInstance().SendTicketOrderLogInfoToEPTAPI(), null, 0, 1800000));
        }

        /// <summary>
        /// 刷新机场的数据
        /// </summary>
        /// <param name="state"></param>
        private void RefreshAirport(object state)
        {
            // Runs on a thread-pool thread from the 30-minute timer and reloads the airport data
            // through DataLoader.
            Carrier.Base.DataLoader.ReLoadAirport();
        }
        /// <summary>
        /// Holds every timer created by RefreshBaseData; being in this list keeps them reachable,
        /// so they are not garbage collected while the form lives.
        /// </summary>
        List<System.Threading.Timer> timers = new List<System.Threading.Timer>();
        private System.Threading.Timer timerRefreshAirport = null;
        private System.Threading.Timer runTimerCusAccountNORefresh = null;
    }

}
