using System.Data;
using GARVENEX.CarrierClass;

namespace Carrier.Base
{
    /// <summary>
    /// 航司B2B接口
    /// </summary>
    public interface ICarrier
    {
        bool GetLoginStatus();
        string GetLinkPhone();
        void FreeCookiePnr();
        DataTable AirQueryOrders(string state, string pnr, string from, string end, string orderno, string bankno, int page, out int recount, out int repages);
        string AirOrderHtml(string orderno, string pnr, string postdata);
        void AirOrderStatusEx(string pnr, string orderno, out RorderStatusEx rorder);
        void AirOpenWeb(out string strurl, out byte[] data, out string strCookies, out string additionHearders);
        void AirGetPolicy(PolicyIn pin, out PolicyReply pr);
        void AirCommit(OrderIn oin, out OrderReply or);
        void AirPaymentTicketSync(PaymentIn pi, out PaymentReply pr);
        void AirTicket(PaymentIn pi, out PaymentReply pr);
        void AirCancelOrder(string pnr, string orderno);
        void AirWebOrderInfo(string orderno, string pnr, string postdata, out string strurl, out byte[] data, out string strCookies, out string additionHearders);
        void AirRefundTicket(string orderno, string pnr, out string strurl, out byte[] data, out string strCookies, out string additionHearders);
        void AirOrderSuspend(string orderno, string pnr, out string strurl, out byte[] data, out string strCookies, out string additionHearders);
        void AirOrderResume(string orderno, string pnr, out string strurl, out byte[] data, out string strCookies, out string additionHearders);
        void Airshengcang(string orderno, string pnr, out string strurl, out byte[] data, out string strCookies, out string additionHearders);
        void AirErrorRefund(string orderno, string pnr, out string strurl, out byte[] data, out string strCookies, out string additionHearders);
        void AirRefundDetail(string orderno, string pnr, out string strurl, out byte[] data, out string strCookies, out string additionHearders);
    }
}
