/*
 * Contract for one platform's price comparison client. It can log in, keep the session alive,
 * search flights by ezm, from and to szm codes and leave date, preview and import a PNR with a
 * chosen price ID, open a payment page and query orders by condition.
 */
using System;
using System.Collections.Generic;
using GARVENEX.PlatObject.Object;
using Flight = GARVENEX.PlatObject.Object.FlightInfo4Plat;
namespace GARVENEX.PlatObject.Interface
{
    public interface IPlatPriceCompare
    {
        /// <summary>
        /// 登录平台
        /// </summary>
        void Login();

        /// <summary>
        /// 保持登录
        /// </summary>
        void Refresh4KeepLogin();

        /// <summary>
        /// 查询航班
        /// </summary>
        List<Flight> SearchFlight4AVH(string ezm, string fromSzm, string toSzm,
                                      DateTime leaveDate);

        /// <summary>
        /// 预览需要导入的PNR
        /// </summary>
        PreviewInfo4PNR PreviewPNR4Import(string pnr);

        /// <summary>
        /// 导入PNR
        /// </summary>
        void ImportPNR(string pnr,string priceId);

        /// <summary>
        /// Takes no arguments, unlike the other PNR operations.
        /// </summary>
        void OpenPayPage4Pnr();

        /// <summary>
        /// 根据平台查询订单条件，从平台查找订单
        /// </summary>
        List<OrderInfo> GetOrders(OrderQueryCondition condition);
    }
}
