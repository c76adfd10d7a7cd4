using System;
using System.Collections.Generic;
using GARVENEX.PlatObject.PlatEnums;

namespace GARVENEX.PlatObject.Object
{
    /// <summary>
    /// 平台订单信息类
    /// </summary>
    public class PlatOrderInfo
    {
        /// <summary>
        /// 票面官网价
        /// </summary>
        private FareInfo[] priceInfo;
        /// <summary>
        /// 佣金政策ID
        /// </summary>
        private string commissionId;
        /// <summary>
        /// 佣金比例
        /// </summary>
        private decimal commissionRate;
        /// <summary>
        /// 佣金总额
        /// </summary>
        private decimal commissionPrice;
        /// <summary>
        /// 额外修改代理位比例
        /// </summary>
        private decimal addedAgentRate;
        /// <summary>
        /// 额外修改代理位金额
        /// </summary>
        private decimal addedAgentPrice;
        /// <summary>
        /// 代理人采购价
        /// </summary>
        private decimal agentPrice;
        /// <summary>
        /// 票面价合计
        /// </summary>
        private decimal ticketPrice;
        /// <summary>
        /// 燃油费合计
        /// </summary>
        private decimal fuelFee;
        /// <summary>
        /// 机建费合计
        /// </summary>
        private decimal airportFee;
        /// <summary>
        /// 税合计
        /// </summary>
        private decimal tax;
        /// <summary>
        /// 支付金额合计
        /// </summary>
        private decimal payPrice;
        /// <summary>
        /// 支付接口
        /// </summary>
        private PayTypeEnum payInterface;
        /// <summary>
        /// 支付接口字典（支付接口枚举、支付URL）
        /// </summary>
        private Dictionary<PayTypeEnum, string> dicPayUrl;
        /// <summary>
        /// 订单ID
        /// </summary>
        private string orderId;
        /// <summary>
        /// 用户账号
        /// </summary>
        private string userAccount;
        /// <summary>
        /// 大编office号
        /// </summary>
        private string dzOfficeNum;
        /// <summary>
        /// PNR
        /// </summary>
        private string pnr;
        /// <summary>
        /// 编码大PNR
        /// </summary>
        private string pnrStr;
        /// <summary>
        /// 大编混编PNR
        /// </summary>
        private string bigPnr;
        /// <summary>
        /// 航程信息
        /// </summary>
        private FlightInfo4PNR[] flights;
        /// <summary>
        /// 生成订单时间
        /// </summary>
        private DateTime orderCreateTime;
        /// <summary>
        /// 旅客姓名组合
        /// </summary>
        private string traverlerNames;
        /// <summary>
        /// 订单的PlatCode
        /// </summary>
        private PlatCodeEnum platCode;
        /// <summary>
        /// 订单状态
        /// </summary>
        private PlatOrderStatusEnum status;
        /// <summary>
        /// 订单状态描述
        /// </summary>
        private string statusStr;
        /// <summary>
        /// 支付状态
        /// </summary>
        private OrderPayStatusEnum payStatus;
        /// <summary>
        /// 订单类型
        /// </summary>
        private OrderTypeEnum orderType;
        /// <summary>
        /// 支付时间
        /// </summary>
        private DateTime payTime;
        /// <summary>
        /// pay caption
        /// </summary>
        private string payCaption;
        /// <summary>
        /// 支付交易号
        /// </summary>
        private string payTransNo;
        /// <summary>
        /// 出票结果 出票时间
        /// </summary>
        private DateTime dzTime;
        /// <summary>
        /// 出票速度
        /// </summary>
        private string dzSpeed;
        /// <summary>
        /// 新的PNR
        /// </summary>
        private string newPnr;
        /// <summary>
        /// 票号
        /// </summary>
        private string ticketNum;
        /// <summary>
        /// 票号数
        /// </summary>
        private int ticketNumCount;
        /// <summary>
        /// 市场票号明细
        /// </summary>
        private TicketNumber[] ticketNumberInfo;
        /// <summary>
        /// 出票结果 大编备注
        /// </summary>
        private string dzRemark;
        /// <summary>
        /// 明细订单ID
        /// </summary>
        private string platRelatedOrderIds;
        /// <summary>
        /// OrderId集合
        /// </summary>
        private string relateOrderIds;
        /// <summary>
        /// ticket caption
        /// </summary>
        private string ticketCaption;
        /// <summary>
        /// 申请退票时间
        /// </summary>
        private DateTime applyRefundTime;
        /// <summary>
        /// 退票票号及票号类型
        /// </summary>
        private TicketContent[] refundTktContent;
        /// <summary>
        /// 退票理由
        /// </summary>
        private string voidReason;
        /// <summary>
        /// 退票时间
        /// </summary>
        private DateTime refundTime;
        /// <summary>
        /// 退款金额
        /// </summary>
        private decimal refundPrice;
        /// <summary>
        /// 退款交易号
        /// </summary>
        private string refundTransNo;
        /// <summary>
        /// 退票备注
        /// </summary>
        private string refundRemark;
        /// <summary>
        /// 退票标识
        /// </summary>
        private string refundCaption;
        /// <summary>
        /// 申请改签时间
        /// </summary>
        private DateTime applyChangeTime;
        /// <summary>
        /// 改签理由
        /// </summary>
        private string changeReason;
        /// <summary>
        /// 补票URL
        /// </summary>
        private string payChangeUrl;
        /// <summary>
        /// 改签金额合计
        /// </summary>
        private decimal changePrice;
        /// <summary>
        /// 改签备注
        /// </summary>
        private string changeRemark;

