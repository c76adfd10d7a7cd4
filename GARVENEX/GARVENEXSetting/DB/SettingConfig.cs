/*
 * Declares SettingConfig, an internal class with no members, so it holds no state and does
 * nothing.
 */
using GARVENEX.CommonFunction;
using DalbeRix;
using DalbeRix.Exception;
using GARVENEX.DBObject;
using GARVENEX.GARVENEXSetting.Exception;

namespace GARVENEX.GARVENEXSetting.DB
{
    internal class SettingConfig
    {
        
    }
}
