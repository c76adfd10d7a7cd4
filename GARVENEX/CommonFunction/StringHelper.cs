/*
 * Converts and trims strings. The number and date parsers return 0 or the current time instead of
 * throwing, and the filters strip low control characters or listed substrings. The two cutting
 * methods measure width with Length, which counts certain Chinese characters and curly quotes as
 * two units.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace GARVENEX.CommonFunction
{
    /// <summary>
    /// 字符串助手
    /// </summary>
    public sealed class StringHelper
    {
        /// <summary>
        /// 根据一个字符串和长度得到需要的字符串
        /// </summary>
        public static string CutStringByLength(string str, int length, string endStr)
        {
            if (string.IsNullOrEmpty(str))
                return string.Empty;

            if (Length(str) <= length)
                return str;

            StringBuilder sb = new StringBuilder();

            // Adds one character at a time and stops once the width reaches length, so a two-unit
            // character can push the result one unit past it. For example, "中文字" with length 3
            // stops at "中文" (width 4), and then endStr is appended.
            for (int i = 0; i < str.Length; i++)
            {
                sb.Append(str.Substring(i, 1));

                if (Length(sb.ToString()) >= length)
                    break;
            }

            return sb.ToString() + endStr;
        }

        /// <summary>
        /// 删除所有不可见字符
        /// </summary>
        public static string DeleteUnVisibleChar(string sourceString)
        {
            StringBuilder ocStringBuilder = new StringBuilder(0x83);
            for (int i = 0; i < sourceString.Length; i++)
            {
                int Unicode = sourceString[i];
                // Drops only code points 0 to 15; code 16 and above, including the rest of the
                // control range, is kept. A null input throws.
                if (Unicode >= 16)
                    ocStringBuilder.Append(sourceString[i].ToString());
            }
            return ocStringBuilder.ToString();
        }

        /// <summary>
        /// 从字符转化为时间
        /// </summary>
        public static DateTime GetDateTimeByDtStr(string strInput)
        {
            try
            {
                // Parses with the current culture, and any failure returns the current time.
                return Convert.ToDateTime(strInput);
            }
            catch
            {
                return DateTime.Now;
            }
        }

        /// <summary>
        /// 获取双精度值
        /// </summary>
        public static double GetDoubleValue(string str)
        {
            try
            {
                // Empty text gives 0. Null throws inside the try and also gives 0, as does
                // malformed or out-of-range text.
                if (str.Length == 0)
                    return 0;

                return double.Parse(str);
            }
            catch
            {
                return 0;
            }
        }

        public static string GetFixedLengthString(string str, int length, string endStr)
        {
            if (string.IsNullOrEmpty(str))
                return string.Empty;

            if (Length(str) <= length)
                return str;

            // Reserves room for endStr's width. For example, "中文字abc" (width 9) with length 5 and
            // endStr "..." leaves 2, so the loop stops at "中" and returns "中...". If this leaves 0
            // or less, the first character overshoots, is removed, and only endStr is returned.
            length = length - Length(endStr);

            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < str.Length; i++)
            {
                sb.Append(str.Substring(i, 1));

                if (Length(sb.ToString()) == length)
                {
                    break;
                }
                else if (Length(sb.ToString()) > length)
                {
                    // Removes the character that overshot, so unlike CutStringByLength the result
                    // stays within the reserved width.
                    sb.Remove(sb.Length - 1, 1);
                    break;
                }
            }

            return sb.ToString() + endStr;
        }

        /// <summary>
        /// 获取浮点值
        /// </summary>
        public static float GetFloatValue(string str)
        {
            try
            {
                if (str.Length == 0)
                    return 0;

                return float.Parse(str);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 获取整形值
        /// </summary>
        public static int GetIntValue(string str)
        {
            try
            {
                if (str.Length == 0)
                    return 0;

                // Any parse failure, including overflow, lands in the catch and yields 0.
                if (int.Parse(str) == 0)
                    return 0;

                return int.Parse(str);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 本方法用于去除文字中的敏感字符用
        /// </summary>
        /// <param name="strInput">需要过滤的文字</param>
        /// <param name="replaceStr">用于替换的文字</param>
        /// <returns></returns>
        public static string getLegalAlertMsg(string strInput, string replaceStr)
        {
            List<string> strAryya = new List<string>();
            strAryya.Add("##");
            strAryya.Add("<");
            strAryya.Add(">");
            strAryya.Add("\\");
            strAryya.Add(";");
            strAryya.Add("\"");
            strAryya.Add("'");
            strAryya.Add("SELECT");
            strAryya.Add("UPDATE");
            strAryya.Add("DELETE");
            strAryya.Add("INSERT");
            strAryya.Add("FROM");
            strAryya.Add("script");
            foreach (string tempStr in strAryya)
            {
                // Replacements run in list order and are case-sensitive, so "select" is left
                // alone. Each later pattern also scans text inserted by earlier replacements, and
                // null input throws.
                strInput = strInput.Replace(tempStr, replaceStr);
            }
            return strInput;
        }

        /// <summary>
        /// 获取长整型
        /// </summary>
        public static long GetLongValue(string str)
        {
            try
            {
                if (str.Length == 0)
                    return 0;

                if (long.Parse(str) == 0)
                    return 0;

                return long.Parse(str);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 根据字符串获得长度，汉子两个长度
        /// </summary>
        public static int Length(string str)
        {
            // Matches the range 4E00–9FA5 plus three curly quote marks. Each match adds one to the
            // char count, so "ab中" has length 4.
            Regex chReg = new Regex(@"[’“”\u4e00-\u9fa5]");

            int chLenght = chReg.Matches(str).Count;

            return str.Length + chLenght;
        }
    }
}
