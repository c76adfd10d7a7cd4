/*
 * Extends AvPNOnce into a run that keeps asking for pages while replies carry the same day and
 * month. It can also rewrite and resend its first command when the reply contains a given marker.
 * Because result is replaced rather than appended, each page reaches item on its own, and
 * item.MulCmdOver marks the run as finished.
 */
using System;
using GARVENEX.CommonObject;
using GARVENEX.CommonObject.Enums;
using static GARVENEX.CommonObject.InfoCache;
using System.Text.RegularExpressions;

using GARVENEX.CommonFunction;

namespace GARVENEX.GARVENEXManager.AutoCommand
{
    class AvPNStep : AvPNOnce
    {
        /// <summary>
        /// The base field is private, so this one is separate and its date tracking starts from the
        /// default value.
        /// </summary>
        private DateTime lastAvResultDate;
        public override void Change()
        {
            try
            {
                this.result = this.FirstResult();
                if (this.Cmd[0].StartsWith(EnvironmentC.Strings.Get(133168)))
                {
                    // When the reply holds entry 130454, entries 133156 and 133168 in firstCmdStr
                    // are replaced by entry 136466 and the command is sent again. The return skips
                    // page handling for this reply.
                    if (this.result.Contains(EnvironmentC.Strings.Get(130454)))
                    {
                        // The account type is recorded only when the permission flag is set; the
                        // other branch records Password.
                        if (Cache.IsEhtService.hasPermission)
                        {
                            Cache.PidLoginItem.OriginalAccountType = CadAccountTypeEnum.AirlinePwd;
                        }
                        firstCmdStr = firstCmdStr.Replace(EnvironmentC.Strings.Get(133156), EnvironmentC.Strings.Get(136466));
                        firstCmdStr = firstCmdStr.Replace(EnvironmentC.Strings.Get(133168), EnvironmentC.Strings.Get(136466));
                        
                        this.Cmd = new System.Collections.Generic.List<string>() { firstCmdStr };
                        CommandProcessor.RunCommand(this);
                        return;
                    }
                    else
                    {
                        if (Cache.IsEhtService.hasPermission)
                        {
                            Cache.PidLoginItem.OriginalAccountType = CadAccountTypeEnum.Password;
                        }
                    }
                }
                

                if (!CheckCmdEnd())
                {
                    item.Info = result;

                    item.Change();
                    this.Cmd = new System.Collections.Generic.List<string>() { this.NextCmd() };
                    // Cleared before every follow-up command, so FirstCmdInfo stays false for the
                    // rest of the run.
                    item.FirstCmdInfo = false;
                    CommandProcessor.RunCommand(this);
                }
                else
                {
                    // The final reply is passed on only if item.Info is still empty; if an earlier
                    // page set it, Info is cleared instead.
                    if (string.IsNullOrEmpty(item.Info))
                    {
                        item.Info = result;
                    }
                    else
                    {
                        item.Info = string.Empty;
                    }

                    item.MulCmdOver = true;
                    item.Change();
                    if (item.EndItem != null)
                        item.EndItem.Change();
                }

            }
            catch (System.Exception em)
            {
                result = string.Empty;
                this.item.Info = em.Message;
                this.item.Change();
                if (this.item.EndItem != null)
                    this.item.EndItem.Change();
            }
        }
        override protected string FirstResult()
        {
            return this.Info;
        }

        /// <summary>
        /// Unlike AvPNOnce, the same day and month means another page. Example: replies dated 05
        /// MAR, 05 MAR and 06 MAR give two follow-ups and end on the third. A set MulCmdOver ends
        /// any later check at once.
        /// </summary>
        override protected bool CheckCmdEnd()
        {
            if (item.MulCmdOver)
            { 
                return true;
            }
            Regex reg = new Regex(CommonObject.Config.avResultHeadRegStr, RegexOptions.IgnoreCase);
            if (!reg.IsMatch(this.Info))
                return true;

            Regex regDay = new Regex(CommonObject.Config.avResultDateRegStr, RegexOptions.IgnoreCase);
            string dateStr = regDay.Match(this.Info).Value;
            DateTime thisDate;
            TimeHelper.TryParse(dateStr, "dd MMM", out thisDate);

            try
            {
                if (lastAvResultDate.Year < 2000)
                {
                    return false;
                }
                else if (thisDate.Month != this.lastAvResultDate.Month || thisDate.Day != this.lastAvResultDate.Day)
                {
                    return true;
                }
            }
            finally
            {
                this.lastAvResultDate = thisDate;
            }
            return false;
        }
        override protected string NextCmd()
        {
            return EnvironmentC.Strings.Get(13696);
        }

        public AvPNStep() { }
    }
}
