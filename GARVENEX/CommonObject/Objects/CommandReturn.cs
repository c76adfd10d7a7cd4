/*
 * Keeps terminal commands together with their replies. CommandReturn holds one command, its reply,
 * and flags for cancellation, PNR position and whether it goes to the server. CommandReturnColl is
 * an untyped list of them that counts live entries, builds the text of commands to send, and sorts
 * by command. CommandReturnPnPb adds a list and a sent command that can differ from cmd.
 */
using System;
using System.Collections;
using System.Text;

namespace GARVENEX.CommonObject.Objects
{
    /// <summary>
    /// 排序
    /// </summary>
    public class CmdReturnSorter : IComparer
    {
        public int Compare(Object o1, Object o2)
        {
            // Both arguments must be CommandReturn or the cast throws. A null cmd on the first
            // argument throws, while a null on the second sorts before any string.
            string s1 = ((CommandReturn)o1).cmd;
            string s2 = ((CommandReturn)o2).cmd;
            return s1.CompareTo(s2);
        }
    }

    /// <summary>
    /// 命令与命令返回值的对应
    /// </summary>
    public class CommandReturn
    {
        public string cmd;
        public string cmdBase;//特殊指令关键字：用来下一步操作用的，解析时使用,如pn时的pn/1
        public string returnInfo;
        public int indexInMe;
        public bool isCancel;
        public int indexInPNR;
        /// <summary>
        /// 用来计算返回信息的类型（如pn、pe），如果为空则返回指令（实际发送的指令）
        /// </summary>
        public string cmdReturnFlag = "";
        public bool isModified = false;//是否做了修改
        /// <summary>
        /// 用于修改的时候分段分类输出（如pn分段）
        /// </summary>
        public string modifyStrCmd;
        /// <summary>
        /// 手动发送指令后的修改部分
        /// </summary>
        public string modifyStr
        {
            get
            {
                // An empty modifyStrCmd counts as unset, so the reply text is returned instead.
                if (!string.IsNullOrEmpty(modifyStrCmd))
                {
                    return modifyStrCmd;
                }
                else
                {
                    return returnInfo;
                }
               
            }
        }

        /// <summary>
        /// 发送服务器标志位
        /// </summary>
        public bool notSendServer = false;

        public CommandReturn() { }


        public CommandReturn(string cmd, string returnInfo)
        {
            this.cmd = cmd;
            this.returnInfo = returnInfo;
        }
        public CommandReturn(string cmd, string returnInfo, int indexInPNR)
        {
            this.cmd = cmd;
            this.returnInfo = returnInfo;
            this.indexInPNR = indexInPNR;
        }
        public CommandReturn(string cmd, string returnInfo, bool notSend, string patType)
        {
            this.cmd = cmd;
            this.returnInfo = returnInfo;
            this.notSendServer = notSend;
            cmdReturnFlag = patType;
        }
        public CommandReturn Clone()
        {
            return (CommandReturn)this.MemberwiseClone();
        }
    }

    /// <summary>
    /// 指令与返回值的集合
    /// </summary>
    public class CommandReturnColl : ArrayList
    {
        public int Length
        {
            get
            {
                // Counts only entries whose isCancel is false, so it can be smaller than Count;
                // three entries with one cancelled give 2.
                int index = 0;

                foreach (CommandReturn cmdReturn in this)
                {
                    if (!cmdReturn.isCancel)
                    {
                        index++;
                    }
                }

                return index;
            }

        }

        /// <summary>
        /// Get-only, and hides the base indexer only through a CommandReturnColl reference, so
        /// setting an item still needs the ArrayList indexer.
        /// </summary>
        public new CommandReturn this[int index]
        {
            get
            {
                return (CommandReturn)base[index];
            }

        }
        public CommandReturnColl() { }
        /// <summary>
        /// 提取PNR中的特定的行中的所有的指定指令信息
        /// </summary>
        /// <param name="cmdText">指定的属性，如NM时指NM属性，SSR：SI属性</param>
        /// <param name="pnrItems">PNR中的各项</param>
        public CommandReturnColl(string cmdText, PNRItemInfo[] pnrItems)
        {
            // Each PNR item becomes one entry with the shared cmdText, its own text and its PNR
            // index. indexInMe counts from 0 in array order.
            int index = 0;
            for (int i = 0; i < pnrItems.Length; i++)
            {
                PNRItemInfo p = pnrItems[i];
                CommandReturn m = new CommandReturn(cmdText, p.pnrItemStr);
                m.indexInPNR = p.index;
                m.indexInMe = index++;
                this.Add(m);
            }
        }
        public CommandReturnColl(CommandReturn cr)
        {
            this.Add(cr);
        }
        public CommandReturnColl(int count)
        {
            // Creates count blank entries whose cmd is null, which ToString skips.
            for (int i = 0; i < count; i++)
            {
                CommandReturn cr = new CommandReturn();
                this.Add(cr);
            }
        }

        /// <summary>
        /// An overload of ArrayList.Add(object) that drops the returned index. Other objects can
        /// still go in through the base method.
        /// </summary>
        public void Add(CommandReturn cmdReturn)
        {
            base.Add(cmdReturn);
        }

        public void Insert(int index, string cmd, string returninfo)
        {
            CommandReturn cr = new CommandReturn(cmd, returninfo);
            base.Insert(index, cr);
        }

        /// <summary>
        /// 指令输入
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < this.Count; i++)
            {
                // Cancelled entries are still written. Only null or empty commands and those
                // flagged notSendServer are skipped: "A", "", and "B" with notSendServer give
                // "A\n".
                if (this[i].cmd != null && this[i].cmd != string.Empty && !this[i].notSendServer)
                {
                    sb.Append(this[i].cmd).Append("\n");
                }
            }
            return sb.ToString();
        }

        public override void Sort()
        {
            // ArrayList.Sort is not stable, so entries with the same cmd may change their relative
            // order.
            base.Sort(new CmdReturnSorter());
        }
    }

    public class CommandReturnPnPb : CommandReturn
    {
        private string _cmd4PnPb;

        public int pnpbIndex;

        public int enablePnCount;

        public int enablePbCount;

        /// <summary>
        /// 是否是配置时调用(传票号过去时使用)
        /// </summary>
        public bool isSelectConfig;

        public ArrayList pnpbCollection;

        /// <summary>
        /// 获取PNPB实际发送的指令
        /// </summary>
        public string Cmd4PnPb
        {
            get
            {
                // A null or empty value falls back to cmd, so assigning "" restores the plain
                // command.
                return string.IsNullOrEmpty(_cmd4PnPb) ? this.cmd : _cmd4PnPb;
            }
            set
            {
                _cmd4PnPb = value;
            }
        }

        public CommandReturnPnPb()
        {
            // Every constructor creates pnpbCollection, so it is not null right after
            // construction.
            this.pnpbCollection = new ArrayList();
        }
        /// <summary>
        /// 创建新的CmdReturnPnPb 对象
        /// </summary>
        public CommandReturnPnPb(string cmd, string returnInfo)
        {
            this.pnpbCollection = new ArrayList();
            this.cmd = cmd;
            this.returnInfo = returnInfo;
        }

        public CommandReturnPnPb(string cmd, string cmdBase, string returnInfo)
        {
            this.pnpbCollection = new ArrayList();
            this.cmd = cmd;
            this.cmdBase = cmdBase;
            this.returnInfo = returnInfo;
        }
    }
}
