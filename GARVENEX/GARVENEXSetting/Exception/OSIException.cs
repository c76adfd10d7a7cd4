/*
 * A SettingException subtype with only default and message constructors, adding no state.
 */
using System;

namespace GARVENEX.GARVENEXSetting.Exception
{
    public class OSIException : SettingException
    {
        public OSIException() : base() { }
        public OSIException(string message)
            : base(message)
        {
        }
    }
}
