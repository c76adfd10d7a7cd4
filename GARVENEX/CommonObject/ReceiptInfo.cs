/*
 * Turns the text of a ticket query into a passenger receipt record by running one regular
 * expression per field over the whole string. The string constructor fills the name, endorsement,
 * PNR, fares, taxes and ticket number from text between fixed markers, takes the issue date from
 * the clock, then builds FromToList from lines holding flight segment markers. The parameterless
 * constructor parses nothing. The passenger ID is set separately by assigning raw text to
 * IDNumber.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace GARVENEX.CommonObject{
    /// <summary>
    /// 客户票单数据结构
    /// </summary>
    public class ReceiptInfo{
        //DetrF数据结构
        //<姓名>**<身份证号码>#<检票口>
        //<身份证号码>CUT 到'NI:'后面的内容

        #region 成员变量

        private string _DetrF;

        public string AgentCode;

        /// <summary>
        /// 机场建设费
        /// </summary>
        public string AirportTax;

        /// <summary>
        /// 票号
        /// </summary>
        public string CheckNum;

        /// <summary>
        /// 单位编号
        /// </summary>
        public string DanWeiDaiHao;
        
        public string Endorsegments;
        /// <summary>
        /// 票面价
        /// </summary>
        public string FareOnly;

        public string FareTotal;

        /// <summary>
        /// 燃油费
        /// </summary>
        public string FuelTax;

        public string InsuranceFare;//未知含义

        /// <summary>
        /// 打票人
        /// </summary>
        public string IssuedBy;

        /// <summary>
        /// 制票日期
        /// </summary>
        public string IssuedDate;

        /// <summary>
        /// 旅客的身份证号
        /// </summary>
        public string PassengerNi;

        public string OtherTax;//未知含义;

        /// <summary>
        /// 姓名
        /// </summary>
        public string PassengerName;

        /// <summary>
        /// PNR编码
        /// </summary>
        public string PassengerPnr;

        public string PassengerReceipt;

        public string TicketNum;

        /// <summary>
        /// 航班航程列表
        /// </summary>
        public Dictionary<int, FromToInfo> FromToList;

        #endregion

        #region 构造函数
        /// <summary>
        /// 那RT的结果去解析
        /// </summary>
        public ReceiptInfo() {
            // Only these three start set here; every public string field stays null until a caller
            // assigns it.
            PassengerNi = string.Empty;
            _DetrF=string.Empty;
            FromToList = new Dictionary<int, FromToInfo>();
        }

        /// <summary>
        /// 使用tdr:/rpt/p中对应的结果去解析
        /// </summary>
        /// <param name="detrStr"></param>
        public ReceiptInfo(string detrStr) {
            PassengerNi = string.Empty;
            _DetrF =string.Empty;
            FromToList = new Dictionary<int, FromToInfo>();
            // Takes the name after a '1' and any one character, up to a title such as MR or CHD;
            // with no match, Value is empty, so PassengerName becomes an empty string.
            Regex reg = new Regex(@"(?<=1.)(\w+\s*/\s*\w+\s*(MR||MS||MRS||MISS||CHD||INF))", RegexOptions.IgnoreCase);
            string nameStr = reg.Match(detrStr).Value.Trim().Split(new string[] { "**" }, StringSplitOptions.None)[0]; //姓名
            // The child marker is taken to be the last four characters of the name and is cut off.
            if (nameStr.Contains("/CHD"))
                this.PassengerName = nameStr.Substring(0, nameStr.Length - 4);
            else
                this.PassengerName = nameStr;

            // The first alternative that fits after "EP:" is taken; Endorsegments is empty when
            // none fits.
            reg = new Regex(@"(?<=EP:)\d{11}|(?<=EP:).[A-Z]\d{10}|(?<=EP:)[A-Z]\d{9}(?=CP-)", RegexOptions.IgnoreCase);
            Endorsegments = reg.Match(detrStr).Value.Trim();//签注
            // First tries exactly six letters or digits between 'BK:' and 'EP:'; otherwise takes
            // everything up to the first 'BJ-E:', which may be longer and is shortened below.
            reg = new Regex(@"(?<=BK:)[A-Z|0-9]{6}(?=EP:)", RegexOptions.IgnoreCase);
            if (reg.IsMatch(detrStr))
                PassengerPnr = reg.Match(detrStr).Value;
            else
            {
                reg = new Regex(@"(?<=BK:)(.+?)(?=BJ-E:)", RegexOptions.IgnoreCase);
                PassengerPnr = reg.Match(detrStr).Value;
            }
            //PassengerNi //在属性里

            if ((PassengerPnr.Length > 6) && PassengerPnr.EndsWith("1E"))
            {
                // Only the one trailing "1E" pair is removed, so the code itself stays whole.
                PassengerPnr = PassengerPnr.Substring(0, PassengerPnr.Length - 2);
            }
            // Each field below is the text between two markers; Match.Value is empty when a marker
            // is absent, so these fields become empty strings, not null.
            reg = new Regex(@"(?<=FarePrice:)\w+.?\w+(?=BJ-E:)", RegexOptions.IgnoreCase);
            FareOnly = reg.Match(detrStr).Value.Trim();//票面价//返回的是FarePrice，不确定是否等于
            reg = new Regex(@"(?<=CTCT:)\D+(?=TIF:)", RegexOptions.IgnoreCase);
            AirportTax = reg.Match(detrStr).Value.Trim();//机建费
            reg = new Regex(@"(?<=CTZT:)\D+(?=E2:)", RegexOptions.IgnoreCase);
            FuelTax = reg.Match(detrStr).Value.Trim();//燃油费
            reg = new Regex(@"(?<=TIF/:)(.+?)(?=TIFC:)", RegexOptions.IgnoreCase);
            FareTotal = reg.Match(detrStr).Value.Trim();
            reg = new Regex(@"(?<=ETN-1:)(.+?)(?=RTDQ-1:)", RegexOptions.IgnoreCase);
            // Hyphens are stripped, so '781-2345678901' becomes '7812345678901'.
            TicketNum = reg.Match(detrStr).Value.Replace("-", "");//票号

            // Not read from the input; in this custom format '/' is replaced by the current
            // culture's date separator.
            IssuedDate =DateTime.Now.ToString("MM/dd/yyyy"); //制票日期//意义不明，drtr数据结构里匹配不到，用当前日期代替

            #region 获得飞行的航班 航程
            // Splits on carriage returns only; each line matching the segment marker becomes a
            // FromToInfo keyed 0, 1, 2 in order of appearance, and other lines are skipped.
            string[] segArray = detrStr.Split(new char[] { '\r' });
            reg = new Regex(@"CKJP-\d:(.+?)(?=JPSJ-\d:)", RegexOptions.IgnoreCase);
            int tempFlightInd = 0;
            foreach (string str in segArray) {
                if (!reg.IsMatch(str)) continue;
                FromToInfo info = new FromToInfo(str);
                FromToList.Add(tempFlightInd, info);
                tempFlightInd++;
            }
            #endregion
        }
        #endregion
        
        public string IDNumber
        {
            get { return this.PassengerNi; }
            // Keeps the raw text in _DetrF and stores only the digits and asterisks after 'NI:'
            // plus one optional letter, e.g. 'NI:12345*678X' gives '12345*678X'; text without
            // 'NI:' gives an empty string. The getter returns the extracted value, not the raw
            // text.
            set
            {
                _DetrF = value;
                Regex reg = new Regex(@"(?<=NI:)[0-9*]*[a-zA-Z]?", RegexOptions.IgnoreCase);
                this.PassengerNi = reg.Match(_DetrF).Value;
            }
        }
    }
}
