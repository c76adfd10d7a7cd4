/*
 * Generates SQL Server statements as plain text from entity objects through reflection. The table
 * name is the runtime type name and each public property is a column. Values are inlined as
 * literals: numbers in invariant culture, booleans as 1/0, dates as quoted text and enums as
 * integers. Strings are quoted with single quotes doubled. GetWhereSql turns an object's
 * SearchCondition entries and its WhereSql into one condition that the select, aggregate and
 * paging builders share.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace DalbeRix
{
    class SqlServerSqlBuilder : ISqlBuilder
    {
        #region ISqlBuilder 成员

        public string GetCommitSql(string commitSql)
        {
            // No rewriting is needed for this dialect; the input comes back as is.
            return commitSql;
        }

        public string  GetDeleteByIdSql(TELSANODbTableObject obj)
        {
            // Always non-empty, so the length check below always passes and a delete is always
            // produced.
            string whereSql = "tid=" + obj.Tid;
            string sqlStr = "";
            if (whereSql.Length > 0)
                sqlStr = string.Format("delete from {0} where {1}", obj.GetType().Name, whereSql);

            return sqlStr;
        }

        public string GetDistinctSql(TELSANODbObject obj, string fieldName)
        {
            string whereSql = GetWhereSql(obj);

            return string.Format("select distinct({0}) from {1}{2}", fieldName, obj.GetType().Name,
                (string.IsNullOrEmpty(whereSql) ? "" : " where " + whereSql));
        }

        /// <summary>
        /// Lists every public property, Tid included, in reflection order. Each name and value gets
        /// a leading comma, which is cut off at the end, e.g. ",Tid,Name" becomes "Tid,Name".
        /// </summary>
        public string GetInsertSql(TELSANODbTableObject obj)
        {
            System.Reflection.PropertyInfo[] properties = obj.GetType().GetProperties();
            string fieldNames = "";
            string fieldValues = "";
            foreach (System.Reflection.PropertyInfo propertyInfo in properties)
            {
                Type type = propertyInfo.PropertyType;

                fieldNames += "," + propertyInfo.Name;

                // Invariant culture keeps the decimal separator a dot, so 1.5 is not written as
                // "1,5".
                if (type == typeof(System.Int32) || type == typeof(System.Int64) || type == typeof(System.Double))
                    fieldValues += "," + Convert.ToString(propertyInfo.GetValue(obj, null), CultureInfo.InvariantCulture);

                else if (type == typeof(System.Boolean))
                {
                    if ((bool)propertyInfo.GetValue(obj, null))
                        fieldValues += "," + 1;
                    else
                        fieldValues += "," + 0;
                }
                else if (type == typeof(System.DateTime))
                    fieldValues += ",'" + ((DateTime)propertyInfo.GetValue(obj, null)).ToString("yyyy-MM-dd HH:mm:ss") + "'";

                else if (type.IsEnum)
                    fieldValues += "," + Convert.ToInt32(propertyInfo.GetValue(obj, null)).ToString();
                
                else if (propertyInfo.GetValue(obj, null) != null)
                    fieldValues += ",'" + GetReplaceSql(propertyInfo.GetValue(obj, null).ToString()) + "'";
                else
                    fieldValues += ",null";
            }

            if (fieldNames.Length > 0)
            {
                fieldNames = fieldNames.Substring(1, fieldNames.Length - 1);
                fieldValues = fieldValues.Substring(1, fieldValues.Length - 1);
            }
            return string.Format("insert into {0}({1}) values({2})", obj.GetType().Name, fieldNames, fieldValues);
        }

        public string GetMaxSql(TELSANODbObject obj, string fieldName)
        {
            string whereSql = GetWhereSql(obj);
            if (whereSql.Length > 0)
                return string.Format("select max({0}) from {1} where {2}", fieldName, obj.GetType().Name, whereSql);
            else
                return string.Format("select max({0}) from {1}", fieldName, obj.GetType().Name);
        }

        public string GetMinSql(TELSANODbObject obj, string fieldName)
        {
            string whereSql = GetWhereSql(obj);
            if (whereSql.Length > 0)
                return string.Format("select min({0}) from {1} where {2}", fieldName, obj.GetType().Name, whereSql);
            else
                return string.Format("select min({0}) from {1}", fieldName, obj.GetType().Name);
        }

        /// <summary>
        /// count(0) counts rows, the same as count(*).
        /// </summary>
        public string GetRecordCountSql(TELSANODbObject obj)
        {

            string whereSql = GetWhereSql(obj);
            if (whereSql.Length > 0)
                return string.Format("select count(0) from {0} where {1}", obj.GetType().Name, whereSql);
            else
                return string.Format("select count(0) from {0}", obj.GetType().Name);
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside a SQL string literal.
        /// </summary>
        private string GetReplaceSql(string itemString)
        {
            itemString = itemString.Replace("'", "''");
            return itemString;
        }


        public string GetSelectByIdSql(TELSANODbObject obj)
        {
            return string.Format("select * from {0} where tid={1}", obj.GetType().Name, obj.Tid);
        }

        /// <summary>
        /// OrderBy is always appended, so it must hold a valid order expression.
        /// </summary>
        public string GetSelectSql(TELSANODbObject obj)
        {
            string whereSql = GetWhereSql(obj);
            if (whereSql.Length > 0)
                return string.Format("select * from {0} where {1} order by {2}", obj.GetType().Name, whereSql, obj.OrderBy);
            else
                return string.Format("select * from {0} {1}", obj.GetType().Name, "order by " + obj.OrderBy);
        }

        /// <summary>
        /// Page 1 just takes the top pageCount rows. For "tid desc" order, later pages take rows
        /// with tid below the smallest tid of the preceding rows. Example: page 3 with pageCount 10
        /// reads the top 20 tids, takes their minimum, then selects the top 10 below it. Any other
        /// order excludes those preceding tids with not in. The where or and keyword depends on
        /// whether a filter exists.
        /// </summary>
        public string GetSelectSqlByPage(TELSANODbObject obj, int page,int pageCount)
        {
            string whereSql = GetWhereSql(obj);
            string orderbySql = obj.OrderBy;
            string sqlWhere = "";
            if (whereSql.Length > 0)
                sqlWhere = " where " + whereSql;
            
            if (page == 1)
                return string.Format("select top {0} * from {1}{2} order by {3}",
                        pageCount,
                        obj.GetType().Name,
                        sqlWhere,
                        obj.OrderBy);
            else if (orderbySql.ToLower() == "tid desc")
                return string.Format("select top {0} * from {1}{3} {5} tid<(select min(tid) from(select top {2} tid from {1}{3} order by {4})tem) order by {4}",
                     pageCount,
                     obj.GetType().Name,
                     (page - 1) * pageCount,
                     sqlWhere,
                     orderbySql,
                     sqlWhere.Length == 0 ? "where" : "and");
            else
                return string.Format("select top {0} * from {1}{2} {3} tid not in (select top {4} tid from {1}{2} order by {5}) order by {5}",
                     pageCount,
                     obj.GetType().Name,
                     sqlWhere,
                     sqlWhere.Length == 0 ? "where" : "and",
                     (page-1) * pageCount,
                     orderbySql);
        }

        public string GetSumSql(TELSANODbObject obj, string fieldName)
        {
            string whereSql = GetWhereSql(obj);
            if (whereSql.Length > 0)
                return string.Format("select sum({0}) from {1} where {2}", fieldName, obj.GetType().Name, whereSql);
            else
                return string.Format("select sum({0}) from {1}", fieldName, obj.GetType().Name);
        }

        /// <summary>
        /// MaxTidTable runs the GetTid stored procedure with the table name. MaxTid takes the
        /// current maximum plus one. Any other setting yields an empty string.
        /// </summary>
        public string GetTidSql(TELSANODbTableObject obj)
        {
            string tableName = obj.GetType().Name;
            if (Config.dbTidType == DbTidTypeEnum.MaxTidTable)
                return "EXEC GetTid '" + tableName + "'";
            else if (Config.dbTidType == DbTidTypeEnum.MaxTid)
                return "SELECT MAX(Tid)+1 FROM " + tableName;
            return "";
        }

        /// <summary>
        /// Only properties named in ModifyProperties go into the set clause, and the Tid property
        /// supplies the where clause. Each assignment starts with ", ". Substring(1) removes only
        /// the comma, leaving a leading space, e.g. " Name='x', Age=3". With no modified properties
        /// the set clause is empty.
        /// </summary>
        public string GetUpdateByIdSql(TELSANODbTableObject obj)
        {
            System.Reflection.PropertyInfo[] properties = obj.GetType().GetProperties();
            string updateValues = "";
            string whereSql = "";
            foreach (System.Reflection.PropertyInfo propertyInfo in properties)
            {
                Type type = propertyInfo.PropertyType;
                if (propertyInfo.Name != "Tid")
                {
                    if (obj.ModifyProperties.Contains(propertyInfo.Name))
                    {
                        string tempValue;
                        if (type == typeof(System.Int32) || type == typeof(System.Int64) || type == typeof(System.Double))
                            tempValue = Convert.ToString(propertyInfo.GetValue(obj, null), CultureInfo.InvariantCulture);

                        else if (type == typeof(System.Boolean))
                        {
                            if ((bool)propertyInfo.GetValue(obj, null))
                                tempValue = "1";
                            else
                                tempValue = "0";
                        }
                        else if (type == typeof(System.DateTime))
                            tempValue = "'" + ((DateTime)propertyInfo.GetValue(obj, null)).ToString("yyyy-MM-dd HH:mm:ss") + "'";

                        else if (type.IsEnum)
                            tempValue = Convert.ToInt32(propertyInfo.GetValue(obj, null)).ToString();

                        else if (propertyInfo.GetValue(obj, null) != null)
                            tempValue = "'" + GetReplaceSql(propertyInfo.GetValue(obj, null).ToString()) + "'";
                        else
                            tempValue = "null";
                        updateValues += ", " + propertyInfo.Name + "=" + tempValue;
                    }
                }
                else
                    whereSql = "tid=" + propertyInfo.GetValue(obj, null);
            }

            if (updateValues.Length > 0)
                updateValues = updateValues.Substring(1, updateValues.Length - 1);

            return string.Format("update {0} set {1} where {2}", obj.GetType().Name, updateValues, whereSql);
        }

        #endregion Sql语句


        /// <summary>
        /// Each condition is added as " and " plus its template filled with the column name and the
        /// formatted value. The WhereSql text follows in parentheses. Remove(0, 4) then cuts the
        /// first " and", e.g. " and Age = 3 and Name like '%ab%'" becomes " Age = 3 and Name like
        /// '%ab%'". With no conditions the result is empty, and callers then omit "where".
        /// </summary>
        private string GetWhereSql(TELSANODbObject obj)
        {
            StringBuilder whereSql = new StringBuilder();
            foreach (SearchField sField in obj.SearchCondition)
            {
                string sql;
                switch (sField.Value.SearchType)
                {
                    case DbSearchTypeEnum.Equal:
                        sql = "{0} = {1}";
                        break;

                    case DbSearchTypeEnum.Like:
                        // The value goes into the quotes of this template, so the string-quoting
                        // step below is skipped for Like.
                        sql = "{0} like '%{1}%'";
                        break;

                    case DbSearchTypeEnum.Large:
                        sql = "{0} > {1}";
                        break;

                    case DbSearchTypeEnum.LargeEqual:
                        sql = "{0} >= {1}";
                        break;

                    case DbSearchTypeEnum.Small:
                        sql = "{0} < {1}";
                        break;

                    case DbSearchTypeEnum.SmallEqual:
                        sql = "{0} <= {1}";
                        break;

                    case DbSearchTypeEnum.NotEqual:
                        sql = "{0} <> {1}";
                        break;

                    case DbSearchTypeEnum.In:
                        sql = "{0} in ({1})";
                        break;

                    case DbSearchTypeEnum.NotIn:
                        sql = "{0} not in ({1})";
                        break;

                    default:
                        throw new DalbeRix.Exception.DBException("没有这种条件类型");
                }

                string tempValue = sField.Value.SearchValue;
                tempValue = GetReplaceSql(tempValue);
                // The search key must name a property of the object, because the property type
                // decides the formatting.
                var propertyInfo = obj.GetType().GetProperty(sField.Key);
                if (propertyInfo == null)
                    throw new Exception.DBException("字段名称错误：" + sField.Key);
                Type type = propertyInfo.PropertyType;
                if (sField.Value.SearchType == DbSearchTypeEnum.In || sField.Value.SearchType == DbSearchTypeEnum.NotIn)
                {
                    // For string columns the list "a,b" becomes a','b, which the quoting below
                    // turns into 'a','b'. Numeric and enum lists stay as written and are checked
                    // item by item further down.
                    string[] strArray = tempValue.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                    if (type == typeof(System.String))
                        tempValue = string.Join("','", strArray);
                    else if (type == typeof(System.Int32) || type == typeof(System.Int64) || type == typeof(System.Double) || type.IsEnum)
                    { }
                    else
                        throw new DalbeRix.Exception.DBException("未实现该类型的字段 in 或 not in 查询");
                }
                if (type == typeof(System.String) && sField.Value.SearchType != DbSearchTypeEnum.Like)
                    tempValue = "'" + tempValue + "'";
                else if (type == typeof(System.DateTime))
                {
                    // The raw search value is parsed again here. Midnight gives a date only, a
                    // year before 2000 gives a time only, and anything else gives the full date
                    // and time.
                    DateTime temp = Convert.ToDateTime(sField.Value.SearchValue);
                    if (temp.ToString("HHmmss") == "000000")
                        tempValue = "'" + temp.ToString("yyyy-MM-dd") + "'";
                    else
                        if (temp.Year < 2000)
                            tempValue = "'" + temp.ToString("HH:mm:ss") + "'";
                        else
                            tempValue = "'" + temp.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                }
                else if (type != typeof(System.String) && sField.Value.SearchType != DbSearchTypeEnum.Like && tempValue.Trim() != "")
                {
                    bool isList = sField.Value.SearchType == DbSearchTypeEnum.In || sField.Value.SearchType == DbSearchTypeEnum.NotIn;
                    string[] items = isList
                        ? tempValue.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries)
                        : new string[] { tempValue };
                    foreach (string item in items)
                    {
                        if (!IsNumber(item))
                            throw new DalbeRix.Exception.DBException("字段值错误：" + sField.Key);
                    }
                }
                // An empty value outside Like is compared against an empty string literal.
                if (tempValue.Trim() == "" && sField.Value.SearchType != DbSearchTypeEnum.Like)
                    tempValue = "''";
                whereSql.Append(string.Format(" and " + sql, sField.Key, tempValue));
            }
            if (!string.IsNullOrEmpty(obj.WhereSql))
                whereSql.Append(string.Format(" and ({0})", obj.WhereSql));
            if (whereSql.Length>0)
                whereSql.Remove(0, 4);
            return whereSql.ToString();
        }

        /// <summary>
        /// Accepts invariant-culture floats, e.g. "3", "-2.5" and "1e3", and rejects NaN and
        /// infinity, so only plain numeric literals reach the SQL.
        /// </summary>
        private static bool IsNumber(string value)
        {
            double number;
            return double.TryParse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number)
                && !double.IsNaN(number) && !double.IsInfinity(number);
        }
    }
}
