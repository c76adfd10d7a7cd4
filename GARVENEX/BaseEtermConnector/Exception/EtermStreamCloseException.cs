namespace GARVENEX.BaseEtermConnector.Exception
{
    /// <summary>
    /// 终端连接流已关闭
    /// </summary>
    public class EtermStreamCloseException : System.Exception
    {
        public EtermStreamCloseException(string message) : base(message) { }
    }
}
