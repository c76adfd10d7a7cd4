/*
 * Writes small inline scripts into the current HTTP response to show alerts, navigate, reload or
 * close windows, and set a cookie. Alert text passes through getLegalAlertMsg, which turns
 * characters that could break out of the quoted JavaScript string into commas. URLs and cookie
 * parts go through HttpUtility.JavaScriptStringEncode. Every method except OpenNewWebForm writes
 * through HttpContext.Current, so it works only while a request is being handled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;

namespace GARVENEX.CommonFunction
{
  public sealed  class ScriptHelper
    {
        protected static HttpResponse Response;



        /// <summary>
        /// Only this method also strips control characters before escaping; after the alert, the
        /// script closes the window.
        /// </summary>
        public static void Alert(string message)
        {
            message = DeleteUnVisibleChar(message);
            message = getLegalAlertMsg(message, ",");
            string alert = @"<script language='javascript' type='text/javascript'>alert('" + message + @"');" + "window.opener=null;window.open('','_parent','');window.close();</script>";

            HttpContext.Current.Response.Write(alert);
        }



        public static void AlertAndGoHistory(string message, int value)
        {
            // value is formatted as an integer, so -1 sends the browser back one page.
            string js = "<script language='javascript' type='text/javascript'>alert('{0}'); history.go({1});</script>";
            HttpContext.Current.Response.Write(string.Format(js, getLegalAlertMsg(message, ","), value));
            
        }



        public static void AlertAndRedirect(string message, string toURL)
        {
            string js = @"<script language='javascript' type='text/javascript'>alert('{0}'); location.href='{1}';</script>";
            HttpContext.Current.Response.Write(string.Format(js, getLegalAlertMsg(message, ","), HttpUtility.JavaScriptStringEncode(toURL)));
            
        }



        public static void AlertAndReloadParent(string message)
        {
            string js = @"<script language='javascript' type='text/javascript'>alert('{0}'); parent.location.reload();</script>";
            HttpContext.Current.Response.Write(string.Format(js, getLegalAlertMsg(message, ",")));
        }



        public static void AlertAndReplaceParent(string message, string parentToUrl)
        {
            string js = @"<script language='javascript' type='text/javascript'>alert('{0}'); parent.location.href='{1}';</script>";
            HttpContext.Current.Response.Write(string.Format(js, getLegalAlertMsg(message, ","), HttpUtility.JavaScriptStringEncode(parentToUrl)));
        }



        public static void CloseWindow()
        {

            string js = @"<script language='javascript' type='text/javascript'>window.opener=null;window.open('','_parent','');window.close();</script>";
            HttpContext.Current.Response.Write(js);
            // Response.End stops the rest of the page from being sent, so nothing after this call
            // reaches the browser.
            HttpContext.Current.Response.End();
        }



        /// <summary>
        /// Drops characters whose code is below 16, so tab (9), line feed (10) and carriage return
        /// (13) are removed, while codes 16 to 31 are kept; 131 is only the starting capacity.
        /// </summary>
        private static string DeleteUnVisibleChar(string sourceString)
        {

            StringBuilder sBuilder = new StringBuilder(131);
            for (int i = 0; i < sourceString.Length; i++)
            {
                int tmpInt = (int)sourceString[i];
                if (tmpInt >= 16)
                    sBuilder.Append(sourceString[i].ToString());
            }
            return sBuilder.ToString();
        }



        /// <summary>
        /// The replacement is a comma, which is not in the list, so the order of replacements does
        /// not change the result; "It's &lt;ok&gt;" becomes "It,s ,ok,".
        /// </summary>
        private static string getLegalAlertMsg(string strInput, string replaceStr)
        {
            List<string> toBeReplacedStrList = new List<string>();
            toBeReplacedStrList.Add(@"\");
            toBeReplacedStrList.Add("'");
            toBeReplacedStrList.Add("\r");
            toBeReplacedStrList.Add("\"");
            toBeReplacedStrList.Add("\n");
            toBeReplacedStrList.Add("$");
            toBeReplacedStrList.Add("\t");
            toBeReplacedStrList.Add("\b");
            toBeReplacedStrList.Add("<");
            toBeReplacedStrList.Add(">");
            toBeReplacedStrList.Add("\u2028");
            toBeReplacedStrList.Add("\u2029");
            toBeReplacedStrList.Add(";");
            foreach (string toBeReplacedStr in toBeReplacedStrList)
            {
                strInput = strInput.Replace(toBeReplacedStr, replaceStr);
            }

            return strInput;
        }



        public static void JavaScriptSetCookie(string strName, string strValue)
        {
            // The cookie is always set for the fixed domain and for path "/".
            string sc = @"<script type=""text/javascript"">document.cookie=""" + HttpUtility.JavaScriptStringEncode(strName) + @"=" + HttpUtility.JavaScriptStringEncode(strValue) + @";domain=.portal.example;path=/;""</script>";
            HttpContext.Current.Response.Write(sc);
        }



        /// <summary>
        /// Returns the text without writing it: $, ' and \ become HTML numeric entities and tab
        /// becomes a space; the entities contain no backslash, so the last replacement cannot alter
        /// them.
        /// </summary>
        public static string JSStringFormat(string s)
        {
            return s.Replace("$", "&#036;").Replace("\t", " ").Replace("'", "&#039;").Replace("\\", "&#092;");
        }



        public static void OpenNewWebForm(Page p, string url)
        {
            string js = "<script language='javascript'>window.open('" + HttpUtility.JavaScriptStringEncode(url) + "');</script>";
            // ASP.NET ignores a second registration with the same key on one page, so only the
            // first URL opens per request.
            p.Page.RegisterStartupScript("ScriptHelper.Redirect", js);
        }



        public static void RefreshOpener()
        {
            // The reload runs only if an opener window still exists and is open.
            string js = @"<script language='javascript' type='text/javascript'>if(window.opener && !window.opener.closed){window.opener.location.reload();}</script>";
            HttpContext.Current.Response.Write(js);
        }



        public static void RefreshParent()
        {
            // Assigning the parent's location to itself makes the parent page reload.
            string js = @"<script language='javascript' type='text/javascript'>window.parent.location = window.parent.location</script>";
            HttpContext.Current.Response.Write(js);
        }



        public static void ReplaceParent(string parentToUrl)
        {
            string js = @"<script language='javascript' type='text/javascript'>parent.location.href='{0}';</script>";
            HttpContext.Current.Response.Write(string.Format(js, HttpUtility.JavaScriptStringEncode(parentToUrl)));
        }

    }
}
