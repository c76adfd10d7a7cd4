/*
 * Finds the machine's public IP address and location by fetching a web page, decoding it as GB2312
 * and scraping it with regular expressions.
 */
using System.Text;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace GARVENEX.CommonFunction
{
    /// <summary>
    /// Web助手类，一些Web的工具方法
    /// </summary>
    public sealed class WebHelper
    {
        #region 方法

        public static void GetClientIpAddress(out string ip, out string address)
        {
            // The URL comes from the clientIpUrl app setting, with a built-in fallback, and the
            // request times out after 3000 ms.
            WebRequest webRequest = WebRequest.Create(System.Configuration.ConfigurationManager.AppSettings["clientIpUrl"] ?? "http://iframe.ip138.com/ic.asp");
            webRequest.Timeout = 3000;

            using (StreamReader sr = new StreamReader(webRequest.GetResponse().GetResponseStream(), Encoding.GetEncoding("gb2312")))
            {
                string html = sr.ReadToEnd();

                Regex reg1 = new Regex(@"\d+\.\d+\.\d+\.\d+", RegexOptions.IgnoreCase);
                Regex reg2 = new Regex(@"<center>(.+)</center>", RegexOptions.IgnoreCase);

                // Takes the first dotted four-number group, and the first <center> element with
                // its tags included. A missing match leaves an empty string.
                ip = reg1.Match(html).Value;
                address = reg2.Match(html).Value;
            }
        }

        #endregion
    }
}
