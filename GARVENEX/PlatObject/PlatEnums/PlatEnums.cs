/*
 * Defines codes for flight sorting, order payment state, order type, payment channel, platform,
 * HTTP method, platform order state and PNR platform.
 */
using System;

namespace GARVENEX.PlatObject.PlatEnums
{
    /// <summary>
    /// Several enums here carry Flags but use sequential values; e.g. PayPriceAsc (3) equals
    /// Original|CommissionDesc, so a combination cannot be told apart from a single member.
    /// </summary>
    [Flags]
    public enum FlightSortEnum
    {
        Original = 1,
        CommissionDesc = 2,
        PayPriceAsc = 3,
    }

    [Flags]
    public enum OrderPayStatusEnum
    {
        UnPay = 1,
        Paied = 2,
        UnRefundPay = 3,
        RefundPaied = 4,
    }

    [Flags]
    public enum OrderTypeEnum
    {
        New = 1,
        Changed = 2,
        Refunded = 3,
    }

    /// <summary>
    /// The only enum here without Flags; it is numbered 0 to 31 without gaps, so its default value
    /// is Alipay.
    /// </summary>
    public enum PayTypeEnum
    {
        Alipay = 0,
        Tenpay = 1,
        Bill99pay = 2,
        Yeepay = 3,
        Chinapnrmid = 4,
        EasyCard = 5,
        HnaPay = 6,
        AlipayDXH = 7,
        HnaPayDXH = 8,
        UnionPay = 9,
        IcbcB2B = 10,
        IcbcB2C = 11,
        IcbcEnter = 12,
        ABC = 13,
        ABCBTB = 14,
        CMB = 15,
        CCB = 16,
        hkbea = 17,
        BOC_DEBIT = 18,
        CCBBTB = 19,
        CIB = 20,
        GDB = 21,
        SDB = 22,
        CMBC = 23,
        COMM = 24,
        CITIC = 25,
        HZCBB2C = 26,
        CEBBANK = 27,
        SPDB = 28,
        NBBANK = 29,
        PSBC = 30,
        ZGYL = 31,
    }

    /// <summary>
    /// Codes are grouped by range: 1 to 8 for the Plat-named members, 101 to 113 for B2B, 201 to
    /// 208 for B2C and 1001 for TravelSky.
    /// </summary>
    [Flags]
    public enum PlatCodeEnum
    {
        Plat51Book = 1,
        PlatPiaoMeng = 2,
        Plat8000Yi = 3,
        PlatKKKK = 4,
        PlatBaiTour = 5,
        Plat517Na = 6,
        PlatJinRi = 7,
        PlatYeeXing = 8,
        B2BCA = 101,
        B2BHU = 102,
        B2BMU = 103,
        B2BZH = 104,
        B2B3U = 105,
        B2BCZ = 106,
        B2BMF = 107,
        B2BSC = 108,
        B2BHO = 109,
        B2B8L = 110,
        B2BJD = 111,
        B2BBK = 112,
        B2BPN = 113,
        B2CCA = 201,
        B2CCZ = 202,
        B2CMU = 203,
        B2CHU = 204,
        B2CSC = 205,
        B2CMF = 206,
        B2CZH = 207,
        B2C3U = 208,
        TravelSky = 1001,
    }

    [Flags]
    public enum PlatHttpEnum
    {
        /// <summary>
        /// GET and POST are 1 and 2, so zero names no method.
        /// </summary>
        GET = 1,
        POST = 2,
    }

    [Flags]
    public enum PlatOrderStatusEnum
    {
        New = 1,
        TicketOut = 2,
        TicketOutFail = 3,
        ApplyRefund = 4,
        Refunded = 5,
        RefundFail = 6,
        ApplyChange = 7,
        Changed = 8,
        ChangeFail = 9,
        Canceled = 10,
    }

    [Flags]
    public enum PlatPnrEnum
    {
        /// <summary>
        /// Values skip 3 and 5; B2BMF (6) equals B2BHU|B2BCZ, and B2BZH (7) sets all three low
        /// bits.
        /// </summary>
        B2BCA = 1,
        B2BCZ = 2,
        B2BHU = 4,
        B2BMF = 6,
        B2BZH = 7,
        B2B3U = 8,
    }
}
