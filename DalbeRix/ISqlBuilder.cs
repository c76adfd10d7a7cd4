namespace DalbeRix
{
    /// <summary>
    ///     SQL建造器接口
    /// </summary>
    internal interface ISqlBuilder
    {
        /// <summary>
        ///     获取提交（事务）的SQL，ORACLE数据库不需要提交
        /// </summary>
        /// <param name="commitSql">提交SQL</param>
        /// <returns>修改后的SQL语句</returns>
        string GetCommitSql(string commitSql);

        /// <summary>
        ///     获取删除的SQL
        /// </summary>
        /// <param name="obj">为数据库对象</param>
        /// <returns>Sql语句</returns>
        string GetDeleteByIdSql(TELSANODbTableObject obj);

        /// <summary>
        ///     获取去重复记录的Sql
        /// </summary>
        /// <param name="obj">数据对象</param>
        /// <param name="fieldName">字段</param>
        /// <returns>Sql语句</returns>
        string GetDistinctSql(TELSANODbObject obj, string fieldName);

        /// <summary>
        ///     获取插入的SQL
        /// </summary>
        /// <param name="obj">为数据库对象</param>
        /// <returns>Sql语句</returns>
        string GetInsertSql(TELSANODbTableObject obj);

        /// <summary>
        ///     获取最大值的SQL
        /// </summary>
        /// <param name="obj">数据对象</param>
        /// <param name="fieldName">字段</param>
        /// <returns>Sql语句</returns>
        string GetMaxSql(TELSANODbObject obj, string fieldName);

        /// <summary>
        ///     获取最小值的Sql
        /// </summary>
        /// <param name="obj">数据对象</param>
        /// <param name="fieldName">字段</param>
        /// <returns>Sql语句</returns>
        string GetMinSql(TELSANODbObject obj, string fieldName);

        /// <summary>
        ///     获取查询记录条数的SQL
        /// </summary>
        /// <param name="obj">数据对象</param>
        /// <returns>Sql语句</returns>
        string GetRecordCountSql(TELSANODbObject obj);

        /// <summary>
        ///     获取查询的SQL
        /// </summary>
        /// <param name="obj">为数据库对象</param>
        /// <returns>Sql语句</returns>
        string GetSelectByIdSql(TELSANODbObject obj);

        /// <summary>
        ///     获取查询的SQL
        /// </summary>
        /// <param name="obj">为数据库对象</param>
        /// <returns>Sql语句</returns>
        string GetSelectSql(TELSANODbObject obj);

        /// <summary>
        ///     获取分页Sql
        /// </summary>
        /// <param name="obj">数据对象</param>
        /// <param name="page">查询页索引,从1开始</param>
        /// <param name="pageCount">查询页记录数</param>
        /// <returns>分页Sql</returns>
        string GetSelectSqlByPage(TELSANODbObject obj, int page, int pageCount);

        /// <summary>
        ///     获取求和Sql
        /// </summary>
        /// <param name="obj">数据对象</param>
        /// <param name="fieldName">字段</param>
        /// <returns>Sql语句</returns>
        string GetSumSql(TELSANODbObject obj, string fieldName);

        /// <summary>
        ///     获取TID号的SQL
        /// </summary>
        /// <param name="obj">为数据库对象</param>
        /// <returns>SQL语句</returns>
        string GetTidSql(TELSANODbTableObject obj);

        /// <summary>
        ///     获取更新的SQL
        /// </summary>
        /// <param name="obj">为数据库对象</param>
        /// <returns>Sql语句</returns>
        string GetUpdateByIdSql(TELSANODbTableObject obj);
    }
}
