/*
 * A SettingException subtype with only default and message constructors, adding no state.
 */
using System;

namespace GARVENEX.GARVENEXSetting.Exception
{
    public class PlatSettingException : SettingException
    {
        public PlatSettingException() : base() { }
        public PlatSettingException(string message)
            : base(message)
        {
        }
    }
}
