using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using Carrier.DB;

namespace GARVENEX.CarrierClass
{
    /// <summary>
    /// 本地库的版本与升级
    /// </summary>
    public class LocalSystem
    {
        /// <summary>
        /// 检查本地表
        /// </summary>
        public static void checkTableAll()
        {
            DbManagerSQL.ExecuteSql("CREATE TABLE IF NOT EXISTS [tversion] ([Version] varchar(20), [UpdateTime] datetime)");
            LocalOrder.checkTable();
            GARVENEX.DBObject.LocalTables.Create();
        }

        /// <summary>
        /// 最新版本号，Tables[0] 的列 Version、UpdateTime
        /// </summary>
        public static DataSet getVersionData()
        {
            checkTableAll();
            return DbManagerSQL.Query("select Version, UpdateTime from tversion order by UpdateTime desc limit 1");
        }

        public static void saveVersion(string version)
        {
            checkTableAll();
            DbManagerSQL.ExecuteSql("insert into tversion (Version, UpdateTime) values (@version, @time)",
                new SQLiteParameter("@version", version), new SQLiteParameter("@time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
        }

        /// <summary>
        /// 逐条执行升级语句
        /// </summary>
        public static void UpdateFromSql(List<string> listSql)
        {
            foreach (string sql in listSql)
            {
                DbManagerSQL.ExecuteSql(sql);
            }
        }
    }
}
