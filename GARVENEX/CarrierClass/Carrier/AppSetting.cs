using System;
using System.Configuration;

namespace GARVENEX.CarrierClass.Carrier
{
    /// <summary>
    /// app.config 的 appSettings。Mono 上一旦建过 Web 服务代理（SoapHttpClientProtocol），
    /// ConfigurationManager.AppSettings 就读不到程序的配置文件了，这时直接打开配置文件读取。
    /// </summary>
    public static class AppSetting
    {
        public static string Get(string key)
        {
            string value = ConfigurationManager.AppSettings[key];
            if (value != null)
            {
                return value;
            }
            KeyValueConfigurationElement e = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile }, ConfigurationUserLevel.None).AppSettings.Settings[key];
            return e == null ? null : e.Value;
        }
    }
}
