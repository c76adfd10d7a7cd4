/*
 * Keeps one timestamp per table name in its own table, recording when data of a given
 * FHDBObjectBase type was last synchronised. UpdateSyncTime<T> builds a row named after
 * typeof(T).Name, for example "SMSTemplate" for SMSTemplate, and passes it to AddLastUpdateTime.
 * That method updates the existing row for the name or inserts a new one. GetLastSyncTime<T> reads
 * the time back by the same name, and GetLastUpdateInfo lists every stored row.
 */
using System;
using System.Linq;
using GARVENEX.CommonFunction;
using DalbeRix;
using DalbeRix.Exception;
using GARVENEX.DBObject.Exceptions;

namespace GARVENEX.DBObject
{
    internal class TableUpdate : FHDBObjectBase
    {
        private DateTime _lastUpdateTime;
        private string _tableName;

        /// <summary>
        /// 添加同步时间
        /// </summary>
        /// <param name="table"></param>
        public void AddLastUpdateTime(TableUpdate table)
        {
            try
            {
                // The lookup uses this instance's TableName. UpdateSyncTime passes the instance
                // itself as table, so the two names are the same there.
                TableUpdate box = new TableUpdate();
                box.SearchCondition.Add("TableName", new SearchCondition(DbSearchTypeEnum.Equal, TableName));
                var tableoldList = box.Select<TableUpdate>();
                if (tableoldList.Length > 0)
                {
                    // When a row exists, table takes the Tid of the first match and is updated by
                    // id, so repeated calls keep one row per name instead of inserting another.
                    table.RecordModify = true;
                    table.Tid = tableoldList[0].Tid;
                    table.UpdateById();
                }
                else
                {
                    table.InsertOne();
                }
            }
            catch (DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new DBOException("添加短信模板更新时间失败!");
            }
            catch (Exception)
            {
                throw new DBOException("添加短信模板更新时间失败!");
            }
        }

        /// <summary>
        /// 获得同步时间
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public DateTime GetLastSyncTime<T>() where T : FHDBObjectBase
        {
            // The Select runs outside the try, so database errors reach the caller. Only indexing
            // into an empty result is caught.
            TableUpdate SyncTimeStamps = new TableUpdate();
            SyncTimeStamps.SearchCondition.Add("TableName", new SearchCondition(DbSearchTypeEnum.Equal, typeof(T).Name));
            TableUpdate[] SyncTimeStampsList = SyncTimeStamps.Select<TableUpdate>();
            
            try
            {
                return SyncTimeStampsList[0].LastUpdateTime;
            }
            catch
            {
                // DateTime.MinValue means no time has been recorded for this type yet.
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// 得到最后一次更新
        /// </summary>
        /// <returns></returns>
        public TableUpdate[] GetLastUpdateInfo()
        {
            TableUpdate[] lastUpdateList;
            try
            {
                lastUpdateList = Select<TableUpdate>();
            }
            catch (DalbeRix.Exception.DBException)
            {
                // A database-layer error yields an empty array instead of an exception. Any other
                // error becomes DBOException.
                lastUpdateList = new TableUpdate[0];
            }
            catch (Exception)
            {
                throw new DBOException("获取更新表时间列表失败.");
            }
            return lastUpdateList;
        }

        /// <summary>
        /// 更新同步时间
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dt"></param>
        public void UpdateSyncTime<T>(DateTime dt) where T : FHDBObjectBase
        {
            try
            {
                TableUpdate lastModifyTime = new TableUpdate();
                // RecordModify is set before TableName and LastUpdateTime are assigned, so both
                // names go into ModifyProperties for the update path.
                lastModifyTime.RecordModify = true;
                lastModifyTime.TableName = typeof (T).Name;
                lastModifyTime.LastUpdateTime = dt;
                // AddLastUpdateTime converts every failure into DBOException, which is dropped
                // below, so a failure to save the time is not reported to the caller.
                lastModifyTime.AddLastUpdateTime(lastModifyTime);
            }
            catch (DBOException)
            {
            }
        }

        #region property

        /// <summary>
        /// 上一次更新时间
        /// </summary>
        public DateTime LastUpdateTime
        {
            get
            {
                return _lastUpdateTime;
            }
            set
            {
                _lastUpdateTime = value;
                if (RecordModify)
                    ModifyProperties.Add("LastUpdateTime");
            }
        }

        /// <summary>
        /// 更新表名
        /// </summary>
        public string TableName
        {
            get
            {
                return _tableName;
            }
            set
            {
                _tableName = value;
                if (RecordModify)
                    ModifyProperties.Add("TableName");
            }
        }

        #endregion
    }
}
