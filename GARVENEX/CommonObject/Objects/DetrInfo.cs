/*
 * Turns the text of a ticket-display terminal reply into a PNR code, a second code taken after a
 * slash (BigPnr), and ticket records that each carry flight segments. Callers use either the
 * constructor that takes the text or SetDetrInfo. Both turn every '\n' into '\r' and then call
 * GenerateDetrInfo4SingleT, which fills one ticket and walks the lines through
 * GenerateFlightInfoFrom and GenerateFlightInfoTo. SetDetrSInfo and SetDetrFInfo only add fare,
 * agent and NI fields to TicketInfo[0], so they must follow a single-ticket parse.
 * GenerateDetrInfo4MulT splits the text on "TN/" sections to build one ticket per section.
 */
using GARVENEX.CommonFunction;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GARVENEX.CommonObject;
using Carrier.Base;

namespace GARVENEX.CommonObject.Objects
{
    /// <summary>
    /// Each instance builds its own set of Regex objects in its constructor. The protected patterns
    /// exist for subclasses that override GenerateFlightInfoFrom.
    /// </summary>
    public class DetrInfo
    {
        /// <summary>
        /// Short booking code; it is "" until a parse assigns it.
        /// </summary>
        private string pnr;

        public string Pnr
        {
            get { return pnr; }
            set { pnr = value; }
        }

        /// <summary>
        /// Text after the first '/' that follows the "Airline PNR:" label.
        /// </summary>
        private string bigPnr;

        public string BigPnr
        {
            get { return bigPnr; }
            set { bigPnr = value; }
        }

        /// <summary>
        /// A single-ticket parse replaces this with a one-element array; a multi-ticket parse makes
        /// one element per "TN/" section.
        /// </summary>
        private DetrTicketInfo[] ticketInfo;

        public DetrTicketInfo[] TicketInfo
        {
            get { return ticketInfo; }
            set { ticketInfo = value; }
        }

        private Regex regTN;
        private Regex regCN;
        private Regex regNM;
        private Regex regNI;
        private Regex regPNR;
        private Regex regBigPnr;
        private Regex regTKTN;
        private Regex regPassengerName;
        private Regex regFrom;
        private Regex regTo;
        private Regex regMiddleF;
        private Regex regEndF;
        private Regex regEndFOver;
        protected Regex regSZM;
        protected Regex regFTerm;
        protected Regex regCarrier;
        private Regex regRemark;
        protected Regex regSingleFlight;
        protected Regex regSingleFlightBak;
        protected Regex regCabin;
        protected Regex regCabinBak;
        protected Regex regDate;
        protected Regex regDateBak;
        protected Regex regTime;
        protected Regex regStatus;
        protected Regex regBasis;
        protected Regex regValidBefore;
        protected Regex regValidAfter;
        protected Regex regWeight;
        private Regex regFare;
        private Regex regBuild;
        private Regex regFuel;
        private Regex regTotal;
        private Regex regTotalDWDH;
        private Regex regDWDH;
        private Regex regAgentCode;
        private Regex regPassengerNI;
        private Regex regMultiFlight;
        private Regex regMultiTNum;
        private Regex regMultiName;
        private Regex regMultiPnr;

