/*
 * Sends commands typed or built in the UI to the server session of the logged-in account and
 * reports results through each item's Info and change notification. RunCommand checks and
 * normalizes a command list, marks the shared running state, stores the list in the static cmdList
 * and starts ThreadRunCommandList on a new thread. That thread runs each line through
 * RunCommandInThread, then routes the final result to the XE, seal or ETDZ item when the last
 * command matches those patterns. Connect probes the try-login accounts and logs in on a
 * background thread through ThreadConnect. The Whole, Direct and Print methods run byte commands
 * on the caller's thread.
 */
namespace GARVENEX.GARVENEXManager
{
    #region
    using System;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows.Forms;

    using GARVENEX.CommonFunction;
    using GARVENEX.CommonObject;
    using GARVENEX.CommonObject.Control;
    using GARVENEX.CommonObject.Enums;
    using GARVENEX.GARVENEXManager.Exception;
    #endregion

    /// <summary>
    /// 执行命令处理器
    /// </summary>
    public static class CommandProcessor
    {
        /// <summary>
        /// 执行Command List命令
        /// </summary>
        public static RunCommandItem cmdList;
        /// <summary>
        /// 连接成功后执行的任务
        /// </summary>
        public static CommonItem CmdListAfterConnect;

        /// <summary>
        /// 另第二段内容保持完整，因为连接电子钱包功能会截取第二行，对这行的开头和末尾进行判断，通过判断认为可能是电子钱包的主账号，
        /// 然后连接电子钱包，开启电子钱包通道，
        /// 所以过滤完整行时，不能直接把FSI:后面的内容清空，要使用Replace方法，只替换FSI:***/***部分为空
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private static string AdjustBSSFCFSI(string info)
        {
            // Removes every occurrence of the BSSFSIPrefix text anywhere in the result and keeps
            // the rest of each line; string.Replace here is ordinal and case-sensitive.
            return info.Replace(GARVENEX.CommonObject.Config.BSSFSIPrefix, "");
        }

        /// <summary>
        /// 格式化命令字符
        /// </summary>
        /// <param name="ci">执行命令</param>
        private static void AdjustCmdStr(RunCommandItem ci)
        {
            // Edits the list in place; the literal tokens ">ITIN&", ">FN&" and ">ABB&" are removed
            // wherever they appear, so "AB>FN&C" becomes "ABC".
            for (int i = 0; i < ci.Cmd.Count; i++)
            {
                ci.Cmd[i] = Regex.Replace(ci.Cmd[i], ">ITIN&|>FN&|>ABB&", "");
            }
        }

