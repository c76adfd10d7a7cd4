using System;
using System.Collections.Generic;
using System.Data;
using GARVENEX.CarrierClass;
using Newtonsoft.Json.Linq;

namespace Carrier.Base
{
    /// <summary>
    /// 东航B2C网站按 ICarrier 的操作；网站没有的操作不支持
    /// </summary>
    public partial class CarrierMU
    {
        public bool GetLoginStatus()
        {
            return islogin;
        }

        public string GetLinkPhone()
        {
            return string.Empty;
        }

        public void FreeCookiePnr()
        {
        }

        DataTable ICarrier.AirQueryOrders(string state, string pnr, string from, string end, string orderno, string bankno, int page, out int recount, out int repages)
        {
            List<SearchItem> lsi = AirQueryOrders(state, pnr, from, end, orderno, bankno, page, out recount, out repages);
            DataTable dt = new DataTable();
            foreach (string col in new string[] { "orderID", "ordersPNR", "orderTime", "status", "OPay", "payPeople", "fltNum", "startTime", "refundstatus", "PostData" })
            {
                dt.Columns.Add(col, typeof(string));
            }
            foreach (SearchItem si in lsi)
            {
                dt.Rows.Add(si.orderno, "", si.createtime, si.state, si.priceall, si.psgname, si.flightno, si.flightdate, "", "");
            }
            return dt;
        }

        public string AirOrderHtml(string orderno, string pnr, string postdata)
        {
            return getOrderHtml(orderno);
        }

        public void AirOrderStatusEx(string pnr, string orderno, out RorderStatusEx rorder)
        {
            rorder = new RorderStatusEx();
            rorder.lcs = getTicketInfo(orderno);
            rorder.flag = rorder.lcs != null;
            rorder.message = errMsg;
        }

        /// <summary>
        /// strurl 为“打开页|请求页”
        /// </summary>
        public void AirWebOrderInfo(string orderno, string pnr, string postdata, out string strurl, out byte[] data, out string strCookies, out string additionHearders)
        {
            WebOrderInfo(orderno, out strurl, out data, out strCookies, out additionHearders);
            strurl = strurl + "|" + strurl;
        }

        public void AirGetPolicy(PolicyIn pin, out PolicyReply pr)
        {
            pr = new PolicyReply();
            pr.flag = false;
            pr.message = "东航B2C不支持取政策";
        }

        public void AirCommit(OrderIn oin, out OrderReply or)
        {
            or = new OrderReply();
            or.flag = false;
            or.carrier = "MU";
            or.message = "东航B2C不支持按PNR下单";
        }

        public void AirTicket(PaymentIn pi, out PaymentReply pr)
        {
            pr = new PaymentReply();
            pr.flag = false;
            pr.carrier = "MU";
            pr.message = "东航B2C支付后自动出票，请使用支付";
        }

        public void AirCancelOrder(string pnr, string orderno)
        {
            throw new NotSupportedException("东航B2C不支持取消订单");
        }

        public void AirRefundTicket(string orderno, string pnr, out string strurl, out byte[] data, out string strCookies, out string additionHearders)
        {
            throw new NotSupportedException("东航B2C不支持退票");
        }

        public void AirOrderSuspend(string orderno, string pnr, out string strurl, out byte[] data, out string strCookies, out string additionHearders)
        {
            throw new NotSupportedException("东航B2C不支持挂起");
        }

        public void AirOrderResume(string orderno, string pnr, out string strurl, out byte[] data, out string strCookies, out string additionHearders)
        {
            throw new NotSupportedException("东航B2C不支持恢复");
        }

        public void Airshengcang(string orderno, string pnr, out string strurl, out byte[] data, out string strCookies, out string additionHearders)
        {
            throw new NotSupportedException("东航B2C不支持升舱");
        }

        public void AirErrorRefund(string orderno, string pnr, out string strurl, out byte[] data, out string strCookies, out string additionHearders)
        {
            throw new NotSupportedException("东航B2C不支持错误退款");
        }

        public void AirRefundDetail(string orderno, string pnr, out string strurl, out byte[] data, out string strCookies, out string additionHearders)
        {
            throw new NotSupportedException("东航B2C不支持退票明细");
        }

        /// <summary>
        /// 乘机人 {"psgs":[{"qj","name","cardnum","mobile","cardno","cardtype"}]}，
        /// 联系人 {"linkname","linkmobile","linkemail"}，转成网站格式后提交
        /// </summary>
        public void commit(string psgs, string contact, string sessionid, string payType, out OrderReply or)
        {
            List<travellersInfo> tis = new List<travellersInfo>();
            foreach (JToken p in JObject.Parse(psgs)["psgs"])
            {
                travellersInfo ti = new travellersInfo();
                ti.psgType = p["qj"].ToString();
                ti.psgNameLast = p["name"].ToString();
                ti.psgNameFirst = "";
                ti.idno = p["cardnum"].ToString();
                ti.mobile = p["mobile"].ToString();
                ti.ffpNo = p["cardno"].ToString();
                tis.Add(ti);
            }
            JObject c = JObject.Parse(contact);
            string contactinfo = "{\"contactName\":\"" + c["linkname"] + "\",\"contactMobile\":\"" + c["linkmobile"] + "\",\"contactEmail\":\"" + c["linkemail"] + "\"}";
            commit(getpsginfo(tis), contactinfo, sessionid, out or);
        }
    }
}
