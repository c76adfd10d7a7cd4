namespace GARVENEX.BaseEtermConnector
{
    /// <summary>
    /// 航信B2B2证书认证数据：F8，账号，00，账号加证书密码的MD5
    /// </summary>
    class TravekSky2Credit : PassCredit
    {
        internal TravekSky2Credit(string userName, string pass) : base(userName, pass)
        {
            flag = 0xF8;
        }

        protected override string GetPass()
        {
            return Md5(userName + pass);
        }
    }
}
