/*
 * Turns the cleaned availability text into an AVHInfo. AnalyseAV switches on the upper-cased
 * command. AVF text is cut at its first ">\r" and sent back in as AVH, so both kinds end in
 * AnalyseAvh, and FlightInfo always receives "AVH". AnalyseAvh splits off extension text, reads
 * the summary before the first '>' into the route and, through GetTimeInfo and GetMonth, the
 * flight date. It then cuts the whole text into numbered segments. Any other command leaves the
 * result untouched.
 */
using static GARVENEX.CommonObject.Config;
using GARVENEX.CommonFunction;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace GARVENEX.CommonObject.Objects
{
    class AnalyseAvInfo
    {
        /// <summary>
        /// 解析avb和avh的返回做处理。
        /// </summary>
        /// <param name="result">解析结果</param>
        /// <param name="avInfo">avb和avh的返回</param>
        /// <param name="avBaseCmd">avb和avh的指令</param>
        public static void AnalyseAV(AVHInfo result, string avInfo, string avBaseCmd)
        {
            switch (avBaseCmd.ToUpper())
            {
                case "AVF":
                    AnalyseAVHF(result, avInfo, avBaseCmd);
                    break;
                case "AVH":
                    AnalyseAvh(result, avInfo, avBaseCmd);
                    break;
                default:
                    break;
            }
        }

        private static void AnalyseAVHF(AVHInfo result, string avInfo, string avBaseCmd)
        {
            // Everything after the first ">\r" is discarded, so only the text before it is parsed
            // (AVHInfo.SetAvInfo hands the reply on with its newlines made '\r').
            string[] avInfoSplit = avInfo.Split(new string[]{">\r"},StringSplitOptions.None);
            string flightInfoStr = avInfoSplit[0];
            AnalyseAV( result,  flightInfoStr, "AVH");
        }


        private static void AnalyseAvh(AVHInfo result, string avInfo, string avBaseCmd)
        {
            //是否扩展
            string[] extendIndoSplit = avInfo.Split(new string[] { "\r<" }, StringSplitOptions.RemoveEmptyEntries);
            //扩展无航段信息信息
            if (extendIndoSplit.Length >= 2)
            {
                // When the reply has a "\r<" section, only the text before it is parsed for
                // flights and the second part is kept as extension info; later parts are dropped.
                avInfo = extendIndoSplit[0];
                result.extendInfo = extendIndoSplit[1];
            }
            //处理航班汇总信息，子舱位相关信息
            avInfo = avInfo.Replace(Config.etermRedStart, "");
            avInfo = avInfo.Replace(Config.etermRedEnd, "");
            // With RemoveEmptyEntries an empty reply gives no parts, so info[0] throws and is
            // reported through the catch below.
            string[] info = avInfo.Split(new char[] { Convert.ToChar(">") }, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                //航班汇总信息
                result.summaryInfo = info[0];
                // The part before the first '-' carries the date and goes to GetTimeInfo. The part
                // after it, if any, becomes fromTo, and any later parts are ignored.
                string[] s = result.summaryInfo.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
                if (s.Length > 1)
                {
                    result.fromTo = s[1];
                }
                GetTimeInfo(result, s[0]);
                //匹配航段信息
                Regex reg = new Regex(@"((?<=^| )\d\..*?(?=( \d\.|$)))");


                // Runs of whitespace, including the '\r' breaks, collapse to one space first, so a
                // segment spread over lines is one match. The regex runs on the whole text, not on
                // the '>' parts.
                avInfo = Regex.Replace(avInfo, @"\s+", " ");
                MatchCollection matches = reg.Matches(avInfo);
                result.flightsInfo = new List<FlightInfo>(); ;
                for (int i = 0; i < matches.Count; i++)
                {
                    result.flightsInfo.Add(new FlightInfo(matches[i].Value, result.hangbanRiQi, result.hangbanDate, "",avBaseCmd));
                }

            }
            catch (Exception ex)
            {
                // Every failure in this block, including date errors from GetTimeInfo and
                // GetMonth, reaches the caller as a plain Exception with the original error text
                // appended.
                throw new Exception("解析avh数据出错！" + ex.ToString());
            }
        }

        /// <summary>
        /// 取航段信息汇总
        /// </summary>
        /// <param name="result"></param>
        /// <param name="timeInfoStr"></param>
        private static void GetTimeInfo(AVHInfo result, string timeInfoStr)
        {
            //获取航班日期
            result.hangbanRiQi = timeInfoStr.Substring(timeInfoStr.Length - 4, 2) + timeInfoStr.Substring(0, timeInfoStr.IndexOf(' '));
            // Worked case for "12MAR 1825": hangbanRiQi is the two characters starting four from
            // the end, "18", plus the text before the first space, "12MAR", giving "1812MAR". The
            // year pattern takes the trailing "25" (2025), the day is "12" and the month "MAR"
            // (3), so the date is 12 March 2025. Without digits between two "UTC" markers or two
            // digits at the end, the current year is used. A string with no space, or shorter than
            // four characters, makes Substring throw.
            Regex regYear = new Regex(@"(?<=UTC)\d+(?=UTC)|(\d\d$)", RegexOptions.IgnoreCase);
            if (regYear.IsMatch(timeInfoStr))
                result.year = 2000 + int.Parse(regYear.Match(timeInfoStr).Value);
            else
                result.year = DateTime.Now.Year;

            Regex regDay = new Regex(@"\d+(?=[A-Z,a-z])", RegexOptions.IgnoreCase);
            Regex regMonth = new Regex(@"[A-Za-z]+", RegexOptions.IgnoreCase);
            result.day = Convert.ToInt32(regDay.Match(timeInfoStr).Value);
            // The regex matches letters of any case, but GetMonth compares exact upper-case names,
            // so "mar" throws.
            result.month = GetMonth(regMonth.Match(timeInfoStr).Value);
            result.hangbanDate = new DateTime(result.year, result.month, result.day);
        }

        /// <summary>
        /// Accepts only the twelve upper-case three-letter English month names.
        /// </summary>
        private static int GetMonth(string monthStr)
        {
            int monthInt;
            if (monthStr == "JAN")
                monthInt = 1;
            else if (monthStr == "FEB")
                monthInt = 2;
            else if (monthStr == "MAR")
                monthInt = 3;
            else if (monthStr == "APR")
                monthInt = 4;
            else if (monthStr == "MAY")
                monthInt = 5;
            else if (monthStr == "JUN")
                monthInt = 6;
            else if (monthStr == "JUL")
                monthInt = 7;
            else if (monthStr == "AUG")
                monthInt = 8;
            else if (monthStr == "SEP")
                monthInt = 9;
            else if (monthStr == "OCT")
                monthInt = 10;
            else if (monthStr == "NOV")
                monthInt = 11;
            else if (monthStr == "DEC")
                monthInt = 12;
            else
            {
                throw new Exception("未知的月份！");
            }
            return monthInt;
        }
    }
}
