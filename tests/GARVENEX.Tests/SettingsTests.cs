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
using GARVENEX.GARVENEXSetting.Controls;
using GARVENEX.GARVENEXSetting.Interface;
using GARVENEX.GARVENEXSetting.OP;
using GARVENEX.CarrierClass.Platform;
using GARVENEX.CommonObject;
using GARVENEX.CommonObject.Control;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace GARVENEX.Tests
{
    public partial class SettingsTests
    {
        static readonly string[] Tables = { "SystemSetting", "Users", "ServerList", "CarrierUsers", "EZM", "SZM", "BlackHotkey", "BlackBatchKey", "credit_payment", "T_company_pay", "ods_other_m" };

        /// <summary>
        /// Drops this area's tables, then lets the program create them as at its first start.
        /// </summary>
        internal static void FreshDb()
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


        /// <summary>
        /// Runs a page action and answers every MyMessageBox it opens, returning their texts.
        /// </summary>
        internal static List<string> Messages(Action act)
        {
            List<string> seen = new List<string>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                MyMessageBox box = MyMessageBox.Instance;
                if (box.Visible)
                {
                    seen.Add(Field<RichTextBox>(box, "rtbMessageContent").Text.Trim());
                    box.Close();
                }
                // a confirmation (MessageBox with OK/Cancel) is answered OK
                foreach (Form other in Application.OpenForms.Cast<Form>().Where(o => o.Modal && o.GetType().FullName.Contains("MessageBox") && !(o is MyMessageBox)).ToList())
                {
                    seen.Add(other.Text);
                    other.DialogResult = DialogResult.OK;
                }
            };
            timer.Start();
            try { act(); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }

        internal static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        internal static void Click(object page, string handler)
        {
            try
            {
                page.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, EventArgs.Empty });
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// Shows a page in a window, as SysSetting does, so that its Load runs.
        /// </summary>
        internal static Form Host(UserControl page)
        {
            Form f = new Form();
            f.Controls.Add(page);
            page.Dock = DockStyle.Fill;
            f.Show();
            Application.DoEvents();
            return f;
        }

        static string Setting(string key)
        {
            object v = DbManagerSQL.GetSingle("select SetValue from SystemSetting where SetKey='" + key + "'");
            return v == null ? null : v.ToString();
        }

        // S1: start-up loads the stored settings into the caches
        [Fact]
        public void S1_StartLoadsSettingsIntoCaches()
        {
            FreshDb();
            DbManagerSQL.ExecuteSql("insert into SystemSetting (Tid, SetKey, SetValue) values (1, 'FontColor', '#FF0000'), (2, 'BackColor', '#000000'), (3, 'FontSize', '14'), (4, 'FontFamily', 'DejaVu Sans Mono'), (5, 'FlightArea', '0')");
            DbManagerSQL.ExecuteSql("insert into SZM (Tid, SZMName, ChCity, City, FlightArea, LocalHotCity, AbroadHotCity) values (1, 'PEK', '北京', 'BEIJING', 1, 0, 0), (2, 'HKG', '香港', 'HONGKONG', 3, 0, 0)");
            DbManagerSQL.ExecuteSql("insert into EZM (Tid, EZMStr, ChName) values (1, 'CA', '国航')");
            new CarrierUsers().AddCarrierUser(new CarrierUsers { b2buser = "a1", b2bpwd = "p1", carrier = "CA", inuse = 1 });

            InterfaceImpl.LoadCache();

            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), InfoCache.Cache.fontColorItem.Color.ToArgb());
            Assert.Equal(14f, InfoCache.Cache.fontColorItem.Font.Size);
            Assert.Equal("0", InfoCache.FlightArea);
            // FlightArea "0" leaves out the HK/Macau/Taiwan airports
            Assert.Equal(new[] { "PEK北京" }, InfoCache.SZMArray);
            Assert.Equal(new[] { "CA国航" }, InfoCache.EZMArray);
            Assert.Equal("a1", InfoCache.CarrierUserDic.Values.Single().b2buser);
        }

        // S7: the black screen's font and colours are saved from the page, one row per key
        [Fact]
        public void S7_FontAndColourSavedFromPage()
        {
            FreshDb();
            UC_FontAndColor page = UC_FontAndColor.Instance;
            Form f = Host(page);
            try
            {
                Click(page, "btnDefault_Click");
                Assert.Equal(new List<string> { "修改成功，重新连接系统后方可生效。" }, Messages(() => Click(page, "btnYes_Click")));
                Messages(() => Click(page, "btnYes_Click"));
            }
            finally { f.Close(); }
            Assert.Equal("LawnGreen", Setting("FontColor"));
            Assert.Equal("Black", Setting("BackColor"));
            Assert.Equal("12", Setting("FontSize"));
            Assert.Equal("1", DbManagerSQL.GetSingle("select count(*) from SystemSetting where SetKey='FontFamily'").ToString());
        }

        // S8: a black-screen hotkey is rebound from the page and kept in the database
        [Fact]
        public void S8_HotkeyRebound()
        {
            FreshDb();
            UC_BlackHotkey page = UC_BlackHotkey.Instance;
            Field<TextBox>(page, "txtFuncKey").Text = "F12";
            page.GetType().GetMethod("txtHotkey_KeyUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(page, new object[] { null, new KeyEventArgs(Keys.Control | Keys.F5) });
            Assert.Equal("Ctrl+F5", Field<TextBox>(page, "txtHotkey").Text);
            Assert.Equal(new List<string> { "设置成功!" }, Messages(() => Click(page, "btnOk_Click")));
            Assert.Equal("Ctrl+116", DbManagerSQL.GetSingle("select HotKey from BlackHotkey where FuncKey='F12'").ToString());
        }

        // S9: a batch key is edited from the page; any built-in key, under its typed form, is found
        [Fact]
        public void S9_BatchKeyEdited()
        {
            FreshDb();
            UC_BlackBatkey page = UC_BlackBatkey.Instance;
            Form f = Host(page);
            try
            {
                DataGridView grid = Field<DataGridView>(page, "dgvBatchKeys");
                // selecting each row fills the editor from the cache
                foreach (DataGridViewRow row in grid.Rows)
                {
                    grid.ClearSelection();
                    row.Selected = true;
                }
                DataGridViewRow pnr = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["BatchKey"].Value.ToString() == "PNR");
                grid.ClearSelection();
                pnr.Selected = true;
                Click(page, "btnEdit_Click");
                Field<TextBox>(page, "txtBatchName").Text = "调PNR2";
                Field<CheckBox>(page, "cbMon").Checked = true;
                Assert.Equal(new List<string> { "保存成功，请重启EPT进程使配置生效" }, Messages(() => Click(page, "btnSave_Click")));
            }
            finally { f.Close(); }
            DataTable t = DbManagerSQL.Query("select BatchName, ValidDate from BlackBatchKey where BatchKey='PNR'").Tables[0];
            Assert.Equal("调PNR2", t.Rows[0]["BatchName"]);
            Assert.Equal("Mon", t.Rows[0]["ValidDate"]);
            Assert.NotEqual("", BlackBatchKeyOP.GetBatchContent("Ⓘ0ⓣ"));
            Assert.NotEqual("", BlackBatchKeyOP.GetBatchContent("clsgate"));
        }

        // S13: the basic, B2B base and other-platform pages save what start-up loads
        [Fact]
        public void S13_BasicB2BAndOtherPlatformPagesSave()
        {
            FreshDb();
            InterfaceImpl.LoadCache();
            UC_Set set = UC_Set.Instance;
            Form f = Host(set);
            try
            {
                Field<TextBox>(set, "txtOfficeNum").Text = "PEK123";
                Field<TextBox>(set, "txtFromSzm").Text = "pek";
                Assert.Equal(new List<string> { "保存成功" }, Messages(() => Click(set, "btnSave_Click")));
            }
            finally { f.Close(); }
            Assert.Equal("PEK123", Setting("OfficeNum"));
            Assert.Equal("PEK", Setting("DefaultFromSzm"));

            UC_B2BBaseSetting b2b = UC_B2BBaseSetting.Instance;
            f = Host(b2b);
            try
            {
                Field<CheckBox>(b2b, "cbIsUseGarvenex").Checked = true;
                Field<CheckBox>(b2b, "cbTktLength").Checked = true;
                Assert.Equal(new List<string> { "保存成功" }, Messages(() => Click(b2b, "btnSave_Click")));
            }
            finally { f.Close(); }
            Assert.True(BaseSettings.load().IsUseGarvenex);
            Assert.Equal("0", BaseSettings.load().TKTLENTH);
            Assert.True(InfoCache.Cache.IsUseGARVENEX.isSuccess);

            UC_OtherPlatformSetting other = UC_OtherPlatformSetting.Instance;
            f = Host(other);
            try
            {
                Field<ComboBox>(other, "cbPlatform").SelectedItem = ENUM_PlatformCode.B5;
                Field<TextBox>(other, "txtUrl").Text = "http://127.0.0.1:1/b5";
                Assert.Equal(new List<string> { "保存成功" }, Messages(() => Click(other, "btnSave_Click")));
            }
            finally { f.Close(); }
            Assert.Equal("http://127.0.0.1:1/b5", new PlatformInfo().Load(ENUM_PlatformCode.B5).Url);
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

        // S12: authorisations are granted on the credit page through the host (stand-in), shown, and revoked
        [Fact]
        public void S12_CreditAuthorisationGrantedAndRevoked()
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
                B2bSettings.load();
                Assert.Equal("", InfoCache.Cache.b2bPaymentItem.accountno);

                UC_CreditContract page = UC_CreditContract.Instance;
                Form f = Host(page);
                try
                {
                    // 账户授权
                    Field<TextBox>(page, "txtLoginName").Text = "u1";
                    Field<TextBox>(page, "txtLoginPWD").Text = "p1";
                    Field<RadioButton>(page, "rad7").Checked = true;
                    Assert.Equal(new List<string> { "授权成功，授权成功后3分钟左右生效!" }, Messages(() => Click(page, "btzh_Click")));
                    Assert.StartsWith("支付账号: u1", Field<Label>(page, "lbCurrentPayInfo").Text);
                    Assert.Equal(new List<string> { "用户名账号[u1]授权的账号撤销成功!" }, Messages(() => Click(page, "btRemoveSign_Click")));
                    Assert.Equal("0", DbManagerSQL.GetSingle("select count(*) from credit_payment").ToString());

                    // 企业授权
                    Field<TextBox>(page, "txtLoginName").Text = "u2";
                    Field<TextBox>(page, "txtUserName").Text = "op";
                    Field<TextBox>(page, "txtUserPwd").Text = "pw";
                    Field<RadioButton>(page, "rad30").Checked = true;
                    Assert.Equal(new List<string> { "企业授权支付密码授权成功，授权成功后3分钟左右生效!" }, Messages(() => Click(page, "btczy_Click")));
                    Assert.StartsWith("企业名称: 测试企业", Field<Label>(page, "lbCurrentPayInfo").Text);
                    Assert.Equal(new List<string> { "企业[测试企业]授权的账号撤销成功!" }, Messages(() => Click(page, "btRemoveSign_Click")));
                    Assert.Equal("N", DbManagerSQL.GetSingle("select Active from credit_payment where accountno='u2'").ToString());
                }
                finally { f.Close(); }

                // the page shows the current authorisation when it opens
                Assert.Equal("授权成功，授权成功后3分钟左右生效!", CreditContract.CreditContract_zh("", "u1", "p1", "1", "2", true));
                B2bSettings.load();
                page = UC_CreditContract.Instance;
                f = Host(page);
                Assert.StartsWith("支付账号: u1", Field<Label>(page, "lbCurrentPayInfo").Text);
                f.Close();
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
            foreach (Type t in new[] { typeof(Users), typeof(CarrierUsers), typeof(ServerList), typeof(BlackHotkey), typeof(BlackBatchKey), typeof(GARVENEX.DBObject.PNR.OrderList), typeof(PlatSetting),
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

        // rule: Update.sql is read as GB2312, comment and blank lines are skipped, GO ends a batch, and a last batch without GO is kept
        [Fact]
        public void Rule_UpdateSqlSplitOnGo()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "split-test.sql");
            File.WriteAllText(file, "-- 升级\r\ncreate table a(x text)\r\nGO\r\n\r\ninsert into a values ('中')\r\ngo\r\ninsert into a values (2)\r\n", System.Text.Encoding.GetEncoding("GB2312"));
            object form = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MainForm));
            List<string> batches = (List<string>)typeof(MainForm).GetMethod("GetTsqlsFormSqlFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { file });
            Assert.Equal(new List<string> { "create table a(x text)\r\n", "insert into a values ('中')\r\n", "insert into a values (2)\r\n" }, batches);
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
