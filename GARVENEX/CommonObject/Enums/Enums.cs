/*
 * Collects integer codes for tab pages, CAD account kinds, local system information items,
 * platform kinds, function modules and cloud data operations.
 */
namespace GARVENEX.CommonObject.Enums
{
    public enum TabPageCodeEnum
    {
        /// <summary>
        /// Codes run from 1 to 14, followed by a gap before the two web pages at 98 and 99.
        /// </summary>
        PageBlack = 1,
        PageWhite = 2,
        PageOrder = 3,
        PageNFD = 4,
        PagePlatCompare = 5,
        PageFlightDelay = 6,
        PagePrint = 7,
        PageReceiptAbolish = 8,
        PageCRM = 9,
        PageSMS = 10,
        PageQuestion = 11,
        PageB2BOperate = 12,
        PageMISATOR = 13,
        PageLH800Buy = 14,
		//黑屏和白屏网页
        PageEtermWeb = 98,
        PageEHTWeb = 99
    }

    public enum CadAccountTypeEnum
    {
        /// <summary>
        /// These values match GARVENEX.BaseEtermConnector.CadAccountTypeEnum. Keep the two identical if
        /// values are cast between them.
        /// </summary>
        Password = 1 << 0,
        /// <summary>
        /// Matches the connector enum member for member: e.g. KyClient is 6 and AirlinePwd is 11 in
        /// both.
        /// </summary>
        TravelSky = 1 << 1,
        AddressTransfer = 3,
        AddressDirect = 4,
        IPE = 1 << 2 | 1 << 0,
        TravelSkyB2b = 1 << 3,
        KyClient = 1 << 2 | 1 << 1,
        AirlinePwd = 11,
    }

    public enum LocalOSSysInfoEnum
    {
        /// <summary>
        /// Codes start at 1, so a default zero value matches no member; PlatEnum below does the
        /// same.
        /// </summary>
        OSVer = 0x1,
        BROWSER = 0x2,
        RESOLUTION = 0x3,
        CPU = 0x4,
        MEMORY = 0x5,
    }

    /// <summary>
    /// 平台功能
    /// </summary>
    public enum PlatEnum
    {
        B2B = 1,
        C2C = 2,
        D2D = 3,
        E2E = 4
    }

    /// <summary>
    /// 平台功能模块
    /// </summary>
    public enum FunctionModularEnum
    {
        /// <summary>
        /// Starts at 0, so the default value of this enum is FunWhite.
        /// </summary>
        FunWhite = 0,
        FunPrint = 1,
        FunPrintA4 = 2,
        FunSMS = 3,
        FunPlatPrice = 4,
        FunFlightDelay = 5
    }

    /// <summary>执行云数据的方法.
    /// </summary>
    public enum CloudDataOpEnum
    {
        /// <summary>获取云数据时使用.</summary>
        Select = 1,
        /// <summary>T添加时使用.</summary>
        Insert = 2,
        /// <summary>修改云数据时使用.</summary>
        Update = 3,
        /// <summary>删除时使用.</summary>
        Deltet = 4,
    }
}
