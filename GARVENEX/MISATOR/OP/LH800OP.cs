/*
 * Maps document-type codes to alternate names, opens a web form that posts PNR and fare text to a
 * policy endpoint, and runs RT commands that fetch PNR records. The policy form gets a URL-encoded
 * body "pnrtxt=...&pattxt=..." as bytes in the system default encoding, set on FrmWebOrder before
 * it is shown. The threaded variant does the same on a new STA thread and shows the form as a
 * modal dialog. PNR lookups write their command into the shared cached rtPNR4TktItem and pass that
 * item to the ECM interface, so each run replaces the previous command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Threading;
using System.Data;
using System.Text.RegularExpressions;
using GARVENEX.GARVENEXManager;
using GARVENEX.MISATOR.Controls;
using static GARVENEX.CommonObject.InfoCache;
using GARVENEX.CommonObject;
using Newtonsoft.Json;
using GARVENEX.CommonObject.Control;

namespace GARVENEX.MISATOR.OP
{
    public class LH800OP
    {
        /// <summary>
        /// 获取证件类型的英文名
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string getBname(string code)
        {
            // Unmatched codes are returned unchanged, so "HX" gives "HK" but "XX" gives "XX".
            switch (code)
            {
                case "NI":
                    return "IDNUM";
                case "PP":
                    return "PP";
                case "HX":
                    return "HK";
                case "TW":
                    return "TW";
            }
            return code;
        }

        #region 第三方购票中根据PNR及AV获取政策信息，供人工填写

        /// <summary>
        /// 获取第三方政策数据--实时取Logo的
        /// </summary>
        /// <param name="pnrtxt"></param>
        /// <param name="pattxt"></param>
        public static void GetPlatformPolicy(string pnrtxt, string pattxt)
        {

            if (string.IsNullOrEmpty(pnrtxt) || string.IsNullOrEmpty(pattxt))
            {
                MyMessageBox.Show("请输入PNR和AV数据");
                return;
            }
            // Removes RT commands followed by a six-character locator, such as "rt ABC123" or
            // "RTABC123", so only the record text is posted.
            Regex r = new Regex(@"(?i)(RT\ ?[A-Z0-9]{6})", RegexOptions.IgnoreCase);
            pnrtxt = r.Replace(pnrtxt, "");

            FrmWebOrder frm = new FrmWebOrder();
            //Logo
            if (InfoCache.Cache.lh800BaseSetting.xt == "L")
            {
                // Setting "L" takes its URL from GetBuyerUrl; any other setting uses
                // GetBuyerUrl_fx, whether or not a supplier key is set, and every branch uses the
                // title "LOGO".
                frm.strTitle = "LOGO";
                frm.strurl = SupplierTicket.GetBuyerUrl("Home/GetPoliciesNew");
            }
            else
            {
                //大公司
                if (String.IsNullOrEmpty(InfoCache.Cache.lh800BaseSetting.SupplierKey))
                {
                    frm.strTitle = "LOGO";
                    frm.strurl = SupplierTicket.GetBuyerUrl_fx("Home/GetPoliciesNew");
                }
                else//供应扩展
                {
                    frm.strTitle = "LOGO";
                    frm.strurl = SupplierTicket.GetBuyerUrl_fx("Home/GetPoliciesNew");
                }
            }
            // NUL and STX control characters are stripped before encoding so they do not reach the
            // posted body.
            pnrtxt = HttpUtility.UrlEncode(pnrtxt.Replace(((char)0) + "", "").Replace(((char)2) + "", ""));
            pattxt = HttpUtility.UrlEncode(pattxt);

            string result = "pnrtxt=" + pnrtxt + "&pattxt=" + pattxt;
            byte[] postdata = Encoding.Default.GetBytes(result);
            // The body must be assigned before Show, because the form receives it only through
            // this field.
            frm.data = postdata;

            frm.Show();
        }

        /// <summary>
        /// 获取第三方政策数据--实时取Logo的（通过线程，减少页面卡顿）
        /// </summary>
        /// <param name="pnrtxt"></param>
        /// <param name="pattxt"></param>
        public static void GetPlatformPolicyInThread(string pnrtxt, string pattxt)
        {
            // This path skips the empty-input check, the RT removal and the control-character
            // stripping, and it always uses GetBuyerUrl.
            pnrtxt = HttpUtility.UrlEncode(pnrtxt);
            pattxt = HttpUtility.UrlEncode(pattxt);

            // Encoding first turns any '|' in the inputs into "%7c", so the split in
            // ThreadGetPolicy yields exactly two parts.
            string str = pnrtxt + "|" + pattxt;

            Thread thread = new Thread(new ParameterizedThreadStart(ThreadGetPolicy));
            // A foreground thread keeps the process alive until the dialog closes, and WinForms
            // requires the STA apartment.
            thread.IsBackground = false;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start(str);
        }

        private static void ThreadGetPolicy(object obj)
        {
            string[] data = obj.ToString().Split('|');
            string pnrtxt = data[0];
            string pattxt = data[1];

            FrmWebOrder frm = new FrmWebOrder();
            frm.strTitle = "LOGO";
            frm.strurl = SupplierTicket.GetBuyerUrl("Home/GetPoliciesNew");

            string result = "pnrtxt=" + pnrtxt + "&pattxt=" + pattxt;
            byte[] postdata = Encoding.Default.GetBytes(result);
            frm.data = postdata;

            // ShowDialog runs its own message loop on this worker thread, so the calling thread is
            // not blocked.
            frm.ShowDialog();
        }

        #endregion

        #region 公共方法 洲际提取PNR信息

        /// <summary>
        /// 获取PNR信息
        /// </summary>
        /// <param name="pnr"></param>
        internal static void GetPNRInfo4TktNo(string pnr)
        {
            // Comma-separated locators are joined with '&' into a single RT command.
            if (pnr.Contains(","))
            {
                string newpnr = string.Empty;
                string[] strr = pnr.Split(',');
                foreach (string pnrinfo in strr)
                {
                    newpnr += "&" + pnrinfo;
                }
                // Drops the leading '&' and adds the RT command, e.g. "ABC123,DEF456" becomes "RTABC123&DEF456".
                newpnr = "RT" + newpnr.Substring(1);
                RunRtPnr4TktNo(newpnr);
            }
            else
            {
                RunRtPnr4TktNo("RT" + pnr);
            }
        }

        /// <summary>
        /// 提取PNR信息，参数必须为“RT PNR”或者“RT PNR&PNR”
        /// </summary>
        /// <param name="pnrCmd"></param>
        internal static void RunRtPnr4TktNo(string pnrCmd)
        {
            if (pnrCmd.Contains(","))
            {
                string[] strr = pnrCmd.Split(',');
                foreach (string pnrinfo in strr)
                {
                    // The shared cached item's command list is replaced before each run, so only
                    // the current piece is sent.
                    InfoCache.Cache.rtPNR4TktItem.Cmd = new List<string> { pnrinfo };
                    ECMInterface.EcmInstance.RunCommand(InfoCache.Cache.rtPNR4TktItem, AutoCmdEnum.PNRRTPN, true);
                }
            }
            else
            {
                InfoCache.Cache.rtPNR4TktItem.Cmd = new List<string> { pnrCmd };
                ECMInterface.EcmInstance.RunCommand(InfoCache.Cache.rtPNR4TktItem, AutoCmdEnum.PNRRTPN, true);
            }
        }
        #endregion
    }
}
