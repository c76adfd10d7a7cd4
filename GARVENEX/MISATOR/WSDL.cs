using System;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace GARVENEX.MISATOR
{
    /// <summary>
    /// 调用平台WebService(SOAP 1.1)，方法的参数与返回值都是字符串
    /// </summary>
    public class WSDL
    {
        private const string ns = "http://tempuri.org/";
        private string url;

        public WSDL(string url)
        {
            this.url = url;
        }

        /// <summary>
        /// 调用方法，参数依次为xml、xml1、xml2...，返回方法的结果字符串
        /// </summary>
        public object Invoke(string methodName, object[] args)
        {
            StringBuilder body = new StringBuilder();
            body.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            body.Append("<soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">");
            body.Append("<soap:Body><" + methodName + " xmlns=\"" + ns + "\">");
            for (int i = 0; i < args.Length; i++)
            {
                string name = i == 0 ? "xml" : "xml" + i;
                body.Append("<" + name + ">" + SecurityElement.Escape(Convert.ToString(args[i])) + "</" + name + ">");
            }
            body.Append("</" + methodName + "></soap:Body></soap:Envelope>");
            byte[] data = Encoding.UTF8.GetBytes(body.ToString());

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            request.Headers.Add("SOAPAction", "\"" + ns + methodName + "\"");
            request.ContentLength = data.Length;
            using (Stream s = request.GetRequestStream())
            {
                s.Write(data, 0, data.Length);
            }
            string reply;
            try
            {
                using (WebResponse response = request.GetResponse())
                using (StreamReader sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    reply = sr.ReadToEnd();
                }
            }
            catch (WebException ex)
            {
                if (ex.Response == null) throw;
                using (StreamReader sr = new StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8))
                {
                    reply = sr.ReadToEnd();
                }
                XmlDocument fault = new XmlDocument();
                fault.XmlResolver = null;
                try { fault.LoadXml(reply); } catch { throw ex; }
                XmlNode faultstring = fault.SelectSingleNode("//*[local-name()='faultstring']");
                throw new Exception(faultstring != null ? faultstring.InnerText : reply, ex);
            }
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(reply);
            XmlNamespaceManager nsm = new XmlNamespaceManager(doc.NameTable);
            nsm.AddNamespace("t", ns);
            XmlNode result = doc.SelectSingleNode("//t:" + methodName + "Response/t:" + methodName + "Result", nsm);
            if (result == null) throw new Exception("调用" + methodName + "返回数据错误：" + reply);
            return result.InnerText;
        }
    }
}
