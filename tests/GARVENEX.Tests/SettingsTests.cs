using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Carrier.DB;
using DalbeRix;
using GARVENEX.CarrierClass;
using GARVENEX.DBObject;
using GARVENEX.DBObject.Black;
using GARVENEX.GARVENEXSetting;
using GARVENEX.GARVENEXSetting.DB;
using GARVENEX.GARVENEXSetting.OP;
using Xunit;

namespace GARVENEX.Tests
{
    public class SettingsTests
    {
        static readonly string[] Tables = { "SystemSetting", "Users", "ServerList", "CarrierUsers", "EZM", "SZM", "BlackHotkey", "BlackBatchKey", "credit_payment", "T_company_pay", "ods_other_m" };

        /// <summary>
        /// Drops this area's tables, then lets the program create them as at its first start.
        /// </summary>
        static void FreshDb()
        {
            foreach (string t in Tables)
            {
                DbManagerSQL.ExecuteSql("DROP TABLE IF EXISTS " + t);
            }
            LocalSystem.checkTableAll();
        }

        static string RepoFile(string relative)
        {
            DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (d != null && !File.Exists(Path.Combine(d.FullName, relative)))
            {
                d = d.Parent;
            }
            return Path.Combine(d.FullName, relative);
        }

        // S2: the first start creates every table and the rows start-up reads; Update.sql statements run
        [Fact]
        public void S2_FirstStartCreatesTablesAndRunsUpdateSql()
        {
            FreshDb();
            foreach (string t in Tables)
            {
                Assert.Equal("1", DbManagerSQL.GetSingle("select count(*) from sqlite_master where type='table' and name='" + t + "'").ToString());
            }
            // MainForm.checkShowAds finds its two rows, so it never runs its T-SQL insert
            Assert.Equal("2", DbManagerSQL.GetSingle("select count(*) from ods_other_m where descr='Show Ads'").ToString());
            Assert.Equal("1", DbManagerSQL.GetSingle("select code from ods_other_m where descr='Show Ads' and enum_type=146").ToString());

            DbManagerSQL.ExecuteSql("DROP TABLE IF EXISTS x_update");
            LocalSystem.UpdateFromSql(new List<string> { "create table x_update(a int)\r\n", "insert into x_update values (7)\r\n" });
            Assert.Equal("7", DbManagerSQL.GetSingle("select a from x_update").ToString());
        }

        // S4: a PID account and its server are remembered; a second login of the same account updates it
        [Fact]
        public void S4_LoginRemembersAccountAndServer()
        {
            FreshDb();
            PidAccountOp.AddUser(new Users { UserName = "demo", Pwd = "pw", Ip = "127.0.0.1", Port = 8350, LoginType = 1, IsSavePwd = true });
            ServerListOP.AddServer("127.0.0.1");
            ServerListOP.AddServer("127.0.0.1");

            Users saved = PidAccountOp.GetUsersByCondition(new Users()).Single();
            Assert.Equal(8350, saved.Port);
            Assert.True(saved.IsSavePwd);
            Assert.Equal(new List<string> { "127.0.0.1" }, ServerListOP.LoadServerList());

            // as UC_UserAccount.SaveCadAccountAfterLogin does for a known account
            Users again = new Users();
            again.RecordModify = true;
            again.UserName = "demo";
            again.Ip = "10.0.0.2";
            again.Port = 443;
            again.Pwd = string.Empty;
            again.LoginType = 2;
            again.IsSavePwd = false;
            again.Tid = saved.Tid;
            PidAccountOp.UpdateUser(again);

            Users updated = PidAccountOp.GetUsersByCondition(new Users()).Single();
            Assert.Equal("10.0.0.2", updated.Ip);
            Assert.Equal(443, updated.Port);
            Assert.Equal(2, updated.LoginType);
            Assert.False(updated.IsSavePwd);
        }

        // S5: a saved account and a server history entry are deleted
        [Fact]
        public void S5_DeleteAccountAndServerHistory()
        {
            FreshDb();
            PidAccountOp.AddUser(new Users { UserName = "demo", Pwd = "pw", Ip = "127.0.0.1", Port = 8350, LoginType = 1 });
            ServerListOP.AddServer("127.0.0.1");

            PidAccountOp.DeleteUser(PidAccountOp.GetUsersByCondition(new Users()).Single());
            ServerListOP.DeleteServer("127.0.0.1");

            Assert.Empty(PidAccountOp.GetUsersByCondition(new Users()));
            Assert.Empty(ServerListOP.LoadServerList());
        }

