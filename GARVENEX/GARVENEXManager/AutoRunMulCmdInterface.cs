/*
 * Exposes one shared instance that builds a fresh AutoCommand subclass per call, copies the
 * caller's item settings onto it and starts its run.
 */
using System;
using System.Windows.Forms;
using GARVENEX.CommonObject;

namespace GARVENEX.GARVENEXManager
{
    public class AutoRunMulCmdInterface : IAutoRunMulCmd
    {
        private static IAutoRunMulCmd autocmdinstance=new AutoRunMulCmdInterface();
        private AutoRunMulCmdInterface() { }

        private AutoCommand.AutoCommand AutoCmdFactory(AutoCmdEnum cmdType)
        {
            // The type name is entry 146414 plus the name mapped for cmdType, looked up ignoring
            // case. An unknown name makes GetType return null and CreateInstance throw, and a type
            // that is not an AutoCommand fails the cast.
            return (AutoCommand.AutoCommand)Activator.CreateInstance(Type.GetType(EnvironmentC.Strings.Get(146414) + Config.CommType[cmdType], false, true));
        }
        public void AutoRunMulCmd(RunCommandItem item, AutoCmdEnum cmdType, string firstCmd)
        {
           
            
            AutoCommand.AutoCommand auto;
            auto = this.AutoCmdFactory(cmdType);
            auto.firstCmdStr = firstCmd.ToUpper();
            auto.item = item;
            auto.ParentControl = item.ParentControl;
            auto.ParentFormName = item.ParentFormName;
            auto.FormText = item.FormText;
            auto.ShouldShowWaitControl = item.ShouldShowWaitControl;
            auto.AutoRunCmd();
        }

        public static IAutoRunMulCmd AutoCmdInstance
        {
            get { return AutoRunMulCmdInterface.autocmdinstance; }
        }
    }
}
