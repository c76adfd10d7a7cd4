using System;

namespace GARVENEX.BaseEtermConnector
{
    class KyClientCredit : AddressCredit
    {
        internal KyClientCredit(String address) : base(address)
        {
            // Next(2,254) yields 2 through 253, overwriting the address given to the base.
            Random r = new Random();
            this.address = "kyStd" + r.Next(2,254);
        }

    }
}
