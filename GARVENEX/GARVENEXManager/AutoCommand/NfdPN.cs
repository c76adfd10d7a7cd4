/*
 * Pages with entry 13696 like the base class, but uses its own end test.
 */
using System;
using System.Text.RegularExpressions;

namespace GARVENEX.GARVENEXManager.AutoCommand
{
    class NfdPN : AutoCommand
    {
        override protected string NextCmd()
        {
            return EnvironmentC.Strings.Get(13696);
        }
        /// <summary>
        /// The run continues while result ends with entry 50984. Otherwise it stops on no match of
        /// pattern 146188, or when the last match's first two groups are equal: "3" and "3" stop,
        /// "1" and "3" continue.
        /// </summary>
        override protected bool CheckCmdEnd()
        {
            if (result.EndsWith(EnvironmentC.Strings.Get(50984)))
                return false;

            string strRegFlightTitle = EnvironmentC.Strings.Get(146188);
            MatchCollection mc = Regex.Matches(result, strRegFlightTitle);
            if (mc.Count > 0)
            {
                return string.Equals(mc[mc.Count - 1].Groups[1].Value, mc[mc.Count - 1].Groups[2].Value);
            }
            return true;
        }
        public NfdPN() { }
    }
}
