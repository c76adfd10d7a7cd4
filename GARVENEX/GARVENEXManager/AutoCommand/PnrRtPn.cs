using System.Windows.Forms;
using GARVENEX.CommonObject;
using GARVENEX.CommonObject.Objects;

namespace GARVENEX.GARVENEXManager.AutoCommand
{
    class PnrRtPn : AutoCommand
    {
        PnrInfo pnrObj = null;
        bool shouldRtn = false;
        bool rtnSent = false;
        override protected string FirstResult()
        {
            // Must run before base.FirstResult, because a team record with no traveller name
            // blanks this reply and forces NextCmd's alternate command.
            this.CheckShouldRTN();
            if (shouldRtn)
            {
                this.Info = "";
            }
            return base.FirstResult();
        }
        override protected bool CheckCmdEnd()
        {
            if (shouldRtn)
            {
                return false;
            }
            return base.CheckCmdEnd();
        }
        override protected string NextCmd()
        {
            if (shouldRtn)
            {
                return EnvironmentC.Strings.Get(146232); ;
            }

            return EnvironmentC.Strings.Get(13696);
        }
        /// <summary>
        /// The record is parsed once. It is parsed again only after an alternate-command reply for
        /// a team, and the alternate command is then not sent again.
        /// </summary>
        private void CheckShouldRTN()
        {
            if (pnrObj == null)
            {
                pnrObj = new PnrInfo(Info);
            }
            //团队中文名返回
            if (pnrObj != null && pnrObj.IsTeam && shouldRtn)
            {
                pnrObj = new PnrInfo(Info);
                rtnSent = true;
            }

            // The retry holds while the record is a team whose first traveller's name is empty, and
            // the alternate command has not been sent yet. An empty traveller list ends it.
            shouldRtn = !rtnSent && pnrObj != null && pnrObj.IsTeam && pnrObj.Traveler != null && pnrObj.Traveler.Length > 0
                && string.IsNullOrEmpty(pnrObj.Traveler[0].Name);
        }
    }
}
