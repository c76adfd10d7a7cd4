/*
 * Static helpers for a B2B ticketing client. They read the client version from local data. They
 * turn one or more record locators into RT display commands and turn pricing requests into PAT or
 * PAT:A*CH commands, sending each through ECMInterface.EcmInstance.RunCommand. They map
 * order-state codes to Chinese labels, build the carrier and ticketing-mode combo lists, and
 * choose an ICarrier implementation by carrier code. They also convert a small record locator to a
 * big one through an HTTP service signed with a GB2312 MD5. The command runners share state: each
 * one assigns a new Cmd list to a command item held on InfoCache.Cache and then runs that item, so
 * any later call replaces the list the item carries.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data;
using GARVENEX.CarrierClass;
using GARVENEX.CarrierClass.Carrier;
using GARVENEX.CommonObject;
using GARVENEX.CommonObject.Attribute;
using DalbeRix;
using GARVENEX.GARVENEXManager;
using Carrier.Base;
using System.Xml;
using System.Net;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Text;
using GARVENEX.AirLineB2B.OP;

namespace GARVENEX.AirLineB2B.OP
{
    /// <summary>
    /// Holds no fields; every method is static, and the only state it touches lives on
    /// InfoCache.Cache, AppSetting and SystemSettings.
    /// </summary>
    public class GarvenexOP
    {
        #region 获取数据
        /// <summary>
        /// 获取版本信息
        /// </summary>
        /// <returns></returns>
        internal static ClientVersion getVersion()
        {
            // The description is fixed; only the update time and version number come from the
            // local store.
            ClientVersion version = new ClientVersion();
            // Only the first table of the returned set is read.
            DataSet versionData = LocalSystem.getVersionData();
            version.Description = "B2B出票";
            if (versionData.Tables[0].Rows.Count > 0)
            {
                // When several rows exist, only the first one supplies UpdateTime and Version,
                // each turned into a string.
                version.UpdateTime = versionData.Tables[0].Rows[0]["UpdateTime"].ToString();
                version.Version = versionData.Tables[0].Rows[0]["Version"].ToString();
            }
            else
            {
                // With an empty table the caller still gets an object, with an empty update time
                // and the version text "Unknow".
                version.UpdateTime = "";
                version.Version = "Unknow";
            }
            return version;
        }
        #endregion

        #region 获取pnr
        /// <summary>
        /// 解析Pnr
        /// </summary>
        /// <param name="inputStr"></param>
        /// <returns></returns>
        internal static bool isRight(string inputStr)
        {
            // One six-character record locator, or several separated by commas.
            Regex regex = new Regex(@"^\s*[A-Z0-9]{6}\s*(,\s*[A-Z0-9]{6}\s*)*$", RegexOptions.IgnoreCase);
            // For example, "ab12cd, EF34GH" matches because case is ignored and spaces around
            // commas are allowed, "AB12C" fails, and an empty string fails because at least one
            // six-character code is required.
            return regex.IsMatch(inputStr);
        }

        internal static void GetPNRInfo(string pnr)
        {
            // A comma selects the multi-locator path; the input is not upper-cased here, so
            // lowercase text passes through as typed.
            if (pnr.Contains(","))
            {
                string pnrs = string.Empty;
                // Trace: "AB12CD, EF34GH" splits into "AB12CD" and " EF34GH", builds
                // ",RTAB12CD,RTEF34GH", and after the Substring becomes "RTAB12CD,RTEF34GH". A
                // trailing comma leaves an empty piece, which becomes a bare "RT".
                string[] p = pnr.Split(',');
                foreach (string str in p)
                {
                    // Each record locator becomes its own RT command; the Substring(1) that
                    // follows drops only the leading comma.
                    pnrs += ",RT" + str.Trim();
                }
                pnrs = pnrs.Substring(1);
                // The commands are joined with commas only so that RunRtPnr can split them again
                // and send them one at a time.
                RunRtPnr(pnrs);
            }
            else
            {
                // A single code is trimmed and prefixed, so " ab12cd" becomes "RTab12cd".
                RunRtPnr("RT" + pnr.Trim());
            }
        }

        internal static void RunRtPnr(string pnrCmd)
        {
            // The else branch does what one pass of the loop does, because splitting a comma-free
            // string yields just that string.
            if (pnrCmd.Contains(","))
            {
                // The pieces are not trimmed here, so any spacing left in the joined string
                // reaches the command unchanged.
                string[] p = pnrCmd.Split(',');
                foreach (string rt in p)
                {
                    List<string> test = new List<string>();
                    test.Add(rt);
                    // Every pass assigns a fresh one-element list, so after the loop the shared
                    // item holds only the last command.
                    InfoCache.Cache.rtPNR4B2BCommandItem.Cmd = test;
                    // Commands run in input order, each with AutoCmdEnum.PNRRTPN and the flag
                    // true; the method returns nothing, so results come back only through whatever
                    // RunCommand does.
                    ECMInterface.EcmInstance.RunCommand((RunCommandItem)InfoCache.Cache.rtPNR4B2BCommandItem, AutoCmdEnum.PNRRTPN, true);
                }
            }
            else
            {
                List<string> test = new List<string>();
                test.Add(pnrCmd);
                InfoCache.Cache.rtPNR4B2BCommandItem.Cmd = test;
                ECMInterface.EcmInstance.RunCommand((RunCommandItem)InfoCache.Cache.rtPNR4B2BCommandItem, AutoCmdEnum.PNRRTPN, true);


            }
        }
        #endregion

        #region 获取PNR4Platform
        /// <summary>
        /// Builds RT commands exactly as GetPNRInfo does, but sends them through the rtPNR4Platform
        /// command item.
        /// </summary>
        internal static void GetPNRInfo4Platform(string pnr)
        {
            if (pnr.Contains(","))
            {
                string pnrs = string.Empty;
                string[] p = pnr.Split(',');
                foreach (string str in p)
                {
                    pnrs += ",RT" + str.Trim();
                }
                pnrs = pnrs.Substring(1);
                // The joined "RT…,RT…" string is split again by RunRtPnr4Platform.
                RunRtPnr4Platform(pnrs);
            }
            else
            {
                RunRtPnr4Platform("RT" + pnr.Trim());
            }
        }
        #endregion

        #region 获取PNR4PlatformPay
        /// <summary>
        /// Has no comma handling of its own. "AB12CD,EF34GH" becomes the single string
        /// "RTAB12CD,EF34GH", which RunRtPnr4PlatformPay then splits into "RTAB12CD" and "EF34GH".
        /// </summary>
        internal static void GetPNRInfo4PlatformPay(string pnr)
        {
                // Only the start and end of the whole string are trimmed before the prefix is
                // added.
                RunRtPnr4PlatformPay("RT" + pnr.Trim());
        }
        #endregion

        #region 获取价格4Platform
        /// <summary>
        /// Thin wrapper; the command text is fixed and takes no locator, so it prices whatever the
        /// session's current record is.
        /// </summary>
        internal static void GetPATInfo4Platform()
        {
                RunPATPnr4Platform();
        }

        /// <summary>
        /// Sends the adult fare query on the PatPNR4Platform item.
        /// </summary>
        internal static void RunPATPnr4Platform()
        {
            // Replaces the item's command list with the single adult query, which discards any
            // child query left there by RunCHDPATPnr4Platform.
            InfoCache.Cache.PatPNR4Platform.Cmd = new List<string> { "PAT" };
            // Uses the overload without an AutoCmdEnum value, unlike the RT runners.
            ECMInterface.EcmInstance.RunCommand(InfoCache.Cache.PatPNR4Platform, true);
        }
        #endregion

        #region 获取价格4PlatformPay
        /// <summary>
        /// Same as GetPATInfo4Platform but bound to the PlatformPay command item.
        /// </summary>
        internal static void GetPATInfo4PlatformPay()
        {
                RunPATPnr4PlatformPay();
        }

        /// <summary>
        /// Sends the adult fare query on the PatPNR4PlatformPay item.
        /// </summary>
        internal static void RunPATPnr4PlatformPay()
        {
            // Overwrites the Pay item's list, so adult and child queries on this item replace each
            // other.
            InfoCache.Cache.PatPNR4PlatformPay.Cmd = new List<string> { "PAT" };
            ECMInterface.EcmInstance.RunCommand(InfoCache.Cache.PatPNR4PlatformPay, true);
        }
        #endregion
        #region 获取儿童价格4Platform
        /// <summary>
        /// Child-fare counterpart of GetPATInfo4Platform.
        /// </summary>
        internal static void GetCHDPATInfo4Platform()
        {
            RunCHDPATPnr4Platform();
        }

        /// <summary>
        /// Sends the child fare query on PatPNR4Platform, the same item the adult query uses.
        /// </summary>
        internal static void RunCHDPATPnr4Platform()
        {
            // Shares PatPNR4Platform with the adult query, so the last call before a run decides
            // which query the item carries.
            InfoCache.Cache.PatPNR4Platform.Cmd = new List<string> { "PAT:A*CH" };
            ECMInterface.EcmInstance.RunCommand(InfoCache.Cache.PatPNR4Platform, true);
        }
        #endregion

        #region 获取儿童价格4PlatformPay
        /// <summary>
        /// Child-fare counterpart of GetPATInfo4PlatformPay.
        /// </summary>
        internal static void GetCHDPATInfo4PlatformPay()
        {
            RunCHDPATPnr4PlatformPay();
        }

        /// <summary>
        /// Sends the child fare query on PatPNR4PlatformPay, the same item the adult Pay query
        /// uses.
        /// </summary>
        internal static void RunCHDPATPnr4PlatformPay()
        {
            // Shares PatPNR4PlatformPay with the adult Pay query in the same way.
            InfoCache.Cache.PatPNR4PlatformPay.Cmd = new List<string> { "PAT:A*CH" };
            ECMInterface.EcmInstance.RunCommand(InfoCache.Cache.PatPNR4PlatformPay, true);
        }
        #endregion

        /// <summary>
        /// Same split-and-run loop as RunRtPnr, but aimed at rtPNR4Platform and called without a
        /// cast.
        /// </summary>
        internal static void RunRtPnr4Platform(string pnrCmd)
        {
            if (pnrCmd.Contains(","))
            {
                string[] p = pnrCmd.Split(',');
                foreach (string rt in p)
                {
                    List<string> test = new List<string>();
                    test.Add(rt);
                    InfoCache.Cache.rtPNR4Platform.Cmd = test;
                    // One RunCommand call per piece, in input order; after the loop the item's Cmd
                    // holds the last piece.
                    ECMInterface.EcmInstance.RunCommand(InfoCache.Cache.rtPNR4Platform, AutoCmdEnum.PNRRTPN, true);
                }
            }
            else
            {
                List<string> test = new List<string>();
                test.Add(pnrCmd);
                InfoCache.Cache.rtPNR4Platform.Cmd = test;
                ECMInterface.EcmInstance.RunCommand(InfoCache.Cache.rtPNR4Platform, AutoCmdEnum.PNRRTPN, true);


            }
        }

        /// <summary>
        /// Same loop again for rtPNR4PlatformPay; a piece without the RT prefix, as in the
        /// GetPNRInfo4PlatformPay trace, is sent exactly as it stands.
        /// </summary>
        internal static void RunRtPnr4PlatformPay(string pnrCmd)
        {
            if (pnrCmd.Contains(","))
            {
                string[] p = pnrCmd.Split(',');
                foreach (string rt in p)
                {
                    List<string> test = new List<string>();
                    test.Add(rt);
                    InfoCache.Cache.rtPNR4PlatformPay.Cmd = test;
                    // Each piece is sent as it is, with no trimming.
                    ECMInterface.EcmInstance.RunCommand(InfoCache.Cache.rtPNR4PlatformPay, AutoCmdEnum.PNRRTPN, true);
                }
            }
            else
            {
                List<string> test = new List<string>();
                test.Add(pnrCmd);
                InfoCache.Cache.rtPNR4PlatformPay.Cmd = test;
                ECMInterface.EcmInstance.RunCommand(InfoCache.Cache.rtPNR4PlatformPay, AutoCmdEnum.PNRRTPN, true);


            }
        }
        #region 黑屏解析pnr
        /// <summary>
        /// Passes the typed text on as a raw command: no RT prefix, no trimming and no splitting.
        /// The empty-string concatenation turns a null input into "".
        /// </summary>
        internal static void GetPNRInfo4Black(string pnr)
        {
            RunRtPnr4Black("" + pnr);
        }
        internal static void RunRtPnr4Black(string pnrCmd)
        {
            // Even a comma-separated input stays one command here, because runBlackCmd receives
            // the text as a single list entry.
            InfoCache.Cache.runBlackCmd.Cmd = new List<string>() { pnrCmd };
            ECMInterface.EcmInstance.RunCommand(InfoCache.Cache.runBlackCmd, AutoCmdEnum.PNRRTPN, true);
        }
        #endregion

        #region  通用方法
        /// <summary>
        /// 获取订单状态中文
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        internal static string GetOrderStateName(string state)
        {
            // The local order store keeps the state names the 新订单 buttons switch on.
            if (state == "OutTicketSucceed")
            {
                // Each of these four names maps to a fixed label; the comparison is exact, so a
                // different case falls through to the raw value.
                return "成功出票";
            }
            else if (state == "Cancelled")
            {
                return "已取消";
            }
            else if (state == "OutTicketNow")
            {
                return "出票中";
            }
            else if (state == "PendingPayment")
            {
                return "待支付";
            }
            else if (state == "0" || state == "5" || state == "6" || state == "14")
            {
                // 全部订单 keeps the state codes that its state list (FrmlocalOrder.InitStatutes) names.
                return state == "0" ? "新订单" : state == "5" ? "出票中" : state == "6" ? "出票完成" : "买家取消";
            }
            else
            {
                // The nested conditional above yields 买家取消 only for "14", since the outer test
                // admits just four codes; any other state comes back unchanged. For example,
                // "PendingPayment" gives 待支付, "6" gives 出票完成 and "9" stays "9".
                return state;
            }
        }

        /// <summary>
        /// 对外部门
        /// </summary>
        /// <returns></returns>
        public static List<ComboxItem> InitCarrierData()
        {
            // The entries are returned in the order added, which is the order a bound combo box
            // lists them.
            List<ComboxItem> items = new List<ComboxItem>();
            ComboxItem item1 = new ComboxItem();
            item1.comboxText = "";
            item1.comboxVlaue = "http://beta.example/";
            items.Add(item1);
            ComboxItem item2 = new ComboxItem();
            item2.comboxText = "南航BSP";
            // "CZ" and "ZP" (the next entry) are sent to the same handler class by getICarrier.
            item2.comboxVlaue = "CZ";
            items.Add(item2);
            ComboxItem item3 = new ComboxItem();
            item3.comboxText = "南航2code";
            item3.comboxVlaue = "ZP";
            items.Add(item3);
            ComboxItem item4 = new ComboxItem();
            item4.comboxText = "深圳航空";
            // getICarrier gives "ZH" and "WHP" the same handler class.
            item4.comboxVlaue = "ZH";
            items.Add(item4);
            ComboxItem item5 = new ComboxItem();
            item5.comboxText = "西航";
            item5.comboxVlaue = "MF";
            items.Add(item5);
            ComboxItem item6 = new ComboxItem();
            item6.comboxText = "祥鹏航空";
            item6.comboxVlaue = "8L";
            items.Add(item6);
            ComboxItem item7 = new ComboxItem();
            item7.comboxText = "海航";
            item7.comboxVlaue = "HU";
            items.Add(item7);
            ComboxItem item8 = new ComboxItem();
            item8.comboxText = "昆航";
            item8.comboxVlaue = "KY";
            items.Add(item8);
            ComboxItem item9 = new ComboxItem();
            item9.comboxText = "川航";
            item9.comboxVlaue = "3U";
            items.Add(item9);
            ComboxItem item10 = new ComboxItem();
            item10.comboxText = "国航";
            item10.comboxVlaue = "CA";
            items.Add(item10);
            ComboxItem item11 = new ComboxItem();
            item11.comboxText = "华夏航空";
            item11.comboxVlaue = "G5";
            items.Add(item11);
            ComboxItem item12 = new ComboxItem();
            item12.comboxText = "金鹏航空";
            item12.comboxVlaue = "PN";
            items.Add(item12);
            ComboxItem item13 = new ComboxItem();
            item13.comboxText = "东航";
            item13.comboxVlaue = "MU";
            items.Add(item13);
            ComboxItem item14 = new ComboxItem();
            item14.comboxText = "浙江长龙航空";
            item14.comboxVlaue = "Y8";
            items.Add(item14);
            ComboxItem item15 = new ComboxItem();
            item15.comboxText = "大连航空";
            item15.comboxVlaue = "RN";
            items.Add(item15);
            ComboxItem item16 = new ComboxItem();
            item16.comboxText = "北部湾航空";
            item16.comboxVlaue = "GX";
            items.Add(item16);
            ComboxItem item17 = new ComboxItem();
            item17.comboxText = "福州航空";
            item17.comboxVlaue = "FU";
            items.Add(item17);
            ComboxItem item18 = new ComboxItem();
            item18.comboxText = "鲲鹏航空";
            item18.comboxVlaue = "KG";
            items.Add(item18);
            ComboxItem item19 = new ComboxItem();
            item19.comboxText = "江西航空";
            item19.comboxVlaue = "GJ";
            items.Add(item19);
            ComboxItem item20 = new ComboxItem();
            item20.comboxText = "成都航空";
            item20.comboxVlaue = "EU";
            items.Add(item20);
            ComboxItem item21 = new ComboxItem();
            item21.comboxText = "吉祥航空";
            item21.comboxVlaue = "HO";
            items.Add(item21);
            ComboxItem item22 = new ComboxItem();
            item22.comboxText = "重庆航空";
            item22.comboxVlaue = "OQ";
            items.Add(item22);
            ComboxItem item23 = new ComboxItem();
            item23.comboxText = "武汉航空";
            item23.comboxVlaue = "ZU";
            items.Add(item23);
            ComboxItem item24 = new ComboxItem();
            item24.comboxText = "山东航空";
            item24.comboxVlaue = "SC";
            items.Add(item24);
            ComboxItem item25 = new ComboxItem();
            item25.comboxText = "乌鲁木齐航空";
            item25.comboxVlaue = "UQ";
            items.Add(item25);
            ComboxItem item26 = new ComboxItem();
            item26.comboxText = "武汉航空HEP";
            // The only three-character value in the list; getICarrier routes it to the ZH handler
            // rather than to a class named after it.
            item26.comboxVlaue = "WHP";
            items.Add(item26);
            ComboxItem item27 = new ComboxItem();
            item27.comboxText = "多彩贵州航空";
            item27.comboxVlaue = "GY";
            items.Add(item27);
            ComboxItem item28 = new ComboxItem();
            item28.comboxText = "首都航空";
            item28.comboxVlaue = "JD";
            items.Add(item28);
            ComboxItem item29 = new ComboxItem();
            item29.comboxText = "桂林航空";
            item29.comboxVlaue = "GT";
            items.Add(item29);
            // The list has 29 entries and is rebuilt on every call.
            return items;
        }

        /// <summary>
        /// 获取类实例
        /// </summary>
        /// <param name="carrierInfo"></param>
        /// <returns></returns>
        public static ICarrier getICarrier(CarrierInfo carrierInfo)
        {
            // Stays null only if the chosen type cannot be created; Assembly.CreateInstance
            // returns null when no type of that name exists in the assembly.
            ICarrier i = null;
            // Branch order matters. A code in yeePaySupportCarrier gets CarrierYeePay even if it
            // is CA or MU, and chinaPNRSupportCarrier is tested before 3U, RN and HO, so listing
            // one of those there would send it to DefaultCarrier.
            if (Carrier.Base.SystemSettings.yeePaySupportCarrier.Contains(carrierInfo.carrierCode.ToUpper()))
            {
                // Looks the type up by full name in the assembly that holds GarvenexOP, ignoring
                // case, and passes carrierInfo as the one constructor argument.
                i = (ICarrier)typeof(GarvenexOP).Assembly.CreateInstance("GARVENEX.CarrierClass.Carrier.CarrierYeePay", true, BindingFlags.Default | BindingFlags.CreateInstance, null, new object[] { carrierInfo }, null, null);
            }
            else if (Carrier.Base.SystemSettings.easyPaySupportCarrier.Contains(carrierInfo.carrierCode.ToUpper()))
            {
                i = (ICarrier)typeof(GarvenexOP).Assembly.CreateInstance("GARVENEX.CarrierClass.Carrier.CarrierYeePay2", true, BindingFlags.Default | BindingFlags.CreateInstance, null, new object[] { carrierInfo }, null, null);
            }
            else if (carrierInfo.carrierCode == "CA")
            {
                i = (ICarrier)typeof(GarvenexOP).Assembly.CreateInstance("GARVENEX.CarrierClass.Carrier.CarrierCACrs", true, BindingFlags.Default | BindingFlags.CreateInstance, null, new object[] { carrierInfo }, null, null);
            }
            else if (carrierInfo.carrierCode == "ZH" || carrierInfo.carrierCode == "WHP")
            {
                i = (ICarrier)typeof(GarvenexOP).Assembly.CreateInstance("GARVENEX.CarrierClass.Carrier.CarrierZHCrs", true, BindingFlags.Default | BindingFlags.CreateInstance, null, new object[] { carrierInfo }, null, null);
            }
            else if (carrierInfo.carrierCode == "CZ")
            {
                i = (ICarrier)typeof(GarvenexOP).Assembly.CreateInstance("GARVENEX.CarrierClass.Carrier.CarrierCZCrs", true, BindingFlags.Default | BindingFlags.CreateInstance, null, new object[] { carrierInfo }, null, null);
            }
            else if (carrierInfo.carrierCode == "ZP")
            {
                // ZP reuses the CZ handler class; any difference between the two codes must come
                // from carrierInfo.
                i = (ICarrier)typeof(GarvenexOP).Assembly.CreateInstance("GARVENEX.CarrierClass.Carrier.CarrierCZCrs", true, BindingFlags.Default | BindingFlags.CreateInstance, null, new object[] { carrierInfo }, null, null);
            }
            else if (carrierInfo.carrierCode == "MU")
            {
                // The only handler built directly rather than loaded by name from this program.
                i = new CarrierMUG(carrierInfo);
            }
            else if (carrierInfo.carrierCode == "HU")
            {
                i = (ICarrier)typeof(GarvenexOP).Assembly.CreateInstance("GARVENEX.CarrierClass.Carrier.CarrierHU", true, BindingFlags.Default | BindingFlags.CreateInstance, null, new object[] { carrierInfo }, null, null);

            }
            else if (carrierInfo.carrierCode == "ZU")
            {
                i = (ICarrier)typeof(GarvenexOP).Assembly.CreateInstance("GARVENEX.CarrierClass.Carrier.CarrierZU", true, BindingFlags.Default | BindingFlags.CreateInstance, null, new object[] { carrierInfo }, null, null);
            }
            else if (Carrier.Base.SystemSettings.chinaPNRSupportCarrier.Contains(carrierInfo.carrierCode.ToUpper()))
            {
                i = (ICarrier)typeof(GarvenexOP).Assembly.CreateInstance("GARVENEX.CarrierClass.Carrier.DefaultCarrier", true, BindingFlags.Default | BindingFlags.CreateInstance, null, new object[] { carrierInfo }, null, null);
            }
            else if (carrierInfo.carrierCode == "3U")
            {
                i = (ICarrier)typeof(GarvenexOP).Assembly.CreateInstance("GARVENEX.CarrierClass.Carrier.CarrierSichuan", true, BindingFlags.Default | BindingFlags.CreateInstance, null, new object[] { carrierInfo }, null, null);
            }
            else if (carrierInfo.carrierCode == "RN")
            {
                i = (ICarrier)typeof(GarvenexOP).Assembly.CreateInstance("GARVENEX.CarrierClass.Carrier.CarrierRN", true, BindingFlags.Default | BindingFlags.CreateInstance, null, new object[] { carrierInfo }, null, null);
            }
            else if (carrierInfo.carrierCode == "HO")
            {
                i = (ICarrier)typeof(GarvenexOP).Assembly.CreateInstance("GARVENEX.CarrierClass.Carrier.CarrierHO", true, BindingFlags.Default | BindingFlags.CreateInstance, null, new object[] { carrierInfo }, null, null);
            }
            else
            {
                // The fallback builds the class name from the code, so "GX" looks for CarrierGX; a
                // code with no matching class returns null.
                i = (ICarrier)typeof(GarvenexOP).Assembly.CreateInstance("GARVENEX.CarrierClass.Carrier.Carrier" + carrierInfo.carrierCode, true, BindingFlags.Default | BindingFlags.CreateInstance, null, new object[] { carrierInfo }, null, null);
            }
            return i;

        }
        #endregion


        /// <summary>
        /// The normal mode carries an empty value; the other modes carry the codes "3", "5" and "6"
        /// as strings.
        /// </summary>
        public static List<ComboxItem> InitTktType1()
        {
            List<ComboxItem> itmes = new List<ComboxItem>();
            ComboxItem item = new ComboxItem();
            item.comboxText = "正常出票";
            item.comboxVlaue = "";
            itmes.Add(item);
            ComboxItem item1 = new ComboxItem();
            item1.comboxText = "直接PAT";
            item1.comboxVlaue = "3";
            itmes.Add(item1);
            ComboxItem item2 = new ComboxItem();
            item2.comboxText = "默认PAT";
            item2.comboxVlaue = "5";
            itmes.Add(item2);
            ComboxItem item3 = new ComboxItem();
            item3.comboxText = "HC预定";
            item3.comboxVlaue = "6";
            itmes.Add(item3);
            return itmes;
        }
        /// <summary>
        /// 对字符串进行MD5加密(GB2312编码)，返回32位小写十六进制字符串
        /// </summary>
        /// <param name="s">待加的字符串</param>
        /// <param name="i">结果缓冲区的初始容量</param>
        /// <returns>加密后的字符串</returns>
        public static string GetMD5bygb2312(string s, int i)
        {
            // A new MD5 provider is created on every call.
            MD5 m_md5 = new MD5CryptoServiceProvider();
            // The text is encoded as GB2312 before hashing, so the same characters hashed under
            // UTF-8 would give a different digest.
            byte[] bs = m_md5.ComputeHash(Encoding.GetEncoding("GB2312").GetBytes(s));
            // i only sets the builder's starting capacity; the result is always 32 characters,
            // because MD5 yields 16 bytes at two hex digits each.
            StringBuilder sb = new StringBuilder(i);
            for (int j = 0; j < bs.Length; j++)
            {
                // ToString("x") gives one or two lowercase digits, and PadLeft adds the missing
                // zero: byte 10 gives "a", which becomes "0a".
                sb.Append(bs[j].ToString("x").PadLeft(2, '0'));
            }
            return sb.ToString();
        }
        //转大编码
        private static string ConvertSmallToBigPNR_Ali(string smallpnr, out string aircode)
        {
            // Returns "" and sets aircode to "" whenever the setting is empty, the response is
            // empty, or any step throws; the catch swallows every exception.
            string pnr = "";
            aircode = "";
            try
            {
                // The converter's address comes from the setting PnrConvertUrl; without it there
                // is no conversion.
                string rst = AppSetting.Get("PnrConvertUrl");
                if (string.IsNullOrEmpty(rst))
                {
                    return pnr;
                }
                // For example, " ab12cd " becomes "<params><code>AB12CD</code></params>".
                string params1 = "<params>" + "<code>" + smallpnr.Trim().ToUpper() + "</code>" + "</params>";
                string key = "YOUR_SIGN_KEY";
                // The signature is the lowercase MD5 of the params text immediately followed by
                // the key.
                string sig = GetMD5bygb2312(params1 + key, 32);
                rst = rst + "?params=" + params1 + "&signature=" + sig;
                // A GET with no body and a fresh cookie container; the response is decoded as
                // GB2312.
                string PNRHTML = HttpUtils.PostAndGetHTML(rst, "", new CookieContainer(), "", "GET", System.Text.Encoding.GetEncoding("GB2312"), 25);
                if (PNRHTML == null || PNRHTML == "")
                {
                    return pnr;
                }
                XmlDocument doc = new XmlDocument();
                // The response must be XML whose root element carries nPnrCode and sCarrierName
                // attributes.
                doc.LoadXml(PNRHTML);
                XmlNode xn = doc.DocumentElement;
                // If nPnrCode is present but the carrier attribute is missing or shorter than two
                // characters, the next line throws after pnr is set, so the big code is returned
                // with an empty aircode.
                pnr = xn.Attributes.GetNamedItem("nPnrCode").Value;
                // The carrier code is the first two characters of sCarrierName.
                aircode = xn.Attributes.GetNamedItem("sCarrierName").Value.Substring(0, 2);
            }
            catch
            { }
            return pnr;
        }

        //转大编码
        private static string ConvertSmallToBigPNR_Cpnr(string smallpnr, out string aircode)
        {
            // Same contract as the Ali converter: an empty result and empty aircode on any
            // failure, with every exception swallowed. The address here is fixed in code rather
            // than read from settings.
            string pnr = "";
            aircode = "";
            string rst = "http://pnr-convert.example/api/convert";
            string params1 = "pnr=" + smallpnr.Trim().ToUpper();
            string key = "YOUR_SIGN_KEY";
            // The sign is the upper-cased MD5 of the same constant text placed before and after
            // the upper-cased code.
            string sig = GetMD5bygb2312("YOUR_SIGN_KEY" + smallpnr.Trim().ToUpper() + key, 32).ToUpper();
            // The form body is "pnr=CODE&sign=HEX".
            params1 = params1 + "&sign=" + sig;
            try
            {
                // A POST of that form body, with the response decoded as GB2312.
                string PNRHTML = HttpUtils.PostAndGetHTML(rst, "", new CookieContainer(), params1, "POST", System.Text.Encoding.GetEncoding("GB2312"), 25);
                if (PNRHTML == null || PNRHTML == "")
                {
                    return pnr;
                }
                try
                {
                    // The reply is parsed as loose text, not XML: the code is whatever lies
                    // between "code:" and the next comma. With no match, Groups[1] is empty, so
                    // pnr stays "" without an exception.
                    Regex reg = new Regex(@"code:(.*?),", RegexOptions.IgnoreCase);
                    pnr = reg.Match(PNRHTML).Groups[1].ToString();
                    Regex reg1 = new Regex(@"airway:(.*?),", RegexOptions.IgnoreCase);
                    // The carrier code is taken the same way from "airway:" up to the next comma,
                    // with no length check.
                    aircode = reg1.Match(PNRHTML).Groups[1].ToString();
                }
                catch
                {
                }
            }
            catch
            {
            }
            return pnr;
        }
        /// <summary>
        /// 转大编码
        /// </summary>
        /// <param name="smallpnr"></param>
        /// <param name="aircode"></param>
        /// <returns></returns>
        public static string ConvertSmallToBigPNR(string smallpnr, out string aircode)
        {
            // Public entry for conversion; the result and aircode come straight from the converter
            // it calls.
            string pnr = "";
            aircode = "";
            // pnr was set to "" on the line before, so this test always passes and the Ali
            // converter always runs.
            if (pnr == "")
            {
                pnr = ConvertSmallToBigPNR_Ali(smallpnr, out aircode);
            }
            // An empty return means no conversion, and aircode is then whatever the converter
            // left, normally "".
            return pnr;
        }

    }
}
