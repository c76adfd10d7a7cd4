/*
 * Runs a command item on a new thread and reports its outcome through the item's Change events.
 * RunFreePidCommand may open a wait form, fires BeginItem, then starts a thread that runs
 * RunFreePidCommandThread. The worker does not send the commands. It sets a fixed successful
 * result and logs it. It then picks a target by the last command: PAT:A, SEAT or RES copies the
 * result and display settings into a shared item in InfoCache and fires it; any other command
 * fires EndItem. On error the item is marked failed and a message box is shown. The wait form is
 * closed through closeWaitFormItem.
 */
using GARVENEX.CommonFunction;
using GARVENEX.CommonObject;
using GARVENEX.CommonObject.Control;
using System;
using System.Linq;
using System.Threading;
using System.Text.RegularExpressions;

namespace GARVENEX.GARVENEXManager
{
    /// <summary>
    /// 自由PIN 命令处理者 
    /// </summary>
    public static class FreePidCommandProcessor
    {
        /// <summary>
        /// Per-thread state: each worker thread holds its own copy of the flag it reads in its
        /// error handlers.
        /// </summary>
        [ThreadStatic]
        private static bool isErroredNeedItemChange = false;

        /// <summary>
        /// Returns as soon as the worker thread has started, so callers learn the outcome only from
        /// the item's Change events.
        /// </summary>
        public static void RunFreePidCommand(RunCommandItem runCommandItem, bool isErroredNeedItemChangeEvent)
        {
            // Also stored on the worker thread when it starts, because the worker reads this
            // field, not the argument.
            isErroredNeedItemChange = isErroredNeedItemChangeEvent;
            try
            {
                //显示等待窗体
                if (runCommandItem.ShouldShowWaitControl)
                {

                    // ParentControl takes precedence over ParentFormName; with neither, the wait
                    // form is opened under the fixed name "CommandProcessor".
                    if (runCommandItem.ParentControl != null)
                    {
                        ProgressForm.OpenWaitFormOperate(runCommandItem.ParentControl, runCommandItem.FormText);
                    }
                    else
                    {
                        if(!string.IsNullOrEmpty(runCommandItem.ParentFormName))
                            ProgressForm.OpenWaitFormOperate(runCommandItem.ParentFormName, runCommandItem.FormText);
                        else
                            ProgressForm.OpenWaitFormOperate("CommandProcessor", runCommandItem.FormText);
                    }
                
                    
                }

                // Fired on the calling thread before the worker starts, so its handlers run before
                // any result is set.
                if (runCommandItem.BeginItem != null)
                {
                    runCommandItem.BeginItem.Change();
                }

                // A new thread is created for each call instead of using the thread pool.
                ParameterizedThreadStart RunFreePidCommandStart = new ParameterizedThreadStart(o => { isErroredNeedItemChange = isErroredNeedItemChangeEvent; RunFreePidCommandThread(o); });
                Thread RunFreePidCommand = new Thread(RunFreePidCommandStart);
                RunFreePidCommand.Start(runCommandItem);


            }
            catch (TELSANOException telsaNoException)
            {
                // The worker's finally block never ran here, so the wait form is closed at this
                // point. A TELSANOException is thrown again to the caller.
                InfoCache.Cache.closeWaitFormItem.Change();
                throw telsaNoException;
            }
            catch (System.Exception ex)
            {
                // Any other exception is only shown in a message box and is not rethrown.
                InfoCache.Cache.closeWaitFormItem.Change();
                MyMessageBox.Show("执行报错：" + ex.ToString(), "提示");
            }

        }

