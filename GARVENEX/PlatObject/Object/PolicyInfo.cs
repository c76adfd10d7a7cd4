using System;

namespace GARVENEX.PlatObject.Object
{
    /// <summary>
    /// 平台政策查询结果，包含了政策信息与关联的价格信息
    /// Desc  ：该类用户临时政策查询的返回结果结构
    /// </summary>
    public class PolicyInfo
    {
        #region 属性变量声明区
        /// <summary>
        /// 供应商名称
        /// </summary>
        public string AgentName { get; set; }

        /// <summary>
        /// 折扣字符
        /// </summary>
        public string DiscountStr { get; set; }

        /// <summary>
        /// 出票限制
        /// </summary>
        public string OutChecktype { get; set; }

        /// <summary>
        /// 支付类型
        /// </summary>
        public string PayValue { get; set; }

        /// <summary>
        /// 供应商对接费率
        /// </summary>
        public string ProvicerInterfaceRate { get; set; }

        /// <summary>
        /// 政策编号
        /// </summary>
        public string RateNo { get; set; }

        /// <summary>
        /// 政策类型
        /// </summary>
        public string RateType { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 票证类型
        /// </summary>
        public string TicketType { get; set; }

        /// <summary>
        /// 会员类型
        /// </summary>
        public string VipType { get; set; }
        #endregion
    }
}
