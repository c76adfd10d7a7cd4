/*
 * A SettingException subtype that InterfaceImpl throws when SZM lookups or loads fail.
 */
using System;

namespace GARVENEX.GARVENEXSetting.Exception
{
    public class SzmException : SettingException
    {
        public SzmException() : base() { }
        public SzmException(string message)
            : base(message)
        {
        }
    }
}
