/*
 * Holds the two strings FuncKey and HotKey; each setter adds its own name to ModifyProperties
 * while RecordModify is true.
 */
using DalbeRix;

namespace GARVENEX.DBObject.Black
{
    public class BlackHotkey : FHDBObjectBase
    {
        /// <summary>
        /// --Name:FuncKey
        /// --Comment:功能值
        /// </summary>
        private string _funckey;

        /// <summary>
        /// --Name:HotKey
        /// --Comment:热键
        /// </summary>
        private string _hotkey;

        /// <summary>
        /// The empty-string defaults mean neither getter returns null on a new instance until null
        /// is assigned.
        /// </summary>
        public BlackHotkey()
        {
            _funckey = string.Empty;
            _hotkey = string.Empty;
        }

        public string FuncKey
        {
            get
            {
                return _funckey;
            }
            set
            {
                _funckey = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("FuncKey");
                }
            }
        }

        public string HotKey
        {
            get
            {
                return _hotkey;
            }
            set
            {
                _hotkey = value;
                if (RecordModify)
                {
                    ModifyProperties.Add("HotKey");
                }
            }
        }
    }
}
