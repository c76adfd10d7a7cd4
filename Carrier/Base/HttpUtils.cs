/*
 * Sends form-style HTTP and HTTPS requests through HttpWebRequest and returns the reply as a
 * Bitmap, a Stream, decoded text, the HttpWebResponse itself or the final URL. It also has helpers
 * for text encodings, Triple DES, MD5 signing, cookie containers and small formatting jobs. Most
 * request methods turn a Hashtable into a "name=value&..." body, apply a shared set of request
 * settings and attach the caller's CookieContainer, so cookies carry over between calls that share
 * it. They return null instead of throwing. HTTPS variants replace the process-wide certificate
 * callback with CheckValidationResult, and several methods change the per-host ServicePoint, so
 * those settings also reach other requests.
 */
using System;
using System.Text;

using System.Net;
using System.Net.Cache;
using System.IO;
using System.Collections;
using System.Text.RegularExpressions;

using System.Security.Cryptography;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Management;
using System.Web;

namespace Carrier.Base
{

    /// <summary>
    /// Every member is static. The abstract modifier and the protected constructor stop direct
    /// instantiation, though a subclass may still derive from the class.
    /// </summary>
    public abstract class HttpUtils
    {
        protected HttpUtils()
        {
        }


        #region POST 请求返回值
        /// <summary>
        /// POST数据并返回Bitmap对象
        /// </summary>
        public static Bitmap PostAndGetBitmap(string targetURL, string refererUrl, CookieContainer cc, Hashtable param, string meghod, Encoding encoding, int timeOut)
        {
            // Both are declared outside the try so the finally block can close whatever was opened
            // before a failure. A null value means that step was never reached.
            HttpWebResponse webResponse = null;
            Stream stream = null;
            try
            {
                // tmpStr collects the body text, and newStr holds each key after any marker suffix
                // is cut off.
                string tmpStr = "";
                string newStr = "";
                // Hashtable enumeration follows hash order, not insertion order, so the caller
                // does not control the order in which fields reach the server. Values are appended
                // exactly as ToString returns them, and nothing here URL-encodes names or values.
                // A null value throws on ToString, and the whole call then returns null.
                foreach (DictionaryEntry de in param)
                {
                    newStr = de.Key.ToString();
                    // Everything from ":replaceflag:" onward is dropped. Keys "id:replaceflag:1"
                    // and "id:replaceflag:2" can therefore coexist in the Hashtable, yet both are
                    // sent as "id=". The test is "> 0", so a key that begins with the marker is
                    // sent unchanged.
                    if (newStr.IndexOf(":replaceflag:") > 0)
                    {
                        newStr = newStr.Substring(0, newStr.IndexOf(":replaceflag:"));
                    }
                    tmpStr = tmpStr + newStr + "=" + de.Value.ToString() + "&";
                }
                // Removes the trailing '&' left by the loop, so for {a:1, b:2} the text "a=1&b=2&"
                // becomes "a=1&b=2" (in whichever order the table yields). An empty table leaves
                // an empty body.
                if (tmpStr.Length > 0)
                {
                    tmpStr = tmpStr.Substring(0, tmpStr.Length - 1);
                }

                // The caller's Encoding turns the body into bytes, and the text-returning variants
                // also use it to decode the reply. ContentLength is this byte count, not the
                // character count, and the two differ for multibyte encodings.
                byte[] postdata = encoding.GetBytes(tmpStr);
                HttpWebRequest webrequest = (HttpWebRequest)HttpWebRequest.Create(targetURL);

                // Routes the request through the machine's configured system proxy.
                if (WebRequest.GetSystemWebProxy() != null)
                {
                    webrequest.Proxy = System.Net.WebRequest.GetSystemWebProxy();
                }

                // NoCacheNoStore sends each call to the server and keeps the reply out of the
                // local cache.
                HttpRequestCachePolicy policy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                webrequest.CachePolicy = policy;
                // timeOut is in seconds, so 30 becomes a 30000 ms limit for getting the response.
                webrequest.Timeout = timeOut * 1000;
                webrequest.KeepAlive = true;
                // Upper-casing makes "post" and "POST" behave alike, and the check against "GET"
                // below uses the same upper-casing.
                webrequest.Method = meghod.ToUpper();
                webrequest.ContentType = "application/x-www-form-urlencoded"; 
                webrequest.ContentLength = postdata.Length;
                webrequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1; SV1; .NET CLR 2.0.1124)";
                webrequest.Referer = refererUrl;
                // With the container attached, HttpWebRequest sends its matching cookies and
                // stores Set-Cookie headers from the reply back into it. This is how a session
                // carries across successive calls that share cc.
                webrequest.CookieContainer = cc;


                Stream outstream;

                // The encoded body is written for any method other than GET. For GET nothing is
                // written, because HttpWebRequest allows no request body there.
                if (meghod.ToUpper() != "GET")
                {
                    outstream = webrequest.GetRequestStream();
                    outstream.Write(postdata, 0, postdata.Length);
                    outstream.Close();
                }

                // GetResponse throws WebException for error status codes and network failures, and
                // the catch turns that into a null result.
                webResponse = (HttpWebResponse)webrequest.GetResponse();
                // Replaces the response's own cookie list with every cookie the container now
                // holds for the request URI, including earlier ones, not only those this reply
                // set.
                webResponse.Cookies = cc.GetCookies(webrequest.RequestUri);
                stream = webResponse.GetResponseStream();

                // A GDI+ Bitmap built from a stream needs that stream for its whole lifetime.
                // Copying it into a second Bitmap detaches the image, so the finally block can
                // close the network stream. The using disposes the first copy. The caller owns the
                // returned Bitmap and must dispose it. Data that is not a valid image throws
                // ArgumentException, which yields null.
                using (Bitmap source = new Bitmap(stream))
                {
                    return new Bitmap(source);
                }
            }
            catch (Exception ex)
            {
                // Every failure, from a bad URL to an undecodable image, ends here as null, and
                // the exception itself is discarded.
                return null;
            }
            finally
            {
                // Cleanup errors are swallowed so they cannot replace the return value, and
                // GC.Collect forces a collection after every call.
                try
                {
                    if (webResponse != null)
                        webResponse.Close();
                    if (stream != null)
                        stream.Close();
                    GC.Collect();
                }
                catch
                { }
            }


        }

        /// <summary>
        /// Follows the same flow as PostAndGetBitmap, but first installs the HTTPS certificate
        /// callback. Body headers and body go out only when the upper-cased method is exactly
        /// "POST", so a method such as PUT is sent without a body here.
        /// </summary>
        public static Bitmap HttpsPostAndGetBitmap(string targetURL, string refererUrl, CookieContainer cc, Hashtable param, string meghod, Encoding encoding, int timeOut)
        {
            HttpWebResponse webResponse = null;
            Stream stream = null;
            try
            {
                string tmpStr = "";
                string newStr = "";

                foreach (DictionaryEntry de in param)
                {
                    newStr = de.Key.ToString();
                    if (newStr.IndexOf(":replaceflag:") > 0)
                    {
                        newStr = newStr.Substring(0, newStr.IndexOf(":replaceflag:"));
                    }
                    tmpStr = tmpStr + newStr + "=" + de.Value.ToString() + "&";
                }
                if (tmpStr.Length > 0)
                {
                    tmpStr = tmpStr.Substring(0, tmpStr.Length - 1);
                }

                byte[] postdata = encoding.GetBytes(tmpStr);
                // ServerCertificateValidationCallback is a static, process-wide setting. Assigning
                // it here affects every later HTTPS connection in the process, not just this
                // request.
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);

                HttpWebRequest webrequest = (HttpWebRequest)HttpWebRequest.Create(targetURL);

                if (WebRequest.GetSystemWebProxy() != null)
                {
                    webrequest.Proxy = System.Net.WebRequest.GetSystemWebProxy();
                }

                HttpRequestCachePolicy policy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                webrequest.CachePolicy = policy;
                webrequest.Timeout = timeOut * 1000;
                webrequest.KeepAlive = true;
                webrequest.Method = meghod.ToUpper();
                // ContentType and ContentLength are set only for POST, so a GET carries no body
                // headers.
                if (webrequest.Method.ToUpper() == "POST")
                {
                    webrequest.ContentType = "application/x-www-form-urlencoded";
                    webrequest.ContentLength = postdata.Length;
                }
                webrequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1; SV1; .NET CLR 2.0.1124)";
                webrequest.Referer = refererUrl;
                webrequest.CookieContainer = cc;

