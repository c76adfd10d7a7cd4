using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using DalbeRix.Exception;

namespace DalbeRix
{
    /// <summary>
    ///     SQL Server 数据库操作对象（DbPool 在 dbType 为 sqlserver 时创建）
    /// </summary>
    class DBSqlServer : IDbOperate
    {
        private SqlCommand sqlCmd;
        private SqlConnection sqlConn;
        private string connstr;
        private int dbTimeout;

        public DBSqlServer(string dbHost, int dbPort, string dbUser, string dbPwd, string dbName, int dbTimeout)
        {
            this.dbTimeout = dbTimeout;
            connstr = string.Format("Data Source={0},{4};Initial Catalog={3};User ID={1};Password={2}", dbHost, dbUser, dbPwd, dbName, dbPort);
            ConnectDB(0);
        }

        private void ConnectDB(int retryTimes)
        {
            if (retryTimes > 5)
            {
                throw new DBException("数据库无法连接!");
            }
            try
            {
                sqlConn = new SqlConnection(connstr);
                sqlConn.Open();
                ResetDbOperate();
            }
            catch (SqlException)
            {
                ConnectDB(retryTimes + 1);
            }
        }

        public void Close()
        {
            sqlCmd.Dispose();
            sqlConn.Close();
            sqlConn.Dispose();
        }

        public void ExecuteNonQuery(string sqlString, int affect_num)
        {
            SqlTransaction sqlTran = sqlConn.BeginTransaction();
            try
            {
                int rowcounts = new SqlCommand(sqlString, sqlConn, sqlTran).ExecuteNonQuery();
                if (rowcounts != -1 && rowcounts != affect_num && affect_num != 0)
                {
                    throw new ExcuteDataNumErr(string.Format("the affect num from the database is wrong, accept: {0}, real: {1}", affect_num, rowcounts));
                }
                sqlTran.Commit();
            }
            catch (System.Exception e)
            {
                sqlTran.Rollback();
                throw e;
            }
            finally
            {
                sqlTran.Dispose();
            }
        }

        public DbDataReader ExecuteReader(string sqlString)
        {
            sqlCmd.CommandText = sqlString;
            return sqlCmd.ExecuteReader();
        }

        public DataTable FillDataTable(string sqlString, int affectNum)
        {
            using (SqlDataAdapter dataAdapter = new SqlDataAdapter(new SqlCommand(sqlString, sqlConn)))
            {
                DataTable tableResult = new DataTable();
                dataAdapter.Fill(tableResult);
                if (tableResult.Rows.Count != affectNum && affectNum != 0)
                    throw new ExcuteDataNumErr("the affect num from the database is wrong");
                return tableResult;
            }
        }

        public DbCommand GetDbCmd(string sqlStr)
        {
            return new SqlCommand(sqlStr, sqlConn);
        }

        public DbParameter GetParameter(string parameterName, object value)
        {
            return new SqlParameter(parameterName, value);
        }

        public void KeepOpen()
        {
            if (sqlConn.State == ConnectionState.Broken || sqlConn.State == ConnectionState.Closed)
                sqlConn.Open();
        }

        public void ResetDbOperate()
        {
            sqlCmd = new SqlCommand();
            sqlCmd.Connection = sqlConn;
            sqlCmd.CommandTimeout = dbTimeout;
        }
    }
}
