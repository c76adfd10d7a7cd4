/*
 * Turns one flight segment of an issued-ticket detr text into a DetrFlightInfo, using the regex
 * fields of the base DetrInfo, and defines two holders: a ticket summary with fares, taxes and
 * segments, and an ArrayList of Traveler objects with a typed indexer. GenerateFlightInfoFrom is
 * called once per segment in order, with the shared list and that segment's index. It reads the
 * entry before it to fill that entry's arrival code and to push its own date into the next year
 * when it would depart before that entry. It adds the new segment last.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace GARVENEX.CommonObject.Objects
{
    /// <summary>
    /// 出票后的detr内容对象
    /// </summary>
    public class DetrInfo4Print : DetrInfo
    {
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="detrInfo">待分析的Detr</param>
        public DetrInfo4Print(string detrInfo) : base(detrInfo) { }

        /// <summary>
        /// 根据传来的数据生成相应航程信息
        /// </summary>
        /// <param name="flightStr">航程字符串</param>
        /// <param name="nextLineStr">下一行字符串</param>
        /// <param name="fList">航程列表</param>
        /// <param name="index">当前索引</param>
        protected override void GenerateFlightInfoFrom(string flightStr, string nextLineStr, List<DetrFlightInfo> fList, int index)
        {
            DetrFlightInfo flight = new DetrFlightInfo();
            // Set when the primary flight-number pattern fails; it then makes the fallback cabin
            // and date patterns the first choice for this segment.
            bool isBak = false;
            flight.Carrier = regCarrier.Match(flightStr).Value;
            if (regSingleFlight.IsMatch(flightStr))
            {
                flight.FlightNum = regSingleFlight.Match(flightStr).Value.Trim();
            }
            else
            {
                flight.FlightNum = regSingleFlightBak.Match(flightStr).Value.Trim();
                isBak = true;
            }
            string szm = regSZM.Match(flightStr).Value;
            // A segment's departure code is also the previous segment's arrival code, so when
            // index is above zero, fList must already hold at least index entries.
            if (index > 0)
            {
                fList[index - 1].ToSzm = szm;
            }
            flight.FromSzm = szm;
            string terminal = regFTerm.Match(nextLineStr).Value;
            if (!String.IsNullOrEmpty(terminal))
            {
                // Only when the terminal pattern matches the next line: the terminals sit in
                // columns 33-34 and 36-37 of the padded match, with '-' standing for none.
                flight.FromTerm = terminal.PadRight(38).Substring(33, 2).Trim('-').Trim();
                flight.ToTerm = terminal.PadRight(38).Substring(36, 2).Trim('-').Trim();
            }
            // A two-character number is padded to three and then prefixed with the carrier, for
            // example carrier "CA" and "12" give "CA012"; numbers containing OPEN get no carrier
            // prefix.
            if (flight.FlightNum.Length == 2)
            {
                flight.FlightNum = "0" + flight.FlightNum;
            }
            if (!flight.FlightNum.Contains("OPEN"))
            {
                flight.FlightNum = flight.Carrier + flight.FlightNum;
            }
            if (isBak)
            {
                flight.Cabin = regCabinBak.Match(flightStr).Value;
            }
            else
            {
                flight.Cabin = regCabin.Match(flightStr).Value;
            }
            // Each branch tries its preferred date pattern first and falls back to the other when
            // that one yields an empty string.
            string flightDate;
            if (isBak)
            {
                flightDate = regDateBak.Match(flightStr).Value;
                if (string.IsNullOrEmpty(flightDate))
                {
                    flightDate = regDate.Match(flightStr).Value;
                }
            }
            else
            {
                flightDate = regDate.Match(flightStr).Value;
                if (string.IsNullOrEmpty(flightDate))
                {
                    flightDate = regDateBak.Match(flightStr).Value;
                }
                // After the prefixing above, FlightNum equals "OPEN" only when the matched number
                // was exactly OPEN, so only that case gets OPEN as its date.
                if (string.IsNullOrEmpty(flightDate) && flight.FlightNum == "OPEN")
                {
                    flightDate = "OPEN";
                }
            }
            string flightTime = regTime.Match(flightStr).Value;
            // Any exception thrown while parsing is swallowed, so LeaveTime keeps whatever value
            // it had before this block.
            try
            {
                DateTime tempTime;
                if (CommonFunction.TimeHelper.TryParse(flightDate, flightTime, out tempTime))
                {
                    flight.LeaveTime = tempTime;
                    if (index > 0)
                    {
                        // A departure earlier than the previous segment's is taken to fall in the
                        // next year: the last two digits of the parsed year plus one are appended
                        // to the date text and parsed again, for example a parsed year of 2023
                        // appends "24".
                        if (flight.LeaveTime < fList[index - 1].LeaveTime)
                        {
                            flightDate += (flight.LeaveTime.Year % 100 + 1).ToString();
                            if (CommonFunction.TimeHelper.TryParse(flightDate, flightTime, out tempTime))
                            {
                                flight.LeaveTime = tempTime;
                            }
                        }
                    }
                }
            }
            catch { }
            // Each of these fields gets the matched text, or an empty string when its pattern does
            // not match.
            flight.TicketStatus = regStatus.Match(flightStr).Value.Trim();
            // If the basis pattern fails and the text does not contain the not-filed phrase,
            // FareBasis is left unset.
            if (regBasis.IsMatch(flightStr))
            {
                flight.FareBasis = regBasis.Match(flightStr).Value.Trim();
            }
            else
            {
                if (flightStr.Contains("FAREBASIS NOT FILED OR UNKNOWN"))
                {
                    flight.FareBasis = "NA";
                }
            }
            flight.NotValidBefore = regValidBefore.Match(flightStr).Value;
            flight.NotValidAfter = regValidAfter.Match(flightStr).Value;
            flight.AllowWeight = regWeight.Match(flightStr).Value;
            // The segment is appended last, so the next call's index-1 lookup finds it.
            fList.Add(flight);
        }
    }

    /// <summary>
    /// Detr票面信息
    /// </summary>
    public class DetrTicketInfo
    {
        private string ticketNum, travaler;
        public string TicketNum
        {
            get { return ticketNum; }
            set { ticketNum = value; }
        }
        public string Travaler
        {
            get { return travaler; }
            set { travaler = value; }
        }

        private bool isCHD;
        public bool IsCHD
        {
            get { return isCHD; }
            set { isCHD = value; }
        }

        private string travelerNI;
        public string TravelerNI
        {
            get { return travelerNI; }
            set { travelerNI = value; }
        }

        private string remark;
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }

        private double fare;
        public double Fare
        {
            get { return fare; }
            set { fare = value; }
        }


        private double buildTax;
        public double BuildTax
        {
            get { return buildTax; }
            set { buildTax = value; }
        }

        private double fuelTax;
        public double FuelTax
        {
            get { return fuelTax; }
            set { fuelTax = value; }
        }

        private double otherTax;
        public double OtherTax
        {
            get { return otherTax; }
            set { otherTax = value; }
        }

        private double totalFare;
        public double TotalFare
        {
            get { return totalFare; }
            set { totalFare = value; }
        }

        private string insuranceFare;
        public string InsuranceFare
        {
            get { return insuranceFare; }
            set { insuranceFare = value; }
        }

        private string agentCode;
        public string AgentCode
        {
            get { return agentCode; }
            set { agentCode = value; }
        }

        private string danWeiDaiHao;
        public string DanWeiDaiHao
        {
            get { return danWeiDaiHao; }
            set { danWeiDaiHao = value; }
        }

        /// <summary>
        /// 获得当前票面打印时间（格式：dd/MM/yyyy）
        /// </summary>
        public string IssuedDate
        {
            get
            {
                // Nothing is stored here; each read formats the current local date, so two reads
                // around midnight can differ.
                return System.DateTime.Now.ToString("dd/MM/yyyy");
            }
        }

        private DetrFlightInfo[] flightInfo;
        public DetrFlightInfo[] FlightInfo
        {
            get { return flightInfo; }
            set { flightInfo = value; }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public DetrTicketInfo()
        {
            // Ticket number, traveler and segments start non-null, so callers can read them before
            // parsing fills them; every other string field starts as null and every double as
            // zero.
            this.ticketNum = "";
            this.travaler = "";
            this.flightInfo = new DetrFlightInfo[0];
        }
    }

    /// <summary>
    /// Eterm乘机人列表
    /// </summary>
    public class EtermTravelerColl : System.Collections.ArrayList
    {
        /// <summary>
        /// 索引器
        /// </summary>
        /// <param name="index">0开始索引</param>
        public new GARVENEX.CommonObject.Objects.Traveler this[int index]
        {
            get
            {
                // Items that ArrayList's own Add(object) put in the list are also cast here, so a
                // non-Traveler element makes this getter throw InvalidCastException.
                return (GARVENEX.CommonObject.Objects.Traveler)base[index];
            }
            set
            {
                base[index] = value;
            }
        }

        /// <summary>
        /// 无参数初始化
        /// </summary>
        public EtermTravelerColl() { }

        /// <summary>
        /// 根据一个旅客初始化
        /// </summary>
        /// <param name="et">航信旅客实例</param>
        public EtermTravelerColl(GARVENEX.CommonObject.Objects.Traveler et)
        {
            this.Add(et);
        }

        /// <summary>
        /// 根据默认数量初始
        /// </summary>
        /// <param name="count">默认数量</param>
        public EtermTravelerColl(int count)
        {
            // A count of zero or less leaves the list empty; otherwise each slot holds its own new
            // Traveler instance.
            for (int i = 0; i < count; i++)
            {
                GARVENEX.CommonObject.Objects.Traveler tempET = new Traveler();
                this.Add(tempET);
            }
        }

        /// <summary>
        ///  默认添加一个旅客信息
        /// </summary>
        /// <param name="et">航信旅客实体</param>
        public void Add(GARVENEX.CommonObject.Objects.Traveler et)
        {
            // The position that ArrayList.Add returns is discarded.
            base.Add(et);
        }
    }
}
