/*
 * Maps one discount row (Cabin, an int Discount, a StartDate/EndDate range and bookkeeping fields)
 * onto FHDBObjectBase, whose RecordModify flag makes each setter add the changed property name to
 * ModifyProperties. InsertIntoDiscount turns each object into SQL with GetInsertSql and commits it
 * alone through TELSANODbTableObject.CommitSql, so rows already written stay written when a later
 * one fails. SelectDiscount reads the rows through the base Select. Both static methods report
 * failure to the caller as PriceDBException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DalbeRix.Exception;
using DalbeRix;
using GARVENEX.DBObject.Exceptions;
using GARVENEX.CommonFunction;

namespace GARVENEX.DBObject.PriceEngine
{
    public class DiscountObject : FHDBObjectBase
    {
        private string _ezm;
        /// <summary>
        /// 航企
        /// </summary>
        public string Ezm
        {
            get { return _ezm; }
            // With RecordModify false the value is stored but not noted. Every setter in this
            // class works the same way, so values set while the flag is off never appear in
            // ModifyProperties.
            set { _ezm = value; if (this.RecordModify) this.ModifyProperties.Add("Ezm"); }
        }
        private string _cabin;
        /// <summary>
        /// 舱位
        /// </summary>
        public string Cabin
        {
            get { return _cabin; }
            set { _cabin = value; if (this.RecordModify) this.ModifyProperties.Add("Cabin"); }
        }
        private int _discount;
        /// <summary>
        /// 折扣
        /// </summary>
        public int Discount
        {
            get { return _discount; }
            set { _discount = value; if (this.RecordModify) this.ModifyProperties.Add("Discount"); }
        }
        private DateTime _startDate;
        /// <summary>
        /// 生效日期
        /// </summary>
        public DateTime StartDate
        {
            get { return _startDate; }
            set { _startDate = value; if (this.RecordModify) this.ModifyProperties.Add("StartDate"); }
        }
        private DateTime _endDate;
        /// <summary>
        /// 失效日期
        /// </summary>
        public DateTime EndDate
        {
            get { return _endDate; }
            set { _endDate = value; if (this.RecordModify) this.ModifyProperties.Add("EndDate"); }
        }
        private string _cabinRemark;
        /// <summary>
        /// 舱位备注
        /// </summary>
        public string CabinRemark
        {
            get { return _cabinRemark; }
            set { _cabinRemark = value; if (this.RecordModify) this.ModifyProperties.Add("CabinRemark"); }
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
        /// <summary>
        /// Each discount is committed on its own. Any error logs the SQL and the exception and
        /// continues; afterwards PriceDBException is thrown if any row failed.
        /// </summary>
        public static void InsertIntoDiscount(List<DiscountObject> discounts)
        {
            StringBuilder sb = new StringBuilder();
            // This flag, not the builder above, decides whether the method throws. The exception
            // text names no row, so the per-row detail exists only in the log.
            bool failed = false;
            foreach (DiscountObject d in discounts)
            {
                // The SQL is generated once and reused, so the logged text is the statement as
                // generated, before the semicolon swap below.
                string sql = d.GetInsertSql();
                try
                {
                    // Every ';' in the statement, inside values as well, becomes the full-width
                    // '；' before the commit. Each row's SQL is committed on its own, so a failure
                    // touches only this row.
                    TELSANODbTableObject.CommitSql(sql.Replace(';', '；'), 1, new DiscountObject().GetType().Name);
                }
                catch (DBException e)
                {
                    Logger.Error(sql + Environment.NewLine + e.ToString());
                    failed = true;
                    continue;
                }
                catch (Exception e)
                {
                    Logger.Error(sql + Environment.NewLine + e.ToString());
                    failed = true;
                    continue;
                }
            }
            // An empty list, or one where every commit succeeded, returns without throwing. When
            // it does throw, rows committed earlier in the loop are kept.
            if (failed)
                throw new PriceDBException("One or more discounts could not be stored.");
        }
        /// <summary>
        /// An empty array means no rows. A database error or other failure throws
        /// PriceDBException.
        /// </summary>
        public static DiscountObject[] SelectDiscount()
        {
            try
            {
                // No conditions are added to this fresh instance, unlike the TableName lookup in
                // TableUpdate.
                return new DiscountObject().Select<DiscountObject>();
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