        // S10: an airline ticketing account is added, edited and deleted
        [Fact]
        public void S10_CarrierAccountAddUpdateDelete()
        {
            FreshDb();
            CarrierUsers cu = new CarrierUsers();
            cu.RecordModify = true;
            cu.b2buser = "a1";
            cu.b2bpwd = "p1";
            cu.carrier = "CA";
            cu.inuse = 1;
            new CarrierUsers().AddCarrierUser(cu);

            CarrierUsers stored = CarrierUsers.GetUsersByCondition(new CarrierUsers()).Single();
            Assert.Equal("CA", stored.carrier);

            // as UC_CarrierSetting.btnOK_Click in edit mode: every field set, Tid from the selected row
            CarrierUsers edit = new CarrierUsers();
            edit.RecordModify = true;
            edit.b2buser = "a1";
            edit.b2bpwd = "p2";
            edit.carrier = "CA";
            edit.vipcode = "V1";
            edit.linkphone = "123";
            edit.inuse = 0;
            edit.linkman = "L";
            edit.ext1 = "";
            edit.ext2 = "PEK";
            edit.Tid = stored.Tid;
            new CarrierUsers().UpdateUser(edit);

            CarrierUsers after = CarrierUsers.GetUsersByCondition(new CarrierUsers()).Single();
            Assert.Equal("p2", after.b2bpwd);
            Assert.Equal("V1", after.vipcode);
            Assert.Equal(0, after.inuse);
            Assert.Equal("PEK", after.ext2);

            new CarrierUsers().DeleteUser(after);
            Assert.Empty(CarrierUsers.GetUsersByCondition(new CarrierUsers()));
        }

        // S12: an account authorisation is granted at the credit host (stand-in) and becomes the payment account
        [Fact]
        public void S12_CreditAuthorisationGrantedThroughHost()
        {
            FreshDb();
            Process stub = Process.Start(new ProcessStartInfo("python3",
                "\"" + RepoFile("stubs/credit/credit_stub.py") + "\" --port 18371 --account u1:p1 --operator op:pw:测试企业")
            { UseShellExecute = false });
            try
            {
                for (int i = 0; i < 50; i++)
                {
                    try { new TcpClient("127.0.0.1", 18371).Close(); break; } catch (SocketException) { Thread.Sleep(100); }
                }
                Assert.Equal("登录名或密码错误", CreditContract.CreditContract_zh("", "u1", "bad", "7", "2", true));
                Assert.Equal("", PaymentSettings.load().accountno);

                Assert.Equal("授权成功，授权成功后3分钟左右生效!", CreditContract.CreditContract_zh("", "u1", "p1", "7", "2", true));
                PaymentItem item = PaymentSettings.load();
                Assert.Equal("u1", item.accountno);
                Assert.Equal("", item.operatorname);

                Assert.Equal("企业授权支付密码授权成功，授权成功后3分钟左右生效!", CreditContract.CreditContract_czy("", "u2", "op", "pw", "30", "2", true));
                Assert.Equal("测试企业", DbManagerSQL.GetSingle("select operatorname from credit_payment where accountno='u2'").ToString());
            }
            finally
            {
                stub.Kill();
            }
        }

        // rule: every public property of a table class is a column of the table the program creates
        [Fact]
        public void Rule_TableClassesMatchCreatedColumns()
        {
            FreshDb();
            Assembly program = typeof(Users).Assembly;
            Type[] rows = { typeof(Users), typeof(ServerList), typeof(CarrierUsers), typeof(BlackHotkey), typeof(BlackBatchKey),
                program.GetType("GARVENEX.GARVENEXSetting.DB.EZM"), program.GetType("GARVENEX.GARVENEXSetting.DB.SZM"), program.GetType("GARVENEX.GARVENEXSetting.DB.SystemSetting") };
            foreach (Type t in rows.Where(t => t != null))
            {
                DataTable cols = DbManagerSQL.Query("PRAGMA table_info(" + t.Name + ")").Tables[0];
                HashSet<string> names = new HashSet<string>(cols.Rows.Cast<DataRow>().Select(r => r["name"].ToString()));
                foreach (PropertyInfo p in t.GetProperties())
                {
                    Assert.True(names.Contains(p.Name), t.Name + "." + p.Name);
                }
            }
        }

        // rule: each setter records its own property name, so an update writes exactly the properties set
        [Fact]
        public void Rule_SettersRecordTheirPropertyNames()
        {
            foreach (Type t in new[] { typeof(Users), typeof(CarrierUsers), typeof(ServerList), typeof(BlackHotkey), typeof(BlackBatchKey),
                typeof(Users).Assembly.GetType("GARVENEX.GARVENEXSetting.DB.EZM") })
            {
                foreach (PropertyInfo p in t.GetProperties().Where(p => p.Name != "Tid" && p.CanWrite))
                {
                    TELSANODbTableObject o = (TELSANODbTableObject)Activator.CreateInstance(t, true);
                    o.RecordModify = true;
                    p.SetValue(o, p.PropertyType == typeof(string) ? (object)"x" : Activator.CreateInstance(p.PropertyType));
                    Assert.Equal(new List<string> { p.Name }, o.ModifyProperties);
                }
            }
        }

        // rule: a second start adds no second copy of the seed rows
        [Fact]
        public void Rule_TableCheckIsRepeatable()
        {
            FreshDb();
            LocalSystem.checkTableAll();
            Assert.Equal("2", DbManagerSQL.GetSingle("select count(*) from ods_other_m").ToString());
        }
    }
}
