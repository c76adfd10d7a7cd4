using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using Carrier.Base;
using Newtonsoft.Json.Linq;

namespace GARVENEX.CarrierClass.Platform
{
    /// <summary>
    /// 其它平台代码
    /// </summary>
    public enum ENUM_PlatformCode
    {
        Y8,
        B5,
        JR
    }

    /// <summary>
    /// 其它平台账号设置（程序目录下 Platform_代码.xml）
    /// </summary>
    public class PlatformInfo
    {
        public ENUM_PlatformCode code { get; set; }
        /// <summary>
        /// 平台接口地址
        /// </summary>
        public string url { get; set; }
        public string user { get; set; }
        public string pwd { get; set; }

        public PlatformInfo Load(ENUM_PlatformCode platformCode)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Platform_" + platformCode + ".xml");
            PlatformInfo info = this;
            if (File.Exists(file))
            {
                using (FileStream fs = File.OpenRead(file))
                {
                    info = (PlatformInfo)new XmlSerializer(typeof(PlatformInfo)).Deserialize(fs);
                }
            }
            info.code = platformCode;
            return info;
        }
    }

    /// <summary>
    /// 回传票号
    /// </summary>
    public class PlatformReturnTkt
    {
        public string OrderID { get; set; }
        public string NewPnr { get; set; }
        public List<CommTktInfo> commInfo { get; set; }
    }

    /// <summary>
    /// 其它平台接口
    /// </summary>
    public interface IPlatform
    {
        bool ReturnTicket(PlatformReturnTkt rt, out string msg);
    }

    /// <summary>
    /// 平台接口的公共部分：表单提交，JSON 应答 {flag, message}
    /// </summary>
    public abstract class PlatformBase : IPlatform
    {
        protected PlatformInfo info;

        protected PlatformBase(PlatformInfo info)
        {
            this.info = info;
        }

        protected bool Post(string action, string param, out string msg)
        {
            msg = "";
            if (info == null || string.IsNullOrEmpty(info.url))
            {
                msg = "没有设置平台接口地址";
                return false;
            }
            string body = "user=" + Uri.EscapeDataString(info.user ?? "") + "&pwd=" + Uri.EscapeDataString(info.pwd ?? "") + "&" + param;
            string html = HttpUtils.PostAndGetHTML(info.url.TrimEnd('/') + "/" + action, "", new System.Net.CookieContainer(), body, "POST", Encoding.UTF8, 25);
            if (string.IsNullOrEmpty(html))
            {
                msg = "平台无应答";
                return false;
            }
            JObject jo = JObject.Parse(html);
            msg = (string)jo["message"] ?? "";
            return (bool?)jo["flag"] ?? false;
        }

        public bool ReturnTicket(PlatformReturnTkt rt, out string msg)
        {
            StringBuilder tkts = new StringBuilder();
            foreach (CommTktInfo c in rt.commInfo)
            {
                tkts.Append(c.name).Append(',').Append(c.id).Append(',').Append(c.tktno).Append(';');
            }
            return Post("returnticket", "orderid=" + Uri.EscapeDataString(rt.OrderID ?? "") + "&newpnr=" + Uri.EscapeDataString(rt.NewPnr ?? "") + "&tickets=" + Uri.EscapeDataString(tkts.ToString()), out msg);
        }

        public void UnlockOrder(string orderId, out string msg)
        {
            Post("unlock", "orderid=" + Uri.EscapeDataString(orderId ?? ""), out msg);
        }
    }

    public class PlatformY8 : PlatformBase
    {
        public PlatformY8(PlatformInfo info) : base(info) { }
    }

    public class PlatformB5 : PlatformBase
    {
        public PlatformB5(PlatformInfo info) : base(info) { }
    }

    public class PlatformJR : PlatformBase
    {
        public PlatformJR(PlatformInfo info) : base(info) { }
    }
}
