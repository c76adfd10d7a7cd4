/*
 * Converts text between ordinary strings and the terminal's byte form, and reshapes terminal
 * replies into lines. Outgoing text is scanned for runs of characters above 128. Each run is
 * byte-shifted by GB231212EtermEncoding and wrapped by ConvertCnStringToEtermBytes in the marker
 * pairs held in start and end. Incoming raw replies lose a fixed header in GetEtermCommand, are
 * decoded as GB18030, and have each marked span reversed by EtermString2String through
 * EtermEncoding2GB2312. Bytes are carried as strings through Config.telsanoEncoding, so the
 * markers and shifted bytes only survive if that encoding maps every byte to a character and back
 * unchanged. The remaining helpers split or join lines around an 80-column width using '\r'.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;

namespace GARVENEX.CommonFunction
{
    /// <summary>
    /// eterm字符串帮助类
    /// </summary>
    public static class EtermStringHelper
    {
        /// <summary>
        /// Same two bytes that ConvertCnStringToEtermBytes appends after a converted run;
        /// EtermString2String searches for this to find where a run ends.
        /// </summary>
        private static string end = Config.telsanoEncoding.GetString(new byte[] { 27, 15 });
        /// <summary>
        /// Same two bytes that ConvertCnStringToEtermBytes writes before a converted run;
        /// EtermString2String loops while this is still present.
        /// </summary>
        private static string start = Config.telsanoEncoding.GetString(new byte[] { 27, 14 });

        /// <summary>
        /// 去掉因为eterm设定行宽为80而出现的多余的换行符
        /// </summary>
        /// <param name="str">eterm的返回的命令集合</param>
        /// <returns>去掉因为eterm设定行宽为80而出现的多余的换行符返回的命令集合</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string AntiLineAdjust(string str)
        {
            // First drops each run of optional '\r', digits, one or more '\r' and the single
            // character after them. The loop then removes any '\r' that ends a segment whose
            // length is a multiple of 80.
            str = new Regex(@"\r*\d+\r+.{1}", RegexOptions.IgnoreCase).Replace(str, "");
            int start = str.IndexOf('\r');
            const int t = 80;
            int last = -1;
            while (start < str.Length && start != -1)
            {
                // The distance from the previous '\r' is measured with last starting at -1. For
                // example, a '\r' at index 80 after 80 characters gives 80 - (-1) = 81, and 81 %
                // 80 = 1, so it is treated as a wrap break and removed. A 160-character segment is
                // removed the same way.
                if ((start - last) % t == 1)
                {
                    str = str.Remove(start, 1);
                }
                // After a removal, start now points at the character that followed the removed
                // '\r', so the next segment is measured from there.
                last = start;
                // If the removed '\r' was the last character, start equals Length here. Stopping
                // avoids calling IndexOf with start + 1 past the end, which would throw.
                if (start == str.Length)
                {
                    break;
                }
                start = str.IndexOf('\r', start + 1);
            }

            return str;
        }

        /// <summary>
        /// 字节数组转string
        /// </summary>
        /// <param name="b">要转换的 字节数组</param>
        /// <returns>转换后的string</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ByteToString(byte[] b)
        {
            // Writes each byte in decimal followed by a space, e.g. {27, 14} gives "27 14 ". An
            // empty array gives "".
            StringBuilder buf = new StringBuilder();

            for (int i = 0; i < b.Length; i++)
            {
                buf.Append(b[i].ToString() + " ");
            }

            return buf.ToString();
        }

        /// <summary>
        /// 将普通的字节数直接加上eterm特定的标识符 变成 eterm可以识别的编码
        /// </summary>
        /// <param name="chrstr">string</param>
        /// <returns>eterm可以识别的编码</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ConvertCnStringToEtermBytes(string chrstr)
        {
            // Any exception from the shifting step propagates to the caller; IsNM2EtermGB2312
            // relies on this to reject text.
            byte[] _result = GB231212EtermEncoding(chrstr);
            // The result is two marker bytes, the shifted bytes, then two more marker bytes. For
            // example, two GB2312 characters give 4 shifted bytes and 8 in total.
            byte[] _retBuf = new byte[_result.Length + 4];
            _retBuf[0] = 0x1b;
            _retBuf[1] = 0x0e;
            Array.Copy(_result, 0, _retBuf, 2, _result.Length);
            _retBuf[_retBuf.Length - 2] = 0x1b;
            _retBuf[_retBuf.Length - 1] = 0x0f;
            return Config.telsanoEncoding.GetString(_retBuf);
        }

        /// <summary>
        /// 分离出Pnr前三行的header信息
        /// </summary>
        /// <param name="pnrString">eterm的返回的命令集合</param>
        /// <returns>eterm的返回的命令集合</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string DelUselessEnter(string pnrString)
        {
            // Removes every "\r*digits\rT1\r" sequence, case-insensitively. For example,
            // "\r12\rT1\r" is removed completely.
            pnrString = new Regex(@"\r*\d+\rt1\r", RegexOptions.IgnoreCase).Replace(pnrString, "");
            return pnrString;
        }

        /// <summary>
        /// eterm编码转换成gb2312编码
        /// </summary>
        /// <param name="chrstr">
        /// eterm编码编码后的字节数组，需要从编码后的字节中分离出原始字节</param>
        /// <returns>gb2312格式编码值</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string EtermEncoding2GB2312(string chrstr)
        {
            // Inverse of GB231212EtermEncoding, applied to byte pairs. Example: shifted (0x22,
            // 0x21) becomes (0xA2, 0xA1) after adding 0x80. There is no swap, and 0xA2 < 0xA5 gets
            // 0x0E added, which restores (0xB0, 0xA1).
            byte[] retBuf = Config.telsanoEncoding.GetBytes(chrstr);
            for (int i = 0; i < retBuf.Length; i += 2)
            {
                // Convert.ToByte throws OverflowException when the sum passes 255, which happens
                // for any input byte of 0x80 or above.
                retBuf[i] = Convert.ToByte(retBuf[i] + 0x80);
                if (i + 1 < retBuf.Length)
                {
                    retBuf[i + 1] = Convert.ToByte(retBuf[i + 1] + 0x80);
                    // Undoes the swap made in GB231212EtermEncoding. For example, (0xA6, 0xC0)
                    // becomes (0xC0, 0xB0), which is the original pair before shifting.
                    if (retBuf[i] > 0XA4 && retBuf[i] < 0XA9)
                    {
                        int temp = retBuf[i];
                        retBuf[i] = retBuf[i + 1];
                        retBuf[i + 1] = Convert.ToByte(temp + 0X0A);
                    }
                }
                // This test runs on the possibly swapped first byte, and also on a trailing odd
                // byte.
                if (retBuf[i] < 0XA5)
                {
                    retBuf[i] = (byte)(retBuf[i] + 0XE);
                }
            }
            return Config.telsanoEncoding.GetString(retBuf);
        }

        /// <summary>
        /// eterm字符串转换为非eterm字符串
        /// </summary>
        /// <param name="chrstr">要转换的字符串</param>
        /// <returns>转换后的字符串</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string EtermString2String(this string chrstr)
        {
            int startIndex;

            // Each pass takes the first start marker and the first end marker. It converts the
            // text between them and then replaces every identical marked span at once.
            while ((startIndex = (chrstr.IndexOf(start))) != -1)
            {
                int endIndex = chrstr.IndexOf(end);
                if (endIndex == -1)
                {
                    // When a start marker has no end marker, the rest of the text is returned as
                    // it stands, with any earlier spans already converted.
                    return chrstr;
                }

                // Adding 2 includes both two-character markers. For example, start at 5 and end at
                // 11 gives an 8-character span whose inner text has 4 characters.
                string value = chrstr.Substring(startIndex, endIndex - startIndex + 2);

                string chnstr = value.Substring(2, value.Length - 4);
                string rt_s = EtermEncoding2GB2312(chnstr);
                chrstr = chrstr.Replace(value, rt_s);
            }

            return chrstr;
        }

        /// <summary>
        /// gb2312的编码转换为eterm的编码
        /// </summary>
        /// <param name="chrstr">中文字符串</param>
        /// <returns>eterm编码</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static byte[] GB231212EtermEncoding(string chrstr)
        {
            byte[] result;
            try
            {
                // Works on pairs of bytes. A first byte below 0xB3 is lowered by 0x0E. A second
                // byte in 0xAF–0xB2 swaps the pair, lowering the old second byte by 0x0A. Both
                // bytes are then lowered by 0x80. Example: (0xC0, 0xB0) becomes (0xA6, 0xC0) and
                // then (0x26, 0x40).
                result = Config.telsanoEncoding.GetBytes(chrstr);//得到 ETERM编码值
                for (int i = 0; i < result.Length; i += 2)//对其中的字节进行偏移
                {
                    if (result[i] < 0XB3)
                    {
                        result[i] = (byte)(result[i] - 0XE);
                    }
                    if (result[i + 1] > 0XAE && result[i + 1] < 0XB3)
                    {
                        int temp = result[i + 1];
                        result[i + 1] = result[i];
                        result[i] = Convert.ToByte(temp - 0X0A);
                    }

                    result[i] = Convert.ToByte(result[i] - 0X80);
                    result[i + 1] = Convert.ToByte(result[i + 1] - 0X80);
                }

            }
            catch
            {
                // Any failure is reported as this one generic exception. Failures include an odd
                // byte count, where i + 1 runs past the end, or a byte below 0x80 that
                // Convert.ToByte cannot lower.
                throw new Exception("g231212EnterpresionEncoding_chrstr");
            }
            return result;
        }

        /// <summary>
        /// 从返回的命令集合中提取出除头部信息之外的主要信息
        /// </summary>
        /// <param name="b">eterm的返回的命令集合</param>
        /// <returns>返回处理过的的命令集合</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetEtermCommand(byte[] b)
        {
            // A 13-byte message carries only a shortcut flag at index 11.
            if (b.Length == 13)
            {
                return GetShutCut(b[11]);
            }
            else
            {
                // The header is taken as 21 bytes when byte 18 is 0x1E, and 20 otherwise; a
                // message that is not 13 bytes long must have at least 19 bytes.
                int sId = 21;
                if (b[18] != 0X1E)
                {
                    sId = 20;
                }

                byte[] tmp = new byte[b.Length - sId];
                // Copies Length - sId bytes starting at sId - 2, so the final two bytes are left
                // out. For example, 100 bytes with b[18] == 0x1E keeps indexes 19 through 97.
                Array.Copy(b, sId - 2, tmp, 0, tmp.Length);
                return EtermString2String(Encoding.GetEncoding("GB18030").GetString(tmp));
            }
        }

        /// <summary>
        /// 用于返会命令快捷键的符号（对于本系统而言一般用不上）
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetShutCut(byte flag)
        {
            switch (flag)
            {
                case 0X20: return "#";
                case 0X21: return "%";
                case 0X37: return "<";
                case 0X57: return ">";
            }
            // Any flag other than the four listed gives an empty string.
            return "";
        }

        /// <summary>
        /// 检查输入的中文是否能输入到eterm中
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsNM2EtermGB2312(this string word)
        {
            char[] chars = word.ToCharArray();
            try
            {
                // ASCII characters are skipped. Each run of characters above 128 is test-converted
                // and the result thrown away; only whether an exception occurs matters.
                for (int i = 0; i < chars.Length; )
                {
                    if (chars[i] < 128)
                    {
                        i++;
                    }
                    else if (chars[i] > 128)
                    {
                        StringBuilder result = new StringBuilder();
                        while (i < chars.Length && chars[i] > 128)
                        {
                            result.Append(chars[i++]);
                        }

                        ConvertCnStringToEtermBytes(result.ToString());
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 让eterm能够正确的显示行,去掉回车,并设置每行的宽度
        /// </summary>
        /// <param name="str">eterm返回的命令集合</param>
        /// <param name="append">是否续行</param>
        /// <returns>需要的数据</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string LineAdjust(string str, bool append)
        {
            // append is not used; the text is always cut at 80 GB18030 bytes per line by
            // GBKSubstring.
            return GBKSubstring(str, 80);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GBKSubstring(string s, int len)
        {
            string result = "";
            // Widths are counted in GB18030 bytes, not characters, so a double-byte character
            // takes two columns.
            Byte[] bytes = Encoding.GetEncoding("GB18030").GetBytes(s.ToCharArray());
            int j = bytes.Length / len;
            if (j == 0)
            {
                // Text shorter than len bytes in total is decoded back and returned without any
                // '\r' being added.
                return Encoding.GetEncoding("GB18030").GetString(bytes, 0, bytes.Length);
            }
            else
            {
                // Otherwise each '\r'-separated line is cut into len-byte pieces and each piece
                // ends with '\r', so the result ends with '\r'. For example, a 170-byte line gives
                // pieces of 80, 80 and 10 bytes.
                string[] aaa = s.Split('\r');
                for (int i = 0; i < aaa.Length; i++)
                {
                    bytes = Encoding.GetEncoding("GB18030").GetBytes(aaa[i].ToCharArray());
                    int n = bytes.Length / len;
                    if (n == 0)
                    {
                        result = result + Encoding.GetEncoding("GB18030").GetString(bytes, 0, bytes.Length) + "\r";
                    }
                    else
                    {
                        for (int p = 0; p <= n; p++)
                        {
                            int nn = (bytes.Length - p * len) > len ? len : (bytes.Length - p * len);
                            result = result + Encoding.GetEncoding("GB18030").GetString(bytes, p * len, nn) + "\r";
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Inserts sSymbol after the characters at index start, 2*start and so on. For example,
        /// "abcdefgh" with start 3 and "|" gives "abcd|efg|h". Text no longer than start gives "".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string CutStr(string conten, int start, string sSymbol)
        {
            string CutTempStr = "";
            char[] TempArry = conten.ToCharArray();
            if (TempArry.Length > 0)
            {
                if (TempArry.Length > start)
                {
                    int n = 1;
                    for (int i = 0; i < TempArry.Length; i++)
                    {
                        CutTempStr = CutTempStr + TempArry[i];
                        if (i == start * n)
                        {
                            n++;
                            CutTempStr += sSymbol;
                        }
                    }
                }
            }
            return CutTempStr;
        }

        /// <summary>
        /// Returns the input when its UTF-8 size is at most 2 * length bytes. Otherwise, ASCII
        /// encoding turns each non-ASCII character into '?' (63), which is counted as width 2; a
        /// literal '?' also counts as 2. Characters are kept until the width reaches (length - 1) *
        /// 2, so with length 5 it stops at width 8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string SubString(string inputString, int length)
        {
            if (Encoding.UTF8.GetByteCount(inputString) <= length * 2)
            {
                return inputString;
            }

            ASCIIEncoding ascii = new ASCIIEncoding();

            int tempLen = 0;
            string tempString = "";
            byte[] s = ascii.GetBytes(inputString);
            for (int i = 0; i < s.Length; i++)
            {
                if ((int)s[i] == 63)
                {
                    tempLen += 2;
                }
                else
                {
                    tempLen += 1;
                }

                tempString += inputString.Substring(i, 1);

                if (tempLen >= ((length - 1) * 2))
                {
                    break;
                }
            }

            return tempString;
        }

        /// <summary>
        /// 让eterm能够正确的显示行,去掉回车,并设置每行的宽度
        /// </summary>
        /// <param name="str">eterm返回的命令集合</param>
        /// <param name="append">是否续行</param>
        /// <returns>需要的数据</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string LineAdjust2(string str, bool append = true)
        {
            List<string> tmp = new List<string>();
            // Empty lines are dropped. Any line starting with '*', optional spaces and letters is
            // dropped entirely, as is any 80-column piece of a long line that starts that way.
            string[] lines = str.Split(new char[] { '\r' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < lines.Length; i++)
            {
                if (!Regex.IsMatch(lines[i], @"^\*\s*[a-zA-Z]+"))
                {
                    if (lines[i].Length < 80)
                    {
                        tmp.Add(lines[i]);
                    }
                    else
                    {
                        // With append, a long line is cut every 80 characters, so 170 characters
                        // give 80, 80 and 10. Without append, a cut is made only where the last
                        // character of the window is a space, which is left out. Otherwise the
                        // window grows by 80.
                        int tt = 80;
                        while (true)
                        {
                            string t = lines[i].Substring(0, tt);
                            if (Regex.IsMatch(t, @"^\*\s*[a-zA-Z]+"))
                            {
                                lines[i] = lines[i].Remove(0, tt);
                            }
                            else
                            {
                                if (append)
                                {
                                    tmp.Add(t);
                                    lines[i] = lines[i].Remove(0, tt);
                                    tt = 80;
                                }
                                else
                                {
                                    if (lines[i][tt - 1] == ' ')
                                    {
                                        tmp.Add(t.Remove(tt - 1));
                                        lines[i] = lines[i].Remove(0, tt);
                                        tt = 80;
                                    }
                                    else
                                    {
                                        // For example, if character 79 is not a space but
                                        // character 159 is, the first piece holds 159 characters
                                        // and the remaining 10 become the last line.
                                        tt += 80;
                                    }
                                }
                            }
                            // The loop stops once fewer than tt characters remain. This check also
                            // keeps the lines[i][tt - 1] lookup within range.
                            if (lines[i].Length < tt)
                            {
                                break;
                            }
                        }

                        if (lines[i].Length > 0)
                        {
                            tmp.Add(lines[i]);
                        }
                    }
                }
            }

            return string.Join("\r", tmp.ToArray());
        }

        /// <summary>
        /// 防止乘客名字过长,将乘客名字中的回车删除
        /// </summary>
        /// <param name="str">eterm返回的命令集合</param>
        /// <returns>需要的数据</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RemoveReturnFromName(string str)
        {
            // The prefix before the first '\r' is tested against the regex. When it does not
            // match, that '\r' is removed, joining the next line, and its position is remembered.
            // On the first match, a '\r' is put back at the last removed position.
            Regex nameReg = TELSANOReg.regFlightInfoRegStr;
            int lastIndex = 0;
            string strbak = str;
            try
            {
                int i = 0;
                // At most 100 line joins are attempted.
                while (i++ < 100)
                {
                    int currIndex = str.IndexOf("\r");
                    if (!nameReg.IsMatch(str.Substring(0, currIndex)))
                    {
                        str = str.Remove(currIndex, 1);
                        lastIndex = currIndex;
                    }
                    else
                    {
                        str = str.Insert(lastIndex, "\r");
                        break;
                    }
                }

                return str;
            }
            catch (ArgumentOutOfRangeException)
            {
                // Once no '\r' is left, IndexOf returns -1 and Substring throws, so the input is
                // returned unchanged.
                return strbak;
            }
            
        }

        /// <summary>
        /// 将要创建的名字转成eterm能识别编码
        /// </summary>
        /// <param name="shouldCovertToPinyin">转换为拼音的名字</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string String2EtermNameStrings(this string chrstr, bool shouldCovertToPinyin)
        {
            // Characters below 128 are copied. Each run of characters above 128 is either kept as
            // it is, or, when shouldCovertToPinyin is set, replaced by its PinYinHelper.GetPinYin
            // text followed by the marked terminal form.
            char[] chars = chrstr.ToCharArray();
            StringBuilder sb = new StringBuilder();

            int i = 0;
            while (i < chars.Length)
            {
                if (chars[i] < 128)
                {
                    sb.Append(chars[i++]);
                }
                else
                {
                    StringBuilder result = new StringBuilder();
                    while (i < chars.Length && chars[i] > 128)
                    {
                        result.Append(chars[i++]);
                    }

                    string pingyin = "";
                    string tempEternString = result.ToString();
                    if (shouldCovertToPinyin)
                    {
                        pingyin = PinYinHelper.GetPinYin(result.ToString());
                        tempEternString = ConvertCnStringToEtermBytes(result.ToString());
                    }

                    sb.Append(pingyin).Append(tempEternString);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 字符串转为eterm字符串
        /// </summary>
        /// <param name="chrstr">字符串</param>
        /// <returns>eterm字符串</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string String2EtermString(string chrstr)
        {
            // Characters below 128 are copied as they are. Each run of characters above 128
            // becomes one marked span, and a conversion exception propagates.
            char[] chars = chrstr.ToCharArray();
            StringBuilder sb = new StringBuilder();

            int i = 0;
            while (i < chars.Length)
            {
                if (chars[i] < 128)
                {
                    sb.Append(chars[i++]);
                }
                else
                {
                    StringBuilder result = new StringBuilder();
                    while (i < chars.Length && chars[i] > 128)
                    {
                        result.Append(chars[i++]);
                    }

                    string etermString = ConvertCnStringToEtermBytes(result.ToString());
                    sb.Append(etermString);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Splits the first line at the first "five digits, letters/digits/slashes, '-'" match. The
        /// text before it goes to headPNRStr and the rest is returned. For example, "ABC
        /// 12345XY12-..." gives head "ABC " and returns "12345XY12-...". With shouldKeepFirstBlank
        /// the cut moves one character earlier, so head is "ABC" and the return value starts with
        /// the space.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string TrimPnrFirstLine(string firstLine, out string headPNRStr, bool shouldKeepFirstBlank = false)
        {
            headPNRStr = "";
            Regex replaceRegex = new Regex("[0-9]{5}(?<rePlace>[a-zA-Z0-9/]+-)", RegexOptions.IgnoreCase);
            if (replaceRegex.IsMatch(firstLine))
            {
                if (!replaceRegex.IsMatch(firstLine.TrimStart().Substring(0, 3)))
                {
                    int shouldKeepFirstChat = 0;
                    if (shouldKeepFirstBlank)
                    {
                        shouldKeepFirstChat = 1;
                    }

                    headPNRStr = firstLine.Substring(0, replaceRegex.Match(firstLine).Index - shouldKeepFirstChat);
                    firstLine = firstLine.Substring(replaceRegex.Match(firstLine).Index - shouldKeepFirstChat);
                }
            }

            return firstLine;
        }
    }
}
