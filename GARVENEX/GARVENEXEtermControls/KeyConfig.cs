/*
 * Holds one process-wide table of keyboard shortcuts, each name mapped to a display remark and a
 * KeyEventArgs standing for the key combination. The static constructor fills the table once,
 * before KeyConfig is first used. KeyDictionary lets callers look an entry up either by its name
 * or by an integer position, which the slots array turns into a name. Empty names in slots mark
 * positions with no binding and yield a throwaway entry with Keys.None instead of a lookup.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace GARVENEX.GARVENEXEtermControls
{
    public static class KeyConfig
    {
        /// <summary>
        /// Public and mutable, so entries added, removed or replaced elsewhere are seen by every
        /// later lookup, including lookups by position.
        /// </summary>
        public static KeyDictionary keys;

        /// <summary>
        /// 黑屏按键位置对应的按键名称，空串为未使用的位置
        /// </summary>
        private static readonly string[] slots =
        {
            "提示符", "清除当前行", "", "", "", "", "", "", "", "", "",
            "F12", "向上历史记录", "向下历史记录", "行首", "行尾键", "Enter", "向上翻页", "向下翻页",
            "选择到行尾", "选择到行首", "右选一个字符", "左选一个字符", "向上选择一行", "向下选择一行",
            "Delete", "插入一行", "清空当前行", "清除光标行", "Backspace", "", "Insert"
        };

        /// <summary>
        /// 按名称取按键，也可按黑屏的按键位置取按键
        /// </summary>
        public class KeyDictionary : Dictionary<string, keyConfigEntity>
        {
            /// <summary>
            /// Valid positions are 0 to 31, the length of slots; any other value throws
            /// IndexOutOfRangeException before the dictionary is touched.
            /// </summary>
            public keyConfigEntity this[int slot]
            {
                get
                {
                    // Empty positions (2 to 10 and 30) never reach the dictionary; a new entry is
                    // built on each call and is not stored.
                    if (slots[slot] == "")
                        return new keyConfigEntity("", new KeyEventArgs(System.Windows.Forms.Keys.None));
                    // Since slots holds a string, this calls the base string indexer, which throws
                    // KeyNotFoundException if the named entry has been removed from keys.
                    return this[slots[slot]];
                }
            }
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a duplicate name, so every name below must be
        /// unique for the type to initialize at all.
        /// </summary>
        static KeyConfig()
        {
            keys = new KeyDictionary();

            keys.Add("Alt+F4", new keyConfigEntity("(Alt)+F4 退出程序.              ", new KeyEventArgs(Keys.Alt | Keys.F4)));
            keys.Add("Ctrl+D", new keyConfigEntity("Ctrl+D 打开一个到指定地址的会话.", new KeyEventArgs(Keys.Control | Keys.D)));
            keys.Add("Ctrl+E", new keyConfigEntity("Ctrl+E 改变当前会话的端口.     ", new KeyEventArgs(Keys.Control | Keys.E)));
            // Each key value is one Keys value built by bitwise OR of modifier and key flags, read
            // back through KeyEventArgs.KeyData.
            keys.Add("Ctrl+Space+R", new keyConfigEntity("(Ctrl+Space+)R 返回当前会话的.", new KeyEventArgs(Keys.Control | Keys.Space | Keys.RButton)));
            keys.Add("Ctrl+Space+L", new keyConfigEntity("(Ctrl+Space+)L 显示登录序列.  ", new KeyEventArgs(Keys.Control | Keys.Space | Keys.LButton)));
            keys.Add("Ctrl+I", new keyConfigEntity("Ctrl+I 显示 X.25 格式化信息.     ", new KeyEventArgs(Keys.Control | Keys.I)));
            keys.Add("Ctrl+Space+C", new keyConfigEntity("(Ctrl+Space+)C 清空所有会话.      ", new KeyEventArgs(Keys.Control | Keys.Space | Keys.LButton | Keys.RButton)));
            keys.Add("Ctrl+Space+M", new keyConfigEntity("(Ctrl+Space+)M 开启/关闭记录视窗.", new KeyEventArgs(Keys.Control | Keys.Space | Keys.MButton)));
            keys.Add("Esc", new keyConfigEntity("Esc 关闭单个会话.            ", new KeyEventArgs(Keys.Escape)));
            keys.Add("F12", new keyConfigEntity("F12", new KeyEventArgs(Keys.F12)));
            keys.Add("Ctrl+Space+T", new keyConfigEntity("(Ctrl+Space+)T 保留/取消所有会话.", new KeyEventArgs(Keys.Control | Keys.Space | Keys.RButton | Keys.MButton)));
            keys.Add("Ctrl+Space+Backspace", new keyConfigEntity("(Ctrl+Space+)Backspace 重启程序.", new KeyEventArgs(Keys.Control | Keys.Space | Keys.Back)));
            keys.Add("Ctrl+Space+Shift+R", new keyConfigEntity("(Ctrl+Space+Shift+)R 复制所有会话.", new KeyEventArgs(Keys.Space | Keys.Shift | Keys.LButton | Keys.RButton)));
            keys.Add("Ctrl+Space+Shift+M", new keyConfigEntity("(Ctrl+Space+Shift+)M 发送信号(Page Up).", new KeyEventArgs(Keys.Space | Keys.Shift | Keys.MButton)));
            keys.Add("Ctrl+Space+Delete", new keyConfigEntity("(Ctrl+Space+Shift+)Delete 删除指定的会话.", new KeyEventArgs(Keys.Space | Keys.Shift | Keys.LButton | Keys.RButton | Keys.MButton)));
            keys.Add("Ctrl+Space+Shift+L", new keyConfigEntity("(Ctrl+Space+Shift+L)Y 打开一个新的登录.", new KeyEventArgs(Keys.Space | Keys.Shift | Keys.LButton | Keys.MButton)));
            keys.Add("Ctrl+Space+Shift+C", new keyConfigEntity("(Ctrl+Space+Shift+C)Y 复制当前会话.", new KeyEventArgs(Keys.Space | Keys.Shift | Keys.RButton | Keys.MButton)));
            keys.Add("Ctrl+Space+Shift+Backspace", new keyConfigEntity("(Ctrl+Space+Shift+Backspace)Y 重启当前会话.", new KeyEventArgs(Keys.Space | Keys.Shift | Keys.Back)));
            // Names are unique but key values are not: PageUp, PageDown, Home, End, Escape and
            // Back each appear under more than one name, so finding an entry from a pressed key
            // can match several entries.
            keys.Add("Ctrl+Space+Shift+Page Up", new keyConfigEntity("(Ctrl+Space+Shift+Page Up)切换到上一个会话.", new KeyEventArgs(Keys.PageUp)));
            keys.Add("Ctrl+Space+Shift+Page Down", new keyConfigEntity("(Ctrl+Space+Shift+Page Down)切换到下一个会话.", new KeyEventArgs(Keys.PageDown)));
            keys.Add("Ctrl+Space+Shift+Home", new keyConfigEntity("(Ctrl+Space+Shift+Home)切换到第一个会话.", new KeyEventArgs(Keys.Home)));
            keys.Add("Ctrl+Space+Shift+End", new keyConfigEntity("(Ctrl+Space+Shift+End)切换到最后一个会话.", new KeyEventArgs(Keys.End)));

            keys.Add("Delete", new keyConfigEntity("Delete 删除一个字符.", new KeyEventArgs(Keys.Delete)));
            keys.Add("Backspace", new keyConfigEntity("Backspace 删除前导字符.", new KeyEventArgs(Keys.Back)));
            keys.Add("Insert", new keyConfigEntity("Insert 启动关闭插入.", new KeyEventArgs(Keys.Insert)));
            keys.Add("Enter", new keyConfigEntity("Enter 发送回车.", new KeyEventArgs(Keys.Enter)));

            //黑屏编辑按键
            keys.Add("提示符", new keyConfigEntity("Esc 输入提示符.", new KeyEventArgs(Keys.Escape)));
            keys.Add("清除当前行", new keyConfigEntity("F4 清除当前行.", new KeyEventArgs(Keys.F4)));
            keys.Add("向上历史记录", new keyConfigEntity("Up 向上最近历史纪录.", new KeyEventArgs(Keys.Up)));
            keys.Add("向下历史记录", new keyConfigEntity("Down 向下最近历史纪录.", new KeyEventArgs(Keys.Down)));
            keys.Add("行首", new keyConfigEntity("Home 返回行首.", new KeyEventArgs(Keys.Home)));
            keys.Add("行尾键", new keyConfigEntity("End 返回行尾.", new KeyEventArgs(Keys.End)));
            keys.Add("向上翻页", new keyConfigEntity("PageUp 向上翻页.", new KeyEventArgs(Keys.PageUp)));
            keys.Add("向下翻页", new keyConfigEntity("PageDown 向下翻页.", new KeyEventArgs(Keys.PageDown)));
            keys.Add("选择到行尾", new keyConfigEntity("Shift+End 选择到行尾.", new KeyEventArgs(Keys.Shift | Keys.End)));
            keys.Add("选择到行首", new keyConfigEntity("Shift+Home 选择到行首.", new KeyEventArgs(Keys.Shift | Keys.Home)));
            keys.Add("右选一个字符", new keyConfigEntity("Shift+Right 右选一个字符.", new KeyEventArgs(Keys.Shift | Keys.Right)));
            keys.Add("左选一个字符", new keyConfigEntity("Shift+Left 左选一个字符.", new KeyEventArgs(Keys.Shift | Keys.Left)));
            keys.Add("向上选择一行", new keyConfigEntity("Shift+Up 向上选择一行.", new KeyEventArgs(Keys.Shift | Keys.Up)));
            keys.Add("向下选择一行", new keyConfigEntity("Shift+Down 向下选择一行.", new KeyEventArgs(Keys.Shift | Keys.Down)));
            // Keys.None marks an action that has no key bound to it.
            keys.Add("插入一行", new keyConfigEntity("插入一行.", new KeyEventArgs(Keys.None)));
            keys.Add("清空当前行", new keyConfigEntity("清空当前行.", new KeyEventArgs(Keys.None)));
            keys.Add("清除光标行", new keyConfigEntity("清除光标所在行.", new KeyEventArgs(Keys.None)));
            keys.Add("遥控器DEL", new keyConfigEntity("遥控器DEL 删除前导字符.", new KeyEventArgs(Keys.Back)));
            keys.Add("行尾", new keyConfigEntity("删除到行尾.", new KeyEventArgs(Keys.None)));
            keys.Add("屏尾", new keyConfigEntity("删除到屏尾.", new KeyEventArgs(Keys.None)));
        }

        /// <summary>
        /// A struct, so reading an entry from the dictionary gives a copy: changing Remark on that
        /// copy leaves the stored entry as it was, while Key is a reference and stays shared
        /// between copies.
        /// </summary>
        public struct keyConfigEntity
        {
            public string Remark;
            public KeyEventArgs Key;

            public keyConfigEntity(string _remark, KeyEventArgs _key)
            {
                Remark = _remark;
                Key = _key;
            }
        }
    }
}
