/*
 * Base for objects mapped to a table named after their runtime class. It holds the query state
 * (SearchCondition, WhereSql and OrderBy). Each query method asks
 * SqlBuilderFactory.GetSqlBuilder() for SQL built from this instance and runs it through
 * SqlRunner, passing the class name. Tid is produced lazily by the virtual RenderId while it is 0.
 * Setting Tid calls a virtual hook that subclasses use to mark the id as modified. The aggregate
 * helpers return 0 when the database gives no value.
 */
using System;
using System.Data;

namespace DalbeRix
{
    public class TELSANODbObject
    {
        public static void Disconnect()
        {
            Config.dbPool.Disconnect();
        }

        public object[] GetDistinctValue(string fieldName)
        {
            DataTable result = SqlRunner.SelectObjectsFields(SqlBuilderFactory.GetSqlBuilder().GetDistinctSql(this, fieldName), 0, GetType().Name);
            object[] values = new Object[result.Rows.Count];
            for (int i = 0; i < result.Rows.Count; i++)
            {
                // Only the first column of each row is kept, which is the distinct field.
                values[i] = result.Rows[i][0];
            }
            return values;
        }

        private double GetDoubleValue(string str)
        {
            try
            {
                // Empty and unparsable text both yield 0; parsing uses the current culture.
                if (str.Length == 0)
                    return 0;
                else
                    return double.Parse(str);
            }
            catch
            {
                return 0;
            }
        }

        public double GetMaxValue(string fieldName)
        {
            object result = SqlRunner.ExecuteScalar(SqlBuilderFactory.GetSqlBuilder().GetMaxSql(this, fieldName), GetType().Name);
            // A NULL result, which max gives when no rows match, becomes 0, indistinguishable from
            // a real 0.
            if (result == null || result == DBNull.Value)
                return 0;
            return GetDoubleValue(result.ToString());
        }

        public double GetMinValue(string fieldName)
        {
            object result = SqlRunner.ExecuteScalar(SqlBuilderFactory.GetSqlBuilder().GetMinSql(this, fieldName), GetType().Name);
            if (result == null || result == DBNull.Value)
                return 0;
            return GetDoubleValue(result.ToString());
        }

        public int GetRecordCount()
        {
            return Convert.ToInt32(SqlRunner.ExecuteScalar(SqlBuilderFactory.GetSqlBuilder().GetRecordCountSql(this), GetType().Name));
        }

        public double GetSumValue(string fieldName)
        {
            object result = SqlRunner.ExecuteScalar(SqlBuilderFactory.GetSqlBuilder().GetSumSql(this, fieldName), GetType().Name);
            if (result == null || result == DBNull.Value)
                return 0;
            return GetDoubleValue(result.ToString());
        }

        private long _tid = 0;

        public long Tid
        {
            get
            {
                // 0 means no id yet, so the first read calls RenderId and caches its result.
                // Because the base RenderId returns 0, every read in the base class tries again.
                if (_tid == 0)
                    _tid = RenderId();
                return _tid;
            }
            set
            {
                _tid = value;
                // Every assignment calls the hook, even one that stores the same value again.
                SetTidModifyModifyProperties();
            }
        }

        protected virtual long RenderId()
        {
            return 0;
        }

        public T[] Select<T>() where T : TELSANODbObject
        {
            // Uses this object's conditions and OrderBy; the caller chooses T, and this object's
            // class supplies the table name.
            return SqlRunner.Select<T>(SqlBuilderFactory.GetSqlBuilder().GetSelectSql(this));
        }

        public T[] Select<T>(string sqlString) where T : TELSANODbObject
        {
            // Runs the given SQL as is and ignores this instance's conditions.
            return SqlRunner.Select<T>(sqlString);
        }

        public T[] Select<T>(int nowPage, int pageCount) where T : TELSANODbObject
        {
            // nowPage counts from 1, and pageCount is the number of rows per page.
            return SqlRunner.Select<T>(SqlBuilderFactory.GetSqlBuilder().GetSelectSqlByPage(this, nowPage, pageCount));
        }

        public T SelectById<T>() where T : TELSANODbObject
        {
            return SqlRunner.SelectOne<T>(SqlBuilderFactory.GetSqlBuilder().GetSelectByIdSql(this));
        }

        /// <summary>
        /// Left null here; TELSANODbTableObject's constructor assigns an empty list, which
        /// GetWhereSql iterates.
        /// </summary>
        public SearchField SearchCondition;

        protected virtual void SetTidModifyModifyProperties() { }

        /// <summary>
        /// Inserted raw after "order by". The paging builder takes a separate path when this equals
        /// "tid desc" in any letter case.
        /// </summary>
        public string OrderBy = "Tid Desc";

        /// <summary>
        /// Raw SQL that GetWhereSql ANDs on in parentheses after the other conditions.
        /// </summary>
        public string WhereSql = String.Empty;
    }
}
