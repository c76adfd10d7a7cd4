using System.Collections.Generic;
using System.Configuration;

namespace Carrier.Base
{
    /// <summary>
    /// 航司分组与接口地址
    /// </summary>
    public static class SystemSettings
    {
        /// <summary>
        /// 易宝支付的航司
        /// </summary>
        public static readonly List<string> yeePaySupportCarrier = new List<string> { "GX", "FU", "UQ" };
        /// <summary>
        /// 易生支付的航司
        /// </summary>
        public static readonly List<string> easyPaySupportCarrier = new List<string> { "GJ", "KG", "GT" };
        /// <summary>
        /// 按PNR出票的航司（航空公司设置页上没有专门处理的航司；FM 另有设置）
        /// </summary>
        public static readonly List<string> chinaPNRSupportCarrier = new List<string> { "Z8", "E8", "MF", "CS", "KNA", "HZ", "BK", "GS", "MAU", "KY", "DZH", "ZS", "XL", "JC" };
        /// <summary>
        /// 支持团队票的航司
        /// </summary>
        public static readonly List<string> supportCarrierGroup = new List<string> { "ZP" };
        /// <summary>
        /// 没有大客户编码的航司
        /// </summary>
        public static readonly List<string> NotSupportVipCodeCarrierList = new List<string> { "MU", "3U", "HO" };

        public static string GARVENEX_ApiQueryUrl
        {
            get { return GARVENEX.CarrierClass.Carrier.AppSetting.Get("GARVENEX_ApiQueryUrl"); }
        }

        public static bool GARVENEX_IsDebugStatus
        {
            get { return ConfigurationManager.AppSettings["GARVENEX_IsDebugStatus"] == "true"; }
        }
    }
}
