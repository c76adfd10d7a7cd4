/*
 * Holds process-wide terminal settings and helpers: fixed control characters, regex patterns,
 * response markers and user messages, plus a few routines that work out local and public IP
 * addresses, test command replies for errors and count feature use. The static constructor runs
 * once on first access. It reads the login IP override from AppConfig\AppConfig.config, parses the
 * NeedTipIp setting, builds LocalIps, then starts a separate thread that fills ClientNetIp and
 * ClientAddress without waiting for it. LocalIps depends on outMachineIp, so the override must
 * load first. ResetTryPidItem rebuilds LocalIps later. The usage counters are shared mutable
 * dictionaries that live for the whole process.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using GARVENEX.CommonObject.Enums;
using GARVENEX.CommonFunction;

namespace GARVENEX.CommonObject
{
    /// <summary>
    /// 功能简述：win程序配置信息相关
    /// </summary>
    public static class Config
    {
        #region 基础信息

        #region 静态属性

        /// <summary>
        /// 获取终端操作返回结果使用的编码
        /// </summary>
        public static Encoding telsanoEncoding = Encoding.GetEncoding("GB2312");

        /// <summary>
        /// 终端红色显示开始字符，字符ascci码28
        /// </summary>
        public static string etermRedStart = Encoding.Default.GetString(new byte[] { 28 });

        /// <summary>
        /// 终端红色显示开始字符，字符ascci码29
        /// </summary>
        public static string etermRedEnd = Encoding.Default.GetString(new byte[] { 29 });

        /// <summary>
        /// 终端换行符
        /// </summary>
        public static char[] etermLineEnd = Encoding.Default.GetChars(new byte[] { 27, 98 });

        /// <summary>
        /// 终端换行符
        /// </summary>
        public static string etermLineEndStr = Encoding.Default.GetString(new byte[] { 27, 98 });

        /// <summary>
        /// RT:航班信息的正则匹配字符串
        /// 比如：*1U8887Y 14MAY 1 URC HK5 0605 1000  E0:752  3U8887Y 14MAY 1 URC HK5 0605 1000  E0:752 E
        /// </summary>
        public static string flightInfoRegStr = @"\s[\s\*][A-Z0-9]{2}\d{3,4}[A-Z]?\s+[A-Z]\d?\s+([A-Z]{2})?\d{2}[A-Z]{3}(\d{2})?\s+[A-Z]{6}\s.*";

        /// <summary>
        /// 终端指令编码的代码页（GB2312）
        /// </summary>
        public const int CodePage = 936;

        /// <summary>
        /// 电子钱包指令
        /// </summary>
        public static string CYWalletCmd = "BSSFC";

        /// <summary>
        /// 电子钱包返回中需要去掉的FSI前缀
        /// </summary>
        public static string BSSFSIPrefix = "FSI:";

        /// <summary>
        /// 取当前PNR政策的指令（不发往终端）
        /// </summary>
        public static string PNRCat = "PAT";

        /// <summary>
        /// 封口指令中不允许的内容（@开头）
        /// </summary>
        public static string configPNRVal = @"^@";

        /// <summary>
        /// 执行结果分发：与免费PID指令处理相同
        /// </summary>
        public static string XEPnrCmdVal = "^PAT:A$";
        /// <summary>
        /// Anchored at both ends, so only the exact command text matches; a longer command
        /// containing it does not.
        /// </summary>
        public static string SealCmdVal = "^SEAT$";
        public static string ETDZCmdVal = "^RES$";

        /// <summary>
        /// 没有PNR的返回
        /// </summary>
        public static string noPNRFlag = "NO PNR";

        /// <summary>
        /// PNR已被分离的标记
        /// </summary>
        public static string pnrSeperatedFlag = "SPLIT";

        /// <summary>
        /// 上一PNR需要IG后重新提取的标记
        /// </summary>
        public static string PNRInvalidationFlag = "NEED IG";

        /// <summary>
        /// 重定向返回中的服务器地址
        /// </summary>
        public static string RedirectServerIp = @"\d{1,3}(\.\d{1,3}){3}";

        /// <summary>
        /// Single-character helper strings used wherever an asterisk or a space is needed.
        /// </summary>
        public static string asteriskStr = "*";
        public static string spaceStr = " ";

        /// <summary>
        /// User-facing Chinese messages: mailbox busy, finish current work first; command contains
        /// Chinese that cannot be sent; no current PNR, retrieve one with RT first; command
        /// running, please wait; connection info missing, set server address and port; connection
        /// error.
        /// </summary>
        public static string NoticeEtermOwnerWorkFirst = "正在占用PNR信箱，请先完成工作";
        public static string SrtNoAllow = "指令中含有不能发送的中文：";
        public static string NoCurrentPNR = "当前没有PNR，请先RT提取PNR";
        public static string CmdRunning = "指令正在执行，请稍候";
        public static string LackConnetInfo = "缺少连接信息，请设置服务器地址和端口";
        public static string CmdErrorText = "连接错误";

        /// <summary>
        /// 汇款截单符号
        /// </summary>
        public static string pnrRemitFlag = "RMK";

        /// <summary>
        /// 拆分旅程
        /// </summary>
        public static string pnrCancelFlag = @"CANCELLED";

        /// <summary>
        /// rt工作单拆分后的 已拆分的标记
        /// </summary>
        public static string pnrCanceledFlag = @"CANCELED FOR SPEC IT";

        /// <summary>
        /// 匹配av:1指令返回结果的正则
        /// </summary>
        public static string avResultHeadRegStr = @"^(?<No>\d+)\s(?<Airline>\w{2})(?<FlightNum>\d+)(?<Stop>[^A-Za-z]+|O|W|I|1)(?<Cabin>[A-Za-z])\s(?<Seat>A|a|\s{5})\s(?<CabinType>[A-Z]|\s)\s(?<Source>S|\s{2})(?<Day>\d{2})(?<Month>[A-Z]{3})\s(?<DepartCity>[A-Z]{3})(?<DestinationCity>[A-Z]{3})\s(?<AirCompany>[A-Z]{2})\s(?<DepartTime>\d{4})(?:F/|)(?<ArrivalTime>\d{4})";

        /// <summary>
        /// 匹配av:1指令返回结果的正则
        /// </summary>
        public static string avResultDateRegStr = @"(?:MAY|JAN|FEB|MAR|APR|JUN|JUL|AUG|SEP|OCT|NOV|DEC)";

        /// <summary>
        /// ET:格式重组的结束标记，QW、QN等回答指令后
        /// </summary>
        public static char[] formatEnd = new char[] { '\r', ' ', (char)27, (char)11, 'b' };

        /// <summary>
        /// 配置文件中的空闲pid名称，程序会启动多搜机器去轮询获取一批空闲pid使用，为了避免自动获取的pid无法使用情况
        /// 需要配置一个可用pid
        /// </summary>
        public static string freePidName = "freePid19";

        /// <summary>
        /// 连接服务器发生错误
        /// </summary>
        public static string fhMsgFatal = "连接服务器发生错误";

        /// <summary>
        /// 外网服务器IP
        /// </summary>
        public static string outMachineIp = "203.0.113.10";

        /// <summary>
        /// 本地局域网IP,登录sita时的外网IP
        /// </summary>
        public static List<string> LocalIps;

        /// <summary>
        /// 本地外网IP
        /// </summary>
        public static string ClientNetIp;

        /// <summary>
        /// 本地外网所属地区
        /// </summary>
        public static string ClientAddress;

        /// <summary>
        /// 本机唯一标识，方法GetMachineID用
        /// </summary>
        public static string clientMachineID;

        /// <summary>
        /// Filled once by InitNeedTipIps in the static constructor and never null after that,
        /// because an empty setting yields an empty array. CheckIsEhtService reads it.
        /// </summary>
        private static string[] NeedCheckPidPermissionIPs;

        #endregion

        #region 字典等容器

        #region 订单、支付字典
        #region 订单状态

        #region 订单状态字典
        /// <summary>
        /// 订单状态字典
        /// </summary>
        public static Dictionary<int, string> dicOrderStatus;
        #endregion

        #endregion

        #region 支付状态

        /// <summary>
        /// 支付状态字典
        /// </summary>
        public static Dictionary<int, string> dicPayStatus;

        #endregion

        /// <summary>
        /// Keys are display labels that start with a sequence number, so they sort and show in menu
        /// order; each label maps to the login type it stands for.
        /// </summary>
        public static Dictionary<string, CadAccountTypeEnum> cadAccountTypelist = new Dictionary<string, CadAccountTypeEnum>()
                                                                                    {
                                                                                        {"1.口令登录", CadAccountTypeEnum.Password}
                                                                                        , {"2.证书登录B2B", CadAccountTypeEnum.TravelSkyB2b}
                                                                                        , {"3.证书登录", CadAccountTypeEnum.TravelSky}
                                                                                        , {"4.牵一直连", CadAccountTypeEnum.AddressDirect}
                                                                                        , {"5.牵一中转", CadAccountTypeEnum.AddressTransfer}
                                                                                        , {"6.KYClient", CadAccountTypeEnum.KyClient}
                                                                                    };
        #endregion

        #region 功能使用统计

        /// <summary>
        /// Chinese display names for each counted feature. GetFunUseRecord and ResetFunUseRecord
        /// only walk these keys, so a feature missing here is never reported or reset.
        /// </summary>
        private static Dictionary<FunctionModularEnum, string> FunctionName = new Dictionary<FunctionModularEnum, string> ()
                                                                                                              {
                                                                                                                  {FunctionModularEnum.FunWhite,"出护照票"},
                                                                                                                  {FunctionModularEnum.FunPrint,"出本票"},
                                                                                                                  {FunctionModularEnum.FunPrintA4,"出A4票"},
                                                                                                                  {FunctionModularEnum.FunSMS,"发送短信"},
                                                                                                                  {FunctionModularEnum.FunPlatPrice,"平台价"},
                                                                                                                  {FunctionModularEnum.FunFlightDelay,"航班延误"},
                                                                                                              };

        /// <summary>
        /// Counters start at zero. AddUseRecord only updates keys already present, so a new feature
        /// needs an entry both here and in FunctionName.
        /// </summary>
        private static Dictionary<FunctionModularEnum, int> FunctionUse = new Dictionary<FunctionModularEnum, int>()
                                                                                                              {
                                                                                                                  {FunctionModularEnum.FunWhite,0},
                                                                                                                  {FunctionModularEnum.FunPrint,0},
                                                                                                                  {FunctionModularEnum.FunPrintA4,0},
                                                                                                                  {FunctionModularEnum.FunSMS,0},
                                                                                                                  {FunctionModularEnum.FunPlatPrice,0},
                                                                                                                  {FunctionModularEnum.FunFlightDelay,0},

                                                                                                              };

        #endregion

        /// <summary>
        /// 国家二字码
        /// </summary>
        public static List<string> CountrySzm = new List<string>
        {
            "0M","1D","2E","3F","4G",
            "5H","6I","7J","8K","9L",
            "AA","BB","CC","DD","EE",
            "FF","GG","HH","II","JJ",
            "KK","LL","MM","NN","OO",
            "PP","QQ","RR","SS","TT",
            "UU","VV","WW","XX","YY",
            "ZZ","1M","2M","3M","4M",
            "5M","6M","7M","8M","9M",
            "1D","2D","3D","4D","5D",
            "6D","7D","8D","9D","1E",
            "2E","3E","4E","5E","6E",
            "7E","8E","9E","0F","1F",
            "2F","3F","4F","5F","6F",
            "7F","8F","9F","0G","1G",
            "2G","3G","4G","5G","6G",
            "7G","8G","9G","0H","1H",
            "2H","3H","4H","5H","6H",
            "7H","8H","9H","0I","1I",
            "2I","3I","4I","5I","6I",
            "7I","8I","9I","0J","1J",
            "2J","3J","4J","5J","6J",
            "7J","8J","9J","0K","1K",
            "2K","3K","4K","5K","6K",
            "7K","8K","9K","0L","1L",
            "2L","3L","4L","5L","6L",
            "7L","8L","9L"
        };

        #region EDIT指令运行的返回结果

        /// <summary>
        /// Edit指令运行时返回的错误代码 编辑指令提示不符合格式
        /// </summary>
        private static List<string> CmdErrorCode = new List<string>
                                                       {
                                                           "EI:EDIT1001 - INCORRECT INFORMATION.",
                                                           "EI:EDIT1002 - INPUT ERROR.",
                                                           "EI:EDIT1004 - RE-ENTER INFORMATION.PLEASE RE-ENTER INPUT LINE NUMBER",
                                                           "EI:EDIT1008 - INVALID CHARACTER.PSGR TATTOO MUST BE 1 OR 2 NUMERIC CHARACTERS.",
                                                           "EI:EDIT1031 - RIORUAIM NOT ALLOWED.",
                                                           "EI:EDIT1122 - RE-ENTER OR END TRANSACT.FORMAT MUST START WITH P/BETWEEN 8 TO 31 ALPHANUMERICS.",
                                                           "EI:EDIT1143 - RE-ENTER FORMAT.FORMAT MUST START WITH T",
                                                           "EI:EDIT1280 - NO FORMAT LINES ON PNR",//当pnr指令为没有证件号
                                                           "EI:EDIT1012 - NOT AUTHTORIZE.PLEASE CLICK EDIT TO CONTINUE.",
                                                           "EI:EDIT1250 - RE-ENTER INFORMATION.PLEASE USE N,F,S OR H.",
                                                           "EI:EDIT1000 - NO EDIT OF ITINERARY.",
                                                           "EI:EDIT1112 - INVALID RESPONSE.REPLY WITH EITHER -N- -DC- -IR- OR -TR-",
                                                           "EI:EDIT1022 - TICK SEAT UPDIGIB BAA",
                                                           "EI:EDIT1280 - NO FORMAT LINES ON PNR",
                                                           "EI:EDIT1132 - REFORM CUSTOMER INVOICE",
                                                           "EI:EDIT1280 - NO FORMAT LINES ON PNR",
                                                           "EI:EDIT1280 - NO FORMAT LINES ON PNR",
                                                           "EI:EDIT1020 - ERROR.",
                                                           "EI:EDIT1005 - RE-ENTER INFORMATION.EACH SEGMENT REQUIRES A SUPPLEMENTARY INFORMATION FORMAT STARTING WITH TN",
                                                           "EI:EDIT1220 - ERROR,SELECTION MUST BE D,S,C.F OR T",
                                                           "EI:TEXT0047 - NEED EXCHANGE CFRM",//出票日期修改后需要更换编码
                                                           "EI:EDIT1202 - RE-ENTER FORMAT.SECOND CORRESPONDENCE REQUIRED",
                                                           "EI:EDIT1122 - RE-ENTER OR END TRANSACT.FORMAT MUST START WITH P/BETWEEN 8 TO 31 ALPHANUMERICS.",
                                                           "EI:EDIT1121 - RE-ENTER OR END TRANSACT.FORMAT MUST START WITH FV/",
                                                           "EI:TEXT0400 - TOO LATE TO MODIFY.FOR PQ",
                                                           "EI:EDIT1280 - NO FORMAT LINES ON PNR",
                                                           "EI:EDIT1280 - NO FORMAT LINES ON PNR"
                                                           ,"EI:TEXT0543 - ET DISPLAY NEEDED"
                                                           , "EI:EDIT1002 - INPUT ERROR."
                                                           ,"EI:EDIT1280 - NO FORMAT LINES ON PNR"
                                                           ,"PL:TEXT0114 - INVALID FORMAT","4.EI:取消Ctrl+Z当前指令操作"
                                                       };

        /// <summary>
        /// EDIT指令运行时返回的错误代码开始  （比如QZJP指令会返回 EI:TELSANO09167 - THERE ARE NO FARES.NO FARES FILED FOR ABOVE REQUEST.。像这种返回的 ）
        /// </summary>
        private static string[] CmdErrorCodeStart = new string[]
                                                        {
                                                            "EI:TELSANO",
                                                            "EI:EC0000",
                                                            "EI:QEEADOBDN - NEED EI SEE SSR",
                                                            "EI:QEEA",
                                                            "EC:EC1707",
                                                            "EI:FTROD - NEED EI SEE",
                                                            "EI:MODIFY - SEND ORIGINATING AGENT",
                                                            "EI:QEEAHKG323 - ILLEGAL DATE",
                                                            "EI:TEXT0402 - TICKET UPDATED BY",
                                                            "EC:EC8001",
                                                            "EC:EC1831",
                                                            "IB:TEXT0076",
                                                            "PL:QEEABJS704 - TICKET NUMBER ENDS"
                                                        };
        #endregion

        #endregion

        #region 初始化本机IP

        /// <summary>
        /// 静态类的构造函数只能调用一次，先执行，而且只执行一次
        /// </summary>
        static Config()
        {
            // Must run before InitLocalIps, which decides between the override and local discovery
            // by comparing outMachineIp with its initial value.
            LoadOutMachineIp();
            // Prepares the IP list for CheckIsEhtService before any caller can reach it.
            InitNeedTipIps();
            InitLocalIps();
            // The public IP lookup may be slow, so it runs on its own thread. ClientNetIp and
            // ClientAddress stay null until it finishes, or for good if it fails.
            Thread myThreadSetLocalNetIp = new Thread(GetLocalNetIpAddress);
            myThreadSetLocalNetIp.Start();
        }

        /// <summary>
        /// 设置页保存在 AppConfig\AppConfig.config 的PID登录IP（OURMACHINEIP），启动时生效；为空则按未配置处理
        /// </summary>
        private static void LoadOutMachineIp()
        {
            // A missing file, a missing node or any parse error is swallowed, leaving outMachineIp
            // at its initial value.
            try
            {
                // The path is built from the application base directory, so the lookup does not
                // depend on the current working directory.
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AppConfig", "AppConfig.config"));
                // Selects the first add element that has a key attribute and reads its
                // OURMACHINEIP attribute. If that element does not exist, the cast yields null and
                // the call throws, which the catch absorbs.
                string ip = ((System.Xml.XmlElement)doc.SelectSingleNode("configuration/appSettings/add[@key]")).GetAttribute("OURMACHINEIP");
                // XmlElement.GetAttribute returns an empty string when the attribute is absent, so
                // an absent or blank value keeps the initial address.
                if (ip != "")
                {
                    outMachineIp = ip;
                }
            }
            catch { }
        }

        /// <summary>
        /// 恢复试pid里面的账户信息，包括使用状态、服务器地址和端口等
        /// </summary>
        public static void ResetTryPidItem()
        {
            // Clears every login attempt slot so it can be reused: server, port, login IP, account
            // and both status flags.
            foreach (var VARIABLE in InfoCache.Cache.PidTryloginItem)
            {
                VARIABLE.ServerIp = "";
                VARIABLE.Port = 0;
                VARIABLE.OutMachineIp = "";
                VARIABLE.PidAccount = "";
                VARIABLE.IsLogin = false;
                VARIABLE.isSuccess = false;
            }
            // Rebuilds LocalIps from the current outMachineIp, so the list reflects any change
            // made since startup.
            InitLocalIps();
        }

        /// <summary>
        /// 获取本机配置IP地址，因为有些机器有多个IP的情况，所以需要配置多个IP
        /// </summary>
        private static void InitLocalIps()
        {
            // Replaced with a new list instead of cleared. Readers holding the old reference keep
            // the old contents, and an exception part-way through leaves a partly filled list.
            LocalIps = new List<string>();
            try
            {
                // The comparison literal must stay identical to the outMachineIp initializer;
                // otherwise the override branch is always taken.
                if (outMachineIp != "203.0.113.10")//当外网地址为默认值时，表示未配置外网IP，需要获取本机内网IP
                {
                    // With an override configured, LocalIps holds only that one address and local
                    // discovery is skipped.
                    LocalIps.Add(outMachineIp);
                }
                else
                {
                    if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["LocalIp"]))
                    {
                        // Entries are split on commas without trimming, and duplicates are
                        // dropped. For example, "A,A,B" gives two entries, A and B.
                        string[] ips = ConfigurationManager.AppSettings["LocalIp"].Split(new char[] { ',' });
                        foreach (string ip in ips)
                        {
                            if (!LocalIps.Contains(ip))
                                LocalIps.Add(ip);
                        }
                    }

                    // Resolves every address bound to this host name; the filter below keeps only
                    // dotted IPv4-style strings.
                    System.Net.IPAddress[] adr = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList;
                    foreach (System.Net.IPAddress ip in adr)
                    {
                        // Skips addresses starting with 192.168, loopback, and anything already
                        // added from the LocalIp setting, so configured addresses keep their place
                        // at the front.
                        if (Regex.IsMatch(ip.ToString(), @"^\d+.\d+.\d+.\d+$") && !ip.ToString().StartsWith("192.168")
                            && ip.ToString() != "127.0.0.1" && !LocalIps.Contains(ip.ToString()))
                        {
                            LocalIps.Add(ip.ToString());
                        }

                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// 初始化需要检查的IP
        /// </summary>
        private static void InitNeedTipIps()
        {
            // Uses the older ConfigurationSettings API to read the same appSettings section as
            // ConfigurationManager.
            string appSetting = ConfigurationSettings.AppSettings["NeedTipIp"];
            if (string.IsNullOrEmpty(appSetting))
            {
                NeedCheckPidPermissionIPs = new string[] { }; ;
            }
            else
            {
                // Pulls every dotted-quad-looking substring out of the value, whatever the
                // separators. Two addresses joined by a semicolon, comma or space all give two
                // entries. Octets are not range-checked.
                var ipMatches = Regex.Matches(appSetting, @"([0-9]{1,3}[\.]){3}[0-9]{1,3}");
                // The array is sized from the match count, so a value with no address-like text
                // also gives an empty array.
                NeedCheckPidPermissionIPs = new string[ipMatches.Count];
                for (int i = 0; i < ipMatches.Count; i++)
                {
                    NeedCheckPidPermissionIPs[i] = ipMatches[i].Value;
                }
            }
        }

        /// <summary>
        /// 当前登录服务器IP是否在需要检查的IP列表内
        /// </summary>
        /// <returns></returns>
        public static bool CheckIsEhtService(string currentServerIp)
        {
            #region 当前登录ip在指定的列表内
            // Linear exact string comparison; an empty list or a null argument gives false.
            foreach (var ip in NeedCheckPidPermissionIPs)
            {
                if (ip == currentServerIp)
                {
                    return true;
                }
            }

            return false;
            #endregion
        }

        /// <summary>
        /// 判断是否已经登录Pid，始终视为已登录
        /// </summary>
        /// <returns>返回true</returns>
        public static bool CheckIsReallyLogin()
        {
            // Returns true unconditionally, so callers' not-logged-in branches are never taken.
            return true;
        }
        #endregion
        /// <summary>
        /// 增加功能使用次数
        /// </summary>
        /// <param name="fun"></param>
        /// <param name="count"></param>
        public static void AddUseRecord(FunctionModularEnum fun, int count)
        {
            // Unknown features are ignored silently. count is added as given, so a negative value
            // lowers the counter.
            if (FunctionUse.ContainsKey(fun))
            {
                // Reads and writes the shared dictionary without a lock.
                FunctionUse[fun] += count;
            }
        }

        /// <summary>
        /// 获取当前功能使用记录，中文表示
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, int> GetFunUseRecord()
        {
            // Builds a new dictionary each call, keyed by display name, so the caller gets a
            // snapshot that does not track later counts.
            Dictionary<string, int> cncount = new Dictionary<string, int>();
            foreach (FunctionModularEnum funEn in FunctionName.Keys)
            {
                // Only features present in both dictionaries appear. The display names are
                // distinct, so Add cannot hit a duplicate key.
                if (FunctionUse.ContainsKey(funEn))
                {
                    cncount.Add(FunctionName[funEn], FunctionUse[funEn]);
                }
            }
            return cncount;
        }

        /// <summary>
        /// 重置功能使用统计
        /// </summary>
        public static void ResetFunUseRecord()
        {
            // Zeroes only the counters that also have a display name, the same set GetFunUseRecord
            // reports.
            foreach (FunctionModularEnum funEn in FunctionName.Keys)
            {
                if (FunctionUse.ContainsKey(funEn))
                {
                    FunctionUse[funEn] = 0;
                }
            }
        }

        /// <summary>
        /// 判断终端指令运行是否成功，通过与已知的错误信息匹配
        /// </summary>
        /// <param name="cmdResult"></param>
        /// <returns></returns>
        public static bool CmdRunSuccess(string cmdResult)
        {
            // Null or empty output counts as failure. An exact match on the whole reply also
            // counts as failure, so extra trailing text stops a match. The prefix check runs last
            // and only on non-empty text. For example, "EI:TELSANO09167 - THERE ARE NO FARES..."
            // passes the first two tests, then matches the EI:TELSANO prefix and returns false.
            return !string.IsNullOrEmpty(cmdResult)
                && !CmdErrorCode.Contains(cmdResult)
                && !CmdResultErrorStart(cmdResult);
        }

        /// <summary>
        /// 判断终端指令运行是否成功，通过前缀来匹配
        /// </summary>
        /// <param name="cmdResult"></param>
        /// <returns></returns>
        private static bool CmdResultErrorStart(string cmdResult)
        {
            // The order of prefixes does not matter, since any single match marks the reply as an
            // error.
            foreach (string item in CmdErrorCodeStart)
            {
                if (cmdResult.StartsWith(item))
                {
                    return true;
                }
            }
            // Reached only when no listed prefix starts the reply.
            return false;
        }

        #region 获取本地IP

        /// <summary>
        /// 获得本地IP
        /// </summary>
        public static string GetLocalMachineIp()
        {
            // When LocalIp is set, only its first comma-separated entry is returned, untrimmed.
            // For example, "A,B" returns A.
            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["LocalIp"]))
            {
                return ConfigurationManager.AppSettings["LocalIp"].Split(new char[] { ',' })[0];
            }
            // Unlike InitLocalIps, this does not exclude 192.168 or loopback addresses; the first
            // address in dotted form wins.
            System.Net.IPAddress[] adr = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList;
            foreach (System.Net.IPAddress ip in adr)
            {
                if (Regex.IsMatch(ip.ToString(), @"^\d+.\d+.\d+.\d+$"))
                {
                    return ip.ToString();
                }
            }

            // Fallback when the setting is empty and DNS yields no dotted address.
            return "127.0.0.1";
        }
        #endregion

        #region 获取客户机唯一识别码
        /// <summary>
        /// 获取客户机唯一识别码
        /// </summary>
        public static void GetMachineID()
        {
            // Any exception leaves clientMachineID unchanged.
            try
            {
                // Generates the identifier at most once per process. It is held only in memory, so
                // each run of the program gets a new value.
                if (string.IsNullOrEmpty(clientMachineID))
                {
                    // Stores the result in the shared field instead of returning it, so callers
                    // read clientMachineID after calling.
                    clientMachineID = Guid.NewGuid().ToString();
                }
            }
            catch { }
        }


        #endregion

        #region 获取客户机外网IP
        /// <summary>
        /// 获取客户机外网IP
        /// </summary>
        public static void GetLocalNetIpAddress()
        {
            // Runs on the thread started by the static constructor. Failures are swallowed, so
            // ClientNetIp can stay null.
            try
            {
                // Skips the lookup once a value is known, so repeated calls make at most one
                // successful request.
                if (string.IsNullOrEmpty(ClientNetIp))
                {
                    // Writes straight into the shared fields through out parameters. A reader on
                    // another thread may see ClientNetIp set before ClientAddress.
                    WebHelper.GetClientIpAddress(out ClientNetIp, out ClientAddress);
                }
            }
            catch { }
        }
        #endregion

        #endregion
    }
}
