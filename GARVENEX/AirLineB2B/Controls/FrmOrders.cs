/*
 * Opens a web page in an embedded browser after loading the caller's cookies into the system
 * cookie store, so the page sees the caller's session. The caller sets strurl, data, strCookies
 * and optionally gotourl before the form loads. On load, the cookies are parsed from one of two
 * formats and each is stored with an expiry 15 minutes ahead. The browser then posts data to the
 * first comma-separated part of strurl. On Mono, the browser is replaced by a text listing of the
 * request. After each completed document, a pending gotourl of the form "frame,url" sends that
 * frame to the URL once.
 */
using GARVENEX.AirLineB2B.Controls;
using GARVENEX.CarrierClass;
using GARVENEX.CommonObject.BaseObj;
using GARVENEX.GARVENEXSetting.DB;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace GARVENEX.AirLineB2B.Controls
{
    public class FrmOrders : FHBaseForm
    {
        private IContainer components;
        private System.Windows.Forms.WebBrowser web;
        public string strurl { get; set; }
        public byte[] data { get; set; }
        public string strCookies { get; set; }
        public string strAddree { get; set; }
        public string gotourl { get; set; }

        public FrmOrders()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Mono has neither the IE browser nor WinINet: the window lists the page it was given.
        /// </summary>
        private void ShowPageInfo()
        {
            // A label, not a text box: Mono keeps one caret for all threads, and a caret of this window,
            // shown on a worker thread, is drawn by the main thread's paint while the window closes (crash)
            Label info = new Label { Dock = DockStyle.Fill, Font = new Font("宋体", 10F) };
            info.Text = "地址：" + strurl + Environment.NewLine
                + "提交：" + (data == null ? "" : System.Text.Encoding.UTF8.GetString(data)) + Environment.NewLine
                + "Cookie：" + strCookies + Environment.NewLine
                + "附加头：" + strAddree;
            // The browser is removed and disposed before the label takes the client area, so only
            // the label is docked.
            Controls.Remove(web);
            web.Dispose();
            Controls.Add(info);
        }

        /// <summary>
        /// Cancels the new window and opens its target in this form's own browser. It first reloads
        /// the cookies the same way as the load handler, except that JSON cookies are set against
        /// Domain alone rather than Domain + Path.
        /// </summary>
        private void FrmWebOrder_NewWindow3(ref object ppDisp, ref bool Cancel, uint dwFlags, string bstrUrlContext, string bstrUrl)
        {
            Cancel = true;
            DateTime expriesTime = System.DateTime.Now.AddMinutes(15);
            CultureInfo ciUs = new CultureInfo("en-US");
            // Formats the time with en-US so weekday and month names stay English on any machine
            // culture; the value is UTC and ends with a trailing space.
            string expriesTimeStr = expriesTime.ToUniversalTime().ToString("ddd, dd-MMM-yyyy HH:mm:ss ", ciUs);

            //检测是否有INTERNETEXPLORER-COOKIE-ENCODING-UTF8标志
            if (strCookies.StartsWith("INTERNETEXPLORER-COOKIE-ENCODING-UTF8", System.StringComparison.OrdinalIgnoreCase)
                && strCookies.EndsWith("INTERNETEXPLORER-COOKIE-ENCODING-UTF8", System.StringComparison.OrdinalIgnoreCase))
            {
                List<CookieSettingItem> cookies = JsonConvert.DeserializeObject<List<CookieSettingItem>>(StripCookieMarker(strCookies));

                if (cookies != null)
                {
                    foreach (var c in cookies)
                    {
                        InternetSetCookie(c.Domain, c.Name, c.Value + "; expires=" + expriesTimeStr);
                    }
                }
            }
            else
            {
                //传统的不是utf-8编码的[; 分隔的cookie]
                string[] strcookiess  = strCookies.Split(';');

                foreach (string sCookies in strcookiess)
                {
                    if (!string.IsNullOrEmpty(sCookies.Trim()))
                    {
                        // The limit of 2 keeps any '=' inside a value: "k=a=b" gives name "k" and
                        // value "a=b".
                        string[] s = sCookies.Split(new char[] { '=' }, 2);
                        InternetSetCookie(strurl, s[0].Trim().ToString(), s[1].Trim().ToString() + "; expires=" + expriesTimeStr);
                    }
                }
            }
            
            web.Navigate(bstrUrl);
        }

        /// <summary>
        /// Fires for the page and for its frames; gotourl is cleared after the first completion
        /// that sees it, so the frame redirect runs at most once.
        /// </summary>
        private void web_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (!string.IsNullOrEmpty(gotourl))
            {
                string[] temp = gotourl.Split(',');
                // A gotourl without a comma is only cleared.
                if (temp.Length > 1)
                {
                    HtmlWindow ff = null;
                    try
                    {
                        // The Frames lookup by name throws ArgumentException when no frame has
                        // that name, which leaves ff null and skips the redirect.
                        ff = web.Document.Window.Frames[temp[0]];
                    }
                    catch (ArgumentException)
                    {
                    }
                    if (ff != null)
                    {
                        web.Document.Window.Frames[temp[0]].Navigate(temp[1]);
                    }
                }
                gotourl = null;
            }
        }

        [System.Runtime.InteropServices.DllImport("wininet.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        public static extern bool InternetSetCookie(string lpszUrlName, string lbszCookieName, string lpszCookieData);

        /// <summary>
        /// The marker is 37 characters long and wraps the JSON on both sides. For an 80-character
        /// input, Substring(37, 6) returns the 6 characters between the markers. Input shorter than
        /// 74 characters returns an empty string.
        /// </summary>
        private static string StripCookieMarker(string value)
        {
            const string marker = "INTERNETEXPLORER-COOKIE-ENCODING-UTF8";
            if (value.Length < marker.Length * 2)
                return string.Empty;
            return value.Substring(marker.Length, value.Length - marker.Length * 2);
        }

        private void FrmOrders_Load(object sender, EventArgs e)
        {
            // Type.GetType("Mono.Runtime") finds a type only when the process runs on Mono.
            if (Type.GetType("Mono.Runtime") != null)
            {
                ShowPageInfo();
                return;
            }
            if (this.strurl != "" && this.data != null)
            {
                try
                {
                    DateTime expriesTime = System.DateTime.Now.AddMinutes(15);
                    CultureInfo ciUs = new CultureInfo("en-US");
                    //cookie时间用UTC且英文tostring
                    string expriesTimeStr = expriesTime.ToUniversalTime().ToString("ddd, dd-MMM-yyyy HH:mm:ss ", ciUs);

                    // Cleared before Navigate, so no additional headers are sent with the request;
                    // ShowPageInfo runs earlier and still displays the caller's value.
                    strAddree = null;

                    //检测是否有INTERNETEXPLORER-COOKIE-ENCODING-UTF8标志
                    if (strCookies.StartsWith("INTERNETEXPLORER-COOKIE-ENCODING-UTF8", System.StringComparison.OrdinalIgnoreCase)
                        && strCookies.EndsWith("INTERNETEXPLORER-COOKIE-ENCODING-UTF8", System.StringComparison.OrdinalIgnoreCase))
                    {
                        List<CookieSettingItem> cookies = JsonConvert.DeserializeObject<List<CookieSettingItem>>(StripCookieMarker(strCookies));

                        if (cookies != null)
                        {
                            foreach (var c in cookies)
                            {
                                // Unlike the new-window handler, the cookie URL here joins Domain
                                // and Path, so a cookie is scoped to its path.
                                InternetSetCookie(c.Domain + c.Path, c.Name, c.Value + "; expires=" + expriesTimeStr);
                            }
                        }
                    }
                    else
                    {
                        //传统的不是utf-8编码的[; 分隔的cookie]
                        string[] strcookiess = strCookies.Split(';');

                        foreach (string sCookies in strcookiess)
                        {
                            string c1 = sCookies;
                            if (!string.IsNullOrEmpty(c1.Trim()))
                            {
                                string[] s = sCookies.Split(new char[] { '=' }, 2);
                                InternetSetCookie(strurl, s[0].Trim().ToString(), s[1].Trim().ToString() + "; expires=" + expriesTimeStr);
                            }
                        }
                    }

                    // Only the text before the first comma of strurl is used as the address;
                    // non-null post data makes this navigation a POST.
                    this.web.Navigate(this.strurl.Split(',')[0], "", this.data, this.strAddree);
                }
                catch (Exception ex)
                {
                    // Any failure while setting cookies or navigating is caught here, so the load
                    // handler does not throw and the browser keeps its blank page.
                    string error = ex.Message;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOrders));
            this.web = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // web
            // 
            this.web.Dock = System.Windows.Forms.DockStyle.Fill;
            this.web.Location = new System.Drawing.Point(0, 0);
            this.web.MinimumSize = new System.Drawing.Size(20, 20);
            this.web.Name = "web";
            this.web.Size = new System.Drawing.Size(784, 562);
            this.web.TabIndex = 1;
            this.web.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(web_DocumentCompleted);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.web);
            this.Icon = GARVENEX.Properties.Resources.garvenex16;
            this.Name = "FrmOrders";
            this.Text = "在线订票";
            this.Load += new EventHandler(FrmOrders_Load);
            this.ResumeLayout(false);
        }
    }
}
