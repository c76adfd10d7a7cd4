// Partly a stand-in: LoadSecuritySetting, LoadGARVENEXSecuritySetting and SendTicketOrderLogInfoToEPTAPI
// do nothing, since the code names neither their host nor their data (see README).
using System.Collections.Generic;
using System.Data;
using Carrier.DB;

namespace CarrierCommon.CutomerInfo
{
    /// <summary>
    /// 客户支付信息
    /// </summary>
    public class CustomerPayDAL
    {
        private static readonly CustomerPayDAL instance = new CustomerPayDAL();

        public static CustomerPayDAL GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// 支付上级类型（cpparent_type → cpparent_name）
        /// </summary>
        public Dictionary<string, string> ParentTypes = new Dictionary<string, string>();

        /// <summary>
        /// 加载表 CustomerPayParentType
        /// </summary>
        public void LoadData()
        {
            try
            {
                DataTable dt = DbManagerSQL.Query("select cpparent_type, cpparent_name from CustomerPayParentType").Tables[0];
                Dictionary<string, string> types = new Dictionary<string, string>();
                foreach (DataRow dr in dt.Rows)
                {
                    types[dr["cpparent_type"].ToString()] = dr["cpparent_name"].ToString();
                }
                ParentTypes = types;
            }
            catch
            {
            }
        }

        public void LoadSecuritySetting()
        {
        }

        public void LoadGARVENEXSecuritySetting()
        {
        }

        public void SendTicketOrderLogInfoToEPTAPI()
        {
        }
    }
}
