using DalbeRix;
using GARVENEX.GARVENEXSetting.DB;

namespace GARVENEX.CarrierClass
{
    /// <summary>
    /// 当前的信用支付授权
    /// </summary>
    public class PaymentItem
    {
        /// <summary>
        /// 支付账号
        /// </summary>
        public string accountno { get; set; } = string.Empty;
        /// <summary>
        /// 企业名称,自行授权时为空
        /// </summary>
        public string operatorname { get; set; } = string.Empty;
    }

    public class PaymentSettings
    {
        /// <summary>
        /// 读取最近一条有效的授权;没有时返回空的授权
        /// </summary>
        public static PaymentItem load()
        {
            PaymentItem item = new PaymentItem();
            credit_payment condition = new credit_payment();
            condition.SearchCondition.Add("Active", new SearchCondition(DbSearchTypeEnum.Equal, "Y"));
            credit_payment[] rows = condition.Select<credit_payment>();
            if (rows.Length > 0)
            {
                item.accountno = rows[0].accountno;
                item.operatorname = rows[0].operatorname;
            }
            return item;
        }
    }
}