        /// <summary>
        /// 票面官网价
        /// </summary>
        public FareInfo[] PriceInfo
        {
            // The array is returned and stored by reference and is null until it is assigned.
            get { return priceInfo; }
            set { priceInfo = value; }
        }

        /// <summary>
        /// 佣金政策ID
        /// </summary>
        public string CommissionId
        {
            get { return commissionId; }
            set { commissionId = value; }
        }

        /// <summary>
        /// 佣金比例
        /// </summary>
        public decimal CommissionRate
        {
            get { return commissionRate; }
            set { commissionRate = value; }
        }

        /// <summary>
        /// 佣金总额
        /// </summary>
        public decimal CommissionPrice
        {
            // The commission amount is not recalculated when CommissionRate changes. Rate and
            // amount are two independent values that the caller must keep consistent.
            get { return commissionPrice; }
            set { commissionPrice = value; }
        }

        /// <summary>
        /// 额外修改代理位比例
        /// </summary>
        public decimal AddedAgentRate
        {
            get { return addedAgentRate; }
            set { addedAgentRate = value; }
        }

        /// <summary>
        /// 额外修改代理位金额
        /// </summary>
        public decimal AddedAgentPrice
        {
            get { return addedAgentPrice; }
            set { addedAgentPrice = value; }
        }

        /// <summary>
        /// 代理人采购价
        /// </summary>
        public decimal AgentPrice
        {
            get { return agentPrice; }
            set { agentPrice = value; }
        }

        /// <summary>
        /// 票面价合计
        /// </summary>
        public decimal TicketPrice
        {
            get { return ticketPrice; }
            set { ticketPrice = value; }
        }

        /// <summary>
        /// 燃油费合计
        /// </summary>
        public decimal FuelFee
        {
            get { return fuelFee; }
            set { fuelFee = value; }
        }

        /// <summary>
        /// 机建费合计
        /// </summary>
        public decimal AirportFee
        {
            get { return airportFee; }
            set { airportFee = value; }
        }

        /// <summary>
        /// 税合计
        /// </summary>
        public decimal Tax
        {
            get { return tax; }
            set { tax = value; }
        }

        /// <summary>
        /// 支付金额合计
        /// </summary>
        public decimal PayPrice
        {
            // PayPrice is not computed from TicketPrice, FuelFee, AirportFee and Tax. Each total
            // is set separately and nothing here checks that they agree.
            get { return payPrice; }
            set { payPrice = value; }
        }

        /// <summary>
        /// 支付接口
        /// </summary>
        public PayTypeEnum PayInterface
        {
            // Until this is set, it holds the enum member whose value is zero. That value is also
            // what a lookup in DicPayUrl would use as its key.
            get { return payInterface; }
            set { payInterface = value; }
        }

        /// <summary>
        /// 支付接口字典（支付接口枚举、支付URL）
        /// </summary>
        public Dictionary<PayTypeEnum, string> DicPayUrl
        {
            // The dictionary stays null until assigned. Reading it with the indexer for a
            // PayTypeEnum that has no entry throws KeyNotFoundException, so use TryGetValue when a
            // URL may be absent.
            get { return dicPayUrl; }
            set { dicPayUrl = value; }
        }

        /// <summary>
        /// 订单ID
        /// </summary>
        public string OrderId
        {
            get { return orderId; }
            set { orderId = value; }
        }

        /// <summary>
        /// 用户账号（Office号）
        /// </summary>
        public string UserAccount
        {
            get { return userAccount; }
            set { userAccount = value; }
        }

        /// <summary>
        /// 大编office号
        /// </summary>
        public string DzOfficeNum
        {
            get { return dzOfficeNum; }
            set { dzOfficeNum = value; }
        }

        /// <summary>
        /// PNR
        /// </summary>
        public string Pnr
        {
            get { return pnr; }
            set { pnr = value; }
        }


