/*
 * A SettingException subtype that InterfaceImpl throws when EZM lookups or loads fail.
 */
using System;

namespace GARVENEX.GARVENEXSetting.Exception
{
    public class EzmException : SettingException
    {
        public EzmException() : base() { }
        public EzmException(string message)
            : base(message)
        {
        }
    }
}
