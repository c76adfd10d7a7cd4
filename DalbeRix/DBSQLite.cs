/*
 * Implements IDbOperate for an SQLite file under the application base directory. The constructor
 * only builds the connection string and an unopened connection and command. Each query or write
 * opens its own short-lived connection from connstr, so calls do not share connection state.
 * ExecuteReader and GetDbCmd hand the open connection to the caller: the reader closes it when it
 * is closed, and the command's connection belongs to whoever receives it.
 */
using System;
using System.Data.Common;
using System.Linq;
using System.Data.SQLite;
using System.Data;
using DalbeRix.Exception;

namespace DalbeRix
{
    class DBSQLite : IDbOperate
    {
        #region 数据成员

        /// <summary>
        /// Created from _sqlConn and replaced by ResetDbOperate. The query methods here use their
        /// own commands instead.
        /// </summary>
        private SQLiteCommand _sqlCmd;
        private SQLiteConnection _sqlConn;
        private string connstr;
        /// <summary>
        /// Seconds; used as CommandTimeout and, times 1000, as the busy timeout in milliseconds.
        /// </summary>
        private int dbTimeout;

        #endregion


        #region 构造、析构函数

        public DBSQLite(string dbHost,int dbTimeout)
        {
            
            try
            {
                _sqlConn = new SQLiteConnection();
                this.dbTimeout = dbTimeout;
                SQLiteConnectionStringBuilder conn = new SQLiteConnectionStringBuilder();
                // Leading '.' and '\' characters are trimmed so a relative path joins the base
                // directory, e.g. ".\data\x.db" becomes "data\x.db" under that folder.
                conn.DataSource = AppDomain.CurrentDomain.BaseDirectory + dbHost.TrimStart(new char[] {'.','\\'});
                conn.Password = "<sqlite-db-password>";
                conn.BusyTimeout = dbTimeout * 1000;//其它连接写库时等待，而不是立即报database is locked
                _sqlConn.ConnectionString = conn.ToString();
                connstr = conn.ToString();
                _sqlCmd = _sqlConn.CreateCommand();
            }
            catch(SQLiteException ex)
            {
                throw new DBException("SQLite数据库连接失败,请确认数据库文件是否正确");
            }
        }
        #endregion

        #region IDbOperate 成员

        /// <summary>
        /// Null checks let this run even if the constructor failed part way. Errors from Close are
        /// ignored so that Dispose still runs.
        /// </summary>
        public void Close()
        {
            if (_sqlCmd != null)
                _sqlCmd.Dispose();
            if (_sqlConn != null)
            {
                try
                {
                    _sqlConn.Close();
                }
                catch
                {

                }
                _sqlConn.Dispose();

            }
        }

        /// <summary>
        /// Opens a fresh connection and transaction per call. The row check uses the same rules as
        /// elsewhere: -1 or an expected 0 skips it, and otherwise a mismatch throws
        /// ExcuteDataNumErr. Any failure rolls back and rethrows, and the using blocks then dispose
        /// the transaction and connection.
        /// </summary>
        public void ExecuteNonQuery(string sqlString, int affect_num)
        {
            int rowcounts = 0;
            using (SQLiteConnection cn = new SQLiteConnection(connstr))
            {
                cn.Open();
                using (SQLiteTransaction tran = cn.BeginTransaction())
                {
                    try
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand(sqlString, cn, tran))
                        {
                            rowcounts = cmd.ExecuteNonQuery();
                        }
                        if (rowcounts != -1 && rowcounts != affect_num && affect_num != 0)
                        {
                            throw new ExcuteDataNumErr(string.Format("the affect num from the database is wrong, accept: {0}, real: {1}", affect_num, rowcounts));
                        }
                        tran.Commit();
                    }
                    catch (System.Exception ex)
                    {
                        tran.Rollback();
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// CloseConnection ties the new connection's life to the returned reader, so the caller
        /// must close the reader. On an SQLite error the command and connection are disposed here
        /// and a DBException is thrown whose message has the SQL text appended.
        /// </summary>
        public DbDataReader ExecuteReader(string sqlString)
        {
            
            SQLiteDataReader result;
            SQLiteConnection conn = null;
            SQLiteCommand cmdinstance = null;
            try
            {
                conn = new SQLiteConnection(connstr);
                cmdinstance = new SQLiteCommand(sqlString, conn);
                conn.Open();
                result = cmdinstance.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (SQLiteException ex)
            {
                if (cmdinstance != null)
                    cmdinstance.Dispose();
                if (conn != null)
                    conn.Dispose();
                DBException  e = new DBException(ex.Message + Environment.NewLine + sqlString);
                e.Source = ex.Source;
                throw e;
            }

            return result;
        }

        /// <summary>
        /// Uses its own connection, disposed on exit. affectNum 0 means any row count is accepted.
        /// </summary>
        public DataTable FillDataTable(string sqlString, int affectNum)
        {
            DataTable ret;
            using (SQLiteConnection conn = new SQLiteConnection(connstr))
            {
                conn.Open();
                using (SQLiteCommand myCommand = new SQLiteCommand(sqlString, conn))
                {
                    using (SQLiteDataAdapter oda = new SQLiteDataAdapter(myCommand))
                    {
                        DataTable ds = new DataTable();
                        oda.Fill(ds);
                        
                        if (ds.Rows.Count != affectNum && affectNum != 0)
                            throw new ExcuteDataNumErr("the affect num from the database is wrong");
                        ret = ds;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// The returned command sits on a newly opened connection that this class does not track;
        /// the caller has to close it.
        /// </summary>
        public DbCommand GetDbCmd(string sqlStr)
        {
            DbCommand ret;
            SQLiteConnection conn = new SQLiteConnection(connstr);
            conn.Open();
            SQLiteCommand cmd = new SQLiteCommand(sqlStr, conn);
            ret = cmd;
            return ret;
        }
        public DbParameter GetParameter(string parameterName, object value)
        {
            return new SQLiteParameter(parameterName, value);
        }

        /// <summary>
        /// A probe only: when the held connection is closed or broken it is opened and closed
        /// again, which surfaces an error if the file cannot be opened. It leaves the connection
        /// closed.
        /// </summary>
        public void KeepOpen()
        {
            if (_sqlConn.State == ConnectionState.Broken || _sqlConn.State == ConnectionState.Closed)
            {
                _sqlConn.ConnectionString = connstr;
                _sqlConn.Open();
                _sqlConn.Close();
            }
        }

        public void ResetDbOperate()
        {
            _sqlCmd = new SQLiteCommand();
            _sqlCmd.Connection = _sqlConn;
            _sqlCmd.CommandTimeout = dbTimeout;

        }
        #endregion
    }
}
