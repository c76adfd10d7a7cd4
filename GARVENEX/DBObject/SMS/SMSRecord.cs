/*
 * Stores and queries the log of sent SMS messages, one SMSRecord per message, through the
 * FHDBObjectBase data-access base class. An instance serves either as a row to insert or as a
 * query object: a blank SMSRecord receives SearchCondition entries, and its Select<SMSRecord>()
 * returns the matching rows. A record can be built from a scheduled SMSTimeSend. Read queries turn
 * failures into SMSDBException or DBOException, while the insert helpers only log failures and
 * return normally.
 */
using System;
using System.Collections.Generic;
using GARVENEX.CommonFunction;
using DalbeRix;
using DalbeRix.Exception;
using GARVENEX.DBObject;
using GARVENEX.DBObject.Exceptions;

namespace GARVENEX.DBObject.SMS
{
    public class SMSRecord : FHDBObjectBase
    {
        private string _customername;
        private DateTime _recordtime;
        private string _smscontent;
        private int _smscount;
        private string _smstemplate;
        private string _smstype;
        private string _telnum;
        private string _ticketnum;

        /// <summary>
        /// 记录信息
        /// </summary>
        public SMSRecord()
        {
            // Every text field starts as an empty string rather than null, the count at zero and
            // the record time at the moment of construction, so a fresh query object carries no
            // null fields.
            _telnum = String.Empty;
            _customername = String.Empty;
            _smscontent = String.Empty;
            _smstype = String.Empty;
            _recordtime = DateTime.Now;
            _ticketnum = String.Empty;
            _smscount = 0;
            _smstemplate = String.Empty;
        }
        /// <summary>
        /// 记录信息
        /// </summary>
        /// <param name="sts"></param>
        public SMSRecord(SMSTimeSend sts)
        {
            // Applies the same defaults as the parameterless constructor, then overwrites every
            // value from sts. A null sts throws NullReferenceException at the first copy, and a
            // null string in sts is copied as null.
            _telnum = String.Empty;
            _customername = String.Empty;
            _smscontent = String.Empty;
            _smstype = String.Empty;
            _recordtime = DateTime.Now;
            _ticketnum = String.Empty;
            _smscount = 0;
            _smstemplate = String.Empty;
            CustomerName = sts.CustomerName;
            // The scheduled SendTime becomes the logged RecordTime, so a message queued for 09:00
            // is recorded at 09:00 rather than at the moment this object is created.
            RecordTime =sts.SendTime;
            SmsContent =sts.SmsContent;
            SmsCount =sts.SmsCount;
            SmsTemplate =sts.SmsTemplate;
            SmsType =sts.SmsType;
            TelNum =sts.TelNum;
            TicketNum =sts.TicketNum;
        }
        /// <summary>
        /// 得到所有信息
        /// </summary>
        /// <returns></returns>
        public static SMSRecord[] GetAllSMSRecord()
        {
            SMSRecord[] smsRecord;
            try
            {
                // An instance with no search conditions is used here, so its Select<SMSRecord>()
                // is unfiltered and reads every stored record.
                SMSRecord record = new SMSRecord();                
                smsRecord = record.Select<SMSRecord>();
                return smsRecord;
            }
            catch (DBException ex)
            {
                // Only database-layer errors are logged before the fixed message replaces them.
                // Any other exception is replaced without being logged, and in both cases the
                // caller sees only the message text.
                Logger.Error(ex.ToString());
                throw new SMSDBException("数据库操作失败!");
            }
            catch (Exception)
            {
                throw new SMSDBException("数据库操作失败!");
            }
        }
        /// <summary>
        /// 得到单一电话号码的信息
        /// </summary>
        /// <param name="telnum">电话号码</param>
        /// <param name="targetName">客户名</param>
        /// <param name="from">开始时间</param>
        /// <param name="end">结束时间</param>
        /// <returns></returns>
        public static SMSRecord[] GetSMSRecord(string telnum ,string targetName, DateTime from,DateTime end)
        {
            SMSRecord[] smsRecord;
            try
            {
                // Conditions accumulate on this blank instance. The lower bound uses from.Date, so
                // a from value of 16:45 still includes records from midnight of that day.
                SMSRecord record = new SMSRecord();
                // The upper bound is the last moment of the end day, so records stamped during
                // the end day, e.g. 14:30, are included.
                record.SearchCondition.Add("RecordTime",new SearchCondition(DbSearchTypeEnum.LargeEqual,from.Date));
                record.SearchCondition.Add("RecordTime", new SearchCondition(DbSearchTypeEnum.SmallEqual, end.Date.AddDays(1).AddTicks(-1)));
                // An empty or null telnum or targetName adds no condition, so passing neither
                // returns every record in the date range. A non-empty value is handed to the Like
                // search unchanged.
                if(!string.IsNullOrEmpty(telnum))
                record.SearchCondition.Add("TelNum", new SearchCondition(DbSearchTypeEnum.Like, telnum));
                if (!string.IsNullOrEmpty(targetName))
                record.SearchCondition.Add("CustomerName", new SearchCondition(DbSearchTypeEnum.Like, targetName));
                smsRecord = record.Select<SMSRecord>();
                return smsRecord;
            }
            catch (DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new SMSDBException("数据库操作失败!");
            }
            catch (Exception)
            {
                throw new SMSDBException("数据库操作失败!");
            }
        }
        /// <summary>
        /// 插入一条记录到数据库
        /// </summary>
        /// <param name="smsRecord"></param>
        public static void InsertNewSms(SMSRecord smsRecord)
        {
            // Insert failures of any kind, including a null smsRecord, are logged and swallowed,
            // so the caller cannot tell whether the row was written.
            try
            {
                smsRecord.InsertOne();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.ToString());
            }
        }
        /// <summary>
        /// 插入一组记录到数据库
        /// </summary>
        /// <param name="smsRecordList"></param>
        public static void InsertNewSms(List<SMSRecord> smsRecordList)
        {
            // The loop is outside the try, so a null list throws to the caller. Each insert has
            // its own try, so a failing item is logged and the remaining items are still inserted,
            // which can leave only part of the list stored.
            foreach (var item in smsRecordList)
            {
                try
                {
                    item.InsertOne();
                }
                catch (Exception ex)
                {
                    Logger.Error(ex.ToString());
                }
            }
        }
        /// <summary>
        /// 判断记录是否存在
        /// </summary>
        /// <param name="tid">记录Tid</param>
        /// <returns></returns>
        public static bool IsSMSRecordHaved(long tid)
        {
            try
            {
                SMSRecord SMSRecordTri = new SMSRecord();
                // Matches rows whose Tid equals tid. Any match, one or more, returns true.
                SMSRecordTri.SearchCondition.Add("Tid", new SearchCondition(DbSearchTypeEnum.Equal, tid));
                if (SMSRecordTri.Select<SMSRecord>().Length > 0)
                    return true;
                return false;
            }
            catch (DBException ex)
            {
                Logger.Error(ex.ToString());
                // Unlike the other queries in this class, failures here surface as DBOException
                // rather than SMSDBException.
                throw new DBOException("查询是否已存在出错！");
            }
            catch (Exception)
            {
                throw new DBOException("查询是否已存在出错！");
            }
        }
        #region property

