/*
 * Runs a command whose pages are judged by a date read from each reply, usually sending one
 * follow-up at most. Change adds each raw reply to result and passes the running text to item
 * after every reply, not only at the end.
 */
using System;
using System.Text.RegularExpressions;

using GARVENEX.CommonObject;
using GARVENEX.CommonFunction;

namespace GARVENEX.GARVENEXManager.AutoCommand
{
    class AvPNOnce : AutoCommand
    {
        private DateTime lastAvResultDate;
        public override void Change()
        {
            try
            {
                this.result += FirstResult();

                if (!CheckCmdEnd())
                {
                    this.item.Info = this.result;
                    this.item.Change();
                    this.Cmd = new System.Collections.Generic.List<string>() { this.NextCmd() };
                    CommandProcessor.RunCommand(this);
                }
                else
                {
                    this.item.Info = this.result;
                    this.item.Change();
                    if (this.item.EndItem != null)
                        this.item.EndItem.Change();
                }
            }
            catch (System.Exception em)
            {
                this.item.Info = em.Message;
                result = string.Empty;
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
        /// The run ends when the reply lacks the configured header. Otherwise the first reply
        /// (stored date still the default, year below 2000) asks for one more page, and later
        /// replies end the run whether or not their day and month differ. The finally block stores
        /// this reply's date before either return.
        /// </summary>
        override protected bool CheckCmdEnd()
        {
            Regex reg = new Regex(CommonObject.Config.avResultHeadRegStr, RegexOptions.IgnoreCase);
            if (!reg.IsMatch(this.Info))
                return true;

            Regex regDay = new Regex(CommonObject.Config.avResultDateRegStr, RegexOptions.IgnoreCase);
            string dateStr = regDay.Match(this.Info).Value;
            DateTime thisDate;
            // The parse outcome is ignored; thisDate holds whatever TryParse leaves in it.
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
            return true;
        }
        override protected string NextCmd()
        {
            return EnvironmentC.Strings.Get(13696);
        }

        public AvPNOnce() { }
    }
}
