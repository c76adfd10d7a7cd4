/*
 * Defines request items that extend CommonItem. RunCommandItem holds a list of command strings,
 * progress flags and wait-form display settings, and its constructor sets their defaults.
 * AvhInfoItem adds an AVHInfo object on top of those defaults. Two small items wrap a payment
 * reply and a list of CA price items, and each creates its payload up front. CadAccountItem holds
 * login data for one account, while its static counters and error list are shared by every
 * instance.
 */
using GARVENEX.CommonObject.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GARVENEX.CommonObject
{
    public class RunCommandItem : CommonItem
    {
        /// <summary>
        /// 请求命令集合
        /// </summary>
        public List<string> Cmd;

        /// <summary>
        /// 第一条指令，用于状态栏信息显示
        /// </summary>
        public bool FirstCmdInfo;

        /// <summary>
        /// 多条指令是否发送完成
        /// </summary>
        public bool MulCmdOver;

        /// <summary>
        /// 是否显示等待Form（KOY，MIX，SHA反编译用）
        /// </summary>
        public bool ShouldShowWaitControl;

        /// <summary>
        /// EPT中的parentform不能传入，程序自己写一套parent
        /// </summary>
        public System.Windows.Forms.Control ParentControl;

        /// <summary>
        /// 中转站不支持传Control，但是可以传窗体类名字，标记窗体名字，用于启动等待Form
        /// </summary>
        public string ParentFormName;

        /// <summary>
        /// 用于请求过后更新当前等待页面显示
        /// </summary>
        public string FormText;

        /// <summary>
        /// 请求开始命令
        /// </summary>
        public CommonItem BeginItem;

        /// <summary>
        /// 请求结束命令
        /// </summary>
        public CommonItem EndItem;

        /// <summary>
        /// Cmd, BeginItem and EndItem are not assigned here, so they stay null until a caller sets
        /// them.
        /// </summary>
        public RunCommandItem()
            : base()
        {
            this.FirstCmdInfo = true;
            MulCmdOver = false;

            //暂时用等待窗体所发生的事情
            this.ShouldShowWaitControl = false;
            this.ParentControl = null;
            this.ParentFormName = string.Empty;
            this.FormText = "客户端与服务器正在校对身份...";
        }
    }

    public class AvhInfoItem : RunCommandItem
    {
        /// <summary>
        /// AVH凭证
        /// </summary>
        public GARVENEX.CommonObject.Objects.AVHInfo AvhInfo;

        public AvhInfoItem()
            : base()
        {
            // Creating AvhInfo here lets callers fill its fields without checking for null first.
            this.AvhInfo = new GARVENEX.CommonObject.Objects.AVHInfo();
        }
    }


    public class b2cFinishTktItem : CommonItem
    {
        public Carrier.Base.PaymentReply par;
        public b2cFinishTktItem()
            : base()
        {
            // par is created up front, so reading or filling it never hits a null reference.
            this.par = new Carrier.Base.PaymentReply();
        }
    }

    public class b2cCaPriceItem : CommonItem
    {
        public List<Carrier.Base.ItemPriceCA> items;
        public b2cCaPriceItem()
            : base()
        {
            this.items = new List<Carrier.Base.ItemPriceCA>();
        }
    }

    public class CadAccountItem : CommonItem
    {
        public CadAccountTypeEnum AccountType;
        /// <summary>
        /// ErrorMsg and the three counters are static, so all CadAccountItem instances read and
        /// change one shared set.
        /// </summary>
        public static List<string> ErrorMsg = new List<string>();
        public static int FailCount;
        public static object ForLock = new object();
        public static int IpCount;
        public bool IsLogin;
        public bool isSavePwd;
        public CadAccountTypeEnum OriginalAccountType;
        public string OutMachineIp;
        public string PidAccount;
        public int Port;
        public string Pwd;
        public string ServerIp;
        public static int SuccCount;

        public static void ReportErrMsg(string err)
        {
            // Duplicate messages are skipped. For example, reporting the same text twice leaves a
            // single entry, which keeps ErrMsg free of repeats.
            if (!ErrorMsg.Contains(err)) ErrorMsg.Add(err);
        }

        public static void ResetMark()
        {
            // Sets all three counters back to zero and empties the error list.
            IpCount = 0;
            SuccCount = 0;
            FailCount = 0;
            ErrorMsg.Clear();
        }

        public static string ErrMsg
        {
            get 
            {
                // Returns an empty string when no errors were reported. Otherwise it joins them
                // with ";", so entries "a" and "b" give "a;b".
                if (ErrorMsg.Count == 0) return "";
                else return string.Join(";", ErrorMsg.ToArray());
            }
        }

        public CadAccountItem()
        {
            // Pwd starts as an empty string rather than null, while the other strings stay null
            // and Port stays 0.
            this.Pwd = "";
        }
    }
}
