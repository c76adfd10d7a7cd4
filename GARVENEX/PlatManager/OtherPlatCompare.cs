/*
 * Wraps each platform operation for one account: it gets the platform instance from
 * OtherPlatManager.GetPlatByAccount, calls the matching method, and normalizes failures. A
 * PlatException is replaced by a new PlatException whose message comes from the login-error
 * resource, with the platform's display name and the inner message filled in. Any other exception
 * is logged with the platform name and rethrown. Login and Logout also maintain
 * OtherPlatManager.successPlatDic, keyed "PlatCode_UserName", which GetPlatByAccount and the
 * keep-alive thread both read. Later calls therefore reuse the instance only after a Login has
 * stored it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using GARVENEX.PlatObject;
using GARVENEX.PlatObject.Exceptions;
using GARVENEX.PlatObject.Function;
using GARVENEX.PlatObject.Object;
using GARVENEX.Shop2.Properties;
using PlatEnums = GARVENEX.PlatObject.PlatEnums;
using Config = GARVENEX.PlatObject.Config;
using GARVENEX.CommonFunction;
using System.Drawing;

namespace GARVENEX.PlatManager
{
    public class OtherPlatCompare : IOtherPlatCompare
    {
        public Bitmap GetVerifyPic(PlatAccount platAccount)
        {
            try
            {
                IDzPlat plat = OtherPlatManager.GetPlatByAccount(platAccount);
                return plat.GetVerifyPic();
            }
            catch (PlatException pe)
            {
                // Only the message is kept, not the original exception type or stack. A
                // PlatLoginException from the platform reaches callers as a plain PlatException,
                // and every method below does the same.
                throw new PlatException(string.Format(Resources.OtherPlatCompare_Login_平台登录错误, Config.GetPlatName(platAccount.PlatCode), pe.Message));
            }
            catch (Exception ex)
            {
                Logger.Error(Resources.OtherPlatCompare_GetVerifyPic_平台获取验证码出现未知错误, Config.GetPlatName(platAccount.PlatCode), ex.ToString());
                throw ex;
            }
        }

        public void Login(PlatAccount platAccount, string verifyCode)
        {
            // This call is resolved outside the try. An exception from GetPlatByAccount, such as a
            // null account, reaches the caller unwrapped and unlogged.
            IDzPlat plat = OtherPlatManager.GetPlatByAccount(platAccount);
            try
            {
                plat.Login(verifyCode);

                // This is the same key format that GetPlatByAccount builds. KeepLoginThread splits
                // it at the first underscore to rebuild the account.
                string key = platAccount.PlatCode + "_" + platAccount.UserName;
                // On a repeat login for the same key, the stored instance is replaced instead of
                // added. The dictionary keeps one entry per platform and user, and no second
                // keep-alive thread starts.
                bool isNewKey = !OtherPlatManager.successPlatDic.ContainsKey(key);
                if (isNewKey)
                {
                    OtherPlatManager.successPlatDic.TryAdd(key, plat);
                }
                else
                {
                    OtherPlatManager.successPlatDic[key] = plat;
                }

                // A keep-alive thread starts only when the key is first added; it runs in the
                // background until the key leaves successPlatDic.
                if (isNewKey)
                {
                    Thread thret = new Thread(OtherPlatManager.KeepLoginThread);
                    thret.IsBackground = true;
                    thret.Start(key);
                }
            }
            catch (PlatException pe)
            {
                throw new PlatException(string.Format(Resources.OtherPlatCompare_Login_平台登录错误, Config.GetPlatName(platAccount.PlatCode), pe.Message));
            }
            catch (Exception ex)
            {
                Logger.Error(Resources.OtherPlatCompare_Login_平台登录出现未知错误, Config.GetPlatName(platAccount.PlatCode), ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Returns at most policyNum policies, highest CommissionRate first. For example, rates 3,
        /// 5, 4 with policyNum 2 give 5, 4, and policyNum 0 gives an empty list. A negative
        /// policyNum makes GetRange throw, and that exception is logged and rethrown.
        /// </summary>
        public List<PlatPolicy> PreviewPolicy4Import(PlatAccount platAccount, PnrInfo pnrInfo, int policyNum)
        {
            try
            {
                IDzPlat plat = OtherPlatManager.GetPlatByAccount(platAccount);
                List<PlatPolicy> policyList = plat.PreviewPolicy4Import(pnrInfo);

                PolicyCompare policyCompare = new PolicyCompare();
                // The platform's list is sorted in place. When it is not longer than policyNum,
                // that same list object is returned.
                policyList.Sort(policyCompare);
                List<PlatPolicy> result;
                if (policyList.Count > policyNum)
                {
                    result = policyList.GetRange(0, policyNum);
                }
                else
                {
                    result = policyList;
                }
                return result;
            }
            catch (PlatException pe)
            {
                throw new PlatException(string.Format(Resources.OtherPlatCompare_Login_平台登录错误, Config.GetPlatName(platAccount.PlatCode), pe.Message));
            }
            catch (Exception ex)
            {
                Logger.Error("{0}平台预览政策出现未知错误：{1}", Config.GetPlatName(platAccount.PlatCode), ex.ToString());
                throw ex;
            }
        }

        public PlatOrderInfo ImportPnr(PlatAccount platAccount, PnrInfo pnrInfo)
        {
            try
            {
                IDzPlat plat = OtherPlatManager.GetPlatByAccount(platAccount);
                PlatOrderInfo platOrderInfo = plat.ImportPnr(pnrInfo);
                return platOrderInfo;
            }
            catch (PlatException pe)
            {
                throw new PlatException(string.Format(Resources.OtherPlatCompare_Login_平台登录错误, Config.GetPlatName(platAccount.PlatCode), pe.Message));
            }
            catch (Exception ex)
            {
                Logger.Error("{0}平台导入PNR出现未知错误：{1}", Config.GetPlatName(platAccount.PlatCode), ex.ToString());
                throw ex;
            }
        }

        public PlatOrderInfo GetPlatOrderByOrderID(PlatAccount platAccount, string orderID, string platRelatedOrderID, PlatEnums.OrderTypeEnum orderType, string pnr)
        {
            // Only orderID is checked; platRelatedOrderID and pnr may be null or empty. The check
            // runs before the try, so this PlatGetOrdersException reaches the caller as thrown.
            if (string.IsNullOrEmpty(orderID))
            {
                throw new PlatGetOrdersException(Resources.OtherPlatCompare_LoginPlatNo_订单编号或订单类型或PNR不能为空);
            }
            try
            {
                IDzPlat plat = OtherPlatManager.GetPlatByAccount(platAccount);
                PlatOrderInfo platOrderInfo = plat.GetPlatOrderByOrderID(orderID, platRelatedOrderID, orderType, pnr);
                return platOrderInfo;
            }
            catch (PlatException pe)
            {
                throw new PlatException(string.Format(Resources.OtherPlatCompare_Login_平台登录错误, Config.GetPlatName(platAccount.PlatCode), pe.Message));
            }
            catch (Exception ex)
            {
                Logger.Error(Resources.OtherPlatCompare_LoginPlatNo_平台通过订单号获取订单出现未知错误, Config.GetPlatName(platAccount.PlatCode), ex.ToString());
                throw ex;
            }
        }

        public RefundOption GetRefundOptionsByPlat(PlatAccount platAccount)
        {
            try
            {
                IDzPlat plat = OtherPlatManager.GetPlatByAccount(platAccount);
                RefundOption option = plat.GetRefundOptionsByPlat();
                return option;
            }
            catch (PlatException pe)
            {
                throw new PlatException(string.Format(Resources.OtherPlatCompare_Login_平台登录错误, Config.GetPlatName(platAccount.PlatCode), pe.Message));
            }
            catch (Exception ex)
            {
                Logger.Error(Resources.OtherPlatCompare_GetRefundOptionsByPlat_平台获取退票费率出现未知错误, Config.GetPlatName(platAccount.PlatCode), ex.ToString());
                throw ex;
            }
        }

        public string ApplyRefund(PlatAccount platAccount, OrderRefund orderRefund, object[] objects)
        {
            try
            {
                IDzPlat plat = OtherPlatManager.GetPlatByAccount(platAccount);
                string orderId = plat.ApplyRefund(orderRefund, objects);
                return orderId;

            }
            catch (PlatException pe)
            {

                throw new PlatException(string.Format(Resources.OtherPlatCompare_Login_平台登录错误, Config.GetPlatName(platAccount.PlatCode), pe.Message));
            }
            catch (Exception ex)
            {
                Logger.Error(Resources.OtherPlatCompare_ApplyRefund_平台提交退单出现未知错误, Config.GetPlatName(platAccount.PlatCode), ex.ToString());
                throw ex;
            }
        }

        public void Logout(PlatAccount platAccount)
        {
            try
            {
                IDzPlat plat = OtherPlatManager.GetPlatByAccount(platAccount);

                // The platform logs out first. If that throws, the account stays in successPlatDic
                // and its keep-alive thread keeps running.
                plat.Logout();

                IDzPlat removed;
                // Removing the key ends this account's KeepLoginThread loop at its next check.
                OtherPlatManager.successPlatDic.TryRemove(platAccount.PlatCode + "_" + platAccount.UserName, out removed);

                // The platform's entry is dropped once its list is empty. If dicPlat has no entry
                // for this code, the indexer throws KeyNotFoundException, which is logged and
                // rethrown.
                OtherPlatManager.dicPlat[platAccount.PlatCode].Remove(plat);
                if (OtherPlatManager.dicPlat[platAccount.PlatCode].Count == 0)
                {
                    OtherPlatManager.dicPlat.Remove(platAccount.PlatCode);
                }
            }
            catch (PlatException pe)
            {
                throw new PlatException(string.Format(Resources.OtherPlatCompare_Login_平台登录错误, Config.GetPlatName(platAccount.PlatCode), pe.Message));
            }
            catch (Exception ex)
            {
                Logger.Error("{0}平台退出登录出现未知错误：{1}", Config.GetPlatName(platAccount.PlatCode), ex.ToString());
                throw ex;
            }
        }

        public string GetPayPage4Pnr(PlatAccount platAccount, string platOrderID, PlatEnums.PayTypeEnum type)
        {
            try
            {
                IDzPlat plat = OtherPlatManager.GetPlatByAccount(platAccount);
                string cardNO = plat.GetPayPage4Pnr(platOrderID, type);
                return cardNO;
            }
            catch (PlatException pe)
            {
                throw new PlatException(string.Format(Resources.OtherPlatCompare_Login_平台登录错误, Config.GetPlatName(platAccount.PlatCode), pe.Message));
            }
            catch (Exception ex)
            {
                Logger.Error(Resources.OtherPlatCompare_GetPayPage4Pnr_平台获取大宗卡支付页面出现未知错误, Config.GetPlatName(platAccount.PlatCode), ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Orders policies by CommissionRate descending, because y is compared to x. A rate of 5
        /// therefore sorts before 3.
        /// </summary>
        public class PolicyCompare : IComparer<PlatPolicy>
        {

            public int Compare(PlatPolicy x, PlatPolicy y)
            {
                return y.CommissionRate.CompareTo(x.CommissionRate);
            }
        }
    }
}
