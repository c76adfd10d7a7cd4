/*
 * Runs one airline booking (PNR) through a carrier's B2B site on a background thread. RunPNR
 * admits the queue item into the shared running pool and starts an STA worker. RunCommandInThread
 * then gets a logged-in ICarrier, locks a MISATOR order when needed, and dispatches on the item's
 * State. The Policy state fetches fares, picks one automatically or through a dialog, commits the
 * order and can jump straight into the Pay state; the other states cancel, issue tickets or open
 * carrier pages in FrmOrders. Results reach the UI through InfoCache.Cache info objects, their
 * Change calls and the isFailedPnr list, and a finally block frees the session, unlocks platform
 * orders and removes the PNR from the pool.
 */
using GARVENEX.AirLineB2B.Controls;
using GARVENEX.AirLineB2B.OP;
using GARVENEX.CarrierClass;
using Carrier.Base;
using GARVENEX.CarrierClass.Platform;
using GARVENEX.CommonFunction;
using GARVENEX.CommonObject.Control;
using InfoCache = GARVENEX.CommonObject.InfoCache;
using GARVENEX.MISATOR;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace GARVENEX.GARVENEXManager
{
    /// <summary>
    /// pnr指令处理类
    /// </summary>
    public class PNRProcessor
    {
        /// <summary>
        /// 当前PNR对象
        /// </summary>
        public static PNRQueueInfo currentPNR;
        private static object lockObj_showPolicy = new object();
        /// <summary>
        /// Entry point for a queued PNR. The Add call on the running pool is also the guard: a
        /// worker starts only when Add returns true, so an item already in the pool is ignored
        /// until RunCommandInThread's finally block removes it. The method returns at once; all
        /// carrier calls and dialogs happen on the new thread.
        /// </summary>
        public static void RunPNR(PNRQueueInfo ci)
        {
            //只有运行池中没有的数据才执行运行
            if (InfoCache.Cache.isRunningPNR.Add(ci))
            {
                // The worker is handed its own PNR, so PNRs started one after another each run once.
                currentPNR = ci;
                // Each admitted PNR gets its own thread, so several PNRs can be processed at the
                // same time; they all share InfoCache.Cache and the static currentPNR field.
                Thread thdRunPNRLst = new Thread(ThreadRunPNRList);
                // The worker opens WinForms dialogs (login, policy selection, message boxes,
                // FrmOrders), and WinForms expects such UI on a single-threaded apartment thread.
                // The apartment state has to be set before Start, which is why it comes first.
                thdRunPNRLst.SetApartmentState(ApartmentState.STA);
                thdRunPNRLst.Start(ci);
            }
        }

        /// <summary>
        /// P令队列处理
        /// </summary>
        private static void ThreadRunPNRList(object pnr)
        {
            // Items whose OpType is "error" are dropped before any carrier work. Because
            // RunCommandInThread is never entered, its finally block does not run on this path, so
            // the entry RunPNR added to the running pool is not removed here.
            if (((PNRQueueInfo)pnr).OpType == "error")
            {
                return;
            }
            // The parameter arrives as object because it comes through Thread.Start; the cast
            // relies on RunPNR having passed a PNRQueueInfo.
            RunCommandInThread((PNRQueueInfo)pnr);
        }

        /// <summary>
        /// 运行B2B通信
        /// </summary>
        /// <param name="pqi"></param>
        private static void RunCommandInThread(PNRQueueInfo pqi)
        {
            // isV records whether this run locked a MISATOR order. The finally block unlocks only
            // when it is true, so it must stay false until BoolLockOrders has succeeded.
            bool isV = false;
            // Clears the status text of the matching platform order before any work. A status left
            // by an earlier run of the same order therefore does not linger while this run is in
            // progress.
            InfoCache.Cache.platNewOrderItem.updateState(pqi.PlatformOrderNo, "");
            // The account fields are copied into locals once. Later branches, including the Pay
            // case reached by goto, read these locals rather than pqi.carrierUserBase again.
            string pairCode = pqi.carrierUserBase.carrier;
            string pNR = pqi.PNR;
            string b2buser = pqi.carrierUserBase.b2buser;
            string b2bpwd = pqi.carrierUserBase.b2bpwd;
            string paircodeVip = pqi.carrierUserBase.vipcode;
            string linkphone = pqi.carrierUserBase.linkphone;
            string linkman = pqi.carrierUserBase.linkman;
            string ticketPrice = pqi.ticketPrice;
            // allTax starts as the queue item's value. A successful AirCommit in the Policy case
            // overwrites it with the carrier's confirmed tax, and the Pay case sends whichever
            // value it holds at that point.
            string allTax = pqi.allTax;
            string ext1 = pqi.carrierUserBase.ext1;
            // allticket, payprice and agentrate stay empty unless AirCommit succeeds in the Policy
            // case. When Pay is the starting state, or is reached from the OPOK shortcut, the
            // payment request therefore carries empty allticket and agentrate.
            string allticket = string.Empty;
            string payprice = string.Empty;
            string agentrate = string.Empty;
            // These out targets are filled only by the page operations (View, Refund, suspend,
            // resume, upgrade, void and refund detail). They are declared here because those
            // switch cases share them.
            string strCookies;
            string pf;
            string strAddree;
            // bolWork never changes, so the setup block below always runs.
            bool bolWork = true;
            // b2b stays null when carrier creation fails and the login dialog is skipped. The call
            // made on it in the finally block sits inside its own try/catch, so a null b2b there
            // is swallowed.
            ICarrier b2b = null;
            // ci describes the account and the PNR. It is passed both to GarvenexOP.getICarrier
            // and to the login dialog, and its getCarrierName supplies the policy dialog titles.
            CarrierInfo ci = new CarrierInfo();
            try
            {
                if (bolWork)
                {
                    ci.b2bUserName = b2buser;
                    ci.b2bUserPass = b2bpwd;
                    ci.carrierCode = pairCode;
                    ci.pnr = pNR;
                    // Only a true isgroup is copied. Otherwise ci keeps the value that a new
                    // CarrierInfo starts with.
                    if (pqi.isgroup)
                    {
                        ci.isgroup = true;
                    }
                    try
                    {
                        // Creation failures are swallowed. A null b2b then falls through to the
                        // login dialog below, unless the carrier is one that skips it.
                        b2b = GarvenexOP.getICarrier(ci);
                    }
                    catch
                    {
                    }
                }
                // A carrier object that exists but reports that it is logged out is treated like a
                // missing one, so it goes through the login dialog too.
                if (b2b == null || !b2b.GetLoginStatus())
                {
                    try
                    {
                        // The codes HU, CZ_CZH, HF_CZH, ZU_CZH and HX_CZH never get the login
                        // dialog here. For them the run continues with whatever b2b holds, even
                        // null. The same five codes also get the policy ticket price copied into
                        // the order further down.
                        if (pairCode != "HU" && pairCode != "CZ_CZH" && pairCode != "HF_CZH" && pairCode != "ZU_CZH" && pairCode != "HX_CZH")
                        {
                            //帐号登录
                            FrmCarrierLogin frmLogin = new FrmCarrierLogin();
                            // The dialog logs in with the same account details and hands back its
                            // connected carrier object through frmLogin.ic.
                            frmLogin.carrierInfo = ci;
                            if (frmLogin.ShowDialog() == DialogResult.OK)
                            {
                                b2b = frmLogin.ic;
                            }
                            else
                            {
                                // Cancelling the login ends the run. The finally block still frees
                                // the session and removes the PNR from the running pool.
                                return;
                            }
                        }
                    }
                    catch (System.Exception ee)
                    {
                        // Any exception while showing or using the login dialog aborts the run
                        // with a message box. No platform status is written on this path, even in
                        // auto mode.
                        MyMessageBox.Show("B2B登录发生错误！原因：" + ee.Message);
                        return;
                    }
                }
                //判断锁定订单
                if (!string.IsNullOrEmpty(pqi.PlatformCode) && pqi.PlatformCode == "MISATOR")
                {
                    // MISATOR orders are locked on the supplier side before the state is handled,
                    // whatever the State is. The result is kept in isV so that the finally block
                    // unlocks exactly the orders this run locked.
                    isV = SupplierTicket.BoolLockOrders(pqi.PlatformOrderNo);
                    if (isV == false)
                    {
                        // AUTOHAND "begin" marks an unattended run. Outcomes then go to the
                        // platform info objects and status lists instead of a modal box, and the
                        // same split between auto and manual handling repeats through the rest of
                        // the method.
                        if (pqi.AUTOHAND == "begin")
                        {
                            InfoCache.Cache.PlatformTktInfo.Info = "订单：" + pqi.PlatformOrderNo + "已取消出票！";
                            InfoCache.Cache.PlatformTktInfo.Change();
                            // "锁定失败" is the status text this method writes for MISATOR orders that
                            // did not get through, whether the lock, the fare search or the commit
                            // failed.
                            InfoCache.Cache.platNewOrderItem.updateState(pqi.PlatformOrderNo, "锁定失败");
                        }
                        else
                        {
                            MyMessageBox.Show("订单：" + pqi.PlatformOrderNo + "已取消出票！");
                        }
                        return;
                    }
                }
                // The State decides the operation. Policy can continue into Pay through goto case,
                // so a PNR that starts at Policy may end at OK within one run. Every other case
                // does a single operation and then breaks.
                switch (pqi.State)
                {
                    case PNRState.Policy:
                        #region 获取政策
                        {
                            // PolicyIn asks the carrier for the fares that apply to this PNR. The
                            // source eps is always EnumPolicySource.jin here, and the price and
                            // tax come from the queue item.
                            PolicyIn pin = new PolicyIn();
                            pin.pnr = pNR;
                            pin.vipcode = paircodeVip;
                            pin.eps = EnumPolicySource.jin;
                            pin.ticketprice = ticketPrice;
                            pin.totaltax = allTax;
                            // The contact phone for the fare search comes from the logged-in
                            // carrier object, not from the account's linkphone. The account's
                            // linkphone is still used later for the order and payment requests.
                            pin.linkphone = b2b.GetLinkPhone();
                            pin.linkman = linkman;
                            pin.Ext1 = ext1;
                            PolicyReply pr = new PolicyReply();
                            try
                            {
                                // If the fare search throws, the run ends with a message box even
                                // in auto mode. No platform status or failed-PNR entry is written
                                // for this failure.
                                b2b.AirGetPolicy(pin, out pr);
                            }
                            catch (System.Exception exp)
                            {
                                MyMessageBox.Show(exp.Message, "错误");
                                return;
                            }
                            #region 取政策结果信息处理
                            // When pr.flag is false, all policy handling is skipped and control
                            // goes to the error report at the end of this case.
                            if (pr.flag)
                            {
                                // In auto mode the carrier's list is narrowed to the policies a
                                // platform order can use: the pay price must lie within the
                                // order's bounds, and the ticket price must equal the platform's
                                // ticket price.
                                if (pqi.AUTOHAND == "begin" && pr.PolicyDataList != null && pr.PolicyDataList.Count > 0)
                                {
                                    // Both bounds are inclusive. Example: with MinPayPrice 900 and
                                    // MaxPayPrice 1000, policies paying 880, 950 and 1000 keep 950
                                    // and 1000. Convert.ToDecimal throws on a payprice that is not
                                    // a number, and that exception reaches the outer catch.
                                    List<PolicyData> pds = pr.PolicyDataList.FindAll(delegate (PolicyData p) { return Convert.ToDecimal(p.payprice) >= pqi.MinPayPrice && Convert.ToDecimal(p.payprice) <= pqi.MaxPayPrice; });
                                    // The ticket price filter removes items from a copy, because
                                    // removing them from pds while the foreach walks it would
                                    // throw.
                                    List<PolicyData> pds1 = new List<PolicyData>(pds);
                                    foreach (PolicyData p in pds)
                                    {
                                        // Continuing the example with platTicketPrice 1100: a kept
                                        // policy with ticketprice 1100 stays and one with 1050 is
                                        // removed. The comparison is done on decimals, so "1100"
                                        // and "1100.00" count as equal.
                                        if (Convert.ToDecimal(p.ticketprice) != Convert.ToDecimal(pqi.platTicketPrice))
                                        {
                                            pds1.Remove(p);
                                        }
                                    }
                                    // An empty result after filtering always ends the run in auto
                                    // mode: MISATOR orders are marked as lock failed, and other
                                    // platforms are queued as failed PNRs.
                                    if (pds1.Count == 0)
                                    {
                                        if (pqi.PlatformCode == "MISATOR")
                                        {
                                            InfoCache.Cache.PlatformTktInfo.Info = "订单：" + pqi.PlatformOrderNo + "、该代码无此运价，请联系航司人员添加运价！";
                                            InfoCache.Cache.PlatformTktInfo.Change();
                                            InfoCache.Cache.platNewOrderItem.updateState(pqi.PlatformOrderNo, "锁定失败");
                                            return;
                                        }
                                        else
                                        {
                                            InfoCache.Cache.OtherPlatformTktInfo.Info = "订单：" + pqi.PlatformOrderNo + "、该代码无此运价，请联系航司人员添加运价！";
                                            InfoCache.Cache.OtherPlatformTktInfo.Change();
                                            pqi.Error_msg = "该代码无此运价，请联系航司人员添加运价！";
                                            InfoCache.Cache.isFailedPnr.Add(pqi);
                                        }
                                        return;
                                    }
                                    // The filtered list replaces the carrier's list, so the policy
                                    // choice further down sees only matching policies.
                                    pr.PolicyDataList = pds1;
                                }
                                // An empty list does not end the run by itself. The reply message
                                // decides what happens: no message is a failure, and a message may
                                // carry an order that has already been placed.
                                if (pr.PolicyDataList == null || pr.PolicyDataList.Count == 0)
                                {
                                    // No policies and no message means that no usable fare exists
                                    // for this PNR.
                                    if (string.IsNullOrEmpty(pr.message))
                                    {
                                        if (pqi.AUTOHAND == "begin")
                                        {
                                            if (pqi.PlatformCode == "MISATOR")
                                            {
                                                InfoCache.Cache.PlatformTktInfo.Info = "订单：" + pqi.PlatformOrderNo + "、该代码无此运价，请联系航司人员添加运价！";
                                                InfoCache.Cache.PlatformTktInfo.Change();
                                                InfoCache.Cache.platNewOrderItem.updateState(pqi.PlatformOrderNo, "锁定失败");
                                                return;
                                            }
                                            else
                                            {
                                                InfoCache.Cache.OtherPlatformTktInfo.Info = "订单：" + pqi.PlatformOrderNo + "、该代码无此运价，请联系航司人员添加运价！";
                                                InfoCache.Cache.OtherPlatformTktInfo.Change();
                                                pqi.Error_msg = "该代码无此运价，请联系航司人员添加运价！";
                                                InfoCache.Cache.isFailedPnr.Add(pqi);
                                                return;
                                            }
                                        }
                                        MyMessageBox.Show("没有符合的政策！", "错误");
                                        return;
                                    }
                                    // A message starting with "OPOK" is read as an order already
                                    // placed. It is split on ':', field 1 is stored as the airline
                                    // order number and field 3 as the pay price, so at least four
                                    // fields are required.
                                    if (pr.message.StartsWith("OPOK"))
                                    {
                                        #region
                                        // Example: "OPOK:B123:x:860" splits into four fields,
                                        // which gives AirOrderNO "B123" and payPrice "860"; field
                                        // 2 is not used.
                                        string[] ss = pr.message.Split(':');
                                        if (ss.Length >= 4)
                                        {
                                            // Change is raised both before and after State,
                                            // AirOrderNO and payPrice are updated, so listeners
                                            // see the order once before and once after the update.
                                            InfoCache.Cache.b2bNewOrderItem.Change();
                                            pqi.State = PNRState.Pay;
                                            pqi.AirOrderNO = ss[1];
                                            pqi.payPrice = ss[3];
                                            InfoCache.Cache.b2bNewOrderItem.Change();
                                            bool showXFR = false;
                                            // Only manual runs are asked to confirm. In auto mode
                                            // showXFR stays false, so an OPOK reply is never paid
                                            // automatically and is reported as a cancelled policy
                                            // instead.
                                            if (pqi.AUTOHAND != "begin")
                                            {
                                                string mesage = string.Empty;
                                                // Exactly four fields produce a built summary, and
                                                // exactly six use field 5 as the prompt text. Any
                                                // other count of four or more leaves the prompt
                                                // empty but still asks for confirmation.
                                                if (ss.Length == 4)
                                                {
                                                    mesage = "政策内容：\r\n"
                                                       + "PNR 编号：" + pqi.PNR + "\r\n"
                                                       + "B2B 订单号：" + ss[1] + "\r\n"
                                                       + "出票价格：" + ss[3] + "\r\n"
                                                       + "确定要支付吗?";
                                                }
                                                else if (ss.Length == 6)
                                                {
                                                    mesage = ss[5] + "\r\n支付政策";
                                                }
                                                if (System.Windows.Forms.DialogResult.OK == MyMessageBox.Show(mesage, "操作提示", MessageBoxButtons.OKCancel)) showXFR = true;
                                            }
                                            else
                                            {
                                                showXFR = false;
                                            }
                                            if (showXFR)//直接运行支付功能！
                                            {
                                                // Jumps into the Pay case with State already Pay and
                                                // with AirOrderNO and payPrice taken from the
                                                // message. allticket and agentrate are still empty
                                                // at this point.
                                                goto case PNRState.Pay;
                                            }
                                            else
                                            {
                                                if (pqi.AUTOHAND == "begin")
                                                {
                                                    if (pqi.PlatformCode == "MISATOR")
                                                    {
                                                        InfoCache.Cache.PlatformTktInfo.Info = "订单：" + pqi.PlatformOrderNo + "取消政策！";
                                                        InfoCache.Cache.PlatformTktInfo.Change();
                                                    }
                                                    else
                                                    {
                                                        InfoCache.Cache.OtherPlatformTktInfo.Info = "订单：" + pqi.PlatformOrderNo + "取消政策！";
                                                        InfoCache.Cache.OtherPlatformTktInfo.Change();
                                                        pqi.Error_msg = "订单：" + pqi.PlatformOrderNo + "取消政策！";
                                                        InfoCache.Cache.isFailedPnr.Add(pqi);
                                                    }
                                                    return;
                                                }
                                                else
                                                {
                                                    // A manual cancellation only shows a note. The queue
                                                    // item stays in state Pay with its airline order
                                                    // number set.
                                                    MessageBox.Show("取消支付！");
                                                }
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            // Fewer than four fields after OPOK ends the run with
                                            // a plain message box, in auto and manual mode alike.
                                            MessageBox.Show("订单有问题！");
                                            return;
                                        }
                                        #endregion
                                    }
                                    // A non-empty message that does not start with "OPOK" ends the
                                    // run without any report.
                                    return;
                                }
                                // From here on the policy list is non-empty: one policy is chosen,
                                // turned into an OrderIn and committed with AirCommit.
                                OrderIn oin = new OrderIn();
                                PolicyData pd = new PolicyData();
                                if (pqi.AUTOHAND == "begin")
                                {
                                    // Auto mode picks a policy without asking. A single policy is
                                    // taken as it is; with several, the lowest pay price wins.
                                    if (pr.PolicyDataList.Count == 1)
                                    {
                                        pd = pr.PolicyDataList[0];
                                    }
                                    else
                                    {
                                        foreach (PolicyData p in pr.PolicyDataList)
                                        {
                                            // pd starts as an empty PolicyData. While its
                                            // agentrate is null, the current item replaces it;
                                            // after that only a strictly lower payprice does, so
                                            // among equal prices the earlier one stays. Example:
                                            // pay prices 980, 950 and 950 select the first 950.
                                            if (pd == null || pd.agentrate == null)
                                            {
                                                pd = p;
                                            }
                                            else
                                            {
                                                if (Convert.ToDecimal(p.payprice) < Convert.ToDecimal(pd.payprice))
                                                {
                                                    pd = p;
                                                }
                                            }
                                        }
                                    }
                                    // In auto mode the order contact comes from the account
                                    // settings. In manual mode the values are read back from the
                                    // dialog, which starts from those same settings.
                                    oin.vipcode = paircodeVip;
                                    oin.linktel = linkphone;
                                    oin.linkman = linkman;
                                    pqi.selectPolicy = pd;
                                }
                                else
                                {
                                    #region
                                    // pr.isInternet selects the dialog for international policies.
                                    // Both dialogs are filled and read back the same way, except
                                    // that only the domestic one receives ext1.
                                    if (pr.isInternet)
                                    {
                                        XFrmSelInternationalPolicy frmSelPolicy = new XFrmSelInternationalPolicy();
                                        frmSelPolicy.Text = ci.getCarrierName() + pNR + "的政策";
                                        frmSelPolicy.paircode = pairCode;
                                        frmSelPolicy.paircodevip = pin.vipcode;
                                        frmSelPolicy.phone = pqi.carrierUserBase.linkphone;
                                        frmSelPolicy.linkman = pqi.carrierUserBase.linkman;
                                        frmSelPolicy.title = "请选择" + ci.getCarrierName() + b2buser + "订单编号： " + pNR + "的政策";
                                        foreach (PolicyData p in pr.PolicyDataList)
                                        {
                                            frmSelPolicy.ps.Add(p);
                                        }
                                        #region
                                        if (pr.rt != null)
                                        {
                                            // pr.rt holds the raw PNR lines. They are shown in the
                                            // dialog and later parsed for passengers when the
                                            // queue item has none.
                                            frmSelPolicy.pnrinfo.AddRange(pr.rt);
                                        }
                                        try
                                        {
                                            // A failure while setting the fare data is logged, and
                                            // the dialog still opens without it.
                                            frmSelPolicy.pf = pr.fl;
                                        }
                                        catch (System.Exception ex)
                                        {
                                            Logger.Error("王明302302=" + ex.ToString());
                                        }
                                        try
                                        {
                                            if (pr.ins != null)
                                            {
                                                frmSelPolicy.ins = pr.ins;
                                            }
                                        }
                                        catch
                                        {
                                        }
                                        #endregion

                                        // The dialog blocks this worker thread until the user
                                        // picks a policy or closes the window.
                                        DialogResult dr = frmSelPolicy.ShowDialog();
                                        if (dr == DialogResult.OK)
                                        {
                                            // On confirmation the PNR moves to state Order and its
                                            // running pool entry is refreshed before the order is
                                            // committed.
                                            pqi.State = PNRState.Order;
                                            InfoCache.Cache.isRunningPNR.update(pqi);
                                            pd = frmSelPolicy.GetSelectedPolicy();
                                            pqi.selectPolicy = pd;
                                            oin.vipcode = frmSelPolicy.paircodevip;
                                            oin.linktel = frmSelPolicy.phone;
                                            oin.linkman = frmSelPolicy.linkman;
                                            oin.needInsurance = frmSelPolicy.NeedInsurance;
                                            oin.insPay = frmSelPolicy.insPay;
                                        }
                                        else
                                        {
                                            try
                                            {
                                                // Closing the dialog without a choice marks the
                                                // platform order as handled manually at the client
                                                // and ends the run. A failure to write that status
                                                // is ignored.
                                                InfoCache.Cache.platNewOrderItem.updateState(pqi.PlatformOrderNo, "客户端手工处理");
                                            }
                                            catch
                                            {
                                            }
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // Domestic policy dialog; apart from ext1 it is filled and
                                        // read back exactly like the international one above.
                                        XFrmSelPolicy frmSelPolicy = new XFrmSelPolicy();
                                        frmSelPolicy.Text = ci.getCarrierName() + pNR + "的政策";
                                        frmSelPolicy.paircode = pairCode;
                                        frmSelPolicy.paircodevip = pin.vipcode;
                                        frmSelPolicy.phone = pqi.carrierUserBase.linkphone;
                                        frmSelPolicy.linkman = pqi.carrierUserBase.linkman;
                                        frmSelPolicy.ext1 = pqi.carrierUserBase.ext1;
                                        frmSelPolicy.title = "请选择" + ci.getCarrierName() + b2buser + "订单编号： " + pNR + "的政策";
                                        foreach (PolicyData p in pr.PolicyDataList)
                                        {
                                            frmSelPolicy.ps.Add(p);
                                        }
                                        #region
                                        if (pr.rt != null)
                                        {
                                            frmSelPolicy.pnrinfo.AddRange(pr.rt);
                                        }
                                        try
                                        {
                                            frmSelPolicy.pf = pr.fl;
                                        }
                                        catch (System.Exception ex)
                                        {
                                            Logger.Error("王明302302=" + ex.ToString());
                                        }
                                        try
                                        {
                                            if (pr.ins != null)
                                            {
                                                frmSelPolicy.ins = pr.ins;
                                            }
                                        }
                                        catch
                                        {
                                        }
                                        #endregion

                                        DialogResult dr = frmSelPolicy.ShowDialog();
                                        if (dr == DialogResult.OK)
                                        {
                                            pqi.State = PNRState.Order;
                                            InfoCache.Cache.isRunningPNR.update(pqi);
                                            pd = frmSelPolicy.GetSelectedPolicy();
                                            pqi.selectPolicy = pd;
                                            oin.vipcode = frmSelPolicy.paircodevip;
                                            oin.linktel = frmSelPolicy.phone;
                                            oin.linkman = frmSelPolicy.linkman;
                                            oin.needInsurance = frmSelPolicy.NeedInsurance;
                                            oin.insPay = frmSelPolicy.insPay;
                                        }
                                        else
                                        {
                                            try
                                            {
                                                // As in the international branch, closing without a
                                                // choice records manual handling and ends the run.
                                                InfoCache.Cache.platNewOrderItem.updateState(pqi.PlatformOrderNo, "客户端手工处理");
                                            }
                                            catch
                                            {
                                            }
                                            return;
                                        }
                                    }
                                    #endregion
                                }

                                // The order request takes its amounts and policy id from the
                                // chosen policy and fd from the policy reply. For an auto-mode
                                // platform order these are the filtered, cheapest values.
                                oin.allticket = pd.allticket;
                                oin.totaltax = pd.alltax;
                                oin.agentrate = pd.agentrate;
                                // payprice is the one amount converted to decimal here. A value
                                // that is not a number throws and ends the run through the outer
                                // catch.
                                oin.payprice = Convert.ToDecimal(pd.payprice);
                                oin.pnr = pqi.PNR;
                                oin.smallPNR = pqi.SmallPNR;
                                oin.policyid = pd.policyid;
                                oin.fd = pr.fd;
                                // The same five carrier codes that skip the login dialog also send
                                // the policy's ticket price. allticket is assigned again with the
                                // same value set above.
                                if (pairCode == "HU" || pairCode == "CZ_CZH" || pairCode == "HF_CZH" || pairCode == "ZU_CZH" || pairCode == "HX_CZH")
                                {
                                    oin.ticketprice = pd.ticketprice;
                                    oin.allticket = pd.allticket;
                                }

                                // Passenger data on the queue item is used first. Otherwise it is
                                // rebuilt from the raw PNR lines in the policy reply, and if
                                // neither gives anything, oin.lpi keeps its default.
                                if (pqi.passengersinfos != null && pqi.passengersinfos.Count > 0)
                                {
                                    oin.lpi = pqi.passengersinfos;
                                }
                                else
                                {
                                    if (pr.rt != null && pr.rt.Count > 0)
                                    {
                                        string pnrText = string.Empty;
                                        foreach (string ss in pr.rt)
                                        {
                                            // Every line is followed by ';'. A line that already
                                            // begins with "RT" gets a second "RT" in front, so
                                            // "RTABC" becomes "RTRTABC;". The trailing ';' leaves
                                            // an empty last segment after splitting.
                                            if (!ss.StartsWith("RT"))
                                            {
                                                pnrText += ss + ";";
                                            }
                                            else
                                            {
                                                pnrText += "RT" + ss + ";";
                                            }
                                        }
                                        // The carrier code chooses the parsing rules. Only names
                                        // and ID numbers are carried into the order; sequence
                                        // numbers are dropped.
                                        List<CommTktInfo> lpci = getpassengerInfo(oin.pnr, pnrText, pairCode);
                                        if (lpci != null && lpci.Count > 0)
                                        {
                                            List<PassengersInfo> lpi = new List<PassengersInfo>();
                                            foreach (CommTktInfo cti in lpci)
                                            {
                                                PassengersInfo pinfo = new PassengersInfo();
                                                pinfo.PassengerName = cti.name;
                                                pinfo.IdNo = cti.id;
                                                lpi.Add(pinfo);
                                            }
                                            oin.lpi = lpi;
                                        }
                                    }
                                }
                                // or starts as an empty reply. If AirCommit throws, the exception
                                // is only logged, and the branch below reads the flag and message
                                // of that empty reply.
                                OrderReply or = new OrderReply();
                                #region B2B下单

                                try
                                {
                                    b2b.AirCommit(oin, out or);
                                }
                                catch (System.Exception ee)
                                {
                                    Logger.Error("b2b错误" + ee.ToString());
                                }
                                #endregion
                                if (or.flag)
                                {
                                    // The confirmed amounts overwrite the locals, so the Pay case
                                    // sends what the carrier returned for this order rather than
                                    // the queue item's values.
                                    payprice = or.payprice;
                                    allTax = or.totaltax;
                                    allticket = or.allticket;
                                    agentrate = or.agentrate;
                                    InfoCache.Cache.b2bNewOrderItem.Change();
                                    pqi.State = PNRState.Pay;
                                    pqi.AirOrderNO = or.b2borderno;
                                    pqi.payPrice = or.payprice;
                                    InfoCache.Cache.b2bNewOrderItem.Change();
                                    bool showXFR = false;
                                    // A confirmation prompt appears only when the base setting
                                    // OpType is "AllIn" and the run is manual. Auto mode, and
                                    // manual runs with any other OpType, go straight to payment.
                                    if (InfoCache.Cache.b2bBaseSetting.OpType == "AllIn" && pqi.AUTOHAND != "begin")
                                    {
                                        //半自动模式，这里要提示用户是否需要支付请自已选择！
                                        #region
                                        string mesage = string.Empty;

                                        if (string.IsNullOrEmpty(or.message))
                                        {
                                            mesage = "\r\n确定支付吗?";
                                        }
                                        else
                                        {
                                            mesage = or.message + "\r\n确定支付吗?";
                                        }
                                        if (System.Windows.Forms.DialogResult.OK == MyMessageBox.Show(mesage, "操作提示", MessageBoxButtons.OKCancel)) showXFR = true;
                                        #endregion
                                    }
                                    else
                                    {
                                        showXFR = true;
                                    }
                                    if (showXFR)//直接运行支付功能！
                                    {
                                        // State, AirOrderNO and payPrice were set just above, so
                                        // the Pay case works on the order that was just committed.
                                        goto case PNRState.Pay;
                                    }
                                    else
                                    {
                                        if (pqi.AUTOHAND == "begin")//第三方平台需要提示信息
                                        {
                                            if (pqi.PlatformCode == "MISATOR")
                                            {
                                                InfoCache.Cache.PlatformTktInfo.Info = "订单：" + pqi.PlatformOrderNo + "取消支付！";
                                                InfoCache.Cache.PlatformTktInfo.Change();
                                            }
                                            else
                                            {
                                                InfoCache.Cache.OtherPlatformTktInfo.Info = "订单：" + pqi.PlatformOrderNo + "取消支付！";
                                                InfoCache.Cache.OtherPlatformTktInfo.Change();
                                                pqi.Error_msg = "取消支付！";
                                                InfoCache.Cache.isFailedPnr.Add(pqi);
                                            }
                                        }
                                        else
                                        {
                                            // A declined prompt leaves the queue item in state Pay
                                            // with its airline order number set; nothing is paid.
                                            MessageBox.Show(pqi.PNR + "取消支付！");
                                        }
                                    }
                                }
                                else
                                {
                                    // Commit failure. In auto mode or.message is passed to the
                                    // platform info; MISATOR orders are also marked with the lock
                                    // failure status and other platforms are queued as failed.
                                    if (pqi.AUTOHAND == "begin")//第三方平台需要提示信息
                                    {
                                        if (pqi.PlatformCode == "MISATOR")
                                        {
                                            InfoCache.Cache.PlatformTktInfo.Info = "订单：" + pqi.PlatformOrderNo + "B2B下单失败!失败原因:" + or.message;
                                            InfoCache.Cache.PlatformTktInfo.Change();
                                            InfoCache.Cache.platNewOrderItem.updateState(pqi.PlatformOrderNo, "锁定失败");
                                        }
                                        else
                                        {
                                            try
                                            {
                                                InfoCache.Cache.OtherPlatformTktInfo.Info = "订单：" + pqi.PlatformOrderNo + "B2B下单失败!失败原因:" + or.message;
                                                InfoCache.Cache.OtherPlatformTktInfo.Change();
                                                pqi.Error_msg = "B2B下单失败!失败原因:" + or.message;
                                                InfoCache.Cache.isFailedPnr.Add(pqi);
                                            }
                                            catch
                                            {

                                            }
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show("PNR:" + pqi.PNR + ";下单错误！" + "原因：" + or.message, "PNR:" + pqi.PNR + "下单错误！");
                                    }
                                }
                            }
                            #endregion
                            else
                            #region
                            {
                                // The fare search itself failed. pr.message is the only
                                // explanation passed on, and MISATOR gets a generic error text
                                // without it.
                                if (pqi.AUTOHAND == "begin")//第三方平台需要提示信息
                                {
                                    if (pqi.PlatformCode == "MISATOR")
                                    {
                                        InfoCache.Cache.PlatformTktInfo.Info = "订单：" + pqi.PlatformOrderNo + "错误";
                                        InfoCache.Cache.PlatformTktInfo.Change();
                                        InfoCache.Cache.platNewOrderItem.updateState(pqi.PlatformOrderNo, "锁定失败");
                                    }
                                    else
                                    {
                                        try
                                        {
                                            InfoCache.Cache.OtherPlatformTktInfo.Info = "订单：" + pqi.PlatformOrderNo + "错误" + pr.message;
                                            InfoCache.Cache.OtherPlatformTktInfo.Change();
                                            pqi.Error_msg = "错误" + pr.message;
                                            InfoCache.Cache.isFailedPnr.Add(pqi);
                                        }
                                        catch
                                        {

                                        }
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(pr.message, "PNR:" + pqi.PNR + "操作失败！");
                                }
                            }
                            #endregion
                            break;
                        }
                    #endregion
                    // Entered either when the queue item's State is Pay at the start, or by goto
                    // from the Policy case after an order is placed. Without a configured payment
                    // account number the run stops with a setup hint, in auto mode too.
                    case PNRState.Pay:
                        #region 支付
                        {
                            if (string.IsNullOrEmpty(InfoCache.Cache.b2bPaymentItem.accountno))
                            {
                                MyMessageBox.Show("您还没有设置支付宝帐号！请选择快捷菜单“设置”--》“支付配置”选项进行设置！");
                                return;
                            }
                            // Marks the platform order with the "已锁位" status before paying and
                            // refreshes the running pool entry, once per payment attempt.
                            InfoCache.Cache.platNewOrderItem.updateState(pqi.PlatformOrderNo, "已锁位");
                            #region 一个PNR只需运行支付指令一次
                            InfoCache.Cache.isRunningPNR.update(pqi);
                            #endregion
                            //支付
                            PaymentIn pin = new PaymentIn();
                            // payprice comes from pqi (set by the Policy case or already present
                            // on the item), while allticket, agentrate and totaltax come from the
                            // locals. callbackurl is always empty.
                            pin.payaccount = InfoCache.Cache.b2bPaymentItem.accountno;
                            pin.b2borderno = pqi.AirOrderNO;
                            pin.callbackurl = "";
                            pin.payprice = pqi.payPrice;
                            pin.platformorderno = pqi.PlatformOrderNo;
                            pin.pnr = pqi.PNR;
                            pin.source = pqi.PlatformCode;
                            pin.allticket = allticket;
                            pin.agentrate = agentrate;
                            pin.totaltax = allTax;
                            pin.linkphone = linkphone;
                            pin.linkman = linkman;

                            PaymentReply pcr = new PaymentReply();
                            // This call has no try of its own. An exception goes to the method's
                            // outer catch, which shows its message, and no platform status or
                            // failed entry is written.
                            b2b.AirPaymentTicketSync(pin, out pcr);
                            #region 支付信息
                            if (pcr.flag)
                            {
                                // On success the platform order item is removed, the PNR becomes
                                // OK with the ticket data from the reply, and the pool and order
                                // list are refreshed.
                                InfoCache.Cache.platNewOrderItem.Remove(pqi.PlatformOrderNo);
                                pqi.State = PNRState.OK;
                                pqi.lcti = pcr.lcti;
                                InfoCache.Cache.isRunningPNR.update(pqi);
                                InfoCache.Cache.b2bNewOrderItem.Change();

                                // For carrier HO the run stops after a message box: no platform
                                // notice, no ticket return to the platform and no ticket window,
                                // in auto and manual mode alike.
                                if (pqi.carrierUserBase.carrier == "HO")
                                {
                                    MyMessageBox.Show(pqi.PNR + "支付已成功");
                                    break;
                                }
                                else if (!string.IsNullOrEmpty(pqi.PlatformCode))
                                {
                                    if (pqi.PlatformCode == "MISATOR")
                                    {
                                        InfoCache.Cache.PlatformTktInfo.Info = "订单：" + pqi.PlatformOrderNo + "下单成功！";
                                        InfoCache.Cache.PlatformTktInfo.Change();
                                    }
                                    else
                                    {
                                        InfoCache.Cache.OtherPlatformTktInfo.Info = "订单：" + pqi.PlatformOrderNo + "下单成功！";
                                        InfoCache.Cache.OtherPlatformTktInfo.Change();
                                    }
                                }
                                // Auto mode hands the tickets back to the order's platform.
                                // MISATOR uses BoolOutTicketByOrderNo, while Y8, B5 and JR use
                                // their platform client's ReturnTicket. Any exception here is only
                                // logged, so the run still ends normally.
                                if (pqi.AUTOHAND == "begin")
                                {
                                    try
                                    {
                                        if (pqi.PlatformCode == "MISATOR")
                                        {
                                            // The returned boolean only picks the message. The
                                            // status written afterwards is the same for both
                                            // outcomes.
                                            bool _onFlag = SupplierTicket.BoolOutTicketByOrderNo(pqi);
                                            if (_onFlag)
                                            {
                                                InfoCache.Cache.PlatformTktInfo.Info = "订单：" + pqi.PlatformOrderNo + "出票成功！";
                                            }
                                            else
                                            {
                                                InfoCache.Cache.PlatformTktInfo.Info = "订单：" + pqi.PlatformOrderNo + "出票获取异常，请登录系统查看！";
                                            }
                                            InfoCache.Cache.PlatformTktInfo.Change();
                                            InfoCache.Cache.platNewOrderItem.updateState(pqi.PlatformOrderNo, "下单成功！");
                                        }
                                        else
                                        {
                                            // Only Y8, B5 and JR have platform clients here. Any
                                            // other non-MISATOR code skips the ticket return
                                            // silently.
                                            IPlatform p = null;
                                            if (pqi.PlatformCode == "Y8")
                                                p = new PlatformY8(InfoCache.Cache.PlatformY8Setting);
                                            else if (pqi.PlatformCode == "B5")
                                                p = new PlatformB5(InfoCache.Cache.PlatformB5Setting);
                                            else if (pqi.PlatformCode == "JR")
                                                p = new PlatformJR(InfoCache.Cache.PlatformJRSetting);
                                            if (p != null)
                                            {
                                                // pqi.lcti holds the tickets from the payment reply.
                                                // An empty list means there is nothing to return, so
                                                // the order is queued as failed with a missing-ID
                                                // message.
                                                if (pqi.lcti.Count > 0)
                                                {
                                                    PlatformReturnTkt pre = new PlatformReturnTkt();
                                                    pre.commInfo = pqi.lcti;
                                                    pre.NewPnr = "";
                                                    pre.OrderID = pqi.PlatformOrderNo;

                                                    string msg = string.Empty;
                                                    if (p.ReturnTicket(pre, out msg))
                                                    {
                                                        InfoCache.Cache.OtherPlatformTktInfo.Info = "订单：" + pqi.PlatformOrderNo + "出票成功！";
                                                        // PlatformBackSuccess is read by the finally block,
                                                        // which skips the Y8 and JR unlock for an order
                                                        // whose tickets were returned.
                                                        pqi.TicketState = TicketState.PlatformBackSuccess;
                                                    }
                                                    else
                                                    {
                                                        InfoCache.Cache.OtherPlatformTktInfo.Info = "订单：" + pqi.PlatformOrderNo + "回传订单失败：" + msg;
                                                        pqi.Error_msg = "出票获取异常，请登录系统查看！";
                                                        InfoCache.Cache.isFailedPnr.Add(pqi);
                                                    }
                                                    InfoCache.Cache.OtherPlatformTktInfo.Change();
                                                }
                                                else
                                                {
                                                    InfoCache.Cache.OtherPlatformTktInfo.Info = "订单：" + pqi.PlatformOrderNo + "异常，没有获取到证件号码！";
                                                    InfoCache.Cache.OtherPlatformTktInfo.Change();
                                                    pqi.Error_msg = "异常，没有获取到证件号码！";
                                                    InfoCache.Cache.isFailedPnr.Add(pqi);
                                                }
                                            }
                                        }
                                    }
                                    catch (System.Exception ee)
                                    {
                                        GARVENEX.CommonFunction.Logger.Info("自动出票失败：" + ee.Message);
                                    }
                                }
                                else
                                {
                                    #region 手动操作
                                    // Manual mode does the same ticket return. Here failures only
                                    // set Error_msg and the info text; nothing is added to
                                    // isFailedPnr.
                                    if (!string.IsNullOrEmpty(pqi.PlatformCode))
                                    {
                                        if (pqi.PlatformCode == "MISATOR")
                                        {
                                            bool _onFlag = SupplierTicket.BoolOutTicketByOrderNo(pqi);
                                            if (_onFlag)
                                            {
                                                InfoCache.Cache.PlatformTktInfo.Info = "订单：" + pqi.PlatformOrderNo + "出票成功！";
                                            }
                                            else
                                            {
                                                InfoCache.Cache.PlatformTktInfo.Info = "订单：" + pqi.PlatformOrderNo + "出票获取异常，请登录系统查看！";
                                            }
                                            InfoCache.Cache.PlatformTktInfo.Change();
                                        }
                                        else
                                        {
                                            IPlatform p = null;
                                            if (pqi.PlatformCode == "Y8")
                                                p = new PlatformY8(InfoCache.Cache.PlatformY8Setting);
                                            else if (pqi.PlatformCode == "B5")
                                                p = new PlatformB5(InfoCache.Cache.PlatformB5Setting);
                                            else if (pqi.PlatformCode == "JR")
                                                p = new PlatformJR(InfoCache.Cache.PlatformJRSetting);
                                            if (p != null)
                                            {
                                                if (pqi.lcti.Count > 0)
                                                {
                                                    PlatformReturnTkt pre = new PlatformReturnTkt();
                                                    pre.commInfo = pqi.lcti;
                                                    pre.NewPnr = "";
                                                    pre.OrderID = pqi.PlatformOrderNo;

                                                    string msg = string.Empty;
                                                    if (p.ReturnTicket(pre, out msg))
                                                    {
                                                        InfoCache.Cache.OtherPlatformTktInfo.Info = "订单：" + pqi.PlatformOrderNo + "出票成功！";
                                                        pqi.TicketState = TicketState.PlatformBackSuccess;
                                                    }
                                                    else
                                                    {
                                                        InfoCache.Cache.OtherPlatformTktInfo.Info = "订单：" + pqi.PlatformOrderNo + "回传订单失败：" + msg;
                                                        pqi.Error_msg = "出票获取异常，请登录系统查看！";
                                                    }
                                                    InfoCache.Cache.OtherPlatformTktInfo.Change();
                                                }
                                                else
                                                {
                                                    InfoCache.Cache.OtherPlatformTktInfo.Info = "订单：" + pqi.PlatformOrderNo + "异常，没有获取到证件号码！";
                                                    InfoCache.Cache.OtherPlatformTktInfo.Change();
                                                    pqi.Error_msg = "异常，没有获取到证件号码！";
                                                }
                                            }
                                        }
                                    }
                                    #endregion
                                    // Only manual runs open the ticket window, by handing the
                                    // queue item and the payment reply to showTktInfo and raising
                                    // Change.
                                    InfoCache.Cache.showTktInfo.pqi = pqi;
                                    InfoCache.Cache.showTktInfo.par = pcr;
                                    InfoCache.Cache.showTktInfo.Change();//显示出票界面
                                }
                            }
                            else
                            {
                                // When payment fails in manual mode the user sees a dialog. In
                                // auto mode the failure goes to the platform info, and non-MISATOR
                                // orders are queued as failed.
                                if (pqi.AUTOHAND != "begin")
                                {
                                    // Manual runs show the carrier's payment message in a box; the
                                    // item keeps state Pay.
                                    MyMessageBox.Show(pcr.message, "锁定失败");
                                }
                                else
                                {
                                    if (pqi.PlatformCode == "MISATOR")
                                    {
                                        InfoCache.Cache.PlatformTktInfo.Info = "订单：" + pqi.PlatformOrderNo + "下单失败，失败原因:" + pcr.message;
                                        InfoCache.Cache.PlatformTktInfo.Change();
                                    }
                                    else
                                    {
                                        InfoCache.Cache.OtherPlatformTktInfo.Info = "订单：" + pqi.PlatformOrderNo + "下单失败，失败原因:" + pcr.message;
                                        InfoCache.Cache.OtherPlatformTktInfo.Change();
                                        pqi.Error_msg = "下单失败，失败原因:" + pcr.message;
                                        InfoCache.Cache.isFailedPnr.Add(pqi);
                                    }
                                }
                            }
                            #endregion
                            break;
                        }
                    #endregion
                    // Cancels the airline order by PNR and order number. The success message
                    // appears whenever the call returns without throwing; neither State nor the
                    // platform status changes here.
                    case PNRState.Cancel:
                        #region 取消订单
                        try
                        {
                            b2b.AirCancelOrder(pqi.PNR, pqi.AirOrderNO);
                            InfoCache.Cache.b2bNewOrderItem.Change();
                            MyMessageBox.Show("取消订单成功");
                        }
                        catch (System.Exception e)
                        {
                            MyMessageBox.Show("取消订单时出错：" + e.Message);
                        }
                        #endregion
                        break;
                    // Opens the carrier's order page. The carrier returns page data plus strings
                    // that FrmOrders uses to load it, and PostData from the queue item goes along
                    // with the request.
                    case PNRState.View:
                        #region 查看信息
                        {
                            try
                            {
                                byte[] data = null;
                                b2b.AirWebOrderInfo(pqi.AirOrderNO, pqi.PNR, pqi.PostData, out  strCookies, out data, out pf, out strAddree);
                                FrmOrders fo = new FrmOrders();
                                fo.data = data;
                                // strCookies is expected as two parts joined by '|': part 0
                                // becomes gotourl and part 1 strurl. Without a '|' the index
                                // throws, and the catch shows the configuration error message
                                // instead.
                                fo.strurl = strCookies.Split('|')[1];
                                fo.gotourl = strCookies.Split('|')[0];
                                // pf is passed into fo.strCookies and strAddree into fo.strAddree,
                                // as the carrier returned them.
                                fo.strCookies = pf;
                                fo.strAddree = strAddree;
                                fo.ShowDialog();
                            }
                            catch
                            {
                                MyMessageBox.Show("查看订单配置错误");
                            }
                        }
                        #endregion
                        break;
                    // Refund page. Same pattern as View, except that strCookies is passed whole as
                    // strurl and no PostData is sent.
                    case PNRState.Refund:
                        #region 退票
                        {
                            try
                            {
                                byte[] data = null;
                                b2b.AirRefundTicket(pqi.AirOrderNO, pqi.PNR, out  strCookies, out data, out pf, out strAddree);
                                FrmOrders fo = new FrmOrders();
                                fo.data = data;
                                fo.strurl = strCookies;
                                fo.strCookies = pf;
                                fo.strAddree = strAddree;
                                fo.ShowDialog();
                            }
                            catch
                            {
                                MyMessageBox.Show("退票信息配置错误");
                            }
                        }
                        #endregion
                        break;
                    // Sales suspend page for the airline order. It uses the same FrmOrders
                    // pattern, and any failure is reported only by a fixed message.
                    case PNRState.OrderSuspend:
                        #region 销售挂起
                        {
                            try
                            {
                                byte[] data = null;
                                b2b.AirOrderSuspend(pqi.AirOrderNO, pqi.PNR, out  strCookies, out data, out pf, out strAddree);
                                FrmOrders fo = new FrmOrders();
                                fo.data = data;
                                fo.strurl = strCookies;
                                fo.strCookies = pf;
                                fo.strAddree = strAddree;
                                fo.ShowDialog();
                            }
                            catch
                            {
                                MyMessageBox.Show("销售挂起配置错误");
                            }
                        }
                        #endregion
                        break;
                    // Sales resume page. It mirrors the suspend case, including the text of its
                    // error message.
                    case PNRState.OrderResume:
                        #region 销售继续
                        {
                            try
                            {
                                byte[] data = null;
                                b2b.AirOrderResume(pqi.AirOrderNO, pqi.PNR, out  strCookies, out data, out pf, out strAddree);
                                FrmOrders fo = new FrmOrders();
                                fo.data = data;
                                fo.strurl = strCookies;
                                fo.strCookies = pf;
                                fo.strAddree = strAddree;
                                fo.ShowDialog();
                            }
                            catch
                            {
                                MyMessageBox.Show("销售挂起配置错误");
                            }
                        }
                        #endregion
                        break;
                    // Cabin upgrade page through Airshengcang. Unlike the earlier page cases, the
                    // exception message is included in the error box.
                    case PNRState.shengcang:
                        #region BBB升舱
                        {
                            try
                            {
                                byte[] data = null;
                                b2b.Airshengcang(pqi.AirOrderNO, pqi.PNR, out  strCookies, out data, out pf, out strAddree);
                                FrmOrders fo = new FrmOrders();
                                fo.data = data;
                                fo.strurl = strCookies;
                                fo.strCookies = pf;
                                fo.strAddree = strAddree;
                                fo.ShowDialog();
                            }
                            catch (System.Exception ee)
                            {
                                MyMessageBox.Show("操作出错！" + ee.Message);
                            }
                        }
                        #endregion
                        break;
                    // Void page through AirErrorRefund, with the same FrmOrders pattern and an
                    // error box that includes the exception message.
                    case PNRState.ErrorRefund:
                        #region 作废
                        {
                            try
                            {
                                byte[] data = null;
                                b2b.AirErrorRefund(pqi.AirOrderNO, pqi.PNR, out  strCookies, out data, out pf, out strAddree);
                                FrmOrders fo = new FrmOrders();
                                fo.data = data;
                                fo.strurl = strCookies;
                                fo.strCookies = pf;
                                fo.strAddree = strAddree;
                                fo.ShowDialog();
                            }
                            catch (System.Exception ee)
                            {
                                MyMessageBox.Show("操作出错！" + ee.Message);
                            }
                        }
                        #endregion
                        break;
                    #region 航信只需处理出票和退款明细功能
                    // Issues tickets with AirTicket. It uses the payment request shape but sends
                    // no platform order number, source or amounts besides payprice, and it does
                    // not check the payment account. On success it matches the manual Pay path:
                    // state OK and the ticket window, with no platform notices.
                    case PNRState.Ticket:
                        try
                        {
                            //支付
                            PaymentIn pin = new PaymentIn();
                            pin.payaccount = InfoCache.Cache.b2bPaymentItem.accountno;
                            pin.b2borderno = pqi.AirOrderNO;
                            pin.callbackurl = "";
                            pin.payprice = pqi.payPrice;
                            pin.platformorderno = "";
                            pin.pnr = pqi.PNR;
                            PaymentReply pcr = new PaymentReply();
                            b2b.AirTicket(pin, out pcr);
                            #region 支付信息
                            if (pcr.flag)
                            {
                                pqi.State = PNRState.OK;
                                pqi.lcti = pcr.lcti;
                                InfoCache.Cache.isRunningPNR.update(pqi);
                                InfoCache.Cache.b2bNewOrderItem.Change();
                                InfoCache.Cache.showTktInfo.pqi = pqi;
                                InfoCache.Cache.showTktInfo.par = pcr;
                                InfoCache.Cache.showTktInfo.Change();//显示出票界面
                            }
                            else
                            {
                                MyMessageBox.Show(pcr.message, "锁定失败");
                            }
                            #endregion
                        }
                        catch (System.Exception ee)
                        {
                            // The full exception is logged while the user only sees a short
                            // message pointing to the log.
                            Logger.Error("航信出票异常" + ee.ToString());
                            MyMessageBox.Show("航信操作失败！请查看日志！");
                        }
                        break;
                    // Refund detail report page, shown through FrmOrders in the same way as the
                    // other page cases.
                    case PNRState.RefundDetail:
                        try
                        {
                            //退款明细报表
                            byte[] data = null;
                            b2b.AirRefundDetail(pqi.AirOrderNO, pqi.PNR, out  strCookies, out data, out pf, out strAddree);
                            FrmOrders fo = new FrmOrders();
                            fo.data = data;
                            fo.strurl = strCookies;
                            fo.strCookies = pf;
                            fo.strAddree = strAddree;
                            fo.ShowDialog();
                        }
                        catch
                        {
                            MyMessageBox.Show("操作出错！");
                        }
                        break;
                    #endregion
                }
            }
            catch (System.Exception ee)
            {
                // Anything not caught inside a case ends here with a message box and an info log
                // entry; the finally block still runs afterwards.
                MyMessageBox.Show(ee.Message);
                GARVENEX.CommonFunction.Logger.Info(ee.ToString());
            }
            finally
            {
                try
                {
                    // Releases the carrier session for this PNR. A null b2b or a failure is
                    // swallowed, so the unlocks and the pool removal below always run.
                    b2b.FreeCookiePnr();
                }
                catch (System.Exception ee)
                {
                }
                #region 解定订单
                // Y8 and JR orders are unlocked on their platform after every run, whatever the
                // outcome, unless the tickets were already returned. B5 orders are not unlocked
                // here.
                if (pqi.PlatformCode == "Y8")
                {
                    try
                    {
                        if (pqi.TicketState == TicketState.PlatformBackSuccess)//如果已经出票在自动运行中，已经完成解锁可以不运行
                        {
                        }
                        else
                        {
                            PlatformY8 p = new PlatformY8(InfoCache.Cache.PlatformY8Setting);
                            string ss = "";
                            p.UnlockOrder(pqi.PlatformOrderNo, out ss);
                        }
                    }
                    catch
                    {

                    }
                }
                if (pqi.PlatformCode == "JR")
                {
                    try
                    {
                        if (pqi.TicketState == TicketState.PlatformBackSuccess)//如果已经出票在自动运行中，已经完成解锁可以不运行
                        {
                        }
                        else
                        {
                            PlatformJR p = new PlatformJR(InfoCache.Cache.PlatformJRSetting);
                            string ss = "";
                            p.UnlockOrder(pqi.PlatformOrderNo, out ss);
                        }
                    }
                    catch
                    {

                    }
                }
                // isV is true only when the MISATOR lock succeeded. Orders that were never locked,
                // or other platforms, are not unlocked here.
                if (isV)
                {
                    try
                    {
                        SupplierTicket.BoolUnlockOrders(pqi.PlatformOrderNo);
                    }
                    catch (System.Exception ee)
                    {

                    }
                }
                #endregion
                // Removal is by PNR string, while RunPNR added the whole item. Once removed, the
                // same PNR can be started again.
                InfoCache.Cache.isRunningPNR.Remove(pqi.PNR);
            }
        }
        /// <summary>
        /// 从pnr中获取乘客信息
        /// </summary>
        /// <param name="pnr"></param>
        /// <param name="pnrtext"></param>
        /// <param name="carrier"></param>
        /// <returns></returns>
        private static List<CommTktInfo> getpassengerInfo(string pnr, string pnrtext, string carrier)
        {
            // Entries are added as parsing goes. Any exception returns what has been gathered so
            // far, possibly an empty list, and the result is never null.
            List<CommTktInfo> cti = new List<CommTktInfo>();
            try
            {
                // Only the exact codes "CZ" and "KN" use this branch; a code such as "CZ_CZH" goes
                // to the general parser below.
                if (carrier == "CZ" || carrier == "KN")
                {
                    string[] ss = pnrtext.Split(';');
                    // The last split segment is skipped, which for the caller's text is the empty
                    // piece after the final ';'. Each other non-blank segment is taken whole as a
                    // name, with no seq or id. Example: "AAA;BBB;" gives AAA and BBB.
                    for (int i = 0; i < ss.Length - 1; i++)
                    {
                        if (string.IsNullOrEmpty(ss[i].Trim()))
                        {
                            continue;
                        }
                        string name = ss[i].Trim();
                        CommTktInfo c = new CommTktInfo();
                        c.name = name;
                        cti.Add(c);
                    }
                }
                else
                {
                    // For other carriers, the passenger part is the text before the first
                    // occurrence of the PNR code. If the code does not occur, IndexOf returns -1,
                    // Substring throws, and an empty list comes back.
                    int j = pnrtext.IndexOf(pnr);
                    // "HD KN " is removed before "HD ", because removing "HD " first would leave
                    // "KN " in front of the names.
                    string s = pnrtext.Substring(0, j).Replace("HD KN ", "").Replace("HD ", "").Trim();
                    // Tokens are separated by single spaces; empty tokens from repeated spaces are
                    // skipped below.
                    string[] sss = s.Split(' ');
                    for (int x = 0; x < sss.Length; x++)
                    {
                        if (string.IsNullOrEmpty(sss[x].Trim()))
                        {
                            continue;
                        }
                        // Each token is read as "seq.name". A token without '.' makes
                        // Split('.')[1] throw, which ends parsing with the passengers found before
                        // it. Example: "1.AAA/BBB" gives seq "1" and name "AAA/BBB".
                        string seq = sss[x].Split('.')[0].Trim();
                        string name = sss[x].Split('.')[1].Trim();

                        // Finds the ID line for this passenger number. Example: "SSR FOID XX HK1
                        // NI12345/P1" matches for seq "1", and group 1 is "12345". With no match,
                        // id is an empty string.
                        Regex rg1 = new Regex(@"SSR FOID " + @"\w{2}" + "\\s[HK]{2}\\d*\\s*/?" + @"NI(?<1>[^\/]+)/P" + seq);
                        string id = rg1.Match(pnrtext).Groups[1].ToString();

                        Regex rg2 = new Regex(@"RMK " + @"/(([A-Z]{3})*" + @"(?<2>\d.+))" + seq);
                        string phone = rg2.Match(pnrtext).Groups[2].ToString();

                        CommTktInfo c = new CommTktInfo();
                        c.seq = seq;
                        c.id = id;
                        c.name = name;
                        cti.Add(c);
                    }
                }
            }
            catch (System.Exception eee)
            {
            }
            // Returns the parsed passengers; the caller uses a non-empty list only.
            return cti;
        }
    }
}
