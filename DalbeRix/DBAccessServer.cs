/*
 * Opens one OLE DB connection to a password-protected .mdb file under Config.dbDirectory and
 * serves the IDbOperate calls over it. The constructor stores the timeout before calling Connect,
 * which retries the open and builds the shared command with that timeout. ExecuteNonQuery runs a
 * semicolon-separated batch inside its own transaction. ExecuteReader reuses the shared command,
 * and ResetDbOperate replaces that command, while FillDataTable and GetDbCmd work on the
 * connection directly. Close and KeepOpen manage the connection state between calls.
 */
using System;
using System.Data.Common;
using System.Data.OleDb;
using DalbeRix.Exception;

namespace DalbeRix
{
    internal class DBAccessServer : IDbOperate
    {
        private OleDbConnection oledbConn;
        private OleDbCommand oledbCmd;
        /// <summary>
        /// Command timeout in seconds, copied onto the commands built by Connect and
        /// ResetDbOperate.
        /// </summary>
        private int timeout;

        public DBAccessServer(string dbName, string pwd, int dbTimeout)
        {
            timeout = dbTimeout;
            // The file path is the directory, a backslash, dbName and ".mdb"; pwd is inserted
            // verbatim as the database password.
            string connStr = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Database Password={1}", Config.dbDirectory + "\\" + dbName + ".mdb", pwd);
            Connect(connStr);
        }

        public void Close()
        {
            if (oledbConn != null)
                oledbConn.Close();
        }

        private void Connect(string connStr)
        {
            // i counts failed attempts, and a success returns at once. The fifth failure throws
            // DBException, so the loop ends only through return or throw.
            int i = 0;
            while (i < 5)
            {
                try
                {
                    oledbConn = new OleDbConnection(connStr);
                    oledbConn.Open();
                    oledbCmd = new OleDbCommand();
                    oledbCmd.Connection = oledbConn;
                    oledbCmd.CommandTimeout = timeout;
                    return;
                }
                catch
                {
                    if (++i == 5)
                        throw new DBException("无法连接到数据库");
                }
            }
        }

        public void ExecuteNonQuery(string sqlText, int affect_num)
        {
            OleDbTransaction Trans = null;
            try
            {
                Trans = oledbConn.BeginTransaction();
                // TrimEnd drops trailing semicolons, so "a;b;" yields two statements rather than
                // an empty third one.
                string[] sqlArr = sqlText.TrimEnd(';').Split(';');
                int exeCount = 0;
                foreach (string sql in sqlArr)
                {
                    OleDbCommand myOleCmd = null;
                    try
                    {
                        myOleCmd = new OleDbCommand(sql, oledbConn, Trans);
                        // The rows reported by each statement are summed so that affect_num can be
                        // checked against the total for the batch.
                        exeCount += myOleCmd.ExecuteNonQuery();
                    }
                    catch
                    {
                        // The inner failure becomes a DBException, which the outer catch wraps
                        // again after rolling back.
                        throw new DBException();
                    }
                    finally
                    {
                        if (myOleCmd != null)
                            myOleCmd.Dispose();
                    }
                }
                // An affect_num of zero or less disables the check. With affect_num 2 and
                // statements touching 1 and 2 rows, the total is 3, so this throws and the outer
                // catch rolls everything back.
                if (affect_num > 0 && affect_num != exeCount)
                    throw new DBException("执行失败：执行数据应该为" + affect_num + "条，实际为：" + exeCount);
                Trans.Commit();
            }
            catch (System.Exception e)
            {
                // Trans is still null only when BeginTransaction itself failed, so there is
                // nothing to roll back.
                if (Trans != null)
                    Trans.Rollback();
                throw new DBException("执行失败", e);
            }
            finally
            {
                if (Trans != null)
                    Trans.Dispose();
            }
        }

        public DbDataReader ExecuteReader(string sqlText)
        {
            // Reuses the shared command, so each call overwrites its text; ResetDbOperate swaps in
            // a fresh command.
            oledbCmd.CommandText = sqlText;
            return oledbCmd.ExecuteReader();
        }

        public System.Data.DataTable FillDataTable(string sqlString, int affectNum)
        {
            System.Data.OleDb.OleDbDataAdapter oledbDataAdap = new System.Data.OleDb.OleDbDataAdapter(sqlString, oledbConn);
            System.Data.DataTable dataTable = new System.Data.DataTable();
            oledbDataAdap.Fill(dataTable);
            // Same convention as ExecuteNonQuery: an affectNum of zero or less accepts any row
            // count.
            if (affectNum > 0 && dataTable.Rows.Count != affectNum)
                throw new DBException("获取数据量错误：应为" + affectNum.ToString() + "条，实为" + dataTable.Rows.Count);
            return dataTable;
        }

        public DbCommand GetDbCmd(string sqlText)
        {
            return new OleDbCommand(sqlText, oledbConn);
        }

        public DbParameter GetParameter(string parameterName, object value)
        {
            return new OleDbParameter(parameterName, value);
        }

        public void KeepOpen()
        {
            // Only a Broken or Closed connection is reopened; any other state is left as it is.
            if (oledbConn.State == System.Data.ConnectionState.Broken || oledbConn.State == System.Data.ConnectionState.Closed)
                oledbConn.Open();
        }

        public void ResetDbOperate()
        {
            // Replaces the command that ExecuteReader reuses with a new one on the same connection
            // and timeout.
            oledbCmd = new OleDbCommand();
            oledbCmd.Connection = oledbConn;
            oledbCmd.CommandTimeout = timeout;
        }
    }
}
