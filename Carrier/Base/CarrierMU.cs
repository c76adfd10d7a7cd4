/*
 * Drives one airline's booking website through scripted HTTP calls that all share the inherited
 * CookieContainer, so one of the Login overloads must succeed before searching, listing orders,
 * booking or paying. Booking runs AirSearchFlight, then getSimpleTaxInfo with a cabin's route
 * index, product index and session id, then commit; onestepCommit chains these steps and
 * onestepPay adds payment. Payment goes SelectBank → ChinaPayPayment → PublicPayMethod to reach
 * the bank gateway form. The gateway callback left in _notifyURL is then replayed by TktOut_sync,
 * or, handed on with the order data, by TktOut2 on a background thread, and the ticket numbers are
 * read from the order details.
 * Errors travel in the shared errMsg field, and the isbusy flag keeps the fare lookup and the
 * order commit from overlapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using System.Text.RegularExpressions;
using System.Net;
using System.IO;
using System.Drawing;
using System.Data;
using System.Threading;
using System.Xml.Serialization;
using GARVENEX.CommonFunction;

using Carrier.DB;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;


namespace Carrier.Base
{
    /*
     * 用提换图，得成功，在提交的含验证码
     * 得到预订单，提交生成订单
     * 在访问查看订单编号
     */
    public partial class CarrierMU : NormalOpertion, ICarrier
    {

        #region 通用参数


         
        /// <summary>
        /// Gateway callback address, written through the out parameter of getChinaPay or
        /// getChinaPayPlatform and read by TktOut_sync (TktOut2 gets its own copy with the order
        /// data). SelectBank clears it at the start of every payment, so a callback from an earlier
        /// payment is never replayed. When it is empty, both ticket steps skip straight to their
        /// failure message.
        /// </summary>
        private String _notifyURL;

        /// <summary>
        /// Used for every request and response body, and for the empty payload handed out by
        /// WebOrderInfo and AirOpenWeb.
        /// </summary>
        System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("utf-8");
        /// <summary>
        /// Separate cookie jar used only for the first request to the gateway callback address, so
        /// that call carries none of the logged-in session cookies. The form posts that follow it
        /// in the ticket steps go back to the session container.
        /// </summary>
        CookieContainer Paycookiecontainer = new CookieContainer();

        /// <summary>
        /// Order and page totals from the last AirQueryOrders response. They are posted back as
        /// paging fields when a later page is requested, so page 1 must be queried first or the
        /// server receives zeros.
        /// </summary>
        int _totalOrderNum = 0;
        int _totalPageNum = 0;
        int _page = 0;
        /// <summary>
        /// Page size sent with paging requests. It starts at 10 and is replaced by the value the
        /// server reports in each query response.
        /// </summary>
        int _pageSize = 10;

        #endregion


        #region 通用操作

        /// <summary>
        /// 构造函数
        /// </summary>
        public CarrierMU()
        {
            // aircode goes into the source record written by setOrderFormDate and is the first
            // field of the platform info string built in AirPaymentTicketPlatform.
            aircode = "MU";
        }

        const string URL_CHECKCODE = "https://passport.ceair.com/cesso/kaptcha.servlet";
        /// <summary>
        /// Fetches the login captcha image through the session cookie container, so the code the
        /// user reads belongs to the same session from which the three-argument Login posts it. Any
        /// exception yields null instead of an image.
        /// </summary>
        public System.Drawing.Image getCheckImage()
        {
            System.Drawing.Image im = null;
            try
            {
                String URI = URL_CHECKCODE;
                String strCookies = "";
                // Sent as a GET with an empty field table; strCookies stays empty because the
                // cookies travel in the container.
                im = HttpUtils.PostAndGetBitmap(URI, strCookies, CookieContainer, new Hashtable(),
                                                                      "GET", encoding, HTTP_TIMEOUT);
                return im;
            }
            catch (Exception)
            {
                return im;
            }
        }
        /// <summary>
        /// Last error text, written by whichever operation ran most recently; methods clear or
        /// overwrite it, so read it right after the call that failed.
        /// </summary>
        public string ErrMsg
        {
            get { return errMsg; }
        }
        const string URL_LOGIN = "https://passport.ceair.com/cesso/login2!auth.shtml";
        //登录
        private bool islogin = false;

        //创建订单时，获取机票价格是不能执行其他操作
        private bool isbusy = false;

        /// <summary>
        /// Set to true by a successful Login and to false by a rejected one. An exception inside
        /// Login leaves it unchanged. The public setter lets callers mark the session as lost.
        /// </summary>
        public bool Islogin
        {
            get { return islogin; }
            set { islogin = value; }
        }

        /// <summary>
        /// True while getSimpleTaxInfo or commit is running. Each of them refuses to start while it
        /// is set and clears it in its finally block.
        /// </summary>
        public bool Isbusy
        {
            get { return isbusy; }
            set { isbusy = value; }
        }

        /// <summary>
        /// Account name or mobile number stored by the last successful Login.
        /// </summary>
        public string Usr
        {
            get { return _usr; }
        }

        /// <summary>
        /// Passed unchanged as the timeout of every HttpUtils request in this class.
        /// </summary>
        const int HTTP_TIMEOUT = 120;
        /// <summary>
        /// Password login with a captcha code, which must come from getCheckImage in the same
        /// cookie session. Success is recognised only by an empty response body; a null reply or
        /// any page text returns LOGIN_FAIL. An exception returns UNKNOWN_ERROR and leaves islogin
        /// as it was.
        /// </summary>
        public RET_CODE Login(string Usr, string Pwd, string checkcode)
        {
            try
            {
                StringBuilder postStr = new StringBuilder();
                postStr.Append("user=" + System.Web.HttpUtility.UrlEncode(Usr));
                postStr.Append("&password=" + System.Web.HttpUtility.UrlEncode(Pwd));
                postStr.Append("&validcode=" + System.Web.HttpUtility.UrlEncode(checkcode));
                postStr.Append("&login=登录");
                // The redirect target is URL-encoded because its ':' and '/' characters would
                // otherwise break up the form value.
                postStr.Append("&redirectUrl=" + System.Web.HttpUtility.UrlEncode("http://easternmiles.ceair.com/"));
                // ltv and at are fixed form flags. at is 1 here and 2 in the mobile overload,
                // which is how the two login forms differ in those fields.
                postStr.Append("&ltv=1");
                postStr.Append("&at=1");

                string refer = URL_LOGIN;
                string result = HttpUtils.PostAndGetHTML(URL_LOGIN, refer, CookieContainer, postStr.ToString(), "POST",
                                                      encoding, HTTP_TIMEOUT, true, false, false);
                // Empty text, not null, means accepted; null falls into the failure branch below.
                if (result == "")
                {
                    // After success the cookies are scoped to the shared parent domain, so the
                    // booking and order hosts receive the login cookies. The credentials and login
                    // time are kept, and lastVisit starts the idle window that Refresh checks.
                    CookieContainer = HttpUtils.InitCookie(CookieContainer, ".ceair.com");
                    _pwd = Pwd;
                    _usr = Usr;
                    islogin = true;
                    lastVisit = System.DateTime.Now;
                    saveLoginInfo("MU", Usr, Pwd);
                    return RET_CODE.OK;
                }
                else
                {
                    islogin = false;
                    return RET_CODE.LOGIN_FAIL;
                }
            }
            catch
            {
                return RET_CODE.UNKNOWN_ERROR;
            }
        }

        //登录
        public RET_CODE Login(string mobile, string Pwd)
        {
            try
            {
                StringBuilder postStr = new StringBuilder();
                postStr.Append("mobileNo=" + mobile);
                postStr.Append("&dynamicPassword=" + Pwd);
                postStr.Append("&redirectUrl=" + System.Web.HttpUtility.UrlEncode("http://www.ceair.com/"));
                postStr.Append("&ltv=1");
                postStr.Append("&at=2");

                string refer = URL_LOGIN;
                string result = HttpUtils.PostAndGetHTML(URL_LOGIN, refer, CookieContainer, postStr.ToString(), "POST",
                                                      encoding, HTTP_TIMEOUT, true, false, false);
                // Same empty-body success rule as the captcha login.
                if (result == "")
                {
                    CookieContainer = HttpUtils.InitCookie(CookieContainer, ".ceair.com");
                    _pwd = Pwd;
                    _usr = mobile;
                    islogin = true;
                    lastVisit = System.DateTime.Now;
                    saveLoginInfo("MU", mobile, Pwd);
                    return RET_CODE.OK;
                }
                else
                {
                    islogin = false;
                    return RET_CODE.LOGIN_FAIL;
                }
            }
            catch
            {
                return RET_CODE.UNKNOWN_ERROR;
            }
        }


        /// <summary>
        /// Posts the order filter and returns the parsed rows; recount and repages come from the
        /// 'var cond = {...};' object embedded in the page. For page 2 or later, the totals saved
        /// by the previous call are posted too, so start with page 1. After two null replies, a
        /// missing cond block or a non-numeric total, it returns whatever was parsed so far, and
        /// recount and repages may still be 0.
        /// </summary>
        public List<SearchItem> AirQueryOrders(string state, string pnr, string from, string end, string orderno, string tktkno, int page, out int recount, out int repages)
        {
            lastVisit = System.DateTime.Now;
            recount = 0;
            repages = 0;
            List<SearchItem> lsi = new List<SearchItem>();
            string URL = "http://easternmiles.ceair.com/order/air-order!queryOrders.shtml";
            String refer = "http://easternmiles.ceair.com/order/air-order!init.shtml";
            try
            {
                string result2 = "";
                StringBuilder postStr = new StringBuilder();
                postStr.Append("cond.orderBeginDate=" + from);
                postStr.Append("&cond.orderEndDate=" + end);
                // state takes one of the comboxVlaue codes from InitSt; an empty value means all
                // statuses.
                postStr.Append("&cond.orderStatus=" + state);
                postStr.Append("&cond.orderNo=" + orderno);
                postStr.Append("&cond.tktNo=" + tktkno);
                postStr.Append("&cond.flightNo=");
                postStr.Append("&cond.idNo=");
                postStr.Append("&cond.pnrNo=" + pnr);
                // Page 1 omits the paging fields, so the server starts a fresh result set and
                // reports new totals.
                if (page > 1)
                {
                    postStr.Append("&cond.totalOrderNum=" + _totalOrderNum.ToString());
                    postStr.Append("&cond.totalPageNum=" + _totalPageNum.ToString());
                    postStr.Append("&cond.page=" + page.ToString());
                    postStr.Append("&cond.pageSize=" + _pageSize.ToString());
                }

                result2 = HttpUtils.PostAndGetHTML(URL, refer, CookieContainer, postStr.ToString(), "POST", encoding, HTTP_TIMEOUT, true, true);
                // Retried once on a null reply, the same pattern used for nearly every request in
                // this class.
                if (result2 == null)
                    result2 = HttpUtils.PostAndGetHTML(URL, refer, CookieContainer, postStr.ToString(), "POST", encoding, HTTP_TIMEOUT, true, true);
                if (result2 == null)
                {
                    return lsi;
                }

                //解析订单列表
                lsi = GetOrders(result2);
                //解析查询结果总数和总页数
                Regex reg_countandpage = new Regex(@"var cond =((\s|.)*?});", RegexOptions.IgnoreCase);
                // The lazy match stops at the first '};' after 'var cond ='. Example: 'var cond
                // ={"cond.totalOrderNum":23,"cond.totalPageNum":3,"cond.pageSize":10,...};' gives
                // recount 23 and repages 3, and the page size stays 10.
                string strconta = reg_countandpage.Match(result2).Groups[1].ToString().Trim();
                JObject jo = (JObject)JsonConvert.DeserializeObject(strconta);
                string t = jo["cond.totalOrderNum"].ToString();
                string p = jo["cond.totalPageNum"].ToString().Trim();
                string ps = jo["cond.pageSize"].ToString().Trim();
                string pg = jo["cond.page"].ToString().Trim();
                // recount is written before the page total is parsed, so a failure on the page
                // total still leaves the order count set.
                _totalOrderNum = recount = int.Parse(t);
                _totalPageNum = repages = int.Parse(p);
                _pageSize = int.Parse(ps);
                return lsi;
            }
            catch
            {
                return lsi;
            }
        }
        /// <summary>
        /// Each order on the page is a header row with the order number and order date, followed by
        /// a 'bg' row holding the details; one regex match captures both rows. An order whose
        /// detail row does not have exactly five cells is still returned, with only its number and
        /// creation date filled.
        /// </summary>
        private List<SearchItem> GetOrders(string content)
        {
            List<SearchItem> lsi = new List<SearchItem>();
            if (string.IsNullOrEmpty(content))
                return lsi;
            Regex reg_order = new Regex(
                @"<tr>\s*<td class=""t"" colspan=""5"">\s*<em>订单：(.*)</em>\s*<em class=""r"">下单日期：(.*)</em>\s*</td>\s*</tr>\s*<tr class=""bg"">((.|\s)*?)</tr>",
                RegexOptions.IgnoreCase);
            MatchCollection matches_order = reg_order.Matches(content);
            if (matches_order.Count > 0)
            {
                Regex reg_atd = new Regex(@"<td>((.|\s)*?)</td>", RegexOptions.IgnoreCase);
                Regex reg_row = new Regex(@"\S.*\n", RegexOptions.IgnoreCase);
                Regex reg_a = new Regex(@"<a href=[^>]*>(\s|.)*?</a>", RegexOptions.IgnoreCase);
                foreach (Match m_order in matches_order)
                {
                    SearchItem si = new SearchItem();
                    // Markup is stripped from the order number because it may be wrapped in a
                    // link.
                    string orderno = HttpUtils.DeleHtml(m_order.Groups[1].ToString()).Trim();
                    string createtime = m_order.Groups[2].ToString().Trim();
                    string content_atd = m_order.Groups[3].ToString();

                    string flightno = "";
                    string flightdate = "";
                    string airline = "";
                    string psgname = "";
                    string priceall = "";
                    string state = "";
                    string payurl = "";
                    MatchCollection matches_atd = reg_atd.Matches(content_atd);
                    // The five cells are: flight block, passengers, total price, status with its
                    // link, and the payment cell.
                    if (matches_atd.Count == 5)
                    {
                        MatchCollection rows = reg_row.Matches(matches_atd[0].Groups[1].ToString());
                        {
                            flightno = rows[1].ToString().Trim();
                            flightdate = HttpUtils.DeleHtml(rows[2].ToString()).Trim();
                            airline = rows[4].ToString().Trim();
                            psgname = HttpUtils.DeleHtml(matches_atd[1].Groups[1].ToString().Trim()).Trim();
                            priceall = HttpUtils.DeleHtml(matches_atd[2].Groups[1].ToString().Trim()).Trim();
                            // The status is the text of the first link in the fourth cell, with
                            // its markup removed.
                            state = HttpUtils.DeleHtml(reg_a.Match(matches_atd[3].Groups[1].ToString()).ToString().Trim()).Trim();
                            // The fifth cell is kept as raw markup, not as a bare address.
                            payurl = matches_atd[4].Groups[1].ToString().Trim();//支付URL
                        }
                    }
                    si.airline = airline;
                    si.createtime = createtime;
                    si.flightdate = flightdate;
                    si.flightno = flightno;
                    si.orderno = orderno;
                    si.payurl = payurl;
                    si.priceall = priceall;
                    si.psgname = psgname;
                    si.state = state;
                    lsi.Add(si);
                }
            }
            return lsi;
        }

        /// <summary>
        /// 得到页面的订单状态初始化
        /// </summary>
        /// <returns></returns>
        public List<ComboxItem> InitSt()
        {
            List<ComboxItem> lmu = new List<ComboxItem>();
            ComboxItem mu1 = new ComboxItem();
            mu1.comboxText = "全部";
            mu1.comboxVlaue = "";
            lmu.Add(mu1);

            ComboxItem mu2 = new ComboxItem();
            mu2.comboxText = "等待支付";
            mu2.comboxVlaue = "10050";
            lmu.Add(mu2);

            ComboxItem mu3 = new ComboxItem();
            mu3.comboxText = "交易完成";
            mu3.comboxVlaue = "10054";
            lmu.Add(mu3);

            ComboxItem mu4 = new ComboxItem();
            mu4.comboxText = "处理中";
            mu4.comboxVlaue = "10051";
            lmu.Add(mu4);

            ComboxItem mu5 = new ComboxItem();
            mu5.comboxText = "已取消";
            mu5.comboxVlaue = "10056";
            lmu.Add(mu5);
            return lmu;
        }

        /// <summary>
        /// 得到支付订单到web
        /// </summary>
        /// <param name="book_no">订单号</param>
        /// <param name="strurl">支付URL</param>
        /// <param name="data">cook等参数</param>
        /// <returns></returns>
        public RET_CODE WebOrderInfo(string book_no, out string strurl, out byte[] data, out string strCookies, out string additionHearders)
        {
            string refer = "";
            // postdata starts as the empty refer string, so data is a zero-length byte array.
            string postdata = refer;
            strurl = "http://easternmiles.ceair.com/order/air-order!queryOrderDetails.shtml?orderNo=" + book_no;
            data = encoding.GetBytes(postdata);

            strCookies = HttpUtils.getCookies(CookieContainer, new Uri("http://easternmiles.ceair.com"));
            additionHearders = "Referer: http://easternmiles.ceair.com/\n";
            lastVisit = System.DateTime.Now;
            return RET_CODE.OK;
        }

        /// <summary>
        /// 得到首页url
        /// </summary>
        /// <param name="strurl"></param>
        /// <param name="data"></param>
        /// <param name="strCookies"></param>
        /// <param name="additionHearders"></param>
        public void AirOpenWeb(out string strurl, out byte[] data, out string strCookies, out string additionHearders)
        {
            strurl = "http://easternmiles.ceair.com/member/my-ceair!init.shtml";
            data = encoding.GetBytes("");
            strCookies = HttpUtils.getCookies(CookieContainer, new Uri("http://easternmiles.ceair.com"));
            additionHearders = "Content-Type: application/x-www-form-urlencoded\n";
            lastVisit = System.DateTime.Now;
        }




        /// <summary>
        /// 支付出票
        /// </summary>
        /// <param name="pi"></param>
        public void AirPaymentTicketSync(PaymentIn pi, out PaymentReply pr)
        {
            pr = new PaymentReply();
            pr.carrier = "MU";
            pr.b2buser = _usr;
            platformorderno = pi.platformorderno;//用于平台订单日志
            callbackurl = pi.callbackurl;//用于主信息回调地址
            List<CommTktInfo> lcki = new List<CommTktInfo>();
            try
            {

                // The trailing false and empty string select agency mode, where GetPayStatus
                // supplies the certificate id.
                RET_CODE rc = SelectBank(pi.payaccount, pi.b2borderno, pi.pnr, pi.payprice, out lcki, true, pi.source,false,"");
                if (rc == RET_CODE.OK)
                {
                    pr.flag = true;
                    pr.b2borderno = pi.b2borderno;
                    // TotalPrice, paytime, PayOrderNO and the payer fields below are instance
                    // values copied as they stand after payment; this method does not set them.
                    pr.payprice = TotalPrice;
                    pr.pnr = pi.pnr;

                    pr.PayType = Alipay_pay_type;
                    pr.accountno = Alipay_pay_logon_id;
                    pr.available_balance = Alipay_available_balance;
                    pr.contract_credit_available_amount = Alipay_contract_credit_available_amount;
                    pr.credit_available_amount = Alipay_credit_available_amount;

                    pr.PayTime = paytime;
                    pr.PayOrderNO = PayOrderNO;
                    pr.lcti = lcki;
                }
                else
                {
                    pr.flag = false;
                    pr.message = errMsg;
                }
            }
            catch (Exception ex)
            {
                pr.flag = false;
                pr.message = ex.Message;
            }
            finally
            {
            }
        }

        /// <summary>
        /// 查询航班信息
        /// </summary>
        /// <param name="fromcity">出发城市</param>
        /// <param name="arrivecity">到达城市</param>
        /// <param name="date">出发日期</param>
        /// <returns></returns>
        public FlightSearchResultMU AirSearchFlight(string fromcity, string arrivecity, string date)
        {
            FlightSearchResultMU announceInfo = new FlightSearchResultMU();
            // Airport codes are folded to the city codes the site searches on: PEK and NAY become
            // BJS, PVG becomes SHA. All other codes pass through unchanged.
            if (fromcity == "PEK" || fromcity == "NAY")
            {
                fromcity = "BJS";
            }
            if (fromcity == "PVG")
            {
                fromcity = "SHA";
            }
            if (arrivecity == "PEK" || arrivecity == "NAY")
            {
                arrivecity = "BJS";
            }
            if (arrivecity == "PVG")
            {
                arrivecity = "SHA";
            }
            string deptCdTxt = "";
            string deptCd = "";
            string deptNation = "";
            string deptRegion = "";
            string arrCdTxt = "";
            string arrCd = "";
            string arrNation = "";
            string arrRegion = "";
            try
            {
                // Single quotes are doubled inside the literal, and a null code becomes an empty
                // string. The display fields are filled only when exactly one row matches;
                // otherwise they stay empty and the search carries just the city code.
                string fromsql = "select * from tmucity where citycode='" + (fromcity ?? "").Replace("'", "''") + "'";
                DataSet myset = DbManagerSQL.Query(fromsql);
                if (myset.Tables[0].Rows.Count == 1)
                {
                    deptCdTxt = myset.Tables[0].Rows[0]["cdtxt"].ToString();
                    deptCd = myset.Tables[0].Rows[0]["cd"].ToString();
                    deptNation = myset.Tables[0].Rows[0]["nation"].ToString();
                    deptRegion = myset.Tables[0].Rows[0]["region"].ToString();
                }
                fromsql = "select * from tmucity where citycode='" + (arrivecity ?? "").Replace("'", "''") + "'";
                myset = DbManagerSQL.Query(fromsql);
                if (myset.Tables[0].Rows.Count == 1)
                {
                    arrCdTxt = myset.Tables[0].Rows[0]["cdtxt"].ToString();
                    arrCd = myset.Tables[0].Rows[0]["cd"].ToString();
                    arrNation = myset.Tables[0].Rows[0]["nation"].ToString();
                    arrRegion = myset.Tables[0].Rows[0]["region"].ToString();
                }

                // The condition is one-way (OW), with one adult, no children or infants, priced in
                // CNY and sorted by 't'. date is inserted exactly as given.
                string strb = "searchCond={\"tripType\":\"OW\",\"adtCount\":\"1\",\"chdCount\":\"0\",\"infCount\":\"0\",\"currency\":\"CNY\",\"sortType\":\"t\",\"segmentList\":[{\"deptCdTxt\":\"" + deptCdTxt + "\",\"deptCd\":\"" + deptCd + "\",\"deptNation\":\"" + deptNation + "\",\"deptRegion\":\"" + deptRegion + "\",\"deptCityCode\":\"" + fromcity + "\",\"arrCd\":\"" + arrCd + "\",\"arrCdTxt\":\"" + arrCdTxt + "\",\"arrNation\":\"" + arrNation + "\",\"arrRegion\":\"" + arrRegion + "\",\"arrCityCode\":\"" + arrivecity + "\",\"deptDt\":\"" + date + "\"}]}";
                string URL = "http://easternmiles.ceair.com/booking/flight-search!doFlightSearch.shtml";
                string referer = "http://easternmiles.ceair.com/";
                string result = HttpUtils.PostAndGetHTML(URL, referer, CookieContainer, strb, "POST", encoding, HTTP_TIMEOUT);
                // Retried once; a second null reply ends the search with the '无法连接' (cannot
                // connect) message.
                if (result == null)
                {
                    result = HttpUtils.PostAndGetHTML(URL, referer, CookieContainer, strb, "POST", encoding, HTTP_TIMEOUT);
                }
                if (result == null)
                {
                    announceInfo.resultMsg = "无法连接东航网站";
                    return announceInfo;
                }
                // Drops anything before the first '{', so a prefix in front of the JSON does not
                // break parsing. A reply with no '{' throws and lands in the catch.
                result = result.Substring(result.IndexOf("{"));
                JObject jo = (JObject)JsonConvert.DeserializeObject(result);
                announceInfo.sessionId = jo["sessionId"].ToString();
                announceInfo.resultCode = jo["resultCode"].ToString();
                announceInfo.resultMsg = jo["resultMsg"].ToString();
                // Any message at all, not only an error, ends the search here with no flights set.
                if (announceInfo.resultMsg != "")
                {
                    return announceInfo;
                }
                // Only the first trip is read, which matches the one-way request.
                JToken result1 = jo["tripItemList"][0]["airRoutingList"];

                List<FlightItemMU> flights = new List<FlightItemMU>();
                foreach (JToken pitem in result1)
                {
                    JToken product1 = pitem["productInfoList"];

                    // Routings whose product list is an empty array have nothing to sell and are
                    // skipped. Because of this, positions in the returned list no longer match the
                    // server's index values, so always use the index fields.
                    if (product1.ToString() == "[]")
                        continue;
                    FlightItemMU flight = new FlightItemMU();
                    // Only the first segment is read, so a connecting routing is described by its
                    // first flight alone.
                    var segment = pitem["flightList"][0];
                    flight.acfamily = segment["acfamily"].ToString();
                    flight.airlineName = segment["airlineName"].ToString();
                    flight.arrCd = segment["arrCd"].ToString();
                    flight.arrCity = segment["arrCity"].ToString();
                    flight.arrCityNm = segment["arrCityNm"].ToString();
                    flight.arrNm = segment["arrNm"].ToString();
                    flight.arrTerm = segment["arrTerm"].ToString();
                    flight.arrTime = segment["arrTime"].ToString();
                    flight.carrier = segment["carrier"].ToString();
                    // JSON booleans print as 'True' or 'False' through ToString, so comparing with
                    // 'True' turns them back into bool.
                    flight.codeShare = segment["codeShare"].ToString() == "True" ? true : false;
                    flight.deptCd = segment["deptCd"].ToString();
                    flight.deptCity = segment["deptCity"].ToString();
                    flight.deptCityNm = segment["deptCityNm"].ToString();
                    flight.deptDay = segment["deptDay"].ToString();
                    flight.deptNm = segment["deptNm"].ToString();
                    flight.deptTerm = segment["deptTerm"].ToString();
                    flight.deptTime = segment["deptTime"].ToString();
                    flight.duration = segment["duration"].ToString();
                    flight.flightNo = segment["flightNo"].ToString();
                    flight.index = pitem["index"].ToString();
                    flight.lingyanFlag = segment["lingyanFlag"].ToString() == "True" ? true : false;
                    flight.lowerPrice = "";
                    flight.mealType = segment["mealType"].ToString() == "True" ? true : false;
                    flight.segVia = segment["segVia"].ToString();
                    flight.shareAirlineName = segment["shareAirlineName"].ToString();
                    flight.shareCarrier = segment["shareCarrier"].ToString();
                    flight.shareFlightNo = segment["shareFlightNo"].ToString();

                    List<CabinItemMU> cabins = new List<CabinItemMU>();
                    foreach (JToken product2 in product1)
                    {
                        CabinItemMU cabin = new CabinItemMU();
                        cabin.baseCabin = product2["baseCabin"].ToString();
                        cabin.cabinCode = product2["cabinCode"].ToString();
                        cabin.cabinLeft = product2["cabinLeft"].ToString();
                        cabin.comment = HttpUtils.DeleHtml(product2["comment"].ToString());
                        // Example: routing index 3 and product index 1 give '3,1', which
                        // onestepCommit splits back into routeIdx 3 and productIdx 1.
                        cabin.index = flight.index + "," + product2["index"].ToString();
                        cabin.minFlag = product2["minFlag"].ToString() == "True" ? true : false;
                        cabin.price = product2["price"].ToString();
                        cabin.productCd = product2["productCd"].ToString();
                        cabin.productDetail = product2["productDetail"].ToString();
                        cabin.productNm = product2["productNm"].ToString();
                        cabin.productType = product2["productType"].ToString();
                        cabin.rewardPoint = product2["rewardPoint"].ToString();
                        cabin.sessionId = announceInfo.sessionId;
                        // lowerPrice ends as the price of the last cabin flagged minFlag, or empty
                        // when none is flagged.
                        if (cabin.minFlag)
                        {
                            flight.lowerPrice = cabin.price;
                        }

                        cabins.Add(cabin);
                    }
                    flight.cabins = cabins;
                    flights.Add(flight);

                }
                announceInfo.flights = flights;
            }
            catch
            {
                announceInfo.resultCode = "9999";
                announceInfo.resultMsg = "异常错误";
            }
            return announceInfo;
        }
        /// <summary>
        /// Returns the XML form of a search result for callers that take text instead of the
        /// object.
        /// </summary>
        public string toxml(FlightSearchResultMU m)
        {
            string result = Serialize<FlightSearchResultMU>(m);
            return result;
        }
        /// <summary>
        /// Uses the runtime type of t rather than T, so a derived instance is serialised with its
        /// own members.
        /// </summary>
        private string Serialize<T>(T t)
        {
            using (StringWriter sw = new StringWriter())
            {
                XmlSerializer xz = new XmlSerializer(t.GetType());
                xz.Serialize(sw, t);
                return sw.ToString();
            }
        }
        /// <summary>
        /// Returns the action= value with its double quotes removed. The pattern captures up to the
        /// next whitespace, so '&lt;form action="/pay"&gt;' yields '/pay&gt;'. That is why the
        /// ticket steps also strip '&gt;'.
        /// </summary>
        private string GetActionString(string content)
        {
            Regex reg = new Regex(@"action=(\S*)", RegexOptions.Multiline);
            return GetMatch(content, reg).Replace("\"", "");
        }
        /// <summary>
        /// Takes a payment from the order page through the bank gateway to ticketing. It records
        /// the order with a source tag, then PublicPayMethod walks the site's pay pages to the
        /// gateway request form. In agency mode that form is submitted with a certificate serial
        /// looked up from the account; in platform mode paycode is used directly as the certificate
        /// and platformInfo is attached. Both paths set _notifyURL, and ticket collection starts
        /// only when the gateway step returns OK.
        /// </summary>
        private RET_CODE ChinaPayPayment(string orderno, string pnrno, string pay_amount, string accountno, string paycode, string operatorname, string operatorcode, out List<CommTktInfo> lcti, bool isSync, string source,bool isplatform,string platformInfo)
        {

            lastVisit = System.DateTime.Now;
            // ALERT_MSG is returned when the pay pages fail, and errMsg then holds
            // PublicPayMethod's reason.
            RET_CODE status = RET_CODE.ALERT_MSG;
            lcti = new List<CommTktInfo>();
            // Example: source 'web' becomes GarvenexSign + '_web', while an empty source records
            // GarvenexSign alone.
            if (string.IsNullOrEmpty(source))
                source = GarvenexSign;
            else
                source = GarvenexSign + "_" + source;
            setOrderFormDate(orderno, pnrno, pay_amount, _usr, aircode, source);

            ParseHTML ph = new ParseHTML();

            string bankId = "CHINAPAY"; //银行类型
            // The reply is the gateway request page; its forms are parsed next, and its action=
            // value is the gateway address.
            string result = PublicPayMethod(null, bankId, pnrno, orderno, pay_amount);
            if (result == null || result == "")
            {
                return RET_CODE.ALERT_MSG;
            }
            List<FormElement> fel = ph.GetForm(result);
            // The whole gateway request page is logged so the submitted fields can be checked
            // against the order later.
            Logger.Info("MU-ChinaPayPayment银行请求表单:\n" + result + "\n");

            string certid = "";
            if (!isplatform)
            {
                // The account, pay code and operator values arrive here in the positions
                // SelectBank chose for them.
                certid = GetChinaPaycertSerial(accountno, paycode, operatorname, operatorcode);
                status = getChinaPay(fel, orderno, GetActionString(result), certid, out _notifyURL);
            }
            else
            {
                // In platform mode SelectBank passes the pay account itself as paycode, and it is
                // used here as the certificate id.
                certid = paycode;
                status = getChinaPayPlatform(fel, orderno,platformInfo, GetActionString(result), certid, out _notifyURL);
            }
            if (status == RET_CODE.OK)
            {
                // Asynchronous mode returns OK as soon as the gateway accepts the payment. TktOut2
                // then reports the tickets through SendTktInfo, so the caller's ticket list stays
                // empty.
                if (!isSync)
                {
                    // The order data travels to the ticket step as one 'amount|pnr|order|callback'
                    // string, for example '1280|ABC123|123456|http://...'. The receiver splits it on
                    // '|', so none of the first three values may contain that character; the
                    // callback address, last, is kept whole, so a later payment on this instance
                    // cannot change it.
                    string obj = pay_amount + "|" + pnrno + "|" + orderno + "|" + _notifyURL;
                    Thread thread = new Thread(new ParameterizedThreadStart(TktOut2));
                    thread.IsBackground = true;//这里将出票线程设置为后台线程
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start(obj);

                }
                else
                {
                    string obj = pay_amount + "|" + pnrno + "|" + orderno;
                    // Synchronous mode blocks until the ticket numbers are read, and its result
                    // replaces the gateway status.
                    status = TktOut_sync(obj, out lcti);
                }
            }
            return status;
        }
        /// <summary>
        /// Walks the pay chain for one order and returns the final page, which holds the bank
        /// gateway form; on failure it returns null with errMsg set. It opens the order details and
        /// reads the order JSON, which must show status 10050 and '现在支付' (pay now) as the first
        /// offered operation. It then follows that operation's link, fills payForm with the bank
        /// choice and posts it, and finally posts the returned 'theForm' to its own action.
        /// </summary>
        private string PublicPayMethod(List<FormElement> _lastFormElements, string bankId, string pnrno, string orderno, string pay_amount)
        {
            errMsg = "";
            List<FormElement> lastFormElements = _lastFormElements;
            ParseHTML ph = new ParseHTML();

            try
            {
                //提交支付后，才开始生成票号
                //得到订单情况

                string refer = "http://easternmiles.ceair.com/order/air-order!queryOrderDetails.shtml?orderNo=" + orderno;
                string URL = "http://easternmiles.ceair.com/order/air-order!init.shtml?isRequestByParam=true&cond.orderNo=" + orderno;

                // HttpUtils takes the target first and the referer second. Here the details page
                // is therefore the target, and the order list address is only the referer.
                string result2 = HttpUtils.PostAndGetHTML(refer, URL, CookieContainer, "", "GET", encoding, HTTP_TIMEOUT);
                if (result2 == null)
                {
                    result2 = HttpUtils.PostAndGetHTML(refer, URL, CookieContainer, "", "GET", encoding, HTTP_TIMEOUT, true, false);
                }
                if (result2 == null)
                {
                    errMsg = "无法连接航空公司网站";
                    return null;
                }


                // This second fetch returns the order as JSON, which is parsed below.
                refer = "http://easternmiles.ceair.com/order/queryOrderDetails.shtml?orderNo=" + orderno;
                URL = "http://easternmiles.ceair.com/myceair/detailOrder.html?orderNo=" + orderno;

                result2 = HttpUtils.PostAndGetHTML(refer, URL, CookieContainer, "", "GET", encoding, HTTP_TIMEOUT, true, false);
                if (result2 == null)
                {
                    result2 = HttpUtils.PostAndGetHTML(refer, URL, CookieContainer, "", "GET", encoding, HTTP_TIMEOUT, true, false);
                }
                if (result2 == null)
                {
                    errMsg = "无法连接航空公司网站";
                    return null;
                }
                Logger.Info("订单(" + orderno + ")明细：" + result2);

                JObject jo = (JObject)JsonConvert.DeserializeObject(result2.Trim());
                JToken r = jo["orderInfoDto"];
                // 10050 is the waiting-for-payment status listed in InitSt; an order in any other
                // state stops here.
                if (r["orderStatus"].ToString() != "10050")
                {
                    errMsg = "订单状态不符";
                    return null;
                }
                JToken r2 = r["operationInfoDtoList"];
                // The first operation's name must be exactly '现在支付'. Otherwise its name, whatever
                // it says, is reported as the error.
                if (r2[0]["name"].ToString() == "现在支付")
                {
                }
                else
                {
                    errMsg = r2[0]["name"].ToString();
                    return null;
                }
                string payurl = r2[0]["url"].ToString();
                // The operation link is site-relative, so the host is prefixed.
                payurl = "http://easternmiles.ceair.com" + payurl;
                URL = refer;
                string result_pay = HttpUtils.PostAndGetHTML(payurl, refer, CookieContainer, "", "GET", encoding, HTTP_TIMEOUT);
                if (result_pay == null)
                {
                    result_pay = HttpUtils.PostAndGetHTML(payurl, refer, CookieContainer, "", "GET", encoding, HTTP_TIMEOUT, true, false);
                }
                if (result_pay == null)
                {
                    errMsg = "无法连接支付地址：" + payurl;
                    return null;
                }


                //跳转到确认页面
                //POST /unipay/preparepay/pay!doPay.shtml HTTP/1.1
                //Referer: https://passport.ceair.com/unipay/preparepay/pay!payInit.shtml
                List<FormElement> lf = ph.GetForm(result_pay, "payForm");
                // These fields choose the bank: the bank id goes into the name, code and gate
                // fields, with a fixed sub-code.
                SetFormField(lf, "bankname", bankId);
                SetFormField(lf, "pay_password", "00000000");
                SetFormField(lf, "payBank.bankCode", bankId);
                SetFormField(lf, "payBank.bankSubCode", "8607");
                SetFormField(lf, "payBank.bankGate", bankId);
                // Every field of payForm is sent, including hidden ones the page filled in.
                Hashtable htc = GetFormHashtable(lf);
                URL = "https://passport.ceair.com/unipay/preparepay/pay!doPay.shtml";
                refer = "https://passport.ceair.com/unipay/preparepay/pay!payInit.shtml";
                result_pay = HttpUtils.PostAndGetHTML(URL, refer, CookieContainer, htc, "POST", encoding, HTTP_TIMEOUT);
                if (result_pay == null)
                {
                    result_pay = HttpUtils.PostAndGetHTML(URL, refer, CookieContainer, htc, "POST", encoding, HTTP_TIMEOUT);
                }
                if (result_pay == null)
                {
                    errMsg = "获取支付表单失败";
                    return null;
                }

                // An empty 'theForm' means the doPay reply was not the expected redirect form.
                lf = ph.GetForm(result_pay, "theForm");
                if (lf.Count == 0)
                {
                    errMsg = "获取支付表单2失败";
                    return null;
                }
                // The next hop is the form's own action address, with doPay as referer.
                URL = GetActionString(result_pay);
                htc = GetFormHashtable(lf);
                refer = "https://passport.ceair.com/unipay/preparepay/pay!doPay.shtml";
                result_pay = HttpUtils.PostAndGetHTML(URL, refer, CookieContainer, htc, "POST", encoding, HTTP_TIMEOUT);
                if (result_pay == null)
                {
                    result_pay = HttpUtils.PostAndGetHTML(URL, refer, CookieContainer, htc, "POST", encoding, HTTP_TIMEOUT);
                }
                if (result_pay == null)
                {
                    errMsg = "获取支付表单3失败";
                    return null;
                }
                return result_pay;



            }
            catch (Exception ee)
            {
                errMsg = ee.Message;
                Logger.Info(ee.ToString());
                return null;
            }
        }

        /// <summary>
        /// Chooses the payment mode and forwards to ChinaPayPayment. Platform mode passes accountno
        /// as both account and paycode, with empty operator values. Otherwise GetPayStatus must
        /// return 1, and its certificate id, pay code and operator value go into the paycode,
        /// operatorname and operatorcode positions. A return of 4 reports that the operator lacks
        /// withholding identity authentication; 3 or any other value reports that the account lacks
        /// it.
        /// </summary>
        private RET_CODE SelectBank(string accountno, string orderno, string pnrno, string pay_amount, out List<CommTktInfo> lcti, bool isSync, string source,bool isplatform,string platformInfo)
        {
            // Cleared first, so ticket collection can never replay a previous payment's callback
            // if this one fails before the gateway step.
            _notifyURL = null;
            lcti = new List<CommTktInfo>();
            string certid = "";
            string paycode = "";
            string p = "";
            lastVisit = System.DateTime.Now;

            if (isplatform)
            {
                return ChinaPayPayment(orderno, pnrno, pay_amount, accountno, accountno, paycode, p, out lcti, isSync, source,isplatform,platformInfo);
            }
            else
            {
                int ret = GetPayStatus(accountno, out certid, out paycode, out p);
                // Only 1 lets payment proceed; every other value stops before any request is sent.
                if (ret == 1)
                {
                    return ChinaPayPayment(orderno, pnrno, pay_amount, accountno, certid, paycode, p, out lcti, isSync, source,isplatform,platformInfo);
                }
                else if (ret == 3)
                {
                    errMsg = "PNR：" + pnrno + "支付失败，没有做代扣身份认证";
                    return RET_CODE.ALERT_MSG;
                }
                else if (ret == 4)
                {
                    errMsg = "PNR：" + pnrno + "支付失败，操作员没有做代扣身份认证";
                    return RET_CODE.ALERT_MSG;
                }
                else
                {
                    errMsg = "PNR：" + pnrno + "支付失败，没有做代扣身份认证";
                    return RET_CODE.ALERT_MSG;
                }
            }
        }

        /// <summary>
        /// Fetches the HTML order detail page, trying twice; it returns null when both attempts
        /// fail and stamps lastVisit either way.
        /// </summary>
        private string getOrderHtml(string orderno)
        {
            string refer = "http://easternmiles.ceair.com/order/air-order!queryOrderDetails.shtml?orderNo=" + orderno;
            string URL = "http://easternmiles.ceair.com/";
            string result2 = HttpUtils.PostAndGetHTML(refer, URL, CookieContainer, "", "GET", encoding, HTTP_TIMEOUT);
            if (result2 == null)
            {
                result2 = HttpUtils.PostAndGetHTML(refer, URL, CookieContainer, "", "GET", encoding, HTTP_TIMEOUT, true, false);
            }
            lastVisit = System.DateTime.Now;
            return result2;
        }
        /// <summary>
        /// Reads passenger names and ticket numbers from the HTML detail page. Each passenger row
        /// has class f and exactly eight cells, with the name in the second and the ticket number
        /// in the sixth. A row with any other cell count, a failed fetch or an exception makes the
        /// call return null. A page with no such rows gives an empty list.
        /// </summary>
        private List<CommTktInfo> getTicketInfo(string orderno)
        {
            errMsg = "";
            List<CommTktInfo> ltkt = new List<CommTktInfo>();
            try
            {
                string result2 = getOrderHtml(orderno);
                if (result2 == null)
                {
                    errMsg = "无法连接航空公司网站";
                    return null;
                }

                Logger.Info(orderno + "订单详情：" + result2);
                //乘机人信息
                Regex reg_psgtr = new Regex(@"<tr class=""f"">((.|\s)*?)</tr>", RegexOptions.IgnoreCase);
                MatchCollection matches_order = reg_psgtr.Matches(result2);
                foreach (Match m_order in matches_order)
                {
                    string content_tr = m_order.Groups[1].ToString();
                    Regex reg_psgtd = new Regex(@"<td[^>]*>((.|\s)*?)</td>", RegexOptions.IgnoreCase);
                    MatchCollection matches_td = reg_psgtd.Matches(content_tr);
                    if (matches_td.Count == 8)
                    {
                        CommTktInfo cti = new CommTktInfo();
                        cti.name = matches_td[1].Groups[1].ToString().Trim();
                        cti.tktno = HttpUtils.DeleHtml(matches_td[5].Groups[1].ToString()).Trim();
                        ltkt.Add(cti);
                    }
                    else
                    {
                        errMsg = "获取票号匹配错误";
                        return null;
                    }
                }

            }
            catch (Exception ex)
            {
                errMsg = "获取票号异常";
                Logger.Info(orderno + "获取票号异常:" + ex.ToString());
                return null;
            }
            return ltkt;
        }

        /// <summary>
        /// Finishes a paid order synchronously. It replays the gateway callback and submits the two
        /// forms that lead to the site's result page; on the '恭喜您' (congratulations) page it reads
        /// one ticket per passenger from the order JSON. It returns OK only when at least one
        /// ticket is found. A failed callback or detail fetch returns ALERT_MSG; a missing
        /// callback, any other result page or an exception ends in NET_ERROR with the
        /// order-management message.
        /// </summary>
        private RET_CODE TktOut_sync(object obj, out List<CommTktInfo> lcki)
        {
            lastVisit = System.DateTime.Now;
            String str = (string)obj;

            // obj is the 'amount|pnr|order' string built in ChinaPayPayment.
            String pnrno = str.Split('|')[1];
            String totalPrice = str.Split('|')[0];
            String orderno = str.Split('|')[2];
            ParseHTML ph = new ParseHTML();
            lcki = new List<CommTktInfo>();
            lastVisit = System.DateTime.Now;
            try
            {
                // With no callback address the method goes straight to the NET_ERROR ending.
                if (!string.IsNullOrEmpty(_notifyURL))
                {
                    //得到支付消息表单
                    Logger.Info("TktOut2回调地址:" + _notifyURL);
                    string result = string.Empty;
                    int _split = _notifyURL.Split('?').Length - 1;
                    if (_split > 1)
                    {
                        string[] ss = _notifyURL.Split('?');
                        string content = ss[_split];
                        string ss2 = string.Empty;
                        for (int i = 0; i < _split; i++)
                        {
                            ss2 += ss[i] + "?";
                        }
                        if (ss2.EndsWith("?"))
                            ss2 = ss2.Substring(0, ss2.Length - 1);

                        // Only this callback request uses Paycookiecontainer, which keeps the
                        // session cookies out of it.
                        result = HttpUtils.PostAndGetHTML(ss2, "", Paycookiecontainer, content, "POST", encoding, HTTP_TIMEOUT);
                        if (result == null)
                        {
                            result = HttpUtils.PostAndGetHTML(ss2, "", Paycookiecontainer, content, "POST", encoding, HTTP_TIMEOUT);
                        }
                    }
                    else
                    {
                        result = HttpUtils.PostAndGetHTML(_notifyURL, "", Paycookiecontainer, "", "GET", encoding, HTTP_TIMEOUT);
                        if(result==null)
                            result = HttpUtils.PostAndGetHTML(_notifyURL, "", Paycookiecontainer, "", "GET", encoding, HTTP_TIMEOUT);
                    }
                    // The payment already went through at this point; only the notification
                    // failed, which the message says.
                    if (result == null)
                    {
                        errMsg = "支付成功，发送支付消息失败";
                        Logger.Info("TktOut_sync回调错误:无法发送支付成功消息");
                        return RET_CODE.ALERT_MSG;
                    }
                    string content1 = result;
                    // Quotes and '>' are stripped because the action capture runs up to the next
                    // whitespace.
                    string url = GetActionString(content1).Replace("\"", "").Replace(">", "");
                    List<FormElement> lfe = ph.GetForm(content1, "form1");
                    string post = GetFormString(lfe);
                    // url2 is kept because the next post names this address as its referer.
                    string url2 = url;
                    //这里是利用表单误差解决方案，但是需要发2次
                    content1 = HttpUtils.PostAndGetHTML(url2, _notifyURL, CookieContainer, post, "POST", encoding, HTTP_TIMEOUT, true,true);
                    if (content1 == null)
                        content1 = HttpUtils.PostAndGetHTML(url2, _notifyURL, CookieContainer, post, "POST", encoding, HTTP_TIMEOUT,true,true);

                    // A null or empty reply skips the rest and ends with the NET_ERROR message.
                    if (!string.IsNullOrEmpty(content1))
                    {
                        url = GetActionString(content1).Replace("\"", "").Replace(">", "");
                        lfe = ph.GetForm(content1, "theForm");
                        post = GetFormString(lfe);


                        //返回支付成功
                        content1 = HttpUtils.PostAndGetHTML(url, url2, CookieContainer, post, "POST", encoding, HTTP_TIMEOUT, true, true);
                        Logger.Info("[" + pnrno + "]出票消息：" + content1);
                        if (content1 == null)
                            content1 = HttpUtils.PostAndGetHTML(url, url2, CookieContainer, post, "POST", encoding, HTTP_TIMEOUT, true, true);
                        // A null reply is only logged; the method then falls through to NET_ERROR.
                        if (content1 == null)
                        {
                            Logger.Info("TktOut_sync回调异常错误:无法发送支付成功消息");
                        }
                        else if (content1.IndexOf("恭喜您") > 0)
                        {


                            #region //得到票号需要获取订单详细信息
                            // Tickets are read only when '恭喜您' appears after the first character
                            // of the reply, because IndexOf must be greater than 0.
                            string refer = "http://easternmiles.ceair.com/order/queryOrderDetails.shtml?orderNo=" + orderno;
                            string URL = "http://easternmiles.ceair.com/myceair/detailOrder.html?orderNo=" + orderno;
                            string result2 = HttpUtils.PostAndGetHTML(refer, URL, CookieContainer, "", "GET", encoding, HTTP_TIMEOUT);

                            if (result2 == null)
                            {
                                result2 = HttpUtils.PostAndGetHTML(refer, URL, CookieContainer, "", "GET", encoding, HTTP_TIMEOUT);
                            }
                            if (result2 == null)
                            {
                                errMsg = "支付成功，获取票号失败";
                                return RET_CODE.ALERT_MSG;
                            }
                            Logger.Info("订单(" + orderno + ")明细：" + result2);
                            // Each passenger contributes one entry, using only the first ticket in
                            // its list. A passenger without tickets throws, and the catch turns
                            // the whole call into NET_ERROR.
                            JObject jo = (JObject)JsonConvert.DeserializeObject(result2.Trim());
                            JToken r = jo["paxInfoDtoList"];
                            foreach (JToken p in r)
                            {
                                CommTktInfo cti = new CommTktInfo();
                                cti.id = p["paxDetailDto"]["idNo"].ToString();
                                cti.name = p["paxDetailDto"]["paxName"].ToString();
                                cti.tktno = p["paxDetailDto"]["airTktInfoDtoList"][0]["tktNo"].ToString();
                                lcki.Add(cti);
                            }
                            // An empty passenger list means payment without tickets, which is
                            // reported as ALERT_MSG rather than OK.
                            if (lcki == null || lcki.Count == 0)
                            {
                                errMsg = "支付成功，获取票号失败";
                                return RET_CODE.ALERT_MSG;
                            }
                            else
                            {
                                return RET_CODE.OK;
                            }
                            #endregion
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Logger.Info("TktOut2回调地址异常错误:" + ex.Message);
            }
            errMsg = "支付成功，得到票号失败，请查看订单管理。";
            return RET_CODE.NET_ERROR;
        }
        /// <summary>
        /// Background counterpart of TktOut_sync, run on ChinaPayPayment's thread. It performs the
        /// same callback replay, form posts, success check and ticket parsing, but returns nothing.
        /// Every outcome is reported through SendTktInfo with the order number, amount and ticket
        /// list, with true only when tickets were found. Every exit path, including the exception
        /// path and the fall-through at the end, calls SendTktInfo exactly once. It writes errMsg
        /// on the same instance the caller may be using.
        /// </summary>
        private void TktOut2(object obj)
        {
            lastVisit = System.DateTime.Now;
            // Cleared first, so a message left by the call that started this thread does not
            // remain in errMsg.
            errMsg = "";
            String str = (string)obj;

            String pnrno = str.Split('|')[1];
            String totalPrice = str.Split('|')[0];
            String orderno = str.Split('|')[2];
            String notifyURL = str.Split(new char[] { '|' }, 4)[3];
            ParseHTML ph = new ParseHTML();
            List<CommTktInfo> lcki = new List<CommTktInfo>();
            lastVisit = System.DateTime.Now;
            try
            {
                // The callback address is the value ChinaPayPayment set just before it started
                // this thread, handed on with the order data.
                if (!string.IsNullOrEmpty(notifyURL))
                {
                    //得到支付消息表单
                    Logger.Info("TktOut2回调地址:" + notifyURL);
                    string result = string.Empty;
                    int _split = notifyURL.Split('?').Length - 1;
                    // Same '?' splitting as TktOut_sync: with two or more '?', the last part is
                    // posted as the body to the rest.
                    if (_split > 1)
                    {
                        string[] ss = notifyURL.Split('?');
                        string content = ss[_split];
                        string ss2 = string.Empty;
                        for (int i = 0; i < _split; i++)
                        {
                            ss2 += ss[i] + "?";
                        }
                        if (ss2.EndsWith("?"))
                            ss2 = ss2.Substring(0, ss2.Length - 1);

                        result = HttpUtils.PostAndGetHTML(ss2, "", Paycookiecontainer, content, "POST", encoding, HTTP_TIMEOUT);
                        if (result == null)
                        {
                            result = HttpUtils.PostAndGetHTML(ss2, "", Paycookiecontainer, content, "POST", encoding, HTTP_TIMEOUT);
                        }
                    }
                    else
                    {
                        result = HttpUtils.PostAndGetHTML(notifyURL, "", Paycookiecontainer, "", "GET", encoding, HTTP_TIMEOUT);
                        if(result==null)
                            result = HttpUtils.PostAndGetHTML(notifyURL, "", Paycookiecontainer, "", "GET", encoding, HTTP_TIMEOUT);
                    }
                    // Every early exit reports the still-empty ticket list with false, so the
                    // platform learns of the failure.
                    if (result == null)
                    {
                        errMsg = "支付成功，发送支付消息失败";
                        SendTktInfo(orderno, totalPrice, lcki, false);
                        Logger.Info("TktOut_sync回调错误:无法发送支付成功消息");
                        return;
                    }
                    string content1 = result;
                    string url = GetActionString(content1).Replace("\"", "").Replace(">", "");
                    List<FormElement> lfe = ph.GetForm(content1, "form1");
                    string post = GetFormString(lfe);
                    string url2 = url;
                    //这里是利用表单误差解决方案，但是需要发2次
                    content1 = HttpUtils.PostAndGetHTML(url2, notifyURL, CookieContainer, post, "POST", encoding, HTTP_TIMEOUT, true,true);
                    if (content1 == null)
                        content1 = HttpUtils.PostAndGetHTML(url2, notifyURL, CookieContainer, post, "POST", encoding, HTTP_TIMEOUT,true,true);

                    if (!string.IsNullOrEmpty(content1))
                    {
                        url = GetActionString(content1).Replace("\"", "").Replace(">", "");
                        lfe = ph.GetForm(content1, "theForm");
                        post = GetFormString(lfe);


                        //返回支付成功
                        content1 = HttpUtils.PostAndGetHTML(url, url2, CookieContainer, post, "POST", encoding, HTTP_TIMEOUT, true, true);
                        Logger.Info("[" + orderno + "]出票消息：" + content1);
                        if (content1 == null)
                            content1 = HttpUtils.PostAndGetHTML(url, url2, CookieContainer, post, "POST", encoding, HTTP_TIMEOUT, true, true);
                        if (content1 == null)
                        {
                            errMsg = "无法连接出票地址：" + url;
                            SendTktInfo(orderno, totalPrice, lcki, false);
                            Logger.Info("回调异常错误:无法发送支付成功消息");
                            return;
                        }
                        // Same success marker as TktOut_sync; any other page falls through to the
                        // end and is reported as a failure.
                        if (content1.IndexOf("恭喜您") > 0)
                        {

                            #region //发送成功消息到主站点
                            string refer = "http://easternmiles.ceair.com/order/queryOrderDetails.shtml?orderNo=" + orderno;
                            string URL = "http://easternmiles.ceair.com/myceair/detailOrder.html?orderNo=" + orderno;
                            string result2 = HttpUtils.PostAndGetHTML(refer, URL, CookieContainer, "", "GET", encoding, HTTP_TIMEOUT);

                            if (result2 == null)
                            {
                                result2 = HttpUtils.PostAndGetHTML(refer, URL, CookieContainer, "", "GET", encoding, HTTP_TIMEOUT);
                            }
                            Logger.Info("订单(" + orderno + ")明细：" + result2);
                            if (result2 == null)
                            {
                                errMsg = "支付成功，获取票号失败";
                                SendTktInfo(orderno, totalPrice, lcki, false);
                                return;
                            }
                            JObject jo = (JObject)JsonConvert.DeserializeObject(result2.Trim());
                            JToken r = jo["paxInfoDtoList"];
                            // Only the first ticket of each passenger is read, as in TktOut_sync.
                            foreach (JToken p in r)
                            {
                                CommTktInfo cti = new CommTktInfo();
                                cti.id = p["paxDetailDto"]["idNo"].ToString();
                                cti.name = p["paxDetailDto"]["paxName"].ToString();
                                cti.tktno = p["paxDetailDto"]["airTktInfoDtoList"][0]["tktNo"].ToString();
                                lcki.Add(cti);
                            }

                            // Success is reported only with at least one ticket; a paid order with
                            // an empty list is sent as false.
                            if (lcki == null || lcki.Count == 0)
                            {
                                errMsg = "支付成功，获取票号失败";
                                SendTktInfo(orderno, totalPrice, lcki, false);
                                return;
                            }
                            else
                            {
                                SendTktInfo(orderno, totalPrice, lcki, true);
                                return;
                            }
                            #endregion
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                errMsg = "TktOut2回调地址异常错误:" + ex.Message;
                SendTktInfo(orderno, totalPrice, lcki, false);
                Logger.Info("TktOut2回调地址异常错误:" + ex.Message);
                return;
            }
            // Reached when the callback address is empty, a form reply is empty, or the result
            // page lacks the success marker.
            errMsg = "支付成功，得到票号失败，请查看订单管理。";
            SendTktInfo(orderno, totalPrice, lcki, false);
        }

        #endregion



        #region 独有方法

        /// <summary>
        /// 刷新
        /// </summary>
        /// <returns></returns>
        public RET_CODE Refresh()
        {
            try
            {
                // Every method that touches the site stamps lastVisit, so any activity in the last
                // ten minutes counts as a refresh.
                if ((System.DateTime.Now - lastVisit).TotalMinutes < 10) return RET_CODE.OK;
                string refer = "http://easternmiles.ceair.com/member/auth!getUserInfo.shtml";
                string URL = "http://easternmiles.ceair.com/member/my-ceair!init.shtml";
                // The user-info address is the target; the member home page is only the referer.
                string result2 = HttpUtils.PostAndGetHTML(refer, URL, CookieContainer, "", "GET", encoding, HTTP_TIMEOUT);
                if (result2 == null)
                {
                    return RET_CODE.LOGIN_FAIL;
                }
                // Takes the first brace-delimited run on a single line. '.' does not cross
                // newlines, so JSON spread over several lines is not matched.
                Regex reg = new Regex(@"{.*}", RegexOptions.IgnoreCase);
                string r = reg.Match(result2).ToString();
                JObject jo = (JObject)JsonConvert.DeserializeObject(r);
                string price = jo["username"].ToString();
                if (!string.IsNullOrEmpty(price))
                {
                    lastVisit = System.DateTime.Now;
                    return RET_CODE.OK;
                }
            }
            catch (Exception ex)
            {
                errMsg = "刷新时出现异常错误:" + ex.Message;
                Logger.Info("刷新时出现异常错误:" + ex.Message);
                return RET_CODE.UNKNOWN_ERROR;
            }
            return RET_CODE.UNKNOWN_ERROR;

        }
        /// <summary>
        /// 得到机票价格
        /// </summary>
        /// <param name="routeIdx"></param>
        /// <param name="productIdx"></param>
        /// <param name="sessionId"></param>
        /// <returns></returns>
        public OrderPreIn_Price_MU getSimpleTaxInfo(string routeIdx, string productIdx, string sessionId)
        {
            errMsg = "";
            // This check is what keeps a second fare lookup or commit from interleaving its
            // requests with the running one on the same session.
            if (isbusy)
            {
                errMsg = "创建订单中，不能执行其他操作";
                return null;
            }
            else
            {
                OrderPreIn_Price_MU opip = new OrderPreIn_Price_MU();
                //开始创建订单
                isbusy = true;


                lastVisit = System.DateTime.Now;
                try
                {
                    string URL = "http://easternmiles.ceair.com/booking/flight-select!getSimpleTaxInfo.shtml";
                    String refer = "http://easternmiles.ceair.com/";

                    // routeIdx and productIdx are the two halves of a cabin index from
                    // AirSearchFlight; tripIdx is always 0 for a one-way search.
                    string pstring = "productIdx=" + productIdx + "&routeIdx=" + routeIdx + "&tripIdx=0&sessionId=" + sessionId;
                    string result = HttpUtils.PostAndGetHTML(URL, refer, CookieContainer, pstring, "POST",
                                                          encoding, HTTP_TIMEOUT);
                    if (result == null)
                    {
                        result = HttpUtils.PostAndGetHTML(URL, refer, CookieContainer, pstring, "POST",
                                                          encoding, HTTP_TIMEOUT);
                    }
                    if (result == null)
                    {
                        errMsg = "无法获取税费";
                        return null;
                    }
                    // '出错啦' (error page) only records the timeout message and the steps continue.
                    // A later success still returns a result with errMsg set, which onestepCommit
                    // treats as failure.
                    if (result.Contains("出错啦"))
                    {
                        errMsg = "查询超时，请重新查询";
                    }
                    //检查登录信息  
                    //GET /member/auth!loginCheck.shtml HTTP/1.1
                    URL = "http://easternmiles.ceair.com/member/auth!loginCheck.shtml";
                    // The login check's reply is only tested for null, not for content.
                    result = HttpUtils.PostAndGetHTML(URL, refer, CookieContainer, "", "GET",
                                                          encoding, HTTP_TIMEOUT);
                    if (result == null)
                    {
                        result = HttpUtils.PostAndGetHTML(URL, refer, CookieContainer, "", "GET",
                                                          encoding, HTTP_TIMEOUT);
                    }
                    if (result == null)
                    {
                        errMsg = "无法获取用户登录信息";
                        return null;
                    }


                    {
                        URL = "http://easternmiles.ceair.com/booking/flight-confirm!flightConfirm.shtml";
                        // The selection is sent as a JSON array inside the form value, with
                        // routeIdx and productIdx inserted unquoted as numbers.
                        string p = "selectConds=[{\"tripInfoIndex\":\"0\",\"airRoutingInfoIndex\":" + routeIdx + ",\"productInfoIndex\":" + productIdx + ",\"checked\":true}]&sessionId=" + sessionId;

                        result = HttpUtils.PostAndGetHTML(URL, refer, CookieContainer, p, "POST",
                                                              encoding, HTTP_TIMEOUT);
                        if (result == null)
                        {
                            result = HttpUtils.PostAndGetHTML(URL, refer, CookieContainer, p, "POST",
                                                              encoding, HTTP_TIMEOUT);
                        }
                        if (result == null)
                        {
                            errMsg = "flightConfirm错误null";
                            return null;
                        }
                        // An error reply carries its text after the first '='.
                        if (result.Contains("errorMess"))
                        {
                            errMsg = result.Substring(result.IndexOf("=") + 1);
                            return null;
                        }
                        // Success is the passenger page path and nothing else as the whole body.
                        if (result != "/flight/flight_booking_passenger.html")
                        {
                            errMsg = "flightConfirm错误";
                            return null;
                        }
                    }
                    //进入乘机人页面
                    //得到session
                    URL = "http://easternmiles.ceair.com/flight/passenger.html";
                    // Neither of these two replies is inspected; a failure here shows up only at
                    // the paxinfo-input request.
                    result = HttpUtils.PostAndGetHTML(URL, refer, CookieContainer, "", "GET",
                                                          encoding, HTTP_TIMEOUT);
                    refer = URL;
                    URL = "http://easternmiles.ceair.com/member/auth!getUserInfo.shtml";
                    result = HttpUtils.PostAndGetHTML(URL, refer, CookieContainer, "", "GET",
                                                          encoding, HTTP_TIMEOUT);

                    //得到默认联系人
                    result = HttpUtils.PostAndGetHTML("http://easternmiles.ceair.com/booking/paxinfo-input!init.shtml",
                        refer, CookieContainer, "", "GET",
                                                          encoding, HTTP_TIMEOUT);
                    if (result == null)
                    {
                        result = HttpUtils.PostAndGetHTML("http://easternmiles.ceair.com/booking/paxinfo-input!init.shtml",
                        refer, CookieContainer, "", "GET",
                                                          encoding, HTTP_TIMEOUT);
                    }
                    if (result == null)
                    {
                        errMsg = "无法获取paxinfo-input信息";
                        return null;
                    }

                    List<paxPrice_MU> plistprice = new List<paxPrice_MU>();
                    routingInfo_MU route = new routingInfo_MU();
                    List<airPaxInfo_MU> listpaxinfo = new List<airPaxInfo_MU>();
                    contactInfo_MU cinfo = new contactInfo_MU();

                    // The page embeds its data in script lines. Only lines that begin exactly with
                    // 'var pax_flightInfo', 'var pax_useful_contacts' or 'var contactInfoJson' are
                    // parsed, each from its first '{' to the end with the trailing ';' removed.
                    // Indented lines do not match.
                    string[] ss = result.Split('\n');
                    for (int i = 0; i < ss.Length; i++)
                    {
                        if (ss[i].StartsWith("var pax_flightInfo"))
                        {
                            string returninfo = ss[i].Substring(ss[i].IndexOf("{")).Trim();
                            string pd2 = returninfo.TrimEnd(';');
                            JObject jo = (JObject)JsonConvert.DeserializeObject(pd2);
                            // One price entry per passenger type, each with its fee, tax and
                            // ticket price converted to decimal.
                            JToken p4 = jo["prices"]["paxPriceList"];
                            foreach (JToken p3 in p4)
                            {
                                JToken p5 = p3;
                                paxPrice_MU pp = new paxPrice_MU();
                                pp.paxType = p5["paxType"].ToString();
                                pp.fee_price = Convert.ToDecimal(p5["fee"]["price"].ToString());
                                pp.tax_price = Convert.ToDecimal(p5["tax"]["price"].ToString());
                                pp.tktprice = Convert.ToDecimal(p5["tktprice"]["price"].ToString());
                                plistprice.Add(pp);
                            }

                            // Only the first segment of the first routing is kept.
                            JToken p1 = jo["routingInfoList"][0]["airSegInfoList"][0];
                            route.airPlane = p1["airPlane"].ToString();
                            route.arriveAirport = p1["arriveAirport"].ToString();
                            route.arriveAirportName = p1["arriveAirportName"].ToString();
                            route.arriveCity = p1["arriveCity"].ToString();
                            route.arriveCityName = p1["arriveCityName"].ToString();
                            // Departure and arrival times arrive as epoch timestamps; the
                            // converted time is shifted by eight hours before formatting.
                            route.arriveDate = Helper.ConvertStampToDateTime(p1["arriveDate"]["time"].ToString()).AddHours(8).ToString("yyyy-MM-dd HH:mm:ss");
                            route.arriveTerm = p1["arriveTerm"].ToString();
                            route.cabinCode = p1["cabinCode"].ToString();
                            route.commentAdt = jo["routingInfoList"][0]["commentAdt"].ToString();
                            route.departAirport = p1["departAirport"].ToString();
                            route.departAirportName = p1["departAirportName"].ToString();
                            route.departCity = p1["departCity"].ToString();
                            route.departCityName = p1["departCityName"].ToString();
                            route.departDate = Helper.ConvertStampToDateTime(p1["departDate"]["time"].ToString()).AddHours(8).ToString("yyyy-MM-dd HH:mm:ss");
                            route.departTerm = p1["departTerm"].ToString();
                            route.marketCarrier = p1["marketCarrier"].ToString();
                            route.marketFltNo = p1["marketFltNo"].ToString();
                            route.operCarrier = p1["operCarrier"].ToString();
                            route.operFltNo = p1["operFltNo"].ToString();
                        }
                        if (ss[i].StartsWith("var pax_useful_contacts"))
                        {
                            string returninfo = ss[i].Substring(ss[i].IndexOf("{")).Trim();
                            string pd2 = returninfo.TrimEnd(';');
                            JObject jo = (JObject)JsonConvert.DeserializeObject(pd2);
                            // Saved passengers of the account, offered as choices for the booking.
                            JToken p4 = jo["airPaxInfoList"];
                            foreach (JToken p3 in p4)
                            {
                                JToken p5 = p3;
                                airPaxInfo_MU pi = new airPaxInfo_MU();
                                pi.ffpAirline = p5["ffpAirline"].ToString();
                                pi.ffpNo = p5["ffpNo"].ToString();
                                pi.id = p5["id"].ToString();
                                pi.idNo = p5["idNo"].ToString();
                                pi.mobile = p5["mobile"].ToString();
                                pi.paxName = p5["paxName"].ToString();
                                pi.paxType = p5["paxType"].ToString();
                                listpaxinfo.Add(pi);
                            }
                        }
                        if (ss[i].StartsWith("var contactInfoJson"))
                        {
                            string returninfo = ss[i].Substring(ss[i].IndexOf("{")).Trim();
                            string pd2 = returninfo.TrimEnd(';');
                            JObject jo = (JObject)JsonConvert.DeserializeObject(pd2);
                            cinfo.contactEmail = jo["contactEmail"].ToString();
                            cinfo.contactMobile = jo["contactMobile"].ToString();
                            cinfo.contactName = jo["contactName"].ToString();
                        }
                    }
                    // A block missing from the page leaves its part empty instead of failing the
                    // call.
                    opip.airPaxInfoList = listpaxinfo;
                    opip.contactInfo = cinfo;
                    opip.paxPriceList = plistprice;
                    opip.routingInfo = route;
                    opip.sessionId = sessionId;
                    return opip;
                }
                catch (Exception ex)
                {
                    errMsg = "创建订单异常" + ex.Message;
                    return null;
                }
                finally
                {
                    isbusy = false;
                }
            }
        }
        /// <summary>
        /// Returns the digits after '请牢记您的订单号:' (remember your order number) on the confirmation
        /// page, or an empty string when they are absent.
        /// </summary>
        string getOrderno(string content)
        {
            string orderno = string.Empty;
            Regex r1 =
                new Regex(@"请牢记您的订单号:<i>(\d{1,})</i>", RegexOptions.IgnoreCase);
            orderno = r1.Match(content).Groups[1].ToString();
            return orderno;
        }
        /// <summary>
        /// Returns the amount in the view_payAmount span with the ￥ sign removed, or empty when
        /// absent. Example: '￥1280.00 ' gives '1280.00'.
        /// </summary>
        string getPrice(string content)
        {
            string price = string.Empty;
            Regex r1 = new Regex(@"<span name=""view_payAmount"">(.*?)</span>", RegexOptions.IgnoreCase);
            try
            {
                price = r1.Match(content).Groups[1].ToString().Replace("￥", "").Trim();
            }
            catch
            {
            }
            return price;
        }
        /// <summary>
        /// Submits passengers and contact, confirms, and creates the order on the session prepared
        /// by getSimpleTaxInfo. The steps run in order: passenger check, contact check, booking
        /// info submit (the reply must be exactly 'success'), confirm page (must contain '资料确认'),
        /// booking info view, discount detail, booking. or.flag is set only after the booking page
        /// shows an order number; that number goes to or.b2corderno and the payable amount to
        /// or.payprice. Exceptions are swallowed and leave flag false, and isbusy is cleared in
        /// finally.
        /// </summary>
        public void commit(string allpaxinfo, string contactinfo, string sessionid, out OrderReply or)
        {
            errMsg = "";
            or = new OrderReply();
            or.flag = false;
            or.carrier = "MU";
            if (isbusy)
            {
                errMsg = "创建订单中，不能执行其他操作";
                or.message = errMsg;
                return;
            }

            isbusy = true;
            lastVisit = System.DateTime.Now;

            #region 原代码
            try
            {
                //提交乘机人信息
                string p = "allPaxInfo=" + System.Web.HttpUtility.UrlEncode(allpaxinfo);
                string URL = "http://easternmiles.ceair.com/booking/paxinfo-input!checkDataNew.shtml";
                String refer = "http://easternmiles.ceair.com/flight/passenger.html";
                string result = HttpUtils.PostAndGetHTML(URL, refer, CookieContainer, p, "POST",
                                                      encoding, HTTP_TIMEOUT);
                if (result == null)
                {
                    result = HttpUtils.PostAndGetHTML(URL, refer, CookieContainer, p, "POST",
                                                      encoding, HTTP_TIMEOUT);
                }
                if (result == null)
                {
                    errMsg = "无法连接航空公司网站";
                    or.message = errMsg;
                    return;
                }
                try
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(result.Trim().TrimEnd(';'));
                    // Any exception text from the server stops the commit.
                    if (jo["exception"].ToString() != "")
                    {
                        errMsg = jo["exception"].ToString();
                        or.message = errMsg;
                        return;
                    }
                    // errMsg collects every non-empty checkMsg from the nested item lists; two
                    // faulty passengers give both messages joined without a separator.
                    if (jo["passCheck"].ToString().ToLower() == "false")
                    {
                        JToken r = jo["itemCheckList"];
                        foreach (JToken r2 in r)
                        {
                            foreach (JToken r3 in r2)
                            {
                                if (r3["checkMsg"].ToString() != "")
                                {
                                    errMsg += r3["checkMsg"].ToString();
                                }
                            }
                        }
                        or.message = errMsg;
                        return;
                    }


                }
                catch
                {
                    errMsg = "检查乘机人异常";
                    or.message = errMsg;
                    return;
                }





                //POST /booking/paxinfo-input!checkContactInfo.shtml HTTP/1.1
                //Referer: http://easternmiles.ceair.com/flight/passenger.html
                URL = "http://easternmiles.ceair.com/booking/paxinfo-input!checkContactInfo.shtml";
                p = "contactInfo=" + System.Web.HttpUtility.UrlEncode(contactinfo);
                result = HttpUtils.PostAndGetHTML(URL, refer, CookieContainer, p, "POST",
                                                      encoding, HTTP_TIMEOUT);
                if (result == null)
                {
                    result = HttpUtils.PostAndGetHTML(URL, refer, CookieContainer, p, "POST",
                                                      encoding, HTTP_TIMEOUT);
                }
                if (result == null)
                {
                    errMsg = "无法连接航空公司地址";
                    or.message = errMsg;
                    return;
                }
                try
                {
                    JObject jo = (JObject)JsonConvert.DeserializeObject(result.Trim().TrimEnd(';'));
                    // checkOfResult false means the site rejected the contact details.
                    if (jo["checkOfResult"].ToString().ToLower() == "false")
                    {
                        errMsg = "联系人信息错误";
                        or.message = errMsg;
                        return;
                    }
                }
                catch
                {
                    errMsg = "联系人信息异常";
                    or.message = errMsg;
                    return;
                }


                //点击确定资料
                //POST /booking/paxinfo-input!showBookingInfoNew.shtml HTTP/1.1
                //Referer: http://easternmiles.ceair.com/flight/passenger.html
                URL = "http://easternmiles.ceair.com/booking/paxinfo-input!showBookingInfoNew.shtml";
                // The search session id from AirSearchFlight is sent as sessionVersion.
                p = "allPaxInfo=" + System.Web.HttpUtility.UrlEncode(allpaxinfo) + "&contactInfo=" + System.Web.HttpUtility.UrlEncode(contactinfo)
                    + "&sessionVersion=" + sessionid;
                result = HttpUtils.PostAndGetHTML(URL, refer, CookieContainer, p, "POST",
                                                      encoding, HTTP_TIMEOUT);
                if (result == null)
                {
                    result = HttpUtils.PostAndGetHTML(URL, refer, CookieContainer, p, "POST",
                                                      encoding, HTTP_TIMEOUT);
                }
                if (result == null)
                {
                    errMsg = "无法连接航空公司网站";
                    or.message = errMsg;
                    return;
                }
                if (result != "success")
                {
                    errMsg = "提交失败：";
                    or.message = errMsg;
                    return;
                }
                //得到session
                result = HttpUtils.PostAndGetHTML("http://easternmiles.ceair.com/flight/flight_booking_confirm.html", refer, CookieContainer, "", "GET",
                                                      encoding, HTTP_TIMEOUT);
                if (result == null)
                {
                    result = HttpUtils.PostAndGetHTML("http://easternmiles.ceair.com/flight/flight_booking_confirm.html", refer, CookieContainer, "", "GET",
                                                      encoding, HTTP_TIMEOUT);
                }
                if (result == null)
                {
                    errMsg = "无法连接航空公司网站";
                    or.message = errMsg;
                    return;
                }
                if (!result.Contains("资料确认"))
                {
                    errMsg = "订单提交失败";
                    or.message = errMsg;
                    return;
                }

                URL = "http://easternmiles.ceair.com/booking/paxinfo-input!getBooingInfojsonView.shtml";
                refer = "http://easternmiles.ceair.com/flight/flight_booking_confirm.html";
                result = HttpUtils.PostAndGetHTML(URL, refer, CookieContainer, "", "GET",
                                                      encoding, HTTP_TIMEOUT);
                if (result == null)
                {
                    result = HttpUtils.PostAndGetHTML(URL, refer, CookieContainer, "", "GET",
                                                      encoding, HTTP_TIMEOUT);
                }
                if (result == null)
                {
                    errMsg = "确认信息失败";
                    or.message = errMsg;
                    return;
                }

                // The discount-detail reply is not checked.
                result = HttpUtils.PostAndGetHTML("http://easternmiles.ceair.com/booking/paxinfo-input!loadDiscountDetail.shtml", refer, CookieContainer, "", "GET",
                                                      encoding, HTTP_TIMEOUT);

                //生成订单
                URL = "http://easternmiles.ceair.com/booking/booking!booking.shtml";
                result = HttpUtils.PostAndGetHTML(URL, refer, CookieContainer, "", "GET",
                                                      encoding, HTTP_TIMEOUT);
                if (result == null)
                {
                    result = HttpUtils.PostAndGetHTML(URL, refer, CookieContainer, "", "GET",
                                                      encoding, HTTP_TIMEOUT);
                }
                if (result == null)
                {
                    errMsg = "无法连接航空公司网站";
                    or.message = errMsg;
                    return;
                }
                // The confirmation page is recognised by its order-number sentence; getOrderno and
                // getPrice then parse it.
                if (!result.Contains("请牢记您的订单号"))
                {
                    errMsg = "生成订单失败";
                    or.message = errMsg;
                    return;
                }
                string orderno = getOrderno(result);
                string price = getPrice(result);



                or.flag = true;
                or.payprice = price;
                or.b2corderno = orderno;
            }
            catch
            {
            }
            finally
            {
                isbusy = false;
            }
            #endregion
        }
        /// <summary>
        /// Books one flight end to end: mobile login, search, choose the cabin by flight number and
        /// exact price, select the fare, then commit. Failures are reported through errMsg and
        /// or.message.
        /// </summary>
        public void onestepCommit(commitInfo cinfo, out OrderReply or)
        {
            or = new OrderReply();
            // Uses the two-argument overload, so cinfo.password is the dynamic mobile password.
            RET_CODE rc = this.Login(cinfo.username, cinfo.password);
            if (rc != RET_CODE.OK)
            {
                errMsg = "登录失败";
                or.message = errMsg;
                return;
            }

            FlightSearchResultMU fsm = AirSearchFlight(cinfo.ri.depCity, cinfo.ri.arrCity, cinfo.ri.flightDate);
            if (fsm.resultMsg != "")
            {
                errMsg = fsm.resultMsg;
                or.message = errMsg;
                return;
            }
            if (fsm.flights.Count == 0)
            {
                errMsg = "未获取到数据";
                or.message = errMsg;
                return;
            }
            string routeIdx = "";
            string productIdx = "";
            string sessionid = "";
            foreach (FlightItemMU fimu in fsm.flights)
            {
                // Matches on flight number and a price equal in value, so '1280' and '1280.00'
                // match. When several cabins qualify, the last one wins.
                if (fimu.flightNo == cinfo.ri.flightno)
                {
                    foreach (CabinItemMU cimu in fimu.cabins)
                    {
                        if (Math.Abs(decimal.Parse(cimu.price) - decimal.Parse(cinfo.ri.price)) == 0)
                        {
                            routeIdx = cimu.index.Split(',')[0];
                            productIdx = cimu.index.Split(',')[1];
                            sessionid = cimu.sessionId;
                        }
                    }
                }
            }
            if (routeIdx == "" || productIdx == "" || sessionid == "")
            {
                errMsg = "未发现此价格[" + cinfo.ri.price + "]的航班数据";
                or.message = errMsg;
                return;
            }
            // The call is made for its effect on the server session. Success is judged by errMsg
            // alone, so the '出错啦' timeout message also stops the booking here.
            OrderPreIn_Price_MU opm = getSimpleTaxInfo(routeIdx, productIdx, sessionid);
            if (errMsg != "")
            {
                or.message = errMsg;
                return;
            }
            string s = "";
            string contactinfo = "";
            //只用姓名，手机，邮箱，其他的信息都不传输
            contactinfo = "{\"contactName\":\"" + cinfo.ci.lastName + cinfo.ci.firstName + "\",\"contactMobile\":\"" + cinfo.ci.contactMobile + "\",\"contactEmail\":\"" + cinfo.ci.contactEmail + "\"}";
            string tmp = "";
            //旅客信息，可以是复合信息
            tmp = getpsginfo(cinfo.tis);
            commit(tmp, contactinfo, sessionid, out or);
            return;
        }
        /// <summary>
        /// Builds the allPaxInfo JSON array by concatenation. Each traveller becomes one object
        /// with type, full name (last then first, no space), id number, mobile and frequent-flyer
        /// number; nation CN, airline MU, gender M and no insurance are fixed. Each object ends
        /// with a comma and the last one is trimmed, so two travellers give '[{...},{...}]' and an
        /// empty list gives '[]'.
        /// </summary>
        private string getpsginfo(List<travellersInfo> tis)
        {
            StringBuilder pinfoall = new StringBuilder();
            pinfoall.Append("[");
            StringBuilder pinfos = new StringBuilder();
            foreach (travellersInfo ti in tis)
            {
                pinfos.Append("{\"id\":\"\",\"paxType\":\"" + ti.psgType + "\",\"paxName\":\"" + ti.psgNameLast + ti.psgNameFirst + "\",\"paxNameLast\":\"\",\"paxNameFirst\":\"\",\"birthday\":\"\",\"idNo\":\"" + ti.idno + "\",\"idValidDt\":\"\",\"mobile\":\"" + ti.mobile + "\",\"email\":\"\",\"docaNationCode\":\"CN\",\"ffpAirline\":\"MU\",\"ffpNo\":\"" + ti.ffpNo + "\",\"idIssueNation\":\"\",\"idType\":\"\",\"nationality\":\"\",\"docaState\":\"\",\"docaStreet\":\"\",\"docaCity\":\"\",\"docaPostCode\":\"\",\"infCarrierName\":\"\",\"add\":true,\"insuranceName\":\"航空综合险\",\"insurance\":false,\"gender\":\"M\"},");
            }
            pinfoall.Append(pinfos.ToString().Trim().TrimEnd(','));
            pinfoall.Append("]");
            return pinfoall.ToString();
        }
        /// <summary>
        /// Pays in platform mode. SelectBank runs asynchronously with isplatform true, so OK means
        /// the gateway accepted the payment and the tickets follow later through TktOut2 and
        /// SendTktInfo; pr.lcti stays empty here. Unlike the synchronous method, the reply echoes
        /// the request's pnr, prices and order number on every outcome.
        /// </summary>
        public void AirPaymentTicketPlatform(PaymentIn pi, out PaymentReply pr)
        {
            pr = new PaymentReply();
            platformorderno = pi.platformorderno;//用于平台订单日志
            callbackurl = pi.callbackurl;//用于主信息回调地址
            List<CommTktInfo> lcki = new List<CommTktInfo>();
            try
            {
                // platformInfo joins ten '|'-separated fields: aircode, platform order number, a
                // fixed 000000, small PNR, platform payment, agent fee, agent rate, ticket price,
                // airport tax and fuel tax. A value containing '|' would shift all later fields.
                string platformInfo = aircode + "|" + pi.platformorderno + "|" + "000000" + "|" + pi.smallpnr + "|" + pi.platformpay + "|" + pi.platformagentfee + "|" + pi.platformagentrate +
                "|" + pi.ticketprice+ "|" + pi.airporttax+ "|" + pi.fueltax;

                // pi.payaccount reaches ChinaPayPayment as both account and certificate id in this
                // mode.
                RET_CODE rc = SelectBank(pi.payaccount, pi.b2borderno, pi.pnr, pi.payprice, out lcki, false, pi.source,true,platformInfo);
                if (rc == RET_CODE.OK)
                {
                    pr.flag = true;
                    pr.b2borderno = pi.b2borderno;
                    pr.payprice = TotalPrice;
                    pr.pnr = pi.pnr;

                    pr.PayType = Alipay_pay_type;
                    pr.accountno = Alipay_pay_logon_id;
                    pr.available_balance = Alipay_available_balance;
                    pr.contract_credit_available_amount = Alipay_contract_credit_available_amount;
                    pr.credit_available_amount = Alipay_credit_available_amount;

                    pr.PayTime = paytime;
                    pr.PayOrderNO = PayOrderNO;
                    pr.lcti = lcki;

                    pr.agentrate = pi.agentrate;
                    pr.ticketprice = pi.ticketprice;
                    pr.totaltax = pi.totaltax;
                    pr.allticket = pi.allticket;

                }
                else
                {
                    pr.flag = false;
                    pr.pnr = pi.pnr;
                    pr.agentrate = pi.agentrate;
                    pr.ticketprice = pi.ticketprice;
                    pr.totaltax = pi.totaltax;
                    pr.b2borderno = pi.b2borderno;
                    pr.message = errMsg;
                    pr.payprice = pi.payprice;
                    pr.allticket = pi.allticket;
                }
            }
            catch (Exception ex)
            {
                pr.flag = false;
                pr.agentrate = pi.agentrate;
                pr.ticketprice = pi.ticketprice;
                pr.totaltax = pi.totaltax;
                pr.b2borderno = pi.b2borderno;
                pr.message = ex.Message;
                pr.payprice = pi.payprice;
                pr.allticket = pi.allticket;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Books and pays in one call. onestepCommit creates the order, then the order number and
        /// price it returned are written into payin.pi before AirPaymentTicketPlatform pays it. A
        /// failed booking returns a reply carrying only the message, prefixed with '订单生成失败' (order
        /// creation failed).
        /// </summary>
        public void onestepPay(payInInfo payin, out PaymentReply payr)
        {
            errMsg = "";
            payr = new PaymentReply();
            OrderReply or = new OrderReply();
            commitInfo cinfo = new commitInfo();
            cinfo.ci = payin.ci;
            cinfo.password = payin.password;
            cinfo.ri = payin.ri;
            cinfo.tis = payin.tis;
            cinfo.username = payin.username;
            onestepCommit(cinfo, out or);
            if (!or.flag)
            {
                payr.message = "订单生成失败：" + or.message;
                return;
            }
            PaymentIn pi = new PaymentIn();
            pi = payin.pi;
            pi.b2borderno = or.b2corderno;
            // The payment amount is the text parsed from the booking page by getPrice, not the
            // price from the search.
            pi.payprice = or.payprice;
            this.AirPaymentTicketPlatform(pi, out payr);
        }

        #endregion

    }
}
