using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace Common.Helpers
{
    /// <summary>
    /// 带会话Cookie的HTTP客户端，同一实例的请求共用Cookie
    /// </summary>
    public class HttpWebClient
    {
        public HttpWebClient()
        {
            Encoding = Encoding.UTF8;
            Cookies = new CookieContainer();
        }

        public Encoding Encoding { get; set; }

        public CookieContainer Cookies { get; set; }

        /// <summary>
        /// 以表单方式提交数据，返回应答文本
        /// </summary>
        public string PostData(string url, NameValueCollection data, Encoding encoding)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string key in data.AllKeys)
            {
                if (sb.Length > 0) sb.Append("&");
                sb.Append(HttpUtility.UrlEncode(key, encoding)).Append("=").Append(HttpUtility.UrlEncode(data[key], encoding));
            }
            byte[] body = encoding.GetBytes(sb.ToString());
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded";
            req.CookieContainer = Cookies;
            req.Proxy = WebRequest.GetSystemWebProxy();
            // 每次请求新建连接：会话只靠Cookie保持
            req.KeepAlive = false;
            req.ContentLength = body.Length;
            using (Stream s = req.GetRequestStream())
            {
                s.Write(body, 0, body.Length);
            }
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            using (StreamReader sr = new StreamReader(resp.GetResponseStream(), encoding))
            {
                return sr.ReadToEnd();
            }
        }

        /// <summary>
        /// 下载文件到本地路径
        /// </summary>
        public void DownloadFile(string url, string path)
        {
            using (WebClient wc = new WebClient())
            {
                wc.DownloadFile(url, path);
            }
        }
    }
}
