/*
 * Reads, writes and expires cookies through the current HttpContext, so every method needs an
 * active request. GetCookie reads only the incoming request, while AddCookie and DeleteCookie
 * change the outgoing response. DeleteCookie calls GetCookie to decide whether the browser holds a
 * cookie worth expiring.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace GARVENEX.CommonFunction
{
    public sealed class CookieHelper
    {
        /// <summary>
        /// Expires expireMonth months from local time and is HttpOnly. A response cookie with the
        /// same name is removed first. This needs an active HttpContext.
        /// </summary>
        public static void AddCookie(string cookieName, string cookieValue, int expireMonth)
        {
            //创建cookie对象
            HttpCookie _cookie = new HttpCookie(cookieName, cookieValue);
            _cookie.Expires = DateTime.Now.AddMonths(expireMonth);
            _cookie.HttpOnly = true;

            HttpContext.Current.Response.Cookies.Remove(cookieName);
            HttpContext.Current.Response.Cookies.Add(_cookie);
        }

        public static void DeleteCookie(string cookieName)
        {
            HttpCookie _cookie = GetCookie(cookieName);
            // Removing first drops any value already queued in this response, such as one set by
            // AddCookie earlier in the request.
            HttpContext.Current.Response.Cookies.Remove(cookieName);
            if (_cookie != null)
            {
                // An empty cookie dated one day back makes the browser discard its copy. Nothing
                // is sent when the request carried no such cookie.
                HttpCookie _expired = new HttpCookie(cookieName, string.Empty);
                _expired.Expires = DateTime.Now.AddDays(-1);
                _expired.HttpOnly = true;
                HttpContext.Current.Response.Cookies.Add(_expired);
            }
        }

        public static HttpCookie GetCookie(string cookieName)
        {
            HttpCookie _cookie = null;
            if (HttpContext.Current.Request.Cookies[cookieName] != null)
            {
                _cookie = HttpContext.Current.Request.Cookies[cookieName];
            }
            return _cookie;
        }
    }
}
