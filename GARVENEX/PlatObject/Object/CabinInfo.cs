using System;

namespace GARVENEX.PlatObject.Object
{
    /// <summary>
    /// 舱位信息
    /// </summary>
    [Serializable]
    public class CabinInfo
    {
        /// <summary>
        /// 返点
        /// </summary>
        public decimal Commission { get; set; }

        /// <summary>
        /// 支付价
        /// </summary>
        public decimal PayPrice { get; set; }
    }
}
