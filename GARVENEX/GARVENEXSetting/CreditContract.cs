using System;
using System.Collections.Specialized;
using System.Data.SQLite;
using System.Net;
using System.Text;
using GARVENEX.CommonFunction;
using Carrier.DB;
using Newtonsoft.Json.Linq;

namespace GARVENEX.GARVENEXSetting
{
    /// <summary>
    /// 信用支付授权: 向授权服务(AppSettings creditContractUrl)提交授权,成功后记入 credit_payment
    /// </summary>
    public static class CreditContract
    {
        /// <summary>
        /// 企业(操作员)授权
        /// </summary>
        public static string CreditContract_czy(string companyInfo, string loginName, string userName, string userPwd, string period, string type, bool saveLocal)
        {
            NameValueCollection form = new NameValueCollection();
            form["action"] = "czy";
            form["company"] = companyInfo;
            form["loginname"] = loginName;
            form["username"] = userName;
            form["userpwd"] = userPwd;
            form["period"] = period;
            form["type"] = type;
            return Submit(form, loginName, saveLocal, "企业授权支付密码授权成功，授权成功后3分钟左右生效!");
        }

        /// <summary>
        /// 账户授权
        /// </summary>
        public static string CreditContract_zh(string companyInfo, string loginName, string loginPwd, string period, string type, bool saveLocal)
        {
            NameValueCollection form = new NameValueCollection();
            form["action"] = "zh";
            form["company"] = companyInfo;
            form["loginname"] = loginName;
            form["loginpwd"] = loginPwd;
            form["period"] = period;
            form["type"] = type;
            return Submit(form, loginName, saveLocal, "授权成功，授权成功后3分钟左右生效!");
        }

        private static string Submit(NameValueCollection form, string loginName, bool saveLocal, string okText)
        {
            try
            {
                JObject reply;
                using (WebClient wc = new WebClient())
                {
                    wc.Encoding = Encoding.UTF8;
                    byte[] data = wc.UploadValues(GARVENEX.CarrierClass.Carrier.AppSetting.Get("creditContractUrl"), "POST", form);
                    reply = JObject.Parse(Encoding.UTF8.GetString(data));
                }
                if (!(bool)reply["success"])
                {
                    return (string)reply["message"];
                }
                if (saveLocal)
                {
                    DbManagerSQL.ExecuteSql("insert into credit_payment (accountno, operatorname, loginname, Active) values (@accountno, @operatorname, @loginname, 'Y')",
                        new SQLiteParameter("@accountno", (string)reply["accountno"]),
                        new SQLiteParameter("@operatorname", (string)reply["operatorname"]),
                        new SQLiteParameter("@loginname", loginName));
                }
                return okText;
            }
            catch (System.Exception ex)
            {
                Logger.Error("信用授权失败:" + ex);
                return "授权失败:" + ex.Message;
            }
        }
    }
}
