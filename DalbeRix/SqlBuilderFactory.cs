/*
 * Hands out the SQL builder matching the pool's database type in Config.dbPool. Each getter
 * creates its builder lazily on first call and caches it in its own static field. Later calls
 * return that instance even if the type changes. The two getters keep separate instances, and an
 * unknown type throws DBException.
 */
using DalbeRix.Exception;

namespace DalbeRix
{
    /// <summary>
    /// 生成sql的工厂类
    /// </summary>
    static class SqlBuilderFactory
    {
        private static ISqlBuilder backSqlBuilder;
        private static ISqlBuilder sqlBuilder;

        /// <summary>
        /// Config.dbPool must be set before the first call, since dbType is read from it.
        /// </summary>
        internal static ISqlBuilder GetBackSqlBuilder()
        {
            if (backSqlBuilder == null)
            {
                if (Config.dbPool.dbType == DbTypeEnum.sqlserver)
                    backSqlBuilder = new SqlServerSqlBuilder();
                else if (Config.dbPool.dbType == DbTypeEnum.oracle)
                    backSqlBuilder = new OracleSqlBuilder();
                else if (Config.dbPool.dbType == DbTypeEnum.access)
                    backSqlBuilder = new AccessSqlBuilder();
                else if (Config.dbPool.dbType == DbTypeEnum.sqlite)
                    backSqlBuilder = new SQLiteSqlBuilder();
                else
                    throw new DBException("没有这种数据库类型");
            }
            return backSqlBuilder;
        }

        internal static ISqlBuilder GetSqlBuilder()
        {
            if (sqlBuilder == null)
            {
                if (Config.dbPool.dbType == DbTypeEnum.sqlserver)
                    sqlBuilder = new SqlServerSqlBuilder();
                else if (Config.dbPool.dbType == DbTypeEnum.oracle)
                    sqlBuilder = new OracleSqlBuilder();
                else if (Config.dbPool.dbType == DbTypeEnum.access)
                    sqlBuilder = new AccessSqlBuilder();
                else if (Config.dbPool.dbType == DbTypeEnum.sqlite)
                    sqlBuilder = new SQLiteSqlBuilder();
                else
                    throw new DBException("没有这种数据库类型");
            }
            return sqlBuilder;
        }
    }
}
