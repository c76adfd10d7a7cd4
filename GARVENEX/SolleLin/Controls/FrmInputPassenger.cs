/*
 * Collects passenger and contact details for one chosen flight cabin, submits an order through a
 * chain of HTTP posts, and then offers payment. Callers set flightItem, paxList, orderData and
 * WebClient on the shared Instance before the form loads. load() stacks one flight control and one
 * passenger control per paxList entry. btnOK_Click reads those passenger controls back and checks
 * the required fields. It then rebuilds a create-bill JSON from orderData by matching flightItem's
 * flight number, cabin and price, and posts a text-message request, a pre-bill request and a bill
 * request in that order. On success it saves customer records and starts payment on a worker
 * thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Carrier.Base;
using GARVENEX.CommonFunction;
using Common.Helpers;
using Carrier.Base.Model;
using GARVENEX.CommonObject;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GARVENEX.SolleLin.Controls
{
    /// <summary>
    /// 新订单联系人及乘客
    /// </summary>
    public class FrmInputPassenger : Form
    {
        #region 单实例FrmAddOrder
        /// <summary>
        /// Shared form instance handed out by Instance; it is replaced once disposed, so closing
        /// the form and reopening it gives a fresh form with empty inputs.
        /// </summary>
        private static FrmInputPassenger _instance = null;
        /// <summary>
        /// Lock object that serialises creation of the shared instance so two threads cannot each
        /// build a form.
        /// </summary>
        private readonly static object objLock = new object();

        public static FrmInputPassenger Instance
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                // The first check avoids taking the lock when a live instance already exists,
                // which is the common path.
                if (_instance == null || _instance.IsDisposed)
                {
                    lock (objLock)
                    {
                        // This check is repeated inside the lock because another thread may have
                        // created the form between the outer check and acquiring the lock.
                        if (_instance == null || _instance.IsDisposed)
                        {
                            _instance = new FrmInputPassenger();
                        }
                    }
                }
                // Callers must set flightItem, paxList, orderData and WebClient on the returned
                // form before it loads, since load() and btnOK_Click read them without creating
                // them.
                return _instance;
            }
        }
        #endregion
        #region 属性
        /// <summary>
        /// 查询资源时的航班资料
        /// </summary>
        public GARVENEX.Entity.Model.FlightItem flightItem = null;
        
        /// <summary>
        /// 订单数据
        /// </summary>
        public object orderData { get; set; }

        /// <summary>
        /// 客户信息
        /// </summary>
        public List<Passenger> paxList { get; set; }

        /// <summary>
        /// Http通信客户端
        /// </summary>
        public HttpWebClient WebClient { get; set; }

        /// <summary>
        /// 最后的提示消息
        /// </summary>
        public string ExtMsg { get; set; }
        #endregion
        #region 事件
        /// <summary>
        /// 构造函数
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public FrmInputPassenger()
        {
            InitializeComponent();
        }
        #endregion

        #region 方法
        #region 创建订单，加载页面
        /// <summary>
        /// 加载订单基本信息
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void FrmInputPassenger_Load(object sender, EventArgs e)
        {
            // All layout work is in load() so it can also be called directly.
            load();
        }

        /// <summary>
        /// Builds the dynamic part of the form: an optional flight summary, one passenger entry
        /// control per paxList item, and a queued call to the verification-code loader. paxList
        /// must be non-null here or the loop throws; flightItem may be null and then only the
        /// flight control is skipped.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void load()
        {
            //航班信息
            int x = this.panelTop.Location.X;
            // Y position just under the "flight info" header bar, where the flight summary control
            // is placed.
            int ControlBottomY = this.panelTop.Location.Y + this.panelTop.Height;
            if (flightItem != null)
            {
                // The summary control is added to panelOrder, which is AutoSize, so the top
                // section grows to fit it.
                XCtlOrderFlight flightctl = new XCtlOrderFlight();
                flightctl.flightInfo = flightItem;
                flightctl.Location = new Point(x, ControlBottomY);
                this.panelOrder.Controls.Add(flightctl);
                ControlBottomY += flightctl.Height;
            }
            //加载乘机人信息
            x = this.panelPassenger.Location.X;
            // Passenger controls start just below the passenger header bar inside panelPsg,
            // independent of where the flight control ended.
            ControlBottomY = this.panelPassenger.Location.Y + this.panelPassenger.Height;

            // Controls are stacked top to bottom by adding each one's height. For example, with a
            // 29-pixel header at Y 0 and controls 100 pixels high, they land at Y 29, 129 and 229.
            // panelPsg scrolls once they overflow.
            for (int i = 0; i < paxList.Count; i++)
            {
                // Each control gets only the type of its own passenger, so the order and types in
                // paxList decide what the user fills in.
                XCtlOrderPsg pax = new XCtlOrderPsg(new PaxType[] { paxList[i].PaxType });
                pax.Location = new Point(x, ControlBottomY);
                this.panelPsg.Controls.Add(pax);
                ControlBottomY += pax.Height;
            }
            //加载验证码
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(LoadCheckCode));
        }

        /// <summary>
        /// 加载验证码
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        void LoadCheckCode(object state)
        {
            pb_Code_Click(this, EventArgs.Empty);
        }
        #endregion
        #region 控件事件
        /// <summary>
        /// 确认生成订单
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Passengers are read back from the controls in panelPsg's collection order; the
            // header panel is not an XCtlOrderPsg, so the as-cast skips it.
            List<Passenger> pasList = new List<Passenger>();
            XCtlOrderPsg pas;
            foreach (var ctl in this.panelPsg.Controls)
            {
                pas = ctl as XCtlOrderPsg;
                if (pas != null)
                {
                    pasList.Add(pas.GetInputPassengerInfo());
                }
            }

            #region 验证
            // Each passenger needs a family name, a given name, a certificate number and a mobile
            // number. The first gap found shows a message and stops, before the button is disabled
            // or any request is sent.
            foreach (var p in pasList)
            {
                Passenger pax = (Passenger)p;
                if (string.IsNullOrEmpty(pax.FamilyName.Trim()) || string.IsNullOrEmpty(pax.GivenName.Trim()))
                {
                    MessageBox.Show("请输入乘机人姓名！");
                    return;
                }
                if (string.IsNullOrEmpty(pax.CertificateNo.Trim()))
                {
                    MessageBox.Show("请输入乘机人证件号！");
                    return;
                }
                if (string.IsNullOrEmpty(pax.Mobile.Trim()))
                {
                    MessageBox.Show("请输入乘机人手机号码！");
                    return;
                }
            }
            // All three contact fields are required; the contact mobile is also where the
            // verification text is sent later.
            if (string.IsNullOrEmpty(txtContactName.Text.Trim()))
            {
                MessageBox.Show("请输入联系人姓名！");
                return;
            }
            if (string.IsNullOrEmpty(txtContactMobile.Text.Trim()))
            {
                MessageBox.Show("请输入联系人手机！");
                return;
            }
            if (string.IsNullOrEmpty(txtContactEmail.Text.Trim()))
            {
                MessageBox.Show("请输入联系人邮箱！");
                return;
            }
            #endregion
            // The button is disabled so that a second click cannot send the same requests again
            // while this handler runs; every way out of it enables the button again.
            btnOK.Enabled = false;
            
                
                // These are declared outside the first try because the second try block still
                // needs result once the bill has been created.
                string PaymentAmout = "";
                string OrderNo = "";
                string url = string.Empty;
                string result = string.Empty;
                
            try
            {
                // orderData must be a Dictionary<string, object> holding "PassengerJson" and
                // "CreateBilljson" entries. A wrong type or a missing key throws and ends in the
                // catch below, which shows the exception message.
                Dictionary<string, object> dictionary = (Dictionary<string, object>)orderData;
                string PassengerJsonFromJP = dictionary["PassengerJson"].ToString();
                string CreateBilljson = dictionary["CreateBilljson"].ToString();

                string Json_CreateBill = string.Empty;

                //进行转化
                //1.获取机票价格
                //2.排除其他航班的价格,可以通过航班号和舱位名称一起来判断
                JObject JsonObject_Aircraft = (JObject)JsonConvert.DeserializeObject(PassengerJsonFromJP);
                // DateParseHandling.None keeps date-like strings in the re-parsed Data text as
                // plain strings, so the ToString calls below return that text rather than a
                // reformatted DateTime.
                var jsonsetting = new JsonSerializerSettings
                    {
                        DateParseHandling = DateParseHandling.None,
                    };
                JObject Aircraft_Data = (JObject)JsonConvert.DeserializeObject(JsonObject_Aircraft["Data"].ToString(), jsonsetting);


                //读取乘机人信息

                JObject createBill = (JObject)JsonConvert.DeserializeObject(CreateBilljson);
                // Builds one dictionary per passenger in the create-bill JSON. Per-passenger
                // fields are copied, and the top-level CustId, NationCd, Approved, HasInsurance
                // and ProductCode are repeated into every passenger. BackType is fixed at "2" and
                // AppType is empty.
                JToken Jp = createBill["Passengers"];
                List<Dictionary<string, object>> CreateBillPassengers = new List<Dictionary<string, object>>();//建单中的乘机人信息
                foreach (JToken P in Jp)
                {
                    JObject p = (JObject)JsonConvert.DeserializeObject(P.ToString());
                    Dictionary<string, object> ps = new Dictionary<string, object>();
                    ps.Add("Id", Convert.ToInt32(p["Id"].ToString()));
                    ps.Add("Name", (p["Name"]).ToString());
                    ps.Add("PassengerType", (p["PassengerType"]).ToString());
                    ps.Add("Mobile", (p["Mobile"]).ToString());
                    ps.Add("CertType", (p["CertType"]).ToString());
                    ps.Add("CertNo", (p["CertNo"]).ToString());
                    ps.Add("Birthday", (p["Birthday"]).ToString());
                    ps.Add("CustId", (createBill["CustId"]).ToString());//添加了顶层的客户代号
                    ps.Add("NationCd", Convert.ToInt32((createBill["NationCd"]).ToString()));
                    ps.Add("AppType", "");
                    ps.Add("Approved", createBill["Approved"]);
                    ps.Add("BackType", "2");
                    ps.Add("HasInsurance", createBill["HasInsurance"]);
                    ps.Add("ProductCode", (createBill["ProductCode"]).ToString());
                    CreateBillPassengers.Add(ps);
                }


                //创建新数据
                JToken tempFlightInfo = Aircraft_Data["GoTrips"];
                ArrayList PassengerInfo = new ArrayList();
                ArrayList GoTripInfo = new ArrayList();//最后想要的Json的一部分
                foreach (JToken FInfo in tempFlightInfo)
                {
                    if (FInfo["FlightNo"].ToString() == flightItem.FlightNo)
                    {
                        //在第一个节点增加乘机人信息
                        JArray FInfo_Add = FInfo.Value<JArray>("CabinPriceList");
                        JToken Jadd = FInfo["MoreCabinPriceReason"];
                        // The MoreCabinPriceReason token is put at the front of the cabin list, so
                        // the cabin loop below also looks at it as a candidate.
                        FInfo_Add.AddFirst(Jadd);
                        foreach (JToken Cabins in FInfo_Add)
                        {
                            //配对到指定的那个舱位
                            if (Cabins["CabinName"].ToString() == flightItem.CabinPriceItems[0].Cabin)
                            {
                                // The absolute difference is zero only when the prices are equal.
                                // For example, a RealPrice of 580 matches a flightItem price of
                                // 580, but 581 does not and the cabin is skipped.
                                if (Math.Abs(decimal.Parse(Cabins["RealPrice"].ToString()) - flightItem.CabinPriceItems[0].Price) == 0 && Convert.ToInt32(Cabins["Quantity"].ToString()) > 0)
                                {
                                    // GoTripInfo and PassengerInfo are shared across all matches.
                                    // Each further matching cabin appends the policies again and
                                    // adds another trip entry, and Json_CreateBill is overwritten
                                    // with the latest, fuller payload.
                                    foreach (JToken xx in Aircraft_Data["Policies"]["KnowLedgePolicies"])
                                    {
                                        JToken jj = xx;
                                        GoTripInfo.Add(jj);
                                    }
                                    // The passenger name and id come from the first create-bill
                                    // passenger only, so the create-bill JSON must contain at
                                    // least one passenger. Otherwise the index throws and ends in
                                    // the catch below.
                                    var aor = new
                                    {
                                        RechangePolicy = Aircraft_Data["RechangePolicy"].ToString(),
                                        PassengerName = CreateBillPassengers[0]["Name"].ToString(),
                                        PassengerId = CreateBillPassengers[0]["Id"].ToString(),
                                        KnowLedgePolicies = GoTripInfo,
                                        FlightDate = Aircraft_Data["FlightDate"].ToString(),
                                        Birthday = Aircraft_Data["Birthday"],
                                        PassengerType = Aircraft_Data["PassengerType"].ToString(),
                                        Mobile = Aircraft_Data["Mobile"].ToString(),
                                        CertType = Aircraft_Data["CertType"].ToString(),
                                        CertNo = Aircraft_Data["CertNo"].ToString(),
                                        PairId = FInfo["PairId"].ToString(),
                                        PairType = FInfo["PairType"].ToString(),
                                        Sequence = Convert.ToInt32(FInfo["Sequence"].ToString()),
                                        FlightNo = FInfo["FlightNo"].ToString(),
                                        Ditype = FInfo["Ditype"].ToString(),
                                        DepartingTime = FInfo["DepartingTime"].ToString(),
                                        OilTax = FInfo["OilTax"],
                                        AirportTax = FInfo["AirportTax"],
                                        ArrivingTime = FInfo["ArrivingTime"].ToString(),
                                        Distance = Convert.ToInt32(FInfo["Distance"].ToString()),
                                        StopCount = Convert.ToInt32(FInfo["StopCount"].ToString()),
                                        MinPrice = Convert.ToInt32(FInfo["MinPrice"].ToString()),
                                        MaxPrice = Convert.ToInt32(FInfo["MaxPrice"].ToString()),
                                        Name = Cabins["Name"].ToString(),
                                        ProductCode = Cabins["ProductCode"].ToString(),
                                        CanBook = Cabins["CanBook"].ToString(),
                                        CabinName = Cabins["CabinName"].ToString(),
                                        SeatRate = Convert.ToInt32(Cabins["SeatRate"].ToString()),
                                        Season = Cabins["Season"].ToString(),
                                        RealPrice = Convert.ToInt32(Cabins["RealPrice"].ToString()),
                                        FareBasis = Cabins["FareBasis"].ToString(),
                                        CpaVendorCode = Cabins["CpaVendorCode"].ToString(),
                                        DotType = Cabins["DotType"].ToString(),
                                        NeedCertOnBook = Cabins["NeedCertOnBook"].ToString(),
                                        ReasonableChinese = Cabins["ReasonableChinese"].ToString(),
                                        IsCombieChange = Convert.ToBoolean(Cabins["IsCombieChange"].ToString()),
                                        IsCombieRefund = Convert.ToBoolean(Cabins["IsCombieRefund"].ToString()),
                                        HasReimbValue = Convert.ToBoolean(Cabins["HasReimbValue"].ToString()),
                                        ReimbValue = Convert.ToInt32(Cabins["ReimbValue"].ToString()),
                                        IsCheapest = Convert.ToBoolean(Cabins["IsCheapest"].ToString())
                                    };
                                    PassengerInfo.Add(aor);
                                    object none = null;
                                    // Payload for the pre-bill call. Insurances, Contacts and
                                    // Coupons are sent as JSON null.
                                    var pi = new
                                    {
                                        CustId = CreateBillPassengers[0]["CustId"].ToString(),
                                        OrderSource = "B2B",
                                        OrderType = "1",
                                        InsureType = Convert.ToInt32(Aircraft_Data["InsureType"].ToString()),
                                        BackId = Aircraft_Data["BackId"].ToString(),
                                        RechangePolicy = Aircraft_Data["RechangePolicy"].ToString(),
                                        BackType = CreateBillPassengers[0]["BackType"].ToString(),
                                        GoTrips = PassengerInfo,
                                        HasInsurance = Convert.ToBoolean(CreateBillPassengers[0]["HasInsurance"].ToString()),
                                        Passengers = CreateBillPassengers,
                                        NationCd = Convert.ToInt32(CreateBillPassengers[0]["NationCd"].ToString()),
                                        Language = 0,
                                        Insurances = none,
                                        Contacts = none,
                                        IsRt = JsonObject_Aircraft["IsRt"].ToString().ToUpper() == "FALSE" ? 0 : 1,
                                        Coupons = none,
                                        ProductCode = CreateBillPassengers[0]["ProductCode"].ToString()
                                    };
                                    Json_CreateBill = JsonConvert.SerializeObject(pi);
                                }
                            }
                        }
                    }
                }
                // An empty payload means no cabin passed the name, price and quantity checks. The
                // user sees the expected price and the button is enabled again.
                if (string.IsNullOrEmpty(Json_CreateBill))
                {
                    MessageBox.Show("当前舱位剩余数量不足，实际支付价格:" + flightItem.CabinPriceItems[0].Price + "元！");
                    btnOK.Enabled = true;
                    return;
                }
                //调用接口获取短信验证码
                WebClient.Encoding = Encoding.UTF8;
                url = "https://biz.travelsky.com/ticketorder/v1/sendmessage";
                NameValueCollection data_SendMessage = new NameValueCollection()
                    {
                        { 
                            "mobile", txtContactMobile.Text
                        }
                    };
                result = WebClient.PostData(url, data_SendMessage, WebClient.Encoding);
                
               //用正则获取一下发送短信之前的错误提示，如果发送不成功，给出提示并且不执行后面的代码
                Match m = new Regex($"\"OK\":(.*?),", RegexOptions.IgnoreCase | RegexOptions.Singleline).Match(result);
                if(m != null && m.Success && m.Groups[1].Value.Equals("false", StringComparison.OrdinalIgnoreCase))
                {
                    // When present, DataCode is appended to the failure message as the error code.
                    Match mm = new Regex(@"""DataCode"":""(.*?)""", RegexOptions.IgnoreCase | RegexOptions.Singleline).Match(result);
                    string strCol = "";
                    if (mm != null && mm.Success)
                    {
                        strCol = "，错误码：" + mm.Groups[1].Value;
                    }
                    MessageBox.Show("调用短信验证接口返回失败" + strCol);
                    btnOK.Enabled = true;
                    return;
                }
                
                url = "https://biz.travelsky.com/ticketorder/v1.1/createprebill";

                // The pre-bill call posts the payload built above as a single form field.
                NameValueCollection data = new NameValueCollection()
                    {
                        {
                            "CreateBilljson", Json_CreateBill
                        }
                    };
                result = WebClient.PostData(url, data, WebClient.Encoding);
                // The captured value is later parsed as a JSON object: the object up to its first
                // closing brace (PaymentAmount and Orderid hold no nested objects).
                Match match = new Regex($"\"PaymentAmount\":(\\{{.*?\\}})", RegexOptions.IgnoreCase | RegexOptions.Singleline).Match(result);
                string paymentAmount = string.Empty;
                string orderid = string.Empty;
                if (match != null && match.Success)
                {
                    paymentAmount = match.Groups[1].Value;
                }
                match = new Regex($"\"Orderid\":(\\{{.*?\\}})", RegexOptions.IgnoreCase | RegexOptions.Singleline).Match(result);
                if (match != null && match.Success)
                {
                    orderid = match.Groups[1].Value;
                }
                // Both captures must have matched for these objects and the field lookups below to
                // work; otherwise the exception ends in the catch below.
                JObject paymentjson = (JObject)JsonConvert.DeserializeObject(paymentAmount);
                JObject paymentval = (JObject)JsonConvert.DeserializeObject(orderid);
                // Payment details for the final bill call. Field names differ between the pre-bill
                // response and this payload: OrderNum is sent as PaymentNo and PaymentAmout as
                // CustNo, while the contact fields come from the text boxes.
                var cbr = new
                {
                    PaymentNo = paymentjson["OrderNum"].ToString(),
                    CustNo = paymentjson["PaymentAmout"].ToString(),
                    TotalPayAmount = paymentjson["TotalPayAmount"].ToString(),
                    PayKey = paymentjson["PayKey"].ToString(),
                    ContactName = txtContactName.Text,
                    Source = "B2C",
                    IsNeedAppPayAuthCode = paymentjson["IsNeedAppPayAuthCode"].ToString(),
                    OnLineBookingTips = paymentjson["OnLineBookingTips"].ToString(),
                    ContactEmail = txtContactEmail.Text,
                    ContactMobile = txtContactMobile.Text,
                    Nation = paymentjson["Nation"].ToString(),
                    BillPayType = paymentjson["BillPayType"].ToString(),
                    PayWay = paymentjson["PayWay"].ToString(),
                    PayAppType = paymentjson["PayAppType"].ToString(),
                    ZoneType = paymentjson["ZoneType"].ToString(),
                    OrderCorporation = paymentjson["OrderCorporation"].ToString(),
                    CutPrice = paymentjson["CutPrice"].ToString(),
                    PomiseDepartPay = paymentjson["PomiseDepartPay"].ToString(),
                    ProductCode = paymentjson["ProductCode"].ToString()
                };
                string Json_DirectPayInfo = JsonConvert.SerializeObject(cbr);
                // The captured Orderid object is forwarded unchanged as PaymentJson.
                string Json_PayInfo = paymentval.ToString();
                ArrayList alTrvPassengers = new ArrayList();
                foreach (var v in pasList)
                {
                    Passenger pax = (Passenger)v;
                    
                    string CertTypeInt = string.Empty;
                    // Age is measured at the departure date, with the time of day removed, so it
                    // reflects the passenger's age on the day of travel.
                    int age = CaculateAge(pax.Born, Convert.ToDateTime(flightItem.DepartTime.ToString("yyyy-MM-dd")));
                    // Certificate types map to "1" for an ID card, "2" for a passport, "4" for a
                    // military officer card, and "3" for the four grouped types. Any other type
                    // leaves an empty string.
                    if (pax.CertificateType == CertificateType.HomeVisitPermit || pax.CertificateType == CertificateType.StudentCard || pax.CertificateType == CertificateType.TaiwanCompatriotTravelCard || pax.CertificateType == CertificateType.Other)
                    {
                        CertTypeInt = "3";
                    }
                    if (pax.CertificateType == CertificateType.IDCard)
                    {
                        CertTypeInt = "1";
                    }
                    if (pax.CertificateType == CertificateType.Passport)
                    {
                        CertTypeInt = "2";
                    }
                    if (pax.CertificateType == CertificateType.MilitaryOfficerCard)
                    {
                        CertTypeInt = "4";
                    }
                    // ADT maps to "ADULT" and CHD to "CHILD"; any other passenger type is sent as
                    // an empty string.
                    string str = string.Empty;
                    if (pax.PaxType == PaxType.ADT)
                    {
                        str = "ADULT";
                    }
                    else if (pax.PaxType == PaxType.CHD)
                    {
                        str = "CHILD";
                    }
                    //添加乘机人信息，添加顺序：姓名，旅客类型，年龄，证件类型，证件号码
                    var tps = new
                    {
                        Name = pax.FamilyName + pax.GivenName,
                        PassengerType = str,
                        Age = age.ToString(),
                        CertType = CertTypeInt,
                        CertNo = pax.CertificateNo
                    };
                    alTrvPassengers.Add(tps);
                }
                string json_Trvpassengers = JsonConvert.SerializeObject(alTrvPassengers);
                string linktype = "0";
                string linkCharge = "外勤";
                string customType = "1";
                string zoneType = "0";
                // The final call carries the payment JSON, the forwarded order object, the
                // traveller list and fixed values for link type, link charge, zone type and custom
                // type.
                NameValueCollection postData = new NameValueCollection()
                    {
                        { "PaymentJsonAndLanguage", Json_DirectPayInfo },//支付信息都在这里
                        { "PaymentJson", Json_PayInfo },
                        { "TravellerPassenger", json_Trvpassengers },
                        { "linkType", linktype },
                        { "linkCharge", linkCharge },
                        { "zoneType", zoneType },
                        { "customType", customType },
                        { "productCode", "" }
                    };
                url = "https://biz.travelsky.com/ticketorder/v1.1/createbill";
                result = WebClient.PostData(url, postData, WebClient.Encoding);
                // A null response is retried exactly once with the same data; a second null ends
                // the attempt with a failure message.
                if(result == null)
                {
                    result = WebClient.PostData(url, postData, WebClient.Encoding);
                }
                if(result == null)
                {
                    MessageBox.Show("下单失败！");
                    btnOK.Enabled = true;
                    return;
                }
                // The raw response is logged before parsing so it stays available even if parsing
                // fails.
                Logger.Info(result);//记录json
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                btnOK.Enabled = true;
                return;
            }
            // The finally block enables the button on every exit from this second stage, including
            // the early return when Success is "2".
            try
            {
                try
                {
                    JObject JsonObject1 = (JObject)JsonConvert.DeserializeObject(result);
                    //判断是否下单成功
                    if (JsonObject1["Success"].ToString() == "2")
                    {
                        MessageBox.Show(JsonObject1["DataCode"].ToString());
                        return;
                    }
                    //记录订单信息
                    OrderNo = JsonObject1["Result"]["OrderNum"].ToString();
                    PaymentAmout = JsonObject1["Result"]["PaymentAmout"].ToString();

                    //保存客户信息
                    try
                    {
                        // Errors while saving customer records are only logged at debug level, so
                        // the payment prompt below still appears.
                        List<Passenger> PassengerList = pasList;
                        //联系人全部当做乘机人处理
                        ContactInfo contactInfo = new ContactInfo()
                        {
                            FamilyName = txtContactName.Text.Trim(),
                            Email = txtContactEmail.Text.Trim(),
                            Mobile = txtContactMobile.Text.Trim(),
                        };
                        string carrierCode = "CarrierB2B";
                        List<Carrier.Base.Model.CustInfo> custInfoList = new List<Carrier.Base.Model.CustInfo>();
                        CustInfo model = null;
                        if (PassengerList != null)
                        {
                            foreach (Passenger passenger in PassengerList)
                            {
                                // Each passenger and the contact is turned into a customer record
                                // and kept only if it is non-null and ValidateCust returns true;
                                // the kept list is saved in a single call.
                                model = CustInfoBLL.CreateCustInfoFromPassenger(passenger, carrierCode, "00000000-0000-0000-0000-000000000000", OrderNo, Convert.ToDecimal(PaymentAmout));
                                if (model != null)
                                {
                                    if (model.ValidateCust())
                                    {
                                        custInfoList.Add(model);
                                    }
                                }
                            }
                        }
                        if (contactInfo != null)
                        {
                            model = CustInfoBLL.CreateCustInfoFromContactInfo(contactInfo, carrierCode, "00000000-0000-0000-0000-000000000000", OrderNo, Convert.ToDecimal(PaymentAmout));
                            if (model != null)
                            {
                                if (model.ValidateCust())
                                {
                                    custInfoList.Add(model);
                                }
                            }
                        }
                        CustInfoBLL.SaveCust(custInfoList);
                    }
                    catch (Exception ex)
                    {
                        Logger.Debug("B2C航司保存客户信息出错：" + ex);
                    }

                    // Cancel ends the flow with the order created but unpaid; OK builds the
                    // payment request.
                    if (DialogResult.OK == MessageBox.Show("B2B订单号为:" + OrderNo + ",实际支付金额为:" + PaymentAmout  + "元", "订单确认", MessageBoxButtons.OKCancel))
                    {
                        PaymentIn paymentinfo = new PaymentIn();

                        // The paying account comes from the cached B2B payment settings, and the
                        // order number and amount come from the bill response.
                        paymentinfo.payaccount = InfoCache.Cache.b2bPaymentItem.accountno;  //付款账户(不能为空)
                        paymentinfo.b2borderno = OrderNo;             //B2B订单号,或者机加票pnr：
                        paymentinfo.callbackurl = "";               //航司回掉地址
                        paymentinfo.payprice = PaymentAmout;           //金额
                        paymentinfo.platformorderno = "";           //平台单号
                        paymentinfo.pnr = "";                    //分销系统订单号, 无此字段写""
                        paymentinfo.carrier = "9C";                   //航司（查询与下单经 Cache.scal）
                

                        // The wait form is opened before the worker starts. Payment then runs on a
                        // background thread, which does not keep the process alive. The thread is
                        // set to STA before Start because the apartment state cannot be changed
                        // afterwards.
                        GARVENEX.CommonObject.Control.ProgressForm.OpenWaitFormOperate("FrmInputPassenger", "正在支付...");
                        // ticketProcess.payinthread receives the PaymentIn object as its start
                        // parameter.
                        System.Threading.Thread thread1 = new System.Threading.Thread(ticketProcess.payinthread);
                        thread1.IsBackground = true;
                        thread1.SetApartmentState(System.Threading.ApartmentState.STA);
                        thread1.Start(paymentinfo);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("生成订单时发生未知错误！" + ex.Message);
                    Logger.Info("创建订单 error:" + ex);
                    return;
                }
            }
            finally
            {
                this.btnOK.Enabled = true;
            }
        }

        /// <summary>
        /// 点击图片刷新验证码
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void pb_Code_Click(object sender, EventArgs e)
        {
        }
        #endregion
        /// <summary>
        /// 获取成人所需年龄的函数
        /// </summary>
        /// <param name="bornDate">出生日期</param>
        /// <param name="flightDate">飞行日期（这里是顾客下单去输入的飞行日期）</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private int CaculateAge(DateTime bornDate,DateTime flightDate)
        {
            // Whole years from the year difference, less one when the birthday has not yet come by
            // the flight date, and never below zero. For example, born 2015-06-10 and flying
            // 2023-03-01 gives 2023 − 2015 = 8, but 2023-06-10 is after the flight date, so the
            // age is 7. A birth year after the flight year gives 0.
            int age = Math.Max(0,flightDate.Year - bornDate.Year);
            if(age > 0)
            {
                // AddYears moves 29 February to 28 February in non-leap years. So a passenger born
                // 2016-02-29 counts as 7 on 2023-02-28.
                if(bornDate.AddYears(age) > flightDate)
                {
                    age -= 1;
                }
            }
            return age;
        }
        #endregion

        #region 窗体设计
        /// <summary>
        /// Container for designer components, disposed in Dispose.
        /// </summary>
        private IContainer components = null;
        private Panel panelOrder;
        private Panel panelTop;
        private Label label1;
        private Panel panelContact;
        /// <summary>
        /// The verification image, its input box and label9 all start hidden, and btnOK_Click never
        /// reads txtCode.
        /// </summary>
        private PictureBox pb_Code;
        private TextBox txtCode;
        private Label label9;
        private Button btnOK;
        private Label label8;
        private Label label7;
        private TextBox txtContactEmail;
        private Label label6;
        private TextBox txtContactMobile;
        private Label label5;
        private TextBox txtContactName;
        private Label label4;
        private Panel panelCon;
        private Label label3;
        /// <summary>
        /// Holds the passenger header and the XCtlOrderPsg controls that load() adds and
        /// btnOK_Click reads back; AutoScroll lets a long passenger list scroll.
        /// </summary>
        private Panel panelPsg;
        private Panel panelPassenger;
        private Label label2;
        private Label label10;
        private Label label11;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; the base class disposes the child
            // controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the static layout. Controls are added to the form as panelPsg, then panelContact,
        /// then panelOrder. Docking lays out the last-added control first, so panelOrder takes the
        /// top, panelContact the bottom, and panelPsg fills the space between them.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmInputPassenger));
            this.panelOrder = new Panel();
            this.panelTop = new Panel();
            this.label1 = new Label();
            this.panelContact = new Panel();
            this.label10 = new Label();
            this.pb_Code = new PictureBox();
            this.txtCode = new TextBox();
            this.label9 = new Label();
            this.btnOK = new Button();
            this.label8 = new Label();
            this.label7 = new Label();
            this.txtContactEmail = new TextBox();
            this.label6 = new Label();
            this.txtContactMobile = new TextBox();
            this.label5 = new Label();
            this.txtContactName = new TextBox();
            this.label4 = new Label();
            this.panelCon = new Panel();
            this.label3 = new Label();
            this.panelPsg = new Panel();
            this.panelPassenger = new Panel();
            this.label2 = new Label();
            this.label11 = new Label();
            this.panelOrder.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelContact.SuspendLayout();
            ((ISupportInitialize)(this.pb_Code)).BeginInit();
            this.panelCon.SuspendLayout();
            this.panelPsg.SuspendLayout();
            this.panelPassenger.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelOrder
            // 
            this.panelOrder.AutoSize = true;
            this.panelOrder.BackColor = Color.White;
            this.panelOrder.Controls.Add(this.panelTop);
            this.panelOrder.Dock = DockStyle.Top;
            this.panelOrder.Location = new Point(0, 0);
            this.panelOrder.Name = "panelOrder";
            this.panelOrder.Size = new Size(786, 29);
            this.panelOrder.TabIndex = 0;
            // 
            // panelTop
            // 
            this.panelTop.BackColor = SystemColors.ActiveCaption;
            this.panelTop.Controls.Add(this.label1);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Location = new Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new Size(786, 29);
            this.panelTop.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(3, 8);
            this.label1.Name = "label1";
            this.label1.Size = new Size(63, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "航班信息";
            // 
            // panelContact
            // 
            this.panelContact.BackColor = Color.White;
            this.panelContact.Controls.Add(this.label11);
            this.panelContact.Controls.Add(this.label10);
            this.panelContact.Controls.Add(this.pb_Code);
            this.panelContact.Controls.Add(this.txtCode);
            this.panelContact.Controls.Add(this.label9);
            this.panelContact.Controls.Add(this.btnOK);
            this.panelContact.Controls.Add(this.label8);
            this.panelContact.Controls.Add(this.label7);
            this.panelContact.Controls.Add(this.txtContactEmail);
            this.panelContact.Controls.Add(this.label6);
            this.panelContact.Controls.Add(this.txtContactMobile);
            this.panelContact.Controls.Add(this.label5);
            this.panelContact.Controls.Add(this.txtContactName);
            this.panelContact.Controls.Add(this.label4);
            this.panelContact.Controls.Add(this.panelCon);
            this.panelContact.Dock = DockStyle.Bottom;
            this.panelContact.Location = new Point(0, 281);
            this.panelContact.Name = "panelContact";
            this.panelContact.Size = new Size(786, 136);
            this.panelContact.TabIndex = 5;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = Color.Red;
            this.label10.Location = new Point(677, 66);
            this.label10.Name = "label10";
            this.label10.Size = new Size(11, 12);
            this.label10.TabIndex = 26;
            this.label10.Text = "*";
            // 
            // pb_Code
            // 
            this.pb_Code.BorderStyle = BorderStyle.FixedSingle;
            this.pb_Code.Location = new Point(465, 89);
            this.pb_Code.Name = "pb_Code";
            this.pb_Code.Size = new Size(108, 41);
            this.pb_Code.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pb_Code.TabIndex = 25;
            this.pb_Code.TabStop = false;
            this.pb_Code.Visible = false;
            this.pb_Code.Click += new EventHandler(this.pb_Code_Click);
            // 
            // txtCode
            // 
            this.txtCode.BorderStyle = BorderStyle.FixedSingle;
            this.txtCode.ForeColor = Color.White;
            this.txtCode.Location = new Point(396, 103);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new Size(63, 21);
            this.txtCode.TabIndex = 24;
            this.txtCode.Visible = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(350, 108);
            this.label9.Name = "label9";
            this.label9.Size = new Size(53, 12);
            this.label9.TabIndex = 23;
            this.label9.Text = "验证码:";
            this.label9.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = Color.FromArgb(60, 80, 170);
            this.btnOK.Font = new Font("宋体", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.ForeColor = Color.White;
            this.btnOK.Location = new Point(581, 89);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(196, 44);
            this.btnOK.TabIndex = 25;
            this.btnOK.Text = "生成订单";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = Color.Red;
            this.label8.Location = new Point(404, 66);
            this.label8.Name = "label8";
            this.label8.Size = new Size(11, 12);
            this.label8.TabIndex = 21;
            this.label8.Text = "*";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = Color.Red;
            this.label7.Location = new Point(156, 67);
            this.label7.Name = "label7";
            this.label7.Size = new Size(11, 12);
            this.label7.TabIndex = 20;
            this.label7.Text = "*";
            // 
            // txtContactEmail
            // 
            this.txtContactEmail.BorderStyle = BorderStyle.FixedSingle;
            this.txtContactEmail.Location = new Point(514, 62);
            this.txtContactEmail.Name = "txtContactEmail";
            this.txtContactEmail.Size = new Size(157, 21);
            this.txtContactEmail.TabIndex = 19;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(453, 66);
            this.label6.Name = "label6";
            this.label6.Size = new Size(65, 12);
            this.label6.TabIndex = 18;
            this.label6.Text = "联系人邮箱:";
            // 
            // txtContactMobile
            // 
            this.txtContactMobile.BorderStyle = BorderStyle.FixedSingle;
            this.txtContactMobile.Location = new Point(253, 62);
            this.txtContactMobile.Name = "txtContactMobile";
            this.txtContactMobile.Size = new Size(148, 21);
            this.txtContactMobile.TabIndex = 17;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(192, 66);
            this.label5.Name = "label5";
            this.label5.Size = new Size(65, 12);
            this.label5.TabIndex = 16;
            this.label5.Text = "联系人手机:";
            // 
            // txtContactName
            // 
            this.txtContactName.BorderStyle = BorderStyle.FixedSingle;
            this.txtContactName.Location = new Point(53, 62);
            this.txtContactName.Name = "txtContactName";
            this.txtContactName.Size = new Size(100, 21);
            this.txtContactName.TabIndex = 15;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(5, 66);
            this.label4.Name = "label4";
            this.label4.Size = new Size(53, 12);
            this.label4.TabIndex = 14;
            this.label4.Text = "联系人:";
            // 
            // panelCon
            // 
            this.panelCon.BackColor = SystemColors.ActiveCaption;
            this.panelCon.Controls.Add(this.label3);
            this.panelCon.Dock = DockStyle.Top;
            this.panelCon.Location = new Point(0, 0);
            this.panelCon.Name = "panelCon";
            this.panelCon.Size = new Size(786, 29);
            this.panelCon.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(3, 8);
            this.label3.Name = "label3";
            this.label3.Size = new Size(49, 14);
            this.label3.TabIndex = 0;
            this.label3.Text = "联系人";
            // 
            // panelPsg
            // 
            this.panelPsg.AutoScroll = true;
            this.panelPsg.AutoSize = true;
            this.panelPsg.BackColor = Color.White;
            this.panelPsg.Controls.Add(this.panelPassenger);
            this.panelPsg.Dock = DockStyle.Fill;
            this.panelPsg.Location = new Point(0, 29);
            this.panelPsg.Name = "panelPsg";
            this.panelPsg.Size = new Size(786, 252);
            this.panelPsg.TabIndex = 6;
            // 
            // panelPassenger
            // 
            this.panelPassenger.BackColor = SystemColors.ActiveCaption;
            this.panelPassenger.Controls.Add(this.label2);
            this.panelPassenger.Dock = DockStyle.Top;
            this.panelPassenger.Location = new Point(0, 0);
            this.panelPassenger.Name = "panelPassenger";
            this.panelPassenger.Size = new Size(786, 29);
            this.panelPassenger.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(3, 8);
            this.label2.Name = "label2";
            this.label2.Size = new Size(49, 14);
            this.label2.TabIndex = 0;
            this.label2.Text = "乘机人";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = SystemColors.Window;
            this.label11.ForeColor = Color.Red;
            this.label11.Location = new Point(18, 104);
            this.label11.Name = "label11";
            this.label11.Size = new Size(263, 24);
            this.label11.TabIndex = 27;
            this.label11.Text = "请仔细核对乘机人及联系人信息，\r\n确认无误后再生成订单。";
            // 
            // FrmInputPassenger
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.ClientSize = new Size(786, 417);
            this.Controls.Add(this.panelPsg);
            this.Controls.Add(this.panelContact);
            this.Controls.Add(this.panelOrder);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmInputPassenger";
            this.Text = "新订单联系人及乘客";
            this.Load += new EventHandler(this.FrmInputPassenger_Load);
            this.panelOrder.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelContact.ResumeLayout(false);
            this.panelContact.PerformLayout();
            ((ISupportInitialize)(this.pb_Code)).EndInit();
            this.panelCon.ResumeLayout(false);
            this.panelCon.PerformLayout();
            this.panelPsg.ResumeLayout(false);
            this.panelPassenger.ResumeLayout(false);
            this.panelPassenger.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
