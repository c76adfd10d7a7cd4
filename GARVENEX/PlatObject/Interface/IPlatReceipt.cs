/*
 * Single-platform form of IReceipt: neither method takes a PlatCodeEnum, so the implementation
 * fixes the platform.
 */
using System.IO;
using GARVENEX.PlatObject.Object;

namespace GARVENEX.PlatObject.Interface
{
    public interface IPlatReceipt
    {
        /// <summary>
        /// 获取验证码
        /// </summary>
        Stream GetCheckCode();

        /// <summary>
        /// 验证发票信息
        /// </summary>
        /// <returns>是否成功</returns>
        TicketInfo ValidateReceipt(string invoiceNo, string passengerName, string checkCode);
    }
}
