/*
 * Wraps a ticketing web service for one configured account, acting either as supplier or as buyer.
 * Each operation loads the account settings through BaseSetting.load, computes an MD5 signature
 * with getSign and builds a tRequest XML string. It sends that string through WSDL.Invoke to a
 * fixed service path under the configured host and returns the raw response. The Bool* wrappers
 * parse that response down to its isSuccess flag, and GetOrdersTable turns an order list into a
 * DataTable with readable state and elapsed-time columns. The Get*Url methods build signed
 * index.aspx links instead of calling the service, and all calls share only the static host and
 * machine code.
 */
using System;
using System.Web;
using System.IO;
using System.Text;
using System.Resources;
using System.Xml;
using System.Data;

namespace GARVENEX.MISATOR
{
    public class SupplierTicket
    {
        /// <summary>
        /// Read once when the type initializes, so later configuration changes are not seen by this
        /// class. Nothing inserts a separator before the paths appended to it, so the value must
        /// end with a slash for the service URL and links to be well formed.
        /// </summary>
        private static string URL_HOST = System.Configuration.ConfigurationManager.AppSettings["lh800Url"];
        /// <summary>
        /// Static initializers run in textual order, so this depends on URL_HOST being declared
        /// above it. If the setting is absent, URL_HOST is null and the concatenation yields only
        /// the relative path.
        /// </summary>
        private static string URL_WEBSERVICE = URL_HOST + "Service/SupplierTicketService.asmx";
        /// <summary>
        /// Computed a single time per process by GetMacha and then placed in every request body,
        /// signature and link; it is an empty string when the adapter lookup fails.
        /// </summary>
        private static string machinecode = GetMacha();

        /// <summary>
        /// Appended after the credential string before hashing, so it changes every signature but
        /// is never sent in a request or link.
        /// </summary>
        private const string ekey = "YOUR_SIGN_KEY";
        /// <summary>
        /// Builds the signature string Machinecode=…&amp;KeyCode=…&amp;UserName=… from the supplier
        /// key and name for types 1 and 3, or the buyer key and name for types 2 and 4. It then
        /// appends ekey, hashes the GB2312 bytes and uppercases the hex. Any other userType leaves
        /// the credential part empty, so the hash covers ekey alone. Callers send the credentials
        /// of the same side in the request or link so the two agree.
        /// </summary>
        private static string getSign(string userType)
        {
            // Settings are reloaded on every signature, so each public method that signs loads
            // them at least twice: once for its own fields and once here.
            lh800SettingItem commonItem = BaseSetting.load();
            string temps = string.Empty;
            if (userType == "1" || userType == "3")
            {
                temps = "Machinecode=" + machinecode + "&KeyCode=" + commonItem.SupplierKey + "&UserName=" + commonItem.SupplierName;
            }
            else if (userType == "2" || userType == "4")
            {
                temps = "Machinecode=" + machinecode + "&KeyCode=" + commonItem.BuyerKey + "&UserName=" + commonItem.BuyerName;
            }
            temps = temps + ekey;
            string md5val = GetMD5bygb2312(temps, 32).ToUpper();
            return md5val;
        }

