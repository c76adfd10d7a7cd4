/*
 * Builds static lookup tables that turn status and error texts from the application's string
 * resources into the program's order-status, payment-status and order-type enums, plus one table
 * from integer passenger codes to resource texts. The static constructor fills every table once,
 * the first time any field of the class is touched, and every caller then shares them. The three
 * tables keyed by the same HY_ texts give three views of one status text. The two refund tables
 * share their keys in the same way.
 */
using GARVENEX.PlatObject.PlatEnums;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GARVENEX.PlatManager.DzPlat
{
	/// <summary>
	/// 配置信息类
	/// </summary>
	public class Config
	{
		/// <summary>
		/// 登录时错误代码
		/// </summary>
		public static Dictionary<string, string> _51BookLoginErr;
		/// <summary>
		/// 状态对应
		/// </summary>
		public static Dictionary<string, PlatObject.PlatEnums.PlatOrderStatusEnum> _51BookStatus;
		/// <summary>
		/// 支付状态
		/// </summary>
		public static Dictionary<string, PlatObject.PlatEnums.OrderPayStatusEnum> _51BookPayStatus;
		/// <summary>
		/// 订单类型
		/// </summary>
		public static Dictionary<string, OrderTypeEnum> _51BookOrderTypeStatus;
		/// <summary>
		/// 退款状态
		/// </summary>
		public static Dictionary<string, PlatObject.PlatEnums.PlatOrderStatusEnum> RefundStatus;
		/// <summary>
		/// 退款支付状态
		/// </summary>
		public static Dictionary<string, PlatObject.PlatEnums.OrderPayStatusEnum> RefundPaySatus;
		/// <summary>
		/// 乘机人类型代码对应
		/// </summary>
		public static Dictionary<int, string> JinRiPassengerType;
		/// <summary>
		/// The runtime runs this once, before the first access to any static field, so no caller
		/// sees an unfilled table. Each initializer calls Add for every pair. If two entries in one
		/// table resolve to the same text, Add throws ArgumentException and the type fails to
		/// initialize, and every later access to the class throws TypeInitializationException.
		/// Resource texts are read only here, so the keys stay as they were when the class was
		/// first used.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static Config()
		{
			// Maps six resource texts to their paired error texts, HY_51BK* to HY_error51bk*. Keys
			// use the default ordinal, case-sensitive string comparer, so a lookup must match the
			// resource text exactly. For an unknown key the indexer throws KeyNotFoundException
			// and TryGetValue returns false.
			_51BookLoginErr = new Dictionary<string, string>()
			{
				{GARVENEX.Properties.Resources.HY_51BK, GARVENEX.Properties.Resources.HY_error51bk},
				{GARVENEX.Properties.Resources.HY_51BKV2, GARVENEX.Properties.Resources.HY_error51bkv2},
				{GARVENEX.Properties.Resources.HY_51BKV3, GARVENEX.Properties.Resources.HY_error51bkv3},
				{GARVENEX.Properties.Resources.HY_51BKG, GARVENEX.Properties.Resources.HY_error51bkg},
				{GARVENEX.Properties.Resources.HY_51BKPING, GARVENEX.Properties.Resources.HY_error51bkping},
				{GARVENEX.Properties.Resources.HY_51BKWAI, GARVENEX.Properties.Resources.HY_error51bkwai},
			};
			// The main status table has 32 keys. Many texts, including failures and special flight
			// kinds, collapse onto New, and only the listed ticket-out, change, refund and cancel
			// texts move to another status. For example, HY_TicketOutSuccess yields TicketOut,
			// HY_Cancel yields New while HY_Canceled yields Canceled, and both HY_RefundFailed and
			// HY_RefundFailed2 yield Refunded. HY_ChangeFailed2 yields TicketOut, so the result
			// cannot be inferred from the key's name.
			_51BookStatus = new System.Collections.Generic.Dictionary<string, PlatObject.PlatEnums.PlatOrderStatusEnum>()
			{
				{GARVENEX.Properties.Resources.HY_CreateSuccess, PlatObject.PlatEnums.PlatOrderStatusEnum.New},
				{GARVENEX.Properties.Resources.HY_AssignSuccess, PlatObject.PlatEnums.PlatOrderStatusEnum.New},
				{GARVENEX.Properties.Resources.HY_UnPayCranched, PlatObject.PlatEnums.PlatOrderStatusEnum.New},
				{GARVENEX.Properties.Resources.HY_Cancel, PlatObject.PlatEnums.PlatOrderStatusEnum.New},
				{GARVENEX.Properties.Resources.HY_TicketOutSuccess, PlatObject.PlatEnums.PlatOrderStatusEnum.TicketOut},
				{GARVENEX.Properties.Resources.HY_Canceled, PlatObject.PlatEnums.PlatOrderStatusEnum.Canceled},
				{GARVENEX.Properties.Resources.HY_TicketOutSuccess2, PlatObject.PlatEnums.PlatOrderStatusEnum.TicketOut},
				{GARVENEX.Properties.Resources.HY_ApplyRefund, PlatObject.PlatEnums.PlatOrderStatusEnum.ApplyRefund},
				{GARVENEX.Properties.Resources.HY_TicketOutFailed, PlatObject.PlatEnums.PlatOrderStatusEnum.New},
				{GARVENEX.Properties.Resources.HY_UnTicketOut, PlatObject.PlatEnums.PlatOrderStatusEnum.New},
				{GARVENEX.Properties.Resources.HY_ApplyChange, PlatObject.PlatEnums.PlatOrderStatusEnum.ApplyChange},
				{GARVENEX.Properties.Resources.HY_ChangeSucceed, PlatObject.PlatEnums.PlatOrderStatusEnum.Changed},
				{GARVENEX.Properties.Resources.HY_ChangeFailed, PlatObject.PlatEnums.PlatOrderStatusEnum.ChangeFail},
				{GARVENEX.Properties.Resources.HY_ChangeSucceed2, PlatObject.PlatEnums.PlatOrderStatusEnum.Changed},
				{GARVENEX.Properties.Resources.HY_AssignFailed, PlatObject.PlatEnums.PlatOrderStatusEnum.New},
				{GARVENEX.Properties.Resources.HY_CreateFailed, PlatObject.PlatEnums.PlatOrderStatusEnum.New},
				{GARVENEX.Properties.Resources.HY_TicketOutSuccess3, PlatObject.PlatEnums.PlatOrderStatusEnum.TicketOut},
				{GARVENEX.Properties.Resources.HY_RefundSucceed, PlatObject.PlatEnums.PlatOrderStatusEnum.Refunded},
				{GARVENEX.Properties.Resources.HY_NotOrder, PlatObject.PlatEnums.PlatOrderStatusEnum.New},
				{GARVENEX.Properties.Resources.HY_CharterFlight, PlatObject.PlatEnums.PlatOrderStatusEnum.New},
				{GARVENEX.Properties.Resources.HY_InternationalFlight, PlatObject.PlatEnums.PlatOrderStatusEnum.New},
				{GARVENEX.Properties.Resources.HY_MilitaryFlight, PlatObject.PlatEnums.PlatOrderStatusEnum.New},
				{GARVENEX.Properties.Resources.HY_Overdue, PlatObject.PlatEnums.PlatOrderStatusEnum.New},
				{GARVENEX.Properties.Resources.HY_TicketOutFailed2, PlatObject.PlatEnums.PlatOrderStatusEnum.TicketOutFail},
				{GARVENEX.Properties.Resources.HY_NewHyVersion, PlatObject.PlatEnums.PlatOrderStatusEnum.New},
				{GARVENEX.Properties.Resources.HY_NoRefound, PlatObject.PlatEnums.PlatOrderStatusEnum.New},
				{GARVENEX.Properties.Resources.HY_NoDisruptedSeats, PlatObject.PlatEnums.PlatOrderStatusEnum.New},
				{GARVENEX.Properties.Resources.HY_ChangeFailed2, PlatObject.PlatEnums.PlatOrderStatusEnum.TicketOut},
				{GARVENEX.Properties.Resources.HY_RefundFailed, PlatObject.PlatEnums.PlatOrderStatusEnum.Refunded},
				{GARVENEX.Properties.Resources.HY_TicketOutSuccess4, PlatObject.PlatEnums.PlatOrderStatusEnum.TicketOut},
				{GARVENEX.Properties.Resources.HY_TicketOutSuccess5, PlatObject.PlatEnums.PlatOrderStatusEnum.TicketOut},
				{GARVENEX.Properties.Resources.HY_RefundFailed2, PlatObject.PlatEnums.PlatOrderStatusEnum.Refunded},
			};
			// The payment view lists the same texts in the same order but has only 30 keys.
			// HY_TicketOutSuccess5 and HY_RefundFailed2 from the status table are not present
			// here, so a lookup for those texts finds nothing in this table. Traced across both
			// tables, HY_ApplyRefund gives ApplyRefund and UnRefundPay, HY_Cancel gives New but
			// Paied, and HY_Canceled gives Canceled and UnPay.
			_51BookPayStatus = new System.Collections.Generic.Dictionary<string, PlatObject.PlatEnums.OrderPayStatusEnum>() 
			{

				{GARVENEX.Properties.Resources.HY_CreateSuccess, PlatObject.PlatEnums.OrderPayStatusEnum.UnPay},
				{GARVENEX.Properties.Resources.HY_AssignSuccess, PlatObject.PlatEnums.OrderPayStatusEnum.UnPay},
				{GARVENEX.Properties.Resources.HY_UnPayCranched, PlatObject.PlatEnums.OrderPayStatusEnum.UnPay},
				{GARVENEX.Properties.Resources.HY_Cancel, PlatObject.PlatEnums.OrderPayStatusEnum.Paied},
				{GARVENEX.Properties.Resources.HY_TicketOutSuccess, PlatObject.PlatEnums.OrderPayStatusEnum.Paied},
				{GARVENEX.Properties.Resources.HY_Canceled, PlatObject.PlatEnums.OrderPayStatusEnum.UnPay},
				{GARVENEX.Properties.Resources.HY_TicketOutSuccess2, PlatObject.PlatEnums.OrderPayStatusEnum.Paied},
				{GARVENEX.Properties.Resources.HY_ApplyRefund, PlatObject.PlatEnums.OrderPayStatusEnum.UnRefundPay},
				{GARVENEX.Properties.Resources.HY_TicketOutFailed, PlatObject.PlatEnums.OrderPayStatusEnum.Paied},
				{GARVENEX.Properties.Resources.HY_UnTicketOut, PlatObject.PlatEnums.OrderPayStatusEnum.UnPay},
				{GARVENEX.Properties.Resources.HY_ApplyChange, PlatObject.PlatEnums.OrderPayStatusEnum.Paied},
				{GARVENEX.Properties.Resources.HY_ChangeSucceed, PlatObject.PlatEnums.OrderPayStatusEnum.Paied},
				{GARVENEX.Properties.Resources.HY_ChangeFailed, PlatObject.PlatEnums.OrderPayStatusEnum.Paied},
				{GARVENEX.Properties.Resources.HY_ChangeSucceed2, PlatObject.PlatEnums.OrderPayStatusEnum.Paied},
				{GARVENEX.Properties.Resources.HY_AssignFailed, PlatObject.PlatEnums.OrderPayStatusEnum.UnPay},
				{GARVENEX.Properties.Resources.HY_CreateFailed, PlatObject.PlatEnums.OrderPayStatusEnum.UnPay},
				{GARVENEX.Properties.Resources.HY_TicketOutSuccess3, PlatObject.PlatEnums.OrderPayStatusEnum.Paied},
				{GARVENEX.Properties.Resources.HY_RefundSucceed, PlatObject.PlatEnums.OrderPayStatusEnum.RefundPaied},
				{GARVENEX.Properties.Resources.HY_NotOrder, PlatObject.PlatEnums.OrderPayStatusEnum.UnPay},
				{GARVENEX.Properties.Resources.HY_CharterFlight, PlatObject.PlatEnums.OrderPayStatusEnum.UnPay},
				{GARVENEX.Properties.Resources.HY_InternationalFlight, PlatObject.PlatEnums.OrderPayStatusEnum.UnPay},
				{GARVENEX.Properties.Resources.HY_MilitaryFlight, PlatObject.PlatEnums.OrderPayStatusEnum.UnPay},
				{GARVENEX.Properties.Resources.HY_Overdue, PlatObject.PlatEnums.OrderPayStatusEnum.UnPay},
				{GARVENEX.Properties.Resources.HY_TicketOutFailed2, PlatObject.PlatEnums.OrderPayStatusEnum.Paied},
				{GARVENEX.Properties.Resources.HY_NewHyVersion, PlatObject.PlatEnums.OrderPayStatusEnum.UnPay},
				{GARVENEX.Properties.Resources.HY_NoRefound, PlatObject.PlatEnums.OrderPayStatusEnum.UnPay},
				{GARVENEX.Properties.Resources.HY_NoDisruptedSeats, PlatObject.PlatEnums.OrderPayStatusEnum.Paied},
				{GARVENEX.Properties.Resources.HY_ChangeFailed2, PlatObject.PlatEnums.OrderPayStatusEnum.Paied},
				{GARVENEX.Properties.Resources.HY_RefundFailed, PlatObject.PlatEnums.OrderPayStatusEnum.RefundPaied},
				{GARVENEX.Properties.Resources.HY_TicketOutSuccess4, PlatObject.PlatEnums.OrderPayStatusEnum.Paied},
			};
			// The order-type view uses the same 30 texts as the payment table. Only two values
			// besides New appear. HY_ApplyRefund, HY_RefundSucceed and HY_RefundFailed give
			// Refunded, and HY_ApplyChange, HY_ChangeSucceed, HY_ChangeFailed and
			// HY_ChangeSucceed2 give Changed. Every other key, HY_ChangeFailed2 included, gives
			// New. So for HY_ChangeSucceed, a caller reading all three tables gets Changed, Paied
			// and Changed.
			_51BookOrderTypeStatus = new Dictionary<string, OrderTypeEnum>()
			{

				{GARVENEX.Properties.Resources.HY_CreateSuccess, OrderTypeEnum.New},
				{GARVENEX.Properties.Resources.HY_AssignSuccess, OrderTypeEnum.New},
				{GARVENEX.Properties.Resources.HY_UnPayCranched, OrderTypeEnum.New},
				{GARVENEX.Properties.Resources.HY_Cancel, OrderTypeEnum.New},
				{GARVENEX.Properties.Resources.HY_TicketOutSuccess, OrderTypeEnum.New},
				{GARVENEX.Properties.Resources.HY_Canceled, OrderTypeEnum.New},
				{GARVENEX.Properties.Resources.HY_TicketOutSuccess2, OrderTypeEnum.New},
				{GARVENEX.Properties.Resources.HY_ApplyRefund, OrderTypeEnum.Refunded},
				{GARVENEX.Properties.Resources.HY_TicketOutFailed, OrderTypeEnum.New},
				{GARVENEX.Properties.Resources.HY_UnTicketOut, OrderTypeEnum.New},
				{GARVENEX.Properties.Resources.HY_ApplyChange, OrderTypeEnum.Changed},
				{GARVENEX.Properties.Resources.HY_ChangeSucceed, OrderTypeEnum.Changed},
				{GARVENEX.Properties.Resources.HY_ChangeFailed, OrderTypeEnum.Changed},
				{GARVENEX.Properties.Resources.HY_ChangeSucceed2, OrderTypeEnum.Changed},
				{GARVENEX.Properties.Resources.HY_AssignFailed, OrderTypeEnum.New},
				{GARVENEX.Properties.Resources.HY_CreateFailed, OrderTypeEnum.New},
				{GARVENEX.Properties.Resources.HY_TicketOutSuccess3, OrderTypeEnum.New},
				{GARVENEX.Properties.Resources.HY_RefundSucceed, OrderTypeEnum.Refunded},
				{GARVENEX.Properties.Resources.HY_NotOrder, OrderTypeEnum.New},
				{GARVENEX.Properties.Resources.HY_CharterFlight, OrderTypeEnum.New},
				{GARVENEX.Properties.Resources.HY_InternationalFlight, OrderTypeEnum.New},
				{GARVENEX.Properties.Resources.HY_MilitaryFlight, OrderTypeEnum.New},
				{GARVENEX.Properties.Resources.HY_Overdue, OrderTypeEnum.New},
				{GARVENEX.Properties.Resources.HY_TicketOutFailed2, OrderTypeEnum.New},
				{GARVENEX.Properties.Resources.HY_NewHyVersion, OrderTypeEnum.New},
				{GARVENEX.Properties.Resources.HY_NoRefound, OrderTypeEnum.New},
				{GARVENEX.Properties.Resources.HY_NoDisruptedSeats, OrderTypeEnum.New},
				{GARVENEX.Properties.Resources.HY_ChangeFailed2, OrderTypeEnum.New},
				{GARVENEX.Properties.Resources.HY_RefundFailed, OrderTypeEnum.Refunded},
				{GARVENEX.Properties.Resources.HY_TicketOutSuccess4, OrderTypeEnum.New},
			};

			// The refund status table has 11 keys: WRY_ texts plus HY_RefundFailed2, which also
			// appears in _51BookStatus, and both tables map it to Refunded. WRY_ApplyRefund,
			// WRY_WaitRefund, WRY_WaitToPlatformRefund and WRY_CommunicationWithAirport give
			// ApplyRefund. The numbered airport texts split into Refunded for 2 and RefundFail for
			// 3 and 4. Because this is a separate dictionary, reusing an HY_ key here raises no
			// duplicate-key error.
			RefundStatus = new Dictionary<string, PlatObject.PlatEnums.PlatOrderStatusEnum>() 
			{
				{GARVENEX.Properties.Resources.WRY_RefundFailed, PlatObject.PlatEnums.PlatOrderStatusEnum.RefundFail},
				{GARVENEX.Properties.Resources.WRY_RefundSuccess, PlatObject.PlatEnums.PlatOrderStatusEnum.Refunded},
				{GARVENEX.Properties.Resources.WRY_RefundFailed2, PlatObject.PlatEnums.PlatOrderStatusEnum.RefundFail},
				{GARVENEX.Properties.Resources.WRY_ApplyRefund, PlatObject.PlatEnums.PlatOrderStatusEnum.ApplyRefund},
				{GARVENEX.Properties.Resources.WRY_WaitRefund, PlatObject.PlatEnums.PlatOrderStatusEnum.ApplyRefund},
				{GARVENEX.Properties.Resources.WRY_CommunicationWithAirport, PlatObject.PlatEnums.PlatOrderStatusEnum.ApplyRefund},
				{GARVENEX.Properties.Resources.WRY_WaitToPlatformRefund, PlatObject.PlatEnums.PlatOrderStatusEnum.ApplyRefund},
				{GARVENEX.Properties.Resources.WRY_CommunicationWithAirport2, PlatObject.PlatEnums.PlatOrderStatusEnum.Refunded},
				{GARVENEX.Properties.Resources.WRY_CommunicationWithAirport3, PlatObject.PlatEnums.PlatOrderStatusEnum.RefundFail},
				{GARVENEX.Properties.Resources.HY_RefundFailed2, PlatObject.PlatEnums.PlatOrderStatusEnum.Refunded},
				{GARVENEX.Properties.Resources.WRY_CommunicationWithAirport4, PlatObject.PlatEnums.PlatOrderStatusEnum.RefundFail},
			};
			// The refund payment view uses the same 11 keys in the same order and follows
			// RefundStatus pair by pair. Each key that gives Refunded there gives RefundPaied
			// here, and each key that gives ApplyRefund or RefundFail gives UnRefundPay. For
			// example, WRY_CommunicationWithAirport2 yields Refunded and RefundPaied across the
			// two tables, and WRY_CommunicationWithAirport3 yields RefundFail and UnRefundPay.
			RefundPaySatus = new Dictionary<string, PlatObject.PlatEnums.OrderPayStatusEnum>() 
			{
				{GARVENEX.Properties.Resources.WRY_RefundFailed, PlatObject.PlatEnums.OrderPayStatusEnum.UnRefundPay},
				{GARVENEX.Properties.Resources.WRY_RefundSuccess, PlatObject.PlatEnums.OrderPayStatusEnum.RefundPaied},
				{GARVENEX.Properties.Resources.WRY_RefundFailed2, PlatObject.PlatEnums.OrderPayStatusEnum.UnRefundPay},
				{GARVENEX.Properties.Resources.WRY_ApplyRefund, PlatObject.PlatEnums.OrderPayStatusEnum.UnRefundPay},
				{GARVENEX.Properties.Resources.WRY_WaitRefund, PlatObject.PlatEnums.OrderPayStatusEnum.UnRefundPay},
				{GARVENEX.Properties.Resources.WRY_CommunicationWithAirport, PlatObject.PlatEnums.OrderPayStatusEnum.UnRefundPay},
				{GARVENEX.Properties.Resources.WRY_WaitToPlatformRefund, PlatObject.PlatEnums.OrderPayStatusEnum.UnRefundPay},
				{GARVENEX.Properties.Resources.WRY_CommunicationWithAirport2, PlatObject.PlatEnums.OrderPayStatusEnum.RefundPaied},
				{GARVENEX.Properties.Resources.WRY_CommunicationWithAirport3, PlatObject.PlatEnums.OrderPayStatusEnum.UnRefundPay},
				{GARVENEX.Properties.Resources.HY_RefundFailed2, PlatObject.PlatEnums.OrderPayStatusEnum.RefundPaied},
				{GARVENEX.Properties.Resources.WRY_CommunicationWithAirport4, PlatObject.PlatEnums.OrderPayStatusEnum.UnRefundPay},
			};
			// Maps integer passenger-type codes to display texts from resources: 1 gives the adult
			// text and 2 the child text. No other code is present, so 0, 3 or any other value is
			// not found. The indexer throws KeyNotFoundException for it, and TryGetValue returns
			// false.
			JinRiPassengerType = new Dictionary<int, string>() 
			{
				{1, GARVENEX.Properties.Resources.WRY_JR_Adult},
				{2 ,GARVENEX.Properties.Resources.WRY_JR_Children},
			};
		}
	}
}
