/*
 * Maps an order row keyed by PNR code to a data object built on FHDBObjectBase, filling it from a
 * parsed PNRInfo4RT, from a bare PNR code, or from a PNRInfo4RT plus an existing order whose
 * identity and booking metadata are kept. Flight segment and traveler data are flattened into
 * pipe-delimited strings, one entry per segment or traveler. Each property setter records its name
 * in ModifyProperties only while RecordModify is on; the fourth constructor switches it on before
 * assigning, and Update switches it on before calling UpdateById. Instance methods insert, delete,
 * update and page through rows, two static helpers look up a row by PNR or count rows by tid, and
 * all of them turn database failures into DBOException.
 */
namespace GARVENEX.DBObject.PNR
{
    using GARVENEX.CommonObject;
    using GARVENEX.CommonObject.Objects;
    using DalbeRix;
    using DalbeRix.Exception;
    using GARVENEX.CommonFunction;
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;

    /// <summary>
    /// 订单列表类
    /// </summary>
    public class OrderList : FHDBObjectBase
    {
        /// <summary>
        /// Backing fields are assigned directly in the constructors, so the initial defaults go in
        /// without passing through the setters and their ModifyProperties tracking.
        /// </summary>
        private DateTime _bookdate;
        private string _cabin;
        /// <summary>
        /// Flight fields hold one entry per segment joined by '|'; date entries come from
        /// ToShortDateString, so their format follows the current culture.
        /// </summary>
        private string _flightdate;
        private string _flightnum;
        private string _flightstatus;
        private string _foidtype;
        private string _fromcity;
        private string _isallpassengerhaveid;
        /// <summary>
        /// Starts as true in every constructor, and no constructor changes it afterwards.
        /// </summary>
        private bool _ispat;
        private string _linkmanname;
        private string _linkmanphone;
        private string _ordertype;
        /// <summary>
        /// Passenger, FoidType and PIDCard hold one entry per traveler, joined by '|' in the order
        /// of pib.Traveler.
        /// </summary>
        private string _passenger;
        private string _pidaccount;
        private string _pidcard;
        private string _pnr;
        private string _tocity;
        private string _username;

