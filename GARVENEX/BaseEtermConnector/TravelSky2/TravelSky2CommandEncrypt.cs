namespace GARVENEX.BaseEtermConnector.TravelSky2
{
    /// <summary>
    /// 航信B2B2指令加密码
    /// </summary>
    internal static class TravelSky2CommandEncrypt
    {
        /// <summary>
        /// 指令与PID的MD5十六进制串，按PID长度决定截取的起点，取22位
        /// </summary>
        internal static string GetEncryptCode(string command, string pidNumber)
        {
            string md5 = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(pidNumber + command, "md5").ToUpper();
            return md5.Substring(pidNumber.Length % 11, 22);
        }
    }
}
