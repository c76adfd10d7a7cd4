#region

using System.Data;
using System.Data.Common;

#endregion

namespace DalbeRix
{
    /// <summary>
    ///     数据库操作对象接口
    /// </summary>
    internal interface IDbOperate
    {
        /// <summary>
        ///     关闭数据库连接
        /// </summary>
        void Close();

        /// <summary>
        ///     执行非查询
        /// </summary>
        /// <param name="sqlString">Sql语句</param>
        /// <param name="affect_num">影响行数</param>
        void ExecuteNonQuery(string sqlString, int affect_num);

        /// <summary>
        ///     执行查询语句
        /// </summary>
        /// <param name="sqlString">Sql语句</param>
        /// <returns>DataReader</returns>
        DbDataReader ExecuteReader(string sqlString);

        /// <summary>
        ///     填充数据集
        /// </summary>
        /// <param name="sqlString">Sql语句</param>
        /// <param name="affectNum">影响行数</param>
        /// <returns>DataTable</returns>
        DataTable FillDataTable(string sqlString, int affectNum);

        /// <summary>
        ///     获取数据库处理对象Command
        /// </summary>
        /// <param name="sqlStr">Sql语句</param>
        /// <returns>DbCommand</returns>
        DbCommand GetDbCmd(string sqlStr);

        /// <summary>
        ///     获取数据库处理对象的参数
        /// </summary>
        /// <param name="parameterName">参数名</param>
        /// <param name="value">值</param>
        /// <returns>DbParameter</returns>
        DbParameter GetParameter(string parameterName, object value);

        /// <summary>
        ///     保持一直打开
        /// </summary>
        void KeepOpen();

        /// <summary>
        ///     重置DbOperate
        /// </summary>
        void ResetDbOperate();
    }
}
