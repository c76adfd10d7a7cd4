/*
 * Builds Oracle SQL text for entity objects by reflection, with the runtime type name as table,
 * public property names as columns and tid as row key. It follows the Access builder's pattern but
 * uses Oracle forms: dates through to_date, booleans in filters turned into 1 or 0, paging through
 * rownum, new ids from a sequence, and batches wrapped in an anonymous PL/SQL block. Updates write
 * only properties named in the object's ModifyProperties. Every filtered statement gets its
 * condition from the private GetWhereSql, which checks and quotes each search value by the
 * property's type.
 */
using System;
using System.Globalization;
using System.Text;
using System.Reflection;

namespace DalbeRix
{
    /// <summary>
    /// 返回sql语句， 在原有的语句上改变
    /// </summary>
    internal class OracleSqlBuilder : ISqlBuilder
    {
        /// <summary>
        /// 返回注销语句
        /// </summary>
        /// <param name="commitSql">原有语句</param>
        /// <returns></returns>
        public string GetCommitSql(string commitSql)
        {
            // Trailing semicolons are trimmed and exactly one added before end, so a batch a; b;
            // becomes begin a; b; end; and runs as one block.
            return "begin " + commitSql.TrimEnd(';') + "; end;";
        }

        /// <summary>
        /// 返回删除语句
        /// </summary>
        /// <param name="obj">查询的对象</param>
        /// <returns></returns>
        public string GetDeleteByIdSql(TELSANODbTableObject obj)
        {
            // The id alone forms the filter; search conditions on the object are not used.
            string whereSql = "tid=" + obj.Tid;
            string returnString = "";
            if (whereSql.Length > 0)
                returnString = string.Format("delete from {0} where {1}", obj.GetType().Name, whereSql);
            return returnString;
        }

        public string GetDistinctSql(TELSANODbObject obj, string fieldName)
        {            
            string whereSql = this.GetWhereSql(obj);
            return string.Format("select distinct({0}) from {1}{2}", fieldName, obj.GetType().Name, string.IsNullOrEmpty(whereSql) ? "" : " where " + whereSql);
        }

