using System;

namespace GARVENEX.PlatObject.Object
{
    /// <summary>
    /// 平台政策（扩展政策表中自定义的国内机票政策结构）
    /// Desc  ：该类为自定义政策扩展结构
    /// </summary>
    public class PlatPolicy
    {
        #region 属性变量声明区
        /// <summary>
        /// 政策MD5，主键
        /// </summary>
        public string PolicyId { get; set; }

        /// <summary>
        /// 返点类型（0 未知，1 平台，2 供应）
        /// </summary>
        public int CommissionType { get; set; }

        /// <summary>
        /// 返点来源
        /// </summary>
        public string CommissionSource { get; set; }

        /// <summary>
        /// 出票平台（1 平台黑屏，0 平台控台）
        /// </summary>
        public GARVENEX.PlatObject.PlatEnums.PlatCodeEnum CommissionPlat { get; set; }

        /// <summary>
        /// 出票OFFICE
        /// </summary>
        public string PlatAccount { get; set; }

        /// <summary>
        /// 对点点比率
        /// </summary>
        public string DzRate { get; set; }

        /// <summary>
        /// 是否自动提交对点
        /// </summary>
        public bool AutoDz { get; set; }

        /// <summary>
        /// 对点时间
        /// </summary>
        public string DzTime { get; set; }

        /// <summary>
        /// 退款时间
        /// </summary>
        public string RefundTime { get; set; }

        /// <summary>
        /// 作废时间
        /// </summary>
        public string VoidTime { get; set; }

        /// <summary>
        /// 改签时间
        /// </summary>
        public bool ChangeRecord { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 价格信息
        /// </summary>
        public FareInfo[] PriceInfo { get; set; }

        /// <summary>
        /// 返点比例
        /// </summary>
        public decimal CommissionRate { get; set; }

        /// <summary>
        /// 返点钱数
        /// </summary>
        public decimal CommissionPrice { get; set; }

        /// <summary>
        /// 追加代理费比例
        /// </summary>
        public decimal AddedAgentRate { get; set; }

        /// <summary>
        /// 追加代理费钱数
        /// </summary>
        public decimal AddedAgentPrice { get; set; }

        /// <summary>
        /// 代理费
        /// </summary>
        public decimal AgentPrice { get; set; }

        /// <summary>
        /// 机票价
        /// </summary>
        public decimal TicketPrice { get; set; }

        /// <summary>
        /// 燃油附加费
        /// </summary>
        public decimal FuelFee { get; set; }

        /// <summary>
        /// 机场建设费
        /// </summary>
        public decimal AirportFee { get; set; }

        /// <summary>
        /// 税金
        /// </summary>
        public decimal Tax { get; set; }

        /// <summary>
        /// 应付
        /// </summary>
        public decimal PayPrice { get; set; }
        #endregion
    }
}
