using System;
using System.Data;
using System.Data.SQLite;

namespace Carrier.DB
{
    /// <summary>
    /// 本地库的SQL操作，与 DalbeRix 使用同一个 SQLite 文件（配置 dbHost）
    /// </summary>
    public static class DbManagerSQL
    {
        private static string ConnectionString
        {
            get
            {
                SQLiteConnectionStringBuilder conn = new SQLiteConnectionStringBuilder();
                conn.DataSource = AppDomain.CurrentDomain.BaseDirectory + global::DalbeRix.Config.dbHost.TrimStart(new char[] { '.', '\\' });
                conn.Password = "<sqlite-db-password>";
                return conn.ToString();
            }
        }

        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        public static int ExecuteSql(string sql, params SQLiteParameter[] parameters)
        {
            using (SQLiteConnection conn = new SQLiteConnection(ConnectionString))
            {
                conn.Open();
                using (SQLiteTransaction tran = conn.BeginTransaction())
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn, tran))
                {
                    cmd.Parameters.AddRange(parameters);
                    int rows = cmd.ExecuteNonQuery();
                    tran.Commit();
                    return rows;
                }
            }
        }

        /// <summary>
        /// 执行查询，返回第一行第一列，无结果时返回 null
        /// </summary>
        public static object GetSingle(string sql)
        {
            using (SQLiteConnection conn = new SQLiteConnection(ConnectionString))
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
            {
                conn.Open();
                object obj = cmd.ExecuteScalar();
                if (obj == null || obj is DBNull)
                {
                    return null;
                }
                return obj;
            }
        }

        /// <summary>
        /// 执行查询，返回DataSet
        /// </summary>
        public static DataSet Query(string sql, params SQLiteParameter[] parameters)
        {
            using (SQLiteConnection conn = new SQLiteConnection(ConnectionString))
            using (SQLiteDataAdapter da = new SQLiteDataAdapter(sql, conn))
            {
                da.SelectCommand.Parameters.AddRange(parameters);
                DataSet ds = new DataSet();
                da.Fill(ds, "ds");
                return ds;
            }
        }
    }
}