        /// <summary>
        /// 返回插入语句
        /// </summary>
        /// <param name="obj">查询的对象</param>
        /// <returns></returns>
        public string GetInsertSql(TELSANODbTableObject obj)
        {
            string returnString;
            // Columns and values are collected in one pass over the public properties, Tid
            // included, so their positions stay aligned.
            PropertyInfo[] pInfos = obj.GetType().GetProperties();
            string fields = "", values = "";
            string fieldValue = "";
            string fieldName = "";
            try
            {
                foreach (PropertyInfo pInfo in pInfos)
                {
                    Type pType = pInfo.PropertyType;
                    fieldName = pInfo.Name;                   
                    // Numbers use the invariant culture so decimals always use a dot. A bool
                    // becomes 1 or 0, an enum its integer, other values quoted text, and a null
                    // reference the empty literal '', which Oracle stores as NULL.
                    if (pType == typeof(int) || pType == typeof(Int64) || pType == typeof(double))
                        values += "," + Convert.ToString(pInfo.GetValue(obj, null), CultureInfo.InvariantCulture);
                    else if (pType == typeof(bool))
                        values += "," + (((bool)pInfo.GetValue(obj, null)) ? 1 : 0);
                    else if (pType == typeof(DateTime))
                    {
                        DateTime fieldDateTime = (DateTime)pInfo.GetValue(obj, null);
                        // Oracle format letters ignore case, so MM and DD are month and day and MI
                        // the minutes that .NET writes as mm; the two patterns therefore describe
                        // the same layout.
                        fieldValue = string.Format("to_date('{0}','yyyy-MM-DD HH24:MI:SS')", fieldDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                        values += "," + fieldValue;
                    }
                    else if (pType.IsEnum)
                        values += "," + Convert.ToInt32(pInfo.GetValue(obj, null));
                    else if (pInfo.GetValue(obj, null) != null)
                        values += ",'" + GetReplaceSql(pInfo.GetValue(obj, null).ToString()) + "'";
                    else
                        values += ",''";
                    fields += "," + pInfo.Name;
                }

                // Both strings start with a comma, which is cut here; Tid 7 and Name x give insert
                // into Person(Tid,Name) values(7,'x').
                if (fields.Length > 0)
                {
                    fields = fields.Substring(1, fields.Length - 1);
                    values = values.Substring(1, values.Length - 1);
                }

                returnString = string.Format("insert into {0}({1}) values({2})", obj.GetType().Name, fields, values);
            }
            catch (System.Exception e)
            {
                throw e;
            }

            return returnString;
        }

        /// <summary>
        /// 查询指定字段最大值的语句
        /// </summary>
        /// <param name="obj">查询对象</param>
        /// <param name="fieldName">字段名</param>
        /// <returns></returns>
        public string GetMaxSql(TELSANODbObject obj, string fieldName)
        {
            string whereSql = this.GetWhereSql(obj);
            // An empty filter from GetWhereSql means no where keyword; min, count and sum below
            // follow the same pattern.
            if (whereSql.Length > 0)
                return string.Format("select max({0}) from {1} where {2}", fieldName, obj.GetType().Name, whereSql);
            else
                return string.Format("select max({0}) from {1}", fieldName, obj.GetType().Name);
        }

        /// <summary>
        /// 查询指定字段最小值的语句
        /// </summary>
        /// <param name="obj">查询对象</param>
        /// <param name="fieldName">字段名:如tid</param>
        /// <returns></returns>
        public string GetMinSql(TELSANODbObject obj, string fieldName)
        {
            string whereSql = this.GetWhereSql(obj);
            if (whereSql.Length > 0)
                return string.Format("select min({0}) from {1} where {2}", fieldName, obj.GetType().Name, whereSql);
            else
                return string.Format("select min({0}) from {1}", fieldName, obj.GetType().Name);
        }

        /// <summary>
        /// 返回一个查询语句，用来查询表中一共有多少数据
        /// </summary>
        /// <param name="obj">查询对象</param>
        /// <returns></returns>
        public string GetRecordCountSql(TELSANODbObject obj)
        {
            string whereSql = GetWhereSql(obj);
            // count(0) counts every row just as count(*) does, since the constant is never null.
            if (whereSql.Length > 0)
                return string.Format("select count(0) from {0} where {1}", obj.GetType().Name, whereSql);
            else
                return string.Format("select count(0) from {0}", obj.GetType().Name);
        }

        /// <summary>
        /// 替换查询语句， 把'用 ''代替
        /// </summary>
        /// <param name="itemString">用户输入数据</param>
        /// <returns></returns>
        private string GetReplaceSql(string itemString)
        {
            // Doubling each quote keeps text inside a '...' literal, so it's becomes it''s;
            // callers add the outer quotes.
            itemString = itemString.Replace("'", "''");
            return itemString;
        }

        /// <summary>
        /// True or false in any case, or a finite number in invariant format such as 12 or -3.5e2,
        /// passes; NaN, Infinity and group separators fail.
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

        /// <summary>
        /// 返回查询语句根据指定id
        /// </summary>
        /// <param name="obj">查询对象</param>
        /// <returns></returns>
        public string GetSelectByIdSql(TELSANODbObject obj)
        {
            // Only Tid is used; search conditions and ordering are ignored.
            return string.Format("select * from {0} where tid={1}", obj.GetType().Name, obj.Tid);
        }

        /// <summary>
        /// 返回查询语句
        /// </summary>
        /// <param name="obj">查询对象</param>
        /// <returns></returns>
        public string GetSelectSql(TELSANODbObject obj)
        {
            string whereSql = this.GetWhereSql(obj);
            // OrderBy is appended as given, so it must hold a valid order expression even when
            // there is no filter.
            if (whereSql.Length > 0)
                return string.Format("select * from {0} where {1} order by {2}", obj.GetType().Name, whereSql, obj.OrderBy);
            else
                return string.Format("select * from {0} {1}", obj.GetType().Name, "order by " + obj.OrderBy);
        }

        /// <summary>
        /// 返回分页查询语句
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="page">当前页</param>
        /// <param name="pageCount">每页记录数</param>
        /// <returns></returns>
        public string GetSelectSqlByPage(TELSANODbObject obj, int page, int pageCount)
        {
            string whereSql = this.GetWhereSql(obj);
            // whereSql2 is either empty or a leading " where" clause and sits straight after the
            // table name in both paging forms.
            string whereSql2 = "";
            if (whereSql.Length > 0)
                whereSql2 = " where " + whereSql;

            // rownum is assigned before order by within one query, so the ordered query is nested
            // and rownum applied outside it; page 1 keeps rownum<=pageCount. Later pages number
            // the first page*pageCount ordered rows as rn and keep those above (page-1)*pageCount,
            // so page 3 of 10 returns rn 21 to 30.
            if (page == 1)
                return string.Format("select * from (select * from {0}{1} order by {2})tem where rownum<={3}", obj.GetType().Name, whereSql2, obj.OrderBy, pageCount);
            else
                return string.Format("select tem2.* from (   select tem1.*,rownum rn from (       select * from {0}{1} order by {2}) tem1    where rownum<={3}) tem2 where rn>{4}", obj.GetType().Name, whereSql2, obj.OrderBy, page * pageCount, (page - 1) * pageCount);
        }

        /// <summary>
        /// 查询指定字段的和的sql
        /// </summary>
        /// <param name="obj">查询对象</param>
        /// <param name="fieldName">求和的字段名</param>
        /// <returns></returns>
        public string GetSumSql(TELSANODbObject obj, string fieldName)
        {
            string whereSql = this.GetWhereSql(obj);
            if (whereSql.Length > 0)
                return string.Format("select sum({0}) from {1} where {2}", fieldName, obj.GetType().Name, whereSql);
            else
                return string.Format("select sum({0}) from {1}", fieldName, obj.GetType().Name);
        }

        /// <summary>
        /// 返回一个查询语句， 用来查询数据的tid
        /// </summary>
        /// <param name="obj">查询表所在的实体类</param>
        /// <returns></returns>
        public string GetTidSql(TELSANODbTableObject obj)
        {
            // Each table needs a sequence named s followed by the type name, e.g. sPerson for
            // Person; nextval hands out a new number on every call.
            return "select s" + obj.GetType().Name + ".nextval from dual";
        }

        /// <summary>
        /// 返回更新语句， 以tid为条件
        /// </summary>
        /// <param name="obj">更新对象</param>
        /// <returns></returns>
        public string GetUpdateByIdSql(TELSANODbTableObject obj)
        {
            string returnString;
            try
            {
                PropertyInfo[] pInfos = obj.GetType().GetProperties();
                string pValues = "", whereSql = "", fieldValue = "";
                string fieldName = "";

                foreach (PropertyInfo pInfo in pInfos)
                {
                    Type pType = pInfo.PropertyType;
                    fieldName = pInfo.Name;                    

                    // Tid only supplies the where clause. Other properties are written only when
                    // their exact names appear in ModifyProperties, so columns not listed are left
                    // as stored; a null reference is written as ''.
                    if (fieldName != "Tid")
                    {
                        if (obj.ModifyProperties.Contains(fieldName))
                        {
                            if (pType == typeof(int) || pType == typeof(Int64) || pType == typeof(double))
                                fieldValue = Convert.ToString(pInfo.GetValue(obj, null), CultureInfo.InvariantCulture);
                            else if (pType == typeof(bool))
                            {
                                if ((bool)pInfo.GetValue(obj, null)) fieldValue = "1"; else fieldValue = "0";
                            }
                            else if (pType == typeof(DateTime))
                            {
                                DateTime fieldDateTime = (DateTime)pInfo.GetValue(obj, null);
                                fieldValue = string.Format("to_date('{0}','yyyy-MM-DD HH24:MI:SS')", fieldDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                            }
                            else if (pType.IsEnum)
                                fieldValue = Convert.ToInt32(pInfo.GetValue(obj, null)).ToString();
                            else if (pInfo.GetValue(obj, null) != null)
                                fieldValue = "'" + GetReplaceSql(pInfo.GetValue(obj, null).ToString()) + "'";
                            else
                                fieldValue = "''";
                            pValues += ", " + fieldName + "=" + fieldValue;
                        }
                    }
                    else
                        whereSql = "tid=" + pInfo.GetValue(obj, null);
                }

                returnString = "";
                // When no listed property was found the method returns an empty string instead of
                // an update with an empty set list, so callers must handle that. Substring(1)
                // removes only the comma, leaving a space: update Person set  Name='x' where
                // tid=7.
                if (!string.IsNullOrEmpty(pValues))
                {
                    pValues = pValues.Substring(1);
                    returnString = string.Format("update {0} set {1} where {2}", obj.GetType().Name, pValues, whereSql);
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }

            return returnString;
        }

        private string GetWhereSql(TELSANODbObject obj)
        {
            // Same steps as the Access builder's GetWhereSql apart from Oracle date literals and
            // boolean conversion: each clause is appended after " and " and the first " and" is
            // cut at the end, leaving one leading space.
            StringBuilder whereSb = new StringBuilder();
            foreach (SearchField sCondition in obj.SearchCondition)
            {
                string replaceString;
                //根据查询符号确定格式化控制符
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
                        // Any type beyond the nine listed throws DBException before the value is
                        // read.
                        throw new DBManager.Exception.DBException("没有这种条件类型");
                }

                // Quotes are doubled before splitting or checking, so In lists and quoted values
                // are already escaped.
                string fieldValue = GetReplaceSql(sCondition.Value.SearchValue);
                PropertyInfo pInfo = obj.GetType().GetProperty(sCondition.Key);
                // The key must match a public property name, otherwise DBException; the property
                // type decides how the value is checked and quoted.
                if (pInfo == null) throw new DBManager.Exception.DBException("字段名称错误：" + sCondition.Key);
                Type pType = pInfo.PropertyType;
                if (sCondition.Value.SearchType == DbSearchTypeEnum.In || sCondition.Value.SearchType == DbSearchTypeEnum.NotIn)
                {
                    // Empty items are dropped, so a,,b yields two items. Text items are joined
                    // with ',' and later wrapped in quotes to give 'a','b'; int, long, double and
                    // enum lists must hold only literals; other types throw.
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
                // Non-text, non-date values outside Like and In were required to be literals
                // above. Text gets quotes here unless it is a Like value, whose template adds
                // '%…%'.
                if (pType == typeof(string) && sCondition.Value.SearchType !=DbSearchTypeEnum.Like)
                    fieldValue = "'" + fieldValue + "'";
                else if (pType == typeof(DateTime))
                {
                    // The raw SearchValue is parsed. A midnight value compares on the date alone,
                    // a year before 2000 is treated as a time of day, and anything else uses the
                    // full date and time.
                    DateTime dateTime = Convert.ToDateTime(sCondition.Value.SearchValue);
                    if (dateTime.ToString("HHmmss") == "000000")
                        fieldValue = string.Format("to_date('{0}','yyyy-MM-DD')", dateTime.ToString("yyyy-MM-dd"));
                    else if (dateTime.Year < 2000)
                        fieldValue = string.Format("to_date('{0}','HH24:MI:SS')", dateTime.ToString("HHmmss"));
                    else
                        fieldValue = string.Format("to_date('{0}','yyyy-MM-DD HH24:MI:SS')", dateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                else if (pType == typeof(bool) && sCondition.Value.SearchType != DbSearchTypeEnum.Like)
                {
                    // true or false text becomes 1 or 0, matching what insert and update write for
                    // booleans; other text such as 1 passes through unchanged.
                    bool boolValue;
                    if (bool.TryParse(fieldValue.Trim(), out boolValue))
                        fieldValue = boolValue ? "1" : "0";
                }

                // Blank non-Like values become '' so the clause never ends in a bare operator.
                if (fieldValue.Trim() == "" && sCondition.Value.SearchType != DbSearchTypeEnum.Like) fieldValue = "''";
                whereSb.Append(string.Format(" and " + replaceString, sCondition.Key, fieldValue));
            }
            if (!string.IsNullOrEmpty(obj.WhereSql))
            {
                // WhereSql is wrapped in parentheses so its own or terms stay grouped inside the
                // and-chain.
                whereSb.Append(string.Format(" and ({0})", obj.WhereSql));
            }
            // Cuts the first " and"; with no conditions the empty string comes back and callers
            // leave out where.
            if (whereSb.Length > 0)
                whereSb.Remove(0, 4);
            return whereSb.ToString();
        }
    }
}
