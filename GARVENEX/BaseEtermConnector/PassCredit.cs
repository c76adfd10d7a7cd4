using System.Collections.Generic;
using System.Text;

namespace GARVENEX.BaseEtermConnector
{
    /// <summary>
    /// 口令认证数据：F1，账号，00，密码
    /// </summary>
    class PassCredit : CreditInterface
    {
        protected byte flag = 0xF1;
        protected string userName;
        protected string pass;

        internal PassCredit(string userName, string pass)
        {
            this.userName = userName;
            this.pass = pass;
        }

        public byte[] GetCredit()
        {
            List<byte> credit = new List<byte>();
            credit.Add(flag);
            credit.AddRange(Encoding.GetEncoding(936).GetBytes(userName));
            credit.Add(0);
            credit.AddRange(Encoding.GetEncoding(936).GetBytes(GetPass()));
            return credit.ToArray();
        }

        protected virtual string GetPass()
        {
            return pass;
        }

        /// <summary>
        /// 大写的MD5十六进制串
        /// </summary>
        protected static string Md5(string s)
        {
            return System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(s, "md5").ToUpper();
        }
    }
}