        /// <summary>
        /// 运行命令线程
        /// </summary>
        private static void RunFreePidCommandThread(object item)
        {
            // item is the object passed to Thread.Start.
            RunCommandItem runCommandItem = item as RunCommandItem;
            try
            {
                #region 处理运行命令
                // Set before the dispatch below, so every Change handler sees an empty Info and
                // isSuccess true.
                runCommandItem.Info = string.Empty;
                runCommandItem.MulCmdOver = true;
                runCommandItem.isSuccess = true;
                
                // Info is still empty here, so the log holds only the joined command lines.
                Logger.Info("命令执行完成成" + Environment.NewLine + "命令：" +string.Join(Environment.NewLine, runCommandItem.Cmd.ToArray()) + Environment.NewLine + runCommandItem.Info.Replace("\n", Environment.NewLine));
                // Only the last command decides the branch. The patterns are anchored and ignore
                // case, so "pat:a" matches but "PAT:A1" does not. An empty Cmd list goes to the
                // final else.
                if (runCommandItem.Cmd.Count > 0 && Regex.IsMatch( runCommandItem.Cmd[runCommandItem.Cmd.Count-1],"^PAT:A$",RegexOptions.IgnoreCase))
                {
                    // Overwrites whatever an earlier command left in the shared item, then fires
                    // runCommandItem before the shared item; EndItem is not fired in this branch.
                    InfoCache.Cache.xePnrCommandItem.Info = runCommandItem.Info;
                    InfoCache.Cache.xePnrCommandItem.ShouldShowWaitControl = runCommandItem.ShouldShowWaitControl;
                    InfoCache.Cache.xePnrCommandItem.ParentControl = runCommandItem.ParentControl;
                    InfoCache.Cache.xePnrCommandItem.ParentFormName = runCommandItem.ParentFormName;
                    InfoCache.Cache.xePnrCommandItem.FormText = runCommandItem.FormText;
                    runCommandItem.Change();
                    InfoCache.Cache.xePnrCommandItem.Change();
                }
                else
                {
                    // Same pattern as the PAT:A branch, using sealCommandItem.
                    if (runCommandItem.Cmd.Count > 0 && Regex.IsMatch(runCommandItem.Cmd[runCommandItem.Cmd.Count - 1], "^SEAT$", RegexOptions.IgnoreCase))
                    {
                        InfoCache.Cache.sealCommandItem.Info = runCommandItem.Info;
                        InfoCache.Cache.sealCommandItem.ShouldShowWaitControl = runCommandItem.ShouldShowWaitControl;
                        InfoCache.Cache.sealCommandItem.ParentControl = runCommandItem.ParentControl;
                        InfoCache.Cache.sealCommandItem.ParentFormName = runCommandItem.ParentFormName;
                        InfoCache.Cache.sealCommandItem.FormText = runCommandItem.FormText;
                        runCommandItem.Change();
                        InfoCache.Cache.sealCommandItem.Change();
                    }
                    else
                    {
                        // Same pattern again, using etdzCommandItem.
                        if (runCommandItem.Cmd.Count > 0 && Regex.IsMatch(runCommandItem.Cmd[runCommandItem.Cmd.Count - 1], "^RES$", RegexOptions.IgnoreCase))
                        {
                            InfoCache.Cache.etdzCommandItem.Info = runCommandItem.Info;
                            InfoCache.Cache.etdzCommandItem.ShouldShowWaitControl = runCommandItem.ShouldShowWaitControl;
                            InfoCache.Cache.etdzCommandItem.ParentControl = runCommandItem.ParentControl;
                            InfoCache.Cache.etdzCommandItem.ParentFormName = runCommandItem.ParentFormName;
                            InfoCache.Cache.etdzCommandItem.FormText = runCommandItem.FormText;
                            runCommandItem.Change();
                            InfoCache.Cache.etdzCommandItem.Change();
                        }
                        else
                        {
                            // Only this branch fires EndItem.
                            runCommandItem.Change();
                            if (runCommandItem.EndItem != null)
                            {
                                runCommandItem.EndItem.Change();
                            }
                        }
                    }
                    
                }
                
                #endregion
            }
            catch (TELSANOException telsaNoException)
            {
                // All three handlers mark failure, but they fire Change only when this thread's
                // copy of the flag is set.
                runCommandItem.isSuccess = false;
                if (isErroredNeedItemChange)
                {
                    runCommandItem.Change();
                }

                Logger.Error(telsaNoException.ToString());
                MyMessageBox.Show(telsaNoException.Message, "错误");
            }
            catch (System.Net.WebException ex)
            {
                runCommandItem.isSuccess = false;
                if (isErroredNeedItemChange)
                {
                    runCommandItem.Change();
                }

                // Only this handler and the TELSANOException handler write to the log.
                Logger.Error(ex.ToString());
              
                // A timeout gets a fixed retry message; any other status shows the exception's own
                // message.
                if (ex.Status == System.Net.WebExceptionStatus.Timeout)
                {
                    MyMessageBox.Show("请求超时，请重试或检查你的网络是否正常");
                                                
                }
                else
                {
                    MyMessageBox.Show("执行报错：" + ex.Message);
                }
                    
              
            }
            catch (System.Exception ex)
            {
                // A general exception is shown to the user but is not logged.
                runCommandItem.isSuccess = false;
                if (isErroredNeedItemChange)
                {
                    runCommandItem.Change();
                }

                MyMessageBox.Show("执行报错：" + ex.Message);
            }
            finally
            {
                // 关闭等待窗体
                if (runCommandItem.ShouldShowWaitControl)
                {
                   
                        // Runs after success and after failure alike, but only when the item asked
                        // for a wait form.
                        InfoCache.Cache.closeWaitFormItem.Change();
                }
            }
        }
    }
}
