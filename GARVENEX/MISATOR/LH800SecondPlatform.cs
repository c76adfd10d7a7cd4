/*
 * Declares a void callback type that receives one lh800SettingItem, the settings object that
 * BaseSetting.load returns.
 */
using System.Web;
using System.Security.Cryptography;

namespace GARVENEX.MISATOR
{
    public delegate void lh800ChangeHandler(lh800SettingItem commonItem);
}
