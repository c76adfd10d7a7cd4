namespace GARVENEX.BaseEtermConnector
{
    /// <summary>
    /// 航信B2B（证书）登录：认证数据为证书密码的摘要，登录过程同不加密登录
    /// </summary>
    class TravelSkyLogon : NoEncryptLogin
    {
    }
}