        /// <summary>
        /// Builds the patterns and leaves every value empty; SetDetrInfo must be called before any
        /// data is available.
        /// </summary>
        public DetrInfo()
        {
            pnr = "";
            bigPnr = "";
            ticketInfo = new DetrTicketInfo[] { };

            #region 正则表达式定义部分
            regTN = new Regex(@"TN[A-Za-z]{1}", RegexOptions.IgnoreCase);
            regCN = new Regex(@"CN[A-Z]*",RegexOptions.IgnoreCase);
            regNM = new Regex(@"NM[A-Z]*",RegexOptions.IgnoreCase);
            regNI = new Regex("^NI[A-Za-z]*", RegexOptions.IgnoreCase);
            // Matches the label even with no code after it, so IsMatch is false only when the
            // label is absent.
            regPNR = new Regex(@"Airline PNR:[0-9A-Z\/]*", RegexOptions.IgnoreCase);
            regBigPnr = new Regex(@"(?<=Airline PNR:[A-Z0-9]*\/).*", RegexOptions.IgnoreCase);
            // The lookbehind needs "Reference No. " followed by '\r', which is why callers turn
            // '\n' into '\r' before parsing.
            regTKTN = new Regex(@"(?<=(Reference No. )\r).[0-9A-Z\/]*", RegexOptions.IgnoreCase);
            // The match starts at the line after "<digit>PAX INFORMATION". Because '.' also
            // matches '\r', it runs on to the end of the text, so the caller keeps only its first
            // line.
            regPassengerName = new Regex("(?<=(\\dPAX INFORMATION\r).*).*", RegexOptions.IgnoreCase);

            // Departure line: "0 ", two letters, two or three digits, 27 characters, then " PX".
            regFrom = new Regex(@"^0 [A-Z]{2}[0-9]{2,3}.{27} PX.*", RegexOptions.IgnoreCase);
            // Line that starts with ten spaces and then three letters and a digit; these lines go
            // to GenerateFlightInfoTo.
            regTo = new Regex(@"^ {10}[A-Z]{3}[0-9]", RegexOptions.IgnoreCase);
            regMiddleF = new Regex(@"^ {5}(?![0-9A-Z]{2}\d{3,4}).{10}\/[A-Z]{3},", RegexOptions.IgnoreCase);
            regEndF = new Regex("^ {7}[A-Z]{3} {11}(X{2}|XTIVAIRLINE)", RegexOptions.IgnoreCase);
            regEndFOver = new Regex(@"^ {7}[0-9]{2}[A-Z]{3}.{25}(X{2}|XTIVAIRLINE)", RegexOptions.IgnoreCase);

            // The value includes the one character that comes before the three letters.
            regSZM = new Regex(@".[A-Z]{3}(?= {10}[A-Z]{3}[0-9])", RegexOptions.IgnoreCase);
            // The fixed widths put the terminals at columns 33–34 and 36–37: one space, one
            // character, the 8 letters of TERMINAL and 23 more characters make 33.
            regFTerm = new Regex(@"^ .TERMINAL.{23}[A-Z0-9a-z-]{0,2}.[A-Z0-9a-z-]{0,2}", RegexOptions.IgnoreCase);
            // The two characters after the first "digit space"; on "0 CA1234" this gives "CA".
            regCarrier = new Regex(@"(?<=\d )[A-Z0-9 ]{2}", RegexOptions.IgnoreCase);
            regRemark = new Regex(@"(?<=(REMARKS )\r).*", RegexOptions.IgnoreCase);
            // Takes the first run of four digits or spaces anywhere in the line, so "0 CA123 ..."
            // yields "123 ", which is trimmed to "123".
            regSingleFlight = new Regex(@"[0-9 ]{4}", RegexOptions.IgnoreCase);
            regSingleFlightBak = new Regex(@"[A-Z]{2}\d{3}(?= )", RegexOptions.IgnoreCase);
            // A cabin letter that comes after "digit space" and is not followed by 'P'. The backup
            // pattern looks for the letter after three digits instead.
            regCabin = new Regex(@"(?<=(\d ))[EMBFAYPS](?!P)", RegexOptions.IgnoreCase);
            regCabinBak = new Regex(@"(?<=(\d{3}))[EeMmBbFfAaYyPpSs]{1}", RegexOptions.IgnoreCase);

            regDate = new Regex(@"(?<=(\d )[EMBFAYPS ](?!P)) *[A-Z0-9]{6}", RegexOptions.IgnoreCase);
            regDateBak = new Regex(@"(?<=\d{3}\/[A-Z]{2}\/)[0-9]{2}[A-Z]{3}", RegexOptions.IgnoreCase);
            regTime = new Regex(@"(?<= )[0-9]{4}(?= )", RegexOptions.IgnoreCase);
            // Two status characters found either after "ddd/" or after a leading "digit space M".
            regStatus = new Regex("(?<=(\\d{3})\\/)[OKXWH-]{2}|(?<=(^\\d M))[OKXWH-]{2}", RegexOptions.IgnoreCase);

            regBasis = new Regex(@"(?<=(\d))[A-Z0-9]*(?= PX${0,1})", RegexOptions.IgnoreCase);
            regValidBefore = new Regex(@"(?<=(\d)) *[A-Z0-9]{4,}(?= PX${0,1})", RegexOptions.IgnoreCase);
            regValidAfter = new Regex(@"(?<=(X )) *[A-Z0-9 ]{4,}", RegexOptions.IgnoreCase);
            // Three letters or digits at the very end of the line, preceded by a non-digit; the
            // match keeps any spaces in front of them.
            regWeight = new Regex(@"(?<=(\D)) *[A-Z0-9]{3}(?=$)", RegexOptions.IgnoreCase);

            // Skips 8 characters after "FARE AMT". The value keeps the leading spaces and the
            // three-letter prefix in front of the digits.
            regFare = new Regex(@"(?<=(FARE AMT.{8})) *[A-Z]{3}[0-9\.]*", RegexOptions.IgnoreCase);
            regBuild = new Regex(@"(?<=(BUILD .+)) *[A-Z]{3}[0-9\.]*", RegexOptions.IgnoreCase);
            regFuel = new Regex(@"(?<=(FUEL)) *[A-Z]{3}[0-9\.]*", RegexOptions.IgnoreCase);
            regTotal = new Regex(@"(?<=(TOTAL)) *[A-Z]{3}[0-9\.]*", RegexOptions.IgnoreCase);
            // Same as regTotal, but letters may follow the prefix; regDWDH then takes the leading
            // run of letters and digits from this value.
            regTotalDWDH = new Regex(@"(?<=(TOTAL)) *[A-Z]{3}[A-Z0-9\.]*", RegexOptions.IgnoreCase);
            regDWDH = new Regex(@"[A-Z0-9]*", RegexOptions.IgnoreCase);
            regAgentCode = new Regex(@"(?<=(BT NONREF )) *[0-9 ]{10}", RegexOptions.IgnoreCase);
            // Ten digits after "SI NI", up to two letters, a hyphen, three digits or spaces and a
            // second hyphen.
            regPassengerNI = new Regex(@"(?<=(SI NI[A-Z]{0,2}-[0-9 ]{3}-))[0-9]{10}", RegexOptions.IgnoreCase);


            // Used by the multi-ticket parse: one segment row whose '/'-separated parts hold the
            // flight number, the time and the stations with status.
            regMultiFlight = new Regex(@"[A-Z0-9]{2}\d{3,4} {0,1}\/.*\/[A-Z0-9 ]{3}[A-M][A-Z0-9]{2}[0-9]{2}[A-Z]{3}[0-9:]{6,7}.*", RegexOptions.IgnoreCase);
            regMultiTNum = new Regex(@"(?<=T\/).*", RegexOptions.IgnoreCase);
            regMultiName = new Regex(@"\d\.[A-Z]{1,}/.*[A-Z ]{1,}(?<!CHD)", RegexOptions.IgnoreCase);
            regMultiPnr = new Regex(@"(?<=(PNR )).*[A-Z0-9]{6}", RegexOptions.IgnoreCase);
            #endregion
        }

