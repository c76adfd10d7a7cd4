/*
 * Builds Microsoft Access SQL text for entity objects by reflection: the runtime type name is the
 * table, public property names are the columns, and tid identifies a row. Insert and update turn
 * each property value into a literal by its type. Every select, count, max, min, sum and distinct
 * statement gets its filter from the private GetWhereSql, which turns the object's search
 * conditions plus its raw WhereSql into an and-joined clause. Dates go between # signs, booleans
 * become 1 or 0, and text goes in single quotes with embedded quotes doubled. The methods only
 * return strings; running them is left to the caller.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace DalbeRix
{
    internal class AccessSqlBuilder : ISqlBuilder
    {
        public string GetCommitSql(string commitSql)
        {
            // Access runs each statement on its own, so the batch is returned unchanged, while the
            // Oracle builder wraps it in a block.
            return commitSql;
        }

        public string GetDeleteByIdSql(TELSANODbTableObject obj)
        {
            // The id alone forms the filter; search conditions on the object play no part in a
            // delete.
            string whereSql = "tid=" + obj.Tid;
            return string.Format("delete from {0} where {1}", obj.GetType().Name, whereSql);
        }

        public string GetDistinctSql(TELSANODbObject obj, string fieldName)
        {
            string whereSql = this.GetWhereSql(obj);
            // An empty filter drops the where keyword entirely, giving for example select
            // distinct(Name) from Person.
            return string.Format("select distinct({0}) from {1}{2}", fieldName, obj.GetType().Name, string.IsNullOrEmpty(whereSql) ? "" : " where " + whereSql);
        }

        public string GetInsertSql(TELSANODbTableObject obj)
        {
            // Every public property is written, Tid included, in the order reflection returns
            // them; columns and values are built in the same loop so their positions line up.
            PropertyInfo[] pInfos = obj.GetType().GetProperties();
            string fields = "", values = "";
            foreach (PropertyInfo pInfo in pInfos)
            {
                Type pType = pInfo.PropertyType;

                fields += "," + pInfo.Name;
                // Numbers use the invariant culture so a double such as 1.5 is written with a dot,
                // never with a comma that would split it into two values. A bool becomes 1 or 0, a
                // DateTime #yyyy-MM-dd HH:mm:ss#, an enum its integer, any other value its
                // ToString in quotes, and a null reference the keyword null.
                if (pType == typeof(int) || pType == typeof(Int64) || pType == typeof(double))
                    values += "," + Convert.ToString(pInfo.GetValue(obj, null), CultureInfo.InvariantCulture);
                else if (pType == typeof(bool))
                    values += "," + (((bool)pInfo.GetValue(obj, null)) ? 1 : 0);
                else if (pType == typeof(DateTime))
                    values += ",#" + ((DateTime)pInfo.GetValue(obj, null)).ToString("yyyy-MM-dd HH:mm:ss") + "#";
                else if (pType.IsEnum)
                    values += "," + Convert.ToInt32(pInfo.GetValue(obj, null));
                else if (pInfo.GetValue(obj, null) != null)
                    values += ",'" + GetReplaceSql(pInfo.GetValue(obj, null).ToString()) + "'";
                else
                    values += ",null";
            }

            // Each piece was added with a leading comma, which is cut here; an object with no
            // properties skips this and gives an empty column list. Example: Tid 5, Name O'Neil,
            // Active true yields insert into Person(Tid,Name,Active) values(5,'O''Neil',1).
            if (fields.Length > 0)
            {
                fields = fields.Substring(1, fields.Length - 1);
                values = values.Substring(1, values.Length - 1);
            }

            return string.Format("insert into {0}({1}) values({2})", obj.GetType().Name, fields, values);
        }

        public string GetMaxSql(TELSANODbObject obj, string fieldName)
        {
            string whereSql = this.GetWhereSql(obj);
            // GetWhereSql returns an empty string when there are no conditions and no WhereSql,
            // and that case must leave out the where keyword; min, count and sum below follow the
            // same pattern.
            if (whereSql.Length > 0)
                return string.Format("select max({0}) from {1} where {2}", fieldName, obj.GetType().Name, whereSql);
            else
                return string.Format("select max({0}) from {1}", fieldName, obj.GetType().Name);
        }

        public string GetMinSql(TELSANODbObject obj, string fieldName)
        {
            string whereSql = this.GetWhereSql(obj);
            if (whereSql.Length > 0)
                return string.Format("select min({0}) from {1} where {2}", fieldName, obj.GetType().Name, whereSql);
            else
                return string.Format("select min({0}) from {1}", fieldName, obj.GetType().Name);
        }

        public string GetRecordCountSql(TELSANODbObject obj)
        {
            string whereSql = this.GetWhereSql(obj);
            if (whereSql.Length > 0)
                return string.Format("select count(*) from {0} where {1}", obj.GetType().Name, whereSql);
            else
                return string.Format("select count(*) from {0}", obj.GetType().Name);
        }

        /// <summary>
        /// Doubles every single quote so the text can sit inside a '...' literal; O'Neil becomes
        /// O''Neil. Callers add the surrounding quotes themselves.
        /// </summary>
        private string GetReplaceSql(string itemString)
        {
            itemString = itemString.Replace("'", "''");
            return itemString;
        }

        /// <summary>
        /// Accepts true or false in any case, or a finite number in invariant format with optional
        /// sign, decimal point, exponent and surrounding spaces; 1e3 and -2.5 pass, while 1,000,
        /// NaN and Infinity fail. GetWhereSql uses it to decide whether a value may go into the SQL
        /// unquoted.
        /// </summary>
        private static bool IsLiteralValue(string value)
        {
            bool flag;
            if (bool.TryParse(value.Trim(), out flag))
                return true;
            double number;
            return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number)
                && !double.IsNaN(number) && !double.IsInfinity(number);
        }

        public string GetSelectByIdSql(TELSANODbObject obj)
        {
            // Reads Tid straight from the object, so search conditions and ordering are ignored.
            return string.Format("select * from {0} where tid={1}", obj.GetType().Name, obj.Tid);
        }

        public string GetSelectSql(TELSANODbObject obj)
        {
            string whereSql = this.GetWhereSql(obj);
            // OrderBy is appended as given in both branches, so it must hold a valid order
            // expression even without a filter, as in select * from Person order by tid desc.
            if (whereSql.Length > 0)
                return string.Format("select * from {0} where {1} order by {2}", obj.GetType().Name, whereSql, obj.OrderBy);
            else
                return string.Format("select * from {0} {1}", obj.GetType().Name, "order by " + obj.OrderBy);
        }

        public string GetSelectSqlByPage(TELSANODbObject obj, int page, int pageCount)
        {
            string whereSql = this.GetWhereSql(obj);
            string whereSql2 = "";
            if (whereSql.Length > 0)
                whereSql2 = " where " + whereSql;

            // Page 1 simply takes the first pageCount rows. Later pages need an offset, which
            // Access top has no clause for, so the earlier rows are excluded through a subquery;
            // the extra placeholder becomes where when there is no filter and and when whereSql2
            // already opened one.
            if (page == 1)
                return string.Format("select top {0} * from {1}{2} order by {3}", pageCount, obj.GetType().Name, whereSql2, obj.OrderBy);
            else
                if (obj.OrderBy.ToLower() =="tid desc")
                    return string.Format("select top {0} * from {1}{3} {5} tid<(select min(tid) from(select top {2} tid from {1}{3} order by {4})tem) order by {4}", pageCount, obj.GetType().Name, (page - 1) * pageCount, whereSql2, obj.OrderBy,whereSql2.Length==0?"where":"and");
                else
                    return string.Format("select top {0} * from {1}{2} {3} tid not in (select top {4} tid from {1}{2} order by {5}) order by {5}", pageCount, obj.GetType().Name, whereSql2,
                        whereSql2.Length == 0 ? "where" : "and",
                        (page - 1) * pageCount, obj.OrderBy);
        }

        public string GetSumSql(TELSANODbObject obj, string fieldName)
        {
            string whereSql = this.GetWhereSql(obj);
            if (whereSql.Length > 0)
                return string.Format("select sum({0}) from {1} where {2}", fieldName, obj.GetType().Name, whereSql);
            else
                return string.Format("select sum({0}) from {1}", fieldName, obj.GetType().Name);

        }

        public string GetTidSql(TELSANODbTableObject obj)
        {
            // The next id is one above the largest tid currently in the table.
            return string.Format("select max(tid)+1 from {0}", obj.GetType().Name);
        }

        public string GetUpdateByIdSql(TELSANODbTableObject obj)
        {
            // Every property except Tid is written, whether or not it changed, unlike the Oracle
            // builder which writes only ModifyProperties; Tid supplies the where clause.
            PropertyInfo[] pInfos = obj.GetType().GetProperties();
            string pValues = "", whereSql = "";
            foreach (PropertyInfo pInfo in pInfos)
            {
                Type pType = pInfo.PropertyType;
                string fieldValue;
                // The name test is case-sensitive, so only a property named exactly Tid becomes
                // the row key.
                if (pInfo.Name != "Tid")
                {
                    if (pType == typeof(int) || pType == typeof(Int64) || pType == typeof(double))
                        fieldValue = Convert.ToString(pInfo.GetValue(obj, null), CultureInfo.InvariantCulture);
                    else if (pType == typeof(bool))
                    {
                        if ((bool)pInfo.GetValue(obj, null)) fieldValue = "1"; else fieldValue = "0";
                    }
                    else if (pType == typeof(DateTime))
                        fieldValue = "#" + ((DateTime)pInfo.GetValue(obj, null)).ToString("yyyy-MM-dd HH:mm:ss") + "#";
                    else if (pType.IsEnum)
                        fieldValue = Convert.ToInt32(pInfo.GetValue(obj, null)).ToString();
                    else if (pInfo.GetValue(obj, null) != null)
                        fieldValue = "'" + GetReplaceSql(pInfo.GetValue(obj, null).ToString()) + "'";
                    else
                        fieldValue = "null";
                    // Each pair is prefixed with a comma and a space, giving for example ,
                    // Name='x', Active=1.
                    pValues += ", " + pInfo.Name + "=" + fieldValue;
                }
                else
                    whereSql = "tid=" + pInfo.GetValue(obj, null);
            }
            // Only the leading comma is removed, leaving one space before the first pair: update
            // Person set  Name='x', Active=1 where tid=5.
            if (pValues.Length > 0)
                pValues = pValues.Substring(1, pValues.Length - 1);

            return string.Format("update {0} set {1} where {2}", obj.GetType().Name, pValues, whereSql);
        }

        private string GetWhereSql(TELSANODbObject obj)
        {
            // Each condition is appended as " and " plus its clause and the first four characters
            // are removed at the end, so the result keeps one leading space; conditions Name Equal
            // O'Neil and Age In 1,2 give Name = 'O''Neil' and Age in (1,2) after that space.
            StringBuilder whereSb = new StringBuilder();
            foreach (SearchField sCondition in obj.SearchCondition)
            {
                string replaceString;
                // Only these nine search types are accepted; any other value throws DBException
                // before the value is read. The Like template carries its own quotes and %
                // wildcards.
                switch (sCondition.Value.SearchType)
                {
                    case DbSearchTypeEnum.Equal:
                        replaceString = "{0} = {1}";
                        break;
                    case DbSearchTypeEnum.Like:
                        replaceString = "{0} like '%{1}%'";
                        break;
                    case DbSearchTypeEnum.Large:
                        replaceString = "{0} > {1}";
                        break;
                    case DbSearchTypeEnum.LargeEqual:
                        replaceString = "{0} >= {1}";
                        break;
                    case DbSearchTypeEnum.Small:
                        replaceString = "{0} < {1}";
                        break;
                    case DbSearchTypeEnum.SmallEqual:
                        replaceString = "{0} <= {1}";
                        break;
                    case DbSearchTypeEnum.NotEqual:
                        replaceString = "{0} <> {1}";
                        break;
                    case DbSearchTypeEnum.In:
                        replaceString = "{0} in ({1})";
                        break;
                    case DbSearchTypeEnum.NotIn:
                        replaceString = "{0} not in ({1})";
                        break;
                    default:
                        throw new DBManager.Exception.DBException("没有这种条件类型");
                }

                // Quotes are doubled first, so every later branch, including the In split, works
                // on escaped text.
                string fieldValue = GetReplaceSql(sCondition.Value.SearchValue);
                // The condition key must name a public property of the object's type, otherwise
                // DBException is thrown; the property type, not the value, decides checking and
                // quoting.
                PropertyInfo pInfo = obj.GetType().GetProperty(sCondition.Key);
                if (pInfo == null) throw new DBManager.Exception.DBException("字段名称错误：" + sCondition.Key);
                Type pType = pInfo.PropertyType;
                if (sCondition.Value.SearchType == DbSearchTypeEnum.In || sCondition.Value.SearchType == DbSearchTypeEnum.NotIn)
                {
                    // Empty items from doubled or trailing commas are dropped. Text items are
                    // joined with ',' so that the outer quotes added below give 'a','b'; int,
                    // long, double and enum lists keep the text as typed but each item must pass
                    // IsLiteralValue; any other type throws.
                    string[] valueAry = fieldValue.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (pType == typeof(string))
                        fieldValue = string.Join("','", valueAry);
                    else if (pType != typeof(int) && pType != typeof(Int64) && pType != typeof(double) && !pType.IsEnum)
                        throw new DBManager.Exception.DBException("未实现该类型的字段 in 或 not in 查询");
                    else
                    {
                        foreach (string item in valueAry)
                        {
                            if (!IsLiteralValue(item))
                                throw new DBManager.Exception.DBException("字段值格式错误：" + sCondition.Key);
                        }
                    }
                }
                else if (pType != typeof(string) && pType != typeof(DateTime) && sCondition.Value.SearchType != DbSearchTypeEnum.Like
                    && fieldValue.Trim() != "" && !IsLiteralValue(fieldValue))
                    throw new DBManager.Exception.DBException("字段值格式错误：" + sCondition.Key);
                // Like values get no quotes here because the template already wraps them as
                // '%value%'.
                if (pType == typeof(string) && sCondition.Value.SearchType != DbSearchTypeEnum.Like)
                    fieldValue = "'" + fieldValue + "'";
                else if (pType == typeof(DateTime))
                {
                    // The unescaped SearchValue is parsed. A value at midnight is sent as a date
                    // only, one with a year before 2000 as a time only, and anything else as full
                    // date and time, each inside # signs.
                    DateTime dateTime = Convert.ToDateTime(sCondition.Value.SearchValue);
                    if (dateTime.ToString("HHmmss") == "000000")
                        fieldValue = "#" + dateTime.ToString("yyyy-MM-dd") + "#";
                    else if (dateTime.Year < 2000)
                        fieldValue = "#" + dateTime.ToString("HH:mm:ss") + "#";
                    else
                        fieldValue = "#" + dateTime.ToString("yyyy-MM-dd HH:mm:ss") + "#";
                }
                // A blank non-Like value becomes '' so the clause never ends in a bare operator,
                // e.g. Name = ''.
                if (fieldValue.Trim() == "" && sCondition.Value.SearchType != DbSearchTypeEnum.Like) fieldValue = "''";
                whereSb.Append(string.Format(" and " + replaceString, sCondition.Key, fieldValue));
            }
            // The raw WhereSql is put in parentheses so any or inside it stays grouped within the
            // and-chain.
            if (!string.IsNullOrEmpty(obj.WhereSql))
            {
                whereSb.Append(string.Format(" and ({0})", obj.WhereSql));
            }
            // Removes the first clause's leading " and"; with nothing appended the empty string
            // comes back, which callers test to skip the where keyword.
            if (whereSb.Length > 0)
                whereSb.Remove(0, 4);
            return whereSb.ToString();
        }
    }
}
