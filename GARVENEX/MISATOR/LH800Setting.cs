/*
 * Declares three enums: ENUMAutoTktType for how tickets are issued, DataType for value, percentage
 * or none, and PlatformOrderType, whose bits combine, so B2B|BSP equals 3.
 */
using System;

namespace GARVENEX.MISATOR
{
    public enum ENUMAutoTktType
    {
        /// <summary>
        /// 平台自动出票
        /// </summary>
        AUTOB2B = 0,
        /// <summary>
        /// 平台手动出票
        /// </summary>
        HANDB2B = 1,
        /// <summary>
        /// 手动出票
        /// </summary>
        HANDBSP = 2
    }
    public enum DataType
    {
        Value = 1,
        Percentage = 2,
        No = 3
    }
    [Flags]
    public enum PlatformOrderType
    {
        None = 0x00,
        B2B = 0x01,
        BSP = 0x02
    }
}