        /// <summary>
        /// The patterns here must stay identical to those in the parameterless constructor;
        /// changing one pattern means editing both places.
        /// </summary>
        public DetrInfo(string detrInfo)
        {
            pnr = "";
            bigPnr = "";
            ticketInfo = new DetrTicketInfo[] { };

            #region 正则表达式定义部分
            regTN = new Regex(@"TN[A-Za-z]{1}", RegexOptions.IgnoreCase);
            regCN = new Regex(@"CN[A-Z]*", RegexOptions.IgnoreCase);
            regNM = new Regex(@"NM[A-Z]*", RegexOptions.IgnoreCase);
            regNI = new Regex("^NI[A-Za-z]*", RegexOptions.IgnoreCase);
            regPNR = new Regex(@"Airline PNR:[0-9A-Z\/]*", RegexOptions.IgnoreCase);
            regBigPnr = new Regex(@"(?<=Airline PNR:[A-Z0-9]*\/).*", RegexOptions.IgnoreCase);
            regTKTN = new Regex(@"(?<=(Reference No. )\r).[0-9A-Z\/]*", RegexOptions.IgnoreCase);
            regPassengerName = new Regex("(?<=(\\dPAX INFORMATION\r).*).*", RegexOptions.IgnoreCase);

            regFrom = new Regex(@"^0 [A-Z]{2}[0-9]{2,3}.{27} PX.*", RegexOptions.IgnoreCase);
            regTo = new Regex(@"^ {10}[A-Z]{3}[0-9]", RegexOptions.IgnoreCase);
            regMiddleF = new Regex(@"^ {5}(?![0-9A-Z]{2}\d{3,4}).{10}\/[A-Z]{3},", RegexOptions.IgnoreCase);
            regEndF = new Regex("^ {7}[A-Z]{3} {11}(X{2}|XTIVAIRLINE)", RegexOptions.IgnoreCase);
            regEndFOver = new Regex(@"^ {7}[0-9]{2}[A-Z]{3}.{25}(X{2}|XTIVAIRLINE)", RegexOptions.IgnoreCase);

            regSZM = new Regex(@".[A-Z]{3}(?= {10}[A-Z]{3}[0-9])", RegexOptions.IgnoreCase);
            regFTerm = new Regex(@"^ .TERMINAL.{23}[A-Z0-9a-z-]{0,2}.[A-Z0-9a-z-]{0,2}", RegexOptions.IgnoreCase);
            regCarrier = new Regex(@"(?<=\d )[A-Z0-9 ]{2}", RegexOptions.IgnoreCase);
            regRemark = new Regex(@"(?<=(REMARKS )\r).*", RegexOptions.IgnoreCase);
            regSingleFlight = new Regex(@"[0-9 ]{4}", RegexOptions.IgnoreCase);
            regSingleFlightBak = new Regex(@"[A-Z]{2}\d{3}(?= )", RegexOptions.IgnoreCase);
            regCabin = new Regex(@"(?<=(\d ))[EMBFAYPS](?!P)", RegexOptions.IgnoreCase);
            regCabinBak = new Regex(@"(?<=(\d{3}))[EeMmBbFfAaYyPpSs]{1}", RegexOptions.IgnoreCase);

            regDate = new Regex(@"(?<=(\d )[EMBFAYPS ](?!P)) *[A-Z0-9]{6}", RegexOptions.IgnoreCase);
            regDateBak = new Regex(@"(?<=\d{3}\/[A-Z]{2}\/)[0-9]{2}[A-Z]{3}", RegexOptions.IgnoreCase);
            regTime = new Regex(@"(?<= )[0-9]{4}(?= )", RegexOptions.IgnoreCase);
            regStatus = new Regex("(?<=(\\d{3})\\/)[OKXWH-]{2}|(?<=(^\\d M))[OKXWH-]{2}", RegexOptions.IgnoreCase);

            regBasis = new Regex(@"(?<=(\d))[A-Z0-9]*(?= PX${0,1})", RegexOptions.IgnoreCase);
            regValidBefore = new Regex(@"(?<=(\d)) *[A-Z0-9]{4,}(?= PX${0,1})", RegexOptions.IgnoreCase);
            regValidAfter = new Regex(@"(?<=(X )) *[A-Z0-9 ]{4,}", RegexOptions.IgnoreCase);
            regWeight = new Regex(@"(?<=(\D)) *[A-Z0-9]{3}(?=$)", RegexOptions.IgnoreCase);

            regFare = new Regex(@"(?<=(FARE AMT.{8})) *[A-Z]{3}[0-9\.]*", RegexOptions.IgnoreCase);
            regBuild = new Regex(@"(?<=(BUILD .+)) *[A-Z]{3}[0-9\.]*", RegexOptions.IgnoreCase);
            regFuel = new Regex(@"(?<=(FUEL)) *[A-Z]{3}[0-9\.]*", RegexOptions.IgnoreCase);
            regTotal = new Regex(@"(?<=(TOTAL)) *[A-Z]{3}[0-9\.]*", RegexOptions.IgnoreCase);
            regTotalDWDH = new Regex(@"(?<=(TOTAL)) *[A-Z]{3}[A-Z0-9\.]*", RegexOptions.IgnoreCase);
            regDWDH = new Regex(@"[A-Z0-9]*", RegexOptions.IgnoreCase);
            regAgentCode = new Regex(@"(?<=(BT NONREF )) *[0-9 ]{10}", RegexOptions.IgnoreCase);
            regPassengerNI = new Regex(@"(?<=(SI NI[A-Z]{0,2}-[0-9 ]{3}-))[0-9]{10}", RegexOptions.IgnoreCase);

            regMultiFlight = new Regex(@"[A-Z0-9]{2}\d{3,4} {0,1}\/.*\/[A-Z0-9 ]{3}[A-M][A-Z0-9]{2}[0-9]{2}[A-Z]{3}[0-9:]{6,7}.*", RegexOptions.IgnoreCase);
            regMultiTNum = new Regex(@"(?<=T\/).*", RegexOptions.IgnoreCase);
            regMultiName = new Regex(@"\d\.[A-Z]{1,}/.*[A-Z ]{1,}(?<!CHD)", RegexOptions.IgnoreCase);
            regMultiPnr = new Regex(@"(?<=(PNR )).*[A-Z0-9]{6}", RegexOptions.IgnoreCase);
            #endregion
            // Rejects output that Config.CmdRunSuccess does not accept, and output containing
            // "TKT/ MASKED CARD", by throwing TELSANOException with the raw text, so no half-parsed
            // object is returned.
            if (!Config.CmdRunSuccess(detrInfo) || detrInfo.Contains("TKT/ MASKED CARD"))
            {
                throw new TELSANOException(detrInfo);
            }
            //单票号
            detrInfo = detrInfo.Replace('\n', '\r');
            // After the replace every line break is a single '\r', which the '\r' lookbehinds and
            // the Split on '\r' depend on.
            GenerateDetrInfo4SingleT(detrInfo);
        }

