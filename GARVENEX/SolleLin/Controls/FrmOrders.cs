using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace GARVENEX.SolleLin.Controls
{
    public partial class FrmOrders : Form
    {
        [DllImport("wininet.dll", SetLastError = true, CharSet = CharSet.Auto, EntryPoint = "InternetSetCookie")]
        public extern static bool InternetSetCookie(string lpszUrlName, string lbszCookieName, string lpszCookieData);

        public string strurl { get; set; }
        public byte[] data { get; set; }
        public string strCookies { get; set; }
        public string strAddree { get; set; }
        public string gotourl { get; set; }
        public FrmOrders()
        {
            InitializeComponent();
            web.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(web_DocumentCompleted);
        }
 

        private void FrmOrders_Load(object sender, EventArgs e)
        {
            // A null strurl passes this check; strCookies must be non-null here or Split throws
            // and the catch swallows it.
            if (strurl != "" && data != null)
            {
                try
                {
                    // Cookies expire 15 minutes from now, written in the GMT format the expires
                    // attribute expects, with English day and month names.
                    DateTime dt = System.DateTime.Now.AddMinutes(15);
                    var culture = new System.Globalization.CultureInfo("en");
                    string time = dt.ToUniversalTime().ToString("ddd, dd-MMM-yyyy HH:mm:ss", culture);
                    string[] cookieKeysArray = strCookies.Split(';');
                    for (int i = 0; i < cookieKeysArray.Length; i++)
                    {
                        if (cookieKeysArray[i] != "")
                        {
                            // A pair with more than one '=' keeps everything after the first '='
                            // as the value, so base64 padding survives.
                            int likecount = Regex.Matches(cookieKeysArray[i], @"=", RegexOptions.IgnoreCase).Count;

                            if (likecount == 1)
                            {
                                // A pair with no '=' falls through to the else, where IndexOf
                                // returns -1 and Substring throws.
                                InternetSetCookie(strurl, cookieKeysArray[i].Split('=')[0], cookieKeysArray[i].Split('=')[1] + ";expires=" + time);
                            }
                            else
                            {
                                InternetSetCookie(strurl, cookieKeysArray[i].Substring(0, cookieKeysArray[i].IndexOf("=")), cookieKeysArray[i].Substring(cookieKeysArray[i].IndexOf("=") + 1) + ";expires=" + time);
                            }
                        }
                    }
                    // Cookies must be installed before navigating or the first request goes out
                    // without them.
                    this.web.Navigate(this.strurl, "", data, this.strAddree);
                }
                catch (Exception exp)
                {
                    string str = exp.Message;
                }
            }
        }

       

        private void web_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            
            // gotourl is "frameName,url"; it is cleared after the first completed document so
            // frame loads do not redirect again.
            if (!string.IsNullOrEmpty(gotourl))
            {
                string[] strs = gotourl.Split(',');
                if (strs.Length > 1)
                {
                    HtmlWindow w = web.Document.Window.Frames[strs[0]];
                    if (w != null)
                    {
                        web.Document.Window.Frames[strs[0]].Navigate(strs[1]);
                    }
                }
                gotourl = null;
            }
        }
    }
}
