/*
 * Parses the text of a PNR display into passengers, flight segments, ticket numbers, fares,
 * remarks and time limits. The constructor checks and normalises the raw text, splits it into
 * items and calls AnalyzeItems, which runs a fixed sequence of virtual extractors over the shared
 * pnrItems array. Each extractor claims the items its pattern matches by recording their indexes
 * in hasBeenAnalyze. An item is therefore consumed by the first extractor that matches it, and the
 * call order decides which extractor owns it. Passengers are parsed first because later extractors
 * offset item indexes by the passenger count and write ticket numbers into the Traveler entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using GARVENEX.CommonObject;
using GARVENEX.CommonFunction;
using GARVENEX.CarrierClass;
using DalbeRix;
using GARVENEX.MISATOR;

namespace GARVENEX.CommonObject.Objects
{
    /// <summary>
    /// Subclasses change parsing by overriding AnalyzeItems or individual Get methods. These run
    /// from the base constructor, so an override cannot rely on values the subclass assigns in its
    /// own constructor body.
    /// </summary>
    public class PNRInfoBase
    {
        /// <summary>
        /// 获取儿童的人数
        /// </summary>
        private int childCount;
        /// <summary>
        /// Set only by GetXNInfo, which counts SSR CHLD items; it stays 0 for a cancelled PNR or
        /// one built with the parameterless constructor.
        /// </summary>
        public int ChildCount { get { return childCount; } }


        /// <summary>
        /// Filled through the out parameter of EtermStringHelper.TrimPnrFirstLine when
        /// GetTravelerInfo parses the first item.
        /// </summary>
        private string headPNRStr = "";
        /// <summary>
        /// PNR的头部字符
        /// </summary>
        public string HeadPNRStr
        {
            get { return headPNRStr; }
            set { headPNRStr = value; }
        }
        
        private string pnr;
        /// <summary>
        /// PNR
        /// </summary>
        public string PNR
        {
            get { return pnr; }
            set { pnr = value; }
        }
        /// <summary>
        /// The constructor stores the text here after the success and cancel checks but before the
        /// remit flag is removed. GetFlightInfo reads the first segment from this unsplit text.
        /// </summary>
        private string pnrInfo;
        /// <summary>
        /// PNR里的航班信息，包含了K舱报价，换编码标识等
        /// </summary>
        public string PNRInfo
        {
            get { return pnrInfo; }
            set { pnrInfo = value; }
        }
        private string ezm;
        /// <summary>
        /// EZM
        /// </summary>
        public string Ezm
        {
            get { return ezm; }
            set { ezm = value; }
        }
        private string largePNR;
        /// <summary>
        /// 大编码内容
        /// </summary>
        public string LargePNR
        {
            get { return largePNR; }
            set { largePNR = value; }
        }
        private FlightInfo[] flightInfo;
        /// <summary>
        /// 航段
        /// </summary>
        public FlightInfo[] FlightInfo
        {
            get { return flightInfo; }
            set { flightInfo = value; }
        }
        private Traveler[] traveler;
        /// <summary>
        /// 旅客信息
        /// </summary>
        public Traveler[] Traveler
        {
            get { return traveler; }
            set { traveler = value; }
        }
        private string[] ctItems;
        /// <summary>
        /// CT信息
        /// </summary>
        public string[] CtItems
        {
            get { return ctItems; }
            set { ctItems = value; }
        }
        private string agenter;
        /// <summary>
        /// 出票人
        /// </summary>
        public string Agenter
        {
            get { return agenter; }
            set { agenter = value; }
        }
        private string agentInfo;

        public string AgentInfo
        {
            get { return agentInfo; }
            set { agentInfo = value; }
        }
        private string tktlInfo;
        /// <summary>
        /// 出票限时
        /// </summary>
        public string TktlInfo
        {
            get { return tktlInfo; }
            set { tktlInfo = value; }
        }
        private string adtkInfo;
        /// <summary>
        /// 自动出票内容
        /// </summary>
        public string AdtkInfo
        {
            get { return adtkInfo; }
            set { adtkInfo = value; }
        }
        private DateTime dzLimitTime;
        /// <summary>
        /// 特殊的出票限制时间
        /// </summary>
        public DateTime DzLimitTime
        {
            get
            {
                // Year 1 is the default DateTime, meaning nothing has been parsed or assigned yet.
                // A failed parse leaves the default in place, so parsing is retried on every read
                // until it succeeds or a value is set.
                if (dzLimitTime.Year == 1)
                {
                    try
                    {
                        // Takes the two digits and three letters that follow the word "date" and
                        // whitespace, ignoring case; for example "date 05JUN" yields "05JUN".
                        string datePart = Regex.Match(TktlInfo, @"(?<=(date)\s+)[0-9]{2}[a-zA-Z]{3}", RegexOptions.IgnoreCase).Value;
                        // Without such a match the date part is empty, and the last two digits of
                        // the first segment's departure year are used instead. A null TktlInfo or
                        // an empty FlightInfo throws inside the try, and the catch leaves the
                        // default value.
                        if (!Regex.IsMatch(datePart, @"[a-zA-Z]{3}", RegexOptions.IgnoreCase))
                        {
                            datePart += FlightInfo[0].LeaveTime.Year.ToString().Remove(0, 2);
                        }
                        // The time is the first "dd:dd" that directly follows a colon, together
                        // with the single non-colon character after it; TimeHelper.TryParse
                        // receives that text unchanged.
                        string timePart = Regex.Match(TktlInfo, @"(?<=:)\d{2}:\d{2}[^:]", RegexOptions.IgnoreCase).Value;
                        DateTime tmpDzTime;
                        // Only a successful parse is cached in the field.
                        if (TimeHelper.TryParse(datePart, timePart, out tmpDzTime))
                        {
                            dzLimitTime = tmpDzTime;
                        }
                    }
                    catch { }
                }
                return dzLimitTime;
            }
            set { dzLimitTime = value; }
        }
        private DateTime airLinesLimitDzTime;

        public DateTime AirLinesLimitDzTime
        {
            get
            {
                try
                {
                    //Y EX/25MAR/1632 自动出票
                    if (airLinesLimitDzTime.Year == 1)
                    {
                        // Expects a four-digit time, a slash, then a two-digit day and a
                        // three-letter month; for example "0930/05JUN" splits into time "0930" and
                        // date "05JUN". Without a match the value is empty and the split yields a
                        // single element, so reading temp[1] throws and the catch leaves the
                        // default.
                        string timePart = Regex.Match(adtkInfo, @"\d{4}/\d{2}[a-zA-Z]{3}", RegexOptions.IgnoreCase).Value;
                        string[] temp = timePart.Split('/');
                        string datePart = temp[1], timePart1 = temp[0];
                        DateTime tmpDzTime;
                        if (TimeHelper.TryParse(datePart, timePart1, out tmpDzTime))
                        {
                            airLinesLimitDzTime = tmpDzTime;
                        }
                    }
                }
                catch { }
                return airLinesLimitDzTime;
            }
            set { airLinesLimitDzTime = value; }
        }

        private string patString;

        public string PatString
        {
            get { return patString; }
            set { patString = value; }
        }
        private PnrMoney pnrMoney;
        /// <summary>
        /// PNR里的价格
        /// </summary>
        public PnrMoney PnrMoney
        {
            get { return pnrMoney; }
            set { pnrMoney = value; }
        }
        private PnrMoney babyMoney;
        /// <summary>
        /// PNR里的价格
        /// </summary>
        public PnrMoney BabyMoney
        {
            get { return babyMoney; }
            set { babyMoney = value; }
        }
        private bool remited;
        /// <summary>
        /// 是否央控解封的标记
        /// </summary>
        public bool Remited
        {
            get { return remited; }
            set { remited = value; }
        }
        private bool cancelled;
        /// <summary>
        /// 是否取消的标记
        /// </summary>
        public bool Cancelled
        {
            get { return cancelled; }
            set { cancelled = value; }
        }
        #region 团队信息
        private bool isTeam;
        /// <summary>
        /// 是否团队标记
        /// </summary>
        public bool IsTeam
        {
            get { return isTeam; }
            set { isTeam = value; }
        }
        private string teamName;
        /// <summary>
        /// 团队名称
        /// </summary>
        public string TeamName
        {
            get { return teamName; }
            set { teamName = value; }
        }
        private int teamCount;
        /// <summary>
        /// 团队人数
        /// </summary>
        public int TeamCount
        {
            get { return teamCount; }
            set { teamCount = value; }
        }
        private int nameCount;
        /// <summary>
        /// 团队姓名组数
        /// </summary>
        public int NameCount
        {
            get { return nameCount; }
            set { nameCount = value; }
        }
        #endregion
        private string officeNum;
        /// <summary>
        /// Office号
        /// </summary>
        public string OfficeNum
        {
            get { return officeNum; }
            set { officeNum = value; }
        }
        private string ei;
        /// <summary>
        /// EI信息
        /// </summary>
        public string Ei
        {
            get { return ei; }
            set { ei = value; }
        }


        #region 内部对象
        /// <summary>
        /// pnr的每一项
        /// </summary>
        protected string[] pnrItems;

        /// <summary>
        /// 已经被分析的pnrItems的索引
        /// </summary>
        protected ArrayList hasBeenAnalyze;
        #endregion

        /// <summary>
        /// Leaves every field at its default: no items are analysed, and Traveler and FlightInfo
        /// stay null.
        /// </summary>
        public PNRInfoBase() { }

        /// <summary>
        /// PNR构造方法
        /// </summary>
        /// <param name="pnrString"></param>
        public PNRInfoBase(string pnrString)
        {
            //PNR不成功
            if (!Config.CmdRunSuccess(pnrString))
            {
                // A failed command response aborts construction, and the exception carries the
                // whole response text.
                throw new TELSANOException(pnrString);
            }

            //-----0，检验无效PNR
            if (pnrString.Contains(Config.pnrCanceledFlag))
            {
                // A cancelled PNR sets only this flag; PNRInfo, Traveler, FlightInfo and every
                // other field keep their defaults.
                Cancelled = true;
                return;
            }

            this.pnrInfo = pnrString;

            //---1，去掉央控字眼
            if (pnrString.Contains(Config.pnrRemitFlag))
            {
                // The flag text is removed wherever it occurs, and leading whitespace is trimmed
                // so the head line begins the string again.
                pnrString = pnrString.Replace(Config.pnrRemitFlag, "").TrimStart();
                remited = true;
            }

            // The text gets a single repair pass through DelUselessEnter, and only when no text
            // matches Config.flightInfoRegStr. If a match is still missing after that, the PNR is
            // rejected with the same exception as a failed command.
            if (!new Regex(Config.flightInfoRegStr, RegexOptions.IgnoreCase).IsMatch(pnrString))
            {
                pnrString = EtermStringHelper.DelUselessEnter(pnrString);
            }
            if (!new Regex(Config.flightInfoRegStr, RegexOptions.IgnoreCase).IsMatch(pnrString))
            {
                throw new TELSANOException(pnrString);
            }

            //---3，查找CT和TC项，并替换回行结束标记，同时排除频道项等影响
            try
            {
                // Searches the text before the first segment match, right to left, for the last
                // token of two digits followed by three letters. A carriage return is inserted
                // before that token unless one is already there, so the token starts its own line.
                // If the prefix has no such token, the index is 0, reading the character before it
                // throws, and the catch leaves the text unchanged.
                string pnrString2 = pnrString.Substring(0, new Regex(Config.flightInfoRegStr, RegexOptions.IgnoreCase).Match(pnrString).Index).TrimEnd();
                Regex reg = new Regex(@"\d{2}[a-zA-z]{3}", RegexOptions.RightToLeft);
                int index = reg.Match(pnrString2).Index;
                if (pnrString[index - 1] != '\r')
                {
                    pnrString = pnrString.Insert(index, "\r");
                }

            }
            catch (Exception ex)
            {
            }

            //删除IG中的所有换行
            pnrString = EtermStringHelper.LineAdjust2(pnrString);
            //旅客姓名是以换行来分割两个名字的
            pnrString = EtermStringHelper.RemoveReturnFromName(pnrString);
            //---4，按换行格式化字符串
            pnrString = pnrString.TrimEnd().Replace('\n', '\r');

            // Created fresh for each parse. It holds boxed int indexes into pnrItems and is shared
            // by every extractor through GetPNRMatchItems and the segment and agent readers.
            hasBeenAnalyze = new ArrayList();

            // Matches the whitespace between the last non-space character and one of the listed
            // code suffixes at the very end of the text; $ without Multiline anchors to the end of
            // the whole string. For example, text ending "X  -BJS123" yields the separator "  ".
            Regex lineEndReg = new Regex(@"(?<=\S)\s*(?=((ZJ-\w{6})|(-BJS\d{3})|(\d+-ctu\d{3})|(\d+-(HUA|WUH|UAB|XMN)\d{3}))\s*$)");
            MatchCollection mc = lineEndReg.Matches(pnrString);
            //没有行尾标记时按行分割，否则空的分隔符会按空白把记录拆成单词
            string[] tmpStrArray = mc.Count == 0 ? new string[] { "\r" } : new string[mc.Count];
            for (int i = 0; i < mc.Count; i++)
            {
                tmpStrArray[i] = mc[i].Value;
            }
            //---5，分割字符串
            this.pnrItems = pnrString.Split(tmpStrArray, StringSplitOptions.RemoveEmptyEntries);

            // pnrItems must be assigned before this call, because every extractor reads it.
            AnalyzeItems();

            // After this line pnrItems is null for the rest of the object's life. Methods that
            // read it, such as GetRealPNRItem, therefore only work when called from inside
            // AnalyzeItems.
            pnrItems = null;
        }

        /// <summary>
        /// 解析pnr项
        /// </summary>
        protected virtual void AnalyzeItems()
        {
            //---1，获取旅客信息
            traveler = GetTravelerInfo(pnrItems);

            //---5，出票时限、航班信息
            GetFlightInfo();
            // The remaining calls share hasBeenAnalyze, so an item claimed earlier is invisible to
            // later calls. For example, an RM item taken here or by GetRMK is never seen by
            // GetAgentInfo, whose pattern also starts with RM. Only the Traveler result is kept;
            // the other calls matter for the items they claim and the fields they set.
            GetRMKMP();
            GetRMK();
            // Examines only the final item and claims it when it matches, before the pattern-based
            // extractors below run.
            GetAgent();
            GetFoidInfo();
            GetADTKInfo();
            GetTKNEInfo();
            // GetTKTInfo runs before GetSSRInfo and GetOSIInfo, and those later calls append
            // further numbers to the same passenger ticket lists.
            GetTKTInfo();
            GetTKTLInfo();
            GetSSRInfo();
            GetAgentInfo(); //出票信息

            //---8，票价
            GetFNInfo();
            // FN runs before FC. GetFNInfo overwrites PnrMoney and BabyMoney on every match, while
            // GetFCInfo only fills whichever is still null, so an FN price takes precedence.
            GetFCInfo();
            GetFPInfo();
            GetEIInfo();
            GetOSIInfo();
            // GetXNInfo indexes Traveler by the number it parses, so it depends on GetTravelerInfo
            // having built the array.
            GetXNInfo();

            //---7，获取TC信息
            GetTC();

            //---8，获取CT信息
            GetCT();
        }

        #region 获取项
        /// <summary>
        /// 获取CT项
        /// </summary>
        /// <returns></returns>
        protected virtual PNRItemInfo[] GetCT()
        {
            // Items are trimmed before matching, so the leading \s* never has anything to match.
            // The pattern is case-sensitive because GetPNRMatchItems passes no regex options.
            string regText = @"^\s*CT";

            return GetPNRMatchItems(regText);
        }
        /// <summary>
        /// 获取TC项
        /// </summary>
        /// <returns></returns>
        protected virtual PNRItemInfo[] GetTC()
        {
            string regText = @"^\s*TC";

            return GetPNRMatchItems(regText);
        }

        /// <summary>
        /// 获取出票信息
        /// </summary>
        /// <returns></returns>
        protected virtual PNRItemInfo[] GetAgentInfo()
        {
            // The bracket is a character class of whitespace, '*' and '=', so any run of those
            // characters may sit between RM and one of the three listed remark texts.
            string regText = @"^\s*RM[\s*=\s*]*((\[AUTOPRICING\s+ADULT\])|(\+▲出票时限)|(PT:婴儿[0-9]-[0-9]折))";

            return GetPNRMatchItems(regText);
        }

        /// <summary>
        /// 获取出票人
        /// </summary>
        /// <returns></returns>
        protected virtual PNRItemInfo[] GetAgent()
        {
            string lastItem = pnrItems[pnrItems.Length - 1];
            // The last item is claimed when it ends with "PRICE:/" followed by exactly seven
            // letters, digits or slashes; the returned item holds only those seven characters.
            Regex reg = new Regex(@"(?is)(?<=PRICE:/)[a-z0-9/]{7}$", RegexOptions.IgnoreCase);
            if (reg.IsMatch(lastItem))
            {
                // The index uses the same offset as GetPNRMatchItems, the item position plus the
                // passenger count; for example, 2 passengers and 10 items give 11.
                PNRItemInfo[] pii = new PNRItemInfo[] { new PNRItemInfo(reg.Match(lastItem).Value, this.Traveler.Length + pnrItems.Length - 1) };
                hasBeenAnalyze.Add(pnrItems.Length - 1);
                return pii;
            }
            return new PNRItemInfo[0];
        }

        /// <summary>
        /// 获取航班信息
        /// </summary>
        /// <returns>被分析的最后一个pnrItem的indexInPnr</returns>
        protected virtual int GetFlightInfo()
        {
            // Starts at the number of items claimed so far, which is 1 after GetTravelerInfo, so
            // segments are expected to begin with the item right after the head. This starting
            // index is the value the method returns.
            int lastFlightIndex = hasBeenAnalyze.Count;

            int flightIndex = lastFlightIndex;

            ArrayList flightInfo = new ArrayList();
            Regex flightReg = new Regex(Config.flightInfoRegStr, RegexOptions.IgnoreCase);
            // The first segment comes from the first match anywhere in the unsplit PNRInfo text.
            // Later segments come from consecutive pnrItems, and the loop ends at the first item
            // that does not match the segment pattern.
            string testString = pnrInfo;
            while (flightReg.IsMatch(testString))
            {
                //匹配航段
                testString = flightReg.Match(testString).ToString();

                FlightInfo tmpFlightInfo = new FlightInfo();
                // Fields are read from fixed columns of the matched text: flight number in 1–8,
                // cabin at 9, date in 13–21, city pair in 22–27, status in 29–30, seat count in
                // 31–33, departure time in 35–38 and arrival time in 40–43.
                tmpFlightInfo.FlightNum = tmpFlightInfo.FlightNum = testString.Substring(1, 8).Trim();//航班号
                // An ARNK segment ends the whole scan. It advances the index by one but is neither
                // added nor claimed, and no later segment is read.
                if (tmpFlightInfo.FlightNum.Contains("ARNK"))
                {
                    flightIndex++;
                    break;
                }

                if (tmpFlightInfo.CabinInfo == null)
                {
                    tmpFlightInfo.CabinInfo = new List<CabinInfo>();
                }
                tmpFlightInfo.CabinInfo.Add(new CabinInfo()
                {
                    cabinName = testString.Substring(9, 1)
                });
                tmpFlightInfo.FromTo = testString.Substring(22, 6);//城市对
                // The status is read only when the line is longer than 31 characters and column 29
                // holds a character above code 33, so a space or '!' there leaves status unset.
                if (testString.Length > 31 && testString[29] > 33)
                {
                    tmpFlightInfo.status = testString.Substring(29, 2);
                }
                if (testString.Length > 32)
                {
                    try
                    {
                        // A seat count that is not numeric is ignored, and orderCount keeps its
                        // default.
                        tmpFlightInfo.orderCount = Convert.ToInt32(testString.Substring(31, 3).Trim());
                    }
                    catch
                    {
                    }
                }
                string datePart = testString.Substring(13, 9).Trim();
                string startTime = string.Empty, endTime = string.Empty;
                if (testString.Length > 40)
                {
                    startTime = testString.Substring(35, 4);//起飞时间
                    //            0         1         2         3         4         5         6
                    //            0123456789012345678901234567890123456789012345678901234567890123456789
                    // 1     3W6621 U   17MAR JE
                    //SYD MU  6 328      S3  0945 1230 17MAR/E*G9EWFS
                }

                if (testString.Length > 45)
                {
                    endTime = testString.Substring(40, 4);//到达时间
                }
                try
                {
                    DateTime startDateTime;
                    DateTime endDateTime;
                    // The TryParse results are not checked. LeaveTime and ArriveTime receive
                    // whatever the out values hold, including when a line was too short for its
                    // time to be read and an empty string was passed.
                    TimeHelper.TryParse(datePart, startTime, out startDateTime);
                    TimeHelper.TryParse(datePart, endTime, out endDateTime);
                    tmpFlightInfo.LeaveTime = startDateTime;
                    tmpFlightInfo.ArriveTime = endDateTime;
                }
                catch (Exception ex)
                {
                }

                //判断是否为ET
                if (testString.Length > 55 && testString.Substring(54, 1) == "E")
                {
                    tmpFlightInfo.IsET = true;
                }
                //起止航站楼
                if (testString.Length > 58)
                {
                    try
                    {
                        // '-' placeholders and spaces are trimmed from both terminal codes, so a
                        // column holding "--" gives an empty terminal.
                        tmpFlightInfo.BeginTerminal = testString.Substring(56, 2).Trim('-').Trim();
                        tmpFlightInfo.EndTerminal = testString.Substring(58, 2).Trim('-').Trim();
                    }
                    catch { }
                }
                if (testString.Length > 71)
                {
                    //B2F TKT  1Y2F2F1Y3B1Y0B1B4>8R/2R/2R/1R/3B/1R/0R/4<ÎT73ÊB2Z9  709BT
                    tmpFlightInfo.tktStatus = testString.Substring(68, 3).Trim();
                }
                // A leading '*' marks a code-share number. IsShare is set only when the same text
                // starts with "OPERATED BY" and a carrier and number follow, but the '*' is
                // stripped either way.
                if (tmpFlightInfo.FlightNum.StartsWith("*"))
                {
                    //共享航班
                    Regex regex = new Regex(@"(?<=^\s*OPERATED BY )[a-zA-Z']{2,}\s+[a-zA-Z]{2,}", RegexOptions.IgnoreCase);
                    if (regex.IsMatch(testString))
                    {
                        tmpFlightInfo.IsShare = true;
                        tmpFlightInfo.ShareFlightNum = regex.Match(testString).Value;
                    }
                    tmpFlightInfo.FlightNum = tmpFlightInfo.FlightNum.TrimStart('*');
                }

                // One-based position within pnrItems, so the first segment after the head gets 2;
                // unlike GetPNRMatchItems, the passenger count is not added.
                tmpFlightInfo.indexInPnr = flightIndex + 1;
                flightInfo.Add(tmpFlightInfo);
                // Claiming the item keeps later extractors from matching it.
                hasBeenAnalyze.Add(flightIndex);

                flightIndex++;
                if (flightIndex >= pnrItems.Length)
                {
                    break;
                }
                // The loop continues only if this next item itself matches the segment pattern;
                // the match text then replaces the item text.
                testString = pnrItems[flightIndex];
            }

            // FlightInfo is replaced even when no segment was read, which leaves an empty array.
            this.flightInfo = (FlightInfo[])flightInfo.ToArray(typeof(FlightInfo));
            return lastFlightIndex;
        }

        /// <summary>
        /// 获取价格预算项
        /// </summary>
        /// <returns></returns>
        protected virtual PNRItemInfo[] GetRMKMP()
        {
            string regText = @"^\s*RM\s*⊙MP";

            return GetPNRMatchItems(regText);
        }
        /// <summary>
        /// 获取RMK项
        /// </summary>
        /// <returns></returns>
        protected virtual PNRItemInfo[] GetRMK()
        {
            string regText = @"^\s*RM[\s*:\s*]*(Power\s+by\s+TravelSky)|(WUH\s+OFFICE)";
            return GetPNRMatchItems(regText);
        }
        /// <summary>
        /// 获取RM项
        /// </summary>
        /// <returns></returns>
        protected virtual PNRItemInfo[] GetRMKAll()
        {
            // Not called by the base AnalyzeItems. An override that calls it before the narrower
            // RM extractors would claim every RM item first.
            string regText = @"^\s*RM[\s*:\s*]*";
            return GetPNRMatchItems(regText);
        }
        /// <summary>
        /// FOID项
        /// </summary>
        /// <returns></returns>
        protected virtual PNRItemInfo[] GetFoidInfo()
        {
            // [\sKKI] is a character class, so up to five spaces, 'K' or 'I' characters may follow
            // "SSR FOID" before the carrier letters and the trailing "1" with 'i', '|' or 'k'.
            string regText = @"^\s*SSR FOID[\sKKI]{0,5}[a-zA-Z]{0,2}[\s/]{0,2}(1\s*[i|k])";
            return GetPNRMatchItems(regText);
        }

        /// <summary>
        /// ADTK项
        /// </summary>
        /// <returns></returns>
        protected virtual PNRItemInfo[] GetADTKInfo()
        {
            string regText = @"^\s*ADTK[\s*:\s*]*";
            return GetPNRMatchItems(regText);
        }
        /// <summary>
        /// TKNE项
        /// </summary>
        /// <returns></returns>
        protected virtual PNRItemInfo[] GetTKNEInfo()
        {
            // The named group TKID covers TKNE, whitespace, and everything up to and including the
            // first slash; callers receive only this matched text.
            string regText = @"^\s*TK[\s*:\s*]*((?<TKID>TKNE\s+[^/]+/))";
            return GetPNRMatchItems(regText);
        }

        /// <summary>
        /// 获取SSR航空票号项
        /// </summary>
        /// <returns></returns>
        protected virtual PNRItemInfo[] GetSSRInfo()
        {

            // .+ makes the returned text run to the end of the item, so the number pattern below
            // sees the whole SSR line.
            string regText = @"^SSR\sTKNE\s\w\w\sHK1.+";
            PNRItemInfo[] pnrItemInfos = GetPNRMatchItems(regText);

            // Group 1 is the two characters before HK1, group 2 the first digit run after HK1 and
            // at least one non-digit, and group 3 up to two digits after a following slash. They
            // are passed to GenerateTicketNum as head, body and tail.
            string tnReg = @"\s(\w\w)\sHK1[^\d]+(\d+)(?:/(\d{0,2}))?";
            Regex reg1 = new Regex(tnReg, RegexOptions.IgnoreCase);

            int flag = 0;
            foreach (PNRItemInfo pnrItemInfo in pnrItemInfos)
            {
                if (reg1.IsMatch(pnrItemInfo.pnrItemStr))
                {
                    GroupCollection groups = reg1.Match(pnrItemInfo.pnrItemStr).Groups;

                    string headPart = groups[1].Value;
                    string bodyPart = groups[2].Value;
                    string tailPart = groups[3].Value;
                    long firstTNum;
                    long count;
                    GenerateTicketNum(headPart, bodyPart, tailPart, out firstTNum, out count);


                    //分配票号
                    for (int i = 0; i < count && this.Traveler.Length > 0 && this.Traveler.Length > flag; i++)
                    {
                        string tmpFullTNum = (firstTNum + i).ToString();
                        // A single passenger receives every number in the range, with duplicates
                        // skipped. With several passengers, flag carries over between items, so
                        // numbers go to consecutive passengers and stop once each passenger has
                        // one.
                        if (this.Traveler.Length == 1)
                        {
                            if (!this.Traveler[0].TicketNum.Contains(tmpFullTNum))
                            {
                                this.Traveler[0].TicketNum.Add(tmpFullTNum);
                            }
                        }
                        else
                        {
                            this.Traveler[flag].TicketNum.Add(tmpFullTNum);
                            flag++;
                        }
                    }
                }
            }
            return pnrItemInfos;
        }

        /// <summary>
        /// 获取TKTL
        /// </summary>
        /// <returns></returns>
        protected virtual PNRItemInfo[] GetTKTLInfo()
        {
            string regText = @"^\s*TK[\s*:\s*]*((?<TKID>TKTL[/0-9a-zA-Z]+))";
            return GetPNRMatchItems(regText);
        }

        /// <summary>
        /// 根据正则获取PNR项
        /// </summary>
        /// <param name="regText"></param>
        /// <returns></returns>
        private PNRItemInfo[] GetPNRMatchItems(string regText)
        {
            // Scans every unclaimed item, trimming trailing '+' and '-' and then surrounding
            // whitespace, and claims each match. pnrItemStr holds only the matched text, not the
            // whole item. index is the item position plus the passenger count, so item 3 with 2
            // passengers gives 5; GetRealPNRItem reverses this.
            ArrayList tmpPNRItemList = new ArrayList();
            Regex tmpReg = new Regex(regText);
            for (int i = 0; i < pnrItems.Length; i++)
            {
                if (!hasBeenAnalyze.Contains(i))
                {
                    Match m = tmpReg.Match(pnrItems[i].TrimEnd(new char[] { '+', '-' }).Trim());
                    if (m.Success)
                    {
                        tmpPNRItemList.Add(new PNRItemInfo(m.Value, i + this.Traveler.Length));
                        hasBeenAnalyze.Add(i);
                    }
                }
            }
            return (PNRItemInfo[])tmpPNRItemList.ToArray(typeof(PNRItemInfo));
        }

        /// <summary>
        /// 把PNR里的团队情况赋值给参数
        /// </summary>
        /// <param name="tn"></param>
        /// <param name="tc"></param>
        /// <param name="nc"></param>
        /// <param name="tf"></param>
        public void SetTeamArgs(ref string tn, ref int tc, ref int nc, ref bool tf)
        {
            // For a non-team PNR the arguments are left untouched, so callers keep their initial
            // values.
            if (isTeam)
            {
                tn = teamName; tc = teamCount; nc = nameCount; tf = true;
            }
        }
        #endregion

        /// <summary>
        /// 将旅客姓名项分割开
        /// </summary>
        /// <param name="pnrItems"></param>
        /// <returns></returns>
        protected virtual Traveler[] GetTravelerInfo(string[] pnrItems)
        {
            //1)--------------提取出头部之后如果还有姓名项则筛选--------------

            hasBeenAnalyze.Add(0);
            //----------------提取出头部信息--------------------

            string headString = pnrItems[0].TrimEnd(Config.formatEnd);
            // The first item is the head. Trailing Config.formatEnd characters are trimmed, its
            // leading header is moved into HeadPNRStr, and the rest, holding names and the record
            // code, is written back into the item.
            headString = EtermStringHelper.TrimPnrFirstLine(headString, out headPNRStr);//头部字符串，含航班信息
            pnrItems[0] = headString;

            //----------------判断是不是团队编码--------------------
            Regex teamReg = new Regex(@"NG/\d{2}\s+GP/\d{2}", RegexOptions.IgnoreCase);
            Traveler[] travelers = null;
            // A head containing "NG/dd GP/dd" marks a team record. NG gives the number of name
            // groups, which sizes Traveler, and GP gives TeamCount; each is limited to two digits.
            if (teamReg.IsMatch(headString))
            {
                isTeam = true;
                Regex nameReg = new Regex(@"(?<=NG/)\d{2}", RegexOptions.IgnoreCase);
                nameCount = int.Parse(nameReg.Match(headString).Value);
                Regex countReg = new Regex(@"(?<=GP/)\d{2}", RegexOptions.IgnoreCase);
                teamCount = int.Parse(countReg.Match(headString).Value);

                //填充旅客的人数
                travelers = new Traveler[nameCount];
                for (int i = 0; i < travelers.Length; i++)
                {
                    // Every slot gets a placeholder with an empty name, so none is null even if
                    // fewer names follow.
                    travelers[i] = new Traveler("");
                }
                //提取出团队名称
                Regex tempReg = new Regex(string.Format(@"\d{{{0}}}([a-z]|[A-Z]|(/)|(\.)|(\s)|(')|(-))*?/", teamCount) + @"((S\d|I\d))?", RegexOptions.IgnoreCase);
                teamName = tempReg.Match(headString).Value;
                //提取PNR
                Regex pnrReg = new Regex(@"\s[a-zA-Z0-9]{6}\s", RegexOptions.IgnoreCase);
                // The record code is the first six-character alphanumeric run enclosed by
                // whitespace. Format characters are trimmed, and anything past six characters is
                // dropped.
                PNR = pnrReg.Match(headString).Value.Trim(Config.formatEnd);
                if (PNR.Length > 6)
                {
                    PNR = PNR.Substring(0, 6);
                }
                //剩余姓名信息
                pnrItems[0] = teamReg.Replace(headString, "").Trim();
            }
            //----------------分割旅客的姓名项--------------------

            //头部没有姓名项
            if (pnrItems[0] == "")
            {
                // When nothing is left after the header, a team record returns its placeholders
                // and a non-team record returns null, so Traveler stays null.
                return travelers;
            }

            pnrItems[0] = EtermStringHelper.EtermString2String(pnrItems[0]);

            // Splits on passenger sequence numbers of one or two digits that are followed by a
            // non-letter, whitespace, or INF.
            Regex noReg = new Regex(@"(\b|\s)\d{1,2}((?![a-zA-Z])|(\s)|(INF))");

            string[] nameArray = noReg.Split(pnrItems[0].TrimStart());
            string[] nameArray2;
            // Text that starts with a sequence number yields a blank first element, which is
            // dropped; the remaining pieces are trimmed at the end.
            if (nameArray[0].Trim() == "")
            {
                nameArray2 = new string[nameArray.Length - 1];
                for (int i = 1; i < nameArray.Length; i++)
                {
                    nameArray2[i - 1] = nameArray[i].TrimEnd();
                }
            }
            else
            {
                nameArray2 = nameArray;
            }

            // A non-team record gets one passenger per name piece. A team record keeps its
            // NG-sized array and fills all but the last slot from the same pieces.
            if (!isTeam)
            {
                travelers = new Traveler[nameArray2.Length];
            }

            // Stops before the last slot, because the final piece still carries the record code.
            for (int i = 0; i < travelers.Length - 1; i++)
            {
                //去掉序号
                string tmpName = nameArray2[i].Trim();

                travelers[i] = new Traveler(tmpName);
            }
            //最后一个由于没加序号进行分割，所以编码也一起分割了出来，需要重新提取编码
            string lastName = "";
            if (!isTeam)
            {
                // 最后一个姓名退出了出去,则需要移除PNR编码
                string tmpString2 = nameArray2[nameArray2.Length - 1];

                string[] tmpStrs = tmpString2.Split(new string[] { @" " }, StringSplitOptions.RemoveEmptyEntries);
                // The last space-separated token of the final piece is the record code, and the
                // name is the text before the code's last occurrence. For example, "NAME/A ABC123"
                // gives PNR "ABC123" and the last name "NAME/A".
                PNR = tmpStrs[tmpStrs.Length - 1].Trim(Config.formatEnd);
                if (PNR.Length > 6)
                {
                    PNR = PNR.Substring(0, 6);
                }
                lastName = tmpString2.Substring(0, tmpString2.LastIndexOf(PNR)).Trim();
            }
            else
            {
                // A team record already took the code from the head, so the code is only removed
                // from the final piece here.
                lastName = nameArray2[nameArray2.Length - 1].Replace(PNR, "").Trim();
            }

            travelers[travelers.Length - 1] = new Traveler(lastName);

            return travelers;
        }

        /// <summary>
        /// 如果是F(|/FC有时候F|开头的项中有大人的票价)项则也要获取
        /// </summary>
        protected virtual PNRItemInfo[] GetFCInfo()
        {
            string regText = @"^\s*F[C|/]|F\|";
            PNRItemInfo[] pnrItemInfos = GetPNRMatchItems(regText);
            foreach (PNRItemInfo pnrItemInfo in pnrItemInfos)
            {
                string subString = pnrItemInfo.pnrItemStr;

                // An item matching the ET/TC/TSC pattern fills BabyMoney, and one matching the
                // APINFANT pattern fills PnrMoney. Each is set only while still null, so the first
                // match wins and values from GetFNInfo are kept.
                Regex priceReg = new Regex(@"(?i)(?<FareType>(?<=/)ADULT(?=/FCNY))/FC(NY|CNY|USD)[\d\.]+/ET(\w{2})?\s*/TC(NY|CNY)\d+\s*/TSC(NY|CNY)\d+", RegexOptions.IgnoreCase);
                Regex fareBasisReg = new Regex(@"(?i)(?<FareType>(?<=/)ADULT(?=/FCNY))/FC(NY|CNY|USD)[\d\.]+/APINFANT(?=/FCNY)", RegexOptions.IgnoreCase);

                //婴儿票价
                if (priceReg.IsMatch(subString) && babyMoney == null)
                {
                    babyMoney = new PnrMoney(subString);
                }
                //普通票价
                else if (fareBasisReg.IsMatch(subString) && pnrMoney == null)
                {
                    pnrMoney = new PnrMoney(subString);
                }
            }
            return pnrItemInfos;
        }

        /// <summary>
        /// 如果存在婴儿票，则下面的FN项也是给婴儿票
        /// </summary>
        protected virtual PNRItemInfo[] GetFNInfo()
        {
            string regText = @"^\s*FN\|";
            PNRItemInfo[] pnrItemInfos = GetPNRMatchItems(regText);
            foreach (PNRItemInfo pnrItemInfo in pnrItemInfos)
            {
                string subString = pnrItemInfo.pnrItemStr;

                Regex priceReg = new Regex(@"(?i)(?<FareType>(?<=/)ADULT(?=/FCNY))/FC(NY|CNY|USD)[\d\.]+/ET(\w{2})?\s*/TC(NY|CNY)\d+\s*/TSC(NY|CNY)\d+", RegexOptions.IgnoreCase);
                Regex fareBasisReg = new Regex(@"(?i)(?<FareType>(?<=/)ADULT(?=/FCNY))/FC(NY|CNY|USD)[\d\.]+/APINFANT(?=/FCNY)", RegexOptions.IgnoreCase);

                //婴儿票价
                if (priceReg.IsMatch(subString))
                {
                    // Unlike GetFCInfo, every match overwrites, so the last matching FN item wins.
                    babyMoney = new PnrMoney(subString);
                }
                //普通票价
                else if (fareBasisReg.IsMatch(subString))
                {
                    pnrMoney = new PnrMoney(subString);
                }

            }
            return pnrItemInfos;
        }

        /// <summary>
        /// 如果存在于FC一样的FP项，則FP项也是为大人设计的项
        /// </summary>
        protected virtual PNRItemInfo[] GetFPInfo()
        {
            string regText = @"^\s*FP";
            return GetPNRMatchItems(regText);
        }

        /// <summary>
        /// HO收集EI
        /// </summary>
        /// <returns></returns>
        protected virtual PNRItemInfo[] GetEIInfo()
        {
            string regText = @"^\s*EI";
            return GetPNRMatchItems(regText);
        }
        /// <summary>
        /// 获取航空公司票号
        /// </summary>
        /// <returns></returns>
        protected virtual PNRItemInfo[] GetTKTInfo()
        {
            // Matches TK or TKT, an optional day and month, a slash, a carrier field, then a 10-
            // or 13-character ticketNum followed by an optional digit and a slash.
            string regText = @"^(TK[T]{0,1}\s*\d{0,2}[a-zA-Z]{3}\s*/(\d[a-zA-Z]{2}|\w{2}))(?<ticketNum>\w{10}|\w{13})\d?/";

            PNRItemInfo[] tnInfos = GetPNRMatchItems(regText);
            //以防pnr内没有tk项，则FN项或FC项内就会带有票号
            if (tnInfos.Length == 0)
            {
                // Used only when no TK item matched: an FN item with at least three '-'-separated
                // parts followed by a 10-character number.
                regText = @"^FN/(.+?-[^-]){3,}-(?<ticketNum>\w{10})/";
                tnInfos = GetPNRMatchItems(regText);
            }
            //分配票号
            Regex Reg1 = new Regex(@"((?<ticketNum>\d{10})(?<count>/\d{1,2})?)|((?<ticketNum>\d{10})(?<count>.\d{1})?)", RegexOptions.IgnoreCase);//新的票号分配正则 2015-03-03
            Regex reg2 = new Regex(@"(?<count>(?<=/)\d{1,2})(?!-)", RegexOptions.IgnoreCase);
            Regex reg3 = new Regex(@"(?!\d{10})((?<=N)((-(?<nameNum>\d{1,})*))|((?<nameNum>\d{1,})*))", RegexOptions.IgnoreCase);//尾部票号支持为N


            // Numbers are distributed only when ticket items outnumber passengers. Otherwise the
            // matched items are returned, and no passenger receives a number from this method.
            if (traveler.Length < tnInfos.Length)
            {
                //出票未及时，导致TK的票已过期，不编码至pnr，所以预留重新出票的票号
                foreach (PNRItemInfo pnrItemInfo in tnInfos)
                {
                    // Each item is handled in its own try, so a failure skips that item and keeps
                    // earlier assignments.
                    string subString = pnrItemInfo.pnrItemStr.TrimEnd();
                    try
                    {
                        string ticketStr = "";
                        int count = 1;
                        if (reg3.IsMatch(subString))
                        {
                            Regex regCount = new Regex(@"((?<=/)\d{1,2})|((?<=\.)\d{1,2})", RegexOptions.IgnoreCase);
                            Regex regNameNum = new Regex(@"(?<=N-)\d{1,2}|(?<=N)\d{1,2}", RegexOptions.IgnoreCase);
                            string ticketHead = regNameNum.Match(subString).Value.Replace("'", "");
                            Regex ticketTailReg = new Regex(@"(?<=(\w{7}))\d{1,}", RegexOptions.IgnoreCase);
                            string ticketTail = ticketTailReg.Match(subString).Value;
                            Regex firstTicketReg = new Regex(@"(?<=(\w{8}))\d{1,}", RegexOptions.IgnoreCase);
                            string firstTKNum = firstTicketReg.Match(subString).Value;

                            // headPart and first split the starting number at the tail's length,
                            // and a start tail larger than the given tail means the range wrapped,
                            // so headPart is incremented. For example, start 7812345678998 with
                            // tail 01 gives 98 > 1, so headPart becomes 78123456790 and the end is
                            // 7812345679001, four numbers.
                            string headPart = firstTKNum.Substring(0, firstTKNum.Length - ticketTail.Length);
                            long first = System.Convert.ToInt64(firstTKNum.Substring(firstTKNum.Length - ticketTail.Length));
                            long second = System.Convert.ToInt64(ticketTail);
                            if (first > second)
                            {
                                headPart = (Convert.ToInt64(headPart) + 1).ToString();
                            }
                            string lastTKNum = headPart + ticketTail;

                            int kk = 0;
                            int mm = 0;
                            // With a count after '/' or '.', the whole range is collected into a
                            // comma list for one passenger. Without a count, numbers go to
                            // passengers in turn, and any number beyond the passenger total pushes
                            // the whole item text onto the first passenger.
                            while (Convert.ToInt64(firstTKNum) + kk <= Convert.ToInt64(lastTKNum))
                            {
                                if (regCount.IsMatch(subString))
                                {
                                    count = int.Parse(regCount.Match(subString).Value);
                                    ticketStr = ticketStr + "," + ticketHead + (Convert.ToInt64(firstTKNum) + kk).ToString();
                                }
                                else
                                {
                                    if (kk < traveler.Length)
                                    {
                                        this.Traveler[mm].TicketNum.Add(ticketHead + (Convert.ToInt64(firstTKNum) + kk).ToString());
                                        mm++;
                                    }
                                    else
                                    {
                                        traveler[0].TicketNum.Add(subString.Replace("'", ""));
                                    }
                                }
                                kk++;
                            }
                        }
                        ticketStr = ticketStr.TrimStart(',');
                        // A count after a slash that is not followed by '-' replaces the default
                        // of 1 and selects the passenger at count - 1. A count above the passenger
                        // total also stores the raw item on the first passenger.
                        if (reg2.IsMatch(subString))
                        {
                            count = System.Convert.ToInt32(reg2.Match(subString).Value);
                        }

                        if (count > this.Traveler.Length)
                        {
                            this.Traveler[0].TicketNum.Add(subString.Replace("'", ""));
                        }

                        // A ten-digit match, with an optional count, replaces any collected list
                        // before the assignment below.
                        if (Reg1.IsMatch(subString))
                            ticketStr = Reg1.Match(subString).Value;

                        if (!string.IsNullOrEmpty(ticketStr))
                        {
                            this.Traveler[(count - 1)].TicketNum.Add(ticketStr.Replace("'", ""));
                        }
                    }
                    catch
                    {
                    }
                }
                return tnInfos;
            }
            return tnInfos;
        }

        /// <summary>
        /// OSI情况下票号出现在换行的情况
        /// </summary>
        protected virtual PNRItemInfo[] GetOSIInfo()
        {
            // The match stops at the first 'I' after the OSI keyword, and that matched text is
            // what the patterns below examine.
            string regText = @"^\s*OSI[^I]+I";
            PNRItemInfo[] pis = GetPNRMatchItems(regText);

            // tnReg isolates a slash-delimited number run, or a name followed by '-' or '='. Reg1
            // then splits that text into a three-digit ticketHead, the remaining ticketNum digits,
            // an optional three-digit shortNum and an optional endName.
            Regex tnReg = new Regex(@"(?i)/((\d+)(\s\d+)?(-(?<shortNum>\d+))?)/((?<endName>.*)[-=][^/]*/)|((?<endName>.*)[-=][^/]*/)", RegexOptions.IgnoreCase);
            Regex Reg1 = new Regex(@"(?i)(?<ticketHead>\d{3})(?<ticketNum>(\d{5,})|(\d+\s+\d{5,}))/?-?(?<shortNum>\d{3})?[^\d]*((?<endName>.*)[-=][^/]*/)?", RegexOptions.IgnoreCase);//新的票号分配正则 2015-03-03
            //分配票号

            if (pis.Length == 1)
            {
                // A single OSI item without a ticket pattern is returned unprocessed.
                if (!tnReg.IsMatch(pis[0].pnrItemStr))
                {
                    return pis;
                }
                
                GroupCollection groups = Reg1.Match(tnReg.Match(pis[0].pnrItemStr).Value).Groups;
                string headPart = groups["ticketHead"].Value;
                string bodyPart = groups["ticketNum"].Value;
                string endName = groups["endName"].Value;

                // A recognised end name gives the ticket to the first passenger whose name strings
                // from EtermStringHelper.String2EtermNameStrings contain it. Otherwise the number
                // range is spread over passengers starting with the first.
                if (!string.IsNullOrEmpty(endName) && this.Traveler.Length > 0)
                {
                    foreach (Traveler t in this.Traveler)
                    {
                        if (EtermStringHelper.String2EtermNameStrings(t.Name, true).Contains(endName))
                        {
                            t.TicketNum.Add(headPart + bodyPart);
                            break;
                        }
                    }
                }
                else
                {
                    // In .NET, numbered groups count unnamed groups before named ones, so
                    // groups[3], [4] and [6] do not follow the order of the parentheses in Reg1.
                    string tailPart = !string.IsNullOrEmpty(groups[4].Value) ? groups[3].Value.Remove(0, 3) : groups[3].Value;
                    long firstTNum;
                    long count;

                    GenerateTicketNum(headPart, bodyPart, tailPart, out firstTNum, out count);

                    // Numbers go to passengers by position, one each, up to the smaller of the
                    // count and the passenger total.
                    for (int i = 0; i < count && this.Traveler.Length > 0 && this.Traveler.Length > i; i++)
                    {
                        long tmpFullTNum = firstTNum + i;
                        string strRecever = tmpFullTNum.ToString();
                        this.Traveler[i].TicketNum.Add(strRecever);
                    }
                }
            }
            else
            {
                // taveIndex carries over between items, so numbers from successive OSI items
                // continue with the next passenger.
                int taveIndex = 0;
                for (int innerIndex = 0; innerIndex < pis.Length; innerIndex++)
                {
                    if (tnReg.IsMatch(pis[innerIndex].pnrItemStr))
                    {
                        GroupCollection groups = Reg1.Match(tnReg.Match(pis[innerIndex].pnrItemStr).Value).Groups;
                        string headPart = groups["ticketHead"].Value;
                        string bodyPart = groups["ticketNum"].Value;
                        string tailPart = !string.IsNullOrEmpty(groups[3].Value) ? groups[3].Value : !string.IsNullOrEmpty(groups[4].Value) ? groups[4].Value : "";
                        string shortNum = groups[6].Value;
                        string endName = groups["endName"].Value;
                        if(!string.IsNullOrEmpty(shortNum))
                        {
                            // The first two characters of shortNum are dropped and the rest is a
                            // one-based passenger number; for example, "003" gives index 2.
                            // Out-of-range numbers are ignored.
                            int shortIndex = Convert.ToInt32(shortNum.Remove(0,2)) - 1;
                            if (this.Traveler.Length > shortIndex)
                            {
                                this.Traveler[shortIndex].TicketNum.Add(headPart + bodyPart);
                            }
                            
                        }
                        else if (!string.IsNullOrEmpty(endName))
                        {
                            foreach (Traveler t in this.Traveler)
                            {
                                if (EtermStringHelper.String2EtermNameStrings(t.Name, true).Contains(endName))
                                {
                                    // The same number is not added twice when several items name
                                    // the same passenger.
                                    if (!t.TicketNum.Contains(headPart + bodyPart))
                                    {
                                        t.TicketNum.Add(headPart + bodyPart);
                                    }
                                    
                                    break;
                                }

                            }
                        }
                        else
                        {
                            long firstTNum;
                            long count;

                            GenerateTicketNum(headPart, bodyPart, tailPart, out firstTNum, out count);

                            for (int i = 0; i < count && this.Traveler.Length > 0 && this.Traveler.Length > taveIndex; i++)
                            {
                                long tmpFullTNum = firstTNum + i;
                                string strRecever = tmpFullTNum.ToString();
                                // A single passenger collects every number in the range, with
                                // duplicates skipped; several passengers take one number each in
                                // turn.
                                if (this.Traveler.Length == 1)
                                {
                                    if (!this.Traveler[0].TicketNum.Contains(strRecever))
                                    {
                                        this.Traveler[0].TicketNum.Add(strRecever);
                                    }
                                }
                                else
                                {
                                    this.Traveler[taveIndex].TicketNum.Add(strRecever);
                                    taveIndex++;
                                }
                                
                            }
                        }
                        
                    }
                }
            }
            return pis;

        }

        /// <summary>
        /// Computes the first full ticket number and how many consecutive numbers the range covers.
        /// The tail replaces the last tail.Length digits of head + body.
        /// </summary>
        private void GenerateTicketNum(string head, string body, string tail, out long firstTNum, out long count)
        {
            //需要计算出齐前的票号数，然后生成票号

            if (string.IsNullOrEmpty(tail))
            {
                // No tail means a single ticket.
                count = 1;
            }
            else
            {
                // For example, head 781, body 2345678901 and tail 03 take the last two digits 01,
                // so headNum is 1, tailNum is 3 and count is 3.
                long headNum = System.Convert.ToInt64((head + body).Substring((head.Length + body.Length) - tail.Length));
                long tailNum = System.Convert.ToInt64(tail);

                // A tail not greater than the start's last digits is read as wrapping past zero. A
                // body ending 98 with tail 01 gives tailNum 101 and count 4 (98, 99, 00, 01); an
                // equal tail gives a count of 101.
                if (tailNum <= headNum)
                {
                    tailNum += System.Convert.ToInt64(Math.Pow(10, tail.Length));
                }
                count = tailNum - headNum + 1;
            }
            // head + body must be all digits and fit in a long, otherwise Convert.ToInt64 throws
            // to the caller.
            firstTNum = System.Convert.ToInt64(head + body);
        }

        /// <summary>
        /// 获取婴儿及儿童信息
        /// </summary>
        /// <returns></returns>
        protected virtual PNRItemInfo[] GetXNInfo()
        {
            // Claims both infant SSR items and child SSR items, but only the CHLD items are
            // counted and examined below.
            string regText = @"^\s*SSR INFT[\sKKI]{0,4}[a-zA-Z]{2}\s{1,}(\d|[a-zA-Z]){2}\s{1,}INFT|^\s*SSR CHLD";
            PNRItemInfo[] pis = GetPNRMatchItems(regText);
            Regex reg = new Regex(@"^\s*SSR CHLD", RegexOptions.IgnoreCase);
            Regex regm = new Regex(@"(?<=(SSR INFT))[\sKKI]{0,4}[a-zA-Z]{2}\s{1,}(\d|[a-zA-Z]){2}", RegexOptions.IgnoreCase);
            Regex reg1 = new Regex(@"INFT\s{1,}(/|\d|\s|)+((PN)\d+)/", RegexOptions.IgnoreCase);
            // Reset here so the count reflects only this parse.
            childCount = 0;
            foreach (PNRItemInfo pi in pis)
            {
                if (reg.IsMatch(pi.pnrItemStr))
                {
                    childCount++;
                    if (reg1.IsMatch(pi.pnrItemStr))
                    {
                        // For a CHLD item that also contains the INFT reference pattern, the
                        // parsed value is used as a one-based passenger number. That passenger is
                        // marked as carrying a baby and given the text that regm matches.
                        int index = int.Parse(reg1.Match(pi.pnrItemStr).Value);
                        this.Traveler[index-1].TakeBaby = true;
                        this.Traveler[index - 1].BabyName = regm.Match(pi.pnrItemStr).Value;
                    }
                }
            }
            return pis;
        }
        /// <summary>
        /// 获取正确的PNRItem,PNRInfo里面的是用头部数据拼接而成的，导致PNRItem属性里面全是0
        /// </summary>
        /// <param name="pnrItemInfos"></param>
        /// <returns></returns>
        protected virtual PNRItemInfo[] GetRealPNRItem(PNRItemInfo[] pnrItemInfos)
        {
            foreach (PNRItemInfo p in pnrItemInfos)
            {
                // Replaces each matched fragment with the full item text, removing the passenger
                // offset and trailing Config.etermLineEnd characters. pnrItems must still be set,
                // which holds only during AnalyzeItems.
                p.pnrItemStr = pnrItems[(p.index - this.Traveler.Length)].TrimEnd().TrimEnd(Config.etermLineEnd);
            }
            return pnrItemInfos;
        }
    }
}
