namespace GARVENEX.BaseEtermConnector.Exception
{
    /// <summary>
    /// 终端连接异常
    /// </summary>
    public class EtermConnectorException : System.Exception
    {
        public EtermConnectorException(string message) : base(message) { }
    }
}
