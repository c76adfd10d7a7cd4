/*
 * Extends the base PNR parser. Most overridden Get* steps call the base parse, copy selected
 * values into properties such as CtItems, AgentInfo, Agenter, Ezm, LargePNR, AdtkInfo and
 * TktlInfo, and return the same items so subclasses can reuse them. GetFoidInfo also writes the
 * FOID type and number onto the matching Traveler entry, so Traveler must be filled first.
 * CanPayToDz compares the parsed segments with a freshly queried list, and IsCanceled inspects the
 * raw PNR text.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace GARVENEX.CommonObject.Objects
{
    /// <summary>
    /// 继承自<see cref="PNRInfoBase"/>，是实际需要用到的PnrInfo类。此类中覆盖了获取各项PNR信息的方法
    /// </summary>
    public class PnrInfo : PNRInfoBase
    {
        public PnrInfo () { }

        public PnrInfo (string pnrStr)
            : base(pnrStr) { }

        /// <summary>
        /// 判断PNR是否已经取消
        /// </summary>
        /// <returns></returns>
        public bool IsCanceled ()
        {
            // A case-sensitive substring test on the whole PNR text, so "CAS" anywhere in it
            // counts.
            return PNRInfo.Contains("CAS");
        }

        /// <summary>
        /// 得到调整运价过后的PNR是否能重新打到ET的判断（根据航班及舱位状态是否位HK判断）
        /// </summary>
        /// <param name="flights">从ET重新查询到的航程</param>
        /// <param name="assignPrice">资源调度商家指定的价格</param>
        /// <param name="errMsg">出错信息</param>
        /// <returns>可以到真则为<c>true</c>，否则为<c>false</c></returns>
        public bool CanPayToDz (List<FlightInfo> flights, string patStr, double assignPrice, out string errMsg)
        {
            errMsg = string.Empty;
            string[] bookCabins = new string[] { "HK", "HK1", "HL6" };
            // Segments are compared pairwise by position, so both lists must be in the same order;
            // a count mismatch fails at once.
            if (FlightInfo.Length != flights.Count)
            {
                errMsg = "航程数目不一致";
                return false;
            }
            for (int i = 0; i < flights.Count; i++)
            {
                // A segment whose flight number is "ADO" skips all the checks below.
                if (FlightInfo[i].FlightNum == "ADO")
                {
                    continue;
                }
                // Flight number, departure time, first cabin and "HX" status are checked in turn.
                // The first mismatch sets errMsg and returns false.
                if (flights[i].FlightNum != FlightInfo[i].FlightNum)
                {
                    errMsg = string.Format("需要支付的航程是{0},指纹中的航程是{1}", flights[i].FlightNum, FlightInfo[i].FlightNum);
                    return false;
                }
                if (flights[i].LeaveTime != FlightInfo[i].LeaveTime)
                {
                    errMsg = string.Format("航班的起飞时间发生了改变，指纹中的时间是：{0}，现在时间是：{1}", flights[i].LeaveTime.ToString("yyyy-MM-dd HH:mm"), FlightInfo[i].LeaveTime.ToString("yyyy-MM-dd HH:mm"));
                    return false;
                }
                // Only the first CabinInfo entry of each segment is compared, and an empty list
                // throws here.
                if (flights[i].CabinInfo[0].cabinName != FlightInfo[i].CabinInfo[0].cabinName)
                {
                    errMsg = string.Format("航班：{0}的舱位发生了变化，指纹中为：{1}，现在为：{2}", flights[i].FlightNum, flights[i].CabinInfo[0].cabinName, FlightInfo[i].CabinInfo[0].cabinName);
                    return false;
                }
                if (FlightInfo[i].status == "HX")
                {
                    errMsg = string.Format("航班：{0}已经取消了，不能打票到ET上", FlightInfo[i].FlightNum);
                    return false;
                }
                //增加判断除了HK和HX状态，其他的都跳票，但做了与需求人员的确认
                foreach (var v in bookCabins)
                {
                    if (v != FlightInfo[i].status)
                    {
                        errMsg = string.Format("航班：{0},舱位状态已为：{1}，不能打票到ET上", FlightInfo[i].FlightNum, FlightInfo[i].status);
                        return false;
                    }
                    break;
                }
            }
            return true;
        }



        #region 方法覆盖
        protected override PNRItemInfo[] GetCT ()
        {
            PNRItemInfo[] pnris = base.GetCT();
            CtItems = PNRItem2Str(pnris);
            return pnris;
        }
        protected override PNRItemInfo[] GetAgentInfo ()
        {
            PNRItemInfo[] pnris = base.GetAgentInfo();
            string[] str = PNRItem2Str(pnris);

            // With no agent-info lines, AgentInfo is reset to an empty string rather than keeping
            // an earlier value; otherwise only the first line is kept.
            if (str.Length == 0)
                AgentInfo = "";
            else
                AgentInfo = str[0];

            return pnris;
        }

        protected override PNRItemInfo[] GetAgent ()
        {
            PNRItemInfo[] pnris = base.GetAgent();

            // Same rule as AgentInfo: the first agent line, or an empty string when there is none.
            if (pnris.Length > 0)
            {

                Agenter = pnris[0].pnrItemStr ;
            }
            else 
            {
                Agenter = "";
                      }
            return pnris;
        }

        protected override PNRItemInfo[] GetRMK ()
        {
            PNRItemInfo[] pnris = base.GetRMK();
            // From the first remark line, trimmed, characters 0–1 become Ezm, character 2 is
            // skipped, and the rest becomes LargePNR. A line shorter than three characters throws.
            if (pnris.Length > 0)
            {
                string[] items = PNRItem2Str(pnris);
                Ezm = items[0].Trim().Substring(0, 2);
                LargePNR = items[0].Trim().Substring(3);
            }

            return pnris;
        }

        //获取travel的foid信息，对于同一个乘客有多个FOID，应动态区分。
        protected override PNRItemInfo[] GetFoidInfo ()
        {
            PNRItemInfo[] pnris = base.GetFoidInfo();
            string[] items = PNRItem2Str(pnris);
            foreach (string str in items)
            {
                // The passenger number is the digits after the "/P" passenger tag; for
                // "NI123456/P2" the match is "2".
                Regex nRegex = new Regex("(?<=/P)(\\d+)", RegexOptions.IgnoreCase);
                if (nRegex.IsMatch(str))
                {
                    int index = Convert.ToInt32(nRegex.Match(str).Value);

                    // The first two characters become FoidType. Foid is the remaining text up to
                    // the first '-', and when there is no '-' it keeps the whole remainder,
                    // including the /P tag. A later line for the same passenger overwrites earlier
                    // values.
                    Traveler[index - 1].FoidType = str.Substring(0, 2);
                    string foidStr = str.Substring(2, str.Length - 2);


                    Traveler[index - 1].Foid = foidStr.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries)[0];

                }

            }
            return pnris;
        }

        protected override PNRItemInfo[] GetADTKInfo ()
        {
            PNRItemInfo[] pnris = base.GetADTKInfo();
            string[] strs = PNRItem2Str(pnris);

            if (strs.Length > 0)
            {
                // Only the first ADTK line is kept, and AdtkInfo is left untouched when there is
                // none.
                AdtkInfo = strs[0];
            }
            return pnris;
        }
        protected override PNRItemInfo[] GetTKNEInfo ()
        {
            return base.GetTKNEInfo();
        }
        protected override PNRItemInfo[] GetSSRInfo ()
        {
            return base.GetSSRInfo();
        }

        protected override PNRItemInfo[] GetTKTLInfo ()
        {
            PNRItemInfo[] pnris = base.GetTKTLInfo();
            string[] strs = PNRItem2Str(pnris);

            if (strs.Length > 0)
            {
                TktlInfo = strs[0];
                // OfficeNum is the last six characters of the first TKTL line, and a shorter line
                // throws.
                OfficeNum = TktlInfo.Substring(TktlInfo.Length - 6);
            }
            return pnris;
        }
        #endregion

        private string[] PNRItem2Str (PNRItemInfo[] pnrItemInfos)
        {
            // Copies the texts in order into an array of the same length; an empty input yields an
            // empty array.
            int index = 0;
            string[] strs = new string[pnrItemInfos.Length];
            foreach (PNRItemInfo pnri in pnrItemInfos)
            {
                strs[index++] = pnri.pnrItemStr;
            }
            return strs;
        }
    }
}
