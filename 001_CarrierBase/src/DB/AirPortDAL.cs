using System;
using System.Collections.Generic;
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
            SQLiteConnectionStringBuilder cs = new SQLiteConnectionStringBuilder();
            cs.DataSource = AppDomain.CurrentDomain.BaseDirectory + global::DalbeRix.Config.dbHost.TrimStart(new char[] { '.', '\\' });
            cs.Password = "<sqlite-db-password>";
            using (SQLiteConnection conn = new SQLiteConnection(cs.ToString()))
            using (SQLiteCommand cmd = new SQLiteCommand("SELECT CityCode, cdtxt FROM tmucity WHERE CityCode LIKE @k OR cdtxt LIKE @k OR jp LIKE @k OR qp LIKE @k ORDER BY CityCode LIMIT 20", conn))
            {
                cmd.Parameters.AddWithValue("@k", keyword + "%");
                conn.Open();
                using (SQLiteDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        list.Add(new AirPort { AirPortCode = dr.GetString(0).Trim(), CityName = dr.GetString(1), AirPortName = dr.GetString(1) });
                    }
                }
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
