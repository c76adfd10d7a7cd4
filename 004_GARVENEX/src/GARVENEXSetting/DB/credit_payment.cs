using GARVENEX.DBObject;

namespace GARVENEX.GARVENEXSetting.DB
{
    /// <summary>
    /// 信用支付授权记录(表 credit_payment)
    /// </summary>
    public class credit_payment : FHDBObjectBase
    {
        /// <summary>
        /// 支付账号
        /// </summary>
        public string accountno { get; set; } = string.Empty;
        /// <summary>
        /// 企业名称(企业授权时)
        /// </summary>
        public string operatorname { get; set; } = string.Empty;
        /// <summary>
        /// 登录名
        /// </summary>
        public string loginname { get; set; } = string.Empty;
        /// <summary>
        /// Y 有效, N 已撤销
        /// </summary>
        public string Active { get; set; } = "Y";
    }
}
