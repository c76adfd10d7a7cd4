/*
 * Maps an authentication type to the two objects a connection needs: a login handler from
 * GetConnLogon and a credential object from GetCredit, built from the account's user name and
 * password. Both methods test the enum in the same order and throw EtermConnectorException for any
 * value they don't list, so a new type works only once it is added to both.
 */
using GARVENEX.BaseEtermConnector.Exception;

namespace GARVENEX.BaseEtermConnector
{
    /// <summary>
    /// 着陆对象工厂
    /// </summary>
    internal static class ConnectorFactory
    {

        /// <summary>
        /// 获取登陆连接对象
        /// </summary>
        /// <param name="renzhengType">认证方式</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static ConnectLoginInterface GetConnLogon(CadAccountTypeEnum renzhengType)
        {
            // Password and AirlinePwd share NoEncryptLogin, and AddressTransfer and KyClient share
            // AddressNotDecryptLogon, so within each pair only the credential built by GetCredit
            // differs.
            if (renzhengType == CadAccountTypeEnum.Password) return new NoEncryptLogin();//【密码】认证方式
            if (renzhengType == CadAccountTypeEnum.AirlinePwd) return new NoEncryptLogin();//【航司密钥】认证方式
            if (renzhengType == CadAccountTypeEnum.TravelSky) return new TravelSkyLogon();//【航信B2B】认证方式
            if (renzhengType == CadAccountTypeEnum.TravelSkyB2b) return new TravelSky2Logon();//【航信B2B2】认证方式
            if (renzhengType == CadAccountTypeEnum.AddressDirect) return new AddressDirectLogon();//【地址直连】认证方式
            if (renzhengType == CadAccountTypeEnum.AddressTransfer) return new AddressNotDecryptLogon();//【地址中转】认证方式
            if (renzhengType == CadAccountTypeEnum.KyClient) return new AddressNotDecryptLogon();//【开普勒客户端直连】认证方式
            if (renzhengType == CadAccountTypeEnum.IPE) return new IPENotDecryptLogon();
            // Reached for any enum value not listed above, including integers cast to the enum, so
            // callers get an exception and never null.
            throw new EtermConnectorException("未支持的认证方式或者未知的认证方式");
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static CreditInterface GetCredit(CadAccountTypeEnum renzhengType, string userName, string pass, string address)
        {
            // Only the password, airline, TravelSky and IPE types pass the password on; the
            // address and KyClient credentials are built from userName alone.
            if (renzhengType == CadAccountTypeEnum.Password) return new PassCredit(userName, pass);//【密码】认证方式
            if (renzhengType == CadAccountTypeEnum.AirlinePwd) return new PassCredit(userName, pass);//【航司密钥】认证方式
            if (renzhengType == CadAccountTypeEnum.TravelSky) return new TravekSkyCredit(userName, pass);//【航信B2B】认证方式
            if (renzhengType == CadAccountTypeEnum.TravelSkyB2b) return new TravekSky2Credit(userName, pass);//【航信B2B2】认证方式
            if (renzhengType == CadAccountTypeEnum.AddressDirect) return new AddressCredit(userName);//【地址直连】认证方式
            if (renzhengType == CadAccountTypeEnum.AddressTransfer) return new AddressCredit(userName);//【地址中转】认证方式
            if (renzhengType == CadAccountTypeEnum.KyClient) return new KyClientCredit(userName);//【开普勒客户端直连】认证方式
            if (renzhengType == CadAccountTypeEnum.IPE) return new IPECredit(userName, pass);
            throw new EtermConnectorException("未支持的认证方式或者未知的认证方式");
        }


    }

}
