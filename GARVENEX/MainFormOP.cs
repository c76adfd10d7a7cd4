using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GARVENEX.CommonObject;
using GARVENEX.CommonObject.Control;
using GARVENEX.CommonObject.Enums;
using GARVENEX.CommonObject.Interface;
using GARVENEX.GARVENEXManager;
using GARVENEX.GARVENEXSetting.DB;
using GARVENEX.GARVENEXSetting.OP;
using Config = GARVENEX.CommonObject.Config;

namespace GARVENEX
{
    /// <summary>
    /// 主窗体的操作
    /// </summary>
    public static class MainFormOP
    {
        /// <summary>
        /// PID登出后重置所有控件
        /// </summary>
        public static void ResetAllControlPidLogout()
        {
            foreach (IControlReset ctrl in InfoCache.ResetCacheControls)
            {
                if (ctrl != null)
                {
                    ctrl.Reset4PidLogout();
                }
            }
        }

        /// <summary>
        /// PID登出
        /// </summary>
        public static void PidLogOut()
        {
            CommandProcessor.DisConnect();
            // 登出后尝试登录的账号不再算已登录，重新登录失败时按失败报告
            foreach (CadAccountItem item in InfoCache.Cache.PidTryloginItem)
            {
                item.isSuccess = false;
                item.IsLogin = false;
            }
        }

        /// <summary>
        /// 把功能控件放入标签页
        /// </summary>
        public static void GenerateCommonTabPage(TabPage page, Control ucControl, bool fill)
        {
            if (fill)
            {
                ucControl.Dock = DockStyle.Fill;
            }
            page.Controls.Clear();
            page.Controls.Add(ucControl);
        }

        /// <summary>
        /// 用最近登录的账户登录PID；没有可用的账户时，由用户操作发起的登录打开账户设置
        /// </summary>
        public static void PidLogIn()
        {
            List<Users> userList = PidAccountOp.GetUsersByCondition(new Users());
            userList.Sort(new PidAccountOp.UserComparer());
            Users user = userList.Count > 0 ? userList[0] : null;
            if (user == null || string.IsNullOrEmpty(user.Ip) || user.Port <= 0
                || (string.IsNullOrEmpty(user.Pwd) && NeedAccountPwd((CadAccountTypeEnum)user.LoginType)))
            {
                if (Form.ActiveForm != null)
                {
                    InfoCache.Cache.needSetAccount.Change();
                }
                return;
            }

            CadAccountItem.ResetMark();
            Config.ResetTryPidItem();
            for (int i = 0; i < Config.LocalIps.Count; i++)
            {
                SetTryItem(InfoCache.Cache.PidTryloginItem[i], user, Config.LocalIps[i]);
            }
            if (!string.IsNullOrEmpty(Config.ClientNetIp))
            {
                SetTryItem(InfoCache.Cache.PidTryloginItem[InfoCache.Cache.PidTryloginItem.Count - 1], user, Config.ClientNetIp);
            }
            ProgressForm.OpenWaitFormOperate("正在登录…", "正在登录，请稍候…");
            CommandProcessor.Connect();
        }

        private static void SetTryItem(CadAccountItem item, Users user, string outIp)
        {
            item.PidAccount = user.UserName;
            item.Pwd = user.Pwd;
            item.ServerIp = user.Ip;
            item.Port = user.Port;
            item.AccountType = (CadAccountTypeEnum)user.LoginType;
            item.isSavePwd = user.IsSavePwd;
            item.OutMachineIp = outIp;
            item.isSuccess = false;
            item.IsLogin = false;
            CadAccountItem.IpCount++;
        }

        private static bool NeedAccountPwd(CadAccountTypeEnum type)
        {
            return type == CadAccountTypeEnum.Password ||
                   type == CadAccountTypeEnum.TravelSky ||
                   type == CadAccountTypeEnum.TravelSkyB2b ||
                   type == CadAccountTypeEnum.AirlinePwd;
        }
    }
}
