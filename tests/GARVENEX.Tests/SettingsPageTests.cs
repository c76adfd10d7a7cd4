using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Carrier.DB;
using GARVENEX.CarrierClass;
using GARVENEX.CommonObject;
using GARVENEX.GARVENEXSetting;
using GARVENEX.GARVENEXSetting.Controls;
using GARVENEX.GARVENEXSetting.Interface;
using GARVENEX.GARVENEXSetting.OP;
using Xunit;

namespace GARVENEX.Tests
{
    public partial class SettingsTests
    {
        static string Shown(SysSettingEnum e)
        {
            string shown = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, a) =>
            {
                SysSetting w = SysSetting.Instance;
                if (w.Visible)
                {
                    timer.Stop();
                    SplitContainer sc = Field<SplitContainer>(w, "splitContainer1");
                    shown = sc.Panel2.Controls.Count > 0 ? sc.Panel2.Controls[0].GetType().Name : "";
                    w.Close();
                }
            };
            timer.Start();
            Messages(() => SysSetting.Instance.Show(e));
            timer.Dispose();
            return shown;
        }

        // S3: each menu's setting opens the window at its page
        [Fact]
        public void S3_WindowOpensAtThePageEachMenuNames()
        {
            FreshDb();
            InterfaceImpl.LoadCache();
            // the main window works again after each close, and the window opens again
            using (Form main = new Form())
            {
                main.Show();
                Assert.Equal("UC_CarrierSetting", Shown(SysSettingEnum.CarrierUsers));
                Assert.True(main.Enabled);
                Assert.Equal("UC_FontAndColor", Shown(SysSettingEnum.FontAndColor));
                Assert.True(main.Enabled);
            }
            Assert.Equal("UC_UserAccount", Shown(SysSettingEnum.UserAccount));
            Assert.Equal("UC_CreditContract", Shown(SysSettingEnum.CreditContract));
            Assert.Equal("UC_B2BBaseSetting", Shown(SysSettingEnum.B2BbaseSetting));
            Assert.Equal("UC_LH800Setting", Shown(SysSettingEnum.LH800BaseSetting));
            Assert.Equal("UC_LH800AutoTktSetting", Shown(SysSettingEnum.LH800AutktSetting));
            Assert.Equal("UC_LH800AutoTktOtherSetting", Shown(SysSettingEnum.LH800MonitorSetting));
            Assert.Equal("UC_OtherPlatformSetting", Shown(SysSettingEnum.otherPlatformSetting));
        }

