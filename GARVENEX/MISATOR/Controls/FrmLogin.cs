/*
 * A login window that hosts a browser control. On load it builds a login URL carrying the
 * requested role in AuthType. When the browser reaches the ticket page, it reads the hidden field
 * values and hands them to Authorize. Authorize checks the role the page reports against AuthType,
 * fills the cached base setting for that role, saves it, and sets DialogResult, which ends a
 * ShowDialog call. AuthType must be set before the form loads, because the URL is built in the
 * Load handler. Instance hands out one shared form and recreates it after it has been disposed.
 */
using GARVENEX.CommonObject;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace GARVENEX.MISATOR.Controls
{
    public class FrmLogin : GARVENEX.CommonObject.BaseObj.FHBaseForm
    {
        /// <summary>
        /// Requested role, compared with the page's fAuthType value; Authorize handles Buyer,
        /// Supplier, UnionBuyer and Both.
        /// </summary>
        public static string AuthType = null;

        #region 单例模式
        private static FrmLogin _instance = null;
        private static object objLock = new Object();
        static FrmLogin()
        {
        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.WebBrowser web;

        #region 单例
        /// <summary>
        ///  属性-单例
        /// </summary>
        public static FrmLogin Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    lock (objLock)
                    {
                        // Checked again inside the lock so that two threads that both saw no live
                        // form create only one.
                        if (_instance == null || _instance.IsDisposed)
                        {
                            _instance = new FrmLogin();
                        }
                    }
                }

                return _instance;
            }
        }
        #endregion

        public FrmLogin()
        {
            InitializeComponent();
        }

        private void FrmLogin_Load(object sender, EventArgs e)
        {
            string url = SupplierTicket.GetLoginUrl();
            // A null AuthType leaves supplierInfo empty in the query string.
            url += "&tn=uptSupplierOrders&an=getSupplierOrders&supplierInfo="+AuthType;
            this.web.Url = new Uri(url);
        }

        private void web_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Without a URL there is no page path to test.
            if (null == web.Url) return;
            string key = null;
            string name = null;
            string xtkey = null;
            string authType = null;
            // Only the ticket page carries the hidden fields; pages such as the login page itself
            // pass through untouched.
            if (web.Url.AbsolutePath.Contains("showTicket.jsp"))
            {
                HtmlDocument document = web.Document;
                var sm = document.GetElementById("loginMark");
                var sname = document.GetElementById("userName");
                var xt = document.GetElementById("xtToken");
                var ele = document.GetElementById("fAuthType");
                key = sm.GetAttribute("value");
                name = sname.GetAttribute("value");
                xtkey = xt.GetAttribute("value");
                authType = ele.GetAttribute("value");
                Authorize(key, name, authType);
            }
        }

        /// <summary>
        /// Stores the ticket page's key and name for the requested role.
        /// </summary>
        public void Authorize(string key, string name, string authType)
        {
            {
                // OK is the default; the branches below only switch it to No on a role mismatch.
                this.DialogResult = DialogResult.OK;
                var setting = InfoCache.Cache.lh800BaseSetting;
                // When the reported role differs from the requested one, nothing is written or
                // saved.
                if (AuthType != authType)
                {
                    this.DialogResult=DialogResult.No;
                }
                else
                {
                    if (AuthType == "Buyer")
                    {
                        // Buyer login: mode "L", buyer fields filled and supplier fields cleared.
                        setting.xt = "L";
                        setting.BuyerKey = key;
                        setting.BuyerName = name;
                        setting.SupplierKey = "";
                        setting.SupplierName = "";
                        this.DialogResult = DialogResult.OK;
                    }
                    else if (AuthType == "Supplier")
                    {
                        if (authType != "Supplier")
                        {
                            this.DialogResult = DialogResult.No;
                        }else { 
                            setting.xt = "L";
                            // Supplier login puts the same key and name into both the supplier and
                            // the buyer fields.
                            setting.SupplierKey = key;
                            setting.SupplierName = name;
                            setting.BuyerName = name;
                            setting.BuyerKey = key;
                            this.DialogResult = DialogResult.OK;
                        }
                    }
                    else if (AuthType == "UnionBuyer")
                    {
                        if (authType != "UnionBuyer")
                        {
                            this.DialogResult = DialogResult.No;
                        }
                        else
                        {
                            // Same filling as Supplier, but with mode "P".
                            setting.xt = "P";
                            setting.SupplierKey = key;
                            setting.SupplierName = name;
                            setting.BuyerName = name;
                            setting.BuyerKey = key;
                            this.DialogResult = DialogResult.OK;
                        }
                    }else if (AuthType == "Both")
                    {
                        // Both login: mode "P", like Buyer, with supplier fields cleared.
                        setting.xt = "P";
                        setting.BuyerKey = key;
                        setting.BuyerName = name;
                        setting.SupplierName = "";
                        setting.SupplierKey = "";
                        this.DialogResult = DialogResult.OK;
                    }

                    // Reached for any matching role, including a value none of the branches
                    // handles; in that case the setting is saved unchanged and DialogResult stays
                    // OK.
                    if (setting != null)
                    {
                        InfoCache.Cache.lh800BaseSetting = setting;
                        // Updates the in-memory cache and then persists the same object.
                        BaseSetting.save(setting);
                    }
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

        /// <summary>
        /// The browser fills the whole form, and the Load and DocumentCompleted handlers wired here
        /// drive the login flow.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLogin));
            this.web = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // web
            // 
            this.web.Dock = System.Windows.Forms.DockStyle.Fill;
            this.web.Location = new System.Drawing.Point(0, 0);
            this.web.MinimumSize = new System.Drawing.Size(20, 20);
            this.web.Name = "web";
            this.web.Size = new System.Drawing.Size(494, 282);
            this.web.TabIndex = 0;
            this.web.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.web_DocumentCompleted);
            // 
            // FrmLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 282);
            this.Controls.Add(this.web);
            this.Icon = GARVENEX.Properties.Resources.garvenex16;
            this.Name = "FrmLogin";
            this.Text = "登录";
            this.Load += new System.EventHandler(this.FrmLogin_Load);
            this.ResumeLayout(false);
        }
    }
}