        /// <summary>
        /// Hashes the GB2312 bytes of text and renders the 16 hash bytes as 32 lowercase hex
        /// digits. Each byte is formatted with "x" and left-padded, so 0x0A becomes "0a" rather
        /// than "a". The length argument only sets the builder's starting capacity and never trims
        /// or extends the output. Characters GB2312 cannot represent are replaced during encoding,
        /// so they all hash alike.
        /// </summary>
        private static string GetMD5bygb2312(string text, int length)
        {
            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] hash = md5.ComputeHash(Encoding.GetEncoding("gb2312").GetBytes(text));
            StringBuilder sb = new StringBuilder(length);
            for (int k = 0; k < hash.Length; k++)
            {
                sb.Append(hash[k].ToString("x").PadLeft(2, '0'));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Requests the supplier's orders waiting for tickets. The signature type follows the xt
        /// setting: "L" signs as type 1, "P" as type 3, and any other value leaves sign empty.
        /// With no supplier key configured, it returns the literal "0000" without contacting the
        /// service, so callers must tell that value apart from an XML response.
        /// </summary>
        public static string GetWaitOutTicketList()
        {
            lh800SettingItem commonItem = BaseSetting.load();

            string sign = string.Empty;
            if (commonItem.xt == "L")
            {
                sign = getSign("1");
            }
            else if (commonItem.xt == "P")
            {
                sign = getSign("3");
            }

            string result = string.Empty;
            if (string.IsNullOrEmpty(commonItem.SupplierKey))
            {
                return "0000";
            }
            else
            {
                // A new WSDL client is created for every call from the service URL; no client is
                // shared between methods.
                WSDL ws = new WSDL(URL_WEBSERVICE);
                object[] myobj = new object[1];
                StringBuilder reqinfo = new StringBuilder();
                reqinfo.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                reqinfo.Append("<tRequest>");
                reqinfo.Append("<machinecode>" + machinecode + "</machinecode>");
                reqinfo.Append("<keyCode>" + commonItem.SupplierKey + "</keyCode>");
                reqinfo.Append("<sign>" + sign + "</sign>");
                reqinfo.Append("<userName>" + commonItem.SupplierName + "</userName>");
                reqinfo.Append("<startOrderTime>2012-11-28 00:00:01</startOrderTime>");
                // The end bound is today's local date plus 23:59:59, so orders placed at any time
                // today are included; the start bound is a constant.
                reqinfo.Append("<endOrderTime>" + DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59</endOrderTime>");
                reqinfo.Append("</tRequest>");
                myobj[0] = reqinfo.ToString();
                string methodName = "GetWaitOutTicketList";
                // The response is returned unparsed, and any exception from Invoke reaches the
                // caller.
                result = ws.Invoke(methodName, myobj).ToString();
                return result;
            }
        }
        /// <summary>
        /// Asks the service to lock one order. It always signs as type 1 with the supplier key and
        /// name, whatever xt says, and returns the raw response XML.
        /// </summary>
        public static string LockOrders(string orderno)
        {
            lh800SettingItem commonItem = BaseSetting.load();

            string sign = getSign("1");
            string result = string.Empty;
            WSDL ws = new WSDL(URL_WEBSERVICE);
            object[] myobj = new object[1];
            StringBuilder reqinfo = new StringBuilder();
            reqinfo.Append("<?xml version=\"1.0\" encoding=\"GB2312\"?>");
            reqinfo.Append("<tRequest>");
            reqinfo.Append("<machinecode>" + machinecode + "</machinecode>");
            reqinfo.Append("<keyCode>" + commonItem.SupplierKey + "</keyCode>");
            reqinfo.Append("<sign>" + sign + "</sign>");
            reqinfo.Append("<userName>" + commonItem.SupplierName + "</userName>");
            reqinfo.Append("<orderNo>" + orderno + "</orderNo>");
            reqinfo.Append("</tRequest>");
            myobj[0] = reqinfo.ToString();
            string methodName = "LockOrders";
            result = ws.Invoke(methodName, myobj).ToString();
            return result;
        }
        /// <summary>
        /// Reduces the LockOrders response to a flag that is true only when an isSuccess element
        /// has text equal to TRUE, ignoring case. A missing element, any other text or an
        /// unparsable response all give false. The service call runs before the try block, so
        /// network or invoke errors still throw instead of returning false.
        /// </summary>
        public static bool BoolLockOrders(string orderno)
        {
            string str = LockOrders(orderno);
            XmlDocument xmldoc = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities referenced by the
            // response.
            xmldoc.XmlResolver = null;
            try
            {
                xmldoc.LoadXml(str);
                // The // path searches the whole document rather than only the root's children, so
                // the first isSuccess at any depth decides the result.
                XmlNode xntmp = xmldoc.DocumentElement.SelectSingleNode("//isSuccess");
                if (xntmp == null)
                {
                    return false;
                }
                else
                {
                    if (xntmp.InnerText.ToUpper() == "TRUE")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Sends the same supplier-signed body as LockOrders, but to the UnlockOrders service
        /// method.
        /// </summary>
        public static string UnlockOrders(string orderno)
        {
            lh800SettingItem commonItem = BaseSetting.load();
            string sign = getSign("1");
            string result = string.Empty;
            WSDL ws = new WSDL(URL_WEBSERVICE);
            object[] myobj = new object[1];
            StringBuilder reqinfo = new StringBuilder();
            reqinfo.Append("<?xml version=\"1.0\" encoding=\"GB2312\"?>");
            reqinfo.Append("<tRequest>");
            reqinfo.Append("<machinecode>" + machinecode + "</machinecode>");
            reqinfo.Append("<keyCode>" + commonItem.SupplierKey + "</keyCode>");
            reqinfo.Append("<sign>" + sign + "</sign>");
            reqinfo.Append("<userName>" + commonItem.SupplierName + "</userName>");
            reqinfo.Append("<orderNo>" + orderno + "</orderNo>");
            reqinfo.Append("</tRequest>");
            myobj[0] = reqinfo.ToString();
            string methodName = "UnlockOrders";
            result = ws.Invoke(methodName, myobj).ToString();
            return result;
        }
        /// <summary>
        /// Uses the same success test as BoolLockOrders and also writes an info log entry. Success
        /// logs the order number; a false flag logs the full response; a parse failure logs the raw
        /// text. A missing isSuccess element returns false without logging.
        /// </summary>
        public static bool BoolUnlockOrders(string orderno)
        {
            string str = UnlockOrders(orderno);
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            try
            {
                xmldoc.LoadXml(str);
                XmlNode xntmp = xmldoc.DocumentElement.SelectSingleNode("//isSuccess");
                if (xntmp == null)
                {
                    return false;
                }
                else
                {
                    if (xntmp.InnerText.ToUpper() == "TRUE")
                    {
                        GARVENEX.CommonFunction.Logger.Info("[" + orderno + "]解锁订单成功");
                        return true;
                    }
                    else
                    {
                        GARVENEX.CommonFunction.Logger.Info("[" + orderno + "]解锁订单失败：" + str);
                        return false;
                    }
                }
            }
            catch
            {
                GARVENEX.CommonFunction.Logger.Info("[" + orderno + "]解锁订单异常：" + str);
                return false;
            }
        }
        /// <summary>
        /// Reports issued tickets for an order from two pipe-separated lists matched by position.
        /// For example, psgs "A|B" with tktnos "111|222" yields two ticketno entries: id 1 with A
        /// and 111, and id 2 with B and 222. The passenger list drives the loop, so tktnos needs at
        /// least as many entries as psgs or an IndexOutOfRangeException is thrown; extra ticket
        /// numbers are ignored. ticketprice is always sent empty in this overload.
        /// </summary>
        public static string OutTicketByOrderNo(string orderno, string bigpnr, string smallpnr, string psgs, string tktnos)
        {
            lh800SettingItem commonItem = BaseSetting.load();
            string sign = getSign("1");
            string result = string.Empty;
            WSDL ws = new WSDL(URL_WEBSERVICE);
            object[] myobj = new object[1];
            StringBuilder reqinfo = new StringBuilder();
            reqinfo.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            reqinfo.Append("<tRequest>");
            reqinfo.Append("<machinecode>" + machinecode + "</machinecode>");
            reqinfo.Append("<keyCode>" + commonItem.SupplierKey + "</keyCode>");
            reqinfo.Append("<sign>" + sign + "</sign>");
            reqinfo.Append("<userName>" + commonItem.SupplierName + "</userName>");
            reqinfo.Append("<orderNo>" + orderno + "</orderNo>");
            reqinfo.Append("<bigpnr>" + bigpnr + "</bigpnr>");
            reqinfo.Append("<smallpnr>" + smallpnr + "</smallpnr>");
            reqinfo.Append("<ticketnos>");
            // Split keeps empty entries, so an empty psgs still produces one passenger entry with
            // an empty name and an empty ticket number.
            string[] psgArr = psgs.Split('|');
            string[] tktArr = tktnos.Split('|');
            for (int j = 0; j < psgArr.Length; j++)
            {
                reqinfo.Append("<ticketno>");
                // Ids are 1-based positions within this request, not values supplied by the
                // caller.
                reqinfo.Append("<id>" + (j + 1).ToString() + "</id>");
                reqinfo.Append("<pname>" + psgArr[j].Trim() + "</pname>");
                reqinfo.Append("<tno>" + tktArr[j].Trim() + "</tno>");
                reqinfo.Append("<ticketprice></ticketprice>");
                reqinfo.Append("</ticketno>");
            }
            reqinfo.Append("</ticketnos>");
            reqinfo.Append("</tRequest>");
            myobj[0] = reqinfo.ToString();
            string methodName = "OutTicketByOrderNo";
            result = ws.Invoke(methodName, myobj).ToString();
            return result;
        }

        /// <summary>
        /// Applies the shared isSuccess rule to the pipe-list overload. Invoke errors and
        /// list-length mismatches are raised before the try block, so they throw rather than return
        /// false.
        /// </summary>
        public static bool BoolOutTicketByOrderNo(string orderno, string bigpnr, string smallpnr, string psgs, string tktnos)
        {
            string str = OutTicketByOrderNo(orderno, bigpnr, smallpnr, psgs, tktnos);
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            try
            {
                xmldoc.LoadXml(str);
                XmlNode xntmp = xmldoc.DocumentElement.SelectSingleNode("//isSuccess");
                if (xntmp == null)
                {
                    return false;
                }
                else
                {
                    if (xntmp.InnerText.ToUpper() == "TRUE")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 订单出票成功
        /// </summary>
        public static string OutTicketByOrderNo(CarrierClass.PNRQueueInfo pqi)
        {
            // Builds the issue request from a queue item instead of pipe lists. orderNo, big PNR
            // and small PNR come from pqi, and one ticketno entry is written per lcti element with
            // its name and ticket number trimmed.
            lh800SettingItem commonItem = BaseSetting.load();
            string sign = getSign("1");
            string result = string.Empty;
            WSDL ws = new WSDL(URL_WEBSERVICE);
            object[] myobj = new object[1];
            StringBuilder reqinfo = new StringBuilder();
            reqinfo.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            reqinfo.Append("<tRequest>");
            reqinfo.Append("<machinecode>" + machinecode + "</machinecode>");
            reqinfo.Append("<keyCode>" + commonItem.SupplierKey + "</keyCode>");
            reqinfo.Append("<sign>" + sign + "</sign>");
            reqinfo.Append("<userName>" + commonItem.SupplierName + "</userName>");
            reqinfo.Append("<orderNo>" + pqi.PlatformOrderNo + "</orderNo>");
            reqinfo.Append("<bigpnr>" + pqi.PNR + "</bigpnr>");
            reqinfo.Append("<smallpnr>" + pqi.SmallPNR + "</smallpnr>");
            reqinfo.Append("<ticketnos>");
            // An empty lcti still sends an empty ticketnos element. A null lcti, name or tktno
            // throws NullReferenceException while the request is being built.
            for (int j = 0; j < pqi.lcti.Count; j++)
            {
                reqinfo.Append("<ticketno>");
                reqinfo.Append("<id>" + (j + 1).ToString() + "</id>");
                reqinfo.Append("<pname>" + pqi.lcti[j].name.Trim() + "</pname>");
                reqinfo.Append("<tno>" + pqi.lcti[j].tktno.Trim() + "</tno>");
                // The same selectPolicy ticketprice is repeated on every passenger entry; without
                // a selected policy the price is left empty, as in the other overload.
                if (pqi.selectPolicy != null)
                {
                    reqinfo.Append("<ticketprice>" + pqi.selectPolicy.ticketprice + "</ticketprice>");
                }
                else
                {
                    reqinfo.Append("<ticketprice></ticketprice>");
                }
                reqinfo.Append("</ticketno>");
            }
            reqinfo.Append("</ticketnos>");
            reqinfo.Append("</tRequest>");
            myobj[0] = reqinfo.ToString();
            string methodName = "OutTicketByOrderNo";
            result = ws.Invoke(methodName, myobj).ToString();
            return result;
        }
        /// <summary>
        /// Applies the shared isSuccess rule to the queue-item overload; errors while building or
        /// sending the request propagate.
        /// </summary>
        public static bool BoolOutTicketByOrderNo(CarrierClass.PNRQueueInfo pqi)
        {
            string str = OutTicketByOrderNo(pqi);
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            try
            {
                xmldoc.LoadXml(str);
                XmlNode xntmp = xmldoc.DocumentElement.SelectSingleNode("//isSuccess");
                if (xntmp == null)
                {
                    return false;
                }
                else
                {
                    if (xntmp.InnerText.ToUpper() == "TRUE")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Sends a supplier refusal for one order, signed as type 1, together with the caller's
        /// free-text remark.
        /// </summary>
        public static string RefuseOutTicketByOrder(string orderno,string remark)
        {
            lh800SettingItem commonItem = BaseSetting.load();
            string sign = getSign("1");
            string result = string.Empty;
            WSDL ws = new WSDL(URL_WEBSERVICE);
            object[] myobj = new object[1];
            StringBuilder reqinfo = new StringBuilder();
            reqinfo.Append("<?xml version=\"1.0\" encoding=\"GB2312\"?>");
            reqinfo.Append("<tRequest>");
            reqinfo.Append("<machinecode>" + machinecode + "</machinecode>");
            reqinfo.Append("<keyCode>" + commonItem.SupplierKey + "</keyCode>");
            reqinfo.Append("<sign>" + sign + "</sign>");
            reqinfo.Append("<userName>" + commonItem.SupplierName + "</userName>");
            reqinfo.Append("<orderNo>" + orderno + "</orderNo>");
            reqinfo.Append("<remark>" + System.Security.SecurityElement.Escape(remark) + "</remark >");
            reqinfo.Append("</tRequest>");
            myobj[0] = reqinfo.ToString();
            string methodName = "RefuseOutTicketByOrder";
            result = ws.Invoke(methodName, myobj).ToString();
            return result;
        }
        /// <summary>
        /// Applies the shared isSuccess rule to the refusal response; invoke errors propagate.
        /// </summary>
        public static bool BoolRefuseOutTicketByOrder(string orderno, string remark)
        {
            string str = RefuseOutTicketByOrder(orderno, remark);
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            try
            {
                xmldoc.LoadXml(str);
                XmlNode xntmp = xmldoc.DocumentElement.SelectSingleNode("//isSuccess");
                if (xntmp == null)
                {
                    return false;
                }
                else
                {
                    if (xntmp.InnerText.ToUpper() == "TRUE")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 链接到登录页面
        /// </summary>
        public static string GetLoginUrl()
        {
            // Unlike the other links, this one carries no key, name or signature, only the machine
            // code.
            return URL_HOST + "UserLogin/Login.aspx?Machinecode=" + machinecode;
        }
        /// <summary>
        /// Queries the WMI network adapter configurations and returns the MacAddress of the first
        /// adapter whose IPEnabled is True, in the order WMI enumerates them. Any failure,
        /// including a missing property, is swallowed and yields an empty string. That empty value
        /// then flows unchanged into every signature and request.
        /// </summary>
        private static string GetMacha()
        {
            string macha = "";
            try
            {
                System.Management.ManagementClass mc = new System.Management.ManagementClass("Win32_NetworkAdapterConfiguration");
                System.Management.ManagementObjectCollection moc = mc.GetInstances();
                foreach (System.Management.ManagementObject mo in moc)
                {
                    if (mo["IPEnabled"].ToString() == "True")
                    {
                        macha = mo["MacAddress"].ToString();
                        break;
                    }
                }
            }
            catch { }
            return macha;
        }
        /// <summary>
        ///  链接到出票页面（供票方）
        /// </summary>
        public static string GetSupplierUrl(string TitleType)
        {
            return GetUrl("1", TitleType);
        }
        /// <summary>
        /// 链接到出票页面（供票方,分销）
        /// </summary>
        public static string GetSupplierUrl_fx(string TitleType)
        {
            // Type 3 signs and identifies with the same supplier key and name as type 1, so the
            // resulting link differs from GetSupplierUrl only in its CompanyType value.
            return GetUrl("3", TitleType);
        }
        /// <summary>
        /// 链接到出票页面（供票方）
        /// </summary>
        public static string GetUrl(string userType, string TitleType)
        {
            // Builds a signed index.aspx link with KeyCode and UserName for the chosen side,
            // followed by sign, CompanyType, TitleType and Machinecode. Types 1 and 3 use supplier
            // credentials and types 2 and 4 use buyer credentials; any other type omits both, so
            // the query begins with &sign=. The signature uses the same userType, so its inputs
            // match the credentials in the link.
            lh800SettingItem commonItem = BaseSetting.load();
            string sign = getSign(userType);

            // An empty TitleType yields an empty string instead of a link, although the settings
            // load and signature above have already run.
            if (string.IsNullOrEmpty(TitleType)) return "";
            string temps = string.Empty;
            if (userType == "1" || userType == "3")
            {
                temps = temps + "KeyCode=" + commonItem.SupplierKey;
                temps = temps + "&UserName=" + commonItem.SupplierName;
            }
            else if (userType == "2" || userType == "4")
            {
                temps = temps + "KeyCode=" + commonItem.BuyerKey;
                temps = temps + "&UserName=" + commonItem.BuyerName;
            }
            temps = temps + "&sign=" + sign;
            temps = temps + "&CompanyType=" + userType;
            temps = temps + "&TitleType=" + TitleType;
            temps = temps + "&Machinecode=" + machinecode;
            // For example, GetUrl("1", "X") gives the host followed by
            // index.aspx?KeyCode=k&UserName=n&sign=S&CompanyType=1&TitleType=X&Machinecode=m.
            temps = URL_HOST + "index.aspx?" + temps;
            return temps;
        }
        /// <summary>
        /// 链接到查订单页面（合作方）
        /// </summary>
        public static string GetBuyerUrl(string TitleType)
        {
            // Uses buyer type 2 only when no supplier key is set. An account that has a supplier
            // key always gets a supplier type 1 link, even through this entry point.
            lh800SettingItem commonItem = BaseSetting.load();
            if (string.IsNullOrEmpty(commonItem.SupplierKey))
            {
                return GetUrl("2", TitleType);
            }
            else
            {
                return GetUrl("1", TitleType);
            }
        }
        /// <summary>
        /// 链接到查订单页面（合作方）
        /// </summary>
        public static string GetBuyerUrl_fx(string TitleType)
        {
            // Makes the same choice as GetBuyerUrl, but between the types 4 and 3: type 4 without
            // a supplier key, type 3 with one.
            lh800SettingItem commonItem = BaseSetting.load();
            if (string.IsNullOrEmpty(commonItem.SupplierKey))
            {
                return GetUrl("4", TitleType);
            }
            else
            {
                return GetUrl("3", TitleType);
            }
        }
        /// <summary>
        /// 链接到查订单页面（合作方）
        /// </summary>
        public static string GetBuyerUrl_jxfx(string TitleType)
        {
            // Reaches the same result as GetBuyerUrl_fx with the condition inverted: a configured
            // supplier key gives type 3, otherwise type 4.
            lh800SettingItem commonItem = BaseSetting.load();
            if (!string.IsNullOrEmpty(commonItem.SupplierKey))
            {
                return GetUrl("3", TitleType);
            }
            else
            {
                return GetUrl("4", TitleType);
            }
        }
        /// <param name="userType">1供票，2，合作</param>
        /// <param name="status">0:预定失败   1:等待支付    2:等待出票    3:出票成功   4:取消成功
        ///                      11:待申请    12:申请失败   13:申请成功
        ///                      20:退票申请  21:等待退款   22:退票完成
        ///                      30:改期升舱订单              31:签转订单
        ///                      32:提交变更(改升签)申请      33:等待变更(改升)申请支付
        ///                      34:申请变更(改升签)支付成功  35:变更(改升签)完成
        ///                      36:取消变更(改升签)申请      37:变更(改升签)失败
        ///                      40:自动出票中                41:自动出票失败
        ///                      50:申请拒单 51:同意拒单 5：处理中</param>
        public static string GetOrders(string userType, int orderNum, string status)
        {
            // Calls SelectAllOrders with orderNum as count and the given status code. It
            // identifies as the supplier for types 1 and 3 and as the buyer for types 2 and 4;
            // other types send no keyCode or userName. userType is also sent as its own element,
            // and the raw XML is returned for GetOrdersTable or other callers.
            lh800SettingItem commonItem = BaseSetting.load();
            string sign = getSign(userType);

            string result = string.Empty;
            WSDL ws = new WSDL(URL_WEBSERVICE);
            object[] myobj = new object[1];
            StringBuilder reqinfo = new StringBuilder();
            reqinfo.Append("<?xml version=\"1.0\" encoding=\"GB2312\"?>");
            reqinfo.Append("<tRequest>");
            reqinfo.Append("<machinecode>" + machinecode + "</machinecode>");
            if (userType == "1" || userType == "3")
            {
                reqinfo.Append("<keyCode>" + commonItem.SupplierKey + "</keyCode>");
                reqinfo.Append("<userName>" + commonItem.SupplierName + "</userName>");
            }
            else if (userType == "2" || userType == "4")
            {
                reqinfo.Append("<keyCode>" + commonItem.BuyerKey + "</keyCode>");
                reqinfo.Append("<userName>" + commonItem.BuyerName + "</userName>");
            }
            reqinfo.Append("<sign>" + sign + "</sign>");
            reqinfo.Append("<userType>" + userType + "</userType>");
            reqinfo.Append("<count>" + orderNum.ToString() + "</count >");
            reqinfo.Append("<status>" + status + "</status>");
            reqinfo.Append("</tRequest>");
            myobj[0] = reqinfo.ToString();
            string methodName = "SelectAllOrders";
            result = ws.Invoke(methodName, myobj).ToString();
            return result;
        }
        /// <summary>
        /// 供应商接单信息
        /// </summary>
        public static string GetOrderMsg(string userType, string orderno)
        {
            // Reads an order's remarks through SelectOrderRemark with remarkType 7 and userType -1
            // fixed. Types 1 and 3 send supplier credentials, and every other value falls through
            // to buyer credentials. getSign, however, signs values outside 1 to 4 with empty
            // credentials.
            lh800SettingItem commonItem = BaseSetting.load();
            string sign = getSign(userType);

            string result = string.Empty;
            WSDL ws = new WSDL(URL_WEBSERVICE);
            object[] myobj = new object[1];
            StringBuilder reqinfo = new StringBuilder();
            reqinfo.Append("<?xml version=\"1.0\" encoding=\"GB2312\"?>");
            reqinfo.Append("<tRequest>");
            reqinfo.Append("<machinecode>" + machinecode + "</machinecode>");
            if (userType == "1" || userType == "3")
            {
                reqinfo.Append("<keyCode>" + commonItem.SupplierKey + "</keyCode>");
                reqinfo.Append("<userName>" + commonItem.SupplierName + "</userName>");
            }
            else
            {
                reqinfo.Append("<keyCode>" + commonItem.BuyerKey + "</keyCode>");
                reqinfo.Append("<userName>" + commonItem.BuyerName + "</userName>");
            }
            reqinfo.Append("<sign>" + sign + "</sign>");
            reqinfo.Append("<orderNo>" + orderno + "</orderNo>");
            reqinfo.Append("<remarkType>7</remarkType>");
            reqinfo.Append("<userType>-1</userType>");
            reqinfo.Append("</tRequest>");
            myobj[0] = reqinfo.ToString();
            string methodName = "SelectOrderRemark";
            result = ws.Invoke(methodName, myobj).ToString();
            return result;
        }
        /// <summary>
        /// 无法出票时供应商修改订单信息
        /// </summary>
        /// <param name="userType">1采购商2供应商</param>
        public static string SendOrderMsg(string orderno,  string setOrderStatus, string msg, string userType)
        {
            // Always identifies as the buyer account, signing as type 2 with BuyerKey and
            // BuyerName. The userType argument is only copied into its own element and does not
            // change the credentials. setOrderStatus and msg go to SetOutTicket as the requested
            // status and the reason text.
            lh800SettingItem commonItem = BaseSetting.load();
            string sign = getSign("2");

            string result = string.Empty;
            WSDL ws = new WSDL(URL_WEBSERVICE);
            object[] myobj = new object[1];
            StringBuilder reqinfo = new StringBuilder();
            reqinfo.Append("<?xml version=\"1.0\" encoding=\"GB2312\"?>");
            reqinfo.Append("<tRequest>");
            reqinfo.Append("<machinecode>" + machinecode + "</machinecode>");
            reqinfo.Append("<keyCode>" + commonItem.BuyerKey + "</keyCode>");
            reqinfo.Append("<sign>" + sign + "</sign>");
            reqinfo.Append("<userName>" + commonItem.BuyerName + "</userName>");
            reqinfo.Append("<orderNo>" + orderno + "</orderNo>");
            reqinfo.Append("<noOutTicketReason>" + System.Security.SecurityElement.Escape(msg) + "</noOutTicketReason>");
            reqinfo.Append("<setOrderStatus>" + setOrderStatus + "</setOrderStatus>");
            reqinfo.Append("<userType>" + userType + "</userType>");
            reqinfo.Append("</tRequest>");
            myobj[0] = reqinfo.ToString();
            string methodName = "SetOutTicket";
            result = ws.Invoke(methodName, myobj).ToString();
            return result;
        }
        /// <summary>
        /// 供应商回复无法出票的违规信息申诉
        /// </summary>
        public static string SupplierSendOrderMsg(string orderno, string msg)
        {
            // Adds a remark of type 7 through AddOrderRemark, signed as the supplier with type 1,
            // while the request's userType element is fixed at 4.
            lh800SettingItem commonItem = BaseSetting.load();
            string sign = getSign("1");

            string result = string.Empty;
            WSDL ws = new WSDL(URL_WEBSERVICE);
            object[] myobj = new object[1];
            StringBuilder reqinfo = new StringBuilder();
            reqinfo.Append("<?xml version=\"1.0\" encoding=\"GB2312\"?>");
            reqinfo.Append("<tRequest>");
            reqinfo.Append("<machinecode>" + machinecode + "</machinecode>");
            reqinfo.Append("<keyCode>" + commonItem.SupplierKey + "</keyCode>");
            reqinfo.Append("<sign>" + sign + "</sign>");
            reqinfo.Append("<userName>" + commonItem.SupplierName + "</userName>");
            reqinfo.Append("<orderNo>" + orderno + "</orderNo>");
            reqinfo.Append("<remark>" + System.Security.SecurityElement.Escape(msg) + "</remark>");
            reqinfo.Append("<remarkType>7</remarkType>");
            reqinfo.Append("<userType>4</userType>");
            reqinfo.Append("</tRequest>");
            myobj[0] = reqinfo.ToString();
            string methodName = "AddOrderRemark";
            result = ws.Invoke(methodName, myobj).ToString();
            return result;
        }


        /// <summary>
        /// 列出订单列表
        /// </summary>
        public static DataTable GetOrdersTable(string userType, int orderNum, string status)
        {
            // Turns a SelectAllOrders response into the order table. Every failure returns the
            // same empty DataTable with no columns: an exception from the call, unparsable XML, a
            // missing resultCode or description, a code other than 00000, no orders element, or no
            // order children. The result alone therefore cannot tell an error from an empty list.
            DataTable rtntable = new DataTable();
            string xml = "";
            try
            {
                xml = GetOrders(userType, orderNum, status);
            }
            catch
            {
                return rtntable;
            }
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.LoadXml(xml);
            }
            catch
            {
                return rtntable;
            }

            XmlNode resultInfo = doc.DocumentElement.SelectSingleNode("//resultInfo/resultCode");
            XmlNode resultInfodes = doc.DocumentElement.SelectSingleNode("//resultInfo/description");
            // Both resultCode and description must be present for the response to be accepted, and
            // only the code 00000 counts as success.
            if (resultInfo == null || resultInfodes == null)
            {
                return rtntable;
            }
            else
            {
                if (resultInfo.InnerText != "00000")
                {
                    return rtntable;
                }
            }
            // Orders must be direct order children of the first orders element found anywhere in
            // the document; with none, the empty table is returned.
            resultInfo = doc.DocumentElement.SelectSingleNode("//orders");
            if (resultInfo == null)
            {
                return rtntable;
            }
            else if (resultInfo.SelectNodes("order").Count > 0)
            {
                // Tables and columns come from ReadXmlSchema over the response text, and the rows
                // come from a second read with IgnoreSchema, so only columns set up by the first
                // pass are filled. Each pass needs its own StringReader because the first read
                // consumes it.
                DataSet ds = new DataSet();
                System.IO.StringReader sri;
                using (sri = new System.IO.StringReader(xml))
                {
                    ds.ReadXmlSchema(sri);
                }
                // BeginLoadData suspends notifications, index maintenance and constraints while
                // the rows load, and EndLoadData restores them.
                ds.Tables["order"].BeginLoadData();
                using (sri = new System.IO.StringReader(xml))
                {
                    ds.ReadXml(sri, XmlReadMode.IgnoreSchema);
                }
                ds.Tables["order"].EndLoadData();
                // Both display columns are added after loading, so response data cannot fill them
                // and they start empty in every row.
                ds.Tables["order"].Columns.Add("stateName", typeof(string));
                ds.Tables["order"].Columns.Add("payDisTime", typeof(string));
                for (int j = 0; j < ds.Tables["order"].Rows.Count; j++)
                {
                    for (int i = 0; i < ds.Tables["order"].Columns.Count; i++)
                    {
                        // Every non-empty cell is normalised by removing trailing commas and then
                        // turning the remaining commas into pipes, so "A,B," becomes "A|B".
                        // Multi-value fields therefore reach callers pipe-separated.
                        if (ds.Tables["order"].Rows[j][i].ToString() != "")
                        {
                            ds.Tables["order"].Rows[j][i] = ds.Tables["order"].Rows[j][i].ToString().TrimEnd(',');
                            ds.Tables["order"].Rows[j][i] = ds.Tables["order"].Rows[j][i].ToString().Replace(",", "|");
                        }
                    }
                    //OrderState
                    if (ds.Tables["order"].Rows[j]["status"].ToString() != "")
                    {
                        // An empty status leaves stateName empty; a code with no label appears as
                        // the raw code.
                        ds.Tables["order"].Rows[j]["stateName"] = GetOrderStateName(ds.Tables["order"].Rows[j]["status"].ToString());
                    }
                    // The response must contain status, payTime and reservationTime columns, or
                    // indexing the row by name throws. The block is skipped only when both times
                    // equal the placeholder value compared here.
                    if (ds.Tables["order"].Rows[j]["payTime"].ToString() != "1900-01-01 00:00" ||
                        ds.Tables["order"].Rows[j]["reservationTime"].ToString() != "1900-01-01 00:00")
                    {
                        string cx = string.Empty;
                        DateTime dttmp = DateTime.MinValue;
                        // Status 2 measures from payTime and status 1 from reservationTime. Other
                        // statuses keep MinValue and get no payDisTime. Convert.ToDateTime throws
                        // on an unparsable time, and that exception is not caught here.
                        if (ds.Tables["order"].Rows[j]["status"].ToString() == "2")
                        {
                            dttmp = Convert.ToDateTime(ds.Tables["order"].Rows[j]["payTime"].ToString());
                        }
                        else if (ds.Tables["order"].Rows[j]["status"].ToString() == "1")
                        {
                            dttmp = Convert.ToDateTime(ds.Tables["order"].Rows[j]["reservationTime"].ToString());
                        }
                        if (dttmp != DateTime.MinValue)
                        {
                            DateTime dtnow = DateTime.Now;
                            // Elapsed time is shown in a single unit: minutes under an hour, hours
                            // under a day, days under 30 days, otherwise a fixed over-30-days
                            // text. For example, a payTime 90 minutes ago gives TotalHours 1.5 and
                            // Hours 1, so "1小时"; 45 minutes gives "45分钟".
                            TimeSpan dtcx = dtnow - dttmp;
                            if (dtcx.TotalHours < 1)
                            {
                                cx = dtcx.Minutes.ToString() + "分钟";
                            }
                            else if (dtcx.TotalHours < 24)
                            {
                                cx = dtcx.Hours.ToString() + "小时";
                            }
                            else if (dtcx.Days < 30)
                            {
                                cx = dtcx.Days.ToString() + "天";
                            }
                            else if (dtcx.Days >= 30)
                            {
                                cx = "超过30天";
                            }
                            ds.Tables["order"].Rows[j]["payDisTime"] = cx;
                        }
                    }
                }
                return ds.Tables["order"];
            }
            else return rtntable;

        }
        /// <summary>
        /// Maps a status code to its display label. Null or empty gives an empty string, and any
        /// code without a case is returned unchanged, so callers still see something for unknown
        /// codes.
        /// </summary>
        private static string GetOrderStateName(string state)
        {
            if (string.IsNullOrEmpty(state)) return "";
            switch (state)
            {
                //| 0预定失败   1等待支付 2等待出票 3出票成功 4取消成功 5出票中
                //| 11待申请 12申请失败  13申请成功
                //| 20退票申请 21等待退款  22退票完成
                //| 30改期升舱订单             31签转订单
                //| 32提交变更(改升签)申请          33等待变更(改升)申请支付
                //| 34申请变更(改升签)支付成功    35变更(改升签)完成
                //| 36取消变更(改升签)申请    37变更(改升签)失败
                //| 38取消退票申请
                //| 40自动出票中              41自动出票失败
                //| 50申请拒单   51同意拒单
                //| 52继续出票
                case "0":
                    return "预定失败";
                case "1":
                    return "等待支付";//待支付
                case "2":
                    return "等待出票";
                case "3":
                    return "出票成功";
                case "4":
                    return "取消成功";
                case "11":
                    return "待申请";
                case "12":
                    return "申请失败";
                case "13":
                    return "申请成功";
                case "20":
                    return "退票申请";
                case "21":
                    return "等待退款";
                case "22":
                    return "退票完成";
                case "23":
                    return "出票成功并部分退款";
                case "30":
                    return "改期升舱订单";
                case "31":
                    return "签转订单";
                case "32":
                    return "提交变更(改升签)申请";
                case "33":
                    return "等待变更(改升)申请支付";
                case "34":
                    return "申请变更(改升签)支付成功";
                case "35":
                    return "变更(改升签)完成";
                case "36":
                    return "取消变更(改升签)申请";
                case "37":
                    return "变更(改升签)失败";
                case "24":
                    return "确认退款";
                case "38":
                    return "取消退票申请";
                case "40":
                    return "自动出票中";
                case "41":
                    return "自动出票失败";
                case "5":
                    return "出票处理中";
                case "50":
                    return "申请拒单";
                case "51":
                    return "同意拒单";
                case "52":
                    return "继续出票";
            }
            return state;
        }

        /// <summary>
        /// Builds a signed link to one order. TitleType is ShowDetailBySupplierNO with supplier
        /// credentials for types 1 and 3, and ShowDetailByBuyNo with buyer credentials for types 2
        /// and 4. Any other type gives plain ShowDetail with no KeyCode or UserName, and the query
        /// then starts with &amp;sign=.
        /// </summary>
        public static string GetOrderDetailUrl(string userType, string TOrderId)
        {
            lh800SettingItem commonItem = BaseSetting.load();
            string sign = getSign(userType);
            string temps = "ShowDetail";
            string userinfo = string.Empty;
            if (userType == "1" || userType == "3")
            {
                temps = temps + "BySupplierNO";
                userinfo = userinfo + "KeyCode=" + commonItem.SupplierKey;
                userinfo = userinfo + "&UserName=" + commonItem.SupplierName;
            }
            else if (userType == "2" || userType == "4")
            {
                temps = temps + "ByBuyNo";
                userinfo = userinfo + "KeyCode=" + commonItem.BuyerKey;
                userinfo = userinfo + "&UserName=" + commonItem.BuyerName;
            }
            userinfo = userinfo + "&sign=" + sign;
            userinfo = userinfo + "&CompanyType=" + userType;
            userinfo = userinfo + "&TitleType=" + temps;
            userinfo = userinfo + "&TOrderId=" + TOrderId;
            userinfo = userinfo + "&Machinecode=" + machinecode;
            // For example, GetOrderDetailUrl("2", "T1") gives the host followed by
            // index.aspx?KeyCode=bk&UserName=bn&sign=S&CompanyType=2&TitleType=ShowDetailByBuyNo&TOrderId=T1&Machinecode=m.
            userinfo = URL_HOST + "index.aspx?" + userinfo;
            return userinfo;
        }

        /// <summary>
        /// Payment links always carry the buyer key, the buyer name and a type-2 signature;
        /// userType affects nothing but the CompanyType value.
        /// </summary>
        public static string GetOrderPayUrl(string userType, string TOrderId)
        {
            lh800SettingItem commonItem = BaseSetting.load();
            string sign = getSign("2");
            string temps = "ShowPay";
            string userinfo = string.Empty;
            userinfo = userinfo + "KeyCode=" + commonItem.BuyerKey;
            userinfo = userinfo + "&UserName=" + commonItem.BuyerName;
            userinfo = userinfo + "&sign=" + sign;
            userinfo = userinfo + "&CompanyType=" + userType;
            userinfo = userinfo + "&TitleType=" + temps;
            userinfo = userinfo + "&TOrderId=" + TOrderId;
            userinfo = userinfo + "&Machinecode=" + machinecode;
            userinfo = URL_HOST + "index.aspx?" + userinfo;
            return userinfo;
        }

        /// <summary>
        /// Queries SelectOrderNotice as the supplier, signing as type 1 with userType 1, and
        /// returns the noticeCount text on success. Failures are also returned as strings: fixed
        /// messages, with the raw response or the service description appended for parse and
        /// result-code failures. The return value alone therefore does not separate a count from an
        /// error. Exceptions from the call itself are not caught.
        /// </summary>
        public static string GetNotice()
        {
            lh800SettingItem commonItem = BaseSetting.load();
            string sign = getSign("1");
            string result = string.Empty;
            WSDL ws = new WSDL(URL_WEBSERVICE);
            object[] myobj = new object[1];
            StringBuilder reqinfo = new StringBuilder();
            reqinfo.Append("<?xml version=\"1.0\" encoding=\"GB2312\"?>");
            reqinfo.Append("<tRequest>");
            reqinfo.Append("<machinecode>" + machinecode + "</machinecode>");
            reqinfo.Append("<keyCode>" + commonItem.SupplierKey + "</keyCode>");
            reqinfo.Append("<sign>" + sign + "</sign>");
            reqinfo.Append("<userName>" + commonItem.SupplierName + "</userName>");
            reqinfo.Append("<userType>1</userType>");
            reqinfo.Append("</tRequest>");
            myobj[0] = reqinfo.ToString();
            string methodName = "SelectOrderNotice";
            result = ws.Invoke(methodName, myobj).ToString();
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.LoadXml(result);
            }
            catch (Exception)
            {
                return "加载xml失败！" + result;
            }
            // Uses the same success rule as GetOrdersTable: description must exist even when the
            // code is 00000.
            XmlNode resultInfo = doc.DocumentElement.SelectSingleNode("//resultInfo/resultCode");
            XmlNode resultInfodes = doc.DocumentElement.SelectSingleNode("//resultInfo/description");
            if (resultInfo == null || resultInfodes == null)
            {
                return "节点信息不全[resultCode]";
            }
            else
            {
                if (resultInfo.InnerText != "00000")
                {
                    return "获取信息失败" + resultInfodes.InnerText;
                }
            }
            resultInfo = doc.DocumentElement.SelectSingleNode("//noticeCount");
            if (resultInfo == null)
            {
                return "获取节点失败[noticeCount]";
            }
            return resultInfo.InnerText;
        }
    }
}
