using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using Carrier.Base;

namespace Carrier.DB
{
    /// <summary>
    /// 本地保存的B2B订单（全部订单的表 exp_newAirOrder，乘客 p_Passengers）及其票号（表 tb2bticket）。
    /// 订单状态 orderstate：0 待支付，5 出票中，6 出票成功，14 已取消；新订单列表给出 PendingPayment、OutTicketNow、OutTicketSucceed、Cancelled
    /// </summary>
    public class LocalOrder
    {
        /// <summary>
        /// 订单保留天数
        /// </summary>
        const int KEEP_DAYS = 7;

        internal static void checkTable()
        {
            DbManagerSQL.ExecuteSql("CREATE TABLE IF NOT EXISTS exp_newAirOrder (tmcOrderNO TEXT PRIMARY KEY, B2BorderNO TEXT, book_no TEXT, pnr TEXT, bigpnr TEXT, orderstarttime DATETIME, orderstate INTEGER, carrier TEXT, B2Buser TEXT, channelno TEXT, DownloadType TEXT, payOrderPrice TEXT, ticketPrice TEXT, tax TEXT, totalprice TEXT, passengers TEXT, psgcount INTEGER, fromcityCode TEXT, tocityCode TEXT, flightDate TEXT, flightNo TEXT, cab TEXT, order_date DATETIME, paytype TEXT, payorderno TEXT, paytime TEXT, accountno TEXT, bit_deleted INTEGER DEFAULT 0);"
                + "CREATE TABLE IF NOT EXISTS p_Passengers (book_no TEXT, name TEXT, bit_deleted INTEGER DEFAULT 0);"
                + "CREATE TABLE IF NOT EXISTS [tb2bticket] ([orderno] varchar(50), [seq] varchar(10), [name] varchar(50), [idno] varchar(30), [tktno] varchar(20));");
        }

        /// <summary>
        /// 新订单列表
        /// </summary>
        public static DataTable getNewOrder()
        {
            checkTable();
            return DbManagerSQL.Query("select pnr as [PNR], bigpnr as [大编码], carrier as [航空公司], tmcOrderNO as [订单号], B2Buser as [B2B用户名], order_date as [创建时间], ticketPrice as [票面价], tax as [税费], payOrderPrice as [支付金额], totalprice as [总价], passengers as [乘客], case orderstate when 0 then 'PendingPayment' when 5 then 'OutTicketNow' when 6 then 'OutTicketSucceed' when 14 then 'Cancelled' end as [订单状态], fromcityCode as [行程], tocityCode as [儿童], flightNo as [航班号], flightDate as [起飞时间], psgcount as [乘客人数], cab, channelno as [渠道号] from exp_newAirOrder where DownloadType='B2B' and bit_deleted=0 order by order_date desc").Tables[0];
        }

        /// <summary>
        /// 保存下单结果
        /// </summary>
        public static void SaveOrder(string orderno, string pnr, string bigpnr, string carrier, string b2buser, string ticketprice, string tax, string payprice, string totalprice, string passengers, int psgcount, string fromcity, string tocity, string flightno, string flighttime, string cab, string channelno)
        {
            checkTable();
            DbManagerSQL.ExecuteSql("REPLACE INTO exp_newAirOrder (tmcOrderNO, B2BorderNO, book_no, pnr, bigpnr, carrier, B2Buser, orderstarttime, order_date, ticketPrice, tax, payOrderPrice, totalprice, passengers, orderstate, fromcityCode, tocityCode, flightNo, flightDate, psgcount, cab, channelno, DownloadType) VALUES (@orderno, @orderno, @orderno, @pnr, @bigpnr, @carrier, @b2buser, @date, @createtime, @ticketprice, @tax, @payprice, @totalprice, @passengers, 0, @fromcity, @tocity, @flightno, @flighttime, @psgcount, @cab, @channelno, 'B2B');"
                + "delete from p_Passengers where book_no=@orderno",
                new SQLiteParameter("@orderno", orderno), new SQLiteParameter("@pnr", pnr), new SQLiteParameter("@bigpnr", bigpnr), new SQLiteParameter("@date", DateTime.Now.ToString("yyyy-MM-dd")),
                new SQLiteParameter("@carrier", carrier), new SQLiteParameter("@b2buser", b2buser), new SQLiteParameter("@createtime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                new SQLiteParameter("@ticketprice", ticketprice), new SQLiteParameter("@tax", tax), new SQLiteParameter("@payprice", payprice),
                new SQLiteParameter("@totalprice", totalprice), new SQLiteParameter("@passengers", passengers), new SQLiteParameter("@fromcity", fromcity),
                new SQLiteParameter("@tocity", tocity), new SQLiteParameter("@flightno", flightno), new SQLiteParameter("@flighttime", flighttime),
                new SQLiteParameter("@psgcount", psgcount), new SQLiteParameter("@cab", cab), new SQLiteParameter("@channelno", channelno));
            foreach (string name in passengers.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                DbManagerSQL.ExecuteSql("insert into p_Passengers (book_no, name) values (@orderno, @name)", new SQLiteParameter("@orderno", orderno), new SQLiteParameter("@name", name));
            }
        }

        /// <summary>
        /// 保存支付出票结果：有票号为出票成功，否则为待出票
        /// </summary>
        public static void SavePayInfo(string orderno, PaymentReply pr)
        {
            checkTable();
            bool tkt = pr.lcti != null && pr.lcti.Count > 0;
            DbManagerSQL.ExecuteSql("update exp_newAirOrder set orderstate=@state, payOrderPrice=@payprice, paytype=@paytype, payorderno=@payorderno, paytime=@paytime, accountno=@accountno where tmcOrderNO=@orderno",
                new SQLiteParameter("@state", tkt ? 6 : 5), new SQLiteParameter("@payprice", pr.payprice),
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
        /// 改订单状态(orderstate)
        /// </summary>
        public static void SetState(string orderno, int state)
        {
            checkTable();
            DbManagerSQL.ExecuteSql("update exp_newAirOrder set orderstate=@state where tmcOrderNO=@orderno", new SQLiteParameter("@state", state), new SQLiteParameter("@orderno", orderno));
        }

        /// <summary>
        /// 已保存的支付和票号信息，没有该订单时 flag 为 false
        /// </summary>
        public static PaymentReply getPayInfo(string orderno, string pnr)
        {
            checkTable();
            PaymentReply pr = new PaymentReply();
            DataTable dt = DbManagerSQL.Query("select * from exp_newAirOrder where tmcOrderNO=@orderno and pnr=@pnr",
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
            pr.b2buser = row["B2Buser"].ToString();
            pr.payprice = row["payOrderPrice"].ToString();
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
            DbManagerSQL.ExecuteSql("delete from tb2bticket where orderno in (select tmcOrderNO from exp_newAirOrder where DownloadType='B2B' and order_date < @before); delete from p_Passengers where book_no in (select tmcOrderNO from exp_newAirOrder where DownloadType='B2B' and order_date < @before); delete from exp_newAirOrder where DownloadType='B2B' and order_date < @before",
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
