using System;
using System.Data;
using Carrier.DB;

namespace GARVENEX.AirLineB2B.Controls
{
    /// <summary>
    /// 本地库分页查询
    /// </summary>
    public class PageData
    {
        public string TableName { get; set; }
        public string PrimaryKey { get; set; }
        /// <summary>
        /// 排序字段（倒序）
        /// </summary>
        public string OrderStr { get; set; }
        /// <summary>
        /// 页码，从1开始
        /// </summary>
        public int PageIndex { get; set; } = 1;
        public int PageSize { get; set; } = 20;
        /// <summary>
        /// where 条件（不含 where）
        /// </summary>
        public string QueryCondition { get; set; }
        public string QueryFieldName { get; set; } = " * ";
        /// <summary>
        /// 符合条件的总记录数，QueryDataTable 之后有效
        /// </summary>
        public int TotalCount { get; private set; }

        public DataSet QueryDataTable()
        {
            string where = string.IsNullOrEmpty(QueryCondition) ? "" : " where " + QueryCondition;
            TotalCount = Convert.ToInt32(DbManagerSQL.GetSingle("select count(*) from " + TableName + where));
            int page = PageIndex < 1 ? 1 : PageIndex;
            string order = string.IsNullOrEmpty(OrderStr) ? PrimaryKey : OrderStr;
            string sql = "select " + QueryFieldName + " from " + TableName + where
                + (string.IsNullOrEmpty(order) ? "" : " order by " + order + " desc")
                + " limit " + PageSize + " offset " + (page - 1) * PageSize;
            return DbManagerSQL.Query(sql);
        }
    }
}
