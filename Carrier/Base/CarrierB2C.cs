using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using Newtonsoft.Json.Linq;

namespace Carrier.Base
{
    /// <summary>
    /// 国航、南航、川航官网B2C的共用部分：登录、保持会话、订单查询、银联支付出票。
    /// 网站地址由子类给出（https 登录，http 业务）。
    /// </summary>
    public abstract class CarrierB2C : NormalOpertion
    {
        protected Encoding encoding = Encoding.UTF8;
        protected const int HTTP_TIMEOUT = 120000;
        private bool islogin = false;

        /// <summary>
        /// 网站主机名，如 www.airchina.com.cn
        /// </summary>
        protected abstract string Host { get; }

        protected string Http(string path)
        {
            return "http://" + Host + path;
        }

        protected string Post(string path, string param)
        {
            string result = HttpUtils.PostAndGetHTML(Http(path), Http("/"), CookieContainer, param, "POST", encoding, HTTP_TIMEOUT);
            if (result == null)
            {
                result = HttpUtils.PostAndGetHTML(Http(path), Http("/"), CookieContainer, param, "POST", encoding, HTTP_TIMEOUT);
            }
            if (result == null)
            {
                errMsg = "无法连接航空公司网站";
            }
            return result;
        }

        protected static string Enc(string s)
        {
            return HttpUtility.UrlEncode(s ?? "");
        }

        public string ErrMsg
        {
            get { return errMsg; }
        }

        public bool Islogin
        {
            get { return islogin; }
            set { islogin = value; }
        }

        public string Usr
        {
            get { return _usr; }
        }

