namespace GARVENEX.BaseEtermConnector
{
    /// <summary>
    /// 航信B2B证书认证数据：F2，账号，00，证书密码的MD5
    /// </summary>
    class TravekSkyCredit : PassCredit
    {
        internal TravekSkyCredit(string userName, string pass) : base(userName, pass)
        {
            flag = 0xF2;
        }

        protected override string GetPass()
        {
            return Md5(pass);
        }
    }
}
