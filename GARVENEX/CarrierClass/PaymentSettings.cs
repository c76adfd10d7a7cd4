using System.Data;
using Carrier.DB;

namespace GARVENEX.CarrierClass
{
    /// <summary>
    /// 信用签约的支付账号：accountno 自行授权的账号，operatorname 企业直连授权的企业
    /// </summary>
    public class PaymentItem
    {
        public string accountno = "";
        public string operatorname = "";
    }

    /// <summary>
    /// 读取生效中的支付授权（表 credit_payment，Active 为 N 的已撤销）
    /// </summary>
    public class PaymentSettings
    {
        public static PaymentItem load()
        {
            PaymentItem item = new PaymentItem();
            if (int.Parse(DbManagerSQL.GetSingle("SELECT COUNT(*) FROM sqlite_master WHERE type='table' AND name='credit_payment'").ToString()) == 0)
            {
                return item;
            }
            DataTable dt = DbManagerSQL.Query("select accountno, operatorname from credit_payment where ifnull(Active,'') <> 'N' limit 1").Tables[0];
            if (dt.Rows.Count > 0)
            {
                item.accountno = dt.Rows[0]["accountno"].ToString();
                item.operatorname = dt.Rows[0]["operatorname"].ToString();
            }
            return item;
        }
    }

    /// <summary>
    /// 航司网站返回的一条cookie
    /// </summary>
    public class CookieSettingItem
    {
        public string Domain { get; set; }
        public string Path { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
