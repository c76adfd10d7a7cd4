using System;
using System.Text;

namespace GARVENEX.BaseEtermConnector
{
    class IPECredit : CreditInterface
    {
        string userName;
        string pass;
        internal IPECredit(string userName,string pass)
        {
            this.userName = userName;
            this.pass = pass;
        }
        public byte[] GetCredit()
        {
            return GetIPEConnCredit(userName,pass);
        }

        private byte[] GetIPEConnCredit(string userName,string pass)
        {
            // Encoding.Default depends on the machine's ANSI code page, so a non-ASCII name may
            // encode differently across hosts.
            byte[] credit_name = System.Text.Encoding.Default.GetBytes(userName);
            // The MD5 hex digest is lowercased, so the password part is always 32 ASCII
            // characters.
            string a = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(pass, "md5").ToLower();
            byte[] credit_pass = System.Text.Encoding.Default.GetBytes(a);
            // Layout is 255, the name bytes, 254, then the hash bytes; a 3-byte name gives 3 + 32
            // + 2 = 37 bytes.
            byte[] credit_all = new byte[credit_name.Length + credit_pass.Length + 2];
            credit_all[0] = 255;
            credit_all[credit_name.Length + 1] = 254;
            Array.Copy(credit_name, 0, credit_all, 1, credit_name.Length);
            Array.Copy(credit_pass, 0, credit_all, credit_name.Length + 2, credit_pass.Length);
            return credit_all;
        }


    }
}
