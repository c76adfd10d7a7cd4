namespace GARVENEX.BaseEtermConnector
{
    /// <summary>
    /// 地址直连登录：以本机地址认证，直接连接服务器
    /// </summary>
    class AddressDirectLogon : NoEncryptLogin
    {
    }
}