        /// <summary>
        /// pnrStr
        /// </summary>
        public string PnrStr
        {
            get { return pnrStr; }
            set { pnrStr = value; }
        }
        /// <summary>
        /// 编码大PNR
        /// </summary>
        public string BigPnr
        {
            get { return bigPnr; }
            set { bigPnr = value; }
        }


        /// <summary>
        /// 航程信息
        /// </summary>
        public FlightInfo4PNR[] Flights
        {
            // The flight array is null until it is assigned, and it is shared by reference with
            // whoever set it.
            get { return flights; }
            set { flights = value; }
        }

        /// <summary>
        /// 生成订单时间
        /// </summary>
        public DateTime OrderCreateTime
        {
            // Left unset, this is DateTime.MinValue, which sorts before every real creation time.
            get { return orderCreateTime; }
            set { orderCreateTime = value; }
        }

        /// <summary>
        /// 姓名组合集合,以逗号分隔如：李四,王五
        /// </summary>
        public string TraverlerNames
        {
            // The names are one comma-separated string, for example two travellers give "李四,王五".
            // No splitting or trimming happens here.
            get { return traverlerNames; }
            set { traverlerNames = value; }
        }

        /// <summary>
        /// 订单的PlatCode
        /// </summary>
        public PlatCodeEnum PlatCode
        {
            // Until this is set, PlatCode holds the enum member whose value is zero.
            get { return platCode; }
            set { platCode = value; }
        }

