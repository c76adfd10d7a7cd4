/*
 * Drives a command whose output may need follow-up commands. AutoRunCmd sends the first command.
 * Change treats this.Info as the latest reply and adds it to result. It then asks CheckCmdEnd
 * whether the output is complete, and either sends NextCmd or hands the collected text to item.
 * Subclasses override the reply handling, the end test or the follow-up command; item's BeginItem
 * and EndItem, when set, are notified at the start and at the end.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GARVENEX.CommonObject;
using GARVENEX.GARVENEXManager.Exception;
using System.Text.RegularExpressions;

namespace GARVENEX.GARVENEXManager.AutoCommand
{
    abstract class AutoCommand : RunCommandItem
    {
        protected string result;
        public string firstCmdStr;
        public RunCommandItem item;
        protected abstract string NextCmd();

        public void AutoRunCmd()
        {
            // Clears text left from an earlier run on this instance before the first command goes
            // out.
            this.result = string.Empty;
            this.item.Info = string.Empty;
            this.Cmd = new List<string>() { this.firstCmdStr };
            if (this.item.BeginItem != null)
                this.item.BeginItem.Change();
            CommandProcessor.RunCommand(this);
        }

        override public void Change()
        {
            try
            {
                this.result += this.FirstResult();
                if (this.CheckCmdEnd())
                {
                    this.item.Info = this.result;
                    this.result = String.Empty;
                    this.item.Change();
                    if (this.item.EndItem != null)
                        this.item.EndItem.Change();
                }
                else
                {
                    // A separator is added only after non-empty text, so an empty first reply gets
                    // none.
                    this.result = this.AppendOtherResult(EnvironmentC.Strings.Get(12418));
                    this.Cmd = new List<string>() { this.NextCmd() };
                    CommandProcessor.RunCommand(this);
                }
            }
            catch (System.Exception em)
            {
                this.item.Info = em.Message;
                this.result = string.Empty;
                this.item.Change();
                if (this.item.EndItem != null)
                    this.item.EndItem.Change();
            }
        }

        virtual protected string FirstResult()
        {
            string str = String.IsNullOrEmpty(this.Info) ? string.Empty : this.Info.Trim().TrimEnd('\r').Trim();
            return str;
        }

        virtual protected bool CheckCmdEnd()
        {
            // Matches of this pattern are stripped from result itself, not from a copy. Later
            // replies are appended to the stripped text, and item finally receives it.
            Regex reg = new Regex(EnvironmentC.Strings.Get(146176), RegexOptions.IgnoreCase);
            result = reg.Replace(this.result, "").TrimEnd();
            bool b = !this.result.EndsWith(EnvironmentC.Strings.Get(50984));
            return b;
        }

        virtual protected string AppendOtherResult(string otherResult)
        {
            if (String.IsNullOrEmpty(this.result))
                return this.result;
            else
                return this.result = this.result + otherResult;
        }
    }
}
