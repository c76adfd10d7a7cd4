using System.Configuration;
using System.Net;
using System.Text;
using GARVENEX.CommonObject;

namespace GARVENEX
{
    /// <summary>
    /// 主窗体的辅助方法
    /// </summary>
    public static class MainFormHelper
    {
        /// <summary>
        /// 获取本机唯一识别码和外网IP
        /// </summary>
        public static void GetMachineIDIp()
        {
            Config.GetMachineID();
            Config.GetLocalNetIpAddress();
        }

        /// <summary>
        /// 获取Eterm首页（AppSettings etermWebUrl）
        /// </summary>
        public static string GetEtermWebHtml()
        {
            using (WebClient wc = new WebClient())
            {
                wc.Encoding = Encoding.UTF8;
                return wc.DownloadString(ConfigurationManager.AppSettings["etermWebUrl"]);
            }
        }
    }
}
