/*
 * Wraps one Oracle connection for the pool behind IDbOperate. The constructor builds a TNS-style
 * connection string and opens the connection at once, with retries. Reads through ExecuteReader
 * reuse one shared command on that connection. FillDataTable and ExecuteNonQuery build their own
 * command per call, and writes run inside a transaction. ResetDbOperate gives a fresh shared
 * command, and KeepOpen reopens a closed or broken connection, so the object can be reused after
 * it goes back to the pool.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OracleClient;
using System.Transactions;
using DalbeRix.Exception;

namespace DalbeRix
{
    class DBOracleServer : IDbOperate
    {
        /// <summary>
        /// Shared command bound to oracleConn with CommandTimeout set; ExecuteReader overwrites its
        /// text on each call.
        /// </summary>
        private OracleCommand oracleCmd;
        private OracleConnection oracleConn;
        private string connstr;
        private int dbTimeout;

        public DBOracleServer(string dbHost, int dbPort, string dbUser, string dbPwd, string dbName,int dbTimeout)
        {
            this.dbTimeout = dbTimeout;
            // Format arguments are mapped out of order: {0} host, {4} port, {3} the name used as
            // SID, {1} user, {2} password.
            connstr = string.Format("data source='(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = {0})(PORT = {4})))(CONNECT_DATA = (SID = {3})))';uid={1};pwd={2}", dbHost, dbUser, dbPwd, dbName,dbPort);
            ConnectDB(0);
        }

        public void Close()
        {
            oracleCmd.Dispose();
            oracleConn.Close();
            oracleConn.Dispose();
        }


        /// <summary>
        /// Retries by recursion. A call with retryTimes 0 that keeps failing goes 0, 1, …, 5, so
        /// there are six open attempts; the call with 6 throws DBException. Only OracleException
        /// triggers a retry.
        /// </summary>
        private void ConnectDB(int retryTimes)
        {
            if (retryTimes > 5)
            {
                throw new DBException("数据库无法连接!");
            }
            try
            {
                oracleConn = new OracleConnection(connstr);
                oracleConn.Open();
                oracleCmd = new OracleCommand();
                oracleCmd.Connection = oracleConn;
                oracleCmd.CommandTimeout = dbTimeout;
            }
            catch (OracleException ex)
            {
                ConnectDB(retryTimes = retryTimes + 1);
            }

        }

        /// <summary>
        /// Runs the query into a new DataTable on oracleConn. affectNum 0 turns off the row check.
        /// Otherwise the row count must match exactly, for example 1 expected and 0 returned throws
        /// ExcuteDataNumErr.
        /// </summary>
        public DataTable FillDataTable(string sqlString, int affectNum)
        {
            OracleCommand command = new OracleCommand(sqlString, oracleConn);
            OracleDataAdapter dataAdapter = new OracleDataAdapter(command);

            DataTable tableResult = new DataTable();

            try
            {
                dataAdapter.Fill(tableResult);
                if (tableResult.Rows.Count != affectNum && affectNum != 0)
                    throw new ExcuteDataNumErr("the affect num from the database is wrong");

                return tableResult;
            }
            finally
            {
                dataAdapter.Dispose();
                command.Dispose();
            }
        }

        /// <summary>
        /// The reader stays tied to the shared oracleCmd and connection, so it should be consumed
        /// before the next call on this object.
        /// </summary>
        public DbDataReader ExecuteReader(string sqlString)
        {
            oracleCmd.CommandText = sqlString;
            return oracleCmd.ExecuteReader();
        }

        /// <summary>
        /// Each statement gets its own transaction and is committed only if the row check passes.
        /// Any exception, including the count mismatch, rolls it back and is rethrown.
        /// </summary>
        public void ExecuteNonQuery(string sqlString, int affect_num)
        {
            OracleTransaction sqlTran = oracleConn.BeginTransaction();
            try
            {
                int rowcounts = 0;
                OracleCommand cmd = new OracleCommand(sqlString, oracleConn, sqlTran);
                rowcounts = cmd.ExecuteNonQuery();
                // A result of -1 skips the check, as does affect_num 0; 3 rows against an expected
                // 2 throws.
                if (rowcounts != -1 && rowcounts != affect_num && affect_num != 0)
                    throw new ExcuteDataNumErr("the affect num from the database is wrong");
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

        public DbCommand GetDbCmd(string sqlStr)
        {
            return new OracleCommand(sqlStr, oracleConn);
        }
        public DbParameter GetParameter(string parameterName, object value)
        {
            return new OracleParameter(parameterName,value);
        }

        /// <summary>
        /// Called by the pool before it hands out a reused object.
        /// </summary>
        public void KeepOpen()
        {
            if (oracleConn.State == ConnectionState.Broken || oracleConn.State == ConnectionState.Closed)
                oracleConn.Open();
        }

        /// <summary>
        /// Called by the pool on return so the next borrower starts with a command that carries no
        /// earlier text or parameters.
        /// </summary>
        public void ResetDbOperate()
        {
            oracleCmd = new OracleCommand();
            oracleCmd.Connection = oracleConn;
            oracleCmd.CommandTimeout = dbTimeout;
        }
    }
}
