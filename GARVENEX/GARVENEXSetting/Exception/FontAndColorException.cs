/*
 * A SettingException subtype with only default and message constructors, adding no state.
 */
using System;

namespace GARVENEX.GARVENEXSetting.Exception
{
    public class FontAndColorException : SettingException
    {
        public FontAndColorException() : base() { }
        public FontAndColorException(string message)
            : base(message)
        {
        }
    }
}
