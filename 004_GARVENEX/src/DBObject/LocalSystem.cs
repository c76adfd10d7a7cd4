using System;
using System.Collections.Generic;
using System.Data;
using DalbeRix;
using GARVENEX.GARVENEXSetting.DB;

namespace GARVENEX.CarrierClass
{
    /// <summary>
    /// 本地数据库: 建表、升级脚本、客户端版本
    /// </summary>
    public class LocalSystem
    {
        /// <summary>
        /// 本地库的表(列即各数据类的属性加 Tid)和启动时读取的初始数据
        /// </summary>
        public static readonly string[] Schema = new string[]
        {
            "CREATE TABLE IF NOT EXISTS SystemSetting (Tid INTEGER PRIMARY KEY, SetKey TEXT, SetValue TEXT)",
            "CREATE TABLE IF NOT EXISTS Users (Tid INTEGER PRIMARY KEY, UserName TEXT, Pwd TEXT, Ip TEXT, Port INTEGER, LoginType INTEGER, SetIndex DATETIME, IsSavePwd INTEGER, IsAutoLogin INTEGER)",
            "CREATE TABLE IF NOT EXISTS ServerList (Tid INTEGER PRIMARY KEY, SetValue TEXT)",
            "CREATE TABLE IF NOT EXISTS CarrierUsers (Tid INTEGER PRIMARY KEY, b2buser TEXT, b2bpwd TEXT, carrier TEXT, vipcode TEXT, inuse INTEGER, linkphone TEXT, linkman TEXT, ext1 TEXT, ext2 TEXT)",
            "CREATE TABLE IF NOT EXISTS EZM (Tid INTEGER PRIMARY KEY, EZMStr TEXT, ChName TEXT)",
            "CREATE TABLE IF NOT EXISTS SZM (Tid INTEGER PRIMARY KEY, SZMName TEXT, ChCity TEXT, City TEXT, FlightArea INTEGER, LocalHotCity INTEGER, AbroadHotCity INTEGER)",
            "CREATE TABLE IF NOT EXISTS BlackHotkey (Tid INTEGER PRIMARY KEY, FuncKey TEXT, HotKey TEXT)",
            "CREATE TABLE IF NOT EXISTS BlackBatchKey (Tid INTEGER PRIMARY KEY, BatchContent TEXT, BatchKey TEXT, BatchName TEXT, ExecuteTime DATETIME, ValidDate TEXT)",
            "CREATE TABLE IF NOT EXISTS credit_payment (Tid INTEGER PRIMARY KEY, accountno TEXT, operatorname TEXT, loginname TEXT, Active TEXT)",
            "CREATE TABLE IF NOT EXISTS T_company_pay (accountno TEXT, paycode TEXT, payefftime TEXT, operatorname TEXT, operatorcode TEXT, operatorpayefftime TEXT)",
            "CREATE TABLE IF NOT EXISTS ods_other_m (enum_type INTEGER, code TEXT, name TEXT, descr TEXT, parentenum INTEGER)",
            "INSERT INTO ods_other_m (enum_type, code, name, descr, parentenum) SELECT 145, '1', '显示广告', 'Show Ads', 0 WHERE NOT EXISTS (SELECT 1 FROM ods_other_m WHERE enum_type = 145)",
            "INSERT INTO ods_other_m (enum_type, code, name, descr, parentenum) SELECT 146, '1', '是', 'Show Ads', 145 WHERE NOT EXISTS (SELECT 1 FROM ods_other_m WHERE enum_type = 146)",
        };

        /// <summary>
        /// 建立缺少的表
        /// </summary>
        public static void checkTableAll()
        {
            foreach (string sql in Schema)
            {
                TELSANODbTableObject.CommitSql(sql, 0, "");
            }
        }

        /// <summary>
        /// 依次执行升级脚本中的语句
        /// </summary>
        public static void UpdateFromSql(List<string> listSql)
        {
            foreach (string sql in listSql)
            {
                TELSANODbTableObject.CommitSql(sql, 0, "");
            }
        }

        /// <summary>
        /// 客户端版本(表 Version, UpdateTime 各一行;未保存过时没有行)
        /// </summary>
        public static DataSet getVersionData()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Version");
            table.Columns.Add("UpdateTime");
            string version = GetSetting("Version");
            if (version != null)
            {
                table.Rows.Add(version, GetSetting("UpdateTime") ?? "");
            }
            DataSet ds = new DataSet();
            ds.Tables.Add(table);
            return ds;
        }

        /// <summary>
        /// 保存升级后的版本号和升级时间
        /// </summary>
        public static void saveVersion(string version)
        {
            SaveSetting("Version", version);
            SaveSetting("UpdateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        private static string GetSetting(string key)
        {
            SystemSetting condition = new SystemSetting();
            condition.SearchCondition.Add("SetKey", new SearchCondition(DbSearchTypeEnum.Equal, key));
            SystemSetting[] rows = condition.Select<SystemSetting>();
            return rows.Length > 0 ? rows[0].SetValue : null;
        }

        private static void SaveSetting(string key, string value)
        {
            SystemSetting setting = new SystemSetting(key, value);
            TELSANODbTableObject.CommitSql(setting.GetDeleteByIdSql() + " ; " + setting.GetInsertSql(), 0, "");
        }
    }
}
