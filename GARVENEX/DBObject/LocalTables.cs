using Carrier.DB;

namespace GARVENEX.DBObject
{
    /// <summary>
    /// 本地库的表(DalbeRix 数据类: 表名即类名, 列即各属性加 Tid)和启动时读取的初始数据
    /// </summary>
    public static class LocalTables
    {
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
            "CREATE TABLE IF NOT EXISTS credit_payment (accountno TEXT, operatorname TEXT, loginname TEXT, Active TEXT)",
            "CREATE TABLE IF NOT EXISTS T_company_pay (accountno TEXT, paycode TEXT, payefftime TEXT, operatorname TEXT, operatorcode TEXT, operatorpayefftime TEXT)",
            "CREATE TABLE IF NOT EXISTS ods_other_m (enum_type INTEGER, code TEXT, name TEXT, descr TEXT, parentenum INTEGER)",
            "INSERT INTO ods_other_m (enum_type, code, name, descr, parentenum) SELECT 145, '1', '显示广告', 'Show Ads', 0 WHERE NOT EXISTS (SELECT 1 FROM ods_other_m WHERE enum_type = 145)",
            "INSERT INTO ods_other_m (enum_type, code, name, descr, parentenum) SELECT 146, '1', '是', 'Show Ads', 145 WHERE NOT EXISTS (SELECT 1 FROM ods_other_m WHERE enum_type = 146)",
        };

        /// <summary>
        /// 建立缺少的表
        /// </summary>
        public static void Create()
        {
            foreach (string sql in Schema)
            {
                DbManagerSQL.ExecuteSql(sql);
            }
        }
    }
}
