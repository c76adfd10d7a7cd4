using System.Data;

namespace Carrier.DB
{
    public class Common
    {
        /// <summary>
        /// 出票账号表 CarrierUsers 补上后加的列
        /// </summary>
        public static void AlterNewColumnForCarrierUsers()
        {
            DataTable dt = DbManagerSQL.Query("PRAGMA table_info(CarrierUsers)").Tables[0];
            if (dt.Rows.Count == 0)
            {
                return;
            }
            foreach (string column in new string[] { "linkphone", "linkman", "ext1", "ext2" })
            {
                if (dt.Select("name='" + column + "'").Length == 0)
                {
                    DbManagerSQL.ExecuteSql("ALTER TABLE CarrierUsers ADD COLUMN " + column + " varchar(50)");
                }
            }
        }

        /// <summary>
        /// 执行数据库升级语句，version 为升级日期
        /// </summary>
        public static void AddNewTableForEPTDB(string version, string sql)
        {
            GARVENEX.CommonFunction.Logger.Info("数据库升级：" + version);
            DbManagerSQL.ExecuteSql(sql);
        }
    }
}
