namespace GARVENEX.DBObject
{
    /// <summary>
    /// 数据访问层的提示信息
    /// </summary>
    internal static class DALString
    {
        internal const string Add = "添加数据失败!";
        internal const string Delete = "删除数据失败!";
        internal const string Update = "修改数据失败!";
        internal const string GetB2BAccountItem_Exception = "获取B2B账户信息失败!";
    }
}
