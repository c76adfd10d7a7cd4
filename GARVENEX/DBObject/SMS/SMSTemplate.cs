/*
 * Stores SMS message templates, each with a name, body text, contact text, a multi-recipient
 * template text and a visibility flag, through the FHDBObjectBase data-access base class. Add,
 * Delete and Update act on the current instance, and GetAllList reads every row. Each of them
 * turns any failure into an SMSDBException carrying a fixed user-facing message, logging it first
 * only when it is a database-layer DBException.
 */
using System;
using GARVENEX.CommonFunction;
using DalbeRix;
using DalbeRix.Exception;
using GARVENEX.DBObject;
using GARVENEX.DBObject.Exceptions;

namespace GARVENEX.DBObject.SMS
{
    public class SMSTemplate : FHDBObjectBase
    {
        private string _content;
        private bool _isshow;
        private string _linkmancontent;
        private string _multiflitemplates;
        private string _templatename;

        /// <summary>
        /// 添加短信模板
        /// </summary>
        public void Add()
        {
            try
            {
                // Any insert failure gets the same message, which names an existing row as the
                // likely cause whatever the actual error was.
                InsertOne();
            }
            catch (DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new SMSDBException("更新短信模板数据失败，可能数据已经存在，请删除或修改");
            }
            catch (Exception)
            {
                throw new SMSDBException("更新短信模板数据失败，可能数据已经存在，请删除或修改");
            }
        }

        /// <summary>
        /// 删除短信模板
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
                throw new SMSDBException("删除短信模板失败");
            }
            catch (Exception)
            {
                throw new SMSDBException("删除短信模板失败");
            }
        }
        /// <summary>
        /// 得到所有列表
        /// </summary>
        /// <returns></returns>
        public static SMSTemplate[] GetAllList()
        {
            SMSTemplate[] list;
            try
            {
                // A fresh instance carries no search conditions, so every template is returned,
                // including those whose IsShow is false.
                list = new SMSTemplate().Select<SMSTemplate>();
                return list;
            }
            catch (DBException ex)
            {
                Logger.Error(ex.ToString());
                throw new SMSDBException("获取短信模板列表失败!");
            }
            catch (Exception)
            {
                throw new SMSDBException("获取短信模板列表失败!");
            }
        }

        /// <summary>
        /// 更新短信模板
        /// </summary>
        public void Update()
        {
            try
            {
                // Sets RecordModify on this instance before UpdateById. It stays on afterwards, so
                // later property assignments are added to ModifyProperties.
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
        /// 短信内容
        /// </summary>
        public string Content
        {
            get
            {
                return _content;
            }
            set
            {
                // This is the tracking pattern shared by every property in this class. The field
                // always changes, and the name is added only while RecordModify is true.
                _content = value;
                if (RecordModify)
                    ModifyProperties.Add("Content");
            }
        }

        /// <summary>
        /// 短信上架
        /// </summary>
        public bool IsShow
        {
            get
            {
                return _isshow;
            }
            set
            {
                // The constructor sets IsShow to true, so a new template is shown unless a caller
                // sets it otherwise.
                _isshow = value;
                if (RecordModify)
                    ModifyProperties.Add("IsShow");
            }
        }

        /// <summary>
        /// 联系人内容
        /// </summary>
        public string LinkmanContent
        {
            get
            {
                return _linkmancontent;
            }
            set
            {
                _linkmancontent = value;
                if (RecordModify)
                    ModifyProperties.Add("LinkmanContent");
            }
        }

        /// <summary>
        /// 多人短信模板
        /// </summary>
        public string MultiFliTemplates
        {
            get
            {
                return _multiflitemplates;
            }
            set
            {
                _multiflitemplates = value;
                if (RecordModify)
                    ModifyProperties.Add("MultiFliTemplates");
            }
        }

        /// <summary>
        /// 模板名称
        /// </summary>
        public string TemplateName
        {
            get
            {
                return _templatename;
            }
            set
            {
                _templatename = value;
                if (RecordModify)
                    ModifyProperties.Add("TemplateName");
            }
        }


        #endregion

        /// <summary>
        /// 短信模版
        /// </summary>
        public SMSTemplate()
        {
            // Text fields start as empty strings and IsShow as true, so a template inserted
            // without assignments has no null text.
            _content = String.Empty;
            _isshow = true;
            _linkmancontent = String.Empty;
            _multiflitemplates = String.Empty;
            _templatename = String.Empty;
        }
    }
}
