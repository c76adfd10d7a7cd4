/*
 * Base for this module's setting errors, adding only default and message constructors over
 * TELSANOException.
 */
namespace GARVENEX.GARVENEXSetting
{
    public class SettingException : GARVENEX.CommonObject.TELSANOException
    {
        public SettingException() : base() { }
        public SettingException(string message)
            : base(message)
        {
        }
    }
}
