using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using Carrier.Base;

namespace Carrier.DB
{
    /// <summary>
    /// 本地保存的B2B订单（表 tb2border）及其票号（表 tb2bticket）。
    /// 订单状态：PendingPayment 待支付，OutTicketNow 待出票，OutTicketSucceed 出票成功，Cancelled 已取消
    /// </summary>
    public class LocalOrder
    {
        /// <summary>
        /// 订单保留天数
        /// </summary>
        const int KEEP_DAYS = 7;

        internal static void checkTable()
        {
            DbManagerSQL.ExecuteSql("CREATE TABLE IF NOT EXISTS [tb2border] ([orderno] varchar(50) PRIMARY KEY, [pnr] varchar(10), [bigpnr] varchar(10), [carrier] varchar(10), [b2buser] varchar(50), [createtime] datetime, [ticketprice] varchar(20), [tax] varchar(20), [payprice] varchar(20), [totalprice] varchar(20), [passengers] varchar(200), [state] varchar(20), [fromcity] char(3), [tocity] char(3), [flightno] varchar(20), [flighttime] varchar(20), [psgcount] integer, [cab] varchar(10), [channelno] varchar(50), [paytype] varchar(20), [payorderno] varchar(50), [paytime] varchar(20), [accountno] varchar(50));"
                + "CREATE TABLE IF NOT EXISTS [tb2bticket] ([orderno] varchar(50), [seq] varchar(10), [name] varchar(50), [idno] varchar(30), [tktno] varchar(20));");
        }

        /// <summary>
        /// 新订单列表
        /// </summary>
        public static DataTable getNewOrder()
        {
            checkTable();
            return DbManagerSQL.Query("select pnr as [PNR], bigpnr as [大编码], carrier as [航空公司], orderno as [订单号], b2buser as [B2B用户名], createtime as [创建时间], ticketprice as [票面价], tax as [税费], payprice as [支付金额], totalprice as [总价], passengers as [乘客], state as [订单状态], fromcity as [行程], tocity as [儿童], flightno as [航班号], flighttime as [起飞时间], psgcount as [乘客人数], cab, channelno as [渠道号] from tb2border order by createtime desc").Tables[0];
        }

