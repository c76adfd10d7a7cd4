/*
 * Declares what a comparison platform client offers for a given PlatAccount. It covers login with
 * a verify code taken from GetVerifyPic, logout, policy preview, PNR import, refund application,
 * order lookup by ID and type, the payment page for a platform order and refund options.
 */
using System.Collections.Generic;
using System.Drawing;
using GARVENEX.PlatObject.Object;
using PlatEnums = GARVENEX.PlatObject.PlatEnums;

namespace GARVENEX.PlatManager
{
    /// <summary>
    /// Mirrors IDzPlat method for method, except that each method also takes the PlatAccount it
    /// acts for and PreviewPolicy4Import adds a policyNum argument.
    /// </summary>
    public interface IOtherPlatCompare
    {
        /// <summary>
        /// 登录平台
        /// </summary>
        void Login(PlatAccount platAccount, string verifyCode);

        /// <summary>
        /// 退出登录
        /// </summary>
        void Logout(PlatAccount platAccount);

        /// <summary>
        /// 获取验证码图
        /// </summary>
        Bitmap GetVerifyPic(PlatAccount platAccount);

        /// <summary>
        /// 预览政策
        /// </summary>
        List<PlatPolicy> PreviewPolicy4Import(PlatAccount platAccount, PnrInfo pnrInfo, int policyNum);

        /// <summary>
        /// 导入到电子客票平台
        /// </summary>
        PlatOrderInfo ImportPnr(PlatAccount platAccount, PnrInfo pnrInfo);

        /// <summary>
        /// 平台-申请退票/换开核查
        /// </summary>
        string ApplyRefund(PlatAccount platAccount, OrderRefund orderRefund, object[] objects);

        /// <summary>
        /// 根据订单ID获取平台的订单信息
        /// </summary>
        PlatOrderInfo GetPlatOrderByOrderID(PlatAccount platAccount, string orderID, string platRelatedOrderID, PlatEnums.OrderTypeEnum orderType, string pnr);

        /// <summary>
        /// 获取支付页面
        /// </summary>
        string GetPayPage4Pnr(PlatAccount platAccount, string platOrderID, PlatEnums.PayTypeEnum type);

        /// <summary>
        /// 根据平台获取退废改签单选项。
        /// </summary>
        RefundOption GetRefundOptionsByPlat(PlatAccount platAccount);
    }
}
