using System.Collections.Generic;
using System.Text;

namespace GARVENEX.BaseEtermConnector
{
    /// <summary>
    /// 地址认证数据：F4，地址
    /// </summary>
    class AddressCredit : CreditInterface
    {
        protected string address;

        internal AddressCredit(string address)
        {
            this.address = address;
        }

        public byte[] GetCredit()
        {
            List<byte> credit = new List<byte>();
            credit.Add(0xF4);
            credit.AddRange(Encoding.ASCII.GetBytes(address));
            return credit.ToArray();
        }
    }
}
