/*
 * Maps a fee row (Ezm, ChName, ShortName, a FuelFee held as a string, and bookkeeping fields) onto
 * FHDBObjectBase, whose setters note changed property names in ModifyProperties while RecordModify
 * is on. InsertIntoFuelfee commits each object's GetInsertSql text as its own
 * TELSANODbTableObject.CommitSql call and gathers error messages instead of stopping.
 * SelectFuelFee reads the rows through the base Select. Both report failures to the caller as
 * PriceDBException.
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
    public class FuelFeeObject : FHDBObjectBase
    {
        private string _ezm;
        /// <summary>
        /// 航企
        /// </summary>
        public string Ezm
        {
            get { return _ezm; }
            set { _ezm = value; if (this.RecordModify) this.ModifyProperties.Add("Ezm"); }
        }
        private string _chName;
        /// <summary>
        /// 航企名称
        /// </summary>
        public string ChName
        {
            get { return _chName; }
            set { _chName = value; if (this.RecordModify) this.ModifyProperties.Add("ChName"); }
        }
        private string _shortName;
        /// <summary>
        /// 简称
        /// </summary>
        public string ShortName
        {
            get { return _shortName; }
            set { _shortName = value; if (this.RecordModify) this.ModifyProperties.Add("ShortName"); }
        }
        private string _fuelFee;
        /// <summary>
        /// 燃油费
        /// </summary>
        public string FuelFee
        {
            get { return _fuelFee; }
            // FuelFee is a string, unlike the int BuildFee of BuildFeeObject; no numeric check on
            // it happens in this class.
            set { _fuelFee = value; if (this.RecordModify) this.ModifyProperties.Add("FuelFee"); }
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
        /// Each row is committed on its own; rows that fail are skipped, and their errors are raised
        /// together as PriceDBException once all rows have been tried.
        /// </summary>
        public static void InsertIntoFuelfee(List<FuelFeeObject> ffObjects)
        {
            // Collects one line per failed row. Its length after the loop is the only signal that
            // anything failed.
            StringBuilder sb = new StringBuilder();
            foreach (FuelFeeObject ff in ffObjects)
            {
                try
                {
                    // The table-name argument comes from a fresh FuelFeeObject, so it is
                    // "FuelFeeObject" for every row.
                    TELSANODbTableObject.CommitSql(ff.GetInsertSql(), 1, new FuelFeeObject().GetType().Name);
                }
                catch (DBException e)
                {
                    sb.AppendLine(e.Message);
                    continue;
                }
                catch (Exception e)
                {
                    sb.AppendLine(e.Message);
                    continue;
                }
            }
            // For example, with three rows where the second fails, the first and third stay
            // committed and the exception carries one message line. An empty list throws nothing.
            if (sb.Length > 0)
                throw new PriceDBException(sb.ToString());
        }
        /// <summary>
        /// A database error or any other error becomes PriceDBException.
        /// </summary>
        public static FuelFeeObject[] SelectFuelFee()
        {
            try
            {
                // Both catches build the same PriceDBException from the message alone, so the
                // inner exception and its stack are not passed on.
                return new FuelFeeObject().Select<FuelFeeObject>();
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
