using System;
using System.Data;
using Carrier.Base;
using Carrier.DB;
using DalbeRix;
using Xunit;

// every test shares one encrypted SQLite file; two connections creating it at once fail
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GARVENEX.Tests
{
    public class CarrierRow : TELSANODbTableObject
    {
        public string Name { get; set; }
    }

    public class CarrierTests
    {
        class PayAccount : NormalOpertion
        {
            public int Status(string accountno)
            {
                string paycode, operatorname, operatorcode;
                return GetPayStatus(accountno, out paycode, out operatorname, out operatorcode);
            }

            public void Save(string carrier, string usr, string pwd)
            {
                saveLoginInfo(carrier, usr, pwd);
            }
        }

        [Fact]
        public void DbManagerSQLWorksOnDalbeRixFile()
        {
            TELSANODbTableObject.CommitSql("CREATE TABLE IF NOT EXISTS CarrierRow (Tid INTEGER PRIMARY KEY, Name TEXT)", 0, "garvenex");
            TELSANODbTableObject.CommitSql("DELETE FROM CarrierRow", 0, "garvenex");

            Assert.Equal(2, DbManagerSQL.ExecuteSql("INSERT INTO CarrierRow (Name) VALUES ('a'); INSERT INTO CarrierRow (Name) VALUES ('b')"));
            Assert.Equal("2", DbManagerSQL.GetSingle("SELECT COUNT(*) FROM CarrierRow").ToString());
            Assert.Null(DbManagerSQL.GetSingle("SELECT Name FROM CarrierRow WHERE Name='x'"));
            DataTable dt = DbManagerSQL.Query("SELECT Name FROM CarrierRow ORDER BY Name").Tables[0];
            Assert.Equal("b", dt.Rows[1]["Name"]);

            // DalbeRix reads what DbManagerSQL wrote
            Assert.Equal(2, new CarrierRow().Select<CarrierRow>().Length);
        }

        [Fact]
        public void LoginSavedAfterCheckDataIsLoadedAgain()
        {
            CheckData.checkAll();
            CheckData.checkAll();
            Assert.Equal("381", DbManagerSQL.GetSingle("SELECT COUNT(*) FROM tmucity").ToString());

            new PayAccount().Save("MU", "user1", "p'w");
            new PayAccount().Save("MU", "user2", "pw2");
            string usr, pwd;
            LoadData.loadUsr("MU", out usr, out pwd);
            Assert.Equal("user2", usr);
            Assert.Equal("pw2", pwd);
        }

        [Fact]
        public void PayAuthorisationExpires()
        {
            DbManagerSQL.ExecuteSql("CREATE TABLE IF NOT EXISTS T_company_pay (accountno TEXT, paycode TEXT, payefftime TEXT, operatorname TEXT, operatorcode TEXT, operatorpayefftime TEXT)");
            DbManagerSQL.ExecuteSql("DELETE FROM T_company_pay WHERE accountno LIKE 'ct_%'");
            string future = DateTime.Now.AddDays(10).ToString("yyyy-MM-dd");
            string past = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd");
            DbManagerSQL.ExecuteSql("INSERT INTO T_company_pay VALUES ('ct_ok','c1','" + future + "','','','')");
            DbManagerSQL.ExecuteSql("INSERT INTO T_company_pay VALUES ('ct_old','c2','" + past + "','','','')");
            DbManagerSQL.ExecuteSql("INSERT INTO T_company_pay VALUES ('ct_op','c3','" + future + "','op','o1','" + past + "')");

            PayAccount pa = new PayAccount();
            Assert.Equal(1, pa.Status("CT_OK"));
            Assert.Equal(3, pa.Status("ct_old"));
            Assert.Equal(4, pa.Status("ct_op"));
            Assert.Equal(3, pa.Status("ct_none"));
        }

        [Fact]
        public void PaidB2BOrderShowsStoredTickets()
        {
            LocalOrder.SaveOrder("CT1001", "ABC123", "NXYZ12", "CZ", "u1", "1000", "50", "1040", "1050", "ZHANG/SAN", 1, "CAN", "PEK", "CZ3101", "2026-12-20 08:00", "Y", "B2B");
            DataRow row = LocalOrder.getNewOrder().Select("订单号='CT1001'")[0];
            Assert.Equal("PendingPayment", row["订单状态"]);

            PaymentReply pay = new PaymentReply { payprice = "1040", lcti = new System.Collections.Generic.List<CommTktInfo> { new CommTktInfo { seq = "1", name = "ZHANG/SAN", tktno = "784-1234567890" } } };
            LocalOrder.SavePayInfo("CT1001", pay);
            Assert.Equal("OutTicketSucceed", LocalOrder.getNewOrder().Select("订单号='CT1001'")[0]["订单状态"]);

            PaymentReply stored = LocalOrder.getPayInfo("CT1001", "ABC123");
            Assert.True(stored.flag);
            Assert.Equal("784-1234567890", stored.lcti[0].tktno);
            Assert.False(LocalOrder.getPayInfo("CT1001", "OTHER1").flag);

            DbManagerSQL.ExecuteSql("update exp_newAirOrder set order_date='2000-01-01 00:00:00' where tmcOrderNO='CT1001'");
            LocalOrder.CleanupData();
            Assert.False(LocalOrder.getPayInfo("CT1001", "ABC123").flag);
            Assert.Equal("0", DbManagerSQL.GetSingle("select count(*) from tb2bticket where orderno='CT1001'").ToString());
        }
    }
}
