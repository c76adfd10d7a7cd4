using System.Collections.Generic;

namespace Carrier.Base
{
    /// <summary>
    /// 乘机人类型ca
    /// </summary>
    public class PsgTypeCA
    {
        /// <summary>
        /// 乘机人ID
        /// </summary>
        public string psgid { get; set; }

        /// <summary>
        /// 乘机人类型
        /// </summary>
        public string psgType { get; set; }
    }

    /// <summary>
    /// 乘机人身份验证_价格组合
    /// </summary>
    public class OrderPreIn_Price_CA
    {
        /// <summary>
        /// 乘机人类型
        /// </summary>
        public List<PsgTypeCA> psgs { get; set; }

        /// <summary>
        /// 姓
        /// </summary>
        public string linkManX { get; set; }

        /// <summary>
        /// 名
        /// </summary>
        public string linkManM { get; set; }

        /// <summary>
        /// 邮箱
        /// </summary>
        public string linkManMail { get; set; }

        /// <summary>
        /// 手机
        /// </summary>
        public string linkManMobile { get; set; }

        /// <summary>
        /// 家里电话
        /// </summary>
        public string linkManTel { get; set; }

        /// <summary>
        /// 备注信息
        /// </summary>
        public string message { get; set; }

        /// <summary>
        /// 舱位相关数据
        /// </summary>
        public List<ItemPriceCA> items { get; set; }
    }
}
