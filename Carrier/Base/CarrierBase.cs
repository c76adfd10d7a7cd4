/*
 * Defines the plain data carriers that the ticketing code passes around: dropdown pairs, search
 * rows, form fields, a payment request and reply with per-ticket entries, an order summary and a
 * cabin offer. It also defines a DataSet subclass whose constructor builds three empty tables for
 * order headers, passenger details and flight segments. Nearly every value is a string, so any
 * parsing of prices, times and counts is up to the callers. The tables are tied together only by
 * matching ID columns, with no relations or keys defined, so the code that fills them must keep
 * those links consistent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace Carrier.Base
{
    /// <summary>
    /// Holds no state; constructing it has no effect.
    /// </summary>
    public class CarrierBase
    {
        public CarrierBase()
        {
        }

    }

    /// <summary>
    /// Pairs display text with a value. Both backing fields start as string.Empty, so a new item
    /// returns empty strings rather than null unless null is assigned explicitly.
    /// </summary>
    public class ComboxItem
    {
        public string comboxText { get { return _comboxtext; } set { _comboxtext = value; } }
        public string comboxVlaue { get { return _comboxvlaue; } set { _comboxvlaue = value; } }


        private string _comboxtext = string.Empty;
        private string _comboxvlaue = string.Empty;
    }

    /// <summary>
    /// One row of order search output. Every field is a string, including createtime and priceall,
    /// so sorting on them compares text: "100" sorts before "99", and times sort correctly only if
    /// they share one fixed format.
    /// </summary>
    public class SearchItem
    {
        public string orderno { get; set; }
        public string createtime { get; set; }
        public string flightno { get; set; }
        public string flightdate { get; set; }
        public string airline { get; set; }
        public string psgname { get; set; }
        public string priceall { get; set; }
        public string state { get; set; }
        public string payurl { get; set; }
    }
    /// <summary>
    /// Uses public fields rather than properties. Unlike ComboxItem, the string fields start as
    /// null, so callers must check before calling methods on them; check starts at 0.
    /// </summary>
    public class FormElement
    {
        public string tag = null;
        public string name = null;
        public string type = null;
        public string value = null;
        public int check = 0;



    }

    /// <summary>
    /// Payment request fields, all strings and all null until set. Amounts such as payprice,
    /// ticketprice, totaltax, fueltax and airporttax are carried as text, with no validation or
    /// defaults here.
    /// </summary>
    public class PaymentIn
    {
        public string pnr { get; set; }
        public string payaccount { get; set; }
        public string b2borderno { get; set; }
        public string payprice { get; set; }
        public string platformorderno { get; set; }
        public string callbackurl { get; set; }
        public string source { get; set; }
        public string agentrate { get; set; }
        public string ticketprice { get; set; }
        public string totaltax { get; set; }
        public string allticket { get; set; }
        public string smallpnr { get; set; }
        public string platformpay { get; set; }
        public string platformagentfee { get; set; }
        public string platformagentrate { get; set; }
        public string fueltax { get; set; }
        public string airporttax { get; set; }
        public string carrier { get; set; }
        public string linkman { get; set; }
        public string linkphone { get; set; }
        public string payType { get; set; }
    }

    /// <summary>
    /// One ticket entry, collected in PaymentReply.lcti; seq, name, id and tktno are free text.
    /// </summary>
    public class CommTktInfo
    {
        public string seq { get; set; }
        public string name { get; set; }
        public string id { get; set; }
        public string tktno { get; set; }
    }

    /// <summary>
    /// A reply that is constructed but never filled in has flag false and every string null, so
    /// callers cannot tell "not populated" from a negative flag by flag alone.
    /// </summary>
    public class PaymentReply
    {
        public bool flag { get; set; }
        public string b2buser { get; set; }
        public string carrier { get; set; }
        public string message { get; set; }


        public string pnr { get; set; }
        public string b2borderno { get; set; }
        public string payprice { get; set; }
        public string accountno { get; set; }
        public string available_balance { get; set; }
        public string credit_available_amount { get; set; }
        public string contract_credit_available_amount { get; set; }
        public string PayType { get; set; }
        public string PayOrderNO { get; set; }
        public string PayTime { get; set; }

        /// <summary>
        /// Not initialized, so it stays null until assigned; check it before iterating.
        /// </summary>
        public List<CommTktInfo> lcti { get; set; }


        public string agentrate { get; set; }
        public string ticketprice { get; set; }
        public string totaltax { get; set; }
        public string allticket { get; set; }
    }
    /// <summary>
    /// The constants serve as both table names and column names; reading rows through them rather
    /// than through literals keeps callers in step with the names used in BuildTable.
    /// </summary>
    public class TicketOrderDateSet : DataSet
    {
        public const string Table_TicketOrder = "TicketOrder";
        public const string TOrderId = "TOrderId";
        public const string B2Bname = "B2Bname";
        public const string OrderNO = "OrderNO";
        public const string PriceDue = "PriceDue";
        public const string ReservationTime = "ReservationTime";
        public const string AirCodeBankNo = "AirCodeBankNo";
        public const string PayType = "PayType";
        public const string PayOrderNO = "PayOrderNO";
        public const string PayTime = "PayTime";
        public const string PayPrice = "PayPrice";
        public const string RefundMoney = "RefundMoney";
        public const string RefundTime = "RefundTime";
        public const string CustomerNo = "CustomerNo";
        public const string AccountNO = "AccountNO";
        public const string Status = "Status";
        public const string TripType = "TripType";
        public const string TicketNo = "TicketNo";
        public const string PNR = "PNR";
        public const string AirCode = "AirCode";
        public const string NumOfTicket = "NumOfTicket";
        public const string SmallPNR = "SmallPNR";
        public const string Total_price = "Total_price";
        public const string CabinbasePrice = "CabinbasePrice";
        public const string Totaltax = "Totaltax";
        public const string Agent_rate = "Agent_rate";
        public const string Agent_fee = "Agent_fee";
        public const string Source = "Source";
        public const string PNRInfo = "PNRInfo";
        public const string OrderInfo = "OrderInfo";
        public const string VipCode = "VipCode";
        public const string Remark = "Remark";
        public const string Ext = "Ext";
        public const string RuPNRUserID = "RuPNRUserID";
        public const string PayUserID = "PayUserID";

        /// <summary>
        /// Column constants for the passenger-detail table start here. Their names must differ from
        /// the header-table constants because all of them share one class, which is why this table
        /// uses DTOrderId for its order reference.
        /// </summary>
        public const string Table_TicketOrderDetail = "TicketOrderDetail";
        public const string OrderDetailID = "OrderDetailID";
        public const string AirLineID = "AirLineID";
        public const string DTOrderId = "DTOrderId";
        public const string PassengerName = "PassengerName";
        public const string PType = "PType";
        public const string CertificateType = "CertificateType";
        public const string IdNo = "IdNo";
        public const string CardNo = "CardNo";
        /// <summary>
        /// Differs from CabinbasePrice only by case. Each belongs to a different table, and
        /// DataColumnCollection lookups fall back to a case-insensitive match when the name is
        /// unique in that table, so either spelling finds its own table's column.
        /// </summary>
        public const string cabinbaseprice = "cabinbaseprice";
        public const string TicketPrice = "TicketPrice";
        public const string AirportTax = "AirportTax";
        public const string FuelTax = "FuelTax";
        public const string Buynum = "Buynum";
        public const string InsuranceAmount = "InsuranceAmount";
        public const string DTicketNo = "DTicketNo";
        public const string InsuranceNO = "InsuranceNO";
        public const string TripNO = "TripNO";

        /// <summary>
        /// Column constants for the flight-segment table; LTOrderId holds the order ID, and
        /// LAirLineID is the segment ID that the detail table's AirLineID refers to, according to
        /// the column comments.
        /// </summary>
        public const string Table_TicketOrdersAirLines = "TicketOrdersAirLines";
        public const string LAirLineID = "LAirLineID";
        public const string LTOrderId = "LTOrderId";
        public const string DepartureAirport = "DepartureAirport";
        public const string DestinationAirport = "DestinationAirport";
        public const string AirLineCode = "AirLineCode";
        public const string FlightNO = "FlightNO";
        public const string Cabin = "Cabin";
        public const string CabinInfo = "CabinInfo";
        public const string DepartureTime = "DepartureTime";
        public const string DestinationTime = "DestinationTime";
        public const string LPNR = "LPNR";
        public const string Lcabinbaseprice = "Lcabinbaseprice";
        public const string Planetype = "Planetype";
        public const string OrderBy = "OrderBy";

        /// <summary>
        /// These three also belong to the segment table and are added as its last columns.
        /// </summary>
        public const string TicketRule = "TicketRule";
        public const string PolicyNum = "PolicyNum";
        public const string PolicyMoney = "PolicyMoney";



        /// <summary>
        /// BuildTable runs exactly once per instance, so every new set starts with three empty
        /// tables ready for rows. A second call would throw, because the table names would already
        /// exist in Tables.
        /// </summary>
        public TicketOrderDateSet()
        {
            BuildTable();
        }


        /// <summary>
        /// Adds the tables in the order header, detail, segments, so Tables[0], Tables[1] and
        /// Tables[2] follow that order. Every column is typed String, so the DataSet accepts any
        /// text for prices or times without conversion errors.
        /// </summary>
        private void BuildTable()
        {
            // The same local variable is reused for all three tables. Reassigning it after
            // Tables.Add does not affect a table that has already been added.
            DataTable dtTicketOrder = new DataTable(Table_TicketOrder);
            DataColumnCollection c = dtTicketOrder.Columns;
            c.Add(TOrderId, typeof(String)); 		// 订单ID（说明：B2C和B2B自动编号时，该字段是货运小系统的订单）
            c.Add(B2Bname, typeof(String)); 		// B2B系统代号
            c.Add(OrderNO, typeof(String)); 		// 订单号
            c.Add(PriceDue, typeof(String)); 		// 应付价格
            c.Add(ReservationTime, typeof(String)); 		// 预约时间
            c.Add(AirCodeBankNo, typeof(String)); 		// 出票平台的编号
            c.Add(PayType, typeof(String)); 		// 付款类型
            c.Add(PayOrderNO, typeof(String)); 		// 付款的单号
            c.Add(PayTime, typeof(String)); 		// 付款时间
            c.Add(PayPrice, typeof(String)); 		// 付款价格
            c.Add(RefundMoney, typeof(String)); 		// 退款金额
            c.Add(RefundTime, typeof(String)); 		// 退款时间
            c.Add(CustomerNo, typeof(String)); 		// 乘客标识
            c.Add(AccountNO, typeof(String)); 		// B2BID
            c.Add(Status, typeof(String)); 		// 订单状态
            c.Add(TripType, typeof(String)); 		// 行程类型
            c.Add(TicketNo, typeof(String)); 		// 票号
            c.Add(PNR, typeof(String)); 		    // PNR编号
            c.Add(AirCode, typeof(String)); 		// 出票平台的编号
            c.Add(NumOfTicket, typeof(String)); 		    // 票数量
            c.Add(SmallPNR, typeof(String)); 		// 小编码
            c.Add(Total_price, typeof(String)); 		// 订单价格
            c.Add(CabinbasePrice, typeof(String)); 		// 票面价之和
            c.Add(Totaltax, typeof(String)); 		// 税(含税+燃油)
            c.Add(Agent_rate, typeof(String)); 		// 规则点位
            c.Add(Agent_fee, typeof(String)); 		// 结算价
            c.Add(Source, typeof(String));          // 报价来源
            c.Add(PNRInfo, typeof(String)); 		// PNR内详细信息
            c.Add(OrderInfo, typeof(String)); 		// 外部系统订单号
            c.Add(VipCode, typeof(String)); 		// VIP编码
            c.Add(Remark, typeof(String)); 		// 订单备注
            c.Add(Ext, typeof(String)); 		// 扩展字段
            c.Add(RuPNRUserID, typeof(String)); 		// 操作员
            c.Add(PayUserID, typeof(String)); 		// 操作员
            // Added only after all its columns are defined. Adding a second table with the same
            // name would throw.
            Tables.Add(dtTicketOrder);

            // TicketOrderDetail表
            dtTicketOrder = new DataTable(Table_TicketOrderDetail);
            // c must be re-pointed at the new table's columns; otherwise the following Add calls
            // would put these columns into the header table.
            c = dtTicketOrder.Columns;
            c.Add(OrderDetailID, typeof(String)); 		// 订单明细ID
            c.Add(AirLineID, typeof(String)); 		// 航段
            c.Add(DTOrderId, typeof(String)); 		// 订单ID
            c.Add(PassengerName, typeof(String)); 		// 乘客姓名
            c.Add(PType, typeof(String)); 		// 乘客类型
            c.Add(CertificateType, typeof(String)); 		// 乘客证件类型
            c.Add(IdNo, typeof(String)); 		// 证件号
            c.Add(CardNo, typeof(String)); 		// 卡号
            c.Add(cabinbaseprice, typeof(String)); 		// 票面价
            c.Add(TicketPrice, typeof(String)); 		// 票面价
            c.Add(AirportTax, typeof(String)); 		// 机场建设费
            c.Add(FuelTax, typeof(String)); 		    // 燃油费
            c.Add(Buynum, typeof(String)); 		        // 乘机人购买份数
            c.Add(InsuranceAmount, typeof(String)); 		// 保险金额
            c.Add(DTicketNo, typeof(String)); 		// 票号
            c.Add(InsuranceNO, typeof(String)); 		// 保单号
            c.Add(TripNO, typeof(String)); 		// 乘机人编码
            Tables.Add(dtTicketOrder);

            // TicketOrdersAirLines表
            dtTicketOrder = new DataTable(Table_TicketOrdersAirLines);
            // Re-pointed again for the same reason, so the segment columns land in the segment
            // table.
            c = dtTicketOrder.Columns;
            c.Add(LAirLineID, typeof(String)); 		// 航段ID
            c.Add(LTOrderId, typeof(String)); 		// 订单ID
            c.Add(DepartureAirport, typeof(String)); 		// 起飞机场
            c.Add(DestinationAirport, typeof(String)); 		// 降落机场
            c.Add(AirLineCode, typeof(String)); 		// 航空公司
            c.Add(FlightNO, typeof(String)); 		// 航班
            c.Add(Cabin, typeof(String)); 		// 舱位
            c.Add(CabinInfo, typeof(String)); 		// 舱位描述（座位状态）
            c.Add(DepartureTime, typeof(String)); 		// 起飞时间
            c.Add(DestinationTime, typeof(String)); 		// 降落时间
            c.Add(LPNR, typeof(String)); 		// PNR
            c.Add(Lcabinbaseprice, typeof(String)); 		// 票面价
            c.Add(Planetype, typeof(String)); 		// 机型
            c.Add(OrderBy, typeof(String)); 		// 排序
            c.Add(TicketRule, typeof(String));      // 退改签
            c.Add(PolicyNum, typeof(String));       // 政策返点数
            c.Add(PolicyMoney, typeof(String));     // 政策返点金额
            Tables.Add(dtTicketOrder);
        }
    }
    /// <summary>
    /// A compact order summary. Most property names equal the TicketOrder column constants
    /// (TOrderId, OrderNO, PriceDue, PNR, AirCode, Total_price, Source), so a row can be mapped by
    /// those names; B2Cname has no column of the same name.
    /// </summary>
    public class OrderItem
    {
        public string TOrderId { get; set; }
        public string B2Cname { get; set; }
        public string OrderNO { get; set; }
        public string PriceDue { get; set; }
        public string PNR { get; set; }
        public string AirCode { get; set; }
        public string Total_price { get; set; }
        public string Source { get; set; }
    }

    /// <summary>
    /// couponNum and minFlag default to 0 and false, and every string field starts as null.
    /// cabinLeft, price and rewardPoint are text, so comparing seats or prices needs parsing first.
    /// </summary>
    public class CabinItemMU{
        /// <summary>
        /// The available passengers number
        /// </summary>
        public int couponNum { get; set; }
        /// <summary>
        /// Extra information.
        /// </summary>
        public string comment { get; set; }
        /// <summary>
        /// product info
        /// </summary>
        public string productDetail { get; set; }
        /// <summary>
        /// The index of the available cabin.
        /// </summary>
        public string index { get; set; }
        /// <summary>
        /// The numbers of available seats.
        /// </summary>
        public string cabinLeft { get; set; }
        /// <summary>
        /// The price with this cabin.
        /// </summary>
        public string price { get; set; }
        /// <summary>
        /// Cabin code.
        /// </summary>
        public string cabinCode { get; set; }
        /// <summary>
        /// Product name.
        /// </summary>
        public string productNm { get; set; }
        /// <summary>
        /// Product code.
        /// </summary>
        public string productCd { get; set; }

        /// <summary>
        /// Cabin category, it's only used in coupon-using product.
        /// </summary>
        public string baseCabin { get; set; }

        /// <summary>
        /// Indicate it's the cheapest cabin or not.
        /// Waring:OTA should not calculate this field, TS ensure its existence. 
        /// </summary>
        public bool minFlag { get; set; }
        /// <summary>
        /// Product type. Values include "E" and "M".
        /// </summary>
        public string productType { get; set; }

        /// <summary>
        /// If that product uses coupons, this value means how many coupons will locked. Otherwise it will be zero.
        /// </summary>
        public string rewardPoint { get; set; }

        /// <summary>
        /// The sessionId used in searching. The retail product will use it and this field will be sent back.
        /// </summary>
        public string sessionId { get; set; }
    }
}
