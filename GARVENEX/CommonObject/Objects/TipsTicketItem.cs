/*
 * Keeps tip messages, which are flat strings of "key":"value" pairs, grouped by a level taken from
 * their priority field. Each message is keyed by a shared counter plus a new GUID. AddTipsInfo,
 * GetTipsCount and DeleteTip all lock the tipsInfo dictionary. AddTipsInfo first drops stored type
 * 8420 tips that share the new tip's orderId, then files the new one and calls Change(), as
 * DeleteTip also does. The static methods and regexes read single fields out of a tip string for
 * display, type and order lookup.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace GARVENEX.CommonObject.Objects
{
    /// <summary>
    /// LH800提示出票信息
    /// </summary>
    public class TipsTicketItem : CommonItem
    {
        /// <summary>
        /// The level is the negated priority, so the ascending sort lists higher priorities first:
        /// priority "5" gives -5, which comes before -2. Inner keys start with the counter but are
        /// compared as text, so "10…" sorts before "2…".
        /// </summary>
        public SortedDictionary<int, SortedDictionary<string, string>> tipsInfo;//按level(威胁值)排序后的 guid 提示

        
        public TipsTicketItem()
        {
            tipsInfo = new SortedDictionary<int, SortedDictionary<string, string>>();
        }

        /// <summary>
        /// Static, so one sequence is shared by every instance; Interlocked keeps increments from
        /// different threads distinct.
        /// </summary>
        private static int i = 0;

        /// <summary>
        /// 添加提示信息失联单条记录
        /// </summary>
        public void AddTipsInfo(string NewTip)
        {   
            lock (tipsInfo)//向 tipsinfo 中加值 加同步锁
            { 
                // Empty when the tip has no quoted priority value, for example "priority":3
                // without quotes.
                string priValue = regPriValue.Match(NewTip).Value;//-2 2
                // p - 2p is -p, so "3" gives level -3; a missing priority falls to -2, the same
                // level as priority "2". A non-numeric value makes int.Parse throw inside the
                // lock.
                int level = string.IsNullOrEmpty(priValue) ? -2 : (int.Parse(priValue) - int.Parse(priValue) * 2); 
                // Increment returns the new value, so subtracting 1 gives the value before the
                // increment: the first tip's key starts with "0".
                string guid = (System.Threading.Interlocked.Increment(ref i) - 1).ToString() + Guid.NewGuid().ToString();//自增序号加 Guid 作为提示的键

                // Runs before the insert so the new tip itself is never a candidate for removal.
                DeleteSameTicketFormTips(NewTip);//如果这个订单中的提示已经存在，就先删除之前的提示

                // Levels are created on demand and are never removed, so a level can stay with
                // zero tips after deletions.
                if (!tipsInfo.ContainsKey(level))//tipsinfo中不存在此威胁值 则建立一个dictionary字典
                {
                    tipsInfo.Add(level, new SortedDictionary<string, string>());
                }
                    // Add throws if the key already exists in that level.
                    tipsInfo[level].Add(guid, NewTip);//guid insert进新tips
                Change();
            }
        }

        /// <summary>
        /// int 循环遍历  获得dictionary的count数
        /// </summary>
        /// <returns></returns>
        public int GetTipsCount()
        {
            int count = 0;
            // Reads under the same lock as add and delete, so the enumeration sees a stable
            // collection.
            lock (tipsInfo)
            {
                // Empty levels add 0, so an item whose tips were all deleted reports 0.
                foreach (int i in tipsInfo.Keys)
                {
                    count += tipsInfo[i].Count;
                }
            }
            return count;
        }

        /// <summary>
        /// 遍历tipsinfo所有威胁值  找到guid之后删除对应的tip
        /// </summary>
        /// <param name="guid"></param>
        public void DeleteTip(string guid)
        {
            lock (tipsInfo)
            { 
                // Checks every level; an unknown guid removes nothing, but Change() is still
                // called.
                foreach (int i in tipsInfo.Keys)
                {
                    if (tipsInfo[i].ContainsKey(guid))
                    {
                        tipsInfo[i].Remove(guid);
                    }
                }

                Change();
            }
        }

        /// <summary>
        /// 如果这个订单中的提示已经存在，就先删除之前的提示
        /// </summary>
        /// <param name="tipstring">tip</param>
        private void DeleteSameTicketFormTips(string tipstring)
             {
                // Called only from AddTipsInfo, which already holds the lock on tipsInfo.
                foreach (int i in tipsInfo.Keys)
                {
                    foreach (string guid in tipsInfo[i].Keys)
                    {
                        // Only stored tips of type 8420 are compared; the new tip's own type is
                        // not checked. If neither string has an orderId, both matches are "" and
                        // count as equal.
                        if (regType.Match(tipsInfo[i][guid]).Value == "8420")
                        {
                            if (regOrderId.Match(tipstring).Value == regOrderId.Match(tipsInfo[i][guid]).Value)
                            {
                                tipsInfo[i].Remove(guid);
                                // Changing a SortedDictionary invalidates its enumerator, so the
                                // inner loop must stop right after Remove; this removes at most
                                // one tip per level on each call.
                                break;
                            }
                        }
                    }
                }
             }

        #region 静态方法
        /// <summary>
        /// 得到 tip的消息内容
        /// </summary>
        /// <param name="inputStr"></param>
        /// <returns></returns>
        public static string GetTipInfo(string inputStr)
        {
            // Only types 4142 and 8420 produce text; any other or missing type returns an empty
            // string.
            switch (regType.Match(inputStr).Value)
            {
                case "4142"://航班号变更
                    return string.Format("航班号/航站楼/登机口变更：{0}\r\n操作时间：{1}", regMessage.Match(inputStr).Value, regOperateTime.Match(inputStr).Value);

                case "8420":
                    return string.Format("PNR:{0}\r\n状态:{1}\r\n操作人:{2}", regCrsPnr.Match(inputStr).Value, regState.Match(inputStr).Value, regOwnerUser.Match(inputStr).Value);
            }
            return "";
        }

        public static int GetTipType(string inputStr)
        {
            string typeString = regType.Match(inputStr).Value;
            int type;
            // A tip with no quoted type value gives "", which fails TryParse and throws.
            if (!int.TryParse(typeString, out type))
            {
                throw new Exception("无法转换无效的提示信息：" + typeString);
            }
            return type;
        }

        public static string GetOrderId(string inputStr)
        {
            // Returns "" when the tip has no quoted orderId.
            return  regOrderId.Match(inputStr).Value;
            
        }

        #region 静态正则

        /// <summary>
        /// The {0} placeholder takes a field name. The lookbehind requires that name followed by
        /// ":", and the lazy .+? stops at the next quote. In {"orderId":"A1","type":"8420"}, the
        /// orderId pattern yields "A1".
        /// </summary>
        private static string regCommon = "(?<={0}\":\").+?(?=\")";

        private static string TypeRegStr = string.Format(regCommon, "type");//所有匹配出票 type后面为value 为引号的正则
        private static string OrderIdRegStr = string.Format(regCommon, "orderId");
        private static string StateRegStr = string.Format(regCommon, "state");
        private static string PayStateRegStr = string.Format(regCommon, "payState");
        private static string OperateTypeRegStr = string.Format(regCommon, "operateType");
        private static string OperateTimeRegStr = string.Format(regCommon, "operateTime");
        private static string MessageRegStr = string.Format(regCommon, "message");
        private static string CrsPnrRegStr = string.Format(regCommon, "crsPnr");
        private static string PriValueRegStr = string.Format(regCommon, "priority");
        private static string OwnerUserRegStr = string.Format(regCommon, "ownerUser");

        /// <summary>
        /// IgnoreCase lets "Type" or "TYPE" keys match as well.
        /// </summary>
        private static Regex regType = new Regex(TypeRegStr, RegexOptions.IgnoreCase);
        private static Regex regOperateTime = new Regex(OperateTimeRegStr, RegexOptions.IgnoreCase);
        private static Regex regMessage = new Regex(MessageRegStr, RegexOptions.IgnoreCase);
        private static Regex regState = new Regex(StateRegStr, RegexOptions.IgnoreCase);
        private static Regex regCrsPnr = new Regex(CrsPnrRegStr, RegexOptions.IgnoreCase);
        private static Regex regOrderId = new Regex(OrderIdRegStr, RegexOptions.IgnoreCase);
        private static Regex regPriValue = new Regex(PriValueRegStr, RegexOptions.IgnoreCase);
        private static Regex regOwnerUser = new Regex(OwnerUserRegStr, RegexOptions.IgnoreCase);

        #endregion
        #endregion
    }
}
