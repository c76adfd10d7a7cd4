using System.Collections.Generic;
using Carrier.Base;

namespace GARVENEX.CarrierClass
{
    /// <summary>
    /// 订单状态下拉项
    /// </summary>
    public class OrderStatusInfo
    {
        public string text { get; set; }
        public string value { get; set; }

        public OrderStatusInfo(string text, string value)
        {
            this.text = text;
            this.value = value;
        }
    }

    /// <summary>
    /// 查询票号结果
    /// </summary>
    public class RorderStatusEx
    {
        public bool flag { get; set; }
        public string message { get; set; }
        public List<CommTktInfo> lcs { get; set; }
    }

    /// <summary>
    /// 航司B2B会话信息，交给 GarvenexOP.getICarrier 创建 ICarrier
    /// </summary>
    public class CarrierInfo
    {
        public string carrierCode { get; set; }
        public string b2bUserName { get; set; }
        public string b2bUserPass { get; set; }
        public string pnr { get; set; }
        public bool isgroup { get; set; }

        /// <summary>
        /// 航司名称
        /// </summary>
        public string getCarrierName()
        {
            switch ((carrierCode ?? "").ToUpper())
            {
                case "CZ": return "南航";
                case "ZP": return "南航2code";
                case "ZH": return "深圳航空";
                case "MF": return "西航";
                case "8L": return "祥鹏航空";
                case "HU": return "海航";
                case "KY": return "昆航";
                case "3U": return "川航";
                case "CA": return "国航";
                case "G5": return "华夏航空";
                case "PN": return "金鹏航空";
                case "MU": return "东航";
                case "Y8": return "浙江长龙航空";
                case "RN": return "大连航空";
                case "GX": return "北部湾航空";
                case "FU": return "福州航空";
                case "KG": return "鲲鹏航空";
                case "GJ": return "江西航空";
                case "EU": return "成都航空";
                case "HO": return "吉祥航空";
                case "OQ": return "重庆航空";
                case "ZU": return "武汉航空";
                case "WHP": return "武汉航空HEP";
                case "SC": return "山东航空";
                case "UQ": return "乌鲁木齐航空";
                case "GY": return "多彩贵州航空";
                case "JD": return "首都航空";
                case "GT": return "桂林航空";
                default: return carrierCode;
            }
        }

        /// <summary>
        /// 订单查询的状态列表，value 为航司网站的订单状态（FrmCarrierOrder.GetStatus 认得的），全部为空
        /// </summary>
        public List<OrderStatusInfo> getStateList()
        {
            List<OrderStatusInfo> lc = new List<OrderStatusInfo>();
            lc.Add(new OrderStatusInfo("全部", ""));
            foreach (string st in new string[] { "等待支付", "待出票", "出票完成", "申请退款", "取消订单成功", "旅途中", "已失效", "已暂停", "订单审核中" })
            {
                lc.Add(new OrderStatusInfo(st, st));
            }
            return lc;
        }

        /// <summary>
        /// 该状态的订单是否可以做该操作
        /// </summary>
        public bool IsSupport(STATUS st, ORDER_ACTION action)
        {
            switch (st)
            {
                case STATUS.WAIT_PAY:
                    return action == ORDER_ACTION.ORDER_PAY || action == ORDER_ACTION.ORDER_CANCEL;
                case STATUS.ORDER_Approval:
                    return action == ORDER_ACTION.ORDER_CANCEL;
                case STATUS.WAIT_TKT:
                    return action == ORDER_ACTION.TKT_OUT || action == ORDER_ACTION.ERROR_REFUND;
                case STATUS.TKT_OK:
                case STATUS.WAIT_OUT:
                    return action == ORDER_ACTION.TKT_REFUNF || action == ORDER_ACTION.TKT_SC || action == ORDER_ACTION.ORDER_SUSPEND || action == ORDER_ACTION.TKT_NO;
                case STATUS.SUSPEND:
                    return action == ORDER_ACTION.ORDER_RESUME || action == ORDER_ACTION.TKT_NO;
                case STATUS.REFUND:
                    return action == ORDER_ACTION.TKT_NO;
                case STATUS.SUBMIT_OUT:
                case STATUS.INVALID:
                    return action == ORDER_ACTION.ORDER_CREATE;
                default:
                    return false;
            }
        }
    }
}
