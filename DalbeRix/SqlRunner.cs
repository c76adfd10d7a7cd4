/*
 * Runs SQL produced by the builders on pooled connections from Config: each method that touches
 * the database borrows an IDbOperate for a key, uses it, and returns it in a finally block so a
 * failing statement never keeps the connection. Writes go through commitSql, which can also hand
 * the same or an alternative statement to the back pool on a thread-pool thread. Reads either map
 * rows onto new entity objects by matching property names to column names, or return a scalar, a
 * count or a DataTable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DalbeRix.Exception;
using System.Data.Common;
using System.Reflection;
using System.Data;
using System.Linq;

namespace DalbeRix
{
    internal class SqlRunner
    {
        /// <summary>
        /// 执行增删改的语句， 可以带事务处理， 调用方法有开启和关闭数据库连接。
        /// </summary>
        /// <param name="sqlString">被执行的sql集合</param>
        internal static void commitSql(string sqlString, string backSqlString, int affect_num, string dbName)
        {
            // The pool is keyed by dbName, and the same key must be passed back to _Return below.
            IDbOperate dbOperate = Config.dbPool.Borrow(dbName);

            try
            {
                dbOperate.ExecuteNonQuery(sqlString, affect_num);
                // Mirroring starts only after the main write succeeded, when backup is on and the
                // process is not itself running on the back database. BeginInvoke runs
                // CommitBackDbSql asynchronously so the caller does not wait; backSqlString
                // replaces sqlString when one is given.
                if (Config.sqlBackUp && !Config.isRunOnBackDB)
                {
                    new DBBackCommitSql(CommitBackDbSql).BeginInvoke(string.IsNullOrEmpty(backSqlString) ? sqlString : backSqlString, affect_num, dbName, null, null);
                }
            }
            finally
            {
                Config.dbPool._Return(dbOperate, dbName);
            }
        }

        /// <summary>
        /// 执行语句， 返回首个结果
        /// </summary>
        /// <param name="sqlString">执行语句</param>
        /// <returns></returns>
        internal static object ExecuteScalar(string sqlString, string dbName)
        {
            object returnValue = 0;
            IDbOperate dbOperate = Config.dbPool.Borrow(dbName);

            try
            {
                using (DbDataReader dbDataReader = dbOperate.ExecuteReader(sqlString))
                {
                    // The statement must return at least one row, since reading column 0 after a
                    // failed Read throws; the first column of the first row is returned.
                    dbDataReader.Read();
                    returnValue = dbDataReader[0];
                }
            }
            finally
            {
                Config.dbPool._Return(dbOperate, dbName);
            }

            return returnValue;
        }

        /// <summary>
        /// 插入一条记录
        /// </summary>
        /// <param name="sqlString"></param>
        internal static void InsertOne(string sqlString, string backSqlSql, string dbName)
        {
            // Passes 1 to commitSql as the expected affected-row count; UpdateOneById does the
            // same.
            commitSql(sqlString, backSqlSql, 1, dbName);
        }

        internal static T[] Select<T>(string sqlString) where T : TELSANODbObject
        {
            List<T> tArrayList = new List<T>();
            // The pool key here is the entity type name rather than a database name.
            IDbOperate dbOperate = Config.dbPool.Borrow(typeof(T).Name);

            try
            {
                PropertyInfo pInfo;
                int index;
                using (DbDataReader dbDataReader = dbOperate.ExecuteReader(sqlString))
                {
                    T t;
                    while (dbDataReader.Read())
                    {
                        // A fresh object per row is made through Activator, so T needs a
                        // parameterless constructor.
                        t = (T)Activator.CreateInstance(typeof(T));
                        PropertyInfo[] pInfoList = t.GetType().GetProperties();
                        foreach (PropertyInfo _pInfo in pInfoList)
                        {
                            pInfo = _pInfo;
                            // Every public property must have a same-named column in the result,
                            // or GetOrdinal throws; a DBNull column leaves the property at its
                            // default.
                            index = dbDataReader.GetOrdinal(pInfo.Name);
                            if (dbDataReader.GetValue(index) != System.DBNull.Value)
                            {
                                // The switch goes by the type's short name and converts the
                                // provider value explicitly, so a decimal column value becomes
                                // Int32 for an int property. Enums are rebuilt from the integer
                                // value, and any other type such as string is assigned as
                                // returned.
                                switch (pInfo.PropertyType.Name)
                                {
                                    case "Int64":   //INT64
                                        pInfo.SetValue(t, Convert.ToInt64(dbDataReader.GetValue(index)), null);
                                        break;
                                    case "Int32":   //INT32
                                        pInfo.SetValue(t, Convert.ToInt32(dbDataReader.GetValue(index)), null);
                                        break;
                                    case "DateTime"://DATETIME
                                        pInfo.SetValue(t, Convert.ToDateTime(dbDataReader.GetValue(index)), null);
                                        break;
                                    case "Char":
                                        pInfo.SetValue(t, Convert.ToChar(dbDataReader.GetValue(index)), null);
                                        break;
                                    case "Double":  //FLOAT
                                        pInfo.SetValue(t, Convert.ToDouble(dbDataReader.GetValue(index)), null);
                                        break;
                                    case "Boolean":
                                        pInfo.SetValue(t, Convert.ToBoolean(dbDataReader.GetValue(index)), null);//Bool
                                        break;
                                    default:
                                        if (pInfo.PropertyType.IsEnum)
                                            pInfo.SetValue(t, PrireRaEnum.ReturnEnumTypeByIntValue(pInfo.PropertyType.FullName, Convert.ToInt32(dbDataReader.GetValue(index))),null);
                                        else
                                            pInfo.SetValue(t, dbDataReader.GetValue(index), null);
                                        break;
                                }
                            }
                        }
                        tArrayList.Add(t);
                    }
                }
            }
            finally
            {
                Config.dbPool._Return(dbOperate, typeof(T).Name);
            }

            return tArrayList.ToArray();
        }

        /// <summary>
        /// 返回记录数量
        /// </summary>
        /// <param name="sqlString"></param>
        /// <returns></returns>
        internal static int SelectCount(string sqlString, string dbName)
        {
            // The check ignores case, so COUNT also passes; the single value read below is
            // converted with Convert.ToInt32, which rounds.
            if (!sqlString.ToLower().Contains("count"))
                throw new DBManager.Exception.DBException("在sql语句中， 没有count函数， 不能调用这个方法");
            double[] returnValue = new double[1];
            SelectCountOrSum(sqlString, ref returnValue, dbName);

            return Convert.ToInt32(returnValue[0]);
        }

        /// <summary>
        /// 返回统计结果。
        /// </summary>
        /// <param name="sqlString">代有count的查询语句</param>
        /// <param name="returnValues">返回结果集</param>
        private static void SelectCountOrSum(string sqlString, ref Double[] returnValues, string dbName)
        {
            // Fills as many values as the array has slots from the first row, one column each; a
            // NULL such as a sum over no rows gives 0.
            IDbOperate dbOperate = Config.dbPool.Borrow(dbName);
            try
            {
                using (DbDataReader dbDataReader = dbOperate.ExecuteReader(sqlString))
                {
                    dbDataReader.Read();

                    for (int i = 0; i < returnValues.Length; i++)
                    {
                        returnValues[i] = (!dbDataReader.IsDBNull(i)) ? Convert.ToDouble(dbDataReader.GetValue(i)) : 0;
                    }
                    dbDataReader.Close();
                    dbDataReader.Dispose();
                }
            }
            finally
            {
                Config.dbPool._Return(dbOperate, dbName);
            }
        }

        /// <summary>
        /// 查询当前时间
        /// </summary>
        /// <returns></returns>
        internal static DateTime SelectCurrentTime(string dbName)
        {
            // select sysdate from dual is Oracle syntax, so this reads the database server's
            // clock.
            return Convert.ToDateTime(ExecuteScalar("select sysdate from dual", dbName));
        }

        /// <summary>
        /// 返回SqlString的结果集的表名和字段名集
        /// </summary>
        /// <param name="sqlString">原有查询语句</param>
        /// <returns></returns>
        internal static System.Data.DataTable SelectObjectsFields(string sql,int affectNum, string dbName)
        {
            System.Data.DataTable dataReader;
            ArrayList list = new ArrayList();
            IDbOperate dbOperate = Config.dbPool.Borrow(dbName);
            try
            {
                // The DataTable is filled while the connection is borrowed, so it stays usable
                // after the connection goes back.
                dataReader = dbOperate.FillDataTable(sql,affectNum);                
            }
            finally
            {
                Config.dbPool._Return(dbOperate, dbName);
            }

            return dataReader;
        }

        /// <summary>
        /// 查询一个对象， 用来绑定
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sqlString"></param>
        /// <returns></returns>
        internal static T SelectOne<T>(string sqlString) where T : TELSANODbObject
        {
            T[] tList = Select<T>(sqlString);
            // Zero rows and more than one row both throw ExcuteDataNumErr, whose message carries
            // the row count and the SQL.
            if (tList.Length != 1)
            {
                ExcuteDataNumErr e = new ExcuteDataNumErr(string.Format("Data number error, should 1, but it's {0}, sql: {1}", tList.Length, sqlString));
                throw e;
            }
            return tList[0];
        }

        /// <summary>
        /// 根据指定id，更细一个记录
        /// </summary>
        /// <param name="sqlString"></param>
        /// <returns></returns>
        internal static void UpdateOneById(string sqlString, string backSqlSql, string dbName)
        {
            commitSql(sqlString, backSqlSql, 1, dbName);
        }

        private delegate void DBBackCommitSql(string sqlString, int affect_num, string dbName);
        /// <summary>
        /// Runs on the thread pool through the delegate; every exception, including a failed
        /// Borrow, is caught and dropped, so a mirror failure never reaches the original caller.
        /// </summary>
        private static void CommitBackDbSql(string sqlString, int affect_num, string dbName)
        {
            try
            {
                IDbOperate dbOperate = Config.backDbPool.Borrow(dbName);
                try
                {
                    dbOperate.ExecuteNonQuery(sqlString, affect_num);
                }
                finally
                {
                    Config.backDbPool._Return(dbOperate, dbName);
                }
            }
            catch (System.Exception)
            { }
        }
}
}
