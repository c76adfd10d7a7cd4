/*
 * Keeps rows that pair a TableName with a LastUpdateTime. GetLastUpdateInfo reads the rows.
 * AddLastUpdateTime, called on a populated instance, looks for a row with the same TableName and
 * either updates it by Tid or inserts a new one.
 */
using System;
using System.Linq;
using DalbeRix.Exception;
using DalbeRix;
using GARVENEX.DBObject.Exceptions;

namespace GARVENEX.DBObject.PriceEngine
{
    public class TableUpdate : FHDBObjectBase
    {
        private string _tableName;
        /// <summary>
        /// 表名
        /// </summary>
        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; if (this.RecordModify) this.ModifyProperties.Add("TableName"); }
        }
        private DateTime _lastUpdateTime;
        /// <summary>
        /// 线上最后更新时间
        /// </summary>
        public DateTime LastUpdateTime
        {
            get { return _lastUpdateTime; }
            set { _lastUpdateTime = value; if (this.RecordModify) this.ModifyProperties.Add("LastUpdateTime"); }
        }
        /// <summary>
        /// A database error, like any other error, becomes PriceDBException.
        /// </summary>
        public static TableUpdate[] GetLastUpdateInfo()
        {
            try
            {
                return new TableUpdate().Select<TableUpdate>();
            }
            catch (DBException e)
            {
                throw new PriceDBException(e.Message);
            }
            catch (Exception e)
            {
                throw new PriceDBException(e.Message);
            }
        }
        public void AddLastUpdateTime()
        {
            // A DBException ends the call with no exception reaching the caller; any other error
            // becomes PriceDBException.
            try
            {
                TableUpdate tb = new TableUpdate();
                // Only this instance's TableName filters the lookup.
                tb.SearchCondition.Add("TableName", new SearchCondition(DbSearchTypeEnum.Equal, this.TableName));
                TableUpdate[] tbs = tb.Select<TableUpdate>();
                if (tbs.Length > 0)
                {
                    // RecordModify is switched on only here, so TableName and LastUpdateTime set
                    // earlier were not added to ModifyProperties by their setters.
                    this.RecordModify = true;
                    // With several matching rows, the Tid of the first one returned is used.
                    this.Tid = tbs[0].Tid;
                    this.UpdateById();
                }
                else
                {
                    this.InsertOne();
                }
            }
            catch (DBException e)
            {

            }
            catch (Exception e)
            {
                throw new PriceDBException(e.Message);
            }
        }
    }
}
