/*
 * Turns itinerary reply text into FromToInfo records by running one regex per field. It also keeps
 * a process-wide InfoCache singleton that holds settings, flags, command trackers, carrier objects
 * and the text of recent commands. The tracker classes keep dictionaries keyed by PNR or order
 * number and call Change() after each mutation they make. IsRunningPNR also reads the singleton's
 * IsRunningCmd before it accepts an analyzepnr entry. The static constructor reads Cache, which
 * builds the singleton, and then seeds five empty login account entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using GARVENEX.CarrierClass;
using Carrier.Base;
using GARVENEX.CommonObject.Interface;
using GARVENEX.CommonObject.Objects;
using GARVENEX.MISATOR;
using Carrier.Common;
using System.Windows.Forms;
using GARVENEX.GARVENEXSetting.DB;
namespace GARVENEX.CommonObject
{
    /// <summary>
    /// Holds display defaults of a black background and lawn green text, and gives each instance
    /// its own Font object.
    /// </summary>
    public class FontColorItem : CommonItem
    {
        public Color BgColor = Color.Black;
        public Color Color = Color.LawnGreen;
        /// <summary>
        /// Font(string, float) measures the size in points, so this is a 15-point font.
        /// </summary>
        public Font Font = new Font("宋体", 15);

    }
    /// <summary>
    /// Holds the fields pulled from one itinerary text block. Each value is the raw matched text,
    /// with no conversion to numbers or dates.
    /// </summary>
    public class FromToInfo
    {
        public String Address;//地址（N)
        public String AddressSzm;//办事处代码（N N）
        public String AllowWeight;//(允许的托运行李重量)
        public String Cabin;//舱位等级(S或者Cabin: S)
        public String Carrier;//航公司二字代码(Carrier: CA Flight: 1501)
        public String Date;//时间(DEC15)
        public String FareBasis;//运价基础 (FAREBASIS: P0LBGA)
        public string Flight;//航班号(Carrier: CA Flight: 1501或者1501,CA)
        public String NotValidAfter;
        public String NotValidBefore;
        public String Time;//起飞时间(1300P) 如果该信息不可得，则包括到达时间和一个自由文本段：ARRIVE TIME XXXXX。对于合并客舱段，航空公司应当提供到达和起飞时间。在这种情况下，起飞时间就是合并客舱段的起飞时间，到达时间就是合并客舱段的到达时间

        /// <summary>
        /// Leaves every field null; only the string constructor fills them.
        /// </summary>
        public FromToInfo()
        {
        }
        /// <summary>
        /// Each field is found on its own by matching its regex against the whole input, always
        /// with IgnoreCase, so the case of labels does not matter. A field whose pattern finds
        /// nothing gets an empty string, except FareBasis, which stays null.
        /// </summary>
        public FromToInfo(String s)
        {

            Boolean isForChina = false;

            // The pattern is anchored at both ends, so AddressSzm is non-empty only when the whole
            // input is an asterisk and three letters with optional whitespace. For example, " *PEK
            // " matches, while "*PEK CA1501" gives an empty string.
            var reg_AddressSzm = new System.Text.RegularExpressions.Regex(@"^\s*\*\s*[a-zA-Z]{3}\s*$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            AddressSzm = reg_AddressSzm.Match(s).Value;


            // Takes the two characters just before " Flight:", so "Carrier: CA Flight: 1501" gives
            // "CA".
            var reg_Carrier = new System.Text.RegularExpressions.Regex(@"[a-zA-Z0-9]{2}(?= Flight:)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            Carrier = reg_Carrier.Match(s).Value;

            // Takes four digits and an optional letter after "Flight:" and spaces, so "Flight:
            // 1501" gives "1501".
            var reg_Flight_1 = new System.Text.RegularExpressions.Regex(@"(?<= Flight:\s{1,})\d{4}[a-zA-Z]{0,1}", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // Fallback for input that is only a number followed by a two-letter code at the very
            // end; "1501 CA" gives "1501".
            var reg_Flight_2 = new System.Text.RegularExpressions.Regex(@"(?<=^\s{0,})\d{4}[a-zA-Z]{0,1}(?=\s{1,}[a-zA-Z]{2}$)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);//兼容性能力
            // isForChina is set whenever the labelled form is absent, even if the fallback also
            // finds nothing. It then chooses the Cabin pattern and the Date fallback order below.
            if (reg_Flight_1.IsMatch(s))
                Flight = reg_Flight_1.Match(s).Value;
            else
            {
                Flight = reg_Flight_2.Match(s).Value;
                isForChina = true;
            }


            // Both cabin patterns take one non-space character that must be followed by a carriage
            // return, so input with bare newline line ends gives an empty Cabin. The first needs
            // the "Cabin:" label; the second accepts any " : " separator.
            var reg_Cabin_1 = new System.Text.RegularExpressions.Regex(@"(?<=Cabin:\s{1,})\S(?=\r)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            var reg_Cabin_3 = new System.Text.RegularExpressions.Regex(@"(?<= : )\S(?=\r)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            //根据律宾航空返回字段不完整的特别处理 //兼容性能
            if (isForChina)
                Cabin = reg_Cabin_3.Match(s).Value;
            else
                Cabin = reg_Cabin_1.Match(s).Value;

            // A date is a one- or two-digit day, an optional hyphen and three letters, such as
            // "15DEC" or "15-DEC". The first form must come right after a four-digit flight number
            // with no letter suffix. The second must follow five asterisks and be followed by
            // whitespace.
            var reg_Date_CA = new System.Text.RegularExpressions.Regex(@"(?<= Flight:\s{1,}\d{4}\s{1,})\d{1,2}-?[a-zA-Z]{3}", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            var reg_Date_MU = new System.Text.RegularExpressions.Regex(@"(?<=\*{5}\s{1,})\d{1,2}-?[a-zA-Z]{3}(?=\s{1,})", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // The pattern that fits the detected format is tried first, and the other one is used
            // only when the first gives an empty string.
            if (isForChina)
            {
                Date = reg_Date_MU.Match(s).Value;
                if (string.IsNullOrEmpty(Date))
                    Date = reg_Date_CA.Match(s).Value;
            }
            else
            {
                Date = reg_Date_CA.Match(s).Value;
                if (string.IsNullOrEmpty(Date))
                    Date = reg_Date_MU.Match(s).Value;
            }

            // Takes the first token anywhere of up to four digits and one letter that is followed
            // by whitespace. In "Flight: 1501 15DEC 1300P ..." that token is "1300P", but a flight
            // number with a suffix, such as "1501A ", would be taken first.
            var reg_Time = new System.Text.RegularExpressions.Regex(@"\d{1,4}[a-zA-Z]{1}(?=\s{1,})", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            Time = reg_Time.Match(s).Value;

            // Takes at least two non-space characters after the label. When the label is absent
            // and the input contains the literal flight code below, a fixed fare basis is
            // assigned; otherwise FareBasis stays null.
            var reg_FareBasis = new System.Text.RegularExpressions.Regex(@"(?<=FAREBASIS:\s{1,})\S{2,}", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (reg_FareBasis.IsMatch(s))
                FareBasis = reg_FareBasis.Match(s).Value;
            else if (s.Contains("MU5102"))
                FareBasis = "Y0WSHCZ";


            // Takes exactly five non-space characters after "NotValidBefore=" and at least one
            // whitespace character. With no space after '=', nothing matches.
            var reg_NotValidBefore = new System.Text.RegularExpressions.Regex(@"(?<=NotValidBefore=\s{1,})\S{5}", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            NotValidBefore = reg_NotValidBefore.Match(s).Value;

            // Uses the same five-character rule as NotValidBefore, for the NotValidAfter label.
            var reg_NotValidAfter = new System.Text.RegularExpressions.Regex(@"(?<=NotValidAfter=\s{1,})\S{5}", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            NotValidAfter = reg_NotValidAfter.Match(s).Value;

            // The match is one character plus all the whitespace after it, including line ends, so
            // "AllowedBaggageAmount= 2 \r\n" gives "2 \r\n".
            var reg_AllowWeight = new System.Text.RegularExpressions.Regex(@"(?<=AllowedBaggageAmount=\s{1,})\S\s{1,}", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            AllowWeight = reg_AllowWeight.Match(s).Value;

            // Match.Value is an empty string, not null, when nothing matches, so this block always
            // runs. Address is set only when the lower-case code, without its asterisk and trimmed, equals exactly "pek" or
            // "kmg"; any other code leaves Address null until the padding below.
            if (AddressSzm != null)
            {   //初始化 Address添加
                switch (AddressSzm.ToLower().Replace("*", "").Trim())
                {
                    case "pek": Address = "T2";
                        break;
                    case "kmg": Address = "G";
                        break;
                }
            }
            // Pads Address with spaces to four characters: "T2" gets two spaces, "G" gets three,
            // and an unset Address becomes four spaces.
            int lengthLess = string.IsNullOrEmpty(Address) ? 4 : 4 - Address.Length;

            if (lengthLess > 0)
            {
                for (int i = 0; i < lengthLess; i++)
                {
                    Address += " ";
                }
            }
        }
    }

    /// <summary>
    /// Instance fields are reached through Cache, while the static fields are used directly on the
    /// class and are shared without it.
    /// </summary>
    public class InfoCache
    {
        /// <summary>
        /// Both the outer and the inner lock in Cache use this same object, so the instance is
        /// created at most once.
        /// </summary>
        private static object forLock = new object();
        private static InfoCache cache = null;
        /// <summary>
        /// Every read takes the lock, so callers arriving at the same time on first use cannot
        /// build two instances.
        /// </summary>
        public static InfoCache Cache
        {
            get
            {
                lock (forLock)
                {
                    if (cache == null)
                    {
                        lock (forLock)
                        {
                            cache = new InfoCache();
                        }
                    }
                }
                return cache;
            }
        }
        /// <summary>
        /// The constructor is private, so instances come only from Cache. It creates an object for
        /// nearly every tracker and flag field. b2bBaseSetting, lh800AutoTktSetting,
        /// b2bPaymentItem, MonitorAirlines, lastEHMsgTime, x and y are not set here and keep their
        /// default values until assigned.
        /// </summary>
        private InfoCache()
        {
            // 20 is only the initial capacity; the queue grows past it.
            mainformTabpageOpQueue = new Queue<TabPage>(20);
            PidLoginItem = new CadAccountItem();
            PidTryloginItem = new List<CadAccountItem>();
            IsUseFreePid = false;
            FreePidOpenedChangeItem = new CommonItem();
            IsEhtService = new CommonItem();
            AllowTicketTip = new CommonItem();
            AllowSyncCrmData = new CommonItem();
            AllowReceiptPrint = new CommonItem();
            IsForceReceiptNum = new CommonItem();
            AllowModifyReceipt = new CommonItem();
            AllowAbolishReceipt = new CommonItem();
            ShowCommission = false;
            isReceivingEHMsg = false;
            tipsMsgItem = new TipsTicketItem();
            EtermWebRefresh = new CommonItem();
            isRunningCmd = new IsRunningCmd();
            connKickedItem = new CommonItem();
            connDropedItem = new CommonItem();
            EtermMsgItem = new CommonItem();
            connOtherEventItem = new CommonItem();
            ConnectBeforeCmdItem = new CommonItem();
            needSetAccount = new CommonItem();
            szmItem = new CommonItem();
            ezmItem = new CommonItem();
            showCommItem = new CommonItem();
            fontColorItem = new FontColorItem();
            ipRedirectItem = new CommonItem();
            searchPnrItem = new CommonItem();
            defaultSzmItem = new CommonItem();
            closeWaitFormItem = new CommonItem();
            closeMyWaitFormItem = new CommonItem();

            isCmdRunning = false;
            screenBlackItem = new RunCommandItem();
            importPnrItem = new RunCommandItem();
            sealCommandItem = new RunCommandItem();
            patRtPnrCommandItem = new RunCommandItem();
            etPnrCommandItem = new RunCommandItem();
            xePnrCommandItem = new RunCommandItem();
            showPnrInfoItem = new AvhInfoItem();
            xeSSCommandItem = new RunCommandItem();
            etdzRTCommandItem = new RunCommandItem();
            etdzRRXECommandItem = new RunCommandItem();
            etdzSFCCommandItem = new RunCommandItem();
            etdzCommandItem = new RunCommandItem();
            rtPNR4B2BCommandItem = new RTPNRInfoItem();

            CurrentPNR = string.Empty;
            isRunningPNR = new IsRunningPNR();
            isFailedPnr = new isFailedPnrPlatform();
            b2bNewOrderItem = new CommonItem();
            showTktInfo = new FinishTkt();
            b2cshowTktInfo = new b2cFinishTktItem();
            b2cCaPriceItem = new b2cCaPriceItem();
            PlatformTktInfo = new CommonItem();
            OtherPlatformTktInfo = new CommonItem();
            OtherPlatformOrder = new CommonItem();
            platNewOrderItem = new IsRunningPlatOrder();
            lh800BaseSetting = new lh800SettingItem();
            patPnrCommandItem = new RunCommandItem();
            patPnrChdCommandItem = new RunCommandItem();
            patPnrInfo = new PatInfo();
            etdzPatCommandItem = new RunCommandItem();
            etdzPatChdCommandItem = new RunCommandItem();
            patEtdzInfo = new PatInfo();
            patEtdzChdInfo = new PatInfo();
            rtPNR4Platform = new RunCommandItem();
            PatPNR4Platform = new RunCommandItem();
            rtPNR4PlatformPay = new RunCommandItem();
            PatPNR4PlatformPay = new RunCommandItem();
            runBlackCmd = new RunCommandItem();
            runGetPlatformPolicyCmd = new RunCommandItem();
            runGetCarrierPolicyCmd = new RunCommandItem();
           
            IsUseGARVENEX = new CommonItem();
            IsUseSupplier = new CommonItem();
            IsUseBuyer = new CommonItem();
            CurrentTabItem = new CommonItem();
            GARVENEXMsgItem = new CommonItem();
            b2bPnrItem = new CommonItem();
            b2cmuflightheight = new CommonItem();
            b2cmuorderheight = new CommonItem();
            b2cmuorderPsgNum = new CommonItem();
            b2cczorderPsgNum = new CommonItem();
            b2cczflightheight = new CommonItem();
            b2cczindex = new CommonItem();
            b2cflightheight = new CommonItem();
            rtPNR4TktItem = new RunCommandItem();
            PlatformY8Setting = new GARVENEX.CarrierClass.Platform.PlatformInfo();
            PlatformB5Setting = new GARVENEX.CarrierClass.Platform.PlatformInfo();
            PlatformJRSetting = new GARVENEX.CarrierClass.Platform.PlatformInfo();
            ca = new CarrierCA();
            mu = new CarrierMU();
            mu_cp = new CarrierMU_ChinaPay();
            cz = new CarrierCZ();
            scal = new Carrier3U();
        }

        /// <summary>
        /// Static field initializers run before this body, so forLock already exists when Cache is
        /// read here. That read builds the singleton, and the loop then adds five empty account
        /// entries, so they exist before any other code can reach Cache.
        /// </summary>
        static InfoCache()
        {
            for (int i = 0; i < 5; i++)
            {
                Cache.PidTryloginItem.Add(new CadAccountItem());
            }
        }

        public Queue<TabPage> mainformTabpageOpQueue;//tab页操作队列
        public CadAccountItem PidLoginItem;//登陆CAD使用的账号
        public List<CadAccountItem> PidTryloginItem;//登陆CAD的账号队列
        public Boolean IsUseFreePid;//是否使用公共帐号

        /// <summary>
        /// Both default to 0; nothing in this file assigns them.
        /// </summary>
        public int x;
        public int y;

        public static Boolean isAppRunning = false;
        public static Boolean AutoClientUpdate = false;
        public static String FlightArea = "全国";

        public static string DefaultFromSzm = String.Empty;//默认出发地
        public static string DefaultToSzm = String.Empty;//默认目的地
        public static string OfficeNum = string.Empty;//办公室号 
        public static string LinkmanName = string.Empty;//联系人名称 
        public static string LinkmanPhone = string.Empty;//联系人电话
        public static string CtInfo = string.Empty;//联系人CT信息
        public static string SMSEndInfo = string.Empty;//短信结尾内容
        public static string SMSTemplate = string.Empty;//短信模板
        public static String GARVENEXVersion = String.Empty;//eterm插件版本
        public static String GARVENEXUpdateTime = String.Empty;//eterm插件更新时间

        public static bool BlackScreenSelect = true;//系统分享黑屏指令
        public static string AgentPhone = string.Empty;//代理人电话
        /// <summary>
        /// The code maps start empty, while EZMArray and SZMArray stay null until assigned.
        /// </summary>
        public static Dictionary<String, String> EZMDic = new Dictionary<string, string>();
        public static Dictionary<string, string> SZMDic = new Dictionary<string, string>();
        public static Dictionary<long, CarrierUsers> CarrierUserDic = new Dictionary<long, CarrierUsers>();//账户信息缓存
        public static string[] EZMArray;
        public static string[] SZMArray;

        public static PrintSettingItem printSettingItem = new PrintSettingItem();

        public CommonItem FreePidOpenedChangeItem;//更改打开公共账户
        public CommonItem IsEhtService;//航司服务是否打开
        //窗体重置接口
        public static List<IControlReset> ResetCacheControls = new List<IControlReset>();
        //窗体重置接口
        public static List<IControlCloudData> CloudDataCacheControls = new List<IControlCloudData>();

        /*以上属于Eterm域*/
        public CommonItem AllowTicketTip;            //小黄人提示
        public CommonItem AllowSyncCrmData;           //是否开启同步crm信息
        public CommonItem AllowReceiptPrint;          //是否开启收据打印
        public CommonItem IsForceReceiptNum;          // 是否强制收据单号
        public CommonItem AllowModifyReceipt;          // 是否允许修改收据
        public CommonItem AllowAbolishReceipt;        // 是否允许作废、补打收据


        public bool ShowCommission;

        public bool isReceivingEHMsg;
        public DateTime lastEHMsgTime;//最后一次收到插件通知的时间
        public TipsTicketItem tipsMsgItem;
        public CommonItem EtermWebRefresh;
        public IsRunningCmd isRunningCmd;//是否有eterm指令正在执行
        public CommonItem connKickedItem;
        public CommonItem connDropedItem;
        public CommonItem EtermMsgItem;
        public CommonItem connOtherEventItem;

        public static Boolean isrtcmd = false;//用于标识当指令是rt指令时，判断是否需要替换Eterm里因为scr文件执行而显示的V3.9.10位置上的Table of Contents 
        public static Boolean ispatcmd = false;//用于标识当指令是rt指令时，判断是否需要替换Eterm里因为scr文件执行而显示的V3.9.10位置上的Table of Contents 
        public static string prevCommand = string.Empty;//最近一条指令缓存
        public static string prevResult = string.Empty;//最近一条指令操作结果
        public static string prevPnrInfo = string.Empty;//最近一条指令中PNR替代后的结果
        public static string prevPNR = string.Empty;//最近一条RT指令的PNR
        public static string prevPat = string.Empty;//最近一次pat指令。无需替换，直接保存下来显示
        /// <summary>
        /// Null until assigned; unlike the string caches above, it has no initializer.
        /// </summary>
        public static PNRInfo4RT prevPNRInfo4RT;
        //为了解决当机器启动、重启时，cad会异常，此处改为同一时间只发起一个这种指令
        public CommonItem ConnectBeforeCmdItem;
        public CommonItem needSetAccount;
        public CommonItem szmItem;
        public CommonItem ezmItem;
        public CommonItem showCommItem;//显示返点
        public FontColorItem fontColorItem;
        public CommonItem ipRedirectItem;
        public CommonItem searchPnrItem;
        public CommonItem defaultSzmItem;
        public CommonItem closeWaitFormItem;
        public CommonItem closeMyWaitFormItem;

        /*窗体对象*/
        //异步操作过程中，为避免之前的请求影响之后的操作带来显示结果的错乱，异步多线程统一只执行最后一次(应该执行最后一次新打开的页面)
        public Boolean isCmdRunning;
        public RunCommandItem screenBlackItem;
        public RunCommandItem importPnrItem;    //导入PNR编码
        public RunCommandItem sealCommandItem;
        public RunCommandItem patRtPnrCommandItem;
        public RunCommandItem etPnrCommandItem;
        public RunCommandItem xePnrCommandItem;
        public RunCommandItem showPnrInfoItem;//显示pnr信息
        public RunCommandItem xeSSCommandItem;
        public RunCommandItem etdzRTCommandItem;
        public RunCommandItem etdzRRXECommandItem;
        public RunCommandItem etdzSFCCommandItem;
        public RunCommandItem etdzCommandItem;
        public RTPNRInfoItem rtPNR4B2BCommandItem;

        /*以上属于Eterm域*/
        //指令操作符用
        public string CurrentPNR;//格式如CAZ3MG
        public IsRunningPNR isRunningPNR;
        //导入失败的PNR
        public isFailedPnrPlatform isFailedPnr;

        public CommonItem b2bNewOrderItem;           //B2B订单成功之后，等待给队列发送订单消息 状态为false时表示已经发送了，不需要再发送。
        public FinishTkt showTktInfo;//出票完成之后的支付宝对象。
        public b2cFinishTktItem b2cshowTktInfo;//出票完成之后的支付宝对象。
        public b2cCaPriceItem b2cCaPriceItem;//echo 中上传其他运价国航emd出票用
        public SettingItem b2bBaseSetting; //B2B下单时用于获取配置信息
        public AutoTktSettingItem lh800AutoTktSetting;
        public PaymentItem b2bPaymentItem;
        public List<MonitorAirline> MonitorAirlines;//监听的官网。如果添加航空公司监听的URL，在这里添加

        //PNR平台出票
        public CommonItem PlatformTktInfo;
        public CommonItem OtherPlatformTktInfo;
        public CommonItem OtherPlatformOrder;
        public IsRunningPlatOrder platNewOrderItem;

        public lh800SettingItem lh800BaseSetting;

        public RunCommandItem patPnrCommandItem;
        public RunCommandItem patPnrChdCommandItem;
        public PatInfo patPnrInfo;
        public RunCommandItem etdzPatCommandItem;
        public RunCommandItem etdzPatChdCommandItem;
        public PatInfo patEtdzInfo;
        public PatInfo patEtdzChdInfo;
        //B2B平台B2C下单failed
        public RunCommandItem rtPNR4Platform;
        public RunCommandItem PatPNR4Platform;

        public RunCommandItem rtPNR4PlatformPay;
        public RunCommandItem PatPNR4PlatformPay;
        public RunCommandItem runBlackCmd;
        public RunCommandItem runGetPlatformPolicyCmd;
        public RunCommandItem runGetCarrierPolicyCmd;

        //返回B2CPNRInfo
        public RunCommandItem rtPNR4TktItem;
        public CommonItem IsUseGARVENEX;
        public CommonItem IsUseSupplier;
        public CommonItem IsUseBuyer;
        public CommonItem CurrentTabItem;
        public CommonItem GARVENEXMsgItem;
        public CommonItem b2bPnrItem;
        public CommonItem b2cmuflightheight;
        public CommonItem b2cmuorderheight;
        public CommonItem b2cmuorderPsgNum;
        public CommonItem b2cczorderPsgNum;
        public CommonItem b2cczflightheight;
        public CommonItem b2cczindex;
        public CommonItem b2cflightheight;

        public GARVENEX.CarrierClass.Platform.PlatformInfo PlatformY8Setting;
        public GARVENEX.CarrierClass.Platform.PlatformInfo PlatformB5Setting;
        public GARVENEX.CarrierClass.Platform.PlatformInfo PlatformJRSetting;
        public CarrierCA ca;
        public CarrierMU mu;
        public CarrierMU_ChinaPay mu_cp;
        public CarrierCZ cz;
        public Carrier3U scal;
    }

    /// <summary>
    /// Tracks PNRs keyed by their code. Each call that changes the dictionary is followed by
    /// Change(), and calls that change nothing skip it.
    /// </summary>
    public class isFailedPnrPlatform : CommonItem
    {
        public bool isRunning;
        public Dictionary<string, PNRQueueInfo> runPNRItem;
        public isFailedPnrPlatform()
        {
            isRunning = false;
            runPNRItem = new Dictionary<string, PNRQueueInfo>();
        }
        /// <summary>
        /// Returns false and keeps the stored entry when the PNR is already present, so a duplicate
        /// never replaces it. A null pqi or a null PNR throws.
        /// </summary>
        public bool Add(PNRQueueInfo pqi)
        {
            if (runPNRItem.ContainsKey(pqi.PNR))
                return false;
            else
            {
                runPNRItem.Add(pqi.PNR, pqi);
                Change();
                return true;
            }
        }
        public void Remove(String PNR)
        {
            if (runPNRItem.ContainsKey(PNR))
            {
                runPNRItem.Remove(PNR);
                Change();
            }
        }
        //将所有的未处理Pnr设置成已经处理掉。
        public void RemoveAll()
        {
            // Clearing an already empty dictionary does not call Change().
            if (runPNRItem.Count > 0)
            {
                runPNRItem.Clear();
                Change();
            }
        }
    }
    /// <summary>
    /// Adds no members to RunCommandItem.
    /// </summary>
    public class IsReceivingEHMsg : RunCommandItem
    {
    }
    //指令队列，显示最后一个指令的操作
    public class IsRunningCmd : CommonItem
    {
        /// <summary>
        /// RunStart sets this flag and RunEnd clears it. IsRunningPNR.Add reads it through the
        /// singleton to turn away analyzepnr entries while a command is running.
        /// </summary>
        public Boolean isRunning;
        /// <summary>
        /// Holds the last started command. RunEnd does not clear it, so it still refers to the
        /// finished command afterwards.
        /// </summary>
        public RunCommandItem runCommandItem;
        //eterm指令执行完毕后，调用该方法
        public void RunEnd()
        {
            this.isRunning = false;
            this.Change();
        }
        //eterm指令开始执行后，会调用该方法
        public void RunStart(RunCommandItem rci)
        {
            // Both fields are set before Change() runs, so they are already in place together when
            // it does.
            this.isRunning = true;
            this.runCommandItem = rci;
            this.Change();
        }
    }

    /// <summary>
    /// Tracks platform orders keyed by order number, with the same duplicate and Change() rules as
    /// the PNR trackers.
    /// </summary>
    public class IsRunningPlatOrder : CommonItem
    {
        public bool isRunning;
        public Dictionary<string, PlatformOrder> runPNRItem;
        public IsRunningPlatOrder()
        {
            isRunning = false;
            runPNRItem = new Dictionary<string, PlatformOrder>();
        }
        public void RunEnd()
        {
            this.isRunning = false;
            this.Change();
        }
        /// <summary>
        /// Creates the dictionary if it is null. A repeated order number returns false and leaves
        /// the stored order as it is.
        /// </summary>
        public bool Add(PlatformOrder pqi)
        {
            if (runPNRItem == null)
            {
                runPNRItem = new Dictionary<string, PlatformOrder>();
            }
            if (runPNRItem.ContainsKey(pqi.orderNo))
                return false;
            else
            {
                runPNRItem.Add(pqi.orderNo, pqi);
                Change();
                return true;
            }
        }
        /// <summary>
        /// Updates RunningState on the stored order object in place. An empty or unknown order
        /// number is ignored, and Change() is not called.
        /// </summary>
        public void updateState(string orderno, string stateInfo)
        {
            if (string.IsNullOrEmpty(orderno)) return;
            if (runPNRItem.ContainsKey(orderno))
            {

                runPNRItem[orderno].RunningState = stateInfo;
                Change();
            }
        }
        public void Remove(string orderNo)
        {
            if (string.IsNullOrEmpty(orderNo)) return;
            if (runPNRItem.ContainsKey(orderNo))
            {
                runPNRItem.Remove(orderNo);
                Change();
            }
        }
        //将所有的未处理Pnr设置成已经处理掉。
        public void RemoveAll()
        {
            // Unlike the failed-PNR tracker's RemoveAll, this calls Change() even when the
            // dictionary is already empty.
            runPNRItem.Clear();
            Change();
        }
    }
    /// <summary>
    /// runPNRItem has no initializer and is created only by Add, so update and Remove expect Add to
    /// have run first.
    /// </summary>
    public class IsRunningPNR : CommonItem
    {
        public bool isRunning;
        public Dictionary<string, PNRQueueInfo> runPNRItem;
        public void  RunEnd()
        {
            this.isRunning = false;
            this.Change();
        }
        public bool Add(PNRQueueInfo pqi)
        {
            if (runPNRItem == null)
            {
                runPNRItem = new Dictionary<string, PNRQueueInfo>();
            }
            if (runPNRItem.ContainsKey(pqi.PNR))
                return false;
            else
            {
                // The duplicate check comes first, so a duplicate returns false whatever its type.
                // A new analyzepnr entry is then refused while the singleton's IsRunningCmd
                // reports a running command; other operation types are added either way.
                if (pqi.OpType == "analyzepnr")
                {
                    if (InfoCache.Cache.isRunningCmd.isRunning)
                        return false;
                }
                runPNRItem.Add(pqi.PNR, pqi);
                Change();
                return true;
            }
        } 
        /// <summary>
        /// Replaces the stored entry only when its PNR is already present. An unknown PNR is
        /// ignored, and Change() is not called.
        /// </summary>
        public void update(PNRQueueInfo pqi)
        {
            if (runPNRItem.ContainsKey(pqi.PNR))
            {
                runPNRItem[pqi.PNR] = pqi;
                Change();
            }
        }
        public void Remove(String PNR)
        {
            if (runPNRItem.ContainsKey(PNR))
            {
                runPNRItem.Remove(PNR);
                Change();
            }
        }
    }
    //出票完成之后的支付金额情况
    public class FinishTkt : CommonItem
    {
        /// <summary>
        /// Both are created in the constructor, so a new FinishTkt never holds nulls here.
        /// </summary>
        public PNRQueueInfo pqi;
        public PaymentReply par;

        public FinishTkt()
        {
            pqi = new PNRQueueInfo();
            par = new PaymentReply();
        }
    }
}
