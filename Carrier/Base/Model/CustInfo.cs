using System;

namespace Carrier.Base.Model
{
    /// <summary>
    /// 常旅客（乘机人或联系人）
    /// </summary>
    public class CustInfo
    {
        public string CustName { get; set; }
        public string CertType { get; set; }
        public string CertNo { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
        public string Carrier { get; set; }
        public string AirType { get; set; }
        public string OrderNo { get; set; }
        public decimal OrderPrice { get; set; }
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 姓名必填，证件号和手机至少有一个
        /// </summary>
        public bool ValidateCust()
        {
            return !string.IsNullOrEmpty(CustName) && (!string.IsNullOrEmpty(CertNo) || !string.IsNullOrEmpty(Mobile));
        }
    }
}
