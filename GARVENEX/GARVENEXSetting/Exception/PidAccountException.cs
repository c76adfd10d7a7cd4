/*
 * A SettingException subtype that the Users data calls throw with a fixed message.
 */
using System;

namespace GARVENEX.GARVENEXSetting.Exception
{
    public class PidAccountException : SettingException
    {
        public PidAccountException() : base() { }
        public PidAccountException(string message)
            : base(message)
        {
        }
    }
}