        /// <summary>
        /// 构造函数
        /// </summary>
        public OrderList()
        {
            // Every constructor repeats this same default block, so at this point no string field
            // is null and BookDate holds the construction time.
            this._pnr = string.Empty;
            this._passenger = string.Empty;
            this._foidtype = string.Empty;
            this._pidcard = string.Empty;
            this._flightnum = string.Empty;
            this._fromcity = string.Empty;
            this._tocity = string.Empty;
            this._flightstatus = string.Empty;
            this._flightdate = string.Empty;
            this._cabin = string.Empty;
            this._username = string.Empty;
            this._ordertype = string.Empty;
            this._bookdate = DateTime.Now;
            this._linkmanname = string.Empty;
            this._linkmanphone = string.Empty;
            this._pidaccount = string.Empty;
            this._isallpassengerhaveid = string.Empty;
            this._ispat = true;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pib">PNR实体类</param>
        public OrderList(PNRInfo4RT pib)
        {
            this._pnr = string.Empty;
            this._passenger = string.Empty;
            this._foidtype = string.Empty;
            this._pidcard = string.Empty;
            this._flightnum = string.Empty;
            this._fromcity = string.Empty;
            this._tocity = string.Empty;
            this._flightstatus = string.Empty;
            this._flightdate = string.Empty;
            this._cabin = string.Empty;
            this._username = string.Empty;
            this._ordertype = string.Empty;
            this._bookdate = DateTime.Now;
            this._linkmanname = string.Empty;
            this._linkmanphone = string.Empty;
            this._pidaccount = string.Empty;
            this._isallpassengerhaveid = string.Empty;
            this._ispat = true;

            // From here on, values are assigned through the setters; whether those assignments are
            // recorded depends on RecordModify, which this constructor does not set.
            this.pnr = pib.PNR;

            // Each segment appends one entry plus '|' to every flight field, so the Nth entry of
            // each string describes the same segment until trimming.
            foreach (FlightInfo info in pib.FlightInfo)
            {
                this.FlightNum = this.FlightNum + info.FlightNum + "|";
                // FromTo is split at position 3, with the first three characters as the origin and
                // the rest as the destination, e.g. "PEKSHA" gives "PEK" and "SHA". A FromTo
                // shorter than three characters makes Substring throw.
                this.FromCity = this.FromCity + info.FromTo.Substring(0, 3) + "|";
                this.ToCity = this.ToCity + info.FromTo.Substring(3) + "|";
                this.FlightDate = this.FlightDate + info.LeaveTime.ToShortDateString() + "|";
                // Only the first cabin of a segment is kept; a segment with no cabins still adds
                // an empty entry so that positions stay aligned.
                this.Cabin = this.Cabin + ((info.CabinInfo.Count != 0) ? (info.CabinInfo[0].cabinName + "|") : "|");
                if (!string.IsNullOrEmpty(info.status))
                {
                    this.FlightStatus = this.FlightStatus + info.status + "|";
                }
                else
                {
                    this.FlightStatus = this.FlightStatus + "|";
                }
            }
            // TrimEnd strips every trailing '|', not just the final separator, so empty entries at
            // the end disappear too: statuses "HK" and "" build "HK||", which trims to "HK". With
            // no segments these fields stay empty.
            this.FlightNum = this.FlightNum.TrimEnd(new char[] { '|' });
            this.FromCity = this.FromCity.TrimEnd(new char[] { '|' });
            this.ToCity = this.ToCity.TrimEnd(new char[] { '|' });
            this.FlightDate = this.FlightDate.TrimEnd(new char[] { '|' });
            this.Cabin = this.Cabin.TrimEnd(new char[] { '|' });
            this.FlightStatus = this.FlightStatus.TrimEnd(new char[] { '|' });


            foreach (Traveler traveler in pib.Traveler)
            {
                this.Passenger = this.Passenger + traveler.Name + "|";
                this.FoidType = this.FoidType + traveler.FoidType + "|";
                this.PIDCard = this.PIDCard + traveler.Foid + "|";
            }
            this.Passenger = this.Passenger.TrimEnd(new char[] { '|' });
            // PIDCard and FoidType drop only the last '|' by position, so trailing empty entries
            // survive: IDs "A" and "" build "A||" and end as "A|". With no travelers LastIndexOf
            // returns -1 and Remove throws, so at least one traveler is required.
            this.PIDCard = this.PIDCard.Remove(this.PIDCard.LastIndexOf('|'));
            this.FoidType = this.FoidType.Remove(this.FoidType.LastIndexOf('|'));

            // The pattern accepts exactly eight ASCII letters or digits; IgnoreCase changes
            // nothing here because both cases are already listed.
            Regex regex = new Regex(@"^[a-zA-Z0-9]{8}$", RegexOptions.IgnoreCase);
            // An agent name on the PNR takes precedence; otherwise the cached office number is
            // used, upper-cased, only if it matches the pattern, e.g. "pek123ab" becomes
            // "PEK123AB", while a null or seven-character value gives an empty string.
            this.UserName = string.IsNullOrEmpty(pib.Agenter) ? ((InfoCache.OfficeNum != null) && regex.IsMatch(InfoCache.OfficeNum) ? InfoCache.OfficeNum.ToUpper() : string.Empty) : pib.Agenter;
            // New orders built from a PNR get order type "0" and the current time as booking date.
            this.OrderType = "0";
            this.BookDate = DateTime.Now;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="PnrNum">pnr编码</param>
        public OrderList(string PnrNum)
        {
            this._pnr = string.Empty;
            this._passenger = string.Empty;
            this._foidtype = string.Empty;
            this._pidcard = string.Empty;
            this._flightnum = string.Empty;
            this._fromcity = string.Empty;
            this._tocity = string.Empty;
            this._flightstatus = string.Empty;
            this._flightdate = string.Empty;
            this._cabin = string.Empty;
            this._username = string.Empty;
            this._ordertype = string.Empty;
            this._bookdate = DateTime.Now;
            this._linkmanname = string.Empty;
            this._linkmanphone = string.Empty;
            this._pidaccount = string.Empty;
            this._isallpassengerhaveid = string.Empty;
            this._ispat = true;

            // Without segment data, FlightNum, FromCity, FlightStatus and Cabin are set to a
            // single '|' while ToCity and FlightDate stay empty.
            this.pnr = PnrNum;
            this.Passenger = string.Empty;
            this.PIDCard = string.Empty;
            this.FoidType = string.Empty;
            this.FlightNum = "|";
            this.FromCity = "|";
            this.ToCity = string.Empty;
            this.FlightStatus = "|";
            this.FlightDate = string.Empty;
            this.Cabin = "|";

            Regex regex = new Regex(@"^[a-zA-Z0-9]{8}$", RegexOptions.IgnoreCase);
            // Same office-number fallback as the first PNR constructor, with no agent name to
            // prefer.
            this.UserName = (InfoCache.OfficeNum != null) && regex.IsMatch(InfoCache.OfficeNum) ? InfoCache.OfficeNum.ToUpper() : string.Empty;
            this.OrderType = "0";
            this.BookDate = DateTime.Now;
        }

        /// <summary>
        /// Rebuilds an existing order from fresh PNR data while keeping the old order's Tid,
        /// OrderType and BookDate.
        /// </summary>
        public OrderList(PNRInfo4RT pib, OrderList oldOrder)
        {
            this._pnr = string.Empty;
            this._passenger = string.Empty;
            this._foidtype = string.Empty;
            this._pidcard = string.Empty;
            this._flightnum = string.Empty;
            this._fromcity = string.Empty;
            this._tocity = string.Empty;
            this._flightstatus = string.Empty;
            this._flightdate = string.Empty;
            this._cabin = string.Empty;
            this._username = string.Empty;
            this._ordertype = string.Empty;
            this._bookdate = DateTime.Now;
            this._linkmanname = string.Empty;
            this._linkmanphone = string.Empty;
            this._pidaccount = string.Empty;
            this._isallpassengerhaveid = string.Empty;
            this._ispat = true;

            // Tid is copied before RecordModify is set, so this assignment happens under the
            // previous tracking state.
            this.Tid = oldOrder.Tid;
            // With RecordModify on, every property assigned below adds its name to
            // ModifyProperties; the loops assign the flight and traveler properties once per
            // segment or traveler and again when trimming, so those names are added several times.
            this.RecordModify = true;

            this.pnr = pib.PNR;

            foreach (FlightInfo info in pib.FlightInfo)
            {
                this.FlightNum = this.FlightNum + info.FlightNum + "|";
                this.FromCity = this.FromCity + info.FromTo.Substring(0, 3) + "|";
                this.ToCity = this.ToCity + info.FromTo.Substring(3) + "|";
                DateTime leaveTime = info.LeaveTime;
                // A departure earlier than now is moved one year later, e.g. a leave time one day
                // in the past becomes the same day next year; a time exactly equal to now is left
                // as is.
                if (leaveTime < DateTime.Now)
                {
                    leaveTime = leaveTime.AddYears(1);
                }
                this.FlightDate = this.FlightDate + leaveTime.ToShortDateString() + "|";
                this.Cabin = this.Cabin + ((info.CabinInfo.Count != 0) ? (info.CabinInfo[0].cabinName + "|") : "|");
                if (!string.IsNullOrEmpty(info.status))
                {
                    this.FlightStatus = this.FlightStatus + info.status + "|";
                }
                else
                {
                    this.FlightStatus = this.FlightStatus + "|";
                }
            }
            this.FlightNum = this.FlightNum.TrimEnd(new char[] { '|' });
            this.FromCity = this.FromCity.TrimEnd(new char[] { '|' });
            this.ToCity = this.ToCity.TrimEnd(new char[] { '|' });
            this.FlightDate = this.FlightDate.TrimEnd(new char[] { '|' });
            this.Cabin = this.Cabin.TrimEnd(new char[] { '|' });
            this.FlightStatus = this.FlightStatus.TrimEnd(new char[] { '|' });


            foreach (Traveler traveler in pib.Traveler)
            {
                this.Passenger = this.Passenger + traveler.Name + "|";
                this.FoidType = this.FoidType + traveler.FoidType + "|";
                this.PIDCard = this.PIDCard + traveler.Foid + "|";
            }
            this.Passenger = this.Passenger.TrimEnd(new char[] { '|' });
            // Same precondition as the first PNR constructor: with no travelers Remove(-1) throws.
            this.PIDCard = this.PIDCard.Remove(this.PIDCard.LastIndexOf('|'));
            this.FoidType = this.FoidType.Remove(this.FoidType.LastIndexOf('|'));

            Regex regex = new Regex(@"^[a-zA-Z0-9]{8}$", RegexOptions.IgnoreCase);
            this.UserName = string.IsNullOrEmpty(pib.Agenter) ? ((InfoCache.OfficeNum != null) && regex.IsMatch(InfoCache.OfficeNum) ? InfoCache.OfficeNum.ToUpper() : string.Empty) : pib.Agenter;
            // Order type and booking date come from the old order instead of being reset to "0"
            // and the current time.
            this.OrderType = oldOrder.OrderType;
            this.BookDate = oldOrder.BookDate;
        }





        /// <summary>
        /// 添加订单信息
        /// </summary>
        public void Add()
        {
            // A DBException is logged and rethrown as DBOException; any other exception is
            // rethrown as the same DBOException without logging, and neither keeps the original
            // exception as its inner exception.
            try
            {
                this.InsertOne();
            }
            catch (DBException exception)
            {
                Logger.Error(exception.ToString());
                throw new DBOException("添加PNR订单信息出错，数据库插入失败！");
            }
            catch (Exception)
            {
                throw new DBOException("添加PNR订单信息出错，数据库插入失败！");
            }
        }

        /// <summary>
        /// 删除订单信息
        /// </summary>
        public void Delete()
        {
            // Deletes by the id this object holds; failures are handled the same way as in Add.
            try
            {
                this.DeleteById();
            }
            catch (DBException exception)
            {
                Logger.Error(exception.ToString());
                throw new DBOException("删除PNR订单信息出错，数据库删除失败！");
            }
            catch (Exception)
            {
                throw new DBOException("删除PNR订单信息出错，数据库删除失败！");
            }
        }

        /// <summary>
        /// 获取分页的订单列表
        /// </summary>
        /// <param name="page">第几页</param>
        /// <param name="perPage">每页数量</param>
        /// <returns>OrderList实体类的结果集</returns>
        public List<OrderList> GetOrderList(int page, int perPage)
        {
            List<OrderList> list;
            // No search condition is added here, so the query uses whatever state this instance
            // already carries; page and perPage go to Select unchecked, and its result is copied
            // into a new List.
            try
            {
                List<OrderList> list1 = new List<OrderList>(this.Select<OrderList>(page, perPage));
                list = list1;
            }
            catch (DBException exception)
            {
                Logger.Error(exception.ToString());
                throw new DBOException("获取PNR订单列表出错，数据库检索失败！");
            }
            catch (Exception)
            {
                throw new DBOException("获取PNR订单列表出错，数据库检索失败！");
            }
            return list;
        }

        /// <summary>
        /// 获取订单明细
        /// </summary>
        /// <param name="orderPnr">PNR编码，相当于订单编号</param>
        /// <returns>OrderList实体类</returns>
        public static OrderList GetOrdersItem(string orderPnr)
        {
            OrderList list;
            try
            {
                // A fresh instance only holds the query; a null or empty PNR returns null before
                // any query runs.
                OrderList list1 = new OrderList();
                if (!string.IsNullOrEmpty(orderPnr))
                {
                    list1.SearchCondition.Add("pnr", DbSearchTypeEnum.Equal, orderPnr);
                }
                else
                {
                    return null;
                }
                OrderList[] listArray = list1.Select<OrderList>();
                // If several rows share the PNR, the first one Select returns is used; no match
                // gives null.
                if (listArray.Length >= 1)
                {
                    return listArray[0];
                }
                list = null;
            }
            catch (DBException exception)
            {
                Logger.Error(exception.ToString());
                throw new DBOException("获取PNR订单明细出错，数据库检索失败！");
            }
            catch (Exception)
            {
                throw new DBOException("获取PNR订单明细出错，数据库检索失败！");
            }
            return list;
        }

        /// <summary>
        /// 检查该sale_price订单对应的PNR是否存在
        /// </summary>
        public static bool IsOrderListHaved(long tid)
        {
            bool flag;
            try
            {
                // Counts rows whose tid equals the argument; any count above zero means the order
                // exists.
                OrderList list = new OrderList();
                list.SearchCondition.Add("tid", DbSearchTypeEnum.Equal, tid);
                if (list.GetRecordCount() > 0)
                {
                    return true;
                }
                flag = false;
            }
            catch (DBException exception)
            {
                Logger.Error(exception.ToString());
                throw new DBOException("检查PNR订单是否存在出错，数据库检索失败！");
            }
            catch (Exception)
            {
                throw new DBOException("检查PNR订单是否存在出错，数据库检索失败！");
            }
            return flag;
        }

        /// <summary>
        /// 修改订单信息
        /// </summary>
        public void Update()
        {
            try
            {
                // Setting RecordModify here only affects setter calls made after it, so properties
                // assigned earlier while it was off were not added to ModifyProperties by their
                // setters.
                this.RecordModify = true;
                this.UpdateById();
            }
            catch (DBException exception)
            {
                Logger.Error(exception.ToString());
                throw new DBOException("修改PNR订单信息出错，数据库更新失败！");
            }
            catch (Exception)
            {
                throw new DBOException("修改PNR订单信息出错，数据库更新失败！");
            }
        }


        /// <summary>
        /// 订单日期
        /// </summary>
        public DateTime BookDate
        {
            get
            {
                return this._bookdate;
            }
            // Every setter below follows this pattern: store the value, then add the property's
            // name to ModifyProperties only when RecordModify is on. The recorded names are
            // literal strings spelled like the property, so renaming a property leaves its
            // recorded name unchanged unless the string is edited too.
            set
            {
                this._bookdate = value;
                if (base.RecordModify)
                {
                    base.ModifyProperties.Add("BookDate");
                }
            }
        }

        /// <summary>
        /// 舱位
        /// </summary>
        public string Cabin
        {
            get
            {
                return this._cabin;
            }
            // Holds the first cabin name of each segment, pipe-joined, with empty entries for
            // segments without cabins.
            set
            {
                this._cabin = value;
                if (base.RecordModify)
                {
                    base.ModifyProperties.Add("Cabin");
                }
            }
        }

        /// <summary>
        /// 航班日期
        /// </summary>
        public string FlightDate
        {
            get
            {
                return this._flightdate;
            }
            // Holds short date strings per segment; the old-order constructor shifts past dates
            // forward one year before formatting them.
            set
            {
                this._flightdate = value;
                if (base.RecordModify)
                {
                    base.ModifyProperties.Add("FlightDate");
                }
            }
        }

        /// <summary>
        /// 航班号
        /// </summary>
        public string FlightNum
        {
            get
            {
                return this._flightnum;
            }
            // Holds one flight number per segment; the bare-PNR constructor sets it to a single
            // '|'.
            set
            {
                this._flightnum = value;
                if (base.RecordModify)
                {
                    base.ModifyProperties.Add("FlightNum");
                }
            }
        }

        /// <summary>
        /// 航班状态
        /// </summary>
        public string FlightStatus
        {
            get
            {
                return this._flightstatus;
            }
            set
            {
                this._flightstatus = value;
                if (base.RecordModify)
                {
                    base.ModifyProperties.Add("FlightStatus");
                }
            }
        }

        /// <summary>
        /// 证件类型
        /// </summary>
        public string FoidType
        {
            get
            {
                return this._foidtype;
            }
            // Aligned by position with PIDCard, one document type per traveler.
            set
            {
                this._foidtype = value;
                if (base.RecordModify)
                {
                    base.ModifyProperties.Add("FoidType");
                }
            }
        }

        /// <summary>
        /// 起飞地
        /// </summary>
        public string FromCity
        {
            get
            {
                return this._fromcity;
            }
            // Holds the first three characters of each segment's FromTo.
            set
            {
                this._fromcity = value;
                if (base.RecordModify)
                {
                    base.ModifyProperties.Add("FromCity");
                }
            }
        }

        /// <summary>
        /// 是否有完整的证件信息
        /// </summary>
        public string isAllPassengerHaveID
        {
            get
            {
                return this._isallpassengerhaveid;
            }
            // No constructor fills this; it stays empty until a caller assigns it, and the
            // recorded name uses the property's casing.
            set
            {
                this._isallpassengerhaveid = value;
                if (base.RecordModify)
                {
                    base.ModifyProperties.Add("isAllPassengerHaveID");
                }
            }
        }

        /// <summary>
        /// 是否已PAT
        /// </summary>
        public bool isPat
        {
            get
            {
                return this._ispat;
            }
            // The recorded name is "isPat", matching the property rather than the field.
            set
            {
                this._ispat = value;
                if (base.RecordModify)
                {
                    base.ModifyProperties.Add("isPat");
                }
            }
        }

        /// <summary>
        /// 联系人
        /// </summary>
        public string LinkManName
        {
            get
            {
                return this._linkmanname;
            }
            // No constructor fills the contact name; it stays empty until assigned.
            set
            {
                this._linkmanname = value;
                if (base.RecordModify)
                {
                    base.ModifyProperties.Add("LinkManName");
                }
            }
        }

        /// <summary>
        /// 联系人电话
        /// </summary>
        public string LinkManPhone
        {
            get
            {
                return this._linkmanphone;
            }
            set
            {
                this._linkmanphone = value;
                if (base.RecordModify)
                {
                    base.ModifyProperties.Add("LinkManPhone");
                }
            }
        }        

        /// <summary>
        /// 订单类型
        /// </summary>
        public string OrderType
        {
            get
            {
                return this._ordertype;
            }
            set
            {
                this._ordertype = value;
                if (base.RecordModify)
                {
                    base.ModifyProperties.Add("OrderType");
                }
            }
        }

        /// <summary>
        /// 乘客姓名
        /// </summary>
        public string Passenger
        {
            get
            {
                return this._passenger;
            }
            set
            {
                this._passenger = value;
                if (base.RecordModify)
                {
                    base.ModifyProperties.Add("Passenger");
                }
            }
        }

        /// <summary>
        /// 公务员账号
        /// </summary>
        public string PidAccount
        {
            get
            {
                return this._pidaccount;
            }
            // Not filled by any constructor; it stays empty until assigned.
            set
            {
                this._pidaccount = value;
                if (base.RecordModify)
                {
                    base.ModifyProperties.Add("PidAccount");
                }
            }
        }
        /// <summary>
        /// 旅客证件号码
        /// </summary>
        public string PIDCard
        {
            get
            {
                return this._pidcard;
            }
            // Aligned by position with FoidType and Passenger, one document number per traveler.
            set
            {
                this._pidcard = value;
                if (base.RecordModify)
                {
                    base.ModifyProperties.Add("PIDCard");
                }
            }
        }

        /// <summary>
        /// PNR编码
        /// </summary>
        public string pnr
        {
            get
            {
                return this._pnr;
            }
            // GetOrdersItem searches on the name "pnr", the same string this setter records.
            set
            {
                this._pnr = value;
                if (base.RecordModify)
                {
                    base.ModifyProperties.Add("pnr");
                }
            }
        }
        
        /// <summary>
        /// 到达地
        /// </summary>
        public string ToCity
        {
            get
            {
                return this._tocity;
            }
            // Holds everything after the first three characters of each segment's FromTo.
            set
            {
                this._tocity = value;
                if (base.RecordModify)
                {
                    base.ModifyProperties.Add("ToCity");
                }
            }
        }

        /// <summary>
        /// 操作员
        /// </summary>
        public string UserName
        {
            get
            {
                return this._username;
            }
            // Filled in the constructors from the PNR's agent name or a validated, upper-cased
            // office number, or left empty.
            set
            {
                this._username = value;
                if (base.RecordModify)
                {
                    base.ModifyProperties.Add("UserName");
                }
            }
        }
    }
}
