/*
 * Holds the plain objects that carry flight segments, passengers, contacts, fares and order
 * results between booking code and its callers, plus CommTool, a set of static string helpers.
 * Every model class is a set of properties over private fields with no validation, so unset
 * strings and lists stay null and unset decimals and bools keep their default values. commitInfo
 * ties login credentials to exactly one routingInfo, one contactInfo and a list of travellersInfo,
 * and payInInfo extends it with a PaymentIn so one object carries the whole submission. CommTool's
 * date converters go between day-plus-month text and yyyy-MM-dd, its cookie helpers convert
 * between a CookieContainer and a name=value string, and its sort helpers order and join key=value
 * pairs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Net;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.CodeDom.Compiler;
using System.Web.Services.Protocols;
using System.Web.Services;
using System.Data;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Data.SqlClient;
using Carrier.Base;


namespace Carrier.Base
{
    /// <summary>
    /// Fare split for one passenger type; fee_price, tax_price and tktprice are decimals, unlike
    /// the string prices in routingInfo and OrderReply, so sums need no parsing, and nothing here
    /// keeps tktprice consistent with the other two.
    /// </summary>
    public class paxPrice_MU
    {
        private string _paxType;
        private decimal _fee_price;
        private decimal _tax_price;
        private decimal _tktprice;

        public string paxType
        {
            set
            {
                _paxType = value;
            }
            get
            {
                return _paxType;
            }
        }

        public decimal fee_price
        {
            set
            {
                _fee_price = value;
            }
            get
            {
                return _fee_price;
            }
        }


        public decimal tax_price
        {
            set
            {
                _tax_price = value;
            }
            get
            {
                return _tax_price;
            }
        }

        public decimal tktprice
        {
            set
            {
                _tktprice = value;
            }
            get
            {
                return _tktprice;
            }
        }

}

    /// <summary>
    /// One flight segment for display; every value, dates included, is a raw string that is never
    /// parsed here, so its format is whatever the filler supplies, and the marketing and operating
    /// carrier and flight number are kept as separate pairs so one leg can hold both.
    /// </summary>
    public class routingInfo_MU
    {
        private string _airPlane;
        private string _arriveAirport;
        private string _arriveAirportName;
        private string _arriveCity;
        private string _arriveCityName;
        private string _arriveDate;
        private string _arriveTerm;
        private string _cabinCode;
        private string _departAirport;
        private string _departAirportName;
        private string _departCity;
        private string _departCityName;
        private string _departDate;
        private string _departTerm;
        private string _marketCarrier;
        private string _marketFltNo;
        private string _operCarrier;
        private string _operFltNo;
        private string _commentAdt;

        public string airPlane
        {
            set
            {
                _airPlane = value;
            }
            get
            {
                return _airPlane;
            }
        }
        /// <summary>
        /// 到达机场
        /// </summary>
        public string arriveAirport
        {
            set
            {
                _arriveAirport = value;
            }
            get
            {
                return _arriveAirport;
            }
        }
        /// <summary>
        /// 到达机场名称
        /// </summary>
        public string arriveAirportName
        {
            set
            {
                _arriveAirportName = value;
            }
            get
            {
                return _arriveAirportName;
            }
        }

        /// <summary>
        /// 到达城市
        /// </summary>
        public string arriveCity
        {
            set
            {
                _arriveCity = value;
            }
            get
            {
                return _arriveCity;
            }
        }

        /// <summary>
        /// 到达城市名称
        /// </summary>
        public string arriveCityName
        {
            set
            {
                _arriveCityName = value;
            }
            get
            {
                return _arriveCityName;
            }
        }

        /// <summary>
        /// 到达日期
        /// </summary>
        public string arriveDate
        {
            set
            {
                _arriveDate = value;
            }
            get
            {
                return _arriveDate;
            }
        }



        /// <summary>
        /// 到达航站楼
        /// </summary>
        public string arriveTerm
        {
            set
            {
                _arriveTerm = value;
            }
            get
            {
                return _arriveTerm;
            }
        }



        /// <summary>
        /// 舱位代码
        /// </summary>
        public string cabinCode
        {
            set
            {
                _cabinCode = value;
            }
            get
            {
                return _cabinCode;
            }
        }

        /// <summary>
        /// 出发机场
        /// </summary>
        public string departAirport
        {
            set
            {
                _departAirport = value;
            }
            get
            {
                return _departAirport;
            }
        }

        /// <summary>
        /// 出发机场名称
        /// </summary>
        public string departAirportName
        {
            set
            {
                _departAirportName = value;
            }
            get
            {
                return _departAirportName;
            }
        }

        /// <summary>
        /// 出发城市
        /// </summary>
        public string departCity
        {
            set
            {
                _departCity = value;
            }
            get
            {
                return _departCity;
            }
        }

        /// <summary>
        /// 出发城市名称
        /// </summary>
        public string departCityName
        {
            set
            {
                _departCityName = value;
            }
            get
            {
                return _departCityName;
            }
        }

        /// <summary>
        /// 出发日期
        /// </summary>
        public string departDate
        {
            set
            {
                _departDate = value;
            }
            get
            {
                return _departDate;
            }
        }



        /// <summary>
        /// 出发航站楼
        /// </summary>
        public string departTerm
        {
            set
            {
                _departTerm = value;
            }
            get
            {
                return _departTerm;
            }
        }



        /// <summary>
        /// 市场航司
        /// </summary>
        public string marketCarrier
        {
            set
            {
                _marketCarrier = value;
            }
            get
            {
                return _marketCarrier;
            }
        }



        /// <summary>
        /// 市场航班号
        /// </summary>
        public string marketFltNo
        {
            set
            {
                _marketFltNo = value;
            }
            get
            {
                return _marketFltNo;
            }
        }



        /// <summary>
        /// 执行航空公司
        /// </summary>
        public string operCarrier
        {
            set
            {
                _operCarrier = value;
            }
            get
            {
                return _operCarrier;
            }
        }



        /// <summary>
        /// 执飞航班号
        /// </summary>
        public string operFltNo
        {
            set
            {
                _operFltNo = value;
            }
            get
            {
                return _operFltNo;
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string commentAdt
        {
            set
            {
                _commentAdt = value;
            }
            get
            {
                return _commentAdt;
            }
        }
    }


    /// <summary>
    /// Passenger record with one combined paxName; travellersInfo holds the same kind of data with
    /// the name split into first and last parts, so moving between the two means joining or
    /// splitting the name yourself.
    /// </summary>
    public class airPaxInfo_MU
    {
        private string _ffpAirline;
        private string _ffpNo;
        private string _id;
        private string _idNo;
        private string _mobile;
        private string _paxName;
        private string _paxType;
        /// <summary>
        /// 常旅客卡所属航空公司二字代码
        /// </summary>
        public string ffpAirline
        {
            set
            {
                _ffpAirline = value;
            }
            get
            {
                return _ffpAirline;
            }
        }

        /// <summary>
        /// 常旅客卡号
        /// </summary>
        public string ffpNo
        {
            set
            {
                _ffpNo = value;
            }
            get
            {
                return _ffpNo;
            }
        }

        /// <summary>
        /// 证件类型
        /// </summary>
        public string id
        {
            set
            {
                _id = value;
            }
            get
            {
                return _id;
            }
        }

        /// <summary>
        /// 证件号码
        /// </summary>
        public string idNo
        {
            set
            {
                _idNo = value;
            }
            get
            {
                return _idNo;
            }
        }

        /// <summary>
        /// 移动电话
        /// </summary>
        public string mobile
        {
            set
            {
                _mobile = value;
            }
            get
            {
                return _mobile;
            }
        }

        /// <summary>
        /// 乘机人姓名
        /// </summary>
        public string paxName
        {
            set
            {
                _paxName = value;
            }
            get
            {
                return _paxName;
            }
        }

        /// <summary>
        /// 乘机人类型
        /// </summary>
        public string paxType
        {
            set
            {
                _paxType = value;
            }
            get
            {
                return _paxType;
            }
        }
    }

    /// <summary>
    /// Contact with a single contactName, whereas contactInfo carries lastName, firstName and
    /// homePhone instead.
    /// </summary>
    public class contactInfo_MU
    {
        private string _contactEmail;
        private string _contactMobile;
        private string _contactName;

        /// <summary>
        /// 联系人EMAIL
        /// </summary>
        public string contactEmail
        {
            set
            {
                _contactEmail = value;
            }
            get
            {
                return _contactEmail;
            }
        }

        /// <summary>
        /// 联系人电话
        /// </summary>
        public string contactMobile
        {
            set
            {
                _contactMobile = value;
            }
            get
            {
                return _contactMobile;
            }
        }

        /// <summary>
        /// 联系人的昵称
        /// </summary>
        public string contactName
        {
            set
            {
                _contactName = value;
            }
            get
            {
                return _contactName;
            }
        }





    }


    /// <summary>
    /// Order submission. The class never creates ri, ci or tis, so they are null until assigned,
    /// and code that adds travellers must first set tis to a new list or Add will throw. Only one
    /// routingInfo fits, so a submission describes a single segment.
    /// </summary>
    public class commitInfo
    {
        private string _username;
        private string _password;
        private routingInfo _ri;
        private contactInfo _ci;
        private List<travellersInfo> _tis;

        public string username
        {
            set
            {
                _username = value;
            }
            get
            {
                return _username;
            }
        }

        public string password
        {
            set
            {
                _password = value;
            }
            get
            {
                return _password;
            }
        }

        public routingInfo ri
        {
            set
            {
                _ri = value;
            }
            get
            {
                return _ri;
            }
        }
        public contactInfo ci
        {
            set
            {
                _ci = value;
            }
            get
            {
                return _ci;
            }
        }

        public List<travellersInfo> tis
        {
            set
            {
                _tis = value;
            }
            get
            {
                return _tis;
            }
        }
    }

    /// <summary>
    /// Because it inherits commitInfo, one payInInfo carries credentials, route, contact,
    /// travellers and pi together, and it can be passed wherever a commitInfo is expected.
    /// </summary>
    public class payInInfo : commitInfo
    {
        private PaymentIn _pi;

        public PaymentIn pi
        {
            set
            {
                _pi = value;
            }
            get
            {
                return _pi;
            }
        }
    }

    /// <summary>
    /// Compact segment used in submissions; price and flightDate are free strings, so any
    /// arithmetic or date comparison must parse them first, and no format is enforced here.
    /// </summary>
    public class routingInfo
    {
        private string _depCity;
        private string _arrCity;
        private string _flightDate;
        private string _flightno;
        private string _cabin;
        private string _price;

        public string depCity
        {
            set
            {
                _depCity = value;
            }
            get
            {
                return _depCity;
            }
        }

        public string arrCity
        {
            set
            {
                _arrCity = value;
            }
            get
            {
                return _arrCity;
            }
        }

        public string flightDate
        {
            set
            {
                _flightDate = value;
            }
            get
            {
                return _flightDate;
            }
        }

        public string flightno
        {
            set
            {
                _flightno = value;
            }
            get
            {
                return _flightno;
            }
        }

        public string cabin
        {
            set
            {
                _cabin = value;
            }
            get
            {
                return _cabin;
            }
        }

        public string price
        {
            set
            {
                _price = value;
            }
            get
            {
                return _price;
            }
        }

    }








    /// <summary>
    /// Contact attached to a commitInfo submission, with the name held in two parts and an extra
    /// home phone.
    /// </summary>
    public class contactInfo
    {
        private string _contactEmail;
        private string _contactMobile;
        private string _lastName;
        private string _firstName;
        private string _homePhone;
        /// <summary>
        /// 联系人EMAIL
        /// </summary>
        public string contactEmail
        {
            set
            {
                _contactEmail = value;
            }
            get
            {
                return _contactEmail;
            }
        }

        /// <summary>
        /// 联系人电话
        /// </summary>
        public string contactMobile
        {
            set
            {
                _contactMobile = value;
            }
            get
            {
                return _contactMobile;
            }
        }



        /// <summary>
        /// 联系人的昵称
        /// </summary>
        public string lastName
        {
            set
            {
                _lastName = value;
            }
            get
            {
                return _lastName;
            }
        }

        /// <summary>
        /// 联系人
        /// </summary>
        public string firstName
        {
            set
            {
                _firstName = value;
            }
            get
            {
                return _firstName;
            }
        }

        public string homePhone
        {
            set
            {
                _homePhone = value;
            }
            get
            {
                return _homePhone;
            }
        }


    }

    /// <summary>
    /// Traveller entry in commitInfo.tis, one instance per person; every passenger type uses the
    /// same shape because psgType is just a string.
    /// </summary>
    public class travellersInfo
    {
        /// <summary>
        /// 旅客类型
        /// </summary>
        private string _psgType;


        /// <summary>
        /// 旅客名字
        /// </summary>
        private string _psgNameFirst;


        /// <summary>
        /// 旅客姓氏
        /// </summary>
        private string _psgNameLast;

        /// <summary>
        /// 证件类型
        /// </summary>
        private string _idType;


        /// <summary>
        /// 身份证件
        /// </summary>
        private string _idno;


        /// <summary>
        /// 旅客手机号
        /// </summary>
        private string _mobile;


        /// <summary>
        /// 常旅客航空公司
        /// </summary>
        private string _ffpAirline;


        /// <summary>
        /// 常旅客卡号
        /// </summary>
        private string _ffpNo;

        public string psgType
        {
            set
            {
                _psgType = value;
            }
            get
            {
                return _psgType;
            }
        }

        public string psgNameFirst
        {
            set
            {
                _psgNameFirst = value;
            }
            get
            {
                return _psgNameFirst;
            }
        }

        public string psgNameLast
        {
            set
            {
                _psgNameLast = value;
            }
            get
            {
                return _psgNameLast;
            }
        }

        public string idType
        {
            set
            {
                _idType = value;
            }
            get
            {
                return _idType;
            }
        }

        public string idno
        {
            set
            {
                _idno = value;
            }
            get
            {
                return _idno;
            }
        }

        public string mobile
        {
            set
            {
                _mobile = value;
            }
            get
            {
                return _mobile;
            }
        }

        public string ffpAirline
        {
            set
            {
                _ffpAirline = value;
            }
            get
            {
                return _ffpAirline;
            }
        }

        public string ffpNo
        {
            set
            {
                _ffpNo = value;
            }
            get
            {
                return _ffpNo;
            }
        }
    }

    ///<summary>
    ///订单回复
    ///</summary>
    public class OrderReply
    {

        /// <summary>
        /// 是否处理成功
        /// </summary>
        private bool _flag;

        /// <summary>
        /// 航司简称
        /// </summary>
        private string _carrier;

        /// <summary>
        /// 返回信息(处理失败返回原因)
        /// </summary>
        private string _message;

        /// <summary>
        /// 支付额(单成人票,包含机建建设燃油等)
        /// </summary>
        private string _payprice;

        /// <summary>
        /// B2C订单号(提交订单先录流水号)
        /// </summary>
        private string _b2corderno;


        /// <summary>
        /// flag starts false, so a reply that is never filled in reads as a failure; in that case
        /// message is where the reason is expected.
        /// </summary>
        public bool flag
        {
            set
            {
                _flag = value;
            }
            get
            {
                return _flag;
            }
        }

        public string carrier
        {
            set
            {
                _carrier = value;
            }
            get
            {
                return _carrier;
            }
        }

        public string message
        {
            set
            {
                _message = value;
            }
            get
            {
                return _message;
            }
        }

        /// <summary>
        /// Kept as a string, so callers must parse it before any arithmetic or comparison.
        /// </summary>
        public string payprice
        {
            set
            {
                _payprice = value;
            }
            get
            {
                return _payprice;
            }
        }

        public string b2corderno
        {
            set
            {
                _b2corderno = value;
            }
            get
            {
                return _b2corderno;
            }
        }

        public string b2borderno { get; set; }
        public string agentrate { get; set; }
        public string allticket { get; set; }
        public string totaltax { get; set; }
        public string discountprice { get; set; }

    }
    
     /// <summary>
     /// City or airport entry; all values, FrequentlyUsed included, are strings, so any yes/no or
     /// ranking meaning of FrequentlyUsed depends on whoever fills it.
     /// </summary>
     public class CaCityItem
    {
        private string _Airport;
        public string Airport
        {
            set { _Airport = value; }
            get { return _Airport; }
        }
        /// <summary>
        /// 拼音简称
        /// </summary>
        private string _Letter;
        public string Letter
        {
            set { _Letter = value; }
            get { return _Letter; }
        }

        private string _LocationCd;
        public string LocationCd
        {
            set { _LocationCd = value; }
            get { return _LocationCd; }
        }
        private string _CountryCd;
        public string CountryCd
        {
            set { _CountryCd = value; }
            get { return _CountryCd; }
        }
        private string _FrequentlyUsed;
        public string FrequentlyUsed
        {
            set { _FrequentlyUsed = value; }
            get { return _FrequentlyUsed; }
        }
    }
    
     /// <summary>
    /// 公共小工具
    /// </summary>
    public class CommTool
    {

        /// <summary>
        /// Turns day+month text such as 09JUL, or day+month+two-digit year such as 19OCT09, into
        /// yyyy-MM-dd. Any exception, for example from a null or too-short input or a date that
        /// cannot be built, is caught and yields an empty string.
        /// </summary>
        public static string GetData(string sData)
        {
            try
            {
                //09JUL 19OCT09 以--天 月 年
                bool flag = false;
                string Year = "";
                string Month = "";
                string Day = "";
                // The first two characters are always the day, so single-digit days must arrive
                // zero-padded; 9JUL is only four characters, the month Substring below overruns
                // it, and the result is an empty string.
                Day = sData.Substring(0, 2);
                // Only a seven-character input carries a year; its last two digits get the prefix
                // 20, so 19OCT09 gives 2009. Any other length borrows the current year and is
                // checked against today further down.
                if (sData.Length == 7)
                {
                    Year = "20" + sData.Substring(5, 2);
                    flag = true;
                }
                else
                {
                    // DateTime.Now is read here and again below, so the same input can give
                    // different results depending on the server clock.
                    Year = System.DateTime.Now.Year.ToString();
                }
                // Characters 2 to 4 are the month; matching is case-sensitive, so only upper-case
                // English abbreviations are mapped to 01 to 12.
                Month = sData.Substring(2, 3);
                if ("JAN" == Month)
                    Month = "01";
                else if ("FEB" == Month)
                    Month = "02";
                else if ("MAR" == Month)
                    Month = "03";
                else if ("APR" == Month)
                    Month = "04";
                else if ("MAY" == Month)
                    Month = "05";
                else if ("JUN" == Month)
                    Month = "06";
                else if ("JUL" == Month)
                    Month = "07";
                else if ("AUG" == Month)
                    Month = "08";
                else if ("SEP" == Month)
                    Month = "09";
                else if ("OCT" == Month)
                    Month = "10";
                else if ("NOV" == Month)
                    Month = "11";
                else if ("DEC" == Month)
                    Month = "12";
                // With an explicit year the string is returned exactly as built, without parsing
                // it.
                if (flag)
                    return Year + "-" + Month + "-" + Day;
                else
                {
                    // Without a year the date is taken as upcoming: parsed at midnight and moved
                    // one day later, it is compared with the current moment, so today still counts
                    // as this year. Example: on 15 Aug, 09JUL becomes 10 Jul at midnight, which is
                    // earlier than now, so the next branch moves it to 09 Jul of next year.
                    if (Convert.ToDateTime(Year + "-" + Month + "-" + Day).AddDays(1) >= System.DateTime.Now)
                        return Year + "-" + Month + "-" + Day;
                    else
                    {
                        DateTime dt = Convert.ToDateTime(Year + "-" + Month + "-" + Day);
                        // Rolled to the same day next year; a 29 Feb parsed in a leap year becomes
                        // 28 Feb because AddYears moves an invalid day to the last day of the
                        // month.
                        dt = dt.AddYears(1);
                        return dt.ToString("yyyy-MM-dd");
                    }
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Opposite direction to GetData's short form: parses any text Convert.ToDateTime accepts
        /// and returns the two-digit day plus the upper-case month, e.g. 2009-07-09 gives 09JUL,
        /// with no year in the result. Text that cannot be parsed returns an empty string; a null
        /// input becomes DateTime.MinValue and yields 01JAN.
        /// </summary>
        public static string GetEtermData(string sData)
        {
            string values = "";
            try
            {
                DateTime dt = Convert.ToDateTime(sData);
                string year = "";
                string month = "";
                string day = "";
                year = dt.Year.ToString().Substring(2);
                // The month is zero-padded first so it matches the two-character keys in the chain
                // below.
                month = dt.Month.ToString().PadLeft(2, '0');
                if ("01" == month)
                    month = "JAN";
                else if ("02" == month)
                    month = "FEB";
                else if ("03" == month)
                    month = "MAR";
                else if ("04" == month)
                    month = "APR";
                else if ("05" == month)
                    month = "MAY";
                else if ("06" == month)
                    month = "JUN";
                else if ("07" == month)
                    month = "JUL";
                else if ("08" == month)
                    month = "AUG";
                else if ("09" == month)
                    month = "SEP";
                else if ("10" == month)
                    month = "OCT";
                else if ("11" == month)
                    month = "NOV";
                else if ("12" == month)
                    month = "DEC";
                // The day is padded to two digits, so 5 becomes 05 and a valid date always
                // produces five characters.
                day = dt.Day.ToString().PadLeft(2, '0');
                values = day + month;
                return values;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Same conversion as GetEtermData but with the month first, e.g. 2009-07-09 gives JUL09;
        /// parse failures also return an empty string.
        /// </summary>
        public static string GetEtermDataForInf(string sData)
        {
            string values = "";
            try
            {
                DateTime dt = Convert.ToDateTime(sData);
                string year = "";
                string month = "";
                string day = "";
                year = dt.Year.ToString().Substring(2);
                month = dt.Month.ToString().PadLeft(2, '0');
                if ("01" == month)
                    month = "JAN";
                else if ("02" == month)
                    month = "FEB";
                else if ("03" == month)
                    month = "MAR";
                else if ("04" == month)
                    month = "APR";
                else if ("05" == month)
                    month = "MAY";
                else if ("06" == month)
                    month = "JUN";
                else if ("07" == month)
                    month = "JUL";
                else if ("08" == month)
                    month = "AUG";
                else if ("09" == month)
                    month = "SEP";
                else if ("10" == month)
                    month = "OCT";
                else if ("11" == month)
                    month = "NOV";
                else if ("12" == month)
                    month = "DEC";
                day = dt.Day.ToString().PadLeft(2, '0');
                // Month-then-day order is the only difference from GetEtermData.
                values =  month+ day;
                return values;
            }
            catch
            {
                return "";
            }
        }

        /// <summary> 
        /// 把字符串使用BASE64编码。 
        /// </summary> 
        public static string EncodeBase64(string src, string charset)
        {

            string o = "";
            // The text becomes bytes in the named encoding before Base64 is applied, e.g. "ab"
            // with utf-8 gives "YWI=". This line sits outside the try, so a null src or an unknown
            // charset name throws to the caller.
            byte[] bytes = Encoding.GetEncoding(charset).GetBytes(src);
            try
            {
                o = Convert.ToBase64String(bytes);
            }
            catch
            {
                o = charset;
            }
            return o;

        }


        /// <summary> 
        /// 把使用BASE64编码的字符串解码。 
        /// </summary> 
        public static string DecodeBase64(string src, string charset)
        {

            string o = "";
            try
            {
                // Decoding must use the same charset that was used for encoding, because the same
                // bytes read with another encoding give different text. Invalid Base64, a null src
                // and an unknown charset all end up in the catch below.
                byte[] bytes = Convert.FromBase64String(src);
                o = Encoding.GetEncoding(charset).GetString(bytes);
            }
            catch
            {
                o = charset;
            }
            return o;
        }

        /// <summary>
        /// 通过CookieConta获取Cookies字符
        /// </summary>
        /// <param name="cc"></param>
        /// <param name="uri"></param>
        /// <returns></returns>
        public static string getCookies(CookieContainer cc, Uri uri)
        {
            string ck = "";
            // Only cookies the container would send to this uri, matched by domain and path, are
            // returned.
            CookieCollection cookieCollection = cc.GetCookies(uri);
            foreach (Cookie nc in cookieCollection)
            {
                // Pairs are joined as name=value with no space after the separator, e.g. a=1;b=2;
                // and the trailing semicolon is removed below.
                ck = ck + nc.Name + "=" + nc.Value + ";";
            }
            // This guard makes an empty container return an empty string instead of calling
            // Substring with a length of -1.
            if (ck != "")
            {
                ck = ck.Substring(0, ck.Length - 1);
            }
            return ck;
        }

        /// <summary>
        /// 通过CookieString获取CookieContainer
        /// </summary>
        /// <param name="cookieStr"></param>
        /// <param name="strurl"></param>
        /// <returns></returns>
        public static CookieContainer getCookieContainer(string cookieStr, string strurl)
        {
            CookieContainer newCc = new CookieContainer();
            // Expects the form getCookies produces. Blank pieces, such as the one after a trailing
            // semicolon, are skipped, and spaces around names and values are trimmed, so "a=1;
            // b=2;" gives two cookies.
            string[] cookie = cookieStr.Split(';');
            foreach (string key in cookie)
            {
                if (!string.IsNullOrEmpty(key.Trim()))
                {
                    string[] kv = key.Split(new char[] { '=' }, 2);
                    Cookie tempCookie = new Cookie(kv[0].Trim().ToString(), kv.Length > 1 ? kv[1].Trim().ToString() : "");
                    // Every cookie gets the same Domain, taken from strurl exactly as given.
                    tempCookie.Domain = strurl;
                    newCc.Add(tempCookie);
                }
            }
            return newCc;
        }


        /// <summary>
        /// string排序（冒泡）
        /// </summary>
        /// <param name="r"></param>
        public static string[] BubbleSort(string[] r)
        {
            //  冒泡排序
            for (int i = 0; i < r.Length; i++)
            {
                //i是趟数
                bool flag = false;
                // Each pass walks from the end down to i and swaps neighbours that are out of
                // order, so the smallest remaining string bubbles to index i. Example: [c, a, b]
                // becomes [a, c, b] after pass 0 and [a, b, c] after pass 1, and pass 2 makes no
                // swap and stops.
                for (int j = r.Length - 2; j >= i; j--)
                {
                    // Ordinal comparison orders by character code regardless of culture, so
                    // upper-case text sorts before lower-case text (Z before a).
                    if (string.CompareOrdinal(r[j + 1], r[j]) < 0)
                    {
                        string temp = r[j + 1];
                        r[j + 1] = r[j];
                        r[j] = temp;
                        flag = true;
                    }
                }
                // An input that is already sorted therefore costs only one pass.
                if (!flag)
                {
                    //如果这一趟没有排序动作，说明已经排好序
                    break;
                }
            }
            // The input array itself is reordered; the return value is that same array, not a
            // copy.
            return r;
        }

        /// <summary>
        /// string排序转化为键值对(冒泡)
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public static string BubbleSortToString(string[] r)
        {
            // Whole entries are compared, not just keys, so when one key is a prefix of another
            // the = takes part: a1=x sorts before a=y because 1 has a lower code than =.
            string[] AsciiSort = BubbleSort(r);
            StringBuilder rSB = new StringBuilder();
            for (int i = 0; i < AsciiSort.Length; i++)
            {
                // Entries with nothing between the first = and the next = or the end are dropped,
                // e.g. [b=2, a=1, c=] gives a=1&b=2.
                if (!string.IsNullOrEmpty(AsciiSort[i].Split('=')[1]))
                {
                    rSB.Append("&" + AsciiSort[i]);
                }
            }
            // Each kept entry was prefixed with &, so cutting the first character leaves a plain
            // &-joined string.
            return rSB.ToString().Substring(1);
        }
    }


    /// <summary>
    /// 城市 全拼 简拼
    /// </summary>
   public class citys
    {
        /// <summary>
        /// 最简洁城市名称
        /// </summary>
        private string _cityname;

        /// <summary>
        /// Plain holder; the class does no lookup between cityname, jp, qp and citycode, so keeping
        /// them consistent is left to whoever fills them.
        /// </summary>
        public string cityname
        {
            get { return _cityname; }
            set { _cityname = value; }
        }


        private string _jp;

        public string jp
        {
            get { return _jp; }
            set { _jp = value; }
        }

        private string _qp;

        public string qp
        {
            get { return _qp; }
            set { _qp = value; }
        }

        private string _citycode;

        public string citycode
        {
            get { return _citycode; }
            set { _citycode = value; }
        }
    }
}
