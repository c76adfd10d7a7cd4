/*
 * Pages through replies with the base logic, using entry 13696 as every follow-up command.
 */
using System.Windows.Forms;
using GARVENEX.CommonObject;

namespace GARVENEX.GARVENEXManager.AutoCommand
{
    class DetrPn : AutoCommand
    {

        override protected string NextCmd()
        {
            return EnvironmentC.Strings.Get(13696);
        }

        public DetrPn() { }
    }
}