        // S10: add, edit and delete an airline ticketing account on its page
        [Fact]
        public void S10_CarrierPage()
        {
            FreshDb();
            InterfaceImpl.LoadCache();
            UC_CarrierSetting page = UC_CarrierSetting.Instance;
            Form f = Host(page);
            try
            {
                DataGridView all = Field<DataGridView>(page, "dgvAllCarrier");
                Assert.Equal(23, all.Rows.Count);
                DataGridViewRow ca = all.Rows.Cast<DataGridViewRow>().First(r => ((Carrier.Base.ComboxItem)r.DataBoundItem).comboxVlaue == "CA");
                all.ClearSelection(); ca.Selected = true;
                page.GetType().GetMethod("dgvAllCarrier_CellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, new DataGridViewCellEventArgs(0, ca.Index) });
                Click(page, "btnAdd_Click");
                Field<TextBox>(page, "txtb2buser").Text = "a1";
                Field<TextBox>(page, "txtb2bpwd").Text = "p1";
                Assert.Equal(new List<string> { "添加运营商成功" }, Messages(() => Click(page, "btnOK_Click")));
                Assert.Equal("a1|p1|CA|1", string.Join("|", DbManagerSQL.Query("select b2buser, b2bpwd, carrier, inuse from CarrierUsers").Tables[0].Rows[0].ItemArray));
                DataGridView info = Field<DataGridView>(page, "dgvCarrierInfo");
                Assert.Equal(1, info.Rows.Count);
                info.ClearSelection(); info.Rows[0].Selected = true;
                Assert.Equal("保 存", Field<Button>(page, "btnOK").Text);
                Field<TextBox>(page, "txtb2bpwd").Text = "p2";
                Assert.Equal(new List<string> { "更新运营商设置信息成功" }, Messages(() => Click(page, "btnOK_Click")));
                Assert.Equal("p2", DbManagerSQL.GetSingle("select b2bpwd from CarrierUsers").ToString());
                Assert.Equal("a1", InfoCache.CarrierUserDic.Values.Single().b2buser);

                Messages(() => Click(page, "btnDelete_Click"));
                Assert.Equal("0", DbManagerSQL.GetSingle("select count(*) from CarrierUsers").ToString());
                Assert.Empty(InfoCache.CarrierUserDic);
            }
            finally { f.Close(); }
        }


        static void Link(object page, string handler)
        {
            page.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, null });
        }

        // S4/S5 page: a successful login is remembered, a second login updates the account; then both are deleted
        [Fact]
        public void S4_S5_S6_AccountPage()
        {
            string outMachineIp = GARVENEX.CommonObject.Config.outMachineIp;
            string appConfig = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AppConfig", "AppConfig.config");
            string appConfigText = File.ReadAllText(appConfig);
            FreshDb();
            InterfaceImpl.LoadCache();
            UC_UserAccount page = UC_UserAccount.Instance;
            Form f = Host(page);
            try
            {
                CadAccountItem login = InfoCache.Cache.PidLoginItem;
                login.PidAccount = "demo"; login.Pwd = "pw"; login.ServerIp = "127.0.0.1"; login.Port = 8350; login.isSavePwd = true;
                login.AccountType = (GARVENEX.CommonObject.Enums.CadAccountTypeEnum)1;
                page.SaveCadAccountAfterLogin();
                Assert.Equal("demo|pw|127.0.0.1|8350|1|1", string.Join("|", DbManagerSQL.Query("select UserName, Pwd, Ip, Port, LoginType, IsSavePwd from Users").Tables[0].Rows[0].ItemArray));
                Assert.Equal("127.0.0.1", DbManagerSQL.GetSingle("select SetValue from ServerList").ToString());
                // choosing the saved account while secure transport is ticked shows its own port
                Field<CheckBox>(page, "chbIsSafeTrans").Checked = true;
                Field<ComboBox>(page, "cmbAccount").Text = "demo";
                page.GetType().GetMethod("userNmComboBox_SelectedIndexChanged", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, EventArgs.Empty });
                Assert.Equal("8350", Field<TextBox>(page, "txtServerPort").Text);
                login.Port = 443; login.isSavePwd = false;
                page.SaveCadAccountAfterLogin();
                Assert.Equal("demo||127.0.0.1|443|1|0", string.Join("|", DbManagerSQL.Query("select UserName, Pwd, Ip, Port, LoginType, IsSavePwd from Users").Tables[0].Rows[0].ItemArray));

                Field<ComboBox>(page, "cmbAccount").Text = "demo";
                Messages(() => Link(page, "lbDeleteAccount_LinkClicked"));
                Assert.Equal("0", DbManagerSQL.GetSingle("select count(*) from Users").ToString());
                Field<ComboBox>(page, "cbServerIp").Text = "127.0.0.1";
                Messages(() => Link(page, "llbDeleteServerList_LinkClicked"));
                Assert.Equal("0", DbManagerSQL.GetSingle("select count(*) from ServerList").ToString());

                // S6: the chosen local IP is written to AppConfig.config and used for the next login
                Field<ComboBox>(page, "cbLocalIP").Text = "192.0.2.5";
                page.GetType().GetMethod("cbLocalIP_Validated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, EventArgs.Empty });
                Assert.Equal("192.0.2.5", GARVENEX.CommonObject.Config.outMachineIp);
                Assert.Contains("OURMACHINEIP=\"192.0.2.5\"", File.ReadAllText(appConfig));
                // ... and is read again at the next start
                GARVENEX.CommonObject.Config.outMachineIp = "203.0.113.10";
                typeof(GARVENEX.CommonObject.Config).GetMethod("LoadOutMachineIp", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                Assert.Equal("192.0.2.5", GARVENEX.CommonObject.Config.outMachineIp);
            }
            finally
            {
                f.Close();
                File.WriteAllText(appConfig, appConfigText);
                GARVENEX.CommonObject.Config.outMachineIp = outMachineIp;
            }
        }


        // S11 page: the CZ task source chosen on the ZH account page is kept across a restart
        [Fact]
        public void S11_CZTaskSourceFromCarrierPage()
        {
            FreshDb();
            InterfaceImpl.LoadCache();
            UC_CarrierSetting page = UC_CarrierSetting.Instance;
            Form f = Host(page);
            try
            {
                DataGridView all = Field<DataGridView>(page, "dgvAllCarrier");
                DataGridViewRow zh = all.Rows.Cast<DataGridViewRow>().First(r => ((Carrier.Base.ComboxItem)r.DataBoundItem).comboxVlaue == "ZH");
                all.ClearSelection(); zh.Selected = true;
                page.GetType().GetMethod("dgvAllCarrier_CellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, new DataGridViewCellEventArgs(0, zh.Index) });
                Assert.True(Field<Panel>(page, "panelCZSetting").Visible);
                Field<RadioButton>(page, "rbtnCZwt").Checked = true;
                Assert.Equal(new List<string> { "保存成功" }, Messages(() => Click(page, "btnCZSave_Click")));
            }
            finally { f.Close(); }
            InfoCache.Cache.b2bBaseSetting = null;
            B2bSettings.load();
            Assert.Equal("http://api.etelegram.net/api/gw.aspx", InfoCache.Cache.b2bBaseSetting.CZURL);
            page = UC_CarrierSetting.Instance;
            f = Host(page);
            Assert.True(Field<RadioButton>(page, "rbtnCZwt").Checked);
            f.Close();
        }
    }
}