        /// <summary>
        /// 状态
        /// </summary>
        public PlatOrderStatusEnum Status
        {
            // Status and StatusStr are stored separately. Changing one does not change the other.
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// 状态描述
        /// </summary>
        public string StatusStr
        {
            get { return statusStr; }
            set { statusStr = value; }
        }

        /// <summary>
        /// 支付状态
        /// </summary>
        public OrderPayStatusEnum PayStatus
        {
            get { return payStatus; }
            set { payStatus = value; }
        }

        /// <summary>
        /// 订单类型
        /// </summary>
        public OrderTypeEnum OrderType
        {
            get { return orderType; }
            set { orderType = value; }
        }

        /// <summary>
        /// 支付时间
        /// </summary>
        public DateTime PayTime
        {
            // An unset DateTime reads as DateTime.MinValue, so an order that was never paid
            // carries that value here rather than null. Check for it before showing or comparing.
            get { return payTime; }
            set { payTime = value; }
        }

        /// <summary>
        /// 支付成功提示语
        /// </summary>
        public string PayCaption
        {
            get { return payCaption; }
            set { payCaption = value; }
        }

        /// <summary>
        /// 支付交易号
        /// </summary>
        public string PayTransNo
        {
            get { return payTransNo; }
            set { payTransNo = value; }
        }

        /// <summary>
        /// 出票结果 出票时间
        /// </summary>
        public DateTime DzTime
        {
            // If no ticket has been issued, this stays at DateTime.MinValue.
            get { return dzTime; }
            set { dzTime = value; }
        }

        /// <summary>
        /// 出票结果 出票速度
        /// </summary>
        public string DzSpeed
        {
            get { return dzSpeed; }
            set { dzSpeed = value; }
        }

        /// <summary>
        /// 出票PNR
        /// </summary>
        public string NewPnr
        {
            get { return newPnr; }
            set { newPnr = value; }
        }

        /// <summary>
        /// 市场票号
        /// </summary>
        public string TicketNum
        {
            // The ticket numbers are kept in three places: this string, TicketNumCount and
            // TicketNumberInfo. None of them is built from the others.
            get { return ticketNum; }
            set { ticketNum = value; }
        }
        /// <summary>
        /// This count is stored on its own and is never derived from TicketNumberInfo or TicketNum.
        /// Setting one does not update the others, so whoever fills the order must keep them in
        /// step.
        /// </summary>
        public int TicketNumCount
        {
            get
            {
                return ticketNumCount;
            }

            set
            {
                ticketNumCount = value;
            }
        }

        /// <summary>
        /// The array is handed out by reference and stays null until it is assigned. Changing an
        /// element through the getter changes this order directly.
        /// </summary>
        public TicketNumber[] TicketNumberInfo
        {
            get
            {
                return ticketNumberInfo;
            }

            set
            {
                ticketNumberInfo = value;
            }
        }

        /// <summary>
        /// 出票结果 大编备注
        /// </summary>
        public string DzRemark
        {
            get { return dzRemark; }
            set { dzRemark = value; }
        }


        /// <summary>
        /// 明细订单ID
        /// </summary>
        public string PlatRelatedOrderIds
        {
            get { return platRelatedOrderIds; }
            set { platRelatedOrderIds = value; }
        }
        /// <summary>
        /// 关联的订单IDS,这些订单ID是由同行的订单ID组合订单生成的新订单，通过这个属性得到新订单ID集合
        /// 多个OrderId用逗号分隔
        /// </summary>
        public string RelateOrderIds
        {
            // Several order IDs are joined with commas in one string. Callers split it themselves,
            // and an empty or null value means there are no related orders.
            get { return relateOrderIds; }
            set { relateOrderIds = value; }
        }

        /// <summary>
        /// 出票标识信息
        /// </summary>
        public string TicketCaption
        {
            get
            {
                return ticketCaption;
            }

            set
            {
                ticketCaption = value;
            }
        }

        /// <summary>
        /// 申请退票时间
        /// </summary>
        public DateTime ApplyRefundTime
        {
            // If no refund has been requested, this stays at DateTime.MinValue.
            get
            {
                return applyRefundTime;
            }

            set
            {
                applyRefundTime = value;
            }
        }

        /// <summary>
        /// 退票票号及票号类型
        /// </summary>
        public TicketContent[] RefundTktContent
        {
            // The array is null until it is assigned, and it is shared by reference.
            get
            {
                return refundTktContent;
            }

            set
            {
                refundTktContent = value;
            }
        }

        /// <summary>
        /// 退票理由
        /// </summary>
        public string VoidReason
        {
            get
            {
                return voidReason;
            }

            set
            {
                voidReason = value;
            }
        }

        /// <summary>
        /// 退票时间
        /// </summary>
        public DateTime RefundTime
        {
            get
            {
                return refundTime;
            }

            set
            {
                refundTime = value;
            }
        }

        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal RefundPrice
        {
            // The default is 0, so an unset refund cannot be told apart from a refund of zero.
            get
            {
                return refundPrice;
            }

            set
            {
                refundPrice = value;
            }
        }

        /// <summary>
        /// 退款交易号
        /// </summary>
        public string RefundTransNo
        {
            get
            {
                return refundTransNo;
            }

            set
            {
                refundTransNo = value;
            }
        }

        /// <summary>
        /// 退票备注
        /// </summary>
        public string RefundRemark
        {
            get
            {
                return refundRemark;
            }

            set
            {
                refundRemark = value;
            }
        }

        /// <summary>
        /// 退票标识
        /// </summary>
        public string RefundCaption
        {
            get
            {
                return refundCaption;
            }

            set
            {
                refundCaption = value;
            }
        }

        /// <summary>
        /// 申请改签时间
        /// </summary>
        public DateTime ApplyChangeTime
        {
            // If no rebooking has been requested, this stays at DateTime.MinValue.
            get
            {
                return applyChangeTime;
            }

            set
            {
                applyChangeTime = value;
            }
        }

        /// <summary>
        /// 改签理由
        /// </summary>
        public string ChangeReason
        {
            get
            {
                return changeReason;
            }

            set
            {
                changeReason = value;
            }
        }

        /// <summary>
        /// 补票URL
        /// </summary>
        public string PayChangeUrl
        {
            get
            {
                return payChangeUrl;
            }

            set
            {
                payChangeUrl = value;
            }
        }

        /// <summary>
        /// 改签金额合计
        /// </summary>
        public decimal ChangePrice
        {
            // The default is 0, so an unset rebooking amount reads the same as a rebooking with
            // nothing to pay.
            get
            {
                return changePrice;
            }

            set
            {
                changePrice = value;
            }
        }

        /// <summary>
        /// 改签备注
        /// </summary>
        public string ChangeRemark
        {
            get
            {
                return changeRemark;
            }

            set
            {
                changeRemark = value;
            }
        }

        /// <summary>
        /// Because of the Serializable attribute, instances can be serialized field by field.
        /// Renaming or retyping the private fields below changes the serialized shape, so data
        /// saved before the change may no longer read back.
        /// </summary>
        [Serializable]
        public class TicketNumber
        {
            /// <summary>
            /// 乘机人姓名
            /// </summary>
            private string passengerName;
            /// <summary>
            /// 乘机人类型
            /// </summary>
            private int passagerType;
            /// <summary>
            /// 机票票号
            /// </summary>
            private string eTicketNumber;

            /// <summary>
            /// 乘机人姓名
            /// </summary>
            public string PassengerName
            {
                get
                {
                    return passengerName;
                }

                set
                {
                    passengerName = value;
                }
            }

            /// <summary>
            /// 乘客类型
            /// </summary>
            public int PassagerType
            {
                // This is a plain int with no range check, so any value is accepted as it stands.
                get
                {
                    return passagerType;
                }

                set
                {
                    passagerType = value;
                }
            }

            /// <summary>
            /// 电子机票票号
            /// </summary>
            public string ETicketNumber
            {
                get
                {
                    return eTicketNumber;
                }

                set
                {
                    // The number is stored exactly as given, with no format or length check.
                    eTicketNumber = value;
                }
            }
        }
    }
}
