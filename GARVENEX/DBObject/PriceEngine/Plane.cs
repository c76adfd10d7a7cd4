/*
 * Maps a Plane row (ShortModel, PlaneType and bookkeeping fields) onto FHDBObjectBase, whose
 * setters add the property name to ModifyProperties while RecordModify is on. InsertIntoPlane
 * commits each object's insert SQL on its own through TELSANODbTableObject.CommitSql. SelectPlane
 * reads the rows with the base Select and turns any error into PriceDBException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DalbeRix.Exception;
using DalbeRix;
using GARVENEX.DBObject.Exceptions;

namespace GARVENEX.DBObject.PriceEngine
{
    public class Plane: FHDBObjectBase
    {
        private string _shortModel;
        /// <summary>
        /// 机型
        /// </summary>
        public string ShortModel
        {
            get { return _shortModel; }
            set { _shortModel = value; if (this.RecordModify) this.ModifyProperties.Add("ShortModel"); }
        }
        private DateTime _lastOperateTime;
        /// <summary>
        /// 最后更新时间
        /// </summary>
        public DateTime LastOperateTime
        {
            get { return _lastOperateTime; }
            set { _lastOperateTime = value; if (this.RecordModify) this.ModifyProperties.Add("LastOperateTime"); }
        }
        private bool _isDeleted;
        /// <summary>
        /// 是否被删除
        /// </summary>
        public bool IsDeleted
        {
            get { return _isDeleted; }
            set { _isDeleted = value; if (this.RecordModify) this.ModifyProperties.Add("IsDeleted"); }
        }
        private DateTime _addTime;
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddTime
        {
            get { return _addTime; }
            set { _addTime = value; if (this.RecordModify) this.ModifyProperties.Add("AddTime"); }
        }
        private string _planeType;
        /// <summary>
        /// 机型类型
        /// </summary>
        public string PlaneType
        {
            get { return _planeType; }
            set { _planeType = value; if (this.RecordModify) this.ModifyProperties.Add("PlaneType"); }
        }
        /// <summary>
        /// Unlike the fuel-fee and build-fee inserts, failures here are neither logged nor thrown.
        /// A row whose commit raises any exception is skipped, and the caller cannot tell which
        /// rows were stored. An empty list does nothing.
        /// </summary>
        public static void InsertIntoPlane(List<Plane> planes)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Plane p in planes)
            {
                try
                {
                    // Each commit stands alone, so rows before a failing one remain in the table.
                    TELSANODbTableObject.CommitSql(p.GetInsertSql(), 1, new Plane().GetType().Name);
                }
                catch (DBException e)
                {
                    continue;
                }
                catch (Exception e)
                {
                    continue;
                }
            }
        }
        /// <summary>
        /// A database error, like any other error, becomes PriceDBException.
        /// </summary>
        public static Plane[] SelectPlane()
        {
            try
            {
                // Returns what the base Select yields. The two catches differ only in type, and
                // both keep just the message.
                return new Plane().Select<Plane>();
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
    }
}
