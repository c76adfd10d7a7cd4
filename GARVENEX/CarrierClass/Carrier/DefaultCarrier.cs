using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Text;
using Carrier.Base;
using Carrier.DB;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GARVENEX.CarrierClass.Carrier
{
    /// <summary>
    /// 通用航司B2B网站（SystemSettings.chinaPNRSupportCarrier 中的航司）。
    /// 网站地址取配置 B2BSiteUrl，各航司在其下的 航司代码/ 目录；表单提交，JSON 应答。
    /// 登录在 GetLoginStatus 中按 CarrierInfo 的账号密码进行。
    /// </summary>
    public class DefaultCarrier : ICarrier
    {
        protected CarrierInfo carrierInfo;
        protected CookieContainer cc = new CookieContainer();
        private string linkphone = "";

        public DefaultCarrier(CarrierInfo carrierInfo)
        {
            this.carrierInfo = carrierInfo;
        }

        /// <summary>
        /// 本航司的网站目录
        /// </summary>
        protected virtual string SiteUrl
        {
            get { return (AppSetting.Get("B2BSiteUrl") ?? "").TrimEnd('/') + "/" + carrierInfo.carrierCode.ToUpper() + "/"; }
        }

        protected static string E(string s)
        {
            return Uri.EscapeDataString(s ?? "");
        }

        /// <summary>
        /// 提交表单，返回应答JSON；网站无应答时抛出异常
        /// </summary>
        protected JObject Call(string action, string param, string method = "POST")
        {
            string url = SiteUrl + action;
            if (method == "GET" && !string.IsNullOrEmpty(param))
            {
                url += "?" + param;
                param = "";
            }
            string html = HttpUtils.PostAndGetHTML(url, SiteUrl, cc, param ?? "", method, Encoding.UTF8, 25);
            if (string.IsNullOrEmpty(html))
            {
                throw new Exception("航司B2B网站没有应答：" + url);
            }
            return JObject.Parse(html);
        }

        private bool Login()
        {
            if (string.IsNullOrEmpty(carrierInfo.b2bUserName) || string.IsNullOrEmpty(carrierInfo.b2bUserPass))
            {
                return false;
            }
            JObject jo = Call("login", "user=" + E(carrierInfo.b2bUserName) + "&pwd=" + E(carrierInfo.b2bUserPass));
            if ((bool)jo["flag"])
            {
                linkphone = (string)jo["linkphone"] ?? "";
                return true;
            }
            return false;
        }

        public bool GetLoginStatus()
        {
            try
            {
                JObject jo = Call("session", "", "GET");
                if ((bool)jo["flag"])
                {
                    linkphone = (string)jo["linkphone"] ?? "";
                    return true;
                }
                return Login();
            }
            catch (Exception)
            {
                return false;
            }
        }

        public string GetLinkPhone()
        {
            return linkphone;
        }

        /// <summary>
        /// 释放本次会话：清掉网站Cookie
        /// </summary>
        public void FreeCookiePnr()
        {
            cc = new CookieContainer();
        }

        public void AirGetPolicy(PolicyIn pin, out PolicyReply pr)
        {
            JObject jo = Call("policy", "pnr=" + E(pin.pnr) + "&vipcode=" + E(pin.vipcode) + "&ticketprice=" + E(pin.ticketprice) + "&totaltax=" + E(pin.totaltax)
                + "&linkman=" + E(pin.linkman) + "&linkphone=" + E(pin.linkphone) + "&ext1=" + E(pin.Ext1));
            pr = jo.ToObject<PolicyReply>();
        }

        public void AirCommit(OrderIn oin, out OrderReply or)
        {
            StringBuilder pax = new StringBuilder();
            if (oin.lpi != null)
            {
                foreach (PassengersInfo p in oin.lpi)
                {
                    pax.Append(p.PassengerName).Append(',').Append(p.IdNo).Append(';');
                }
            }
            JObject jo = Call("order", "pnr=" + E(oin.pnr) + "&smallpnr=" + E(oin.smallPNR) + "&policyid=" + E(oin.policyid) + "&vipcode=" + E(oin.vipcode)
                + "&linkman=" + E(oin.linkman) + "&linktel=" + E(oin.linktel) + "&ticketprice=" + E(oin.ticketprice) + "&totaltax=" + E(oin.totaltax)
                + "&passengers=" + E(pax.ToString()));
            or = new OrderReply();
            or.flag = (bool)jo["flag"];
            or.message = (string)jo["message"];
            or.carrier = carrierInfo.carrierCode;
            or.b2borderno = (string)jo["b2borderno"];
            or.payprice = (string)jo["payprice"];
            or.allticket = (string)jo["allticket"];
            or.totaltax = (string)jo["totaltax"];
            or.agentrate = (string)jo["agentrate"];
            if (or.flag)
            {
                List<string> names = new List<string>();
                if (oin.lpi != null)
                {
                    foreach (PassengersInfo p in oin.lpi)
                    {
                        names.Add(p.PassengerName);
                    }
                }
                decimal total = 0;
                decimal ticket, tax;
                if (decimal.TryParse(or.allticket, out ticket) && decimal.TryParse(or.totaltax, out tax))
                {
                    total = ticket + tax;
                }
                LocalOrder.SaveOrder(or.b2borderno, string.IsNullOrEmpty(oin.smallPNR) ? oin.pnr : oin.smallPNR, oin.pnr, carrierInfo.carrierCode, carrierInfo.b2bUserName,
                    or.allticket, or.totaltax, or.payprice, total.ToString(), string.Join(",", names.ToArray()), names.Count, (string)jo["from"], (string)jo["dest"], (string)jo["fltNum"], (string)jo["startTime"], (string)jo["cab"], "B2B");
            }
        }

        private PaymentReply ToPaymentReply(JObject jo, PaymentIn pi)
        {
            PaymentReply pr = new PaymentReply();
            pr.flag = (bool)jo["flag"];
            pr.message = (string)jo["message"];
            pr.carrier = carrierInfo.carrierCode;
            pr.b2buser = carrierInfo.b2bUserName;
            pr.pnr = pi.pnr;
            pr.b2borderno = pi.b2borderno;
            pr.payprice = (string)jo["payprice"] ?? pi.payprice;
            pr.accountno = (string)jo["accountno"];
            pr.PayType = (string)jo["PayType"];
            pr.available_balance = (string)jo["available_balance"];
            pr.PayOrderNO = (string)jo["PayOrderNO"];
            pr.PayTime = (string)jo["PayTime"];
            pr.lcti = jo["lcti"] == null ? new List<CommTktInfo>() : jo["lcti"].ToObject<List<CommTktInfo>>();
            if (pr.flag)
            {
                LocalOrder.SavePayInfo(pi.b2borderno, pr);
            }
            return pr;
        }

        public void AirPaymentTicketSync(PaymentIn pi, out PaymentReply pr)
        {
            JObject jo = Call("pay", "orderno=" + E(pi.b2borderno) + "&payprice=" + E(pi.payprice) + "&accountno=" + E(pi.payaccount));
            pr = ToPaymentReply(jo, pi);
        }

        public void AirTicket(PaymentIn pi, out PaymentReply pr)
        {
            JObject jo = Call("ticket", "orderno=" + E(pi.b2borderno) + "&accountno=" + E(pi.payaccount));
            pr = ToPaymentReply(jo, pi);
        }

        public void AirCancelOrder(string pnr, string orderno)
        {
            JObject jo = Call("cancel", "orderno=" + E(orderno) + "&pnr=" + E(pnr));
            if (!(bool)jo["flag"])
            {
                throw new Exception((string)jo["message"]);
            }
            LocalOrder.SetState(orderno, 14);
        }

        public DataTable AirQueryOrders(string state, string pnr, string from, string end, string orderno, string bankno, int page, out int recount, out int repages)
        {
            JObject jo = Call("orders", "state=" + E(state) + "&pnr=" + E(pnr) + "&from=" + E(from) + "&end=" + E(end) + "&orderno=" + E(orderno)
                + "&bankno=" + E(bankno) + "&page=" + page, "GET");
            recount = (int?)jo["count"] ?? 0;
            repages = (int?)jo["pages"] ?? 0;
            DataTable dt = new DataTable();
            foreach (string col in new string[] { "orderID", "ordersPNR", "orderTime", "status", "OPay", "payPeople", "bankOrderNum", "agentID", "humanCount", "agentFee", "allPay", "tax", "fltNum", "from", "dest", "startTime", "refundstatus", "refundMoney", "PostData" })
            {
                dt.Columns.Add(col, typeof(string));
            }
            if (jo["rows"] != null)
            {
                foreach (JObject row in jo["rows"])
                {
                    DataRow dr = dt.NewRow();
                    foreach (DataColumn col in dt.Columns)
                    {
                        dr[col] = (string)row[col.ColumnName] ?? "";
                    }
                    dt.Rows.Add(dr);
                }
            }
            return dt;
        }

        /// <summary>
        /// 订单应付金额
        /// </summary>
        public virtual string AirOrderHtml(string orderno, string pnr, string postdata)
        {
            JObject jo = Call("orderstatus", "orderno=" + E(orderno) + "&pnr=" + E(pnr), "GET");
            return (string)jo["payprice"];
        }

        public void AirOrderStatusEx(string pnr, string orderno, out RorderStatusEx rorder)
        {
            JObject jo = Call("orderstatus", "orderno=" + E(orderno) + "&pnr=" + E(pnr), "GET");
            rorder = new RorderStatusEx();
            rorder.flag = (bool)jo["flag"];
            rorder.message = (string)jo["message"];
            rorder.lcs = jo["lcs"] == null ? new List<CommTktInfo>() : jo["lcs"].ToObject<List<CommTktInfo>>();
        }

        /// <summary>
        /// 网站页面：地址、提交内容、本会话Cookie（a=1;b=2）
        /// </summary>
        protected void WebPage(string page, string orderno, out string strurl, out byte[] data, out string strCookies, out string additionHearders)
        {
            strurl = SiteUrl + "web/" + page;
            data = string.IsNullOrEmpty(orderno) ? null : Encoding.UTF8.GetBytes("orderno=" + E(orderno));
            List<string> cookies = new List<string>();
            foreach (Cookie c in cc.GetCookies(new Uri(SiteUrl)))
            {
                cookies.Add(c.Name + "=" + c.Value);
            }
            strCookies = string.Join(";", cookies.ToArray());
            additionHearders = data == null ? "" : "Content-Type: application/x-www-form-urlencoded\r\n";
        }

        public void AirOpenWeb(out string strurl, out byte[] data, out string strCookies, out string additionHearders)
        {
            WebPage("home", null, out strurl, out data, out strCookies, out additionHearders);
        }

        public void AirWebOrderInfo(string orderno, string pnr, string postdata, out string strurl, out byte[] data, out string strCookies, out string additionHearders)
        {
            WebPage("order", orderno, out strurl, out data, out strCookies, out additionHearders);
            // 调用方按“转到的框架页|请求地址”读取；本站订单页没有框架
            strurl = "|" + strurl;
        }

        public void AirRefundTicket(string orderno, string pnr, out string strurl, out byte[] data, out string strCookies, out string additionHearders)
        {
            WebPage("refund", orderno, out strurl, out data, out strCookies, out additionHearders);
        }

        public void AirOrderSuspend(string orderno, string pnr, out string strurl, out byte[] data, out string strCookies, out string additionHearders)
        {
            WebPage("suspend", orderno, out strurl, out data, out strCookies, out additionHearders);
        }

        public void AirOrderResume(string orderno, string pnr, out string strurl, out byte[] data, out string strCookies, out string additionHearders)
        {
            WebPage("resume", orderno, out strurl, out data, out strCookies, out additionHearders);
        }

        public void Airshengcang(string orderno, string pnr, out string strurl, out byte[] data, out string strCookies, out string additionHearders)
        {
            WebPage("upgrade", orderno, out strurl, out data, out strCookies, out additionHearders);
        }

        public void AirErrorRefund(string orderno, string pnr, out string strurl, out byte[] data, out string strCookies, out string additionHearders)
        {
            WebPage("errorrefund", orderno, out strurl, out data, out strCookies, out additionHearders);
        }

        public void AirRefundDetail(string orderno, string pnr, out string strurl, out byte[] data, out string strCookies, out string additionHearders)
        {
            WebPage("refunddetail", orderno, out strurl, out data, out strCookies, out additionHearders);
        }
    }
}
