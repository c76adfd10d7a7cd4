using System.Collections.Generic;
using System.Drawing;
using GARVENEX.PlatObject.Object;
using PlatEnums = GARVENEX.PlatObject.PlatEnums;

namespace GARVENEX.PlatManager
{
    /// <summary>
    /// Operations on one platform session; no call takes an account, unlike IOtherPlatCompare.
    /// Login takes the code shown in the GetVerifyPic picture, so fetch the picture first. For
    /// GetPlatOrderByOrderID, pnr is a string, whatever its parameter doc says.
    /// </summary>
    public interface IDzPlat
    {
        /// <summary>
        /// 登录平台
        /// </summary>
        void Login(string verifyCode);

        /// <summary>
        /// 退出登录
        /// </summary>
        void Logout();

        /// <summary>
        /// 获取验证码图
        /// </summary>
        Bitmap GetVerifyPic();

        /// <summary>
        /// 保持登录
        /// </summary>
        void KeepLogin();

        /// <summary>
        /// 预览政策
        /// </summary>
        List<PlatPolicy> PreviewPolicy4Import(PnrInfo pnrInfo);

        /// <summary>
        /// 导入到电子客票平台
        /// </summary>
        PlatOrderInfo ImportPnr(PnrInfo pnrInfo);

        /// <summary>
        /// 平台-申请退票/换开核查
        /// </summary>
        string ApplyRefund(OrderRefund orderRefund, object[] objects);

        /// <summary>
        /// 根据订单ID，获募百领的订单信息
        /// </summary>
        /// <param name="orderID">订单ID</param>
        /// <param name="orderType">订单类型</param>
        /// <param name="pnr">是否需要获取编码</param>
        PlatOrderInfo GetPlatOrderByOrderID(string orderID, string platRelatedOrderID, PlatEnums.OrderTypeEnum orderType, string pnr);

        /// <summary>
        /// 获取支付页面
        /// </summary>
        string GetPayPage4Pnr(string platOrderID, PlatEnums.PayTypeEnum type);

        /// <summary>
        /// 根据平台获取退废改签单选项。
        /// </summary>
        PlatObject.Object.RefundOption GetRefundOptionsByPlat();
    }
}
