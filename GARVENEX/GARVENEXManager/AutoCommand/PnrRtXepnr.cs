/*
 * Runs a two-step exchange. The first reply is checked by checkRT, and only if it passes is entry
 * 86164 sent; its trimmed reply goes to item, and then EndItem is notified. Change replaces the
 * base flow, and isEnd, set by NextCmd, tells which step a reply belongs to. isEnd goes back to
 * false only in the constructor, so each run needs a new instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using GARVENEX.CommonObject;
using GARVENEX.CommonFunction;

namespace GARVENEX.GARVENEXManager.AutoCommand
{
    class PnrRtXepnr : AutoCommand
    {
        private bool isEnd;
        override protected string NextCmd()
        {
            this.isEnd = true;
            return EnvironmentC.Strings.Get(86164);
        }
        override protected bool CheckCmdEnd()
        {
            return this.isEnd;
        }
        override public void Change()
        {
            if (!this.isEnd)
            {
                if (!this.checkRT())
                {
                    // A failed check sends entry 146242 to item and returns without a second
                    // command and without notifying EndItem.
                    this.item.Info = EnvironmentC.Strings.Get(146242);
                    this.item.Change();
                    return;
                }
                else
                {
                    this.Cmd = new List<string>() { this.NextCmd() };
                    CommandProcessor.RunCommand(this);
                }
            }
            else
            {
                this.item.Info = this.FirstResult();

                this.item.Change();
                if (this.item.EndItem != null)
                    this.item.EndItem.Change();
            }
        }

        //检查RT后的PNR是否可用
        private bool checkRT()
        {
            try
            {
                string strResult = this.FirstResult();
                string strExpress = EnvironmentC.Strings.Get(119118);

                Regex reg = new Regex(strExpress, RegexOptions.IgnoreCase);
                // The check fails at once when the canceled flag appears. The remit flag is
                // removed, and the rest is tested against pattern 119118, first as it is and then
                // after DelUselessEnter. Any exception also gives false.
                if (strResult.Contains(CommonObject.Config.pnrCanceledFlag))
                {
                    return false;
                }
                if (strResult.Contains(CommonObject.Config.pnrRemitFlag))
                {
                    //汇款未生效
                    strResult = strResult.Replace(CommonObject.Config.pnrRemitFlag, "").TrimStart();
                }
                if (!reg.IsMatch(strResult))
                {
                    strResult = EtermStringHelper.DelUselessEnter(strResult);
                }
                if (reg.IsMatch(strResult))
                {
                    return true;
                }
            }
            catch { }

            return false;
        }
        public PnrRtXepnr()
        {
            this.isEnd = false;
        }
    }
}
