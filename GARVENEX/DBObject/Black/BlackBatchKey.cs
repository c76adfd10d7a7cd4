/*
 * Holds four text values and an execution time, each exposed through a property whose setter adds
 * its own name to ModifyProperties while RecordModify is true.
 */
using System;

using DalbeRix;

namespace GARVENEX.DBObject.Black
{
    public class BlackBatchKey : FHDBObjectBase
    {
        /// <summary>
        /// --Name:BatchContent
        /// --Comment:缓冲内容
        /// </summary>
        private string _batchcontent;

        /// <summary>
        /// --Name:BatchKey
        /// --Comment:删除特征 删除时使用
        /// </summary>
        private string _batchkey;

        /// <summary>
        /// --Name:BatchName
        /// --Comment:名称
        /// </summary>
        private string _batchname;

        /// <summary>
        /// --Name:ExecuteTime
        /// --Comment:执行时间
        /// </summary>
        private DateTime _executeTime;

        /// <summary>
        /// --Name:ValidDate
        /// --Comment:有效时间
        /// </summary>
        private string _validDate;

        /// <summary>
        /// The four string fields start empty rather than null, so a new instance returns
        /// string.Empty from their getters. _executeTime has no initializer and stays
        /// DateTime.MinValue until set.
        /// </summary>
        public BlackBatchKey()
        {
            _batchcontent = string.Empty;
            _batchkey = string.Empty;
            _batchname = string.Empty;
            _validDate = string.Empty;
        }

        public string BatchContent
        {
            get
            {
                return _batchcontent;
            }
            set
            {
                _batchcontent = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("BatchContent");
                }
            }
        }

        public string BatchKey
        {
            get
            {
                return _batchkey;
            }
            set
            {
                _batchkey = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("BatchKey");
                }
            }
        }

        public string BatchName
        {
            get
            {
                return _batchname;
            }
            set
            {
                _batchname = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("BatchName");
                }
            }
        }

        /// <summary>
        /// Like the other setters, this one stores first and records its name only if RecordModify
        /// is true, so assignments made while the flag is off are not tracked.
        /// </summary>
        public DateTime ExecuteTime
        {
            get
            {
                return _executeTime;
            }
            set
            {
                _executeTime = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("ExecuteTime");
                }
            }
        }

        /// <summary>
        /// The value is kept as text, not a DateTime, so no parsing or range check happens on
        /// assignment.
        /// </summary>
        public string ValidDate
        {
            get
            {
                return _validDate;
            }
            set
            {
                _validDate = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("ValidDate");
                }
            }
        }
    }
}
