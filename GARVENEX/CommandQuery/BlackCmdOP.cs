/*
 * Rewrites terminal text in place: each line whose start matches a pattern of repeated 1s, 2s or
 * 3s around a letter has its first three matched characters replaced with the text returned by
 * SzmToChinese.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GARVENEX.CommonObject;
using GARVENEX.CommonObject.Objects;
using GARVENEX.CommonObject.Control;

namespace GARVENEX.CommandQuery
{
    class BlackCmdOP
    {
        public static string DealRTKTResult(string result)
        {
            // The pattern is anchored with ^ and uses the Multiline option, so it matches
            // at the start of each line of the text.
            MatchCollection mcs = rtktSzm2CNReg.Matches(result);
            if (mcs.Count != 0)
            {
                int indexPos = -1;
                string srtTmp = "";
                foreach (Match mc in mcs)
                {
                    try
                    {
                        indexPos = result.IndexOf(mc.Value);
                        if (indexPos >= 0)
                        {
                            // Only the first three characters at the found position are converted,
                            // even when the match is longer.
                            srtTmp = GARVENEXSetting.OP.SZMOP.SzmToChinese(result.Substring(indexPos, 3));

                            // At least five characters are removed, or twice the replacement's
                            // length if that is larger; a two-character replacement removes five
                            // characters, a three-character one removes six.
                            int removeLength = srtTmp.Length * 2 > 5 ? srtTmp.Length * 2 : 5;
                            result = result.Remove(indexPos, removeLength);
                            result = result.Insert(indexPos, srtTmp);
                        }
                    }
                    catch
                    { }
                }
            }
            return result;
        }

        /// <summary>
        /// Each alternative needs one or more of the same digit on both sides of one listed letter,
        /// followed by one non-letter character; with IgnoreCase, lowercase letters also count.
        /// </summary>
        private static Regex rtktSzm2CNReg = new Regex(@"^(1+[ABCGJKPRY]1+[^A-Z]|2+[ABCGJKPRY]2+[^A-Z]|3+[ABCDGJKPRY]3+[^A-Z])", RegexOptions.IgnoreCase | RegexOptions.Multiline);//RT KT 数字码转中文
    }
}
