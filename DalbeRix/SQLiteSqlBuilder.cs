/*
 * Builds SQL text for the mapped objects by reflection, using the object's runtime class name as
 * the table name and its public properties as columns. GetWhereSql turns the object's
 * SearchCondition entries and WhereSql into one AND-joined clause. The select, count, aggregate,
 * distinct and paging builders all share that clause. Values are written inline as literals:
 * numbers in invariant culture, booleans as 1/0, dates in the sortable "s" form, enums as
 * integers, and anything else single-quoted with its quotes doubled. GetInsertSql and
 * GetUpdateByIdSql repeat these literal rules.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System;

namespace DalbeRix
{
    class SQLiteSqlBuilder : ISqlBuilder
    {
        /// <summary>
        /// Passes the statement through unchanged.
        /// </summary>
        public string GetCommitSql(string commitSql)
        {
            return commitSql;
        }

        public string GetDeleteByIdSql(TELSANODbTableObject obj)
        {
            // Reading Tid runs RenderId when the stored id is 0, so an object without an id gets a
            // newly generated one here.
            string where = "tid=" + obj.Tid;
            string sqlString = "";
            if (where.Length > 0)
                sqlString = string.Format("delete from {0} where {1}", obj.GetType().Name, where);
            return sqlString;
        }

        public string GetDistinctSql(TELSANODbObject obj, string fieldName)
        {
            string where = GetWhereSql(obj);
            // With no conditions, fieldName Name on class Item gives "select distinct(Name) from
            // Item".
            return string.Format("select distinct({0}) from {1}{2}", fieldName, obj.GetType().Name, string.IsNullOrEmpty(where) ? "" : (" where " + where));
        }

        public string GetInsertSql(TELSANODbTableObject obj)
        {
            // Every public property becomes a column, including Tid from the base class. OrderBy,
            // WhereSql, SearchCondition and ModifyProperties are fields, not properties, so they
            // are not included.
            PropertyInfo[] ps = obj.GetType().GetProperties();
            string fields = "";
            string values = "";
            foreach (PropertyInfo p in ps)
            {
                Type t = p.PropertyType;
                fields += "," + p.Name;
                // Only int, long and double are written unquoted; other numeric types such as
                // decimal fall through to the quoted branch at the end.
                if (t == typeof(int) || t == typeof(long) || t == typeof(double))
                    values += "," + Convert.ToString(p.GetValue(obj, null), CultureInfo.InvariantCulture);
                else if (t == typeof(bool))
                {
                    if ((bool)p.GetValue(obj, null))
                        values += "," + 1;
                    else
                        values += "," + 0;
                }
                else if (t == typeof(DateTime))
                    values += ",'" + Convert.ToDateTime(p.GetValue(obj, null)).ToString("s") + "'";
                else if (t.IsEnum)
                    values += "," + Convert.ToInt32(p.GetValue(obj, null)).ToString();
                else if (p.GetValue(obj, null) != null)
                    values += ",'" + GetReplaceSql(p.GetValue(obj, null).ToString()) + "'";
                else values += ",null";
            }
            // Strips the leading comma from both lists. They are built in step, so each holds one
            // entry per property.
            if (fields.Length > 0)
            {
                fields = fields.Substring(1, fields.Length - 1);
                values = values.Substring(1, values.Length - 1);
            }
            // Properties Tid = 5 and Name = null produce the columns Tid and Name with the values
            // 5 and null.
            return string.Format("insert into {0}({1}) values({2})", obj.GetType().Name, fields, values);
        }

        public string GetMaxSql(TELSANODbObject obj, string fieldName)
        {
            string where = GetWhereSql(obj);
            // An empty where means no conditions, so max runs over the whole table.
            if (where.Length > 0)
                return string.Format("select max({0}) from {1} where {2}", fieldName, obj.GetType().Name, where);
            else
                return string.Format("select max({0}) from {1}", fieldName, obj.GetType().Name);
        }

        public string GetMinSql(TELSANODbObject obj, string fieldName)
        {
            string where = GetWhereSql(obj);
            if (where.Length > 0)
                return string.Format("select min({0}) from {1} where {2}", fieldName, obj.GetType().Name, where);
            else
                return string.Format("select min({0}) from {1}", fieldName, obj.GetType().Name);
        }

        public string GetRecordCountSql(TELSANODbObject obj)
        {
            string where = GetWhereSql(obj);
            // count(0) counts every row matched, the same as count(*).
            if (where.Length > 0)
                return string.Format("select count(0) from {0} where {1}", obj.GetType().Name, where);
            else
                return string.Format("select count(0) from {0}", obj.GetType().Name);
        }


        private string GetReplaceSql(string itemString)
        {
            // Doubling single quotes is the only escaping applied to values.
            itemString = itemString.Replace("'", "''");
            return itemString;
        }

        private static bool IsNumericValue(string itemString)
        {
            double d;
            // NumberStyles.Float with invariant culture accepts "-2.5" and "1e3" but rejects
            // "1,5".
            return double.TryParse(itemString, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
        }

        public string GetSelectByIdSql(TELSANODbObject obj)
        {
            // Reading Tid can generate a new id through RenderId when none is set.
            return string.Format("select * from {0} where tid={1}", obj.GetType().Name, obj.Tid);
        }

        public string GetSelectSql(TELSANODbObject obj)
        {
            string where = GetWhereSql(obj);
            if (where.Length > 0)
                return string.Format("select * from {0} where {1} order by {2}", obj.GetType().Name, where, obj.OrderBy);
            else
                return string.Format("select * from {0} {1}", obj.GetType().Name, "order by " + obj.OrderBy);

        }

        public string GetSelectSqlByPage(TELSANODbObject obj, int page, int pageCount)
        {
            string where = GetWhereSql(obj);
            string whereStr = "";
            if (where.Length > 0)
                whereStr = " where " + where;
            // Pages are numbered from 1, and the first page is simply the first pageCount rows.
            if (page == 1)
                return string.Format("select * from {1}{2} order by {3} limit {0}", pageCount, obj.GetType().Name, whereStr, obj.OrderBy);
            else if (obj.OrderBy.ToLower() == "tid desc")
                return string.Format("select * from {1}{3} {5} tid<(select min(tid) from(select tid from {1}{3} order by {4} limit {2})tem) order by {4} limit {0}", pageCount, obj.GetType().Name, (page - 1) * pageCount, whereStr, obj.OrderBy, whereStr.Length == 0 ? "where" : "and");
            else
                return string.Format("select * from {1}{2} {3} tid not in (select tid from {1}{2} order by {5} limit {4}) order by {5} limit {0}", pageCount, obj.GetType().Name, whereStr, whereStr.Length == 0 ? "where" : "and", (page - 1) * pageCount, obj.OrderBy);
        }

        public string GetSumSql(TELSANODbObject obj, string fieldName)
        {
            string where = GetWhereSql(obj);
            if (where.Length > 0)
                return string.Format("select sum({0}) from {1} where {2}", fieldName, obj.GetType().Name, where);
            else
                return string.Format("select sum({0}) from {1}", fieldName, obj.GetType().Name);
        }

        public string GetTidSql(TELSANODbTableObject obj)
        {
            string dbName = obj.GetType().Name;
            // The next id is the current maximum plus one; on an empty table MAX(Tid)+1 is NULL.
            return "SELECT MAX(Tid)+1 FROM " + dbName;
        }

        public string GetUpdateByIdSql(TELSANODbTableObject obj)
        {
            PropertyInfo[] ps = obj.GetType().GetProperties();
            string set = "";
            string where = "";
            foreach (PropertyInfo p in ps)
            {
                Type t = p.PropertyType;
                // Tid never enters the set list; its value forms the where clause instead.
                if (p.Name != "Tid")
                {
                    // Only properties named in ModifyProperties are written, so with an empty list
                    // the set part is empty.
                    if (obj.ModifyProperties.Contains(p.Name))
                    {
                        string temStr;
                        if (t == typeof(int) || t == typeof(long) || t == typeof(double))
                            temStr = Convert.ToString(p.GetValue(obj, null), CultureInfo.InvariantCulture);
                        else if (t == typeof(bool))
                        {
                            if ((bool)p.GetValue(obj, null))
                                temStr = "1";
                            else
                                temStr = "0";
                        }
                        else if (t == typeof(DateTime))
                            temStr = "'" + Convert.ToDateTime(p.GetValue(obj, null)).ToString("s") + "'";
                        else if (t.IsEnum)
                            temStr = Convert.ToInt32(p.GetValue(obj, null)).ToString();
                        else if (p.GetValue(obj, null) != null)
                            temStr = "'" + GetReplaceSql(p.GetValue(obj, null).ToString()) + "'";
                        else temStr = "null";
                        // Entries are joined with ", ". The Substring below removes only the first
                        // character, the comma, so a leading space remains.
                        set += ", " + p.Name + "=" + temStr;
                    }
                }
                else
                    where = "tid=" + p.GetValue(obj, null);
            }
            if (set.Length > 0) set = set.Substring(1, set.Length - 1);
            return string.Format("update {0} set {1} where {2}", obj.GetType().Name, set, where);
        }

        private string GetWhereSql(TELSANODbObject obj)
        {
            StringBuilder sqlString = new StringBuilder();
            foreach (SearchField o in obj.SearchCondition)
            {
                string sentence;
                // Each condition type maps to a format string where {0} is the column and {1} is
                // the prepared value. Like supplies its own quotes and % wildcards.
                switch (o.Value.SearchType)
                {
                    case DbSearchTypeEnum.Equal:
                        sentence = "{0} = {1}";
                        break;
                    case DbSearchTypeEnum.Like:
                        sentence = "{0} like '%{1}%'";
                        break;
                    case DbSearchTypeEnum.Large:
                        sentence = "{0} > {1}";
                        break;
                    case DbSearchTypeEnum.LargeEqual:
                        sentence = "{0} >= {1}";
                        break;
                    case DbSearchTypeEnum.Small:
                        sentence = "{0} < {1}";
                        break;
                    case DbSearchTypeEnum.SmallEqual:
                        sentence = "{0} <= {1}";
                        break;
                    case DbSearchTypeEnum.NotEqual:
                        sentence = "{0} <> {1}";
                        break;
                    case DbSearchTypeEnum.In:
                        sentence = "{0} in ({1})";
                        break;
                    case DbSearchTypeEnum.NotIn:
                        sentence = "{0} not in ({1})";
                        break;
                    default:
                        throw new Exception.DBException("没有这种条件类型");
                }
                // Single quotes in the raw value are doubled before any type handling.
                string value = GetReplaceSql(o.Value.SearchValue);
                // The key must name a public property of the object's class, and the property's
                // type decides quoting and validation.
                PropertyInfo p = obj.GetType().GetProperty(o.Key);
                if (p == null) throw new Exception.DBException("字段名称错误：" + o.Key);
                Type t = p.PropertyType;
                if (o.Value.SearchType == DbSearchTypeEnum.In || o.Value.SearchType == DbSearchTypeEnum.NotIn)
                {
                    // In and NotIn values are comma-separated lists, and empty items are dropped,
                    // so "1,,2" becomes 1 and 2.
                    string[] arr = value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (t == typeof(string))
                        value = string.Join("','", arr);
                    else if (t != typeof(int) && t != typeof(long) && t != typeof(double) && !t.IsEnum)
                        throw new Exception.DBException("未实现该类型的字段 in 或 not in 查询");
                    else
                    {
                        foreach (string item in arr)
                        {
                            // Every numeric item must parse as a number; items made only of spaces
                            // pass the check unchanged.
                            if (item.Trim().Length > 0 && !IsNumericValue(item))
                                throw new Exception.DBException("字段值错误：" + o.Key);
                        }
                    }
                }
                // String values are quoted for every condition type except Like, whose format
                // already has quotes.
                if (t == typeof(string) && o.Value.SearchType != DbSearchTypeEnum.Like)
                    value = "'" + value + "'";
                else if (t == typeof(DateTime))
                {
                    DateTime dt = Convert.ToDateTime(o.Value.SearchValue);
                    // A midnight time is written as a full date-time. A non-midnight value before
                    // year 2000 is written as time of day only. Anything else is written in the
                    // full "s" form. Convert.ToDateTime parses with the current culture.
                    if (dt.ToString("HHmmss") == "000000")
                        value = "'" + dt.ToString("s") + "'";
                    else if (dt.Year < 2000)
                        value = "'" + dt.ToString("HH:mm:ss") + "'";
                    else
                        value = "'" + dt.ToString("s") + "'";
                }
                else if (t != typeof(string) && o.Value.SearchType != DbSearchTypeEnum.Like
                    && o.Value.SearchType != DbSearchTypeEnum.In && o.Value.SearchType != DbSearchTypeEnum.NotIn
                    && value.Trim().Length > 0 && !IsNumericValue(value))
                    throw new Exception.DBException("字段值错误：" + o.Key);
                // A blank value becomes an empty quoted literal, so Equal with "" compares the
                // column to ''.
                if (value.Trim() == "" && o.Value.SearchType != DbSearchTypeEnum.Like)
                    value = "''";
                // Every clause is prefixed with " and "; the prefix on the first clause is removed
                // at the end.
                sqlString.Append(string.Format(" and " + sentence, o.Key, value));
            }
            // WhereSql is appended raw, in parentheses, after all the condition clauses.
            if (!string.IsNullOrEmpty(obj.WhereSql))
                sqlString.Append(string.Format(" and ({0})", obj.WhereSql));
            // Remove(0, 4) drops " and" from the front, so " and a = 1 and b > 2" becomes " a = 1
            // and b > 2".
            if (sqlString.Length > 0)
                sqlString.Remove(0, 4);
            return sqlString.ToString();
        }
    }
}