        /// <summary>
        /// 检查命令是否可以执行
        /// </summary>
        /// <param name="ci"></param>
        /// <returns></returns>
        private static bool CheckCmdRunable(RunCommandItem ci)
        {
            // A busy check returns false without touching ci, so the caller gets no change
            // notification in this case.
            if (InfoCache.Cache.isRunningCmd.isRunning)
                return false;
            if (InfoCache.Cache.isReceivingEHMsg)
            {
                    // Unlike the busy case, this refusal is reported to the caller through ci.Info
                    // and a change notification.
                    ci.isSuccess = false;
                    ci.Info = GARVENEX.CommonObject.Config.NoticeEtermOwnerWorkFirst;    //正在占用PNR信箱，请先完成工作
                    ci.Change();
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 连接
        /// </summary>
        public static void Connect()
        {
            //如果服务器的IP地址为空提示
            if (String.IsNullOrEmpty(InfoCache.Cache.PidTryloginItem[0].ServerIp)
                || InfoCache.Cache.PidTryloginItem[0].Port == 0)
            {
                // Only the first try-login account is checked here; an empty IP or a port of zero
                // stops the connect and raises needSetAccount's notification.
                MyMessageBox.Show(GARVENEX.CommonObject.Config.LackConnetInfo, GARVENEX.CommonObject.Config.CmdErrorText);
                InfoCache.Cache.needSetAccount.Change();
                return;
            }
            // Counts successful probes; because of the break it is never more than 1.
            int chanceCount = 0;
            // Accounts are probed in list order with a timeout argument of 1000; entries with an
            // empty IP are skipped, and a probe that throws counts as a failed probe.
            for (int i = 0; i < InfoCache.Cache.PidTryloginItem.Count; i++)
            {

                if (!string.IsNullOrEmpty(InfoCache.Cache.PidTryloginItem[i].ServerIp))
                {
                    try
                    {
                        if (SocketHelper.TryConnect(InfoCache.Cache.PidTryloginItem[i].OutMachineIp, 0, InfoCache.Cache.PidTryloginItem[i].ServerIp, InfoCache.Cache.PidTryloginItem[i].Port, 1000))
                        {
                            chanceCount++;
                            // Login for the first reachable account runs on its own thread,
                            // passing its index; the break stops any further probing.
                            Thread connectThread = new Thread(new ParameterizedThreadStart(ThreadConnect));
                            connectThread.Start(i);
                            break;
                        }
                    }
                    catch
                    {
                    }
                }
            }

            // When no probe succeeded, login is still tried with index 0, so the outcome, success
            // or error message, lands on that item.
            if (chanceCount == 0)
            {
                Thread connectThread = new Thread(new ParameterizedThreadStart(ThreadConnect));
                connectThread.Start(0);
            }
        }

        /// <summary>
        /// 取消连接
        /// </summary>
        public static void DisConnect()
        {
            // Acts only while logged in: resets the static success and failure counters, clears
            // the login and receiving flags, notifies, then removes the session.
            if (InfoCache.Cache.PidLoginItem.IsLogin)
            {
                CadAccountItem.SuccCount = 0;
                CadAccountItem.FailCount = 0;
                InfoCache.Cache.PidLoginItem.isSuccess = false;
                InfoCache.Cache.PidLoginItem.IsLogin = false;
                InfoCache.Cache.isReceivingEHMsg = false;   //接收终端消息标志为关闭
                InfoCache.Cache.PidLoginItem.Change();
                //关闭Sesson
                SessionManager.DelOnePid(InfoCache.Cache.PidLoginItem);
            }
        }

        /// <summary>
        /// 跳转后重新连接
        /// </summary>
        /// <param name="item"></param>
        private static void RedirectConnect(CommonItem item)
        {
            // Takes the first match of RedirectServerIp in the decoded reply; with no match Value
            // is empty and nothing happens.
            string serverIp = Regex.Match(item.Info.EtermString2String(), GARVENEX.CommonObject.Config.RedirectServerIp).Value;
            if (!String.IsNullOrEmpty(serverIp))
            {
                //将所有账号的服务器IP统一设置为跳转后的IP，避免请求的服务器IP越来越多
                foreach (CadAccountItem item1 in InfoCache.Cache.PidTryloginItem)
                {
                    // Every account gets the same new IP before Connect runs, here on the current
                    // thread.
                    item1.ServerIp = serverIp;
                }
                Connect();
            }
        }

        /// <summary>
        /// 重新登录
        /// </summary>
        private static void ReLoging()
        {
            try
            {
                // Clears isCmdRunning and shows the wait form, then runs Connect on a new thread
                // so the caller returns at once; the command that triggered it is not run.
                InfoCache.Cache.isCmdRunning = false;
                ProgressForm.OpenWaitFormOperate("", "正在重新连接,请稍等...");
                Thread thread = new Thread(new ThreadStart(Connect));
                thread.Start();
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="ci">执行命令</param>
        public static void RunCommand(RunCommandItem ci)
        {
            // When logged out, ci is dropped after starting a reconnect and gets no notification.
            if (!InfoCache.Cache.PidLoginItem.IsLogin)
            {
                ReLoging();
            }
            else
            {
                if (!CheckCmdRunable(ci))
                    return;
                //如果想执行的话 格式化命令字符
                AdjustCmdStr(ci);
                // Each line is trimmed, uppercased, checked and converted in place; any failure
                // returns before isRunningCmd is set, leaving earlier lines already rewritten.
                for (int i = 0; i < ci.Cmd.Count; i++)
                {
                    //将命令转换为大写  
                    ci.Cmd[i] = ci.Cmd[i].Trim().ToUpper();
                    //判断如果   (以@开头 且 满足Config.configPNRVal正则表达式 且 是大编码环境下不是NM2EtERMGB2312系统业务模块)  执行    
                    if (ci.Cmd[i].StartsWith("@") && Regex.IsMatch(ci.Cmd[i], GARVENEX.CommonObject.Config.configPNRVal) && !ci.Cmd[i].IsNM2EtermGB2312())
                    {
                        // A line starting with "@" that matches configPNRVal and is not
                        // IsNM2EtermGB2312 is refused; Info is SrtNoAllow followed by the
                        // offending command.
                        ci.Info = GARVENEX.CommonObject.Config.SrtNoAllow + ci.Cmd[i];
                        ci.Change();
                        return;
                    }

                    try
                    {
                        //是否需要进行大小写转换  
                        //1:没有实时的方法 且 账户类型不是环球真实环境 且 账号类型不是B2B真实环境       
                        bool needTran = !InfoCache.Cache.IsEhtService.hasPermission && InfoCache.Cache.PidLoginItem.AccountType != CadAccountTypeEnum.TravelSky && !(InfoCache.Cache.PidLoginItem.AccountType == CadAccountTypeEnum.TravelSkyB2b);
                        //将命令进行英文转换   
                        ci.Cmd[i] = ci.Cmd[i].String2EtermNameStrings(needTran);
                    }
                    catch (System.Exception ex)
                    {
                        // The error text holds the failing command and the exception message; the
                        // running state is not touched.
                        ci.Info = "转换命令错误：" + ci.Cmd[i] + System.Environment.NewLine + ex.Message;
                        ci.Change();
                        return; ;
                    }
                }
                // The running flag is set before the worker starts, so a second RunCommand
                // arriving meanwhile is refused by CheckCmdRunable.
                InfoCache.Cache.isRunningCmd.RunStart(ci);
                // The worker reads the list only through this static field, so it must be assigned
                // before the thread starts.
                cmdList = ci;
                //开启线程
                Thread thread = new Thread(new ThreadStart(ThreadRunCommandList));
                thread.Start();
            }
        }

        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="item"></param>
        ///<param name="cmdStr"></param>
        public static void RunCommandDirect(RunCommandItem item, string cmdStr)
        {
            // Runs on the caller's thread with no login or busy checks and raises no change
            // notification. When the command contains CYWalletCmd and the first read returns no
            // bytes, the remaining output is read once more.
            byte[] resultBytes = SessionManager.RunCommand(Encoding.GetEncoding(GARVENEX.CommonObject.Config.CodePage).GetBytes(cmdStr), true, InfoCache.Cache.PidLoginItem.PidAccount);
            if (cmdStr.Contains(GARVENEX.CommonObject.Config.CYWalletCmd) && resultBytes.Length == 0)
                resultBytes = SessionManager.ReadLeft(true, true, InfoCache.Cache.PidLoginItem.PidAccount);
            // Same post-processing as the server branch of RunCommandInThread: decode, line
            // adjust, then strip the FSI prefix.
            item.Info = Encoding.GetEncoding(GARVENEX.CommonObject.Config.CodePage).GetString(resultBytes).EtermString2String();
            item.Info = EtermStringHelper.LineAdjust(item.Info, true);
            item.Info = AdjustBSSFCFSI(item.Info);
        }

        /// <summary>
        /// 在线程中执行命令
        /// </summary>
        /// <param name="cmdStr"></param>
        private static void RunCommandInThread(string cmdStr)
        {
            try
            {
                // The "s-" test ignores case; newlines are removed only for those commands.
                if (cmdStr.ToLower().StartsWith("s-"))
                    cmdStr = cmdStr.Replace(System.Environment.NewLine, "");//使用原命令行中换行符截断的方法会导致命令无法正常执行

                // PAT is never sent to the server. With a current PNR it switches to the buyer tab and
                // starts the platform policy lookup; with none, the result is the no-PNR notice.
                if (cmdStr.ToUpper() == GARVENEX.CommonObject.Config.PNRCat)
                {
                    string info = string.Empty;
                    //添加判断紧接状态下 点击了单项  刷新政策 IBE出票成功的话 不进行政策检验的
                    if (!string.IsNullOrEmpty(InfoCache.Cache.CurrentPNR))
                    {
                        // Switches to the buyer tab, hands the current PNR to the platform policy
                        // item and clears isRunning before that notification, so whatever it
                        // starts is not blocked by the running flag.
                        InfoCache.Cache.CurrentTabItem.Info = ("LH800BuyPage");
                        InfoCache.Cache.CurrentTabItem.Change();
                        InfoCache.Cache.runGetPlatformPolicyCmd.Info = InfoCache.Cache.CurrentPNR;
                        InfoCache.Cache.isRunningCmd.isRunning = false;
                        InfoCache.Cache.runGetPlatformPolicyCmd.Change();
                    }
                    else
                    {
                        info = GARVENEX.CommonObject.Config.NoCurrentPNR;
                    }
                    // PAT returns here, skipping line adjustment, RT handling and logging; with a
                    // current PNR, Info becomes empty.
                    cmdList.Info = info;
                    return;
                }
                else if (cmdStr.ToUpper().StartsWith("RTS"))
                {
                    // RTS is handled locally in the same way, using the B2B tab and the carrier policy
                    // lookup.
                    if (!string.IsNullOrEmpty(InfoCache.Cache.CurrentPNR))
                    {
                        InfoCache.Cache.CurrentTabItem.Info = ("B2BPage");
                        InfoCache.Cache.CurrentTabItem.Change();
                        InfoCache.Cache.runGetCarrierPolicyCmd.Info = InfoCache.Cache.CurrentPNR;
                        InfoCache.Cache.isRunningCmd.isRunning = false;
                        InfoCache.Cache.runGetCarrierPolicyCmd.Change();
                        // This early return leaves cmdList.Info unchanged and skips logging.
                        return;
                    }
                    else
                    {
                        // Without a PNR, RTS sets the notice and continues to the shared
                        // post-processing below.
                        cmdList.Info = GARVENEX.CommonObject.Config.NoCurrentPNR;
                    }
                }
                else
                {
                    // Every other command is encoded with CodePage and sent, with the same wallet
                    // re-read as RunCommandDirect.
                    byte[] resultBytes = SessionManager.RunCommand(Encoding.GetEncoding(GARVENEX.CommonObject.Config.CodePage).GetBytes(cmdStr), true, InfoCache.Cache.PidLoginItem.PidAccount);
                    if (cmdStr.Contains(GARVENEX.CommonObject.Config.CYWalletCmd) && resultBytes.Length == 0)
                        resultBytes = SessionManager.ReadLeft(true, true, InfoCache.Cache.PidLoginItem.PidAccount);
                    cmdList.Info = Encoding.GetEncoding(GARVENEX.CommonObject.Config.CodePage).GetString(resultBytes).EtermString2String();
                }
                cmdList.Info = EtermStringHelper.LineAdjust(cmdList.Info, true);
                cmdList.Info = AdjustBSSFCFSI(cmdList.Info);
                // RTS with no current PNR falls through to here; it is not an RT of a record.
                if (cmdStr.ToUpper().StartsWith("RT") && !cmdStr.ToUpper().StartsWith("RTS")) //判断是否包含RT命令
                {
                    #region RT命令
                    // Only a reply that contains none of the four flags updates CurrentPNR; a
                    // flagged reply leaves it as it was.
                    if (!cmdList.Info.Contains(GARVENEX.CommonObject.Config.pnrCanceledFlag) && !cmdList.Info.Contains(GARVENEX.CommonObject.Config.noPNRFlag) && !cmdList.Info.Contains(GARVENEX.CommonObject.Config.pnrRemitFlag) && !cmdList.Info.Contains(GARVENEX.CommonObject.Config.pnrSeperatedFlag))
                    {
                        try
                        {
                            // The text after the first two characters, trimmed, becomes the PNR,
                            // e.g. "RT ABC123" gives "ABC123".
                            InfoCache.Cache.CurrentPNR = cmdStr.Substring(2).Trim();
                            string message = string.Empty;
                            // Prompts are added only for six-character values; each of the two
                            // settings equal to Virus's integer as text adds one strPrompt block,
                            // so both together add it twice.
                            if (InfoCache.Cache.CurrentPNR.Length == 6)//PNR长度为6 
                            {
                                //判断是否要显示采购黑屏为病毒和采购黑屏为底价
                                if (InfoCache.Cache.lh800BaseSetting.IsUseBuyer == ((int)IsUseBuyerEnum.Virus).ToString())
                                {
                                    message += Environment.NewLine + GARVENEX.GARVENEXEtermControls.EtermBlackBox.strPrompt + Environment.NewLine;
                                }
                                if (InfoCache.Cache.b2bBaseSetting.B2BBlackNotice == ((int)IsUseBuyerEnum.Virus).ToString())
                                {
                                    message += Environment.NewLine + GARVENEX.GARVENEXEtermControls.EtermBlackBox.strPrompt + Environment.NewLine;
                                }
                            }
                            cmdList.Info += message;
                        }
                        catch
                        {
                        }
                    }
                    #endregion
                }
                else if (!(cmdStr.ToUpper() == GARVENEX.CommonObject.Config.PNRCat || cmdStr.ToUpper() == "RTS"))//不是RT命令，且不是PAT或RTS命令
                {
                    // Any other command clears CurrentPNR, so a later PAT or RTS reports no
                    // current PNR.
                    InfoCache.Cache.CurrentPNR = string.Empty;//将当前的PNR置空 
                }
                // Logs account, command and reply, with "\n" turned into platform newlines.
                Logger.Info("账号：" + InfoCache.Cache.PidLoginItem.PidAccount + System.Environment.NewLine + "指令：" + cmdStr + System.Environment.NewLine + cmdList.Info.Replace("\n", System.Environment.NewLine));
            }
            catch (System.Exception ex)
            {   //提示并记录错误消息
                // Errors are shown and logged, not rethrown, so the calling loop goes on to the
                // next command.
                MyMessageBox.Show(ex.Message);
                Logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// 执行打印命令
        /// </summary>
        /// <param name="item"></param>
        /// <param name="cmd"></param>
        /// <param name="readEnd"></param>
        public static void RunPrintCommand(RunCommandItem item, byte[] cmd, bool readEnd)
        {
            try
            {
                // When logged out, starts a reconnect and returns without notifying item.
                if (!InfoCache.Cache.PidLoginItem.IsLogin)
                {
                    ReLoging();
                    return;
                }
                // No busy or receiving checks are made; the reply is decoded with CodePage only,
                // with no further conversion or line adjustment.
                byte[] resultBytes = SessionManager.RunWholeCommand(cmd, readEnd, InfoCache.Cache.PidLoginItem.PidAccount);
                item.Info = Encoding.GetEncoding(GARVENEX.CommonObject.Config.CodePage).GetString(resultBytes);
                item.Change();
            }
            catch (System.Exception ex)
            {
                MyMessageBox.Show(ex.Message);
                Logger.Error("账号：" + InfoCache.Cache.PidLoginItem.PidAccount + "\t" + ex.ToString());
            }
        }

        /// <summary>
        /// 执行完整命令
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="readEnd"></param>
        /// <param name="pidAccount"></param>
        /// <returns></returns>
        public static byte[] RunWholeCommand(byte[] cmd, bool readEnd, string pidAccount)
        {
            byte[] resultBytes;
            try
            {
                // Refuses while a list is running or terminal messages are being received.
                if (InfoCache.Cache.isRunningCmd.isRunning)
                {
                    throw new ECMException(GARVENEX.CommonObject.Config.CmdRunning);
                }
                if (InfoCache.Cache.isReceivingEHMsg)
                {
                    throw new ECMException(GARVENEX.CommonObject.Config.NoticeEtermOwnerWorkFirst);
                }
                //执行命令
                resultBytes = SessionManager.RunWholeCommand(cmd, readEnd, pidAccount);
            }
            catch (System.Exception exp)
            {
                // Every exception, including the two above, is rethrown as a new ECMException that
                // carries only the message.
                throw new ECMException(exp.Message);
            }
            return resultBytes;
        }

        /// <summary>
        /// 执行完整命令
        /// </summary>
        /// <param name="item"></param>
        /// <param name="cmd"></param>
        /// <param name="readEnd"></param>
        public static void RunWholeCommand(RunCommandItem item, byte[] cmd, bool readEnd)
        {
            try
            {
                // Checks login but not the busy or receiving flags.
                if (!InfoCache.Cache.PidLoginItem.IsLogin)
                {
                    ReLoging();
                    return;
                }
                //执行命令
                byte[] resultBytes = SessionManager.RunWholeCommand(cmd, readEnd, InfoCache.Cache.PidLoginItem.PidAccount);
                // The reply is decoded and converted but not line-adjusted.
                item.Info = Encoding.GetEncoding(GARVENEX.CommonObject.Config.CodePage).GetString(resultBytes).EtermString2String();
                item.Change();
            }
            catch (System.Exception exp)
            {
                MyMessageBox.Show(exp.Message);
                Logger.Error(exp.ToString());
            }
        }

        /// <summary>
        /// 无格式化处理执行完整命令
        /// </summary>
        /// <param name="item"></param>
        /// <param name="cmd"></param>
        /// <param name="readEnd"></param>
        public static void RunWholeCommandDirect(RunCommandItem item, byte[] cmd, bool readEnd)
        {
            // No try block and no change notification; send and decode exceptions reach the
            // caller.
            if (!InfoCache.Cache.PidLoginItem.IsLogin)
            {
                ReLoging();
                return;
            }
            //执行命令
            byte[] resultBytes = SessionManager.RunWholeCommand(cmd, readEnd, InfoCache.Cache.PidLoginItem.PidAccount);
            item.Info = Encoding.GetEncoding(GARVENEX.CommonObject.Config.CodePage).GetString(resultBytes).EtermString2String();
        }

        /// <summary>
        /// 无格式化处理执行完整命令
        /// </summary>
        /// <param name="item"></param>
        /// <param name="cmdStr"></param>
        /// <param name="readEnd"></param>
        public static void RunWholeCommandDirect(RunCommandItem item, string cmdStr, bool readEnd)
        {
            // Encodes with CodePage, then uses the byte overload.
            byte[] cmd = Encoding.GetEncoding(GARVENEX.CommonObject.Config.CodePage).GetBytes(cmdStr);
            RunWholeCommandDirect(item, cmd, readEnd);
        }

        /// <summary>
        /// 线程+用户名密码重连
        /// </summary>
        /// <param name="cadItemIndex"></param>
        private static void ThreadConnect(Object cadItemIndex)
        {
            // The argument must be a boxed int index into PidTryloginItem.
            int index = (int)cadItemIndex;

            try
            {
                // Success sets both flags on the try-login item; on failure only its Info gets the
                // error message, and both paths notify.
                SessionManager.AddOnePid(InfoCache.Cache.PidTryloginItem[index]);
                InfoCache.Cache.PidTryloginItem[index].isSuccess = true;
                InfoCache.Cache.PidTryloginItem[index].IsLogin = true;
                InfoCache.Cache.PidTryloginItem[index].Change();
            }
            catch (System.Exception ex)
            {
                InfoCache.Cache.PidTryloginItem[index].Info = ex.Message;
                InfoCache.Cache.PidTryloginItem[index].Change();
            }
        }

        /// <summary>
        /// 执行命令列表
        /// </summary>
        private static void ThreadRunCommandList()
        {
            // If the login dropped after RunCommand, the running state ends and the list is parked
            // in CmdListAfterConnect before ConnectBeforeCmdItem is notified.
            if (!InfoCache.Cache.PidLoginItem.IsLogin)
            {
                InfoCache.Cache.isRunningCmd.RunEnd();
                CmdListAfterConnect = cmdList;
                InfoCache.Cache.ConnectBeforeCmdItem.Change();
                return;
            }

            // BeginItem is notified before any command is sent.
            if (cmdList.BeginItem != null)
                cmdList.BeginItem.Change();
            // For a single PAT with isrtcmd set, an RT of prevPNR is inserted first, with "IG"
            // ahead of it when prevPnrInfo ends with PNRInvalidationFlag: ["PAT"] becomes ["IG",
            // "RT"+prevPNR, "PAT"]. The RT sets CurrentPNR, which the PAT then uses.
            if (cmdList.Cmd.Count == 1 && cmdList.Cmd[0].ToUpper() == GARVENEX.CommonObject.Config.PNRCat)
            {
                //如果是实时环境 且 上一张PNR是（废票）则执行
                if (InfoCache.isrtcmd)
                {
                    //如果有废票标 示则重抓PNR
                    if (CommonObject.InfoCache.prevPnrInfo.Trim().EndsWith(GARVENEX.CommonObject.Config.PNRInvalidationFlag))
                    {
                        cmdList.Cmd.Insert(0, "IG");
                        cmdList.Cmd.Insert(1, "RT" + CommonObject.InfoCache.prevPNR);
                    }
                    else
                        cmdList.Cmd.Insert(0, "RT" + CommonObject.InfoCache.prevPNR);
                }
             }
            //cmdList.Cmd中为具体的命令集合，若执行的是PAT命令，则循环会执行两次，原因是执行IG，RT
            foreach (string cmdstr in cmdList.Cmd)
            {
                //执行单行命令
                RunCommandInThread(cmdstr);
            }
            // Each command overwrites cmdList.Info, so by now it holds the last command's result;
            // EndItem is notified after all of them.
            if (cmdList.EndItem != null)
                cmdList.EndItem.Change();
            // The running state ends before the final notifications are raised.
            InfoCache.Cache.isRunningCmd.RunEnd();
            // The last command decides routing, matched case-insensitively against XEPnrCmdVal,
            // then SealCmdVal, then ETDZCmdVal; the first match wins. Info and display settings
            // are copied to that item, and cmdList is notified before it.
            if (cmdList.Cmd.Count > 0 && Regex.IsMatch(cmdList.Cmd[cmdList.Cmd.Count - 1], GARVENEX.CommonObject.Config.XEPnrCmdVal, RegexOptions.IgnoreCase))
            {
                InfoCache.Cache.xePnrCommandItem.Info = cmdList.Info;
                InfoCache.Cache.xePnrCommandItem.ShouldShowWaitControl = cmdList.ShouldShowWaitControl;
                InfoCache.Cache.xePnrCommandItem.ParentControl = cmdList.ParentControl;
                InfoCache.Cache.xePnrCommandItem.ParentFormName = cmdList.ParentFormName;
                InfoCache.Cache.xePnrCommandItem.FormText = cmdList.FormText;
                cmdList.Change();

                InfoCache.Cache.xePnrCommandItem.Change();
            }
            else if (cmdList.Cmd.Count > 0 && Regex.IsMatch(cmdList.Cmd[cmdList.Cmd.Count - 1], GARVENEX.CommonObject.Config.SealCmdVal, RegexOptions.IgnoreCase))
            {
                // Seal branch, same copy and order as the XE branch.
                InfoCache.Cache.sealCommandItem.Info = cmdList.Info;
                InfoCache.Cache.sealCommandItem.ShouldShowWaitControl = cmdList.ShouldShowWaitControl;
                InfoCache.Cache.sealCommandItem.ParentControl = cmdList.ParentControl;
                InfoCache.Cache.sealCommandItem.ParentFormName = cmdList.ParentFormName;
                InfoCache.Cache.sealCommandItem.FormText = cmdList.FormText;
                cmdList.Change();

                InfoCache.Cache.sealCommandItem.Change();
            }
            else if (cmdList.Cmd.Count > 0 && Regex.IsMatch(cmdList.Cmd[cmdList.Cmd.Count - 1], GARVENEX.CommonObject.Config.ETDZCmdVal, RegexOptions.IgnoreCase))
            {
                // ETDZ branch, same copy and order; with no match only cmdList is notified.
                InfoCache.Cache.etdzCommandItem.Info = cmdList.Info;
                InfoCache.Cache.etdzCommandItem.ShouldShowWaitControl = cmdList.ShouldShowWaitControl;
                InfoCache.Cache.etdzCommandItem.ParentControl = cmdList.ParentControl;
                InfoCache.Cache.etdzCommandItem.ParentFormName = cmdList.ParentFormName;
                InfoCache.Cache.etdzCommandItem.FormText = cmdList.FormText;
                cmdList.Change();

                InfoCache.Cache.etdzCommandItem.Change();
            }
            else
                cmdList.Change();
        }
    }
}