        /// <summary>
        /// 客户名字
        /// </summary>
        public string CustomerName
        {
            get
            {
                return _customername;
            }
            // The field always takes the new value. The name is added to ModifyProperties only
            // while RecordModify is true, so assignments made while it is off are not recorded
            // there. Every other property here follows the same pattern with its own name.
            set
            {
                _customername = value;
                if (RecordModify)
                    ModifyProperties.Add("CustomerName");
            }
        }

        /// <summary>
        /// 记录时间
        /// </summary>
        public DateTime RecordTime
        {
            get
            {
                return _recordtime;
            }
            set
            {
                _recordtime = value;
                if (RecordModify)
                    ModifyProperties.Add("RecordTime");
            }
        }

        /// <summary>
        /// 短信内容
        /// </summary>
        public string SmsContent
        {
            get
            {
                return _smscontent;
            }
            set
            {
                _smscontent = value;
                if (RecordModify)
                    ModifyProperties.Add("SmsContent");
            }
        }

        /// <summary>
        /// 短信字数
        /// </summary>
        public int SmsCount
        {
            get
            {
                return _smscount;
            }
            set
            {
                _smscount = value;
                if (RecordModify)
                    ModifyProperties.Add("SmsCount");
            }
        }

        /// <summary>
        /// 模板名称
        /// </summary>
        public string SmsTemplate
        {
            get
            {
                return _smstemplate;
            }
            set
            {
                _smstemplate = value;
                if (RecordModify)
                    ModifyProperties.Add("SmsTemplate");
            }
        }

        /// <summary>
        /// 短信类型
        /// </summary>
        public string SmsType
        {
            get
            {
                return _smstype;
            }
            set
            {
                _smstype = value;
                if (RecordModify)
                    ModifyProperties.Add("SmsType");
            }
        }

        /// <summary>
        /// 电话号码
        /// </summary>
        public string TelNum
        {
            get
            {
                return _telnum;
            }
            set
            {
                _telnum = value;
                if (RecordModify)
                    ModifyProperties.Add("TelNum");
            }
        }

        /// <summary>
        /// 订单ID
        /// </summary>
        public string TicketNum
        {
            get
            {
                return _ticketnum;
            }
            set
            {
                _ticketnum = value;
                if (RecordModify)
                    ModifyProperties.Add("TicketNum");
            }
        }
        #endregion
    }
}
