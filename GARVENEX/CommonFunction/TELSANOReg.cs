/*
 * Holds public, case-insensitive regular expressions built once in the static constructor. They
 * pull numbers that follow keywords such as CNY, SUM, YQ and CN, times written as hh:mm-hh:mm, and
 * multi-field line records. Callers read the capture groups by number.
 */
using System.Text.RegularExpressions;

namespace GARVENEX.CommonFunction
{
  public class TELSANOReg
    {
        public static Regex regArriveTime;

        public static Regex regCity;

        public static Regex regFare;

        public static Regex regFareCH;

        public static Regex regff;

        public static Regex regFlightInfoRegStr;

        public static Regex regLeaveTime;

        public static Regex regPrice;

        public static Regex regRemark;

        public static Regex regSFC;

        public static Regex regTax;

        public static Regex regTopPrice;

        public static Regex regTotal;

        public static Regex regYq;

        public static Regex regYQCH;

        /// <summary>
        /// In regFlightInfoRegStr the groups are: 1 two characters, 2 three or four digits, 3 one
        /// or two letters, 4 two digits plus three characters, 5 and 6 three characters each, and 7
        /// DK, HK or XX (8 to 10 are its inner groups). Group 11 is digits, 12 and 13 are the
        /// times, 14 an optional signed day digit, 15 one character, and 16 the letter after E.
        /// regff matches only the first part of the same pattern. regFare tries BF before BFH but
        /// backtracks, so "BFH 100" still captures 100. regTopPrice needs RMK to follow the CNY
        /// digits with only whitespace between.
        /// </summary>
        static TELSANOReg()
        {
            regYq = new Regex(@"YQ\s*(\d+)", RegexOptions.IgnoreCase);
            regArriveTime = new Regex(@"\d{2}\:\d{2}\s*\-\s*(\d{2}\:\d{2})\+?\d?\s*\w\w\w\s*[a-zA-Z]+", RegexOptions.IgnoreCase);
            regCity = new Regex(@"(\w\w\w)\s*(\d+)\s*([\-\+]?\d?)(\d{2}\:\d{2})\s*\-\s*(\d{2}\:\d{2})([\-\+]?\d?)\s*\w\w\w", RegexOptions.IgnoreCase);
            regFare = new Regex(@"(BF|BFH|CH\s*|ZF)\s*(\d+)", RegexOptions.IgnoreCase);
            regFareCH = new Regex(@"(BF|BFH|ZF)\s*CH\s*(\d+)", RegexOptions.IgnoreCase);
            regff = new Regex(@"^\s*\w?\s*(\w\w)(\d{3,4})\s*([a-zA-Z]{1,2})\s*(\d{2}\w{3})\d{2}", RegexOptions.IgnoreCase);
            regFlightInfoRegStr = new Regex(@"^\s*\w?\s*(\w\w)(\d{3,4})\s*([a-zA-Z]{1,2})\s*(\d{2}\w{3})\d{2}\s*(\w\w\w)(\w\w\w)((DK)|(HK)|(XX))(\d+)\s*(\d{2}\:\d{2})\s*\-\s*(\d{2}\:\d{2})([\-\+]?\d?)\s*\d?\s*(\w)\w{2}\s*E\s*([a-zA-Z])", RegexOptions.IgnoreCase);
            regLeaveTime = new Regex(@"(\d{2}\:\d{2})\s*\-", RegexOptions.IgnoreCase);
            regPrice = new Regex(@"CNY(\d+)\S*", RegexOptions.IgnoreCase);
            regRemark = new Regex(@"RMK TJ\S+ VER \S+, (\w\w\w *\d+ *\w+ *\d{4} *\d{2}\:\d{2})", RegexOptions.IgnoreCase);
            regSFC = new Regex(@"\+(\w*?)(\w{3})(\w{3})(\d+)(\w+?)(\d+)(\w+?)(\d+)", RegexOptions.IgnoreCase);
            regTax = new Regex(@"CN\s*([a-zA-Z0-9]*)", RegexOptions.IgnoreCase);
            regTopPrice = new Regex(@"CNY(\d+)[\s\t\r\n]*RMK", RegexOptions.IgnoreCase);
            regTotal = new Regex(@"SUM\s*(\d+)", RegexOptions.IgnoreCase);
            regYQCH = new Regex(@"YQ\s*CH\s*(\d+)", RegexOptions.IgnoreCase);
        }
    }
}
