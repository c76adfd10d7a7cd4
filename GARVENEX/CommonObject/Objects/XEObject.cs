/*
 * Two helpers for XE and FSI text. XEComparer orders objects by the first signed integer in their
 * ToString(). XSFSIInfo parses FSI pricing text into fare, tax, total, Q and ROE strings. After
 * line adjustment it reads fare, total and tax, then removes spaces before numbers and reads Q and
 * ROE. Any field whose pattern does not match stays null.
 */
using System;
using System.Collections;
using GARVENEX.CommonFunction;
using System.Text.RegularExpressions;

namespace GARVENEX.CommonObject.Objects
{
    /// <summary>
    /// Xe反算退票费结果对比类
    /// </summary>
    public class XEComparer : IComparer
    {
        /// <summary>
        /// Matches the first number with its sign, so "XE3/4/5(...)" yields "3", "5P1" yields "5"
        /// and "-5/P1" yields "-5".
        /// </summary>
        private static Regex reg = new Regex(@"-?\d+", RegexOptions.IgnoreCase);

        #region IComparer 成员

        /// <summary>
        /// 根据XE航段(如XE3/4/5(乘客名))中的3,4,5排序
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public int Compare(object a, object b)
        {
            // Text with no digits gives "", so Convert.ToInt32 throws FormatException; a null
            // argument throws on ToString().
            int indexA = Convert.ToInt32(reg.Match(a.ToString()).Value);
            int indexB = Convert.ToInt32(reg.Match(b.ToString()).Value);
            return indexA.CompareTo(indexB);
        }
        #endregion
    }
    /// <summary>
    /// XSFSI
    /// </summary>
    public class XSFSIInfo
    {
        private string fare;
        /// <summary>
        /// 票面价
        /// </summary>
        public string Fare
        {
            get { return fare; }
        }
        private string tax;
        /// <summary>
        /// 总计机建
        /// </summary>
        public string Tax
        {
            get { return tax; }
        }
        private string total;
        /// <summary>
        /// 实付
        /// </summary>
        public string Total
        {
            get { return total; }
        }
        private string q;
        /// <summary>
        /// 退票费
        /// </summary>
        public string Q
        {
            get { return q; }
        }
        private string roe;
        /// <summary>
        /// ROE
        /// </summary>
        public string ROE
        {
            get { return roe; }
        }

        #region 正则
        /// <summary>
        /// Used only as a gate: a fare is read only if "N" plus a digit is followed by two decimal
        /// numbers.
        /// </summary>
        private static Regex regFareAll = new Regex(@"(?<=N\d)\s*(\d+\.\d+)\s*(\d+\.\d+)");
        private static Regex regFareValue = new Regex(@"(\d+\.\d+)");
        /// <summary>
        /// Without Multiline, ^ anchors at the start of the whole text, so "FARE:" must open it.
        /// </summary>
        private static Regex regTatal = new Regex(@"(?<=^FARE:\s*CNY)\s*(\d+\.\d+)");
        /// <summary>
        /// . does not cross line breaks and $ means the end of the text, so the CN segment must run
        /// to the end of the input.
        /// </summary>
        private static Regex regTaxAll = new Regex(@"CN\s+.+(?=$)");
        private static Regex regTaxValue = new Regex(@"(?<=\s+)\d+.*?\s");
        private static Regex regQValue = new Regex(@"(?<=Q CNY)\s*\d+\.\d+");
        private static Regex regRoeValue = new Regex(@"(?<=REF \d+/)\d+\.\d+");
        private static Regex regReplace = new Regex(@"(?<=YR|YQ|AY|CN|Y2|WY|\w{2}\d|\w{2})\s+(?=\d)");
        #endregion

        /// <summary>
        /// XsFSI 根据 FSI的info构造航段
        /// </summary>
        /// <param name="info"></param>
        public XSFSIInfo(string info)
        {
            // All patterns below run on the adjusted text, not the raw argument.
            info = EtermStringHelper.LineAdjust(info,true);

            if (regFareAll.IsMatch(info)&&regFareValue.IsMatch(info))
            {
                // Takes the first decimal anywhere in the text, not necessarily the one after N
                // and a digit.
                fare = regFareValue.Match(info).Value;
            }

            if (regTatal.IsMatch(info))
            {
                total = regTatal.Match(info).Value;
            }

            if (regTaxAll.IsMatch(info))
            {
                string taxAll = regTaxAll.Match(info).Value.Trim();
                if (taxAll.IndexOf("=") != -1)
                {
                    // Everything from "=" onward is dropped before tax values are collected.
                    taxAll = taxAll.Substring(0, taxAll.IndexOf("="));
                }

                // Each value starts after whitespace and runs lazily to the next whitespace
                // character, which it keeps. "CN 50.00CN 20.00YQ " yields "50.00CN /20.00YQ ". A
                // last value with no whitespace after it is not captured.
                MatchCollection mc = regTaxValue.Matches(taxAll);
                foreach (Match m in mc)
                {
                    if (string.IsNullOrEmpty(tax))
                    {
                        tax = m.Value;
                    }
                    else
                    {
                        tax = tax + "/" + m.Value;
                    }
                }

            }


            // Runs only after fare, total and tax are read. It removes whitespace between a
            // two-character code and a digit, so "Q CNY 12.00" becomes "Q CNY12.00", which
            // regQValue then reads as "12.00".
            info = regReplace.Replace(info, "");

            if (regQValue.IsMatch(info))
            {
                q = regQValue.Match(info).Value;
            }


            if (regRoeValue.IsMatch(info))
            {
                roe = regRoeValue.Match(info).Value;
            }
        }


    }
}
