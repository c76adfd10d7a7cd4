/*
 * Pages a quote command, judging each reply by itself. AppendOtherResult returns an empty string,
 * so base Change clears result before every follow-up, and only the last reply reaches item.
 */
using System;
using System.Text.RegularExpressions;
using GARVENEX.CommonObject;
using GARVENEX.GARVENEXManager.Exception;

namespace GARVENEX.GARVENEXManager.AutoCommand
{
    class QteFsi : AutoCommand
    {
        /// <summary>
        /// The run stops when entry 146270 is absent, or when entries 146280 and 146294 are both
        /// present; otherwise it continues.
        /// </summary>
        override protected bool CheckCmdEnd()
        {
            if (!this.result.Contains(EnvironmentC.Strings.Get(146270)))
            {
                return true;
            }
            if (this.result.Contains(EnvironmentC.Strings.Get(146280)) && this.result.Contains(EnvironmentC.Strings.Get(146294)))
            {
                return true;
            }
            return false;
        }
        override protected string AppendOtherResult(string otherResult)
        {
            //QTE 只返回最优的航班信息
            return "";
        }
        /// <summary>
        /// The next command is built from result in one of three ways. If pattern 146306 matches,
        /// its last match follows prefix 146386. Otherwise, if pattern 12418 occurs more than
        /// twice, entry 146400 is used. Otherwise an ECMException is thrown, which base Change
        /// catches and reports through item.Info.
        /// </summary>
        override protected string NextCmd()
        {
            string CmdStr;
            Regex reg1 = new Regex(EnvironmentC.Strings.Get(12418));
            Regex reg = new Regex(EnvironmentC.Strings.Get(146306), RegexOptions.IgnoreCase);
            if (reg.IsMatch(this.result))
            {
                MatchCollection mc = reg.Matches(this.result);
                string currentKey = mc[mc.Count - 1].Value;
                CmdStr = EnvironmentC.Strings.Get(146386) + currentKey;
            }
            else
            {
                if (reg1.Matches(this.result).Count > 2)
                {
                    CmdStr = EnvironmentC.Strings.Get(146400);
                }
                else
                {
                     throw new ECMException(this.result);
                   
                }
            }
            return CmdStr;
        }
    }
}
