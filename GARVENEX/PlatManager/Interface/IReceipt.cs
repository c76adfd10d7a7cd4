/*
 * Fetches a verification code image and validates an invoice number and passenger name with that
 * code, returning ticket information for the platform chosen by PlatCodeEnum.
 */
using System.IO;
using System.Windows.Forms;
using GARVENEX.PlatObject.Object;
using GARVENEX.PlatObject.PlatEnums;

namespace GARVENEX.PlatManager.Interface
{
    public interface IReceipt
    {
        /// <summary>
        /// 取得验证码图片
        /// </summary>
        Stream GetCheckCode(PlatCodeEnum platCode);

        /// <summary>
        /// 验证孬,返回票务信息
        /// </summary>
        TicketInfo ValidateReceipt(PlatCodeEnum platCode, string invoiceNo, string passengerName, string checkCode);
    }
}
