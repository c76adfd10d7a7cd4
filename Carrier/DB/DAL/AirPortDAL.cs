using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using Carrier.DB.Entity;

namespace Carrier.DB.DAL
{
    /// <summary>
    /// 机场（城市）查询，数据来自本地库 tmucity
    /// </summary>
    public class AirPortDAL
    {
        /// <summary>
        /// 按三字码、中文名、简拼或全拼前缀查询
        /// </summary>
        public List<AirPort> SearchAirport(string keyword)
        {
            List<AirPort> list = new List<AirPort>();
            DataTable dt = DbManagerSQL.Query("SELECT CityCode, cdtxt FROM tmucity WHERE CityCode LIKE @k OR cdtxt LIKE @k OR jp LIKE @k OR qp LIKE @k ORDER BY CityCode LIMIT 20",
                new SQLiteParameter("@k", keyword + "%")).Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(new AirPort { AirPortCode = dr[0].ToString().Trim(), CityName = dr[1].ToString(), AirPortName = dr[1].ToString() });
            }
            return list;
        }
    }
}

namespace Carrier.DB.Entity
{
    public class AirPort
    {
        public string AirPortCode { get; set; }
        public string CityName { get; set; }
        public string AirPortName { get; set; }
    }
}
