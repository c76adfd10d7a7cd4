/*
 * Builds ordered lists of terminal command strings and stores them on command items kept on the
 * shared InfoCache.Cache. Each item is then passed to CommandProcessor.RunCommand, or to the
 * auto-run interface when an AutoCmdEnum is given; on that path the first command string is also
 * passed as a separate argument. Several methods depend on state left by earlier calls.
 * RunPATATPnrCommand copies the list last stored on patPnrCommandItem and reads patPnrInfo.
 * runSFCCommand reads patEtdzInfo or patEtdzChdInfo and clears whichever it used, so the next call
 * moves on to the other branch. The Show methods report the Info text gathered on sealCommandItem
 * or etdzCommandItem, and GetItemCmdString formats any item's commands and Info as one block of
 * text.
 */
using GARVENEX.CommonObject;
using GARVENEX.CommonObject.Control;
using GARVENEX.CommonObject.Objects;
using GARVENEX.GARVENEXManager;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace GARVENEX
{
    /// <summary>
    /// Static entry points that build terminal command lists for booking retrieval, fare pricing,
    /// ticket voiding and cancellation, store them on shared items in InfoCache.Cache, and hand
    /// them to CommandProcessor or the auto-run interface. TELSANOException is always rethrown
    /// unchanged, while other exceptions are wrapped with a Chinese context message, except in
    /// runSFCCommand and runETDZCommand, which show a message box instead.
    /// </summary>
    class CommandOP
    {
        #region 自动化指令运行方法
        /// <summary>
        /// 自动化指令运行方法 (测试成功)  --按PNR号
        /// </summary>
        internal static void RunAutoRTCommand(RunCommandItem runCommandItem, string pnrNum)
        {
            try
            {
                // Replaces any commands already on the caller's item with a single retrieval
                // command; passing PNRRTPN selects the overload that goes through the auto-run
                // interface instead of CommandProcessor.
                runCommandItem.Cmd = new List<string> { PNR_Command.CommandSet.R + pnrNum };
                RunCommand(runCommandItem, AutoCmdEnum.PNRRTPN);
            }
            catch (TELSANOException telsanoEx)
            {
                throw telsanoEx;
            }
            catch (Exception ex)
            {
                // The inner exception is not attached as InnerException; its type, message and
                // stack text are kept only inside this new message, after the PNR number.
                throw new Exception("自动化指令运行方法 (测试成功) PNR号 ：" + pnrNum + "\r\n" + ex.ToString());
            }
        }
        #endregion

        #region 取废票编码相关 PAT:R
        /// <summary>
        /// 取废票编码相关 PAT:R
        /// </summary>
        internal static void RunPATRTPnrCommand(string pnrNum)
        {
            try
            {
                // The list order is Ignore, retrieval by PNR number, the optional AddInfantIfAny
                // step, then PAT_R_ADT; with IsUseFreePid true the list has four entries,
                // otherwise three.
                List<string> tmpCmdList = new List<string>();
                tmpCmdList.Add(PNR_Command.CommandSet.Ignore);
                tmpCmdList.Add(PNR_Command.CommandSet.R + pnrNum);
                if (InfoCache.Cache.IsUseFreePid)
                {
                    tmpCmdList.Add(PNR_Command.CommandSet.AddInfantIfAny);
                }
                tmpCmdList.Add(PNR_Command.CommandSet.PAT_R_ADT);
                // Stored on the shared patPnrCommandItem because RunPATATPnrCommand later copies
                // this list, so this method has to run before that one.
                InfoCache.Cache.patPnrCommandItem.Cmd = tmpCmdList;

                RunCommand(InfoCache.Cache.patPnrCommandItem);
            }
            catch (TELSANOException telsanoEx)
            {
                throw telsanoEx;
            }
            catch (Exception ex)
            {
                throw new Exception("取废票编码相关异常 PAT:A 失败! \r\n" + ex.ToString());
            }
        }
        #endregion

        #region 取废票编码相关 PAT:R儿童
        /// <summary>
        /// 取废票编码相关 PAT:R儿童
        /// </summary>
        internal static void RunPATRTPnrChdCommand(string pnrNum)
        {
            try
            {
                // Same sequence as RunPATRTPnrCommand except that it ends with PAT_R_CNN and is
                // kept on patPnrChdCommandItem, which RunPATATPnrCommand does not read.
                List<string> tmpCmdList = new List<string>();
                tmpCmdList.Add(PNR_Command.CommandSet.Ignore);
                tmpCmdList.Add(PNR_Command.CommandSet.R + pnrNum);
                if (InfoCache.Cache.IsUseFreePid)
                {
                    tmpCmdList.Add(PNR_Command.CommandSet.AddInfantIfAny);
                }
                tmpCmdList.Add(PNR_Command.CommandSet.PAT_R_CNN);
                InfoCache.Cache.patPnrChdCommandItem.Cmd = tmpCmdList;

                RunCommand(InfoCache.Cache.patPnrChdCommandItem);
            }
            catch (TELSANOException telsanoEx)
            {
                throw telsanoEx;
            }
            catch (Exception ex)
            {
                throw new Exception("取废票编码相关异常 PAT:A 失败! \r\n" + ex.ToString());
            }
        }
        #endregion

        #region 取废票编码相关 PAT:A
        /// <summary>
        /// 取废票编码相关 PAT:A
        /// </summary>
        internal static void RunPATATPnrCommand()
        {
            try
            {
                List<string> tmpCmdList = new List<string>();
                // Starts from the list stored by RunPATRTPnrCommand, so retrieval and PAT are sent
                // again ahead of the AT_SFC step; if that list is null, AddRange throws and the
                // error is wrapped below.
                tmpCmdList.AddRange(InfoCache.Cache.patPnrCommandItem.Cmd);
                // SfcIndex is left-padded with zeros to two characters: index 3 gives AT_SFC
                // followed by "03", 12 stays "12", and 123 stays "123".
                tmpCmdList.Add(PNR_Command.CommandSet.AT_SFC + InfoCache.Cache.patPnrInfo.SfcIndex.ToString().PadLeft(2, '0'));
                tmpCmdList.Add(PNR_Command.CommandSet.Ignore);
                // A new item is run, so nothing set on it during the run is written onto
                // patPnrCommandItem, and its Cmd is a separate list built by AddRange.
                RunCommandItem item = new RunCommandItem() { Cmd = tmpCmdList };
                item.ShouldShowWaitControl = true;
                RunCommand(item);
            }
            catch (TELSANOException telsanoEx)
            {
                throw telsanoEx;
            }
            catch (Exception ex)
            {
                throw new Exception("取废票编码相关异常 PAT:A 失败! \r\n" + ex.ToString());
            }
            finally
            {
                // patPnrInfo is cleared on success and on failure, so a later call without a fresh
                // PAT result hits a null SfcIndex access and reaches the caller as a wrapped
                // exception.
                InfoCache.Cache.patPnrInfo = null;
            }
        }
        #endregion

        #region 退票指令集合 AT
        /// <summary>
        /// 退票指令集合 AT;
        /// </summary>
        internal static void RunATCommand()
        {
            try
            {
                // The run settings of sealCommandItem are copied onto a new item rather than
                // running sealCommandItem itself; Cmd is assigned by reference, so both items
                // share one list object.
                RunCommandItem item = new RunCommandItem();
                item.Cmd = InfoCache.Cache.sealCommandItem.Cmd;
                item.ShouldShowWaitControl = InfoCache.Cache.sealCommandItem.ShouldShowWaitControl;
                item.ParentControl = InfoCache.Cache.sealCommandItem.ParentControl;
                item.ParentFormName = InfoCache.Cache.sealCommandItem.ParentFormName;
                item.FormText = InfoCache.Cache.sealCommandItem.FormText;
                item.BeginItem = InfoCache.Cache.sealCommandItem.BeginItem;
                item.EndItem = InfoCache.Cache.sealCommandItem.EndItem;
                RunCommand(item);
            }
            catch (TELSANOException telsanoEx)
            {
                throw telsanoEx;
            }
            catch (Exception ex)
            {
                throw new Exception("退票指令集合 AT; 失败! \r\n" + ex.ToString());
            }
        }
        #endregion

        #region 取废票编码相关 PAT,EI
        /// <summary>
        /// 取废票编码相关 PAT,EI
        /// </summary>
        internal static void RunPATEtdzCommand(string pnrNum)
        {
            try
            {
                // Unlike RunPATRTPnrCommand, this list never includes AddInfantIfAny; it goes on
                // etdzPatCommandItem with the wait control turned on.
                List<string> tmpCmdList = new List<string>();
                tmpCmdList.Add(PNR_Command.CommandSet.Ignore);
                tmpCmdList.Add(PNR_Command.CommandSet.R + pnrNum);
                tmpCmdList.Add(PNR_Command.CommandSet.PAT_R_ADT);
                InfoCache.Cache.etdzPatCommandItem.Cmd = tmpCmdList;
                InfoCache.Cache.etdzPatCommandItem.ShouldShowWaitControl = true;
                RunOwnerPidCommand(InfoCache.Cache.etdzPatCommandItem);
            }
            catch (TELSANOException telsanoEx)
            {
                throw telsanoEx;
            }
            catch (Exception)
            {
                // The caught exception's text is dropped here, so callers get only this fixed
                // message, unlike most other methods in this class.
                throw new Exception("取废票编码相关异常 PAT,EI 失败. ");
            }
        }
        #endregion

        #region 取废票编码相关 PAT,EI儿童
        /// <summary>
        /// 取废票编码相关 PAT,EI儿童
        /// </summary>
        internal static void RunPATEtdzChdCommand(string pnrNum)
        {
            try
            {
                // Child counterpart of RunPATEtdzCommand: the same three steps ending in
                // PAT_R_CNN, stored on etdzPatChdCommandItem.
                List<string> tmpCmdList = new List<string>();
                tmpCmdList.Add(PNR_Command.CommandSet.Ignore);
                tmpCmdList.Add(PNR_Command.CommandSet.R + pnrNum);
                tmpCmdList.Add(PNR_Command.CommandSet.PAT_R_CNN);
                InfoCache.Cache.etdzPatChdCommandItem.Cmd = tmpCmdList;
                InfoCache.Cache.etdzPatChdCommandItem.ShouldShowWaitControl = true;
                RunOwnerPidCommand(InfoCache.Cache.etdzPatChdCommandItem);
            }
            catch (TELSANOException telsanoEx)
            {
                throw telsanoEx;
            }
            catch (Exception)
            {
                throw new Exception("取废票编码相关异常 PAT,EI 失败. ");
            }
        }
        #endregion

        #region 提取PNR自动化指令运行方法
        /// <summary>
        /// 提取PNR自动化指令运行方法 (测试成功)  --按PNR号
        /// </summary>
        internal static void RunETDZRTCommand(string pnrNum)
        {
            try
            {
                InfoCache.Cache.etdzRTCommandItem.ShouldShowWaitControl = true;
                InfoCache.Cache.etdzRTCommandItem.Cmd = new List<string>() { PNR_Command.CommandSet.R + pnrNum };

                // Calls RunOwnerPidCommand directly with PNRRTPN, taking the auto-run path; the
                // item's one command is also the first-command argument.
                RunOwnerPidCommand(InfoCache.Cache.etdzRTCommandItem, AutoCmdEnum.PNRRTPN);
            }
            catch (TELSANOException telsanoEx)
            {
                throw telsanoEx;
            }
            catch (Exception ex)
            {
                throw new Exception("自动化指令运行方法 (测试成功) PNR号 ：" + pnrNum + "\r\n" + ex.ToString());
            }
        }
        #endregion

        #region 在RT同时运行 电子废票相关 RR:DIFF/xn,t,w,se,de
        /// <summary>
        /// 在RT同时运行 电子废票相关 RR:DIFF/xn,t,w,se,de 
        /// </summary>
        internal static void runRRXECommand(PNRInfo4RT pib)
        {
            try
            {
                List<string> tmpCmdList = new List<string>();
                // Each sdCmdReturn entry adds its PNR index followed by IGR; for index 5 the
                // string is "5" plus IGR. Either array being null throws, and the error is wrapped
                // below.
                for (int i = 0; i < pib.sdCmdReturn.Length; i++)
                {
                    tmpCmdList.Add(pib.sdCmdReturn[i].indexInPNR.ToString() + PNR_Command.CommandSet.IGR);
                }
                // Each tktlCmdReturn entry adds TKTL, a slash and its PNR index, so index 7 gives
                // TKTL + "/7".
                for (int i = 0; i < pib.tktlCmdReturn.Length; i++)
                {
                    tmpCmdList.Add(PNR_Command.CommandSet.TKTL + "/" + pib.tktlCmdReturn[i].indexInPNR.ToString());
                }
                // The adult PAT command is added only when patEtdzInfo is set; runSFCCommand
                // checks the same field to decide whether it sends an AT_SFC step.
                if (InfoCache.Cache.patEtdzInfo != null)
                {
                    tmpCmdList.Add(PNR_Command.CommandSet.PAT_R_ADT);
                }
                InfoCache.Cache.etdzRRXECommandItem.Cmd = tmpCmdList;
                InfoCache.Cache.etdzRRXECommandItem.ShouldShowWaitControl = true;

                // No AutoCmdEnum is passed, so this list goes to CommandProcessor even though the
                // lists are built from an RT result.
                RunOwnerPidCommand(InfoCache.Cache.etdzRRXECommandItem);
            }
            catch (TELSANOException telsanoEx)
            {
                throw telsanoEx;
            }
            catch (Exception ex)
            {
                throw new Exception("在RT同时运行 电子废票相关 RR:DIFF/xn,t,w,se,de异常： \r\n" + ex.ToString());
            }
        }
        #endregion

        #region 在RT同时运行 电子废票相关 PAT儿童
        /// <summary>
        /// 在RT同时运行 电子废票相关 PAT儿童
        /// </summary>
        internal static void runPATChdCommand()
        {
            try
            {
                // Reuses etdzRRXECommandItem and overwrites the list runRRXECommand stored there.
                // When patEtdzChdInfo is null the list stays empty and the item is still run.
                List<string> tmpCmdList = new List<string>();
                if (InfoCache.Cache.patEtdzChdInfo != null)
                {
                    tmpCmdList.Add(PNR_Command.CommandSet.PAT_R_CNN);
                }
                InfoCache.Cache.etdzRRXECommandItem.Cmd = tmpCmdList;
                InfoCache.Cache.etdzRRXECommandItem.ShouldShowWaitControl = true;

                RunOwnerPidCommand(InfoCache.Cache.etdzRRXECommandItem);
            }
            catch (TELSANOException telsanoEx)
            {
                throw telsanoEx;
            }
            catch (Exception ex)
            {
                throw new Exception("在RT同时运行 电子废票相关 RR:DIFF/xn,t,w,se,de异常： \r\n" + ex.ToString());
            }
        }
        #endregion

        #region SFC相关指令集合
        /// <summary>
        /// SFC相关指令集合
        /// </summary>
        internal static void runSFCCommand()
        {
            try
            {
                // Adult PAT data wins. The child branch runs only when no adult data is cached, so
                // a run where both are set needs two calls.
                if (InfoCache.Cache.patEtdzInfo != null)
                {
                    // Pauses the calling thread for 1500 ms before the AT_SFC command is built and
                    // sent.
                    System.Threading.Thread.Sleep(1500);
                    InfoCache.Cache.etdzSFCCommandItem.Cmd = new List<string>() { PNR_Command.CommandSet.AT_SFC + InfoCache.Cache.patEtdzInfo.SfcIndex.ToString().PadLeft(2, '0') };
                    // Cleared before the run rather than after, so even a failed run leaves the
                    // next call to take the child branch or to call Change().
                    InfoCache.Cache.patEtdzInfo = null;
                    InfoCache.Cache.etdzSFCCommandItem.ShouldShowWaitControl = true;

                    RunOwnerPidCommand(InfoCache.Cache.etdzSFCCommandItem);
                }
                else if (InfoCache.Cache.patEtdzChdInfo != null)
                {
                    System.Threading.Thread.Sleep(1500);
                    // Same padding as the adult branch: a child SfcIndex of 4 gives AT_SFC
                    // followed by "04".
                    InfoCache.Cache.etdzSFCCommandItem.Cmd = new List<string>() { PNR_Command.CommandSet.AT_SFC + InfoCache.Cache.patEtdzChdInfo.SfcIndex.ToString().PadLeft(2, '0') };
                    InfoCache.Cache.patEtdzChdInfo = null;
                    InfoCache.Cache.etdzSFCCommandItem.ShouldShowWaitControl = true;

                    RunOwnerPidCommand(InfoCache.Cache.etdzSFCCommandItem);
                }
                else
                {
                    // With neither PAT result cached, no command is sent and Change() is called on
                    // etdzSFCCommandItem instead.
                    InfoCache.Cache.etdzSFCCommandItem.Change();
                }
            }
            catch (TELSANOException telsanoEx)
            {
                // Errors are shown in a message box and not rethrown, so callers do not receive
                // the exceptions caught here.
                MyMessageBox.Show(telsanoEx.Message,"Error message.");
            }
            catch (Exception ex)
            {
                MyMessageBox.Show("电子废票相关指令运行异常： \r\n" + ex.ToString());
            }
        }
        #endregion

        #region 电子废票相关指令集合
        /// <summary>
        /// 电子废票相关指令集合
        /// </summary>
        internal static void runETDZCommand()
        {
            try
            {
                // Same 1500 ms pause as runSFCCommand, taken before the single command is sent.
                System.Threading.Thread.Sleep(1500);
                RunCommandItem item = new RunCommandItem();
                item.ShouldShowWaitControl = true;

                // The printer number comes from the static InfoCache.printSettingItem, not from
                // InfoCache.Cache, and is appended directly after PRINTER.
                item.Cmd = new List<string>() { PNR_Command.CommandSet.PRINTER + InfoCache.printSettingItem.PrinterNo };
                RunOwnerPidCommand(item);
            }
            catch (TELSANOException telsanoEx)
            {
                MyMessageBox.Show(telsanoEx.Message, "Error message.");
            }
            catch (Exception ex)
            {
                MyMessageBox.Show("电子废票相关指令运行异常： \r\n" + ex.ToString());
            }
        }
        #endregion

        #region XE电子废票操作 xn/pr8
        /// <summary>
        /// XE电子废票操作 xn/pr8
        /// </summary>
        internal static void RunXeCommand(string pnrNum)
        {
            try
            {
                // The list starts as retrieval then PR8. Insert at index 1 places AddInfantIfAny
                // between them, giving three commands when IsUseFreePid is set.
                RunCommandItem item = new RunCommandItem() { Cmd = new List<string> { PNR_Command.CommandSet.R + pnrNum, PNR_Command.CommandSet.PR8 } };
                if (InfoCache.Cache.IsUseFreePid)
                {
                    item.Cmd.Insert(1, PNR_Command.CommandSet.AddInfantIfAny);
                }
                item.ShouldShowWaitControl = true;
                // xePnrCommandItem gets the same list reference, but the local item is the one
                // that is run, so run results are recorded only on the local item.
                InfoCache.Cache.xePnrCommandItem.Cmd = item.Cmd;
                RunCommand(item);
            }
            catch (TELSANOException telsanoEx)
            {
                throw telsanoEx;
            }
            catch (Exception ex)
            {
                throw new Exception("自动化指令运行方法 (测试成功) PNR号 ：" + pnrNum + "\r\n" + ex.ToString());
            }
        }
        #endregion

        #region 黑屏指令操作 IGNORE 9 废票
        /// <summary>
        /// 黑屏指令操作 IGNORE 9 废票
        /// </summary>
        internal static void RunICommand()
        {
            try
            {
                // Sends only the Ignore command through CommandProcessor, with the wait control
                // shown.
                RunCommandItem item = new RunCommandItem() { Cmd = new List<string> { PNR_Command.CommandSet.Ignore } };
                item.ShouldShowWaitControl = true;
                RunOwnerPidCommand(item);
            }
            catch (TELSANOException telsanoEx)
            {
                throw telsanoEx;
            }
            catch (Exception ex)
            {
                throw new Exception("黑屏指令操作 IGNORE 9 电子废票异常： \r\n" + ex.ToString());
            }
        }
        #endregion


        #region 运行指令
        /// <summary>
        /// 运行指令 (测试成功)
        /// </summary>
        private static void RunCommand(RunCommandItem runCommandItem)
        {
            try
            {
                // Adds no behaviour of its own; it forwards to RunOwnerPidCommand, while the
                // AutoCmdEnum overload forwards to the auto-run path.
                RunOwnerPidCommand(runCommandItem);
            }
            catch (TELSANOException telsanoEx)
            {
                throw telsanoEx;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 运行指令 未知
        /// <summary>
        /// 运行指令  未知
        /// </summary>
        private static void RunCommand(RunCommandItem runCommandItem, AutoCmdEnum autoCmdEnum)
        {
            try
            {
                RunOwnerPidCommand(runCommandItem, autoCmdEnum);
            }
            catch (TELSANOException telsanoEx)
            {
                throw telsanoEx;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 运行指令
        /// <summary>
        /// 运行指令 (测试成功)
        /// </summary>
        private static void RunOwnerPidCommand(RunCommandItem runCommandItem)
        {
            try
            {
                // Every run without an AutoCmdEnum in this class ends here.
                CommandProcessor.RunCommand(runCommandItem);
            }
            catch (TELSANOException telsanoEx)
            {
                throw telsanoEx;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 运行指令 未知
        /// <summary>
        /// 运行指令 未知
        /// </summary>
        private static void RunOwnerPidCommand(RunCommandItem runCommandItem, AutoCmdEnum autoCmdEnum)
        {
            try
            {
                IAutoRunMulCmd AutoCmdInstance = AutoRunMulCmdInterface.AutoCmdInstance;
                // Cmd[0] is read for the third argument, so Cmd must be non-null and hold at least
                // one entry; an empty list throws ArgumentOutOfRangeException.
                AutoCmdInstance.AutoRunMulCmd(runCommandItem, autoCmdEnum, runCommandItem.Cmd[0]);
            }
            catch (TELSANOException telsanoEx)
            {
                throw telsanoEx;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 错误弹窗提示
        /// <summary>
        /// 错误弹窗提示 (测试成功)
        /// </summary>
        internal static void ShowSealErrorBox()
        {
            try
            {
                // ShouldShowWaitControl also decides whether any message appears; when it is
                // false, the method returns silently.
                if (InfoCache.Cache.sealCommandItem.ShouldShowWaitControl)
                {
                    // An empty Info means nothing is left to report, so the completion text is
                    // shown; otherwise Info follows a fixed prefix.
                    if (string.IsNullOrEmpty(InfoCache.Cache.sealCommandItem.Info))
                    {
                        MyMessageBox.Show("电子废票处理已经完成.", "处理完成.");
                    }
                    else
                    {
                        MyMessageBox.Show("未出票或未完成处理：\r\n" + InfoCache.Cache.sealCommandItem.Info, "处理完成.");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a null sealCommandItem, becomes a message box, so this
                // method does not throw to its caller.
                MyMessageBox.Show("退票指令检查异常： \r\n" + ex.ToString(), "退票指令检查异常");
            }
        }
        #endregion

        #region 错误弹窗提示
        /// <summary>
        /// 错误弹窗提示 (测试成功)
        /// </summary>
        internal static void ShowEtdzSuccessBox()
        {
            try
            {
                // Reads etdzCommandItem, not sealCommandItem. Non-empty Info is shown as extra
                // details under a reminder title.
                if (InfoCache.Cache.etdzCommandItem.ShouldShowWaitControl)
                {
                    if (string.IsNullOrEmpty(InfoCache.Cache.etdzCommandItem.Info))
                    {
                        MyMessageBox.Show("电子废票处理已经完成.");
                    }
                    else
                    {
                        MyMessageBox.Show("电子废票已经妥善处理，相关信息：\r\n" + InfoCache.Cache.etdzCommandItem.Info, "提醒.");
                    }
                }
            }
            catch (Exception ex)
            {
                MyMessageBox.Show("退票指令检查异常： \r\n" + ex.ToString(), "电子废票处理异常");
            }
        }
        #endregion

        #region 错误弹窗提示
        /// <summary>
        /// 错误弹窗提示 (测试成功)
        /// </summary>
        internal static void ShowEtdzErrorBox()
        {
            try
            {
                // Same checks as ShowEtdzSuccessBox; only the prefix and title used for non-empty
                // Info differ.
                if (InfoCache.Cache.etdzCommandItem.ShouldShowWaitControl)
                {
                    if (string.IsNullOrEmpty(InfoCache.Cache.etdzCommandItem.Info))
                    {
                        MyMessageBox.Show("电子废票处理已经完成.");
                    }
                    else
                    {
                        MyMessageBox.Show("醒目提示：\r\n" + InfoCache.Cache.etdzCommandItem.Info, "电子废票做过报错.");
                    }
                }
            }
            catch (Exception ex)
            {
                MyMessageBox.Show("退票指令检查异常： \r\n" + ex.ToString(), "电子废票处理异常");
            }
        }
        #endregion

        #region 错误弹窗提示 info
        /// <summary>
        /// 错误弹窗提示 info
        /// </summary>
        internal static void ShowEtdzErrorBox(string message)
        {
            try
            {
                // Shows the given message instead of etdzCommandItem.Info, but still only when
                // etdzCommandItem.ShouldShowWaitControl is true.
                if (InfoCache.Cache.etdzCommandItem.ShouldShowWaitControl)
                {
                    MyMessageBox.Show("醒目提示：\r\n" + message, "电子废票做过报错.");
                }
            }
            catch (Exception ex)
            {
                MyMessageBox.Show("退票指令检查异常： \r\n" + ex.ToString(), "电子废票处理异常");
            }
        }
        #endregion

        #region 获取命令列表统一方法
        /// <summary>
        /// 获取命令列表统一方法
        /// </summary>
        internal static string GetItemCmdString(RunCommandItem runCommandItem)
        {
            try
            {
                // For Cmd ["A","B"] and Info "ok", the result is "## Cmd:
                // \r\nA\r\nB\r\n############# Ret: \r\nok".
                string result = "## Cmd: \r\n";
                if (runCommandItem != null && runCommandItem.Cmd != null)
                {
                    foreach (string str1 in runCommandItem.Cmd)
                    {
                        result += str1 + "\r\n";
                    }
                }
                else
                {
                    // A null item or null Cmd gives one blank line under the header, and nothing
                    // follows the Ret header.
                    result += "\r\n";
                }
                result += "############# Ret: \r\n";
                if (runCommandItem != null && runCommandItem.Cmd != null)
                {
                    result += string.IsNullOrEmpty(runCommandItem.Info) ? string.Empty : runCommandItem.Info;
                }
                return result;
            }
            catch (Exception)
            {
                // Any failure returns an empty string rather than throwing.
                return string.Empty;
            }
        }
        #endregion

        #region 取提取PNR中废票编码
        /// <summary>
        /// 取提取PNR中废票编码 (测试成功)
        /// </summary>
        internal static string GetPnrNumFromEtdzInfo(string strEtdzResult)
        {
            try
            {
                // Splits on carriage returns only and checks the pieces in order; the first piece
                // that matches is returned.
                string[] strResult = strEtdzResult.Split('\r');
                foreach (string one3 in strResult)
                {
                    // A piece qualifies when it contains JLO, KLO or PLO in upper case, and all of
                    // its text after the last slash is letters or digits. A piece ending in
                    // "/ABC123" returns "ABC123"; a piece with no slash is tested as a whole.
                    if (System.Text.RegularExpressions.Regex.IsMatch(one3, "[JKP]LO")
                        && System.Text.RegularExpressions.Regex.IsMatch(one3.Substring(one3.LastIndexOf('/') + 1), "^[A-Za-z0-9]+$"))
                    {
                        return one3.Substring(one3.LastIndexOf('/') + 1);
                    }
                }
                // An empty result means no piece qualified, and an empty input also gives it; a
                // null input throws a NullReferenceException, which is rethrown.
                return string.Empty;
            }
            catch (TELSANOException telsanoEx)
            {
                throw telsanoEx;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
