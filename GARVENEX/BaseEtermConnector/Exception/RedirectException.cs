namespace GARVENEX.BaseEtermConnector.Exception
{
    /// <summary>
    /// 服务器要求重定向，Message为新的服务器地址
    /// </summary>
    public class RedirectException : System.Exception
    {
        public RedirectException(string message) : base(message) { }
    }
}
