/*
 * Fetches text for one or more codes from a web service on a worker thread. Each result goes to
 * the shared rtPNR4B2BCommandItem; on failure the wait form is closed and a message is shown.
 * RunRtPnr splits the input into that item's Cmd list, RunCommand starts the thread, and
 * getPnrInfo calls getBigPnrTxt for each entry in order. RunRtPnr_small instead converts
 * synchronously through GarvenexOP and reports on b2bPnrItem.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using System.Net;
using GARVENEX.CommonObject;
using GARVENEX.CarrierClass;
using Carrier.Base;
using GARVENEX.CommonFunction;
using GARVENEX.CommonObject.Control;
using GARVENEX.CommonObject.Objects;

using System.Text;

using Newtonsoft.Json.Linq;
using static GARVENEX.CommonObject.InfoCache;
using GARVENEX.CommonObject.Enums;
using GARVENEX.AirLineB2B.OP;

namespace GARVENEX.GARVENEXManager
{
    public class BigPnrProcessor
    {
        /// <summary>
        /// Writes the airline code and the converted code to b2bPnrItem as "code|PNR".
        /// </summary>
        internal static void RunRtPnr_small(string pnrCmd)
        {
            string pnr = string.Empty;
            // The out value goes before the bar and the returned value after it.
            string BigPnr = GarvenexOP.ConvertSmallToBigPNR(pnrCmd,out pnr);
            Cache.b2bPnrItem.Info = pnr + "|" + BigPnr;
            Cache.b2bPnrItem.Change();
        }
        /// <summary>
        /// 获取大编码
        /// </summary>
        /// <param name="pnrCmd"></param>
        internal static void RunRtPnr(string pnrCmd)
        {
            List<string> list = new List<string>();
            // Split keeps empty parts, so "AB1,,CD2" gives three entries, the middle one empty,
            // and each is later sent to the service.
            foreach (string s in pnrCmd.Split(new char[] { ',' }))
            {
                list.Add(s);
            }
            Cache.rtPNR4B2BCommandItem.Cmd = list;
            RunCommand();
        }
        internal static void RunCommand()
        {
            // Threads are foreground by default, so this one can keep the process running until
            // every entry is handled. Cmd is read later on that thread, not copied here.
            new Thread(getPnrInfo).Start();
        }
        internal static void getPnrInfo()
        {
            foreach (string pnr in Cache.rtPNR4B2BCommandItem.Cmd)
            {
                getBigPnrTxt(pnr);
            }
        }
        internal static void getBigPnrTxt(string bigPnr)
        {
            string bigPnr_txt = "";
            bigPnr = bigPnr.ToUpper();
            bigPnr_txt = getbigPnrtxt_SC(bigPnr);
            if (string.IsNullOrEmpty(bigPnr_txt.Trim()))
            {
                Cache.closeWaitFormItem.Change();
                MyMessageBox.Show("RT 该大编码内容为空，生成失败，请确认该大编码是否有效和网络能否访问此服务器。");
            }
            else
            {
                try
                {
                    // Only a match after position 0 takes this path; text that starts with the
                    // code, or lacks it, gets the error message. Example: with the code at index
                    // 12, the first 12 characters lose entries 12418 and 168 and the rest is kept
                    // as it is.
                    if (bigPnr_txt.IndexOf(bigPnr) > 0)
                    {
                    string firstStr = bigPnr_txt.Substring(0, bigPnr_txt.IndexOf(bigPnr));
                    string stringTwo = bigPnr_txt.Substring(bigPnr_txt.IndexOf(bigPnr));
                    firstStr = firstStr.Replace(EnvironmentC.Strings.Get(12418), "").Replace(EnvironmentC.Strings.Get(168), "");
                    bigPnr_txt = firstStr + stringTwo;
                        Cache.rtPNR4B2BCommandItem.Info = bigPnr_txt;
                    Cache.rtPNR4B2BCommandItem.Change();
                    }
                    else
                    {
                        Cache.closeWaitFormItem.Change();
                        MyMessageBox.Show("RT 该大编码内容错误，生成失败，请确认该大编码是否有效后重试。");
                    }
                }
                catch
                {
                    Cache.closeWaitFormItem.Change();
                    MyMessageBox.Show("RT 该大编码内容上处理出错，生成失败，请重试。");
                }
            }
        }
        /// <summary>
        /// 获取大编码的中文乱码文本
        /// </summary>
        /// <param name="bigPnr">大编码</param>
        /// <returns></returns>
        private static string getbigPnrtxt_SC(string bigPnr)
        {
            string bigPnr_txt = "";
            try
            {
                string postdata = "Button=SENIN&INE=" + bigPnr.ToUpper().Trim();
                string returnUrl = EnvironmentC.Strings.Get(146578);
                // A new CookieContainer for each call means no cookies carry over between
                // requests.
                string html = HttpUtils.PostAndGetHTML(returnUrl, EnvironmentC.Strings.Get(146710), new CookieContainer(), postdata, EnvironmentC.Strings.Get(17222), Encoding.GetEncoding(EnvironmentC.Strings.Get(16524)), 30);
                if (string.IsNullOrEmpty(html))
                {
                    return "";
                }
                Regex regArea = new Regex(EnvironmentC.Strings.Get(146810), RegexOptions.IgnoreCase);
                // A failed match gives an empty group, and any exception is swallowed, so callers
                // get an empty string rather than null.
                bigPnr_txt = regArea.Match(html).Groups[1].ToString().Replace(EnvironmentC.Strings.Get(2330), EnvironmentC.Strings.Get(168));
            }
            catch { }
            return bigPnr_txt;
        }
        /// <summary>
        /// 获取大编码
        /// </summary>
        /// <param name="bigPnr">大编码</param>
        /// <returns></returns>
        private static string getbigPnrtxt_CA(string bigPnr)
        {
            string bigPnr_txt = "";
            
            try
            {
                string postdata = "Button=SENIN&INE=" + bigPnr.ToUpper() + "&OUTF=&PAGESIZE=0&NEWCSS=";
                string returnUrl = EnvironmentC.Strings.Get(147264);
                string referUrl = EnvironmentC.Strings.Get(147382);
                // Follows the same request pattern as getbigPnrtxt_SC, with extra form fields, a
                // separate referUrl entry and two extra flags passed to PostAndGetHTML.
                string html = HttpUtils.PostAndGetHTML(returnUrl, referUrl, new CookieContainer(), postdata, EnvironmentC.Strings.Get(17222), Encoding.GetEncoding(EnvironmentC.Strings.Get(16524)), 30,true,false);
                if (string.IsNullOrEmpty(html))
                {
                    return "";
                }
                Regex regArea = new Regex(EnvironmentC.Strings.Get(147528), RegexOptions.IgnoreCase);
                bigPnr_txt = regArea.Match(html).Groups[1].ToString().Replace(EnvironmentC.Strings.Get(2330), EnvironmentC.Strings.Get(168));
            }
            catch { }
            return bigPnr_txt;

        }
    }
}
