/*
 * Defines the flight area choice, lookup contracts for the EZM and SZM code lists, and the numbers
 * of the system setting pages.
 */
namespace GARVENEX.GARVENEXSetting
{
    public enum FlightAreaEnum
    {
        /// <summary>
        /// Values are out of order (DomesticOnly 1, Both 2, InterOnly 3), so zero matches no
        /// member.
        /// </summary>
        Both = 0x2,
        DomesticOnly = 0x1,
        InterOnly = 0x3,
    }
} 

namespace GARVENEX.GARVENEXSetting.Interface
{
    public interface IEZM
    {
        string GetChName(string ezmName);

        string[] GetEZM();
    }

    public interface ISZM
    {
        string GetCity(string szmName);

        string[] GetSZM();
    }

    public enum SysSettingEnum
    {
        /// <summary>
        /// Setting pages are numbered 0 to 14 without gaps.
        /// </summary>
        FontAndColor =  0,
        BaseSetting =  1,
        EZM = 2,
        SZM = 3,
        OSI = 4,
        UserAccount = 5,
        BlackHotkey = 6,
        BlackBatkey = 7,
        CarrierUsers = 8,
        CreditContract = 9,
        B2BbaseSetting = 10,
        LH800AutktSetting=11,
        LH800MonitorSetting = 12,
        LH800BaseSetting = 13,
        otherPlatformSetting=14
    }
}
