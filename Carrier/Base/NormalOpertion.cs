/*
 * Helpers for paying normal airline orders: they read and rebuild scraped HTML form fields, queue
 * one payment row per order in dicpay, send that row with a signed request to a payment web
 * service, and post the ticket result back. A typical sequence is setOrderFormDate to queue the
 * order, then GetPayStatus and GetChinaPaycertSerial to check the account and build the
 * certificate string. Next, getChinaPay or getChinaPayPlatform takes the queued row and fills the
 * payment fields from the reply. Finally, SendTktInfo reports those fields and errMsg to
 * callbackurl. Both payment paths read aircode and the form list, so one instance carries state
 * from call to call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Xml;
using System.Net;
using System.Web;
using System.Data;
using System.Management;
using System.Text.RegularExpressions;
using System.Configuration;
using System.Management.Instrumentation;
using GARVENEX.CommonFunction;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Carrier.DB;
using Carrier.Base.ClientPay;
using Carrier.Base.WS_GARVENEX_PlatformService;

namespace Carrier.Base
{
   //正常订单实现接口
    public class NormalOpertion
    {
        #region 字段
        protected string GarvenexSign = "ETPB2C";
        /// <summary>
        /// _usr becomes the third segment of the string built by GetChinaPaycertSerial.
        /// </summary>
        protected string _usr, _pwd;//本系统登录

        /// <summary>
        /// These payment result fields are filled from the service reply only when a payment method
        /// gets ResultCode T, and SendTktInfo copies them into its payment element. If no payment
        /// succeeded, they keep their empty initial values.
        /// </summary>
        protected string Alipay_pay_type = "";
        protected string Alipay_pay_logon_id = "";
        protected string Alipay_available_balance = "";
        protected string Alipay_credit_available_amount = "";
        protected string Alipay_contract_credit_available_amount = "";
        /// <summary>
        /// paytime and PayOrderNO are written into SendTktInfo's payment element. TotalPrice is set
        /// on a successful payment but is not read anywhere in this class.
        /// </summary>
        protected string paytime = "";
        protected string PayOrderNO = "";
        protected string TotalPrice = "";
        protected bool isticket = false;
        /// <summary>
        /// SendTktInfo posts the ticket XML to this URL, so it must be assigned before that call.
        /// </summary>
        protected string callbackurl = "";
        /// <summary>
        /// getpayaircode maps this code, and only CA, CZ and MU are accepted. SendTktInfo writes it
        /// unchanged into the carrier element, and getChinaPayPlatform places it unmapped in the
        /// request row.
        /// </summary>
        protected string aircode;
        /// <summary>
        /// Written into the platformorderno element of the callback XML.
        /// </summary>
        protected string platformorderno = ""; //记录平台号
        protected DateTime lastVisit;
        protected TicketOrderDateSet dspay = new TicketOrderDateSet();//客户付款单
        /// <summary>
        /// Pending payment rows keyed by order number. setOrderFormDate adds a row and keeps the
        /// first one if the key repeats. Each payment method removes the row before calling the
        /// service, so one registration can be paid at most once.
        /// </summary>
        protected Dictionary<string, OrderItem> dicpay = new Dictionary<string, OrderItem>();
        /// <summary>
        /// Last error text. The payment methods set it and SendTktInfo reads it when issucced is
        /// false. A later successful payment does not clear it.
        /// </summary>
        protected string errMsg = string.Empty;
        #endregion

        /// <summary>
        /// Held for the caller's HTTP requests; SendTktInfo uses its own fresh container instead.
        /// </summary>
        private CookieContainer cookiecontainer = new CookieContainer();
        public CookieContainer CookieContainer
        {
            get { return cookiecontainer; }
            set { cookiecontainer = value; }
        }


        #region 常用操作 

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlEscape(string value)
        {
            // Doubles single quotes so a value can sit inside the quoted SQL literals built below;
            // for example, a'b becomes a''b. A null value is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 保存登录信息到数据库（针对需要登录的航空公司，例如：gs，3u）
        /// </summary>
        /// <param name="carrier">航空公司Code</param>
        /// <param name="usr">用户名</param>
        /// <param name="pwd">密码</param>
        protected void saveLoginInfo(string carrier, string usr, string pwd)
        {
            // REPLACE INTO inserts the row or overwrites one that clashes on a unique key, so
            // saving the same carrier again can update its credentials. Database errors are
            // swallowed and the caller gets no signal.
            string sql = "REPLACE INTO tsollelinusr(carrier,usr,pwd) VALUES ('" + SqlEscape(carrier) + "','" + SqlEscape(usr) + "','" + SqlEscape(pwd) + "')";
            try { DbManagerSQL.ExecuteSql(sql); }
            catch { }
        }

        /// <summary>
        /// 获取正则表达式匹配值
        /// </summary>
        /// <param name="src">待匹配的原始字符串</param>
        /// <param name="reg">正则表达式</param>
        /// <returns></returns>
        protected string GetMatch(string src, Regex reg)
        {
            // Returns the trimmed text of the first capture group of the first match, or null when
            // nothing matches. For example, pattern id=(\d+) on "x id=42 " yields "42", so the
            // pattern should define a group.
            Match m = reg.Match(src);
            if (m.Success)
            {
                if (m.Groups.Count > 0)
                {
                    if (null != m.Groups[1])
                    {
                        return m.Groups[1].ToString().Trim();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 根据传入的航空公司编码，返回EPT的数据库对应的航空公司编码
        /// </summary>
        /// <param name="code">传入的航空公司编码</param>
        /// <returns>返回值注释：返回空表示：不在EPT数据库无此航班</returns>
        private string getpayaircode(string code)
        {
            string payaircode = "";
            // CA, CZ and MU each map to themselves. Any other code, including null, falls through
            // to the empty string, which both payment-related callers treat as an unsupported
            // airline.
            switch (code)
            {

                case "CA":
                    payaircode = "CA";
                    break;
                case "CZ":
                    payaircode = "CZ";
                    break;
                case "MU":
                    payaircode = "MU";
                    break;
            }
            return payaircode;
        }

        /// <summary>
        /// 获取支付字符串格式：卡号|CVV2|本系统用户|航空公司编码|本机mac地址|操作员名称|操作员编号
        /// </summary>
        /// <param name="accountno">卡号 航空公司B2C账户</param>
        /// <param name="paycode">CVV2  支付密码</param>
        /// <returns></returns>
        protected string GetChinaPaycertSerial(string accountno, string paycode,string operatorname,string operatorcode)
        {//支付子证书

            // The MAC address is taken from the first adapter whose IPEnabled reads True. If the
            // WMI query throws or no adapter is enabled, this segment stays empty but the string
            // is still built.
            string macAddress = "";
            try
            {
                using (ManagementClass MgtClass = new ManagementClass(
                    "Win32_NetworkAdapterConfiguration"))
                using (ManagementObjectCollection MgtCollection =
                    MgtClass.GetInstances())
                {
                    foreach (ManagementObject mo in MgtCollection)
                    {
                        if (mo["IPEnabled"].ToString() == "True")
                        {
                            macAddress = mo["MacAddress"].ToString();
                            break;
                        }
                    }
                }
            }
            catch { }

            string payaircode = getpayaircode(aircode);
            string strResult;
            // An unsupported airline returns an empty string before anything is concatenated.
            if (payaircode == "")
            {
                return "";
            }

            // Seven pipe-separated segments, for example
            // 6222|123|agent|CA|00:11:22:33:44:55|op|001 for card 6222, code 123, user agent,
            // airline CA, that MAC, and operator op with number 001.
            strResult = accountno + '|' + paycode + '|' + this._usr + '|' + payaircode + '|' + macAddress + '|' + operatorname + '|' + operatorcode;
            return strResult;
        }

        /// <summary>
        /// 检查账户是否有权限做内扣支付
        /// </summary>
        /// <param name="accountno">账户名（航空公司B2C用户）</param>
        /// <returns>返回：1.有权限；3.无权限；4,授权日期过期</returns>
        protected int GetPayStatus(string accountno, out string paycode, out string operatorname, out string operatorcode)
        {
            paycode = "";
            operatorname = "";
            operatorcode = "";
            int iresult = 0;
            bool ifok = true;
            DataTable dt = new DataTable();
            // COLLATE NOCASE makes the account match case-insensitive. Exactly one row is
            // required, so zero or duplicate rows both give 3.
            string strsql = "select * from T_company_pay where  accountno='" + SqlEscape(accountno) + "' COLLATE NOCASE ";
            dt = DbManagerSQL.Query(strsql).Tables[0];
            if (dt.Rows.Count == 1)
            {
                paycode = dt.Rows[0]["paycode"].ToString();
                string payefftime = dt.Rows[0]["payefftime"].ToString();
                operatorname = dt.Rows[0]["operatorname"].ToString();
                operatorcode = dt.Rows[0]["operatorcode"].ToString();
                string operatorpayefftime = dt.Rows[0]["operatorpayefftime"].ToString();

                ifok = true;

                // An empty account expiry date counts as unauthorized (3). Otherwise the date must
                // not be earlier than today.
                if (payefftime != "")
                {
                    try
                    {
                        // Both sides are compared at day level, so an expiry date equal to today
                        // still passes. A date string that will not parse is treated as expired.
                        if (Convert.ToDateTime(payefftime) < Convert.ToDateTime(DateTime.Now.ToShortDateString()))
                        {
                            iresult = 3;
                            ifok = false;
                        }
                    }
                    catch
                    {
                        iresult = 3;
                        ifok = false;
                    }

                    // The operator expiry is checked only when an operator name is present, and
                    // only inside the non-empty account date branch. If both checks fail, the
                    // operator result 4 overwrites 3.
                    if (operatorname != "")
                    {
                        try
                        {
                            if (Convert.ToDateTime(operatorpayefftime) < Convert.ToDateTime(DateTime.Now.ToShortDateString()))
                            {
                                iresult = 4;
                                ifok = false;
                            }
                        }
                        catch
                        {
                            iresult = 4;
                            ifok = false;
                        }

                    }
                }
                else
                {
                    iresult = 3;
                    ifok = false;
                }
            }
            else
            {
                //支付账户未配置
                iresult = 3;
                ifok = false;
            }
            // 1 is returned only if no check cleared ifok. Every failing path assigns 3 or 4, so
            // the initial 0 is never returned.
            if (ifok)
            {
                iresult = 1;
            }

            return iresult;
        }

        /// <summary>
        /// 设置Form表中指定文本框的值
        /// </summary>
        /// <param name="ctrlname"></param>
        /// <param name="ctrlval"></param>
        /// <returns></returns>
        protected bool SetFormField(List<FormElement> form, string ctrlname, string ctrlval)
        {
            bool bret = false;
            foreach (FormElement ctrl in form)
            {
                if (null == ctrl.name)
                {
                    continue;
                }
                // For radio elements the loop visits every element with this name. The one whose
                // value equals ctrlval gets check 1, the others 0, and the result is true if any
                // matched.
                if (ctrl.name.Equals(ctrlname))
                {
                    if (null != ctrl.type && ctrl.type.Equals("radio", StringComparison.OrdinalIgnoreCase))
                    {
                        if (null != ctrl.value && ctrl.value.Equals(ctrlval))
                        {
                            ctrl.check = 1;
                            bret = true;
                        }
                        else
                        {
                            ctrl.check = 0;
                        }
                    }
                    else
                    {
                        // Any non-radio element stops at the first name match: the value is
                        // overwritten and the method returns true at once.
                        ctrl.value = ctrlval;
                        bret = true;
                        return bret; ;
                    }
                }
            }
            return bret;
        }

        /// <summary>
        /// 重组Http POST参数原始字符串
        /// </summary>
        /// <returns></returns>
        protected string GetFormString(List<FormElement> form)
        {
            // A null form gives an empty string rather than throwing.
            if (null == form) return "";
            StringBuilder sb = new StringBuilder();
            foreach (FormElement ctrl in form)
            {
                // Elements named b1 are left out of the posted string.
                if (ctrl.name == "b1")
                {
                }
                else
                {
                    if (null == ctrl.name)
                    {
                        continue;
                    }
                    // The radio type match here is case-sensitive, while SetFormField ignores
                    // case. An element typed RADIO is therefore posted as an ordinary field
                    // whatever its check state.
                    if (null != ctrl.type && ctrl.type.Equals("radio"))
                    {
                        if (ctrl.check == 1)
                        {//radio类型 只有选中了的才提交
                            if (sb.Length > 0)
                            {
                                sb.Append('&');
                            }
                            // Names are URL-encoded with the default UTF-8, but values are first
                            // converted to GB2312 bytes and then percent-encoded. A Chinese
                            // character therefore becomes two %XX pairs.
                            sb.Append(HttpUtility.UrlEncode(ctrl.name) + "="
                              + HttpUtility.UrlEncode(Encoding.GetEncoding("gb2312").GetBytes(ctrl.value)));
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {
                        // A null value is replaced with an empty string in the element itself, so
                        // the caller's form is changed and name= is posted.
                        if (null == ctrl.value) ctrl.value = "";
                        if (sb.Length > 0)
                        {
                            sb.Append('&');
                        }
                        sb.Append(HttpUtility.UrlEncode(ctrl.name) + "="
                              + HttpUtility.UrlEncode(Encoding.GetEncoding("gb2312").GetBytes(ctrl.value)));
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 根据表单字段名读取表单中的字段值（简称：读表单）
        /// </summary>
        /// <param name="ctrlname">字段名</param>
        /// <returns></returns>
        protected string GetFormField(List<FormElement> form, string ctrlname)
        {
            foreach (FormElement ctrl in form)
            {
                if (null == ctrl.name)
                {
                    continue;
                }
                if (ctrl.name.Equals(ctrlname))
                {

                    // For radio elements a null value moves on to the next element of the same
                    // name. Any other element's value is returned even if null. Null is also
                    // returned when no name matches.
                    if (null != ctrl.type && ctrl.type.Equals("radio", StringComparison.OrdinalIgnoreCase))
                    {
                        if (null != ctrl.value)
                        {
                            return ctrl.value;
                        }
                    }
                    else
                    {
                        return ctrl.value;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 根据网页对呀的控件inputname返回值
        /// </summary>
        protected string GetFormFieldValue(List<FormElement> form, string inputname)
        {
            foreach (FormElement ctrl in form)
            {
                if (null == ctrl.name)
                {
                    continue;
                }

                if (ctrl.name.Equals(inputname))
                {
                    // Unlike GetFormField, this skips any typed element whose value is null, not
                    // just radios. An element with no type returns its value as it is.
                    if (null != ctrl.type)
                    {
                        if (null != ctrl.value)
                        {
                            return ctrl.value;
                        }
                    }
                    else
                    {
                        return ctrl.value;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 获得Form表单中问input相应的数据
        /// </summary>
        /// <returns></returns>
        protected Hashtable GetFormHashtable(List<FormElement> form)
        {
            // Uses the same filtering and GB2312 encoding as GetFormString, but stores pairs in a
            // Hashtable keyed by encoded name. A repeated name keeps only its last value, and a
            // null form gives an empty table.
            Hashtable htbResult = new Hashtable();
            if (null == form) return htbResult;

            foreach (FormElement ctrl in form)
            {
                if (ctrl.name == "b1")
                {
                }
                else
                {
                    if (null == ctrl.name)
                    {
                        continue;
                    }
                    if (null != ctrl.type && ctrl.type.Equals("radio"))
                    {
                        if (ctrl.check == 1)
                        {//radio类型 只有选中了的才提交
                            htbResult[HttpUtility.UrlEncode(ctrl.name)] = HttpUtility.UrlEncode(Encoding.GetEncoding("gb2312").GetBytes(ctrl.value));
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {
                        if (null == ctrl.value) ctrl.value = "";
                        htbResult[HttpUtility.UrlEncode(ctrl.name)] = HttpUtility.UrlEncode(Encoding.GetEncoding("gb2312").GetBytes(ctrl.value));
                    }
                }
            }

            return htbResult;
        }

        /// <summary>
        /// 获取交易方式的名称
        /// </summary>
        /// <param name="pay_type">交易方式编号</param>
        /// <returns></returns>
        private string getPayTypename(string pay_type)
        {
            // Letter and digit codes share labels: B or 4 gives the balance label, X or 3 credit,
            // and 1 or 2 credit and balance. Any other code, including an empty one, is returned
            // unchanged.
            if (pay_type == "B" || pay_type == "4")
            {
                return "余额";
            }
            else if (pay_type == "X" || pay_type == "3")
            {
                return "信用";
            }
            else if (pay_type == "1" || pay_type == "2")
            {
                return "信用与余额";
            }
            else
            {
                return pay_type;
            }


        }

        /// <summary>
        /// 设置支付记录集信息
        /// </summary>
        /// <param name="OrderNO"></param>
        /// <param name="pnrno"></param>
        /// <param name="PriceDue"></param>
        /// <param name="AccountNO"></param>
        /// <returns></returns>
        protected void setOrderFormDate(string OrderNO, string pnrno, string PriceDue, string AccountNO, string AirCode, string Source)
        {
            // Exceptions are swallowed here, for example the one a null OrderNO key raises in the
            // dictionary, so such an order is simply not queued.
            try
            {

                // An existing entry for the order number is left untouched, so the first
                // registration wins until a payment method removes it.
                if (dicpay.ContainsKey(OrderNO))
                {
                }
                else
                {
                    OrderItem item = new OrderItem();
                    item.AirCode = AirCode;
                    item.B2Cname = AccountNO;
                    item.OrderNO = OrderNO;
                    item.PriceDue = PriceDue;
                    item.Source = Source;
                    // Total_price starts equal to PriceDue and is sent in the request row beside
                    // it.
                    item.Total_price = PriceDue;
                    dicpay.Add(OrderNO, item);
                }

            }
            catch { }
        }

        /// <summary>
        /// 获取IP通过中航信支付
        /// </summary>
        /// <param name="form">支付参数eg：clickPay(Version,MerId,OrdId,GateId,Priv1,BgRetUrl,PageRetUrl,OrderAmt,ClickPayUrl)</param>
        /// <param name="notifyURL">返回页面url字符串的编码，需要base64解码</param>
        /// <param name="certSerial">支付主证书序列号</param>
        /// <param name="ChinaPayUrl">支付请求的url</param>
        /// <returns>返回主要用于：判断业务：打印行程单成功1失败0,提示异常。</returns>
        protected RET_CODE getChinaPay(List<FormElement> form, string orderno, string ChinaPayUrl, string certSerial, out string notifyURL)
        {
            // notifyURL stays empty on every path except success.
            notifyURL = "";
            try
            {
                // A fixed PNR value of 000000 goes into the signed text and into two columns of
                // the request row.
                string strpnrNO = "000000";
                string payaircode = getpayaircode(aircode);
                // An unmapped airline stops the payment before the form is read or the queue is
                // touched.
                if (payaircode == "")
                {
                    errMsg = "航空公司编码错误";
                    return RET_CODE.ALERT_MSG;
                }

                string key = "YOUR_PAY_SIGN_KEY";

                // Missing form fields come back as null, and string concatenation below treats
                // null as empty.
                string strVersion = GetFormFieldValue(form, "Version");                        //Version
                string strMerId = GetFormFieldValue(form, "MerId");                         //MerId 
                string strOrdId = GetFormFieldValue(form, "OrdId");               //OrdId 
                string strGateId = GetFormFieldValue(form, "GateId");                        //GateId 
                string strPriv1 = GetFormFieldValue(form, "Priv1");                        //Priv1 
                string strTransAmt = GetFormFieldValue(form, "TransAmt");                           //TransAmt 
                string strCuryId = GetFormFieldValue(form, "CuryId");                        //CuryId 
                string strTransDate = GetFormFieldValue(form, "TransDate");               //TransDate 
                string strTransType = GetFormFieldValue(form, "TransType");                  //TransType 
                string strBgRetUrl = GetFormFieldValue(form, "BgRetUrl");        //BgRetUrl 
                string strPageRetUrl = GetFormFieldValue(form, "PageRetUrl");        //PageRetUrl 
                string strChkValue = GetFormFieldValue(form, "ChkValue");                                //ChkValue 

                // The digest depends on this exact order of fields, ending with the URL,
                // certificate serial, PNR and key. Reordering or adding a field changes the
                // signature sent as plainText.
                string plainText = strVersion + strMerId + strOrdId + strGateId + strPriv1 + strTransAmt + strCuryId + strTransDate + strTransType + strBgRetUrl + strPageRetUrl + strChkValue
                    + ChinaPayUrl + certSerial + strpnrNO + key;

                // The Helper digest is uppercased before it is sent.
                plainText = Helper.GetMD5bygb2312(plainText, 32).ToUpper();

                string strResult = string.Empty;

                //构造ChinaPay服务的实例
                GARVENEXService china = new GARVENEXService();

                ClientPay.NewDataSet ds = new ClientPay.NewDataSet();
                OrderItem item;
                // Without a queued row for this order, the method returns ALERT_MSG before any
                // service call.
                if (dicpay.ContainsKey(orderno))
                {
                    item = dicpay[orderno];
                    // The row's positional columns are: PNR first, account name, order number, due
                    // price, then OrdId sixth, the PNR again eighteenth, the mapped airline code
                    // nineteenth and the total price twenty-second. All other columns are empty.
                    ds.TicketOrder.AddTicketOrderRow(strpnrNO, item.B2Cname, item.OrderNO, item.PriceDue, "", strOrdId, "", "", "", "", "", "", "", "", "", "", "", strpnrNO, payaircode, "", "", item.Total_price, "", "", "", "", "", "", "", "", "", "", "", "");


                }
                else
                {
                    errMsg = "支付信息不全";
                    return RET_CODE.ALERT_MSG;
                }
                // The row is dropped before sending. If the call or the reply parsing fails, the
                // order must be queued again with setOrderFormDate before a retry.
                dicpay.Remove(orderno);


                string ss = "";
                // The same call is tried up to three times. An exception from the third attempt
                // reaches the outer catch and yields UNKNOWN_ERROR.
                try
                {
                    //构造eChinaPay服务    通过平台支付 参数 平台加密密钥 平台编号 流水号 
                    ss = china.setGARVENEXChinaPay(strVersion, strMerId, strOrdId, strGateId, strPriv1, strTransAmt, strCuryId,
                        strTransDate, strTransType, strBgRetUrl, strPageRetUrl, strChkValue, ChinaPayUrl, plainText, certSerial, ds);
                }
                catch (Exception)
                {
                    try
                    {
                        ss = china.setGARVENEXChinaPay(strVersion, strMerId, strOrdId, strGateId, strPriv1, strTransAmt, strCuryId,
                            strTransDate, strTransType, strBgRetUrl, strPageRetUrl, strChkValue, ChinaPayUrl, plainText, certSerial, ds);
                    }
                    catch (Exception)
                    {
                        ss = china.setGARVENEXChinaPay(strVersion, strMerId, strOrdId, strGateId, strPriv1, strTransAmt, strCuryId,
                            strTransDate, strTransType, strBgRetUrl, strPageRetUrl, strChkValue, ChinaPayUrl, plainText, certSerial, ds);
                    }
                }
                XmlDocument doc = new XmlDocument();
                // A reply that is not valid XML also ends in the outer catch.
                doc.LoadXml(ss);
                string resultCode = Helper.XmlGetText(doc.DocumentElement, "//ResultCode");

                // Only a ResultCode of T, with case and surrounding spaces ignored, counts as
                // success. The reply values are then copied into the fields SendTktInfo reports.
                if (resultCode.Trim().ToUpper() == "T")
                {
                    Alipay_pay_logon_id = Helper.XmlGetText(doc.DocumentElement, "//AccountNo");
                    Alipay_pay_type = getPayTypename(Helper.XmlGetText(doc.DocumentElement, "//PayType").Trim());

                    Alipay_available_balance = Helper.XmlGetText(doc.DocumentElement, "//Balance");
                    Alipay_credit_available_amount = Helper.XmlGetText(doc.DocumentElement, "//BalanceAccountCredit");
                    Alipay_contract_credit_available_amount = Helper.XmlGetText(doc.DocumentElement, "//BalanceAccountCredit");
                    // webnotifyurl arrives Base64-encoded and is decoded as GB2312 text into
                    // notifyURL.
                    notifyURL = Helper.DecodeBase64(Helper.XmlGetText(doc.DocumentElement, "//webnotifyurl"), "GB2312");

                    paytime = Helper.XmlGetText(doc.DocumentElement, "//PayTime");
                    PayOrderNO = Helper.XmlGetText(doc.DocumentElement, "//PayOrderNO");
                    TotalPrice = Helper.XmlGetText(doc.DocumentElement, "//TotalPrice");
                    return RET_CODE.OK;
                }
                else
                {
                    // On a non-T result, the service's Description becomes errMsg for SendTktInfo.
                    errMsg = Helper.XmlGetText(doc.DocumentElement, "//Description");
                    return RET_CODE.ALERT_MSG;
                }
            }
            catch (Exception)
            {
                // Any other exception replaces errMsg with a message naming the order number.
                errMsg = "订单号：" + orderno + "支付失败";

                return RET_CODE.UNKNOWN_ERROR;
            }

        }

        /// <summary>
        /// 获取IP通过中航信支付
        /// </summary>
        /// <param name="form">支付参数eg：clickPay(Version,MerId,OrdId,GateId,Priv1,BgRetUrl,PageRetUrl,OrderAmt,ClickPayUrl)</param>
        /// <param name="notifyURL">返回页面url字符串的编码，需要base64解码</param>
        /// <param name="certSerial">支付主证书序列号</param>
        /// <param name="ChinaPayUrl">支付请求的url</param>
        /// <returns>返回主要用于：判断业务：打印行程单成功1失败0,提示异常。</returns>
        protected RET_CODE getChinaPayPlatform(List<FormElement> form, string orderno, string PlatformInfo, string ChinaPayUrl, string certSerial, out string notifyURL)
        {

            notifyURL = "";

            string strpnrNO = "000000";


            // PlatFormNo is read from appSettings and checked before the try block. If it is
            // missing or empty, the method returns ALERT_MSG and leaves the queued row in dicpay.
            string platformno = ConfigurationManager.AppSettings["PlatFormNo"];
            if (string.IsNullOrEmpty(platformno))
            {
                errMsg = "请先配置[PlatFormNo]";
                return RET_CODE.ALERT_MSG;
            }

            try
            {
                // PlatFormKey is not checked. A missing key appends nothing to the signed text.
                string platformkey = ConfigurationManager.AppSettings["PlatFormKey"];

                string strVersion = GetFormFieldValue(form, "Version");                        //Version
                string strMerId = GetFormFieldValue(form, "MerId");                         //MerId 
                string strOrdId = GetFormFieldValue(form, "OrdId");               //OrdId 
                string strGateId = GetFormFieldValue(form, "GateId");                        //GateId 
                string strPriv1 = GetFormFieldValue(form, "Priv1");                        //Priv1 
                string strTransAmt = GetFormFieldValue(form, "TransAmt");                           //TransAmt 
                string strCuryId = GetFormFieldValue(form, "CuryId");                        //CuryId 
                string strTransDate = GetFormFieldValue(form, "TransDate");               //TransDate 
                string strTransType = GetFormFieldValue(form, "TransType");                  //TransType 
                string strBgRetUrl = GetFormFieldValue(form, "BgRetUrl");        //BgRetUrl 
                string strPageRetUrl = GetFormFieldValue(form, "PageRetUrl");        //PageRetUrl 
                string strChkValue = GetFormFieldValue(form, "ChkValue");                                //ChkValue 

                // Builds name=value pairs joined by &. They are split back on & and passed through
                // CommTool.BubbleSortToString, so a value that itself contains & becomes extra
                // pieces.
                StringBuilder plainTextbuilder = new StringBuilder();
                plainTextbuilder.Append("Version=" + strVersion);
                plainTextbuilder.Append("&MerId=" + strMerId);
                plainTextbuilder.Append("&OrdId=" + strOrdId);
                plainTextbuilder.Append("&GateId=" + strGateId);
                plainTextbuilder.Append("&Priv1=" + strPriv1);
                plainTextbuilder.Append("&TransAmt=" + strTransAmt);
                plainTextbuilder.Append("&CuryId=" + strCuryId);
                plainTextbuilder.Append("&TransDate=" + strTransDate);
                plainTextbuilder.Append("&TransType=" + strTransType);
                plainTextbuilder.Append("&BgRetUrl=" + strBgRetUrl);
                plainTextbuilder.Append("&PageRetUrl=" + strPageRetUrl);
                plainTextbuilder.Append("&ChkValue=" + strChkValue);
                plainTextbuilder.Append("&ChinaPayUrl=" + ChinaPayUrl);
                plainTextbuilder.Append("&certSerial=" + certSerial);

                plainTextbuilder.Append("&PlatFormNo=" + platformno);
                plainTextbuilder.Append("&PlatFormOrderInfo=" + PlatformInfo);
                plainTextbuilder.Append("&PNR=" + strpnrNO);

                string plainText = CommTool.BubbleSortToString(plainTextbuilder.ToString().Split('&'));

                // The platform key is appended after the pairs are combined and before hashing.
                plainText += platformkey;

                plainText = Helper.GetMD5bygb2312(plainText, 32).ToUpper();

                string strResult = string.Empty;

                //构造ChinaPay服务的实例
                WS_GARVENEX_PlatformService.PlatFormService serice = new WS_GARVENEX_PlatformService.PlatFormService();
                WS_GARVENEX_PlatformService.NewDataSet ds = new WS_GARVENEX_PlatformService.NewDataSet();
                OrderItem item;
                if (dicpay.ContainsKey(orderno))
                {
                    item = dicpay[orderno];
                    // Unlike getChinaPay, there is no airline mapping check here: the row carries
                    // aircode unchanged in the nineteenth column.
                    ds.TicketOrder.AddTicketOrderRow(strpnrNO, item.B2Cname, item.OrderNO, item.PriceDue, "", strOrdId, "", "", "", "", "", "", "", "", "", "", "", strpnrNO, aircode, "", "", item.Total_price, "", "", "", "", "", "", "", "", "", "", "", "");


                }
                else
                {
                    errMsg = "支付信息不全";
                    return RET_CODE.ALERT_MSG;
                }

                // As in getChinaPay, the row is removed before sending, so a retry needs a fresh
                // setOrderFormDate.
                dicpay.Remove(orderno);



                string ss = string.Empty;
                try
                {
                    //构造eChinaPay服务    通过平台支付 参数 平台加密密钥 平台编号 流水号 
                    ss = serice.setGARVENEXChinaPayByPlatForm(strVersion, strMerId, strOrdId, strGateId, strPriv1, strTransAmt, strCuryId,
                        strTransDate, strTransType, strBgRetUrl, strPageRetUrl, strChkValue, ChinaPayUrl, plainText, certSerial,
                         platformno,
                        PlatformInfo,
                        ds);


                }
                catch (Exception ex)
                {

                    // Each failed attempt is logged with message, source and stack trace before
                    // the next try. The third attempt is not caught here.
                    GARVENEX.CommonFunction.Logger.Info("getChinaPay---setGARVENEXChinaPay第一次请求错误：" + ex.Message +
                        ex.Source + ex.StackTrace);
                    try
                    {
                        ss = serice.setGARVENEXChinaPayByPlatForm(strVersion, strMerId, strOrdId, strGateId, strPriv1, strTransAmt, strCuryId,
                          strTransDate, strTransType, strBgRetUrl, strPageRetUrl, strChkValue, ChinaPayUrl, plainText, certSerial,
                           platformno,
                          PlatformInfo,
                          ds);
                    }
                    catch (Exception ex2)
                    {
                        GARVENEX.CommonFunction.Logger.Info("getChinaPay---setGARVENEXChinaPay第二次请求错误：" + ex2.Message +
                            ex2.Source + ex2.StackTrace);
                        ss = serice.setGARVENEXChinaPayByPlatForm(strVersion, strMerId, strOrdId, strGateId, strPriv1, strTransAmt, strCuryId,
                             strTransDate, strTransType, strBgRetUrl, strPageRetUrl, strChkValue, ChinaPayUrl, plainText, certSerial,
                              platformno,
                             PlatformInfo,
                             ds);
                    }
                }


                // The raw reply is logged before it is parsed, so failures in parsing can be
                // traced.
                GARVENEX.CommonFunction.Logger.Info("getChinaPay---支付返回" + ss);


                XmlDocument doc = new XmlDocument();
                doc.LoadXml(ss);
                string resultCode = Helper.XmlGetText(doc.DocumentElement, "//ResultCode");

                // Success handling matches getChinaPay: only T fills the payment fields and the
                // decoded notifyURL.
                if (resultCode.Trim().ToUpper() == "T")
                {
                    Alipay_pay_logon_id = Helper.XmlGetText(doc.DocumentElement, "//AccountNo");
                    Alipay_pay_type = getPayTypename(Helper.XmlGetText(doc.DocumentElement, "//PayType").Trim());

                    Alipay_available_balance = Helper.XmlGetText(doc.DocumentElement, "//Balance");
                    Alipay_credit_available_amount = Helper.XmlGetText(doc.DocumentElement, "//BalanceAccountCredit");
                    Alipay_contract_credit_available_amount = Helper.XmlGetText(doc.DocumentElement, "//BalanceAccountCredit");
                    notifyURL = Helper.DecodeBase64(Helper.XmlGetText(doc.DocumentElement, "//webnotifyurl"), "GB2312");

                    paytime = Helper.XmlGetText(doc.DocumentElement, "//PayTime");
                    PayOrderNO = Helper.XmlGetText(doc.DocumentElement, "//PayOrderNO");
                    TotalPrice = Helper.XmlGetText(doc.DocumentElement, "//TotalPrice");
                    return RET_CODE.OK;
                }
                else
                {
                    errMsg = Helper.XmlGetText(doc.DocumentElement, "//Description");
                    return RET_CODE.ALERT_MSG;
                }
            }
            catch (Exception ex)
            {
                // This catch message names the fixed PNR value rather than the order number.
                errMsg = "PNR：" + strpnrNO + "支付失败";
                GARVENEX.CommonFunction.Logger.Info("getChinaPay---错误" + ex.Message + ex.StackTrace + ex.Source);
                return RET_CODE.UNKNOWN_ERROR;
            }

        }

        /// <summary>
        /// 发送票号消息
        /// </summary>
        /// <param name="strorderno">订单号</param>
        /// <param name="strpay">支付总价格</param>
        /// <param name="infos">票号</param>
        /// <param name="issucced">票号消息是否设置成功</param>
        protected void SendTktInfo(string strorderno, string strpay, List<CommTktInfo> infos, bool issucced)
        {
            //确认成功发送票证信息
            StringBuilder sb = new StringBuilder();
            // The XML is assembled by hand. Only errMsg and passenger names are escaped, so the
            // other inserted values must not contain markup characters.
            sb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            sb.Append("<root>");

            // The code element is 1 for success and 0 for failure. On failure, errMsg or a fixed
            // unknown-error text goes into the message element.
            if (issucced)
            {
                sb.Append("<code>1</code>");
                sb.Append("<message/>");
            }
            else
            {
                sb.Append("<code>0</code>");
                if (!string.IsNullOrEmpty(errMsg))
                {
                    sb.Append("<message>" + System.Security.SecurityElement.Escape(errMsg) + "</message>");
                }
                else
                {

                    sb.Append("<message>未知错误</message>");
                }
            }
            sb.Append("<b2corderno>" + strorderno + "</b2corderno>");//第二个标签
            sb.Append("<platformorderno>" + platformorderno + "</platformorderno>");
            sb.Append("<carrier>" + aircode + "</carrier>");
            sb.Append("<payment>");
            // The payment values are whatever the last successful payment left, or their empty
            // initial values.
            sb.Append("<PayAccountNo>" + Alipay_pay_logon_id + "</PayAccountNo>");
            sb.Append("<PayMoney>" + strpay + "</PayMoney>");
            sb.Append("<BalanceAccountCredit>" + Alipay_credit_available_amount + "</BalanceAccountCredit>");
            sb.Append("<Balance>" + Alipay_available_balance + "</Balance>");
            sb.Append("<PayType>" + Alipay_pay_type + "</PayType>");
            sb.Append("<PayOrderNO>" + PayOrderNO + "</PayOrderNO>");
            sb.Append("<PayTime>" + paytime + "</PayTime>");
            sb.Append("</payment>");
            sb.Append("<tickets>");
            // Ticket entries are written only on success, and infos must then be non-null. On
            // failure the tickets element stays empty.
            if (issucced)
            {

                for (int i = 0; i < infos.Count; i++)
                {
                    sb.Append("<ticket>");
                    sb.Append("<PassengerName>" + System.Security.SecurityElement.Escape(infos[i].name) + "</PassengerName>");
                    sb.Append("<IdNo>" + infos[i].id + "</IdNo>");
                    sb.Append("<TNO>" + infos[i].tktno + "</TNO>");
                    sb.Append("</ticket>");
                }
            }
            sb.Append("</tickets>");
            sb.Append("</root>");
            // The whole XML document is URL-encoded into a single ticketinfo form field.
            string postData = "ticketinfo=" + HttpUtility.UrlEncode(sb.ToString());

            Logger.Info("[" + strorderno + "]回填票号发送数据：" + "url：" + callbackurl + "\n\npost数据：" + postData);

            // Each post uses a fresh CookieContainer, the system default encoding and 60 as the
            // timeout argument.
            string result = HttpUtils.PostAndGetHTML(callbackurl, "", new CookieContainer(), postData, "POST", Encoding.Default, 60);

            // A null reply, or F or FAILED after trimming and uppercasing, triggers one more post
            // after blocking this thread for 2*60*1000 = 120000 ms (two minutes). The second reply
            // is logged but not checked.
            if (result == null || result.Trim().ToUpper() == "F" || result.Trim().ToUpper() == "FAILED")
            {
                System.Threading.Thread.Sleep(2 * 60 * 1000);
                result = HttpUtils.PostAndGetHTML(callbackurl, "", new CookieContainer(), postData, "POST", Encoding.Default, 60);
            }

            Logger.Info("[" + strorderno + "]回填票号返回数据：" + result);
        }
        #endregion
    }
}
