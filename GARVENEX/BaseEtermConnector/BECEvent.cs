namespace GARVENEX.BaseEtermConnector
{
    /// <summary>
    /// 一个连接的事件
    /// </summary>
    public class BECEvent
    {
        public event ConnectorEventHandler OnConnectorEvent;

        internal void RaiseEvent(string info, ConnectorEventEnum eEnum)
        {
            ConnectorEventHandler handler = OnConnectorEvent;
            if (handler != null)
                handler(info, eEnum);
        }
    }
}
