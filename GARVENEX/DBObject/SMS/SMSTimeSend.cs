/*
 * Holds scheduled SMS messages through the FHDBObjectBase data-access base class. Each one has a
 * recipient number, customer name, content, template, type, order number and the time it should be
 * sent. Its fields mirror SMSRecord, whose copying constructor turns one of these into a
 * sent-message record with SendTime becoming RecordTime. Add, Delete and Update act on the current
 * instance, GetAllList returns every row as a list, and IsSMSTimeSendHaved checks for a Tid.
 * Failures become SMSDBException, or DBOException for the Tid check, and are logged first only
 * when they are DBException.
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
    public class SMSTimeSend : FHDBObjectBase
    {
        private string _customername;
        private DateTime _sendtime;
        private string _smscontent;
        private int _smscount;
        private string _smstemplate;
        private string _smstype;
        private string _telnum;
        private string _ticketnum;

        /// <summary>
        /// 添加预约号码
        /// </summary>
        public void Add()
        {
            try
            {
                // The failure message suggests a duplicate row for every kind of failure,
                // including ones that have nothing to do with duplicates.
                InsertOne();
            }
            catch (DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new SMSDBException("更新预约短信数据失败，可能数据已存在，请删除后再试!");
            }
            catch (Exception)
            {
                throw new SMSDBException("更新预约短信数据失败，可能数据已存在，请删除后再试!");
            }
        }

        /// <summary>
        /// 删除预约号码
        /// </summary>
        public void Delete()
        {
            try
            {
                DeleteById();
            }
            catch (DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new SMSDBException("删除预约时间短信失败");
            }
            catch (Exception)
            {
                throw new SMSDBException("删除预约时间短信失败");
            }
        }

        /// <summary>
        /// 获得所有预约号码
        /// </summary>
        /// <returns></returns>
        public static List<SMSTimeSend> GetAllList()
        {
            List<SMSTimeSend> listSmsTimeSends;
            try
            {
                // The array from Select<SMSTimeSend>() is copied into a new list with AddRange, so
                // callers get a list they can add to or remove from without touching the database.
                listSmsTimeSends = new List<SMSTimeSend>();
                listSmsTimeSends.AddRange(new SMSTimeSend().Select<SMSTimeSend>());
                return listSmsTimeSends;
            }
            catch (DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new SMSDBException("获取预约时间短信列表失败!");
            }
            catch (Exception)
            {
                throw new SMSDBException("获取预约时间短信列表失败!");
            }
        }

        /// <summary>
        /// 判断预约号码是否存在
        /// </summary>
        /// <param name="tid">记录Tid</param>
        /// <returns></returns>
        public static bool IsSMSTimeSendHaved(long tid)
        {
            try
            {
                SMSTimeSend SMSTimeSend = new SMSTimeSend();
                // Searches by exact Tid equality. One or more matching rows give true, and no row
                // gives false.
                SMSTimeSend.SearchCondition.Add("Tid", new SearchCondition(DbSearchTypeEnum.Equal, tid));
                if (SMSTimeSend.Select<SMSTimeSend>().Length > 0)
                    return true;
                return false;
            }
            catch (DBException ex)
            {
                Logger.Error(ex.ToString());
                // Both failure paths use DBOException, not the SMSDBException used by the other
                // members of this class.
                throw new DBOException("查询是否已存在出错！");
            }
            catch (Exception)
            {
                throw new DBOException("查询是否已存在出错！");
            }
        }

        /// <summary>
        /// 更新一条短信预约
        /// </summary>
        public void Update()
        {
            try
            {
                // RecordModify stays true after this call, so property assignments made afterwards
                // are added to ModifyProperties.
                RecordModify = true;
                UpdateById();
            }
            catch (DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new SMSDBException("保存设置失败!");
            }
            catch (Exception)
            {
                throw new SMSDBException("保存设置失败!");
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
            set
            {
                // Every setter here follows one pattern: store the value, then add the property
                // name to ModifyProperties only while RecordModify is true.
                _customername = value;
                if (RecordModify)
                    ModifyProperties.Add("CustomerName");
            }
        }

        /// <summary>
        /// 发送时间
        /// </summary>
        public DateTime SendTime
        {
            get
            {
                return _sendtime;
            }
            set
            {
                // SendTime is stored exactly as given, with no check that it lies in the future.
                _sendtime = value;
                if (RecordModify)
                    ModifyProperties.Add("SendTime");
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
                // No range check is made, so any int, including zero or a negative value, is
                // stored.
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
                // TelNum is copied unchanged into SMSRecord.TelNum when a record is built from
                // this object.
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

        /// <summary>
        /// 预约时间短信
        /// </summary>
        public SMSTimeSend()
        {
            // Text fields start as empty strings and the count at zero, matching the SMSRecord
            // defaults.
            _customername = String.Empty;
            // SendTime defaults to the moment of construction, so a scheduled message whose time
            // is never set is due at the time it was created.
            _sendtime = DateTime.Now;
            _smscontent = String.Empty;
            _smscount = 0;
            _smstemplate = String.Empty;
            _smstype = String.Empty;
            _telnum = String.Empty;
            _ticketnum = String.Empty;
        }
    }
}