        /// <summary>
        /// Works like the parsing constructor but omits the masked-card check. It rebuilds
        /// ticketInfo completely, while pnr and BigPnr change only on the branches that assign
        /// them.
        /// </summary>
        public void SetDetrInfo(string detrInfo)
        {
            if (!Config.CmdRunSuccess(detrInfo))
            {
                throw new TELSANOException(detrInfo);
            }
            //单票号
            detrInfo = detrInfo.Replace('\n', '\r');
            GenerateDetrInfo4SingleT(detrInfo);
        }

        /// <summary>
        /// Each amount falls back to 0 when its pattern finds nothing or the text does not parse.
        /// Any exception, such as TicketInfo still being the empty array, is swallowed and the
        /// fields are left as they were.
        /// </summary>
        public void SetDetrSInfo(string detrsInfo)
        {
            if (!Config.CmdRunSuccess(detrsInfo))
            {
                throw new TELSANOException(detrsInfo);
            }
            detrsInfo = detrsInfo.Replace('\n', '\r');
            try
            {
                double value;
                this.TicketInfo[0].Fare = double.TryParse(regFare.Match(detrsInfo).Value, out value) ? value : 0;
                this.TicketInfo[0].BuildTax = double.TryParse(regBuild.Match(detrsInfo).Value, out value) ? value : 0;
                this.TicketInfo[0].FuelTax = double.TryParse(regFuel.Match(detrsInfo).Value, out value) ? value : 0;
                this.TicketInfo[0].TotalFare = double.TryParse(regTotal.Match(detrsInfo).Value, out value) ? value : 0;
                string val = regTotalDWDH.Match(detrsInfo).Value;
                // regDWDH keeps only the first run of letters and digits in the TOTAL value.
                this.TicketInfo[0].DanWeiDaiHao = regDWDH.Match(val).Value;
                this.TicketInfo[0].AgentCode = regAgentCode.Match(detrsInfo).Value;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the first ticket's TravelerNI. As in SetDetrSInfo, an exception from an empty
        /// TicketInfo is swallowed.
        /// </summary>
        public void SetDetrFInfo(string detrfInfo)
        {
            if (!Config.CmdRunSuccess(detrfInfo))
            {
                throw new TELSANOException(detrfInfo);
            }
            detrfInfo = detrfInfo.Replace('\n', '\r');
            try
            {
                this.TicketInfo[0].TravelerNI = regPassengerNI.Match(detrfInfo).Value;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads the PNR codes, then the ticket number, the traveller name and passenger type, and
        /// the remark. It then scans every line for segment lines and stores the result as the only
        /// element of ticketInfo.
        /// </summary>
        private void GenerateDetrInfo4SingleT(string result)
        {
            #region PNR
            // The local copy lets the fallback branch swap in other patterns without changing the
            // field.
            var regPNR = this.regPNR;
            if (regPNR.IsMatch(result))
            {
                // For "Airline PNR:ABC123/XYZ789" the text after the label is "ABC123/XYZ789" and
                // splitting on '/' gives "ABC123", while regBigPnr supplies the part after the
                // slash.
                this.pnr = regPNR.Match(result).Value.Substring("Airline PNR:".Length).Split('/')[0];
                this.BigPnr = regBigPnr.Match(result).Value;
            }
            else
            {
                // Fallbacks that rely on a fixed run of '\r' breaks around the label. A match of
                // the first one is written to BigPnr; otherwise the second is written to pnr.
                regPNR = new Regex(@"(?<=(DETR: TN\/\r\r\r\r\r\r\rRP\/[A-Z0-9\/]{15}\r\r\r\rAirline PNR:)).*", RegexOptions.IgnoreCase);
                if (!regPNR.IsMatch(result))
                {
                    regPNR = new Regex(@"(?<=(RP\/[A-Z0-9\/]{15}\r\r\rAirline PNR:)).*", RegexOptions.IgnoreCase);
                    this.pnr = regPNR.Match(result).Value;
                }
                else
                {
                    this.BigPnr = regPNR.Match(result).Value;
                }
            }
            #endregion
            //删除6位pnr的ET编码后的1E
            if (this.pnr.Length > 6 && this.pnr.EndsWith("1E"))
            {
                // Only the trailing "1E" pair is removed. For
                // example, "ABCDEF1E" becomes "ABCDEF". The length
                // check keeps codes of six characters or fewer untouched.
                this.pnr = this.pnr.Substring(0, this.pnr.Length - 2);
            }

            // The whole array is replaced, so a ticket from an earlier parse never survives.
            ticketInfo = new DetrTicketInfo[1];//仅用于匹配单票号出票的情况，多票号并不一定成立
            var info = new DetrTicketInfo();
            //票号
            if (regTKTN.IsMatch(result))
            {
                // The pattern takes the one character right after the '\r' and then the code
                // characters that follow it.
                info.TicketNum = regTKTN.Match(result).Value;
            }
            //乘机人基本信息
            var str = regPassengerName.Match(result).Value.Trim().Split(new string[] { "\r" }, StringSplitOptions.None)[0];
            // str is the first line after the PAX INFORMATION header. When it contains this marker
            // it is at least 11 characters long, so cutting off the last four characters cannot go
            // out of range.
            if (str.Contains("AUS/G6/JILI"))
            {
                info.Travaler = str.Substring(0, str.Length - 4).TrimEnd(new char[] { ' ', '\r' });
            }
            else
            {
                info.Travaler = str;
            }
            //(CHD)或(CNN)是小孩
            //(INF)或(INS)是婴儿
            if (info.Travaler.EndsWith("(CHD)") || info.Travaler.EndsWith("(CNN)") || info.Travaler.EndsWith("(INF)"))
            {
                info.IsCHD = true;
                int iPos = info.Travaler.LastIndexOf("(CHD)");
                if (iPos > 0 && iPos == 4)
                {
                    info.Travaler = info.Travaler.Remove(info.Travaler.Length - 5, 5);
                }
                else
                {
                    iPos = info.Travaler.LastIndexOf("(CNN)");
                    if (iPos > 0 && iPos == 4)
                    {
                        info.Travaler = info.Travaler.Remove(info.Travaler.Length - 5, 5);
                    }
                    else
                    {
                        iPos = info.Travaler.LastIndexOf("(INF)");
                        if (iPos > 0 && iPos == 3)
                        {
                            info.Travaler = info.Travaler.Remove(info.Travaler.Length - 5, 5);
                        }
                    }
                }
            }

            //去掉乘机人中的数字，可能会有重名的情况
            if (System.Text.RegularExpressions.Regex.IsMatch(info.Travaler, @"\d+"))
            {
                // Every digit run is removed, wherever it is: "ZHANG1SAN2" becomes "ZHANGSAN".
                info.Travaler = System.Text.RegularExpressions.Regex.Replace(info.Travaler, @"\d+", "");
            }

            // '.' also matches '\r', so the value runs from the line after "REMARKS " to the end
            // of the text, and Trim only strips outer whitespace.
            info.Remark = regRemark.Match(result).Value.Trim();

            //分割航段信息
            var allFStr = result.Split(new char[] { '\r' });
            var fList = new List<DetrFlightInfo>();
            // index counts matched lines, not list entries. A skipped departure line or an end
            // line still advances it, which is why the callees check fList.Count before using
            // index - 1.
            int index = 0;
            for (int i = 0; i < allFStr.Length; i++)
            {
                // A line that starts with "0 " cannot also start with ten spaces, so at most one
                // of the two branches runs per line. The following line is passed along so
                // terminals can be read from it.
                if (regFrom.IsMatch(allFStr[i]))
                {
                    GenerateFlightInfoFrom(allFStr[i], allFStr[i + 1], fList, index);
                    index++;
                }
                if (regTo.IsMatch(allFStr[i]))
                {
                    GenerateFlightInfoTo(allFStr[i], allFStr[i + 1], fList, index);
                    index++;
                }
            }
            info.FlightInfo = fList.ToArray();
            // The ticket is stored only after all segments are collected.
            this.ticketInfo[0] = info;
        }

        /// <summary>
        /// 对中段行的处理
        /// 结束行补全前一航段的到达城市，中段行按起飞行处理
        /// </summary>
        /// <param name="flightStr"></param>
        /// <param name="nextLineStr"></param>
        /// <param name="fList"></param>
        /// <param name="index"></param>
        private void GenerateFlightInfoTo(string flightStr, string nextLineStr, List<DetrFlightInfo> fList, int index)
        {
            // An end line adds no segment. It only fills the previous segment's arrival code when
            // that code is still empty, that is, when no later departure line has supplied it.
            if (regEndF.IsMatch(flightStr) || regEndFOver.IsMatch(flightStr))
            {
                if (fList.Count >= index && string.IsNullOrEmpty(fList[index - 1].ToSzm))
                {
                    fList[index - 1].ToSzm = regEndF.Match(flightStr).Value;
                }
            }
            else if (regMiddleF.IsMatch(flightStr))//中段行处理
            {
                // A middle line starts a new segment and is parsed exactly like a departure line.
                GenerateFlightInfoFrom(flightStr, nextLineStr, fList, index);
            }
        }

        /// <summary>
        /// Builds one segment from a line and appends it, or appends nothing when the flight number
        /// contains "XL". useBak records which flight-number pattern succeeded, and that choice
        /// decides which cabin and date patterns are tried first.
        /// </summary>
        protected virtual void GenerateFlightInfoFrom(string flightStr, string nextLineStr, List<DetrFlightInfo> fList, int index)
        {
            var fInfo = new DetrFlightInfo();
            bool useBak = false;
            fInfo.Carrier = regCarrier.Match(flightStr).Value;
            // Because regSingleFlight accepts any four digits or spaces, the backup pattern runs
            // only when the line has no such run at all.
            if (regSingleFlight.IsMatch(flightStr))
            {
                fInfo.FlightNum = regSingleFlight.Match(flightStr).Value.Trim();
            }
            else
            {
                fInfo.FlightNum = regSingleFlightBak.Match(flightStr).Value.Trim();
                useBak = true;
            }
            if (!fInfo.FlightNum.Contains("XL"))
            {
                // The departure code of this segment is also written as the arrival code of the
                // previous entry, when one exists.
                var szm = regSZM.Match(flightStr).Value;
                if (index > 0 && fList.Count > index - 1)
                {
                    fList[index - 1].ToSzm = szm;
                }
                fInfo.FromSzm = szm;
                var FTerm = regFTerm.Match(nextLineStr).Value;
                // Terminals are taken only when the next line is a TERMINAL line. The terminals sit
                // in columns 33–34 and 36–37 of the padded match, so both are in range. A '-'
                // placeholder becomes an empty string.
                if (!string.IsNullOrEmpty(FTerm))
                {
                    fInfo.FromTerm = FTerm.PadRight(38).Substring(33, 2).Trim(new char[] { '-' }).Trim();

                    fInfo.ToTerm = FTerm.PadRight(38).Substring(36, 2).Trim(new char[] { '-' }).Trim();
                }

                //航班号（携带者+航班号）
                if (fInfo.FlightNum.Length == 2)
                {
                    fInfo.FlightNum = "0" + fInfo.FlightNum;
                }
                fInfo.FlightNum = fInfo.Carrier + fInfo.FlightNum;

                //舱位
                if (useBak) fInfo.Cabin = regCabinBak.Match(flightStr).Value;
                else fInfo.Cabin = regCabin.Match(flightStr).Value;

                //起飞时间
                string dateStr;
                // The date pattern tried first matches the flight-number source, and the other
                // pattern is used only when the first finds nothing.
                if (useBak)
                {
                    dateStr = regDateBak.Match(flightStr).Value;
                    if (string.IsNullOrEmpty(dateStr)) dateStr = regDate.Match(flightStr).Value;
                }
                else
                {
                    dateStr = regDate.Match(flightStr).Value;
                    if (string.IsNullOrEmpty(dateStr)) dateStr = regDateBak.Match(flightStr).Value;
                }
                var timeStr = regTime.Match(flightStr).Value;
                DateTime leaveTime;
                try
                {
                    // LeaveTime is set only when TimeHelper.TryParse reports success; any
                    // exception thrown during parsing leaves it at its default.
                    if (TimeHelper.TryParse(dateStr, timeStr, out leaveTime))
                    {
                        fInfo.LeaveTime = leaveTime;
                        if (index > 0 && fList.Count > index - 1 && fInfo.LeaveTime < fList[index - 1].LeaveTime)
                        {
                            //此段的起飞时间小于前一段的起飞时间，说明已跨年，年份+1后重新解析
                            dateStr = dateStr + (fInfo.LeaveTime.Year % 100 + 1).ToString();
                            // The two-digit year plus one is appended and parsed again: a year
                            // ending in 23 appends "24", while one ending in 99 appends "100".
                            if (TimeHelper.TryParse(dateStr, timeStr, out leaveTime))
                            {
                                fInfo.LeaveTime = leaveTime;
                            }
                        }
                    }
                }
                catch { }

                // Empty when neither status form appears in the line.
                fInfo.TicketStatus = regStatus.Match(flightStr).Value.Trim();

                //fareBasis
                if (regBasis.IsMatch(flightStr))
                {
                    fInfo.FareBasis = regBasis.Match(flightStr).Value.Trim();
                }
                else
                {
                    // Without a basis before " PX", the fixed marker is used only for lines
                    // containing "RQD DTKT"; otherwise FareBasis keeps its default.
                    if (flightStr.Contains("RQD DTKT"))
                    {
                        fInfo.FareBasis = "NON-OPTIONAL";
                    }
                }
                //NotValidBefore
                fInfo.NotValidBefore = regValidBefore.Match(flightStr).Value;
                //NotValidAfter
                fInfo.NotValidAfter = regValidAfter.Match(flightStr).Value;
                //allowWeight
                fInfo.AllowWeight = regWeight.Match(flightStr).Value;
                // Segments are added in line order, which the year check and the index - 1 lookups
                // rely on.
                fList.Add(fInfo);
            }
        }

        /// <summary>
        /// The part before the first "TN/" carries the PNR, and each later part is one ticket. That
        /// part's first line holds the ticket number and name, and each following line holds one
        /// segment.
        /// </summary>
        private void GenerateDetrInfo4MulT(string result)
        {
            var rstArr = result.Split(new string[] { "TN/" }, StringSplitOptions.None);
            // The value is everything after "PNR " up to the last six-character code the greedy
            // match can reach.
            pnr = regMultiPnr.Match(rstArr[0]).Value;
            // Two "TN/" markers produce three parts and therefore two tickets; text without the
            // marker gives an empty array.
            ticketInfo = new DetrTicketInfo[rstArr.Length - 1];
            for (int i = 0; i < rstArr.Length - 1; i++)
            {
                ticketInfo[i] = new DetrTicketInfo();

                // One trailing run of spaces and then one of '\r' is trimmed before the part is
                // split into lines.
                var rst = rstArr[i + 1].TrimEnd(' ').TrimEnd('\r').Split(new char[] { '\r' });


                //票号
                if (regMultiTNum.IsMatch(rst[0]))
                {
                    ticketInfo[i].TicketNum = regMultiTNum.Match(rst[0]).Value;
                }
                //乘机人姓名
                if (regMultiName.IsMatch(rst[0]))
                {
                    ticketInfo[i].Travaler = regMultiName.Match(rst[0]).Value.Trim();
                }
                //航段信息

                if (string.IsNullOrEmpty(rst[rst.Length - 1]))
                {
                    ticketInfo[i].FlightInfo = new DetrFlightInfo[rst.Length - 2];
                }
                else
                {
                    ticketInfo[i].FlightInfo = new DetrFlightInfo[rst.Length - 1];
                }

                for (int j = 0; j < rst.Length - 1; j++)
                {
                    ticketInfo[i].FlightInfo[j] = new DetrFlightInfo();
                    //航班信息
                    var row = regMultiFlight.Match(rst[j + 1]).Value.Split('/');
                    //航班号
                    //row[0]
                    //起飞时间
                    //row[1]
                    //起降站
                    //row[2]

                    ticketInfo[i].FlightInfo[j].FlightNum = row[0].Trim();
                    // The carrier is the first two characters of the flight number, so "CA1234"
                    // gives "CA".
                    ticketInfo[i].FlightInfo[j].Carrier = ticketInfo[i].FlightInfo[j].FlightNum.Substring(0, 2);
                    DateTime leaveTime;
                    // Only a date is available in this row, so an empty time string is passed.
                    if (TimeHelper.TryParse(row[1],"", out leaveTime))
                    {
                        ticketInfo[i].FlightInfo[j].LeaveTime = leaveTime;
                    }
                    // For "AAABBB OK+" the first six characters give departure "AAA" and arrival
                    // "BBB". The text from index 7 on, with trailing '+' and '-' removed, gives
                    // the status "OK".
                    string szm = row[2].Substring(0, 6);
                    string ticketStatus = row[2].Substring(7).TrimEnd(new char[] { '+', '-' }).Trim();

                    ticketInfo[i].FlightInfo[j].FromSzm = szm.Substring(0, 3);
                    ticketInfo[i].FlightInfo[j].ToSzm = szm.Substring(3);
                    ticketInfo[i].FlightInfo[j].TicketStatus = ticketStatus;
                }
            }
        }

    }
}
