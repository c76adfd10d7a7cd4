using System.Collections.Generic;

namespace GARVENEX.CarrierClass
{
    /// <summary>
    /// 政策来源
    /// </summary>
    public enum EnumPolicySource
    {
        jin
    }

    /// <summary>
    /// 取政策请求
    /// </summary>
    public class PolicyIn
    {
        public string pnr { get; set; }
        public string vipcode { get; set; }
        public EnumPolicySource eps { get; set; }
        public string ticketprice { get; set; }
        public string totaltax { get; set; }
        public string linkphone { get; set; }
        public string linkman { get; set; }
        public string Ext1 { get; set; }
    }

    /// <summary>
    /// 一条政策
    /// </summary>
    public class PolicyData
    {
        public string policyid { get; set; }
        public string ticketprice { get; set; }
        public string agentrate { get; set; }
        public string allticket { get; set; }
        public string alltax { get; set; }
        public string agentfee { get; set; }
        public string payprice { get; set; }
        public string note { get; set; }
    }

    /// <summary>
    /// 取政策结果：rt 为PNR内容行，fl 为运价行，ins 为保险，fd 为运价
    /// </summary>
    public class PolicyReply
    {
        public bool flag { get; set; }
        public string message { get; set; }
        public bool isInternet { get; set; }
        public List<PolicyData> PolicyDataList { get; set; }
        public List<string> rt { get; set; }
        public List<string> fl { get; set; }
        public List<string> ins { get; set; }
        public string fd { get; set; }
    }

    /// <summary>
    /// 下单请求
    /// </summary>
    public class OrderIn
    {
        public string pnr { get; set; }
        public string smallPNR { get; set; }
        public string vipcode { get; set; }
        public string linktel { get; set; }
        public string linkman { get; set; }
        public bool needInsurance { get; set; }
        public string insPay { get; set; }
        public string allticket { get; set; }
        public string totaltax { get; set; }
        public string agentrate { get; set; }
        public decimal payprice { get; set; }
        public string policyid { get; set; }
        public string fd { get; set; }
        public string ticketprice { get; set; }
        public List<PassengersInfo> lpi { get; set; }
    }
}
