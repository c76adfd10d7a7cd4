/*
 * Keeps reusable IDbOperate objects per database name in two maps: "available" for idle objects
 * and "lent" for objects handed out. Borrow takes an idle object or, below maxConnCount lent
 * objects, creates one through GetDBOperater, and records it as lent. _Return resets it and moves
 * it back. Both work under a lock on the name's available list, with the lent map locked inside.
 * For SQL Server, Oracle and SQLite pools built with a single name, every request is mapped to
 * that name. Disconnect closes everything in both maps.
 */
using System.Collections.Generic;
using DalbeRix.Exception;

namespace DalbeRix
{
    /// <summary>
    /// 定义数据库连接池的类
    /// </summary>
    class DbPool
    {
        private string host;
        private int port;
        private string dbUser;
        private string dbPwd;
        private string dbName;
        /// <summary>
        /// Set only by the multi-name constructor; dbName is then left null, so callers' names are
        /// used as keys.
        /// </summary>
        private string[] dbNames;
        
        private int dbTimeout;

        /// <summary>
        /// Upper limit on objects lent at once per name; idle objects are not counted.
        /// </summary>
        private int maxConnCount;

        internal DbTypeEnum dbType;

        /// <summary>
        /// Keys are fixed by the constructors. Borrow and _Return index these lists directly, so a
        /// name must be a key.
        /// </summary>
        private Dictionary<string,List<IDbOperate>> available;
        private Dictionary<string, List<IDbOperate>> lent;

        internal DbPool(string host, int port, string user, string pass, string db_name, int dbTimeout, int maxConnCount, DbTypeEnum dbType)
        {
            available = new Dictionary<string, List<IDbOperate>>();
            lent = new Dictionary<string, List<IDbOperate>>();
            // Single-name pools have exactly one key.
            available.Add(db_name,new List<IDbOperate>());
            this.dbTimeout = dbTimeout;
            this.host = host;
            this.port = port;
            this.dbUser = user;
            this.dbPwd = pass;
            this.dbName = db_name;
            this.maxConnCount = maxConnCount;
            this.dbType = dbType;

        }

        internal DbPool(string host, int port, string user, string pass, string[] db_name, int dbTimeout, int maxConnCount, DbTypeEnum dbType)
        {
            available = new Dictionary<string, List<IDbOperate>>();
            lent = new Dictionary<string, List<IDbOperate>>();
            foreach (string dbName in db_name)
            {
                // Duplicate names in the array share one list.
                if (!available.ContainsKey(dbName))
                    available.Add(dbName, new List<IDbOperate>());
                this.dbTimeout = dbTimeout;
                this.host = host;
                this.port = port;
                this.dbUser = user;
                this.dbPwd = pass;
                this.dbNames = db_name;
                this.maxConnCount = maxConnCount;
                this.dbType = dbType;
            
            }
        }

        /// <summary>
        /// 将一个操作对象放回连接池
        /// </summary>
        /// <param name="dbOperate"></param>
        internal void _Return(IDbOperate dbOperate,string dbName)
        {
            // Same name mapping as in Borrow, so the object returns to the list it came from.
            if ((dbType == DbTypeEnum.sqlserver || dbType == DbTypeEnum.oracle || dbType == DbTypeEnum.sqlite) && this.dbName != null)
                dbName = this.dbName;
            // Reset before it becomes visible to other borrowers.
            dbOperate.ResetDbOperate();
            lock (available[dbName])
            {
                available[dbName].Add(dbOperate);
                lock (lent)
                {
                    lent[dbName].Remove(dbOperate);
                }
            }
        }



        /// <summary>
        /// 从连接池中申请一个对象
        /// </summary>
        /// <returns>对外访问的数据库操作对象</returns>
        internal IDbOperate Borrow(string dbName)
        {

            // The caller's name is overridden for single-name SQL Server, Oracle and SQLite pools.
            // For Access an unknown name raises DBException up front. Other types with an unknown
            // name fail at the dictionary lookup below.
            if ((dbType == DbTypeEnum.sqlserver || dbType == DbTypeEnum.sqlite || dbType == DbTypeEnum.oracle) && this.dbName != null)
                dbName = this.dbName;
            else if (dbType == DbTypeEnum.access && !this.available.ContainsKey(dbName))
                throw new DBException("该数据库不存在");
            IDbOperate dbOperate;
            lock (available[dbName])
            {
                // Idle objects are reused first in list order and checked with KeepOpen before
                // removal.
                if (available[dbName].Count > 0)
                {
                    dbOperate = available[dbName][0];
                    dbOperate.KeepOpen();
                    available[dbName].RemoveAt(0);

                }
                else
                {
                    int lentCount;
                    lock (lent)
                        lentCount = lent.ContainsKey(dbName) ? lent[dbName].Count : 0;
                    // Example: with maxConnCount 5, five lent and none idle, the sixth Borrow
                    // throws instead of waiting.
                    if (lentCount >= maxConnCount)
                    {
                        DBException e = new DBException("the db has to much connect");
                        throw e;
                    }
                    else
                        dbOperate = GetDBOperater(dbName);
                }
                lock (lent)
                {
                    // The lent entry for a name is made on its first Borrow.
                    if (!lent.ContainsKey(dbName))
                        lent.Add(dbName, new List<IDbOperate>());
                    lent[dbName].Add(dbOperate);
                }
            }
            return dbOperate;
        }

        /// <summary>
        /// 关闭连接池中所有连接
        /// </summary>
        internal void Disconnect()
        {
            // Closes idle and then lent objects without taking the locks used by Borrow and
            // _Return.
            foreach (string dbName in available.Keys)
            {
                while (available[dbName].Count > 0)
                {
                    IDbOperate dbOperate = available[dbName][0];
                    dbOperate.Close();
                    available[dbName].RemoveAt(0);
                }
            }
            foreach (string dbName in lent.Keys)
            {
                while (lent[dbName].Count > 0)
                {
                    lent[dbName][0].Close();
                    lent[dbName].RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// Chooses the implementation by dbType. Server types use the pool's single name if set,
        /// otherwise the requested one. SQLite uses host as the file path. Access passes the
        /// requested name with the password.
        /// </summary>
        private IDbOperate GetDBOperater(string db)
        {
            if (dbType == DbTypeEnum.sqlserver)
                return new DBSqlServer(host, port, dbUser, dbPwd, dbName ?? db, dbTimeout);
            else if (dbType == DbTypeEnum.oracle)
                return new DBOracleServer(host, port, dbUser, dbPwd, dbName ?? db, dbTimeout);
            else if (dbType == DbTypeEnum.sqlite)
                return new DBSQLite(host, dbTimeout);
            else if(dbType == DbTypeEnum.access)
                return new DBAccessServer(db, dbPwd, dbTimeout);
            else
                throw new DBException("没有这种数据库类型");
        }
    }
}