                // The body must be written and its stream closed before GetResponse is called, so
                // this order cannot be swapped.
                if (webrequest.Method.ToUpper() == "POST")
                {
                    Stream outstream = webrequest.GetRequestStream();
                    outstream.Write(postdata, 0, postdata.Length);
                    outstream.Close();
                }

                webResponse = (HttpWebResponse)webrequest.GetResponse();
                webResponse.Cookies = cc.GetCookies(webrequest.RequestUri);
                stream = webResponse.GetResponseStream();

                // Uses the same copy-then-dispose step as PostAndGetBitmap, so the returned image
                // no longer depends on the network stream.
                using (Bitmap source = new Bitmap(stream))
                {
                    return new Bitmap(source);
                }
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                try
                {
                    if (stream != null)
                        stream.Close();
                    if (webResponse != null)
                        webResponse.Close();
                    GC.Collect();
                }
                catch
                { }
            }


        }

        /// <summary>
        /// POST数据并返回Stream流
        /// </summary>
        public static Stream PostAndGetStream(string targetURL, string refererUrl, CookieContainer cc, Hashtable param, string meghod, Encoding encoding, int timeOut)
        {
            // On success the caller receives the live response stream and must close it to release
            // the connection. The response is deliberately left open, since closing it would make
            // the stream unreadable.
            HttpWebResponse webResponse = null;
            Stream stream = null;
            try
            {
                string tmpStr = "";
                string newStr = "";
                foreach (DictionaryEntry de in param)
                {
                    newStr = de.Key.ToString();
                    if (newStr.IndexOf(":replaceflag:") > 0)
                    {
                        newStr = newStr.Substring(0, newStr.IndexOf(":replaceflag:"));
                    }
                    tmpStr = tmpStr + newStr + "=" + de.Value.ToString() + "&";
                }
                if (tmpStr.Length > 0)
                {
                    tmpStr = tmpStr.Substring(0, tmpStr.Length - 1);
                }
                byte[] postdata = encoding.GetBytes(tmpStr);
                HttpWebRequest webrequest = (HttpWebRequest)HttpWebRequest.Create(targetURL);


                if (WebRequest.GetSystemWebProxy() != null)
                {
                    webrequest.Proxy = System.Net.WebRequest.GetSystemWebProxy();
                }

                HttpRequestCachePolicy policy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                webrequest.CachePolicy = policy;
                webrequest.Timeout = timeOut * 1000;
                webrequest.KeepAlive = true;
                webrequest.Method = meghod.ToUpper();
                webrequest.ContentType = "application/x-www-form-urlencoded";
                webrequest.ContentLength = postdata.Length;
                webrequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1; SV1; .NET CLR 2.0.1124)";
                webrequest.Referer = refererUrl;
                webrequest.CookieContainer = cc;

                // The body is written whatever the method, so only methods that allow a request
                // body succeed. For GET, HttpWebRequest refuses the request stream and the catch
                // returns null.
                Stream outstream = webrequest.GetRequestStream();
                outstream.Write(postdata, 0, postdata.Length);
                outstream.Close();

                webResponse = (HttpWebResponse)webrequest.GetResponse();
                webResponse.Cookies = cc.GetCookies(webrequest.RequestUri);


                // The stream is returned without reading anything, so the caller decides how to
                // decode or copy the bytes.
                return webResponse.GetResponseStream();
            }
            catch (Exception ex)
            {
                // Cleanup runs only on the failure path; a response that was opened before the
                // error is closed here.
                try
                {
                    if (webResponse != null)
                        webResponse.Close();
                    if (stream != null)
                        stream.Close();
                    GC.Collect();
                }
                catch
                { }
                return null;
            }
        }

        /// <summary>
        /// Same as PostAndGetStream, except that it first installs the process-wide certificate
        /// callback. It also writes the body for every method.
        /// </summary>
        public static Stream HttpsPostAndGetStream(string targetURL, string refererUrl, CookieContainer cc, Hashtable param, string meghod, Encoding encoding, int timeOut)
        {
            HttpWebResponse webResponse = null;
            Stream stream = null;
            try
            {
                string tmpStr = "";
                string newStr = "";
                foreach (DictionaryEntry de in param)
                {
                    newStr = de.Key.ToString();
                    if (newStr.IndexOf(":replaceflag:") > 0)
                    {
                        newStr = newStr.Substring(0, newStr.IndexOf(":replaceflag:"));
                    }
                    tmpStr = tmpStr + newStr + "=" + de.Value.ToString() + "&";
                }
                if (tmpStr.Length > 0)
                {
                    tmpStr = tmpStr.Substring(0, tmpStr.Length - 1);
                }
                byte[] postdata = encoding.GetBytes(tmpStr);
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                HttpWebRequest webrequest = (HttpWebRequest)HttpWebRequest.Create(targetURL);


                if (WebRequest.GetSystemWebProxy() != null)
                {
                    webrequest.Proxy = System.Net.WebRequest.GetSystemWebProxy();
                }

                HttpRequestCachePolicy policy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                webrequest.CachePolicy = policy;
                webrequest.Timeout = timeOut * 1000;
                webrequest.KeepAlive = true;
                webrequest.Method = meghod.ToUpper();
                webrequest.ContentType = "application/x-www-form-urlencoded";
                webrequest.ContentLength = postdata.Length;
                webrequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1; SV1; .NET CLR 2.0.1124)";
                webrequest.Referer = refererUrl;
                webrequest.CookieContainer = cc;

                Stream outstream = webrequest.GetRequestStream();
                outstream.Write(postdata, 0, postdata.Length);
                outstream.Close();

                webResponse = (HttpWebResponse)webrequest.GetResponse();
                webResponse.Cookies = cc.GetCookies(webrequest.RequestUri);
                
                // The response stays open, and closing this stream is the caller's job.
                return webResponse.GetResponseStream();
            }
            catch (Exception ex)
            {
                try
                {
                    if (stream != null)
                        stream.Close();
                    if (webResponse != null)
                        webResponse.Close();                    
                    GC.Collect();
                }
                catch
                { }
                return null;
            }
        }

        /// <summary>
        /// POST数据并返回网页源代码
        /// </summary>
        public static string HttpsPostAndGetHTML(string targetURL, string refererUrl, CookieContainer cc, Hashtable param, string meghod, Encoding encoding, int timeOut)
        {
            // Builds the request like the other Hashtable variants, with the certificate callback
            // installed, and decodes the whole reply as text.
            HttpWebResponse webResponse = null;
            Stream stream = null;
            try
            {
                string tmpStr = "";
                string newStr = "";
                foreach (DictionaryEntry de in param)
                {
                    newStr = de.Key.ToString();
                    if (newStr.IndexOf(":replaceflag:") > 0)
                    {
                        newStr = newStr.Substring(0, newStr.IndexOf(":replaceflag:"));
                    }
                    tmpStr = tmpStr + newStr + "=" + de.Value.ToString() + "&";
                }
                if (tmpStr.Length > 0)
                {
                    tmpStr = tmpStr.Substring(0, tmpStr.Length - 1);
                }

                byte[] postdata = encoding.GetBytes(tmpStr);
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                HttpWebRequest webrequest = (HttpWebRequest)HttpWebRequest.Create(targetURL);


                if (WebRequest.GetSystemWebProxy() != null)
                {
                    webrequest.Proxy = System.Net.WebRequest.GetSystemWebProxy();
                }

                HttpRequestCachePolicy policy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                webrequest.CachePolicy = policy;
                webrequest.Timeout = timeOut * 1000;
                webrequest.KeepAlive = true;
                webrequest.Method = meghod.ToUpper();
                // isPost gates both the body headers and the body write, keeping the two
                // consistent. For GET the parameters are encoded but never sent.
                bool isPost = false;
                if (webrequest.Method.ToUpper() == "POST")
                {
                    isPost = true;
                }

                if (isPost)
                {
                    webrequest.ContentType = "application/x-www-form-urlencoded";
                    webrequest.ContentLength = postdata.Length;
                }
                webrequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1; SV1; .NET CLR 2.0.1124)";
                webrequest.Referer = refererUrl;
                webrequest.CookieContainer = cc;


                if (isPost)
                {
                    Stream outstream = webrequest.GetRequestStream();
                    outstream.Write(postdata, 0, postdata.Length);
                    outstream.Close();
                }

                webResponse = (HttpWebResponse)webrequest.GetResponse();
                webResponse.Cookies = cc.GetCookies(webrequest.RequestUri);
                stream = webResponse.GetResponseStream();

                // The reply is decoded entirely with the caller's Encoding, whatever charset the
                // server declares. The finally block then closes the response and the stream under
                // the reader.
                string strResult2 = new StreamReader(stream, encoding).ReadToEnd();
                return strResult2;
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                try
                {
                    if (webResponse != null)
                        webResponse.Close();
                    if (stream != null)
                        stream.Close();
                    GC.Collect();
                }
                catch
                { }
            }

        }

        /// <summary>
        ///  POST数据并返回网页源代码
        /// </summary>
        public static string HttpsPostAndGetHTML(string targetURL, string refererUrl, CookieContainer cc, string param, string meghod, Encoding encoding, int timeOut)
        {
            // In this overload param is already the finished body text, so the caller is
            // responsible for the name=value layout and any URL encoding.
            HttpWebResponse webResponse = null;
            Stream stream = null;
            try
            {
                string tmpStr = param;

                // A null param makes GetBytes throw, and the method returns null.
                byte[] postdata = encoding.GetBytes(tmpStr);
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                HttpWebRequest webrequest = (HttpWebRequest)HttpWebRequest.Create(targetURL);


                if (WebRequest.GetSystemWebProxy() != null)
                {
                    webrequest.Proxy = System.Net.WebRequest.GetSystemWebProxy();
                }

                HttpRequestCachePolicy policy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                webrequest.CachePolicy = policy;
                webrequest.Timeout = timeOut * 1000;
                webrequest.KeepAlive = true;
                webrequest.Method = meghod.ToUpper();
                bool isPost = false;
                if (webrequest.Method.ToUpper() == "POST")
                {
                    isPost = true;
                }

                if (isPost)
                {
                    webrequest.ContentType = "application/x-www-form-urlencoded";
                    webrequest.ContentLength = postdata.Length;
                }
                webrequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1; SV1; .NET CLR 2.0.1124)";
                webrequest.Referer = refererUrl;
                webrequest.CookieContainer = cc;


                if (isPost)
                {
                    Stream outstream = webrequest.GetRequestStream();
                    outstream.Write(postdata, 0, postdata.Length);
                    outstream.Close();
                }

                webResponse = (HttpWebResponse)webrequest.GetResponse();
                webResponse.Cookies = cc.GetCookies(webrequest.RequestUri);
                stream = webResponse.GetResponseStream();

                string strResult2 = new StreamReader(stream, encoding).ReadToEnd();
                return strResult2;
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                try
                {
                    if (webResponse != null)
                        webResponse.Close();
                    if (stream != null)
                        stream.Close();
                    GC.Collect();
                }
                catch
                { }
            }

        }

        public static string PostAndGetHTML(string targetURL, string refererUrl, CookieContainer cc, Hashtable param, string meghod, Encoding encoding, int timeOut)
        {
            // Shorthand that keeps the connection alive.
            return PostAndGetHTML(targetURL, refererUrl, cc, param, meghod, encoding, timeOut, true);
        }

        public static string PostAndGetHTML(string targetURL, string refererUrl, CookieContainer cc, string param, string meghod, Encoding encoding, int timeOut)
        {
            // Shorthand with keep-alive on and Expect100Continue true. Passing true leaves the
            // host's ServicePoint setting as it was.
            return PostAndGetHTML(targetURL, refererUrl, cc, param, meghod, encoding, timeOut, true, true);
        }

        /// <summary>
        /// Hashtable variant with selectable keep-alive. Keys may carry either the plain marker or
        /// a numbered one. Each entry is built in its own try, so one bad entry, such as a null
        /// value, is skipped instead of failing the request. HTTPS targets switch to HTTP/1.0, and
        /// the 100-continue handshake is always turned off for the host.
        /// </summary>
        public static string PostAndGetHTML(string targetURL, string refererUrl, CookieContainer cc, Hashtable param, string meghod, Encoding encoding, int timeOut, bool KeepAlive)
        {

            HttpWebResponse webResponse = null;
            Stream stream = null;
            try
            {
                string tmpStr = "";
                string newStr = "";
                foreach (DictionaryEntry de in param)
                {
                    newStr = de.Key.ToString();
                    try
                    {
                        // GetIndexOfByRegex finds ":replaceflag" plus up to four digits and a
                        // colon. The plain marker wins when found past position 0; otherwise the
                        // regex position is used, so "city:replaceflag12:" is sent as "city". A
                        // marker at position 0 matches the regex at 0, which leaves an empty name
                        // and sends "=value".
                        int position = GetIndexOfByRegex(newStr);

                        if (newStr.IndexOf(":replaceflag:") > 0)
                        {
                            newStr = newStr.Substring(0, newStr.IndexOf(":replaceflag:"));
                        }
                        else if (position > -1)
                        {
                            newStr = newStr.Substring(0, position);
                        }
                        tmpStr = tmpStr + newStr + "=" + de.Value.ToString() + "&";
                    }
                    catch { }
                }
                if (tmpStr.Length > 0)
                {
                    tmpStr = tmpStr.Substring(0, tmpStr.Length - 1);
                }

                byte[] postdata = encoding.GetBytes(tmpStr);
                HttpWebRequest webrequest = null;
                if (targetURL.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                {
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                    // The as-cast gives null for schemes that are not HTTP. The next property
                    // access then throws, and the call ends in a null result.
                    webrequest = WebRequest.Create(targetURL) as HttpWebRequest;
                    webrequest.ProtocolVersion = HttpVersion.Version10;
                }
                else
                {
                    webrequest = WebRequest.Create(targetURL) as HttpWebRequest;
                }
                if (WebRequest.GetSystemWebProxy() != null)
                {
                }

                HttpRequestCachePolicy policy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                webrequest.CachePolicy = policy;
                webrequest.Timeout = timeOut * 1000;
                // The caller decides whether the connection is kept open for reuse.
                webrequest.KeepAlive = KeepAlive;
                webrequest.Method = meghod.ToUpper();
                bool isPost = false;
                if (webrequest.Method.ToUpper() == "POST")
                {
                    isPost = true;
                }

                if (isPost)
                {
                    webrequest.ContentType = "application/x-www-form-urlencoded";
                    webrequest.ContentLength = postdata.Length;
                }
                webrequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1; SV1; .NET CLR 2.0.1124)";
                webrequest.Referer = refererUrl;
                webrequest.CookieContainer = cc;
                // ServicePoint is shared by requests to the same host and scheme. Turning off the
                // "Expect: 100-continue" handshake here also affects later requests to that host
                // in this process.
                webrequest.ServicePoint.Expect100Continue = false;

                if (isPost)
                {
                    Stream outstream = webrequest.GetRequestStream();
                    outstream.Write(postdata, 0, postdata.Length);
                    outstream.Close();
                }

                webResponse = (HttpWebResponse)webrequest.GetResponse();
                webResponse.Cookies = cc.GetCookies(webrequest.RequestUri);
                stream = webResponse.GetResponseStream();

                string strResult2 = new StreamReader(stream, encoding).ReadToEnd();
                return strResult2;
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                try
                {
                    if (webResponse != null)
                        webResponse.Close();
                    if (stream != null)
                        stream.Close();
                    GC.Collect();
                }
                catch
                { }
            }
        }
        /// <summary>
        /// Sends a pre-built body and makes at most two attempts. If the first attempt throws,
        /// leaving null, the method waits 500 ms and tries once more. If the second attempt also
        /// fails, it returns null.
        /// </summary>
        public static string PostAndGetHTML(string targetURL, string refererUrl, CookieContainer cc, string param, string meghod, Encoding encoding, int timeOut, bool KeepAlive, bool Expect100Continue)
        {
            HttpWebResponse webResponse = null;
            Stream stream = null;
            string strResult2 = null;
            // exceptionflag records that the single retry has been used. It becomes true after the
            // first failure, so the second pass always leaves the loop.
            bool exceptionflag = false;
            while (true)
            {
                // Each pass builds a fresh HttpWebRequest, because one request object can only be
                // sent once.
                try
                {
                    string tmpStr = param;

                    byte[] postdata = encoding.GetBytes(tmpStr);
                    HttpWebRequest webrequest = null;
                    if (targetURL.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                    {
                        ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                        webrequest = WebRequest.Create(targetURL) as HttpWebRequest;
                        webrequest.ProtocolVersion = HttpVersion.Version10;
                    }
                    else
                    {
                        webrequest = WebRequest.Create(targetURL) as HttpWebRequest;
                    }
                    if (WebRequest.GetSystemWebProxy() != null)
                    {
                        // The system proxy is applied to both attempts.
                        webrequest.Proxy = WebRequest.GetSystemWebProxy();
                    }

                    HttpRequestCachePolicy policy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                    webrequest.CachePolicy = policy;
                    webrequest.Timeout = timeOut * 1000;
                    webrequest.KeepAlive = KeepAlive;
                    webrequest.Method = meghod.ToUpper();
                    // Only false changes the host's ServicePoint; true keeps whatever earlier
                    // calls set there.
                    if (!Expect100Continue)
                    {
                        webrequest.ServicePoint.Expect100Continue = false;
                    }

                    bool isPost = false;
                    if (webrequest.Method.ToUpper() == "POST")
                    {
                        isPost = true;
                    }

                    if (isPost)
                    {
                        webrequest.ContentType = "application/x-www-form-urlencoded";
                        webrequest.ContentLength = postdata.Length;
                    }
                    webrequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1; SV1; .NET CLR 2.0.1124)";
                    webrequest.Referer = refererUrl;
                    webrequest.CookieContainer = cc;


                    if (isPost)
                    {
                        Stream outstream = webrequest.GetRequestStream();
                        outstream.Write(postdata, 0, postdata.Length);
                        outstream.Close();
                    }

                    webResponse = (HttpWebResponse)webrequest.GetResponse();
                    webResponse.Cookies = cc.GetCookies(webrequest.RequestUri);
                    stream = webResponse.GetResponseStream();

                    // On success strResult2 becomes non-null, even for an empty page (""). That
                    // ends the loop without a retry.
                    strResult2 = new StreamReader(stream, encoding).ReadToEnd();
                }
                catch (Exception ex)
                {
                    strResult2 = null;
                }
                finally
                {
                    try
                    {
                        if (webResponse != null)
                            webResponse.Close();
                        if (stream != null)
                            stream.Close();
                        GC.Collect();
                    }
                    catch
                    { }
                }
                // Trace: a first pass that succeeds breaks out with its text. A first pass that
                // fails sets the flag, sleeps and loops again. The second pass breaks whatever its
                // outcome.
                if (strResult2 != null || exceptionflag)
                {
                    break;
                }
                exceptionflag = true;
                System.Threading.Thread.Sleep(500);
            }
            return strResult2;
        }

        /// <summary>
        /// Uses the same two-attempt loop as the previous overload, and adds control over following
        /// redirects.
        /// </summary>
        public static string PostAndGetHTML(string targetURL, string refererUrl, CookieContainer cc, string param, string meghod, Encoding encoding, int timeOut, bool KeepAlive, bool Expect100Continue, bool AllowAutoRedirect)
        {
            HttpWebResponse webResponse = null;
            Stream stream = null;
            string strResult2 = null;
            bool exceptionflag = false;
            while (true)
            {
                try
                {
                    string tmpStr = param;

                    byte[] postdata = encoding.GetBytes(tmpStr);
                    HttpWebRequest webrequest = null;
                    if (targetURL.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                    {
                        ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                        webrequest = WebRequest.Create(targetURL) as HttpWebRequest;
                        webrequest.ProtocolVersion = HttpVersion.Version10;
                    }
                    else
                    {
                        webrequest = WebRequest.Create(targetURL) as HttpWebRequest;
                    }
                    if (WebRequest.GetSystemWebProxy() != null)
                    {
                        webrequest.Proxy = WebRequest.GetSystemWebProxy();
                    }

                    HttpRequestCachePolicy policy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                    webrequest.CachePolicy = policy;
                    webrequest.Timeout = timeOut * 1000;
                    webrequest.KeepAlive = KeepAlive;
                    webrequest.Method = meghod.ToUpper();
                    // With false, a reply in the 300–399 range is returned as is and its body is
                    // read as text, instead of the redirect being followed.
                    webrequest.AllowAutoRedirect = AllowAutoRedirect;
                    if (!Expect100Continue)
                    {
                        webrequest.ServicePoint.Expect100Continue = false;
                    }

                    bool isPost = false;
                    if (webrequest.Method.ToUpper() == "POST")
                    {
                        isPost = true;
                    }

                    if (isPost)
                    {
                        webrequest.ContentType = "application/x-www-form-urlencoded";
                        webrequest.ContentLength = postdata.Length;
                    }
                    webrequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1; SV1; .NET CLR 2.0.1124)";
                    webrequest.Referer = refererUrl;
                    webrequest.CookieContainer = cc;


                    if (isPost)
                    {
                        Stream outstream = webrequest.GetRequestStream();
                        outstream.Write(postdata, 0, postdata.Length);
                        outstream.Close();
                    }

                    webResponse = (HttpWebResponse)webrequest.GetResponse();
                    webResponse.Cookies = cc.GetCookies(webrequest.RequestUri);
                    stream = webResponse.GetResponseStream();

                    strResult2 = new StreamReader(stream, encoding).ReadToEnd();
                }
                catch (Exception ex)
                {
                    strResult2 = null;
                }
                finally
                {
                    try
                    {
                        if (webResponse != null)
                            webResponse.Close();
                        if (stream != null)
                            stream.Close();
                        GC.Collect();
                    }
                    catch
                    { }
                }
                if (strResult2 != null || exceptionflag)
                {
                    break;
                }
                exceptionflag = true;
                System.Threading.Thread.Sleep(500);
            }
            return strResult2;
        }

        /// <summary>
        /// Round-trips the text through UTF-8 bytes, then GB2312 bytes, then back to a .NET string.
        /// The result has the same characters except those GB2312 cannot represent, which the
        /// encoder's replacement fallback turns into '?'. For example, "abc" comes back as "abc".
        /// </summary>
        public static string UTF8ToGB2312Encoding(string reqStr)
        {
            string strTargetEncoding = string.Empty;
            Encoding utf8 = Encoding.UTF8;
            Encoding gb2312 = Encoding.GetEncoding("gb2312");
            byte[] frombytes = utf8.GetBytes(reqStr);
            byte[] tobytes = Encoding.Convert(utf8, gb2312, frombytes);
            // The char array is sized from the GB2312 character count of the converted bytes, so
            // GetChars fills it exactly.
            char[] gbCharArray = new char[gb2312.GetCharCount(tobytes, 0, tobytes.Length)];
            gb2312.GetChars(tobytes, 0, tobytes.Length, gbCharArray, 0);
            strTargetEncoding = new string(gbCharArray);
            return strTargetEncoding;
        }

        /// <summary>
        /// Shaped like the string PostAndGetHTML but makes only one attempt. It advertises gzip and
        /// deflate and lets HttpWebRequest decompress the reply. It also adds Accept-Language and
        /// UA-CPU headers, and uses the default cache policy instead of bypassing the cache.
        /// </summary>
        public static string PostAndGetZipHTML(string targetURL, string refererUrl, CookieContainer cc, string param, string meghod, Encoding encoding, int timeOut, bool KeepAlive, bool Expect100Continue)
        {
            HttpWebResponse webResponse = null;
            Stream stream = null;
            try
            {
                string tmpStr = param;

                byte[] postdata = encoding.GetBytes(tmpStr);
                HttpWebRequest webrequest = (HttpWebRequest)HttpWebRequest.Create(targetURL);


                if (WebRequest.GetSystemWebProxy() != null)
                {
                    webrequest.Proxy = System.Net.WebRequest.GetSystemWebProxy();
                }

                // The Default level lets the cache serve or revalidate replies, unlike the
                // NoCacheNoStore used in the other methods.
                HttpRequestCachePolicy policy = new HttpRequestCachePolicy(HttpRequestCacheLevel.Default);
                webrequest.CachePolicy = policy;
                webrequest.Timeout = timeOut * 1000;
                webrequest.KeepAlive = KeepAlive;
                webrequest.Method = meghod.ToUpper();
                if (!Expect100Continue)
                {
                    webrequest.ServicePoint.Expect100Continue = false;
                }

                bool isPost = false;
                if (webrequest.Method.ToUpper() == "POST")
                {
                    isPost = true;
                }

                if (isPost)
                {
                    webrequest.ContentType = "application/x-www-form-urlencoded";
                    webrequest.ContentLength = postdata.Length;
                }
                // These headers are added through Headers.Add because none of them is restricted.
                // Calling this method twice does not matter, since each call builds a new request.
                webrequest.Headers.Add("UA-CPU", "x86");
                webrequest.Headers.Add("Accept-Language", "zh-cn");
                webrequest.Headers.Add("Accept-Encoding", "gzip, deflate");
                // The Accept-Encoding header tells the server compressed replies are accepted.
                // AutomaticDecompression then unpacks gzip or deflate before the StreamReader sees
                // the bytes, so the text is decoded from the uncompressed body.
                webrequest.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                webrequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1; SV1; .NET CLR 2.0.1124)";
                webrequest.Referer = refererUrl;
                webrequest.CookieContainer = cc;


                if (isPost)
                {
                    Stream outstream = webrequest.GetRequestStream();
                    outstream.Write(postdata, 0, postdata.Length);
                    outstream.Close();
                }

                webResponse = (HttpWebResponse)webrequest.GetResponse();
                webResponse.Cookies = cc.GetCookies(webrequest.RequestUri);
                stream = webResponse.GetResponseStream();

                string strResult2 = new StreamReader(stream, encoding).ReadToEnd();
                return strResult2;
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                try
                {
                    if (webResponse != null)
                        webResponse.Close();
                    if (stream != null)
                        stream.Close();
                    GC.Collect();
                }
                catch
                { }
            }

        }

        /// <summary>
        /// Returns the response object instead of text. The body has already been read to its end
        /// here, so callers can use the status, headers and replaced cookie list, and must close
        /// the response themselves. The body is written for every method.
        /// </summary>
        public static HttpWebResponse PostAndGetHttpWebResponse(string targetURL, string refererUrl, CookieContainer cc, Hashtable param, string meghod, Encoding encoding, int timeOut)
        {
            try
            {
                string tmpStr = "";
                string newStr = "";
                foreach (DictionaryEntry de in param)
                {
                    newStr = de.Key.ToString();
                    if (newStr.IndexOf(":replaceflag:") > 0)
                    {
                        newStr = newStr.Substring(0, newStr.IndexOf(":replaceflag:"));
                    }
                    tmpStr = tmpStr + newStr + "=" + de.Value.ToString() + "&";
                }
                if (tmpStr.Length > 0)
                {
                    tmpStr = tmpStr.Substring(0, tmpStr.Length - 1);
                }

                byte[] postdata = encoding.GetBytes(tmpStr);
                HttpWebRequest webrequest = (HttpWebRequest)HttpWebRequest.Create(targetURL);


                if (WebRequest.GetSystemWebProxy() != null)
                {
                    webrequest.Proxy = System.Net.WebRequest.GetSystemWebProxy();
                }

                HttpRequestCachePolicy policy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                webrequest.CachePolicy = policy;
                webrequest.Timeout = timeOut * 1000;
                webrequest.KeepAlive = true;
                webrequest.Method = meghod.ToUpper();
                webrequest.ContentType = "application/x-www-form-urlencoded";
                webrequest.ContentLength = postdata.Length;
                webrequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1; SV1; .NET CLR 2.0.1124)";
                webrequest.Referer = refererUrl;
                webrequest.CookieContainer = cc;

                Stream outstream = webrequest.GetRequestStream();
                outstream.Write(postdata, 0, postdata.Length);
                outstream.Close();

                HttpWebResponse webResponse = (HttpWebResponse)webrequest.GetResponse();
                webResponse.Cookies = cc.GetCookies(webrequest.RequestUri);
                Stream stream = webResponse.GetResponseStream();

                // Reading to the end drains the body, and the text itself is not returned.
                string strResult2 = new StreamReader(stream, encoding).ReadToEnd();
                return webResponse;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Differs from PostAndGetHttpWebResponse in three ways: it sets no proxy, it does not
        /// follow redirects, and it writes the body only for POST.
        /// </summary>
        public static HttpWebResponse PostAndGetHttpWebResponseCZ(string targetURL, string refererUrl, CookieContainer cc, Hashtable param, string meghod, Encoding encoding, int timeOut)
        {
            try
            {
                string tmpStr = "";
                string newStr = "";
                foreach (DictionaryEntry de in param)
                {
                    newStr = de.Key.ToString();
                    if (newStr.IndexOf(":replaceflag:") > 0)
                    {
                        newStr = newStr.Substring(0, newStr.IndexOf(":replaceflag:"));
                    }
                    tmpStr = tmpStr + newStr + "=" + de.Value.ToString() + "&";
                }
                if (tmpStr.Length > 0)
                {
                    tmpStr = tmpStr.Substring(0, tmpStr.Length - 1);
                }

                byte[] postdata = encoding.GetBytes(tmpStr);
                HttpWebRequest webrequest = (HttpWebRequest)HttpWebRequest.Create(targetURL);

                HttpRequestCachePolicy policy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                webrequest.CachePolicy = policy;
                webrequest.Timeout = timeOut * 1000;
                webrequest.KeepAlive = true;
                // With redirects off, a 3xx reply comes back to the caller. Its Location header
                // and cookies can then be read from the returned response.
                webrequest.AllowAutoRedirect = false;
                webrequest.Method = meghod.ToUpper();
                bool isPost = false;
                if (webrequest.Method.ToUpper() == "POST")
                {
                    isPost = true;
                }
                if (isPost)
                {
                    webrequest.ContentType = "application/x-www-form-urlencoded";
                    webrequest.ContentLength = postdata.Length;
                }
                webrequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1; SV1; .NET CLR 2.0.1124)";
                webrequest.Referer = refererUrl;
                webrequest.CookieContainer = cc;

                if (isPost)
                {
                    Stream outstream = webrequest.GetRequestStream();
                    outstream.Write(postdata, 0, postdata.Length);
                    outstream.Close();
                }

                HttpWebResponse webResponse = (HttpWebResponse)webrequest.GetResponse();
                webResponse.Cookies = cc.GetCookies(webrequest.RequestUri);
                Stream stream = webResponse.GetResponseStream();

                string strResult2 = new StreamReader(stream, encoding).ReadToEnd();
                return webResponse;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Follows redirects as HttpWebRequest does by default and returns the address of the
        /// resource that finally answered. When no redirect happens, that is the start URL.
        /// </summary>
        public static string PostAndGetLocationUrl(string targetURL, string refererUrl, CookieContainer cc, Hashtable param, string meghod, Encoding encoding, int timeOut)
        {
            try
            {
                string tmpStr = "";
                string newStr = "";
                foreach (DictionaryEntry de in param)
                {
                    newStr = de.Key.ToString();
                    if (newStr.IndexOf(":replaceflag:") > 0)
                    {
                        newStr = newStr.Substring(0, newStr.IndexOf(":replaceflag:"));
                    }
                    tmpStr = tmpStr + newStr + "=" + de.Value.ToString() + "&";
                }
                if (tmpStr.Length > 0)
                {
                    tmpStr = tmpStr.Substring(0, tmpStr.Length - 1);
                }

                byte[] postdata = encoding.GetBytes(tmpStr);
                HttpWebRequest webrequest = (HttpWebRequest)HttpWebRequest.Create(targetURL);


                if (WebRequest.GetSystemWebProxy() != null)
                {
                    webrequest.Proxy = System.Net.WebRequest.GetSystemWebProxy();
                }

                HttpRequestCachePolicy policy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                webrequest.CachePolicy = policy;
                webrequest.Timeout = timeOut * 1000;
                webrequest.KeepAlive = true;
                webrequest.Method = meghod.ToUpper();
                bool isPost = false;
                // Method already holds the upper-cased value, so this also matches a caller's
                // "post".
                if (webrequest.Method == "POST")
                {
                    isPost = true;
                }
                if (isPost)
                {
                    webrequest.ContentType = "application/x-www-form-urlencoded";
                    webrequest.ContentLength = postdata.Length;
                }
                webrequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1; SV1; .NET CLR 2.0.1124)";
                webrequest.Referer = refererUrl;
                webrequest.CookieContainer = cc;

                if (isPost)
                {
                    Stream outstream = webrequest.GetRequestStream();
                    outstream.Write(postdata, 0, postdata.Length);
                    outstream.Close();
                }

                HttpWebResponse webResponse = (HttpWebResponse)webrequest.GetResponse();
                webResponse.Cookies = cc.GetCookies(webrequest.RequestUri);
                Stream stream = webResponse.GetResponseStream();

                string strResult2 = new StreamReader(stream, encoding).ReadToEnd();
                // Closing the response releases the connection. The Address read next belongs to
                // the request and stays readable.
                webResponse.Close();
                return webrequest.Address.AbsoluteUri;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        #endregion

        #region 发送数据
        public static string SendRequest(string url, string para, string coding)
        {
            // GET whose reply is decoded with the named code page, such as "utf-8" or "gb2312".
            return SendRequest(url, para, "GET", coding);
        }


        /// <summary>
        /// 发送get请求，如果需要分行，要求后面的代码也行将内容分行放入
        /// </summary>
        public static string SendRequest(string url, string para, string coding, bool byline)
        {
            // GET that rebuilds the text line by line when byline is true.
            return SendRequest(url, para, "GET", coding, byline);
        }

        public static string SendRequest(string url, string para, string method, string coding)
        {
            // 如果需要POST方式，那么下面的WebRequest对象要设为POST方式  
            return SendRequest(url, para, method, coding, false);
        }

        /// <summary>
        /// 发送get请求，如果需要分行，要求后面的代码也行将内容分行放入
        /// </summary>
        public static string SendRequest(string url, string para, string method, string coding, bool byline)
        {
            // Returns the decoded body, null for a missing URL or a failed GET, and "" when the
            // method is neither GET nor POST. The method comparison ignores case.
            string resStr = "";

            if (url == null || url == "")
            {
                return null;
            }

            // A null or empty method falls back to GET.
            if (method == null || method == "")
            {
                method = "GET";
            }
            if (method.ToUpper() == "GET")
            {
                try
                {
                    WebRequest webRequest = WebRequest.Create(url + para);
                    webRequest.Method = "GET";

                    // Encoding.GetEncoding throws for an unknown coding name, and the catch below
                    // turns that into null.
                    StreamReader requestReader = new StreamReader(webRequest.GetResponse().GetResponseStream(), Encoding.GetEncoding(coding));

                    // Line mode re-joins lines with "\n", so "\r\n" endings become "\n" and every
                    // line read, including the last, ends with "\n". A read error stops the loop
                    // and keeps the lines gathered so far.
                    if (byline)
                    {
                        string strTemp = "";
                        try
                        {
                            while ((strTemp = requestReader.ReadLine()) != null)
                            {
                                resStr = resStr + strTemp + "\n";
                            }
                        }
                        catch (Exception e)
                        {
                        }
                    }
                    else
                    {
                        resStr = requestReader.ReadToEnd();
                    }
                    requestReader.Close();
                }
                catch (Exception e)
                {
                    return null;
                }
            }
            if (method.ToUpper() == "POST")
            {
                if (para != null && para.Length > 0)
                {
                    // A leading '?' is dropped, so para can be passed in the same form as for GET.
                    if (para.IndexOf('?') == 0)
                    {
                        para = para.Substring(1);
                    }
                }
                // The POST request is created and its body written outside any try. Errors there,
                // such as a bad URL, an unknown coding or a failed connection, reach the caller
                // instead of becoming null.
                WebRequest webRequest = WebRequest.Create(url);
                webRequest.Method = "POST";
                webRequest.ContentType = "application/x-www-form-urlencoded";
                StringBuilder parabuild = new StringBuilder();
                // POST请求需要提取URL中的请求参数，放入请求流   
                char[] cArray = new char[] { '?', '=', '&' };
                if (para == null)
                {
                    // A null para sends an empty POST with ContentLength 0 and no body write.
                    webRequest.ContentLength = 0;
                }
                else
                {
                    int beginindex = 0;
                    // i is never advanced; the loop ends through the break taken when no delimiter
                    // remains. Each run between delimiters is URL-encoded in the named code page,
                    // and the delimiter itself is kept. So "a=中文&b=1" becomes "a=" plus
                    // percent-encoded bytes, then "&b=1". A trailing delimiter works: the search
                    // from the end returns -1, and an empty run is appended.
                    for (int i = 0; i < para.Length; )
                    {
                        int j = para.IndexOfAny(cArray, beginindex);
                        if (j == -1)
                        {
                            // 编码后作为POST参数传递出去   
                            parabuild.Append(System.Web.HttpUtility.UrlEncode(para.Substring(beginindex, para.Length - beginindex), Encoding.GetEncoding(coding)));
                            break;
                        }
                        else
                        {
                            // 编码后作为POST参数传递出去   
                            parabuild.Append(System.Web.HttpUtility.UrlEncode(para.Substring(beginindex, j - beginindex), Encoding.GetEncoding(coding)));
                            parabuild.Append(para.Substring(j, 1));

                            beginindex = j + 1;
                        }
                    }
                    // URL-encoded text is plain ASCII, so Encoding.Default gives one byte per
                    // character and ContentLength equals the string length.
                    byte[] fParam = Encoding.Default.GetBytes(parabuild.ToString());
                    webRequest.ContentLength = fParam.Length;

                    //向请求流中写入参数   
                    Stream wstream = webRequest.GetRequestStream();
                    wstream.Write(fParam, 0, fParam.Length);
                    wstream.Close();
                }
                //接受服务器响应   
                try
                {
                    Stream rstream = webRequest.GetResponse().GetResponseStream();//此处也可以使用StreamReader   
                    // The reply is read in chunks of up to 512 bytes, and each chunk is decoded
                    // with the named encoding as soon as it arrives.
                    byte[] buffer = new byte[512];
                    int n;


                    n = rstream.Read(buffer, 0, 512);


                    while (n > 0)
                    {
                        Encoding encode = Encoding.GetEncoding(coding);
                        resStr += encode.GetString(buffer, 0, n);
                        n = rstream.Read(buffer, 0, 512);
                    }
                    rstream.Close();
                    return resStr;
                }
                catch (Exception e)
                {
                    return null;
                }
            }
            // Reached after a successful GET, or with "" when the method matched neither branch.
            return resStr;
        }

        public static void SetHeaderValue(WebHeaderCollection header, string name, string value)
        {
            // Writes straight into WebHeaderCollection's non-public InnerCollection through
            // reflection. This skips the checks the public indexer applies to restricted headers
            // such as Connection. If the runtime has no such property, nothing is set and no error
            // is raised.
            var property = typeof(WebHeaderCollection).GetProperty("InnerCollection", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (property != null)
            {
                var collection = property.GetValue(header, null) as System.Collections.Specialized.NameValueCollection;
                collection[name] = value;
            }
        }
        #endregion

        #region 定制的POST方法
        /// <summary>
        /// A single-attempt request with browser-like settings: a long Accept list, gzip and
        /// deflate with automatic decompression, a Chinese Accept-Language, no-cache and an
        /// explicit Connection header. It sets neither a proxy nor a cache policy.
        /// </summary>
        public static string PostAndGetNewHTML(string targetURL, string refererUrl, CookieContainer cc, string param, string meghod, Encoding encoding, int timeOut, bool KeepAlive, bool Expect100Continue)
        {
            HttpWebResponse webResponse = null;
            Stream stream = null;
            try
            {
                string tmpStr = param;
                byte[] postdata = encoding.GetBytes(tmpStr);
                HttpWebRequest webrequest = (HttpWebRequest)HttpWebRequest.Create(targetURL);

                webrequest.KeepAlive = true;
                webrequest.Timeout = timeOut * 1000;
                webrequest.Method = meghod.ToUpper();
                bool isPost = false;
                if (webrequest.Method.ToUpper() == "POST")
                {
                    isPost = true;
                }

                if (isPost)
                {
                    webrequest.ContentType = "application/x-www-form-urlencoded";
                    webrequest.ContentLength = postdata.Length;
                }
                webrequest.Accept = "image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, application/x-ms-application, application/x-ms-xbap, application/vnd.ms-xpsdocument, application/xaml+xml, */*";
                // The indexer accepts Accept-Encoding. AutomaticDecompression on the next line
                // makes the compressed reply readable as plain text.
                webrequest.Headers[HttpRequestHeader.AcceptEncoding] = "gzip, deflate";
                webrequest.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                webrequest.Headers[HttpRequestHeader.AcceptLanguage] = "zh-cn";
                webrequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.1; SV1; .NET CLR 2.0.1124)";
                // HttpWebRequest rejects Connection through the public indexer, so SetHeaderValue
                // places "Keep-Alive" there by reflection.
                SetHeaderValue(webrequest.Headers, "Connection", "Keep-Alive");
                webrequest.Headers[HttpRequestHeader.CacheControl] = "no-cache";
                webrequest.Referer = refererUrl;
                webrequest.CookieContainer = cc;


                if (isPost)
                {
                    Stream outstream = webrequest.GetRequestStream();
                    outstream.Write(postdata, 0, postdata.Length);
                    outstream.Close();
                }

                webResponse = (HttpWebResponse)webrequest.GetResponse();
                webResponse.Cookies = cc.GetCookies(webrequest.RequestUri);
                stream = webResponse.GetResponseStream();

                string strResult2 = new StreamReader(stream, encoding).ReadToEnd();
                return strResult2;
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                try
                {
                    if (webResponse != null)
                        webResponse.Close();
                    if (stream != null)
                        stream.Close();
                    GC.Collect();
                }
                catch
                { }
            }
        }
        #endregion


        #region 字符操作

        /// <summary>
        /// 根据正则表达式获取字符串第一个index位置
        /// </summary>
        /// <param name="Source"></param>
        /// <returns>-1表示未找到指定子串</returns>
        public static int GetIndexOfByRegex(string Source)
        {
            string str = Source;
            try
            {
                //解决正则表达式陪测机制
                string regexStr = @":replaceflag[0-9]{0,4}:";
                // IgnoreCase also lets ":REPLACEFLAG7:" match. {0,4} allows zero to four digits,
                // so ":replaceflag:" matches and ":replaceflag12345:" does not.
                Regex r = new Regex(regexStr, RegexOptions.IgnoreCase);
                Match mch = r.Match(Source);
                if (mch.Success)
                {
                    // The regex returns the leftmost match, so searching for its text gives its
                    // start. For example, "name:replaceflag3:" gives 4.
                    return Source.IndexOf(mch.Value);
                }
            }
            catch (Exception er)
            {
                string aerStr = er.Message + er.StackTrace;
                
            }
            // -1 means the key has no numbered or plain marker.
            return -1;
        }

        public static string EncodeConvert(string src, string dst, string str)
        {
            // Encodes str with src, converts the bytes to dst (decoding with src, then re-encoding
            // with dst), and reads them back with dst. Characters either encoding lacks become
            // replacement characters. Any failure, such as an unknown encoding name, returns "".
            // For example, EncodeConvert("utf-8", "gb2312", "abc") gives "abc".
            try
            {
                Encoding strEncoding = Encoding.GetEncoding(src);
                Encoding strEncodingUTF = Encoding.GetEncoding(dst);
                byte[] strConvUTF = strEncoding.GetBytes(str);
                byte[] strConvUTFbyte = Encoding.Convert(strEncoding, strEncodingUTF, strConvUTF);//将原来编码的字符串置换为目标编码的字符串 

                String strUTF = strEncodingUTF.GetString(strConvUTFbyte);
                return strUTF;
            }
            catch (Exception er)
            {
                return "";
            }
        }

        public static string EncodeConvert(Encoding src, Encoding dst, string str)
        {
            // Same round trip with Encoding objects; a null encoding throws inside the try and
            // yields "".
            try
            {
                byte[] strConvUTF = src.GetBytes(str);
                byte[] strConvUTFbyte = Encoding.Convert(src, dst, strConvUTF);//将原来编码的字符串置换为目标编码的字符串
                String strUTF = dst.GetString(strConvUTFbyte);
                return strUTF;
            }
            catch (Exception er)
            {
                return "";
            }
        }

        /// <summary>
        /// 3.des解码
        /// </summary>
        public static string Decrypt3DES(string strString, string strKey)
        {
            //密钥
            byte[] btKey = new MD5CryptoServiceProvider().ComputeHash(Encoding.ASCII.GetBytes(strKey));
            ICryptoTransform ct;
            // Must match Encrypt3DES exactly: the 16-byte MD5 digest of the ASCII key string, used
            // as a two-part Triple DES key, ECB mode, and the provider's default padding on both
            // sides. Only text produced by Encrypt3DES with the same key string decodes.
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
            des.Key = btKey;
            des.Mode = CipherMode.ECB;
            ct = des.CreateDecryptor();

            String strResult = "";
            try
            {
                // Invalid Base64, a wrong key and bad padding all land in the catch and are
                // rethrown as one wrapped exception. Encrypt3DES, by contrast, returns "".
                byte[] input = Convert.FromBase64String(strString);
                // The plain bytes are read as ASCII, matching the encoding used on encryption, so
                // only ASCII text survives the round trip unchanged.
                strResult = System.Text.Encoding.ASCII.GetString(ct.TransformFinalBlock(input, 0, input.Length));
            }
            catch (Exception err)
            {
                throw new Exception("无效的密钥或源字符串不是有效的BASE64格式。", err);
            }

            return strResult;
        }

        /// <summary>
        /// 4.des 加密
        /// </summary>
        public static string Encrypt3DES(string strString, string strKey)
        {
            try
            {
                // Any failure here returns "" rather than an exception.
                TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
                //密钥
                des.Key = new MD5CryptoServiceProvider().ComputeHash(Encoding.ASCII.GetBytes(strKey));
                des.Mode = CipherMode.ECB;
                ICryptoTransform ct = des.CreateEncryptor();
                // ASCII GetBytes turns each non-ASCII character into '?' before encryption.
                byte[] input = Encoding.ASCII.GetBytes(strString);
                // The output is Base64 of whole 8-byte blocks. A 5-character input pads to 8 bytes
                // and gives 12 Base64 characters. An 8-character input gains a full padding block,
                // giving 16 bytes and 24 characters.
                return Convert.ToBase64String(ct.TransformFinalBlock(input, 0, input.Length));
            }
            catch (Exception er)
            {
                return "";
            }
        }

        /// <summary>
        /// 冒泡排序字符
        /// </summary>
        public static string[] BubbleSort(string[] r)
        {
            //冒泡排序
            for (int i = 0; i < r.Length; i++)
            {//交换标志
                // Sorts r in place by ordinal character codes and returns the same array. Each
                // pass walks from the end down to i, carrying the smallest remaining string to
                // index i, and a pass with no swap ends the sort. Trace ["b","a","c"]: pass 0
                // swaps at j=0, giving ["a","b","c"]; pass 1 swaps nothing and returns. An empty
                // array is returned at once.
                bool exchange = false;
                for (int j = r.Length - 2; j >= i; j--)
                    if (string.CompareOrdinal(r[j + 1], r[j]) < 0)
                    {
                        string temp = r[j + 1];
                        r[j + 1] = r[j];
                        r[j] = temp;
                        exchange = true;//发生了交换，故将交换标志置为真
                    }
                if (!exchange) //本趟排序未发生交换，提前终止算法
                    return r;

            }

            return r;
        }

        /// <summary>
        /// 清除html源代码中的特殊标记
        /// </summary>
        public static string DeleHtml(string html)
        {
            // Lazily matches from '<' to the next '>', and (.|\s) lets a tag span lines. So
            // "<b>Hi</b>\n<br\n/>" becomes "Hi\n". Entities such as &amp; stay as they are, and a
            // '<' with no later '>' is kept.
            Regex regex = new Regex("<(.|\\s)+?>", RegexOptions.IgnoreCase);
            string val = regex.Replace(html, "");

            return val;
        }
        #endregion

        #region 获取cookie
        public static CookieContainer getCookieContainer(string cookieStr, string strurl)
        {
            // Parses a "name=value; name2=value2" string into a new container. strurl is set,
            // exactly as given, as the Domain of every cookie.
            CookieContainer cookieCon = new CookieContainer();
            string[] strscarr = cookieStr.Split(';');
            foreach (string str in strscarr)
            {
                if (!string.IsNullOrEmpty(str.Trim()))
                {
                    // Splitting at the first '=' only keeps '=' inside values, so "a=1; b=x=y; c"
                    // gives a="1", b="x=y" and c="". Empty pieces, such as one after a trailing
                    // ';', are skipped. An invalid name or domain makes the Cookie constructor or
                    // Add throw, and nothing here catches it.
                    string[] cs = str.Split(new char[] { '=' }, 2);
                    System.Net.Cookie cookie = new System.Net.Cookie(cs[0].Trim().ToString(), cs.Length > 1 ? cs[1].Trim().ToString() : "");
                    cookie.Domain = strurl;
                    cookieCon.Add(cookie);
                }
            }
            return cookieCon;
        }
        /// <summary>
        /// 将CookieContainer中的所有Cookie复制到指定域名下
        /// </summary>
        public static CookieContainer InitCookie(CookieContainer cc, string domain)
        {
            CookieContainer newcc = new CookieContainer();
            // Reads the container's non-public m_domainTable by reflection. Its values are
            // per-domain objects, each holding a non-public m_list of path-keyed
            // CookieCollections. This depends on those internal field names; where they are
            // absent, InvokeMember throws and the exception reaches the caller.
            Hashtable tab = (Hashtable)cc.GetType().InvokeMember("m_domainTable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetField | System.Reflection.BindingFlags.Instance, null, cc, new object[] { });
            foreach (object key in tab.Values)
            {
                var list = (SortedList)key.GetType().InvokeMember("m_list", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetField | System.Reflection.BindingFlags.Instance, null, key, new object[] { });
                foreach (object oneitem in list.Values)
                {
                    foreach (Cookie cookieitem in (CookieCollection)oneitem)
                    {
                        // Each cookie gets the target domain before it goes into the new
                        // container, so every cookie from every domain ends up under one domain.
                        cookieitem.Domain = domain;
                        newcc.Add(cookieitem);
                    }
                }
            }
            return newcc;
        }

        /// <summary>
        /// 获取Cookie字符串
        /// </summary>
        public static string getCookies(CookieContainer cc, Uri uri)
        {
            // Builds "n1=v1;n2=v2", with no space after ';', from the cookies the container would
            // send to uri. With no matching cookies the result stays "".
            string cookies = "";
            CookieCollection ccl = cc.GetCookies(uri);
            foreach (Cookie cf in ccl)
            {
                cookies += cf.Name + "=" + cf.Value + ";";
            }
            if (cookies != "")
            {
                // Removes the trailing ';'.
                cookies = cookies.Substring(0, cookies.Length - 1);
            }
            return cookies;
        }
        #endregion

        #region UTIL
        /// <summary>
        /// 交易传入Hashtable进行POST跳转
        /// </summary>
        public static string GetFormParaStr(Hashtable param)
        {
            // Builds the same "name=value&..." text as the Hashtable request methods, trimming
            // only the plain marker at positions above 0. Any exception, such as a null value,
            // returns "" instead of a partial string.
            try
            {
                StringBuilder _stringBuilder = new StringBuilder();
                string newStr = "";
                foreach (DictionaryEntry de in param)
                {
                    newStr = de.Key.ToString();
                    if (newStr.IndexOf(":replaceflag:") > 0)
                    {
                        newStr = newStr.Substring(0, newStr.IndexOf(":replaceflag:"));
                    }
                    _stringBuilder.Append(newStr).Append("=").Append(de.Value.ToString()).Append("&");
                }
                if (_stringBuilder.Length > 0)
                {
                    _stringBuilder.Remove(_stringBuilder.Length - 1, 1);
                }
                return _stringBuilder.ToString();
            }
            catch
            { 
            }
            return "";
        }

        /// <summary>
        /// 生成Hmac
        /// </summary> 
        public static string GetHmac(string RequestURL)
        {
            string url = RequestURL;
            // The query is everything after the first '?', with every '?' removed. A URL without
            // '?' makes Substring(-1) throw, and the exception reaches the caller.
            string queryString = url.Substring(url.IndexOf('?', 0)).Replace("?", "");

            // Parameters are ordered by BubbleSort's ordinal comparison, so upper-case names come
            // before lower-case ones ("B=1" before "a=2").
            string[] paras = BubbleSort(queryString.Split('&'));
            char[] rArray = new char[] { '=' };
            var newParas = new StringBuilder();
            for (int i = 0; i < paras.Length; i++)
            {
                // Parameters with an empty value are left out. A piece without '=' has no [1]
                // element and throws IndexOutOfRangeException. '&' is added after every kept item
                // except the one at the last array index, so a skipped final item leaves a
                // trailing '&': "b=2&a=1&c=" gives "a=1&b=2&" before the suffix.
                if (paras[i].Split(rArray)[1] != "")
                {
                    if (i == paras.Length - 1)
                        newParas.Append(paras[i]);
                    else
                        newParas.Append(paras[i] + "&");
                }
            }
            // A fixed suffix follows the sorted parameter text, and the result is the lowercase
            // hex MD5 of their UTF-8 bytes.
            newParas.Append("HMAC_SALT_PLACEHOLDER");
            return GetMD5(newParas.ToString(), "utf-8");
        }

        /// <summary>
        /// GetMD5
        /// </summary>
        public static string GetMD5(string s, string _input_charset)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            // An unknown charset name makes Encoding.GetEncoding throw to the caller.
            byte[] t = md5.ComputeHash(Encoding.GetEncoding(_input_charset).GetBytes(s));
            StringBuilder sb = new StringBuilder(32);
            for (int i = 0; i < t.Length; i++)
            {
                // Each byte is written in lowercase hex and padded to two digits, so 0x0A becomes
                // "0a", not "a". A 16-byte digest always gives 32 characters.
                sb.Append(t[i].ToString("x").PadLeft(2, '0'));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 获取网页内容GB2312编码
        /// </summary>
        public static string GetPageGB2312ByReadLine(string strUrl, int timeout)
        {
            // Fetches strUrl with the request's default method, GET, decodes it as GB2312, and
            // joins lines with "\r", adding one after every line including the last. timeout is in
            // seconds.
            string resStr = "";
            WebResponse wr = null;
            Stream s = null;
            StreamReader sr = null;
            try
            {
                WebRequest request = WebRequest.Create(strUrl);
                request.ContentType = "application/x-www-form-urlencoded";

                request.Timeout = timeout * 1000;

                wr = request.GetResponse();
                s = wr.GetResponseStream();
                sr = new StreamReader(s, Encoding.GetEncoding("GB2312"));

                string strTemp = "";
                try
                {
                    // A read error partway through stops the loop, and the text read so far is
                    // returned.
                    while ((strTemp = sr.ReadLine()) != null)
                    {
                        resStr = resStr + strTemp + "\r";
                    }
                }
                catch (Exception e)
                {
                }
                return resStr;
            }
            catch (Exception er)
            {
                // A failure before reading, such as a bad URL or a timeout, returns null. For both
                // outcomes, the finally closes the reader, stream and response, in that order.
                resStr = null;
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
                if (s != null)
                {
                    s.Close();
                }
                if (wr != null)
                {
                    wr.Close();
                }
            }
            return resStr;
        }

        public static string GetZheKou(decimal zk1)
        {
            // The decimal is converted to double, so the band edges below are compared in floating
            // point.
            double zk = Convert.ToDouble(zk1);

            string wrzhk = "";
            // Rounds a fraction to the nearest 0.05 and returns it as a whole-number string in
            // steps of five. For example, 0.83 falls in [0.825, 0.875) and gives "85", and 0.5
            // gives "50". Everything from 0 up to 0.125 gives "10", and exactly 0.125 gives "15".
            if (zk >= 0 && zk < 0.125) { return "10"; }
            else if (zk >= 0.125 && zk < 0.175) { return "15"; }
            else if (zk >= 0.175 && zk < 0.225) { return "20"; }
            else if (zk >= 0.225 && zk < 0.275) { return "25"; }
            else if (zk >= 0.275 && zk < 0.325) { return "30"; }
            else if (zk >= 0.325 && zk < 0.375) { return "35"; }
            else if (zk >= 0.375 && zk < 0.425) { return "40"; }
            else if (zk >= 0.425 && zk < 0.475) { return "45"; }
            else if (zk >= 0.475 && zk < 0.525) { return "50"; }
            else if (zk >= 0.525 && zk < 0.575) { return "55"; }
            else if (zk >= 0.575 && zk < 0.625) { return "60"; }
            else if (zk >= 0.625 && zk < 0.675) { return "65"; }
            else if (zk >= 0.675 && zk < 0.725) { return "70"; }
            else if (zk >= 0.725 && zk < 0.775) { return "75"; }
            else if (zk >= 0.775 && zk < 0.825) { return "80"; }
            else if (zk >= 0.825 && zk < 0.875) { return "85"; }
            else if (zk >= 0.875 && zk < 0.925) { return "90"; }
            else if (zk >= 0.925 && zk < 0.975) { return "95"; }
            else if (zk >= 0.975 && zk < 1.125) { wrzhk = "100"; }
            // Reached only for the 0.975 to 1.125 band, which gives "100", or for negative values
            // and 1.125 or more, which give "".
            return wrzhk;


        }

        public static string HashtableToXml(Hashtable hash)
        {
            StringBuilder sb = new StringBuilder();
            // Emits one element per entry, in hash order, with no root element and nothing between
            // elements. A null value throws, since nothing here catches it.
            foreach (DictionaryEntry de in hash)
            {
                StringBuilder value = new StringBuilder(de.Value.ToString());
                // '&' is escaped first so the ampersands of the later entities are not escaped a
                // second time; "a<b" becomes "a&lt;b", not "a&amp;lt;b".
                value.Replace("&", "&amp;");
                value.Replace("<", "&lt;");
                value.Replace(">", "&gt;");
                value.Replace("'", "&apos;");
                value.Replace("\"", "&quot;");
                // Keys are used as tag names unchanged, so a key such as "price" yields
                // "<price>12</price>".
                sb.AppendFormat("<{0}>{1}</{0}>", de.Key.ToString(), value.ToString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// 校验HTTPS服务器证书，仅在没有SSL策略错误时通过
        /// </summary>
        public static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            // Accepts a server certificate only when the framework's chain and name checks
            // reported no problem. Returning false makes the HTTPS request fail with a
            // WebException, which the calling methods turn into null.
            return errors == SslPolicyErrors.None;
        }
        #endregion
    }
}
