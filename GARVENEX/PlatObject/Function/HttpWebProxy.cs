/*
 * Helpers that prepare outgoing web requests: one routes a request through the system default
 * proxy, with credentials from app settings, when Config.isProxy is set; another sets a request's
 * ServicePoint to bind its local end through the callback below.
 */
using log4net;
using System;
using System.Linq;
using System.Net;

namespace GARVENEX.PlatObject.Function
{
    class HttpWebProxy
    {

        public static IPEndPoint BindIPEndPointCallback(ServicePoint servicePoint, IPEndPoint remoteEndPoint, int retryCount)
        {
            // Any address with port 0 leaves the choice of local address and port to the OS.
            return new IPEndPoint(IPAddress.Any, 0);
        }

        public static void ProxySetting(WebRequest request)
        {
            if (Config.isProxy)
            {
                var proxy = System.Net.WebProxy.GetDefaultProxy();
                // With no default proxy address, one is built whose last octet is random from 0 to
                // 254.
                if (proxy.Address == null)
                    proxy.Address = new Uri(string.Format("http://10.255.31.{0}:3188", new Random().Next(255)));
                if (proxy.Address != null)
                {
                    proxy.Credentials = new NetworkCredential(System.Configuration.ConfigurationManager.AppSettings["proxyUser"], System.Configuration.ConfigurationManager.AppSettings["proxyPassword"]);
                    request.Proxy = proxy;
                }
            }
        }

        public static void SetHttpRequest(HttpWebRequest request)
        {
            request.ServicePoint.BindIPEndPointDelegate = new BindIPEndPoint(BindIPEndPointCallback);
        }
    }
}
