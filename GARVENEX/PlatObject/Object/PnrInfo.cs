using System;

namespace GARVENEX.PlatObject.Object
{
    /// <summary>
    /// PNR信息
    /// Desc  ：该类为PNR信息扩展结构
    /// </summary>
    public class PnrInfo
    {
        #region 属性变量声明区
        /// <summary>
        /// 小编码
        /// </summary>
        public string Pnr { get; set; }

        /// <summary>
        /// 大编码
        /// </summary>
        public string BigPnr { get; set; }

        /// <summary>
        /// 返点类型（1 平台，2 供应）
        /// </summary>
        public int CommType { get; set; }

        /// <summary>
        /// 政策MD5，主键
        /// </summary>
        public string PolicyId { get; set; }

        /// <summary>
        /// 旅客数
        /// </summary>
        public int PassengerNum { get; set; }

        /// <summary>
        /// 返点钱数
        /// </summary>
        public decimal Commission { get; set; }

        /// <summary>
        /// 应付
        /// </summary>
        public decimal PayPrice { get; set; }

        /// <summary>
        /// 航段信息
        /// </summary>
        public FlightInfo4PNR[] Flights { get; set; }

        /// <summary>
        /// 旅客信息
        /// </summary>
        public ETPassengerInfo[] Passenger { get; set; }

        /// <summary>
        /// 基建价
        /// </summary>
        public decimal BasicPrice { get; set; }

        /// <summary>
        /// 燃油价
        /// </summary>
        public decimal FuelFee { get; set; }

        /// <summary>
        /// 机建价
        /// </summary>
        public decimal AirportFee { get; set; }

        /// <summary>
        /// 旅客真实返点价格
        /// </summary>
        public decimal CommissionPrice { get; set; }

        /// <summary>
        /// 供应商标识
        /// </summary>
        public string GYSIdnetity { get; set; }

        /// <summary>
        /// 分销商返点政策Id
        /// </summary>
        public string SubCommissionId { get; set; }

        /// <summary>
        /// 口令
        /// </summary>
        public string RtStr { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public string PatStr { get; set; }

        /// <summary>
        /// 是否pnr
        /// </summary>
        public bool IsPnr { get; set; }

        /// <summary>
        /// OfficeNo
        /// </summary>
        public string OfficeNo { get; set; }
        #endregion
    }
}
