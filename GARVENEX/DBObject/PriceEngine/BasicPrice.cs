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
    /// <summary>
    /// One row of the basic route fare table. Each property setter adds its column name to
    /// ModifyProperties while RecordModify is on, so only touched columns reach an update.
    /// </summary>
    public class BasicPrice : FHDBObjectBase
    {
        private string _ezm;
        /// <summary>
        /// 航企
        /// </summary>
        public string Ezm
        {
            get { return _ezm; }
            // Setting a property twice adds its name twice, so ModifyProperties may hold
            // duplicates.
            set { _ezm = value; if (this.RecordModify) this.ModifyProperties.Add("Ezm"); }
        }
        private string _fromTo;
        /// <summary>
        /// 航程
        /// </summary>
        public string FromTo
        {
            get { return _fromTo; }
            set { _fromTo = value; if (this.RecordModify) this.ModifyProperties.Add("FromTo"); }
        }
        private int _price;
        /// <summary>
        /// 价格
        /// </summary>
        public int Price
        {
            get { return _price; }
            set { _price = value; if (this.RecordModify) this.ModifyProperties.Add("Price"); }
        }
        private int _distance;
        /// <summary>
        /// 航程
        /// </summary>
        public int Distance
        {
            get { return _distance; }
            set { _distance = value; if (this.RecordModify) this.ModifyProperties.Add("Distance"); }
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
        private DateTime _addTime;
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddTime
        {
            get { return _addTime; }
            set { _addTime = value; if (this.RecordModify) this.ModifyProperties.Add("AddTime"); }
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
        /// <summary>
        /// Inserts each fare as its own commit, so one bad row does not stop the rest. A database
        /// error logs that row's SQL and moves on. Any other error is logged and the loop moves on.
        /// Nothing tells the caller which rows failed.
        /// </summary>
        public void InsertIntoBasicPrice(List<BasicPrice> basicPrices)
        {
            StringBuilder sb = new StringBuilder();
            foreach (BasicPrice basicPrice in basicPrices)
            {
                try
                {
                    // The table name passed is taken from this instance's runtime type, not from
                    // each item's type.
                    TELSANODbTableObject.CommitSql(basicPrice.GetInsertSql(), 1, this.GetType().Name);
                }
                catch (DBException e)
                {
                    // GetInsertSql is called again here, so the logged SQL is rebuilt rather than
                    // being the exact string that failed.
                    Logger.Error(basicPrice.GetInsertSql());
                    continue;
                }
                catch (Exception e)
                {
                    Logger.Error(e.ToString());
                    continue;
                }
            }
        }
        /// <summary>
        /// A database error, like any other error, is wrapped in PriceDBException, so an empty
        /// array always means "no fares".
        /// </summary>
        public static BasicPrice[] SelectBasicPrice()
        {
            try
            {
                return new BasicPrice().Select<BasicPrice>();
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
