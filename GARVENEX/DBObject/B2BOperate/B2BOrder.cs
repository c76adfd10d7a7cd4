/*
 * Holds one order record with booking, fare, passenger and payment fields, and runs its database
 * work through inherited FHDBObjectBase members. The static lookups build a fresh instance and put
 * a filter on it through SearchCondition or a hand-built WhereSql. They then call Select and
 * return the first row, a list, or null when the input is empty or nothing matches. Add, Delete
 * and Update act on the instance itself, and Update sets RecordModify to true right before
 * UpdateById. Every database call is wrapped the same way: a DalbeRix DBException is logged, and
 * any failure reaches the caller as a DBOException with a fixed Chinese message.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;

using DalbeRix;
using GARVENEX.CommonFunction;

namespace GARVENEX.DBObject.B2BOperate
{
    public class B2BOrder : FHDBObjectBase
    {
        /// <summary>
        /// Starts at the moment the object is constructed, so AddTime reads as construction time
        /// until something assigns it.
        /// </summary>
        private DateTime addTime = DateTime.Now;

        private long b2bAccountTid;

        private string bigPnr;

        private decimal commission;

        private decimal commissionPrice;

        private string dzOfficeNum;

        private string eTicketNos;

        private string ezm;

        private decimal fare;

        private string flightNums;

        private string fromTos;

        private bool isDeleted;

        private bool isTipShow;

        /// <summary>
        /// Has no initializer, so it starts at DateTime.MinValue, unlike addTime and
        /// lastUpdateTime, which start at DateTime.Now.
        /// </summary>
        private DateTime lastOperateTime;

        private DateTime lastUpdateTime = DateTime.Now;

        private int orderStatus;

        private string passengerNames;

        private int payStatus;

        private string payUrl;

        private string platOrderId;

        private string pnr;

        private decimal shouldPay;

        private decimal tax;

        private string transactionNo;

        /// <summary>
        /// Calls the inherited InsertOne on this instance without checking or filling in any field,
        /// so the caller sets every value first. The caller sees only the fixed message, never the
        /// original exception.
        /// </summary>
        public void Add()
        {
            try
            {
                InsertOne();
            }
            catch (DalbeRix.Exception.DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new DBOException("操作失败：数据库操作失败，请重试！");
            }
            catch (Exception)
            {
                // Any exception that is not a DBException ends here and is wrapped without being
                // logged.
                throw new DBOException("操作失败：数据库操作失败，请重试！");
            }
        }

        /// <summary>
        /// Calls the inherited DeleteById on this instance without setting anything first. Failures
        /// carry a delete-specific message rather than the generic one used by Add and Update.
        /// </summary>
        public void Delete()
        {
            try
            {
                DeleteById();
            }
            catch (DalbeRix.Exception.DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new DBOException("订单删除失败！");
            }
            catch (Exception)
            {
                throw new DBOException("订单删除失败！");
            }
        }

        /// <summary>
        /// A tid of 0 returns null without a query. Otherwise the first row of the result is
        /// returned, or null if there is none, so callers get null both for a missing key and for
        /// no match.
        /// </summary>
        public static B2BOrder GetOrdersItem(long tid)
        {
            try
            {
                B2BOrder orders = new B2BOrder();
                if (tid != 0) orders.SearchCondition.Add("Tid", DbSearchTypeEnum.Equal, tid); 
                else return null;
                B2BOrder[] aryOrders = orders.Select<B2BOrder>();

                // Only the first row is returned; any further rows sharing the Tid are dropped.
                return aryOrders.Length < 1 ? null : aryOrders[0];
            }
            catch (DalbeRix.Exception.DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new DBOException("查询订单列表失败!");
            }
            catch (Exception)
            {
                throw new DBOException("查询订单列表失败!");
            }
        }

        /// <summary>
        /// Both keys must be present: a null or empty pnr, or an account of 0, returns null with no
        /// query. Example: pnr "ab12cd" with account 42 gives the filter " Pnr='AB12CD' AND
        /// B2BAccountTid=42".
        /// </summary>
        public static B2BOrder GetOrdersItem(string pnr, long b2bAccountTid)
        {
            try
            {
                B2BOrder orders = new B2BOrder();
                // The pnr is upper-cased and each single quote is doubled before it goes into the
                // SQL text, so o'k becomes 'O''K'.
                if (!string.IsNullOrEmpty(pnr)) orders.WhereSql = string.Format(" Pnr='{0}'", pnr.ToUpper().Replace("'", "''")); 
                else return null;
                // Appends to the WhereSql set just above, so the pnr clause must be built first.
                // If the account is 0, the partly built instance is simply discarded.
                if (b2bAccountTid != 0) orders.WhereSql += string.Format(" AND B2BAccountTid={0}", b2bAccountTid); 
                else return null;
                B2BOrder[] aryOrders = orders.Select<B2BOrder>();

                return aryOrders.Length < 1 ? null : aryOrders[0];
            }
            catch (DalbeRix.Exception.DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new DBOException("查询订单列表失败!");
            }
            catch (Exception)
            {
                throw new DBOException("查询订单列表失败!");
            }
        }

        /// <summary>
        /// Returns every order whose Pnr equals the upper-cased argument, across all accounts. It
        /// returns null, not an empty list, both for an empty pnr and for no match, so callers must
        /// check for null before iterating.
        /// </summary>
        public static List<B2BOrder> GetOrdersList(string pnr)
        {
            try
            {
                B2BOrder orders = new B2BOrder();
                if (!string.IsNullOrEmpty(pnr)) orders.WhereSql = string.Format(" Pnr='{0}'", pnr.ToUpper().Replace("'", "''"));
                else return null;
                B2BOrder[] aryOrders = orders.Select<B2BOrder>();

                return aryOrders.Length < 1
                           ? null
                           : new List<B2BOrder>(aryOrders);
            }
            catch (DalbeRix.Exception.DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new DBOException("查询订单列表失败!");
            }
            catch (Exception)
            {
                throw new DBOException("查询订单列表失败!");
            }
        }


        /// <summary>
        /// Unlike the static overload of the same name, this pages over whatever filter the caller
        /// has already put on this instance, passing page and perPage straight to the inherited
        /// Select. An empty result array gives an empty list, not null.
        /// </summary>
        public List<B2BOrder> GetOrdersList(int page, int perPage)
        {
            try
            {
                // If Select returned null, the List constructor would throw ArgumentNullException,
                // which the general catch below turns into a DBOException.
                return new List<B2BOrder>(Select<B2BOrder>(page, perPage));
            }
            catch (DalbeRix.Exception.DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new DBOException("查询订单列表失败!");
            }
            catch (Exception)
            {
                throw new DBOException("查询订单列表失败!");
            }
        }

        /// <summary>
        /// Asks the inherited GetRecordCount instead of loading rows. Unlike GetOrdersItem, a tid
        /// of 0 is not short-circuited and still runs the count.
        /// </summary>
        public static bool IsOrderListHaved(long tid)
        {
            try
            {
                B2BOrder orders = new B2BOrder();
                orders.SearchCondition.Add("Tid", DbSearchTypeEnum.Equal, tid);
                if (orders.GetRecordCount() > 0) return true;
                else return false;
            }
            catch (DalbeRix.Exception.DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new DBOException("操作失败：订单查询失败，请重试！");
            }
            catch (Exception)
            {
                throw new DBOException("操作失败：订单查询失败，请重试！");
            }
        }

        public void Update()
        {
            try
            {
                // Setters add their names to ModifyProperties only while RecordModify is true, so
                // values assigned before this line are not recorded by this class's setters.
                RecordModify = true;
                UpdateById();
            }
            catch (DalbeRix.Exception.DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new DBOException("操作失败：数据库操作失败，请重试！");
            }
            catch (Exception)
            {
                throw new DBOException("操作失败：数据库操作失败，请重试！");
            }
        }

        /// <summary>
        /// Each setter below stores the value and, only while RecordModify is true, adds a string
        /// equal to its own property name to ModifyProperties. A new property should follow the
        /// same pattern with its own name.
        /// </summary>
        public DateTime AddTime
        {
            get
            {
                return this.addTime;
            }
            set
            {
                this.addTime = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("AddTime");
                }
            }
        }

        /// <summary>
        /// Together with Pnr, this is the second key of the two-argument GetOrdersItem, where a
        /// value of 0 makes the lookup return null.
        /// </summary>
        public long B2BAccountTid
        {
            get
            {
                return this.b2bAccountTid;
            }
            set
            {
                this.b2bAccountTid = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("B2BAccountTid");
                }
            }
        }

        public string BigPnr
        {
            get
            {
                return this.bigPnr;
            }
            set
            {
                this.bigPnr = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("BigPnr");
                }
            }
        }

        public decimal Commission
        {
            get
            {
                return this.commission;
            }
            set
            {
                this.commission = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("Commission");
                }
            }
        }

        public decimal CommissionPrice
        {
            get
            {
                return this.commissionPrice;
            }
            set
            {
                this.commissionPrice = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("CommissionPrice");
                }
            }
        }

        /// <summary>
        /// Like the other setters, this one adds to ModifyProperties.
        /// </summary>
        public string DzOfficeNum
        {
            get
            {
                return this.dzOfficeNum;
            }
            set
            {
                this.dzOfficeNum = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("DzOfficeNum");
                }
            }
        }

        public string ETicketNos
        {
            get
            {
                return this.eTicketNos;
            }
            set
            {
                this.eTicketNos = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("ETicketNos");
                }
            }
        }

        public string Ezm
        {
            get
            {
                return this.ezm;
            }
            set
            {
                this.ezm = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("Ezm");
                }
            }
        }

        public decimal Fare
        {
            get
            {
                return this.fare;
            }
            set
            {
                this.fare = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("Fare");
                }
            }
        }

        public string FlightNums
        {
            get
            {
                return this.flightNums;
            }
            set
            {
                this.flightNums = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("FlightNums");
                }
            }
        }

        public string FromTos
        {
            get
            {
                return this.fromTos;
            }
            set
            {
                this.fromTos = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("FromTos");
                }
            }
        }

        /// <summary>
        /// None of the lookups in this class add a condition on this flag, so they return rows
        /// whatever its value.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return this.isDeleted;
            }
            set
            {
                this.isDeleted = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("IsDeleted");
                }
            }
        }

        public bool IsTipShow
        {
            get { return isTipShow; }
            set
            {
                isTipShow = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("IsTipShow");
                }
            }
        }

        public DateTime LastOperateTime
        {
            get
            {
                return this.lastOperateTime;
            }
            set
            {
                this.lastOperateTime = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("LastOperateTime");
                }
            }
        }

        /// <summary>
        /// Starts at construction time like AddTime. Nothing in this class changes it when Update
        /// runs, so a new value has to be assigned by the caller.
        /// </summary>
        public DateTime LastUpdateTime
        {
            get
            {
                return this.lastUpdateTime;
            }
            set
            {
                this.lastUpdateTime = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("LastUpdateTime");
                }
            }
        }

        public int OrderStatus
        {
            get
            {
                return this.orderStatus;
            }
            set
            {
                this.orderStatus = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("OrderStatus");
                }
            }
        }

        public string PassengerNames
        {
            get
            {
                return this.passengerNames;
            }
            set
            {
                this.passengerNames = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("PassengerNames");
                }
            }
        }

        public int PayStatus
        {
            get
            {
                return this.payStatus;
            }
            set
            {
                this.payStatus = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("PayStatus");
                }
            }
        }

        public string PayUrl
        {
            get
            {
                return this.payUrl;
            }
            set
            {
                this.payUrl = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("PayUrl");
                }
            }
        }

        public string PlatOrderId
        {
            get
            {
                return this.platOrderId;
            }
            set
            {
                this.platOrderId = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("PlatOrderId");
                }
            }
        }

        /// <summary>
        /// The setter stores the value as given, while both pnr lookups match against the argument
        /// converted to upper case.
        /// </summary>
        public string Pnr
        {
            get
            {
                return this.pnr;
            }
            set
            {
                this.pnr = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("Pnr");
                }
            }
        }

        public decimal ShouldPay
        {
            get
            {
                return this.shouldPay;
            }
            set
            {
                this.shouldPay = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("ShouldPay");
                }
            }
        }

        public decimal Tax
        {
            get
            {
                return this.tax;
            }
            set
            {
                this.tax = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("Tax");
                }
            }
        }

        public string TransactionNo
        {
            get
            {
                return this.transactionNo;
            }
            set
            {
                this.transactionNo = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("TransactionNo");
                }
            }
        }
    }
}