        public System.Drawing.Image getCheckImage()
        {
            try
            {
                return HttpUtils.PostAndGetBitmap("https://" + Host + "/b2c/captcha.jpg", "", CookieContainer, new System.Collections.Hashtable(), "GET", encoding, HTTP_TIMEOUT);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public RET_CODE Login(string usr, string pwd, string checkcode)
        {
            errMsg = "";
            string result = HttpUtils.HttpsPostAndGetHTML("https://" + Host + "/b2c/login.do", Http("/"), CookieContainer,
                "user=" + Enc(usr) + "&password=" + Enc(pwd) + "&validcode=" + Enc(checkcode), "POST", encoding, HTTP_TIMEOUT);
            if (result == null)
            {
                errMsg = "无法连接航空公司网站";
                return RET_CODE.NET_ERROR;
            }
            JObject jo = JObject.Parse(result);
            if (!(bool)jo["success"])
            {
                errMsg = jo["message"].ToString();
                return RET_CODE.LOGIN_FAIL;
            }
            _usr = usr;
            _pwd = pwd;
            islogin = true;
            lastVisit = DateTime.Now;
            saveLoginInfo(aircode, usr, pwd);
            return RET_CODE.OK;
        }

        /// <summary>
        /// 10分钟内访问过不再访问；否则取用户信息以保持会话
        /// </summary>
        public RET_CODE Refresh()
        {
            if (DateTime.Now.Subtract(lastVisit).TotalMinutes < 10)
            {
                return RET_CODE.OK;
            }
            string result = Post("/b2c/userInfo.do", "");
            if (result == null)
            {
                return RET_CODE.NET_ERROR;
            }
            lastVisit = DateTime.Now;
            if (JObject.Parse(result)["username"].ToString() == "")
            {
                return RET_CODE.LOGIN_FAIL;
            }
            return RET_CODE.OK;
        }

        public List<ComboxItem> InitSt()
        {
            List<ComboxItem> l = new List<ComboxItem>();
            string[,] st = { { "全部", "" }, { "等待支付", "W" }, { "已出票", "T" }, { "已取消", "C" } };
            for (int i = 0; i < st.GetLength(0); i++)
            {
                l.Add(new ComboxItem { comboxText = st[i, 0], comboxVlaue = st[i, 1] });
            }
            return l;
        }

        protected List<SearchItem> QueryOrders(string param, int page, out int recount, out int repages)
        {
            recount = 0;
            repages = 0;
            List<SearchItem> list = new List<SearchItem>();
            lastVisit = DateTime.Now;
            string result = Post("/b2c/orderQuery.do", param + "&page=" + page);
            if (result == null)
            {
                return list;
            }
            JObject jo = JObject.Parse(result);
            recount = (int)jo["count"];
            repages = (int)jo["pages"];
            return jo["orders"].ToObject<List<SearchItem>>();
        }

        public void AirOpenWeb(out string strurl, out byte[] data, out string strCookies, out string additionHearders)
        {
            strurl = Http("/b2c/myOrders.do");
            data = encoding.GetBytes("");
            strCookies = HttpUtils.getCookies(CookieContainer, new Uri(Http("/")));
            additionHearders = "Content-Type: application/x-www-form-urlencoded\n";
            lastVisit = DateTime.Now;
        }

        protected RET_CODE OrderInfo(string orderno, out string strurl, out byte[] data, out string strCookies, out string additionHearders)
        {
            strurl = Http("/b2c/orderDetail.do?orderNo=" + orderno);
            data = encoding.GetBytes("");
            strCookies = HttpUtils.getCookies(CookieContainer, new Uri(Http("/")));
            additionHearders = "Referer: " + Http("/") + "\n";
            lastVisit = DateTime.Now;
            return RET_CODE.OK;
        }

        /// <summary>
        /// 代扣认证（GetPayStatus）通过后，取网站的银联支付表单，经支付服务付款，再通知网站并取票号
        /// </summary>
        public void AirPaymentTicketSync(PaymentIn pi, out PaymentReply pr)
        {
            pr = new PaymentReply();
            pr.flag = false;
            pr.b2borderno = pi.b2borderno;
            pr.carrier = aircode;
            pr.b2buser = _usr;
            errMsg = "";
            string paycode, operatorname, operatorcode;
            int ret = GetPayStatus(pi.payaccount, out paycode, out operatorname, out operatorcode);
            if (ret != 1)
            {
                pr.message = ret == 4 ? "PNR：" + pi.pnr + "支付失败，操作员没有做代扣身份认证" : "PNR：" + pi.pnr + "支付失败，没有做代扣身份认证";
                return;
            }
            setOrderFormDate(pi.b2borderno, pi.pnr, pi.payprice, _usr, aircode, GarvenexSign);
            string result = Post("/b2c/orderPay.do", "orderNo=" + Enc(pi.b2borderno) + "&bank=CHINAPAY");
            if (result == null)
            {
                pr.message = errMsg;
                return;
            }
            ParseHTML ph = new ParseHTML();
            List<FormElement> fel = ph.GetForm(result);
            string action = GetMatch(result, new System.Text.RegularExpressions.Regex(@"action=(\S*)")).Replace("\"", "");
            string notifyURL;
            RET_CODE rc = getChinaPay(fel, pi.b2borderno, action, GetChinaPaycertSerial(pi.payaccount, paycode, operatorname, operatorcode), out notifyURL);
            if (rc != RET_CODE.OK)
            {
                pr.message = errMsg;
                return;
            }
            HttpUtils.PostAndGetHTML(notifyURL, "", CookieContainer, "", "GET", encoding, HTTP_TIMEOUT);
            string detail = Post("/b2c/orderDetail.do?orderNo=" + Enc(pi.b2borderno) + "&json=1", "");
            if (detail == null)
            {
                pr.message = "支付成功，获取票号失败";
                return;
            }
            pr.lcti = new List<CommTktInfo>();
            foreach (JToken p in JObject.Parse(detail)["passengers"])
            {
                CommTktInfo cti = new CommTktInfo();
                cti.name = p["name"].ToString();
                cti.id = p["idNo"].ToString();
                cti.tktno = p["tktNo"].ToString();
                pr.lcti.Add(cti);
            }
            pr.flag = pr.lcti.Count > 0;
            pr.message = pr.flag ? "" : "支付成功，获取票号失败";
            pr.payprice = TotalPrice;
            pr.pnr = pi.pnr;
            pr.PayType = Alipay_pay_type;
            pr.accountno = Alipay_pay_logon_id;
            pr.available_balance = Alipay_available_balance;
            pr.credit_available_amount = Alipay_credit_available_amount;
            pr.contract_credit_available_amount = Alipay_contract_credit_available_amount;
            pr.PayTime = paytime;
            pr.PayOrderNO = PayOrderNO;
        }
    }
}
