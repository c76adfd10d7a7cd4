using System.Collections.Generic;
using System.Data;
using Carrier.DB;

namespace Carrier.Base
{
    /// <summary>
    /// 基础数据加载
    /// </summary>
    public class DataLoader
    {
        /// <summary>
        /// 机场三字码与名称（本地库 tmucity）
        /// </summary>
        public static Dictionary<string, string> Airports = new Dictionary<string, string>();

        /// <summary>
        /// 重新加载机场数据
        /// </summary>
        public static void ReLoadAirport()
        {
            try
            {
                DataTable dt = DbManagerSQL.Query("select CityCode, cdtxt from tmucity").Tables[0];
                Dictionary<string, string> airports = new Dictionary<string, string>();
                foreach (DataRow dr in dt.Rows)
                {
                    airports[dr["CityCode"].ToString().Trim()] = dr["cdtxt"].ToString();
                }
                Airports = airports;
            }
            catch
            {

            }
        }
    }
}
