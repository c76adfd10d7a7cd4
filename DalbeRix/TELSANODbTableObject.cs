/*
 * Adds writes and id generation to TELSANODbObject. Insert, update and delete each build SQL with
 * the primary builder. When Config.backDbPool has a different dbType, they also build a second
 * statement with the back builder, and both statements go to SqlRunner with the class name.
 * RenderId picks one of three id sources according to Config.dbTidType. ModifyProperties lists the
 * properties GetUpdateByIdSql writes, so it needs entries, for example from
 * SetAllModifyProperties, before UpdateById.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using DalbeRix.Exception;

namespace DalbeRix
{
    public class TELSANODbTableObject : TELSANODbObject
    {
        public TELSANODbTableObject()
        {
            // Starts with an empty condition list so that GetWhereSql can iterate it.
            SearchCondition = new SearchField();
        }

        public static void CommitSql(string sqlString, int affectNum, string dbName)
        {
            sqlString = SqlBuilderFactory.GetSqlBuilder().GetCommitSql(sqlString);
            // The second argument is empty, so a raw commit carries no back statement.
            SqlRunner.commitSql(sqlString, "", affectNum, dbName);
        }

        public void DeleteById()
        {
            string sqlString = SqlBuilderFactory.GetSqlBuilder().GetDeleteByIdSql(this);
            string backSqlString = "";
            // When both pools share a dbType, the back SQL stays empty; exactly one row is
            // expected to be deleted.
            if (Config.dbPool.dbType != Config.backDbPool.dbType)
                backSqlString = SqlBuilderFactory.GetBackSqlBuilder().GetDeleteByIdSql(this);
            SqlRunner.commitSql(sqlString, backSqlString, 1, GetType().Name);
        }

        public string GetDeleteByIdSql()
        {
            return SqlBuilderFactory.GetSqlBuilder().GetDeleteByIdSql(this);
        }

        public string GetInsertSql()
        {
            return SqlBuilderFactory.GetSqlBuilder().GetInsertSql(this);
        }

        /// <summary>
        /// The lock object and counter are static, so every instance and subclass shares them
        /// across threads.
        /// </summary>
        static ArrayList beLock = new ArrayList();
        static int factor = 10;
        private long GetTidByDateTime()
        {
            lock (beLock)
            {
                // factor cycles from 11 to 99 and then wraps to 10, so it always has two digits.
                factor++;
                if (factor > 99)
                    factor = 10;

                // The 17 timestamp digits plus the two-digit counter give a 19-digit number within
                // long's range. Ids from the same millisecond differ only in the counter, which
                // has 90 values per cycle.
                return Convert.ToInt64(DateTime.Now.ToString("yyyyMMddHHmmssfff") + factor);
            }
        }

        private long GetTidByMaxTidTable()
        {
            // Allowed only when Config.dbType is DbTypeEnum.sqlserver. It runs the same GetTidSql
            // as GetTidByTableSelf, but without that method's fallback.
            if (Config.dbType != DbTypeEnum.sqlserver)
                throw new DBException("目前只有Sql Server实现了这个生成Id的方式");
            return Convert.ToInt64(SqlRunner.ExecuteScalar(SqlBuilderFactory.GetSqlBuilder().GetTidSql(this), GetType().Name));
        }

        private long GetTidByTableSelf()
        {
            string sqlString = SqlBuilderFactory.GetSqlBuilder().GetTidSql(this);
            try
            {
                return Convert.ToInt64(SqlRunner.ExecuteScalar(sqlString, GetType().Name));
            }
            catch (InvalidCastException)
            {
                // Converting a DBNull result throws InvalidCastException, and that case gives 1 as
                // the first id.
                return 1;
            }
        }

        public string GetUpdateByIdSql()
        {
            return SqlBuilderFactory.GetSqlBuilder().GetUpdateByIdSql(this);
        }

        public void InsertOne()
        {
            string sqlString = SqlBuilderFactory.GetSqlBuilder().GetInsertSql(this);
            string backSqlString = "";
            // The back statement is built the same way as in DeleteById.
            if (Config.dbPool.dbType != Config.backDbPool.dbType)
                backSqlString = SqlBuilderFactory.GetBackSqlBuilder().GetInsertSql(this);
            SqlRunner.InsertOne(sqlString, backSqlString, GetType().Name);
        }

        protected override long RenderId()
        {
            // DateTime and MaxTidTable are checked explicitly; any other setting uses the table's
            // own maximum.
            if (Config.dbTidType == DbTidTypeEnum.DateTime)
                return GetTidByDateTime();
            else if (Config.dbTidType == DbTidTypeEnum.MaxTidTable)
                return GetTidByMaxTidTable();
            else
                return GetTidByTableSelf();
        }

        public bool RecordModify = false;
        public List<string> ModifyProperties = new List<string>();
        public void SetAllModifyProperties()
        {
            // Covers every public property, including Tid. Clearing first keeps the list free of
            // duplicates.
            PropertyInfo[] ps = this.GetType().GetProperties();
            this.RecordModify = true;
            this.ModifyProperties.Clear();
            foreach (PropertyInfo p in ps)
            {
                this.ModifyProperties.Add(p.Name);
            }
        }

        protected override void SetTidModifyModifyProperties()
        {
            // Adds without checking, so each assignment to Tid appends another "Tid".
            // GetUpdateByIdSql never puts Tid in the set list anyway.
            this.ModifyProperties.Add("Tid");
        }

        public void UpdateById()
        {
            string sqlString = SqlBuilderFactory.GetSqlBuilder().GetUpdateByIdSql(this);
            string backSqlString = "";
            if (Config.dbPool.dbType != Config.backDbPool.dbType)
                backSqlString = SqlBuilderFactory.GetBackSqlBuilder().GetUpdateByIdSql(this);
            // Building the update reads Tid, which generates an id for an object that has none.
            SqlRunner.UpdateOneById(sqlString, backSqlString, GetType().Name);
        }
    }
}
