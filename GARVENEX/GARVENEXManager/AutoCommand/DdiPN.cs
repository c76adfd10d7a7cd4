/*
 * Uses the base paging logic unchanged, sending entry 13696 for every follow-up page.
 */
using System.Windows.Forms;

namespace GARVENEX.GARVENEXManager.AutoCommand
{
    class DdiPN : AutoCommand
    {
        override protected string NextCmd()
        {
            return EnvironmentC.Strings.Get(13696);
        }

        public DdiPN() { }
    }
}
