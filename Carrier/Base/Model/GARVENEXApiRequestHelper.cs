using System.Collections.Specialized;
using System.Text;
using Common.Helpers;
using Carrier.Base;
using GARVENEX.Entity.Coupon;
using Newtonsoft.Json;

namespace Carrier.Base.Model
{
    /// <summary>
    /// GARVENEX接口查询
    /// </summary>
    public static class GARVENEXApiRequestHelper
    {
        /// <summary>
        /// 查询账号在该支付方式下的支付类型或渠道
        /// </summary>
        public static string GetPayTypeOrChannelForMU(string payWay, string accountNo)
        {
            HttpWebClient client = new HttpWebClient();
            NameValueCollection collection = new NameValueCollection();
            collection.Add("method", "GetPayTypeOrChannelForMU");
            collection.Add("payWay", payWay);
            collection.Add("accountNo", accountNo);
            string result = client.PostData(SystemSettings.GARVENEX_ApiQueryUrl, collection, Encoding.UTF8);
            ExecuteResult<string> exeResult = JsonConvert.DeserializeObject<ExecuteResult<string>>(result);
            return exeResult.Result;
        }
    }
}
