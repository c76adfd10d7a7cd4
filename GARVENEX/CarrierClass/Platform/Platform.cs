using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Xml.Serialization;
using Carrier.Base;
using GARVENEX.CommonObject.Objects;

namespace GARVENEX.CarrierClass.Platform
{
    public enum ENUM_PlatformCode
    {
        Y8,
        B5,
        JR
    }

    /// <summary>
    /// 外部平台接口设置（程序目录下 Platform_代码.xml）
    /// </summary>
    public class PlatformInfo
    {
        public ENUM_PlatformCode Code { get; set; }
        public string Url { get; set; }
        public string UserName { get; set; }
        public string Key { get; set; }

        public PlatformInfo Load(ENUM_PlatformCode code)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Platform_" + code + ".xml");
            if (!File.Exists(file))
            {
                return new PlatformInfo { Code = code };
            }
            using (FileStream fs = File.OpenRead(file))
            {
                return (PlatformInfo)new XmlSerializer(typeof(PlatformInfo)).Deserialize(fs);
            }
        }
    }

    /// <summary>
    /// 回传平台的出票信息
    /// </summary>
    public class PlatformReturnTkt
    {
        public string OrderID { get; set; }
        public string NewPnr { get; set; }
        public List<CommTktInfo> commInfo { get; set; }
    }

    public interface IPlatform
    {
        bool ReturnTicket(PlatformReturnTkt rt, out string msg);
    }

    /// <summary>
    /// 向平台接口地址POST：method、user、orderid 及参数，sign 为 MD5(参数串+Key)；平台返回 OK 为成功，否则为错误信息
    /// </summary>
    public abstract class PlatformBase : IPlatform
    {
        protected PlatformInfo info;

        protected PlatformBase(PlatformInfo info)
        {
            this.info = info;
        }

        protected bool Post(string method, string orderid, string param, out string msg)
        {
            if (info == null || string.IsNullOrEmpty(info.Url))
            {
                msg = "没有设置平台接口地址";
                return false;
            }
            string data = "method=" + method + "&user=" + HttpUtility.UrlEncode(info.UserName) + "&orderid=" + HttpUtility.UrlEncode(orderid) + param;
            data += "&sign=" + Helper.GetMD5bygb2312(data + info.Key, 32);
            string result = HttpUtils.PostAndGetHTML(info.Url, "", new CookieContainer(), data, "POST", Encoding.UTF8, 60);
            if (result == null)
            {
                msg = "无法连接平台";
                return false;
            }
            msg = result.Trim();
            return msg == "OK";
        }

        public bool ReturnTicket(PlatformReturnTkt rt, out string msg)
        {
            StringBuilder tickets = new StringBuilder();
            foreach (CommTktInfo cti in rt.commInfo)
            {
                tickets.Append(cti.name + ":" + cti.tktno + "|");
            }
            return Post("ReturnTicket", rt.OrderID, "&newpnr=" + HttpUtility.UrlEncode(rt.NewPnr) + "&tickets=" + HttpUtility.UrlEncode(tickets.ToString().TrimEnd('|')), out msg);
        }

        public void UnlockOrder(string orderid, out string msg)
        {
            Post("UnlockOrder", orderid, "", out msg);
        }

        /// <summary>
        /// 平台待出票的订单：应答同联合出票平台的待出票订单列表(//orders/order)
        /// </summary>
        public List<PlatformOrder> GetOrders()
        {
            string msg;
            Post("GetOrders", "", "", out msg);
            return GARVENEX.MISATOR.Controls.Supplier.ParseOrders(msg);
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