        /// <summary>
        /// 保存下单结果
        /// </summary>
        public static void SaveOrder(string orderno, string pnr, string bigpnr, string carrier, string b2buser, string ticketprice, string tax, string payprice, string totalprice, string passengers, int psgcount, string fromcity, string tocity, string flightno, string flighttime, string cab, string channelno)
        {
            checkTable();
            DbManagerSQL.ExecuteSql("REPLACE INTO tb2border (orderno, pnr, bigpnr, carrier, b2buser, createtime, ticketprice, tax, payprice, totalprice, passengers, state, fromcity, tocity, flightno, flighttime, psgcount, cab, channelno) VALUES (@orderno, @pnr, @bigpnr, @carrier, @b2buser, @createtime, @ticketprice, @tax, @payprice, @totalprice, @passengers, 'PendingPayment', @fromcity, @tocity, @flightno, @flighttime, @psgcount, @cab, @channelno)",
                new SQLiteParameter("@orderno", orderno), new SQLiteParameter("@pnr", pnr), new SQLiteParameter("@bigpnr", bigpnr),
                new SQLiteParameter("@carrier", carrier), new SQLiteParameter("@b2buser", b2buser), new SQLiteParameter("@createtime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                new SQLiteParameter("@ticketprice", ticketprice), new SQLiteParameter("@tax", tax), new SQLiteParameter("@payprice", payprice),
                new SQLiteParameter("@totalprice", totalprice), new SQLiteParameter("@passengers", passengers), new SQLiteParameter("@fromcity", fromcity),
                new SQLiteParameter("@tocity", tocity), new SQLiteParameter("@flightno", flightno), new SQLiteParameter("@flighttime", flighttime),
                new SQLiteParameter("@psgcount", psgcount), new SQLiteParameter("@cab", cab), new SQLiteParameter("@channelno", channelno));
        }

        /// <summary>
        /// 保存支付出票结果：有票号为出票成功，否则为待出票
        /// </summary>
        public static void SavePayInfo(string orderno, PaymentReply pr)
        {
            checkTable();
            bool tkt = pr.lcti != null && pr.lcti.Count > 0;
            DbManagerSQL.ExecuteSql("update tb2border set state=@state, payprice=@payprice, paytype=@paytype, payorderno=@payorderno, paytime=@paytime, accountno=@accountno where orderno=@orderno",
                new SQLiteParameter("@state", tkt ? "OutTicketSucceed" : "OutTicketNow"), new SQLiteParameter("@payprice", pr.payprice),
                new SQLiteParameter("@paytype", pr.PayType), new SQLiteParameter("@payorderno", pr.PayOrderNO), new SQLiteParameter("@paytime", pr.PayTime),
                new SQLiteParameter("@accountno", pr.accountno), new SQLiteParameter("@orderno", orderno));
            if (tkt)
            {
                DbManagerSQL.ExecuteSql("delete from tb2bticket where orderno=@orderno", new SQLiteParameter("@orderno", orderno));
                foreach (CommTktInfo cti in pr.lcti)
                {
                    DbManagerSQL.ExecuteSql("insert into tb2bticket (orderno, seq, name, idno, tktno) values (@orderno, @seq, @name, @idno, @tktno)",
                        new SQLiteParameter("@orderno", orderno), new SQLiteParameter("@seq", cti.seq), new SQLiteParameter("@name", cti.name),
                        new SQLiteParameter("@idno", cti.id), new SQLiteParameter("@tktno", cti.tktno));
                }
            }
        }

        /// <summary>
        /// 改订单状态
        /// </summary>
        public static void SetState(string orderno, string state)
        {
            checkTable();
            DbManagerSQL.ExecuteSql("update tb2border set state=@state where orderno=@orderno", new SQLiteParameter("@state", state), new SQLiteParameter("@orderno", orderno));
        }

        /// <summary>
        /// 已保存的支付和票号信息，没有该订单时 flag 为 false
        /// </summary>
        public static PaymentReply getPayInfo(string orderno, string pnr)
        {
            checkTable();
            PaymentReply pr = new PaymentReply();
            DataTable dt = DbManagerSQL.Query("select * from tb2border where orderno=@orderno and pnr=@pnr",
                new SQLiteParameter("@orderno", orderno), new SQLiteParameter("@pnr", pnr)).Tables[0];
            if (dt.Rows.Count == 0)
            {
                pr.flag = false;
                pr.message = "无此订单信息";
                return pr;
            }
            DataRow row = dt.Rows[0];
            pr.flag = true;
            pr.b2borderno = orderno;
            pr.pnr = pnr;
            pr.carrier = row["carrier"].ToString();
            pr.b2buser = row["b2buser"].ToString();
            pr.payprice = row["payprice"].ToString();
            pr.PayType = row["paytype"].ToString();
            pr.PayOrderNO = row["payorderno"].ToString();
            pr.PayTime = row["paytime"].ToString();
            pr.accountno = row["accountno"].ToString();
            pr.lcti = new List<CommTktInfo>();
            foreach (DataRow t in DbManagerSQL.Query("select * from tb2bticket where orderno=@orderno order by seq", new SQLiteParameter("@orderno", orderno)).Tables[0].Rows)
            {
                CommTktInfo cti = new CommTktInfo();
                cti.seq = t["seq"].ToString();
                cti.name = t["name"].ToString();
                cti.id = t["idno"].ToString();
                cti.tktno = t["tktno"].ToString();
                pr.lcti.Add(cti);
            }
            return pr;
        }

        /// <summary>
        /// 清理过期订单
        /// </summary>
        public static void CleanupData()
        {
            checkTable();
            string before = DateTime.Now.AddDays(-KEEP_DAYS).ToString("yyyy-MM-dd HH:mm:ss");
            DbManagerSQL.ExecuteSql("delete from tb2bticket where orderno in (select orderno from tb2border where createtime < @before); delete from tb2border where createtime < @before",
                new SQLiteParameter("@before", before));
        }

        /// <summary>
        /// 定时刷新本地订单
        /// </summary>
        public static void refresh()
        {
            CleanupData();
        }

        /// <summary>
        /// 清空保存的登录账号
        /// </summary>
        public static void CleanupLoginData()
        {
            DbManagerSQL.ExecuteSql("delete from tsollelinusr");
        }
    }
}
