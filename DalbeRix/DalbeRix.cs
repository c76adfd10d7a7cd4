/*
 * Holds the settings shared by the data layer: enums naming the database kinds, the ways a new tid
 * can be produced and the search operators the SQL builders translate, plus a static Config that
 * fills itself from appSettings the first time any member is touched. Config builds two connection
 * pools from the same settings, dbPool for normal work and backDbPool, which SqlRunner uses to
 * mirror writes.
 */
using System;
using System.Configuration;
using DalbeRix.Exception;
using System.Data.Common;


namespace DalbeRix
{
    #region db_types defines

    /// <summary>
    /// Member names are lowercase because Config lowercases the dbType setting before matching it
    /// by name.
    /// </summary>
    enum DbTypeEnum
    {
        sqlserver = 1,

        oracle = 2,

        access = 3,

        sqlite = 4
    }

    public enum DbTidTypeEnum
    {
        /// <summary>
        /// sql语句并发少，以最大tid查询下一可用的tid
        /// </summary>
        MaxTid = 0x0,

        /// <summary>
        ///sql语句并发多，以DateTime.Now.ToString("yyMMddHHmmssfff")做为id
        /// </summary>
        DateTime = 0x1,

        /// <summary>
        ///sql语句并发少，以最大tid查询下一可用的tid,表有id益处
        /// </summary>
        MaxTidTable = 0x2
    }

    #endregion

    internal static class Config
    {
        static Config()
        {
            dbDirectory = string.Empty;
            dbBackDirectory = string.Empty;
            dbHost = ConfigurationManager.AppSettings["dbHost"];
            // Optional numeric keys fall back to defaults when missing or empty: one connection,
            // port 0, tid type 0 and a 30 second timeout; a present but non-numeric value makes
            // int.Parse throw, which fails the whole type initializer.
            dbMaxConnCount = string.IsNullOrEmpty(ConfigurationManager.AppSettings["dbMaxConnCount"]) ? 1 : int.Parse(ConfigurationManager.AppSettings["dbMaxConnCount"]);
            // dbName is required and may list several databases separated by commas, so main,log
            // gives two names.
            dbName = ConfigurationManager.AppSettings["dbName"].Split(',');
            dbPort = string.IsNullOrEmpty(ConfigurationManager.AppSettings["dbPort"]) ? 0 : int.Parse(ConfigurationManager.AppSettings["dbPort"]);
            dbPwd = ConfigurationManager.AppSettings["dbPwd"];
            dbTidType = (DbTidTypeEnum)PrireRaEnum.ReturnEnumTypeByIntValue<DbTidTypeEnum>(string.IsNullOrEmpty(ConfigurationManager.AppSettings["dbTidType"]) ? 0 : Convert.ToInt32(ConfigurationManager.AppSettings["dbTidType"]));
            dbTimeout = string.IsNullOrEmpty(ConfigurationManager.AppSettings["dbTimeout"]) ? 30 : int.Parse(ConfigurationManager.AppSettings["dbTimeout"]);
            // dbType is required too; its lowercased text must match a DbTypeEnum name such as
            // oracle.
            dbType = DBManager.PrireRaEnum.ReturnEnumTypeByName<DbTypeEnum>(ConfigurationManager.AppSettings["dbType"].ToLower());
            dbUser = ConfigurationManager.AppSettings["dbUser"];
            // A single name is passed as a string and a list as the array, picking the matching
            // DbPool constructor; the main and back pools get identical arguments.
            if (dbName.Length == 1)
            {
                dbPool = new DbPool(dbHost, dbPort, dbUser, dbPwd, dbName[0], Config.dbTimeout, Config.dbMaxConnCount, Config.dbType);
                backDbPool = new DbPool(dbHost, dbPort, dbUser, dbPwd, dbName[0], Config.dbTimeout, Config.dbMaxConnCount, Config.dbType);
            }
            else
            {
                dbPool = new DbPool(dbHost, dbPort, dbUser, dbPwd, Config.dbName, Config.dbTimeout, Config.dbMaxConnCount, Config.dbType);
                backDbPool = new DbPool(dbHost, dbPort, dbUser, dbPwd, Config.dbName, Config.dbTimeout, Config.dbMaxConnCount, Config.dbType);
            }
            try
            {
                dbDirectory = ConfigurationManager.AppSettings["dbDirectory"];
                dbBackDirectory = ConfigurationManager.AppSettings["dbBackDirectory"];
            }
            catch
            {
                //SQLite 用到的， 因为用了数据库之后增加配置节点， 会对其他系统造成影响
            }
        }

        internal static string dbHost { get; set; }
        internal static int dbMaxConnCount { get; set; }
        internal static string[] dbName { get; set; }
        internal static DbPool dbPool { get; set; }
        internal static int dbPort { get; set; }
        internal static string dbPwd { get; set; }
        internal static DbTidTypeEnum dbTidType { get; set; }
        internal static int dbTimeout { get; set; }
        internal static DbTypeEnum dbType { get; set; }
        internal static string dbUser { get; set; }
        /// <summary>
        /// isRunOnBackDB and sqlBackUp are not read from configuration and start false, so
        /// SqlRunner mirrors writes only once sqlBackUp is set true.
        /// </summary>
        internal static bool isRunOnBackDB { get; set; }
        internal static bool sqlBackUp { get; set; }
        internal static DbPool backDbPool { get; set; }
        internal static string dbDirectory { get; set; }
        internal static string dbBackDirectory { get; set; }
    }

    internal class Function
    {
    }

    /// <summary>
    /// Each value selects one clause template in the builders' GetWhereSql; In and NotIn take a
    /// comma-separated list of values.
    /// </summary>
    public enum DbSearchTypeEnum
    {

        /// <summary>
        /// 相等
        /// </summary>
        Equal = 1,


        /// <summary>
        /// 包含
        /// </summary>
        Like = 2,

        /// <summary>
        /// 大于
        /// </summary>
        Large = 3,


        /// <summary>
        /// 大于等于
        /// </summary>
        LargeEqual = 4,

        /// <summary>
        /// 小于
        /// </summary>
        Small = 5,

        /// <summary>
        /// 小于等于
        /// </summary>
        SmallEqual = 6,

        /// <summary>
        /// 不等于
        /// </summary>
        NotEqual = 7,

        /// <summary>
        /// 在某次列表中
        /// </summary>
        In = 8,

        /// <summary>
        /// 不在某个列表中
        /// </summary>
        NotIn = 9


    }
}
