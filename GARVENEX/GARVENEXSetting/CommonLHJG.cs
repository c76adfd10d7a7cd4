namespace GARVENEX.GARVENEXSetting
{
    /// <summary>
    /// 公共常量: 三字码表的字段名和数据库操作提示信息
    /// </summary>
    internal static class CommonLHJG
    {
        internal static class SZM
        {
            internal const string SZMName = "SZMName";
            internal const string ChCity = "ChCity";
            internal const string EnCity = "City";
            internal const string FlightArea = "FlightArea";
            internal const string LocalHotCity = "LocalHotCity";
            internal const string AbroadHotCity = "AbroadHotCity";
        }

        internal static class DBLogReminder
        {
            internal const string AddDataFalse = "添加数据失败!";
            internal const string DeleteDataFalse = "删除数据失败!";
            internal const string SelectDataFalse = "查询数据失败!";
        }
    }
}
