namespace GARVENEX.BaseEtermConnector
{
    /// <summary>
    /// Cad账号（PID）信息
    /// </summary>
    public class CadAccount
    {
        /// <summary>
        /// 连接池中的标识，即PID账号（地址认证时为服务器地址）
        /// </summary>
        public string Tid { get { return PidAccount; } }
        public string OfficeNum { get; set; }
        public string Signs { get; set; }
        public string PidAccount { get; set; }
        public string Pwd { get; set; }
        public string ServerIp { get; set; }
        public int Port { get; set; }
        public string AuthenticateServer { get; set; }
        public CadAccountTypeEnum AccountType { get; set; }
        public int SecondLimit { get; set; }
        public bool ShouldTransfer { get; set; }
        public string OutIp { get; set; }
    }
}
