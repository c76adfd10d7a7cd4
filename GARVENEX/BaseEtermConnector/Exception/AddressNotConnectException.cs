namespace GARVENEX.BaseEtermConnector.Exception
{
    /// <summary>
    /// 地址不可达
    /// </summary>
    public class AddressNotConnectException : EtermConnectorException
    {
        public AddressNotConnectException(string message) : base(message) { }
    }
}
