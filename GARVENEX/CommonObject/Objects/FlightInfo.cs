/*
 * Holds one flight segment parsed from the text an AV-style availability command returns, with any
 * connecting segment linked as another FlightInfo. The parsing constructor stores the date and
 * picks one of two fixed-column parsers based on login settings in InfoCache. It then prepends the
 * origin city and builds the connection recursively from the leftover lines. Both parsers read the
 * first line by character position and collect cabin tokens from it and from any following share
 * or child-cabin lines. Departure and arrival times are derived on first read from the stored date
 * and time strings, and Clone copies the whole chain with its cabins.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;
using GARVENEX.CommonFunction;

namespace GARVENEX.CommonObject.Objects
{
    /// <summary>
    /// 存放航班信息的类
    /// </summary>
    public class FlightInfo
    {
        #region 属性
        /// <summary>
        /// pnr中的航班索引，从0开始
        /// </summary>
        public int indexInPnr;

        /// <summary>
        /// Cached airline code that stays empty until AirlineEZM first reads it from FlightNum;
        /// once set, it is not recomputed when FlightNum later changes.
        /// </summary>
        private string airlineEZM;
        /// <summary>
        /// 航空公司的两位代码
        /// </summary>
        public string AirlineEZM
        {
            get
            {
                // Takes the two characters after an optional leading '*', so both "*CA1234" and
                // "CA1234" give "CA"; FlightNum must already hold at least that many characters.
                if (string.IsNullOrEmpty(airlineEZM))
                {
                    if (FlightNum.StartsWith("*"))
                    {
                        airlineEZM = FlightNum.Substring(1, 2);
                    }
                    else
                    {
                        airlineEZM = FlightNum.Substring(0, 2);
                    }
                }
                return airlineEZM;
            }
            set { airlineEZM = value; }
        }

        /// <summary>
        /// 航班号,去掉了"*"
        /// </summary>
        public string FlightNum = "";
        /// <summary>
        /// 航班是否共享,指是否包含"*"
        /// </summary>
        public bool IsShare;
        /// <summary>
        /// 共享航班号
        /// </summary>
        public string ShareFlightNum = "";

        /// <summary>
        /// Backing value for ArriveTime; a year below 2000, including the default DateTime of year
        /// 1, marks it as not yet computed.
        /// </summary>
        public DateTime arriveTime;
        /// <summary>
        /// 到达时间
        /// </summary>
        public DateTime ArriveTime
        {
            get
            {
                // On first use, the value is parsed from hangBanRiQi and daoDaShiJian through
                // TimeHelper.TryParse and cached. A failed parse throws instead of returning a
                // default time, so both strings must be filled in before this is read.
                if (arriveTime.Year < 2000)
                {
                    DateTime dt;
                    if (!TimeHelper.TryParse(hangBanRiQi, daoDaShiJian, out dt))
                    {
                        throw new Exception("解析时间出错，请确认你的航班信息正确。");
                    }
                    arriveTime = dt;
                }
                return arriveTime;
            }
            set { arriveTime = value; }
        }

        /// <summary>
        /// Backing value for LeaveTime, using the same year-below-2000 marker as arriveTime.
        /// </summary>
        public DateTime leaveTime;
        /// <summary>
        /// 起飞时间
        /// </summary>
        public DateTime LeaveTime
        {
            get
            {
                // Same parse-on-first-read as ArriveTime, but from qiFeiShiJian; during
                // construction, ChangeDate may already have shifted hangBanRiQi by the overnight
                // days and cut the time to four characters.
                if (leaveTime.Year < 2000)
                {
                    DateTime dt;
                    if (!TimeHelper.TryParse(hangBanRiQi, qiFeiShiJian, out dt))
                    {
                        throw new Exception("解析时间出错，请确认你的航班信息正确。");
                    }
                    leaveTime = dt;
                }
                return leaveTime;
            }
            set { leaveTime = value; }
        }
        /// <summary>
        /// 从哪到，如果是往返，则是到往
        /// </summary>
        public string FromTo = "";
        /// <summary>
        /// 航班状态
        /// </summary>
        public string status;
        /// <summary>
        /// 是否是ET订座，隐藏指令在VANANA等中有使用
        /// </summary>
        public bool IsET = false;
        /// <summary>
        /// 航班日期
        /// </summary>
        public string hangBanRiQi = "";
        /// <summary>
        /// 航班日期
        /// </summary>
        public DateTime hangbanDate = default(DateTime);
        /// <summary>
        /// 起飞的时间日期，时分
        /// </summary>
        public string qiFeiShiJian = "";
        /// <summary>
        /// 到达的时间日期
        /// </summary>
        public string daoDaShiJian = "";
        /// <summary>
        /// 起飞航站楼
        /// </summary>
        public string BeginTerminal = "";
        /// <summary>
        /// 到达航站楼
        /// </summary>
        public string EndTerminal = "";
        /// <summary>
        /// 表示中转联程等状态
        /// </summary>
        public string protocolDegree = "";
        /// <summary>
        /// 机型
        /// </summary>
        public string JiXing = "";
        /// <summary>
        /// 配餐
        /// </summary>
        public string PeiCan = "";
        /// <summary>
        /// 是否有吸烟标志
        /// </summary>
        public string asr = "";
        /// <summary>
        /// 是否有经停
        /// </summary>
        public string JingTing = "";
        /// <summary>
        /// 中转信息
        /// </summary>
        public FlightInfo ZhongZhuangFlightInfo;
        /// <summary>
        /// 此航班的订单数，用于电子票配给时拆单使用
        /// </summary>
        public int orderCount;
        /// <summary>
        /// 舱位信息，可能存在流水席，如CD/Y/Y
        /// </summary>
        public List<CabinInfo> CabinInfo = null;
        /// <summary>
        /// 是否是被流水舱位
        /// </summary>
        public bool IsChildCabin = false;
        /// <summary>
        /// 航班状态
        /// </summary>
        public string tktStatus = "";
        /// <summary>
        /// 航班的舱位索引
        /// </summary>
        public int cabinIndex = 0;
        /// <summary>
        /// AV后跟的航班数量,用于航段的拆分和合并
        /// </summary>
        public int count = 0;
        /// <summary>
        /// 起飞城市名称
        /// </summary>
        public string fromcityName = "";
        /// <summary>
        /// 到达城市名称
        /// </summary>
        public string tocityName = "";

        /// <summary>
        /// 航空公司名称
        /// </summary>
        public string AirlineCorpName = "";
        /// <summary>
        /// 检测此航班信息是否包含有联程信息的正则表达式
        /// </summary>
        private static Regex isFlightInfoReg = new Regex(@"^\s*\*?[a-zA-Z0-9]{1,8}\s+[a-zA-Z]{2}\s+\d{7}\s+[a-zA-Z]{6}");

        /// <summary>
        /// 已婚已育状态
        /// </summary>
        public int marriedFlag = 0;
        /// <summary>
        /// 旅行线路标志PAT
        /// </summary>
        public string pnpbSign = "";
        /// <summary>
        /// mi认为最低价
        /// </summary>
        public int lowestPrice = 0;
        /// <summary>
        /// mi认为最低价扣点
        /// </summary>
        public string lowestDiscount = "";
        /// <summary>
        /// mi认为最低价舱位
        /// </summary>
        public string lowestCabin = "";
        /// <summary>
        /// mi认为最低价舱位可用座位
        /// </summary>
        public string lowestCabinSeats = "";
        /// <summary>
        /// mi认为最低价政策类型
        /// </summary>
        public string lowestPriceType = "";
        /// <summary>
        /// 提成
        /// </summary>
        public double commission = 0;
        /// <summary>
        /// 提成点数
        /// </summary>
        public double commPrice = 0;
        /// <summary>
        /// 机建
        /// </summary>
        public int buildTax = 0;
        /// <summary>
        /// 燃油费
        /// </summary>
        public int oilTax = 0;

        /// <summary>
        /// 当前舱位名称
        /// </summary>
        public string CabinName
        {
            // Looks up the cabin at cabinIndex, so CabinInfo must have been filled by a parser or
            // Clone and cabinIndex must lie inside it; the parameterless constructor leaves the
            // list null.
            get { return this.CabinInfo[cabinIndex].cabinName; }
        }
        #endregion

        /// <summary>
        /// 仅供设置中转信息时用
        /// </summary>
        public FlightInfo()
        {
        }
        /// <summary>
        /// 用仅含有承运航空某一航班的AV指令回显结果初始化航班对象
        /// </summary>
        /// <param name="info"></param>
        /// <param name="hangBanRiqi"></param>
        /// <param name="hangbanDate">航班日期</param>
        /// <param name="fromCity">出发城市，如果不为空，则加在航班信息的城市对之前</param>
        /// <param name="avBaseCmd">AV命令简写；如果为AVH，则采用EService氏格式解析</param>
        public FlightInfo(string info, string hangBanRiqi, DateTime hangbanDate, string fromCity, string avBaseCmd)
        {
            // Filled by the parser with the lines that follow this segment's own lines, joined by
            // "\r"; stays null when the command text splits into a single line.
            string zhongZhuanInfo = null;//中转航班信息

            // The date fields are stored before parsing because ChangeDate, which the parsers call
            // for an overnight departure, reads and rewrites hangBanRiQi.
            this.hangBanRiQi = hangBanRiqi;
            this.hangbanDate = hangbanDate;
            // When avBaseCmd is anything other than "AVH" or "VH", no parser runs: FlightNum,
            // FromTo and the times keep their empty defaults and CabinInfo stays null.
            AnalyzeFlight(info, out zhongZhuanInfo, avBaseCmd);

            // fromCity is prepended exactly as given, with no check against the parsed pair;
            // passing null or empty keeps FromTo as the parser read it.
            if (!string.IsNullOrEmpty(fromCity))
            {
                this.FromTo = fromCity + this.FromTo;
            }

            // The connection is built only when its text matches isFlightInfoReg: an optional '*',
            // then a 1–8 character alphanumeric token, two letters, seven digits and six letters,
            // separated by whitespace. An empty connection string fails this test, so no
            // connection object is made.
            if (zhongZhuanInfo != null && isFlightInfoReg.IsMatch(zhongZhuanInfo))
            {
                // Drops the connection text's first character and passes the same date and
                // command. Characters 3–5 of this segment's FromTo become the connection's origin,
                // so "CANPEK" hands on "PEK"; the call recurses again for any further connection.
                ZhongZhuangFlightInfo = new FlightInfo(
                    zhongZhuanInfo.Substring(1)
                    , hangBanRiqi, hangbanDate, this.FromTo.Substring(3, 3), avBaseCmd);
            }
        // status is set to empty after parsing, since neither parser assigns it.
        status = string.Empty;
        }

        /// <summary>
        /// 解析航班信息
        /// </summary>
        /// <param name="info">待解析的航班信息字符串</param>
        /// <param name="zhongZhuanInfo">中转航班，如果是转卖的航班，则中转航班信息为空</param>
        private void AnalyzeFlight(string info, out string zhongZhuanInfo, string avBaseCmd)
        {
            // Set first because an out parameter must be assigned on every path, including the one
            // where no parser runs.
            zhongZhuanInfo = null;

            if (avBaseCmd != null)
            {
                // Only these two command forms are parsed; any other non-null value leaves the
                // object unparsed.
                if (avBaseCmd == "AVH" || avBaseCmd == "VH")
                {
                    #region EService氏AVH指令回显
                    // The ICS layout is chosen when InfoCache.Cache.IsUseFreePid is false and
                    // either the login account type is AirlinePwd, or IsEhtService.hasPermission
                    // is set and the original account type is AirlinePwd. Every other case uses
                    // the CRS layout.
                    if (!InfoCache.Cache.IsUseFreePid && //不能是免费PID通过打折率自动获取的航司PID
                        (InfoCache.Cache.PidLoginItem.AccountType == Enums.CadAccountTypeEnum.AirlinePwd ||
                            (InfoCache.Cache.IsEhtService.hasPermission ?
                             InfoCache.Cache.PidLoginItem.OriginalAccountType == Enums.CadAccountTypeEnum.AirlinePwd : false)))
                    {
                        //用ICS账号格式解析AV指令结果
                        AnalyzeFlightICS4AVH(info, out zhongZhuanInfo);
                    }
                    else
                    {
                        //用CRS账户格式解析AV指令结果
                        AnalyzeFlightCRS4AVH(info, out zhongZhuanInfo);
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// 解析航班信息，此种方式用于CRS账户AV指令回显，EService氏格式
        /// 
        /// 例如：
        /// 3.GD6351 D K
        ///   CAN   PEK   09MAY 0625  0830
        ///    773 E        0  0 O
        /// 
        /// 需要解析出以下航班信息：
        /// 
        /// GD6351 D K  CAN   PEK   09MAY 0625  0830   773 E        0  0 O
        /// </summary>
        /// <param name="info"></param>
        /// <param name="zhongZhuanInfo"></param>
        private void AnalyzeFlightCRS4AVH(string info, out string zhongZhuanInfo)
        {
            // Cleared first so the out value stays null when the text yields fewer than two lines.
            zhongZhuanInfo = null;

            //如果info中包含有多个航班，则以此航班为起始位置截取
            string[] tmp = info.Split(new string[] { Config.etermLineEndStr + ((char)160) }, StringSplitOptions.RemoveEmptyEntries);
            // Lines are split on Config.etermLineEndStr followed by a non-breaking space (char
            // 160), with empty pieces dropped. tmp[0] is this flight's first line, and later
            // entries are share, child-cabin or connection lines.
            if (tmp.Length > 0)
            {
                //提取航班信息
                string flightInfo = tmp[0];

                // Columns 2–9 hold the flight number after the two-character list prefix, e.g.
                // "3.GD6351" gives "GD6351", so the line must be at least ten characters long.
                // GetHangBan then strips a leading '*' and writes the code-share flag straight
                // into IsShare.
                this.FlightNum = flightInfo.Substring(2, 8).Trim();
                this.FlightNum = GetHangBan(this.FlightNum, out this.IsShare);

                // Columns 11–13 are stored as protocolDegree without further checks.
                this.protocolDegree = flightInfo.Substring(11, 3).Trim();

                //舱位信息
                string cabinInfo = flightInfo.Substring(15, 30).Trim();

                // Cabin tokens in columns 15–44 are separated by non-breaking spaces, and each
                // token becomes one CabinInfo in reading order.
                List<CabinInfo> cabinList = new List<CabinInfo>();
                string[] arrCabin = cabinInfo.Split(new string[] { ((char)160).ToString() },
                StringSplitOptions.RemoveEmptyEntries);
                foreach (string cabin in arrCabin)
                {
                    CabinInfo cb = new CabinInfo(cabin);
                    cabinList.Add(cb);
                }
                // The list is attached here, and the share and child-cabin steps below append to
                // this same list object. The final CabinInfo therefore lists first-line cabins
                // first, then the extra ones.
                this.CabinInfo = cabinList;

                // Columns 46–51 hold the city pair, e.g. "CANPEK".
                this.FromTo = flightInfo.Substring(46, 6).Trim();

                // Each optional column is read only when the line is long enough, so a line that
                // ends early leaves the remaining fields at their defaults.
                if (flightInfo.Length > 59)
                {
                    qiFeiShiJian = flightInfo.Substring(53, 6).Trim();
                }
                if (flightInfo.Length > 66)
                {
                    daoDaShiJian = flightInfo.Substring(60, 6).Trim();
                }
                // A '/' in the departure time marks a later day. ChangeDate moves hangBanRiQi
                // forward by the number after the '/' and cuts both times to four characters.
                if (qiFeiShiJian.IndexOf("/") != -1)
                {
                    ChangeDate(this);
                }
                if (flightInfo.Length > 70)
                {
                    JiXing = flightInfo.Substring(67, 3).Trim();
                }
                if (flightInfo.Length > 72)
                {
                    JingTing = flightInfo.Substring(71, 1);
                }
                if (flightInfo.Length > 73)
                {
                    asr = flightInfo.Substring(72, 1);
                }
                if (flightInfo.Length > 74)
                {
                    PeiCan = flightInfo.Substring(73, 1);
                }
                if (flightInfo.Length > 77)
                {
                    // Column 76 equal to 'E' sets IsET; the check is separate from the cabin list.
                    if (flightInfo[76] == 'E')
                    {
                        IsET = true;
                    }
                }

                //判断是否有代码共享
                if (tmp.Length >= 2)
                {
                    // index is the first line not used by this segment, and every line from it
                    // onward is passed back as connection text.
                    int index = 1;//从第二行开始, 是否是转卖的航班
                    string shareInfo = tmp[1];
                    // A second line starting with three non-breaking spaces is the code-share
                    // line. Columns 4–9 give ShareFlightNum, and from column 16 only two-character
                    // tokens starting with a letter become cabins, e.g. "YA" but not "9A". Lines
                    // longer than 69 characters are first cut to 68.
                    if (shareInfo.StartsWith("\xa0\xa0\xa0"))//是代码共享
                    {
                        if (shareInfo.Length > 69)
                        {
                            shareInfo = shareInfo.Substring(0, 68);
                        }
                        if (shareInfo.Length > 10)
                        {
                            this.ShareFlightNum = shareInfo.Substring(4, 6).Trim();
                        }

                        if (shareInfo.Length > 16)
                        {
                            string shareCabinInfo = shareInfo.Substring(16).Trim();
                            string[] arrShareCabin = shareCabinInfo.Split(new string[] { ((char)160).ToString() },
                                StringSplitOptions.RemoveEmptyEntries);
                            foreach (string cabin in arrShareCabin)
                            {
                                if (cabin.Trim().Length == 2 && char.IsLetter(cabin, 0))
                                {
                                    CabinInfo cb = new CabinInfo(cabin);
                                    cabinList.Add(cb);
                                }
                            }
                        }

                        index = 2;
                    }
                    else
                    {
                        // Otherwise, a line starting with four spaces and "*L" holds child cabins,
                        // which HandlerChildCabin appends with isChild set.
                        if (shareInfo.StartsWith("    *L"))//被流水的舱位
                        {
                            HandlerChildCabin(shareInfo, cabinList);
                            index = 2;
                        }
                    }
                    // The third line is checked for child cabins whatever the second line held. A
                    // match sets index to 3, so an unmatched second line is then also left out of
                    // the connection text.
                    if (tmp.Length > 2)
                    {
                        // The third line is checked untrimmed, the same way as the second line.
                        string shareInfo1 = tmp[2];
                        if (shareInfo1.StartsWith("    *L"))//被流水的舱位
                        {
                            HandlerChildCabin(shareInfo1, cabinList);
                            index = 3;
                        }
                    }

                    //登机口,开始航站楼
                    if (tmp[1].Length >= 73)
                    {
                        // Terminals come from columns 68–72 of the raw second line, split on
                        // ordinary spaces, e.g. "T1 T2" gives T1 and T2; this runs for any second
                        // line that is long enough, share line or not.
                        string tmp0 = tmp[1];
                        string[] ta = tmp0.Substring(68, 5).Split(new char[] { ' ' });
                        this.BeginTerminal = ta.Length > 0 ? ta[0] : "";
                        this.EndTerminal = ta.Length > 1 ? ta[1] : "";
                    }

                    //中转航班信息
                    StringBuilder zhongZhuan = new StringBuilder();
                    // Lines from index onward are rejoined with "\r" and the trailing separator is
                    // trimmed; if nothing is left, the result is an empty string rather than null.
                    for (int i = index; i < tmp.Length; i++)
                    {
                        zhongZhuan.Append(tmp[i] + "\r");
                    }
                    zhongZhuanInfo = zhongZhuan.ToString().TrimEnd('\r');
                }
                // Reassigns the same list object, which now includes any share and child cabins.
                this.CabinInfo = cabinList;
            }
        }

        /// <summary>
        /// 解析航班信息，此种方式用于航司账户AV指令回显，ICS氏格式
        /// 
        /// 例如：
        /// 3.PK800 B K  PEK SHA 08SEP 1000  1225  74G E                 0  0 O 
        /// MEL1415263                                    T1 
        ///             YA/PA/BA/MA/C
        /// PK 8360 B K  PEK SHA 08SEP 1000  1225  74G            T1 
        ///             YA/PA/BA/MA/C
        ///             
        /// 需要解析以下航班信息：
        /// 
        /// PK800 B K  PEK SHA 08SEP 1000  1225  74G E                 0  0 O 
        ///             YA/PA/BA/MA/C
        /// PK 8360 B K  PEK SHA 08SEP 1000  1225  74G            T1 
        ///             YA/PA/BA/MA/C
        /// </summary>
        /// <param name="info"></param>
        /// <param name="zhongZhuanInfo"></param>
        private void AnalyzeFlightICS4AVH(string info, out string zhongZhuanInfo)
        {
            zhongZhuanInfo = null;

            //如果info中包含有多个航班，则以此航班为起始位置截取
            string[] tmp = info.Split(new string[] { Config.etermLineEndStr + ((char)160) }, StringSplitOptions.RemoveEmptyEntries);
            // Uses the same line split as the CRS parser, but the layout differs: city pair, times
            // and aircraft sit early on the first line, and cabins start at column 49.
            if (tmp.Length > 0)
            {
                //提取航班信息
                string flightInfo = tmp[0];
                // When the trimmed first line begins with Config.asteriskStr or Config.spaceStr,
                // its first character is kept in pnpbSign.
                if (flightInfo.TrimStart().StartsWith(Config.asteriskStr) || flightInfo.TrimStart().StartsWith(Config.spaceStr))
                {
                    this.pnpbSign = flightInfo.TrimStart().Substring(0, 1);
                }
                // The flight number comes from the same columns 2–9 as in the CRS layout; the
                // share flag passes through a local before being copied to IsShare.
                this.FlightNum = flightInfo.Substring(2, 8).Trim();
                bool isShare;
                this.FlightNum = GetHangBan(this.FlightNum, out isShare);
                this.IsShare = isShare;

                // Each read below is guarded by a length check, so a short first line leaves later
                // fields empty. The columns are 11–16 for the city pair, 18–23 for departure and
                // 25–30 for arrival.
                if (flightInfo.Length > 17)
                {
                    this.FromTo = flightInfo.Substring(11, 6).Trim();
                }
                if (flightInfo.Length > 24)
                {
                    qiFeiShiJian = flightInfo.Substring(18, 6).Trim();
                }
                if (flightInfo.Length > 31)
                {
                    daoDaShiJian = flightInfo.Substring(25, 6).Trim();
                }
                // Overnight departures go through ChangeDate exactly as in the CRS parser.
                if (qiFeiShiJian.IndexOf("/") != -1)
                {
                    ChangeDate(this);
                }
                // Aircraft type is at 32–34, followed by single-character stop, asr and meal
                // values at 36, 37 and 38.
                if (flightInfo.Length > 35)
                {
                    JiXing = flightInfo.Substring(32, 3).Trim();
                }
                if (flightInfo.Length > 37)
                {
                    JingTing = flightInfo.Substring(36, 1);
                }
                if (flightInfo.Length > 38)
                {
                    asr = flightInfo.Substring(37, 1);
                }
                if (flightInfo.Length > 39)
                {
                    PeiCan = flightInfo.Substring(38, 1);
                }
                if (flightInfo.Length > 44)
                {
                    // Column 43 equal to 'E' sets IsET.
                    if (flightInfo[43] == 'E')
                    {
                        IsET = true;
                    }
                }

                //舱位信息
                List<CabinInfo> cabinList = new List<CabinInfo>();
                // Cabins and terminals are read only when the first line reaches past column 50;
                // otherwise the cabin list stays empty.
                if (flightInfo.Length > 50)
                {
                    //舱位登机口、终航站楼信息
                    Regex reg = new Regex(@"<{1}\s*[A-Z]{1}\d*\s*[A-Z]{1}\d*\s*>{1}\s*", RegexOptions.IgnoreCase);
                    // The pattern finds a terminal tag in angle brackets, such as "<T1 T2>"; with
                    // the brackets trimmed, its two values go to BeginTerminal and EndTerminal.
                    if (reg.IsMatch(flightInfo))
                    {
                        string terminal = reg.Match(flightInfo).Value;
                        // A non-breaking space is inserted after the first terminal, so input
                        // like "<T1T2>" also splits into begin and end terminals.
                        string[] tmpTerminal = terminal.Trim().Trim(new char[] { '<', '>' }).Insert(2, "\xa0").Split(new char[] { ' ', '\xa0' }, StringSplitOptions.RemoveEmptyEntries);
                        BeginTerminal = tmpTerminal.Length > 0 ? tmpTerminal[0] : "";
                        EndTerminal = tmpTerminal.Length > 1 ? tmpTerminal[1] : "";
                    }
                    //舱位信息
                    string cabinInfo = reg.Replace(flightInfo.Substring(49), "").Trim();

                    // The cabin text is everything from column 49 with the terminal tag removed,
                    // split on non-breaking spaces.
                    string[] arrCabin = cabinInfo.Split(new string[] { ((char)160).ToString() },
                    StringSplitOptions.RemoveEmptyEntries);
                    foreach (string cabin in arrCabin)
                    {
                        string tmpCabin = cabin;
                        // A three-character token beginning with 'E' loses that letter, so "EYA"
                        // becomes "YA". After that, only two-character tokens starting with a
                        // letter become cabins.
                        if (tmpCabin.Length == 3 && char.IsLetter(tmpCabin, 0) && tmpCabin[0].Equals('E'))
                        {
                            tmpCabin = tmpCabin.Substring(1);
                        }
                        if (tmpCabin.Length == 2 && char.IsLetter(tmpCabin, 0))
                        {
                            CabinInfo cb = new CabinInfo(tmpCabin);
                            cabinList.Add(cb);
                        }
                    }
                }

                if (tmp.Length >= 2)
                {
                    int index = 1;//从第二行开始, 是否是转卖的航班
                    // Any remaining Config.etermLineEndStr text is removed from the second line
                    // before it is tested.
                    string shareInfo = tmp[1].Replace(Config.etermLineEndStr, "");
                    // otherFlightReg is unanchored, so it matches a carrier code followed by a 1–4
                    // digit number anywhere in the line, such as "PK 8360".
                    Regex otherFlightReg = new Regex(@"\s*[A-Z][A-Z0-9]\s*\d{1,4}[A-Z]?", RegexOptions.IgnoreCase);
                    // childCabinRegx looks for an optional '*', then 'L', a two-character cabin
                    // and a bracketed pair such as "(YA*BA)".
                    Regex childCabinRegx = new Regex(@"\s*\*?L\s+[A-Z][A-Z0-9]\s*\([A-Z][A-Z0-9]\*[A-Z][A-Z0-9]\)", RegexOptions.IgnoreCase);
                    // If this segment is a code share, or the second line names another flight,
                    // that line's two-character tokens starting with a letter are added as cabins
                    // and the line is consumed.
                    if (IsShare || otherFlightReg.IsMatch(shareInfo))//包含其它航司航班信息
                    {
                        string[] arrShareCabin = shareInfo.Trim().Split(new string[] { ((char)160).ToString() },
                                StringSplitOptions.RemoveEmptyEntries);
                        foreach (string cabin in arrShareCabin)
                        {
                            if (cabin.Length == 2 && char.IsLetter(cabin, 0))
                            {
                                CabinInfo cb = new CabinInfo(cabin);
                                cabinList.Add(cb);
                            }
                        }

                        index = 2;
                    }
                    else
                    {
                        // Only a second line that is not treated as a flight line is tested for
                        // child cabins.
                        if (childCabinRegx.IsMatch(shareInfo))//被流水的舱位
                        {
                            HandlerChildCabin(shareInfo.Trim(), cabinList);
                            index = 2;
                        }
                    }
                    // The third line is tested for child cabins regardless of what the second line
                    // held; a match sets index to 3.
                    if (tmp.Length > 2)
                    {
                        string shareInfo1 = tmp[2];
                        if (childCabinRegx.IsMatch(shareInfo1))//被流水的舱位
                        {
                            HandlerChildCabin(shareInfo1.Trim(), cabinList);
                            index = 3;
                        }
                    }

                    //中转航班信息
                    StringBuilder zhongZhuan = new StringBuilder();
                    for (int i = index; i < tmp.Length; i++)
                    {
                        // Collection stops at the first line beginning with "MEL", so that line
                        // and all lines after it are left out of the connection text.
                        if (tmp[i].StartsWith("MEL"))
                        {
                            break;
                        }
                        zhongZhuan.Append(tmp[i] + "\r");
                    }
                    zhongZhuanInfo = zhongZhuan.ToString().TrimEnd('\r');
                }
                // Unlike the CRS parser, this one attaches CabinInfo only here, after every cabin
                // source has been read.
                this.CabinInfo = cabinList;
            }
        }

        /// <summary>
        /// 处理被流水的子舱位
        /// </summary>
        /// <param name="strChildCabin"></param>
        /// <param name="cif"></param>
        private void HandlerChildCabin(string strChildCabin, List<CabinInfo> cif)
        {
            // Leading '*' characters are removed before splitting on non-breaking spaces; each
            // token keeps its own inner ordinary spaces.
            string shareInfo1 = strChildCabin.TrimStart(new char[] { '*' });
            string[] arrChildCabin = shareInfo1.Split(new string[] { ((char)160).ToString() }, StringSplitOptions.RemoveEmptyEntries);
            // The pattern needs an optional "*L", at least one whitespace character, a
            // two-character position cabin, and a bracketed pair of two-character cabins joined by
            // '*'. The named groups are not read here.
            Regex childCabinRegx = new Regex(@"(?<Direct>(\*L)?)\s+(?<PosCabin>[A-Z]{1}[A-Z0-9]\s*)\(((?<DirectCabin>[A-Z]{1}[A-Z0-9]{1})\*(?<IndirectCabin>[A-Z]{1}[A-Z0-9]{1}))\)", RegexOptions.IgnoreCase);
            foreach (string cabin in arrChildCabin)
            {
                // Each token that matches after trimming is added with isChild set; tokens that do
                // not match are ignored.
                if (childCabinRegx.IsMatch(cabin.Trim()))
                {
                    cif.Add(new CabinInfo(cabin) { isChild = true });
                }
            }
        }
        /// <summary>
        /// 获取去掉*后的航班号
        /// </summary>
        /// <param name="hangbanInfo"></param>
        /// <param name="isShare"></param>
        /// <returns></returns>
        private string GetHangBan(string hangbanInfo, out bool isShare)
        {
            string hangBan;
            // "*CA1234" gives isShare true and "CA1234"; a value without '*' is returned
            // unchanged, with isShare false.
            if (hangbanInfo.StartsWith("*"))//是共享航班
            {
                isShare = true;
                hangBan = hangbanInfo.Substring(1, hangbanInfo.Length - 1).Trim();
            }
            else
            {
                isShare = false;
                hangBan = hangbanInfo;
            }
            return hangBan;
        }

        /// <summary>
        /// 处理跨天航班
        /// </summary>
        /// <param name="fi"></param>
        private void ChangeDate(FlightInfo fi)
        {
            // The number after '/' in the departure time is the day offset, e.g. "2330/1" gives 1;
            // Convert.ToInt32 throws if that text is not a whole number.
            int day = Convert.ToInt32(fi.qiFeiShiJian.Substring(fi.qiFeiShiJian.IndexOf("/") + 1));
            // Drops the two-character weekday prefix of hangBanRiQi, so "TU09MAY" leaves "09MAY".
            string hangbanRiQi = fi.hangBanRiQi.Substring(2, fi.hangBanRiQi.Length - 2);
            DateTime dt;
            dt = new DateTime();
            // The ddMMM text is parsed and the day offset then added, so 09MAY plus 1 gives 10MAY.
            TimeHelper.TryParse(hangbanRiQi, "ddMMM", out dt);
            dt = dt.AddDays(day);
            // DayOfWeek.ToString gives the English day name, and its first two letters become the
            // new prefix, e.g. Wednesday gives "WE" after ToUpper.
            string week = dt.DayOfWeek.ToString();
            int year = dt.Year;
            // A two-digit year is added in ddMMMyy form only when the shifted date falls outside
            // the current year; otherwise ddMMM is kept. Invariant culture keeps the month
            // abbreviations in English.
            if (year == DateTime.Now.Year)
            {
                fi.hangBanRiQi = (week.Substring(0, 2) + dt.ToString("ddMMM", DateTimeFormatInfo.InvariantInfo)).ToUpper();
            }
            else
            {
                fi.hangBanRiQi = (week.Substring(0, 2) + dt.ToString("ddMMMyy", DateTimeFormatInfo.InvariantInfo)).ToUpper();
            }
            // Both times are cut to their first four characters, dropping the "/n" suffix from the
            // departure; daoDaShiJian must already hold at least four characters.
            fi.qiFeiShiJian = fi.qiFeiShiJian.Substring(0, 4);
            fi.daoDaShiJian = fi.daoDaShiJian.Substring(0, 4);
        }

        /// <summary>
        /// 克隆航班对象
        /// </summary>
        /// <returns></returns>
        public FlightInfo Clone()
        {
            // MemberwiseClone copies every field, and the members that would otherwise be shared
            // are then replaced: the connection is cloned recursively down the whole chain.
            FlightInfo clone = (FlightInfo)MemberwiseClone();
            if (clone.ZhongZhuangFlightInfo != null)
            {
                clone.ZhongZhuangFlightInfo = clone.ZhongZhuangFlightInfo.Clone();
            }
            // The clone always gets a new list with each CabinInfo cloned; a null source list
            // gives an empty list in the clone, not null.
            clone.CabinInfo = new List<CabinInfo>();
            if (this.CabinInfo != null)
            {
                foreach (CabinInfo ci in this.CabinInfo)
                {
                    clone.CabinInfo.Add(ci.Clone());
                }
            }
            return clone;
        }
        #region 分析航班航程类型
        /// <summary>
        /// 根据from to 分析航班类型
        /// </summary>
        /// <returns></returns>
        public static int FlightType(string fromto)
        {
            int flightType;
            // Classifies by the length of a string of three-letter city codes. Six characters is
            // 1. Nine characters is 2 when the first and last city match, e.g. "CANPEKCAN", and 3
            // otherwise, e.g. "CANPEKSHA". Any other length, including 3 or 12, is 4.
            if (fromto.Length == 6)
            {
                flightType = 1;//单程
            }
            else if (fromto.Length == 9)
            {
                if (fromto.Substring(0, 3) == fromto.Substring(6))//往返
                {
                    flightType = 2;//往返
                }
                else//缺口
                {
                    flightType = 3;//缺口
                }
            }
            else//复杂缺口
            {
                flightType = 4;//复杂缺口
            }
            return flightType;
        }
        /// <summary>
        /// 根据航班对象组分析航班类型
        /// </summary>
        /// <param name="flightInfo"></param>
        /// <returns></returns>
        public static int FlightType(FlightInfo[] flightInfo)
        {
            int flightType;
            // One segment gives 1. Two segments give 2 when the first FromTo equals the second
            // with its halves swapped, e.g. "CANPEK" and "PEKCAN", and 3 otherwise. An empty
            // array, or three or more segments, gives 4.
            if (flightInfo.Length == 1)
            {
                flightType = 1;//单程
            }
            else if (flightInfo.Length == 2)
            {
                if (flightInfo[0].FromTo == flightInfo[1].FromTo.Substring(3) + flightInfo[1].FromTo.Substring(0, 3))//往返
                {
                    flightType = 2;//往返
                }
                else//缺口
                {
                    flightType = 3;//缺口
                }
            }
            else//复杂缺口
            {
                flightType = 4;//复杂缺口
            }
            return flightType;
        }
        #endregion
    }

}
