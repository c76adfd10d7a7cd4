/*
 * An internal SettingException subtype, visible only inside this assembly, adding no state.
 */
using System;

namespace GARVENEX.GARVENEXSetting.Exception
{
    class PricePlatException : SettingException
    {
        public PricePlatException() : base() { }
        public PricePlatException(string message)
            : base(message)
        {
        }
    }
}
