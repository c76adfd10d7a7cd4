/*
 * Keeps a set of system-info values in the localossysinfo table, one row per key, and reports
 * whether a new set differs from the stored one. IsInfoChanged loads the stored rows into a
 * dictionary through GetLastRecordInfo and compares it with the given dictionary. When they
 * differ, SaveInfo rewrites the whole table. Exceptions are swallowed at every level.
 */
namespace GARVENEX.DBObject.ExtendObj
{
    using GARVENEX.CommonFunction;
    using GARVENEX.CommonObject.Enums;
    using DalbeRix;
    using System;
    using System.Collections.Generic;

    public class LocalOSSysInfo : FHDBObjectBase
    {
        private string infoKey;
        private string infoValue;

        /// <summary>
        /// Returns null when no rows exist or any step throws. When two rows give the same enum
        /// key, the first one returned by Select wins.
        /// </summary>
        private static Dictionary<LocalOSSysInfoEnum, string> GetLastRecordInfo()
        {
            try
            {
                LocalOSSysInfo[] self = new LocalOSSysInfo().Select<LocalOSSysInfo>();
                if ((self != null) && (self.Length > 0))
                {
                    Dictionary<LocalOSSysInfoEnum, string> dictionary = new Dictionary<LocalOSSysInfoEnum, string>();
                    foreach (LocalOSSysInfo info in self)
                    {
                        LocalOSSysInfoEnum key = GARVENEX.CommonFunction.PrireRaEnum.ReturnEnumTypeByName<LocalOSSysInfoEnum>(info.InfoKey);
                        if (!dictionary.ContainsKey(key))
                        {
                            dictionary.Add(key, info.InfoValue);
                        }
                    }
                    return dictionary;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }
        /// <summary>
        /// No stored data counts as a change. For example, stored {A:"1", B:"2"} against current
        /// {A:"1", B:"3"} has equal counts, B differs, so the method returns true and rewrites the
        /// table.
        /// </summary>
        public static bool IsInfoChanged(Dictionary<LocalOSSysInfoEnum, string> currentInfos)
        {
            try
            {
                Dictionary<LocalOSSysInfoEnum, string> lastRecordInfo = GetLastRecordInfo();
                bool flag = false;
                if ((lastRecordInfo != null) && (lastRecordInfo.Count > 0))
                {
                    // A differing key count is a change without checking values.
                    if (currentInfos.Keys.Count != lastRecordInfo.Keys.Count)
                    {
                        flag = true;
                    }
                    else
                    {
                        // With equal counts, one key missing from the stored set or one differing
                        // value is enough to stop and report a change.
                        foreach (LocalOSSysInfoEnum enum2 in currentInfos.Keys)
                        {
                            if (!lastRecordInfo.ContainsKey(enum2) || (lastRecordInfo[enum2] != currentInfos[enum2]))
                            {
                                flag = true;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    flag = true;
                }
                if (flag)
                {
                    // A null currentInfos reaches here only when nothing is stored; SaveInfo then
                    // writes nothing and true is still returned.
                    SaveInfo(currentInfos);
                }
                return flag;
            }
            catch (Exception)
            {
            }
            // Any exception gives false, for example a null currentInfos when stored data exists.
            return false;
        }

        /// <summary>
        /// Null or empty input leaves the table untouched.
        /// </summary>
        private static void SaveInfo(Dictionary<LocalOSSysInfoEnum, string> currentInfos)
        {
            if ((currentInfos != null) && (currentInfos.Count > 0))
            {
                try
                {
                    // Existing rows are all deleted before the inserts. An insert that throws
                    // stops the loop and leaves only the keys written so far.
                    string sql = "DELETE FROM [localossysinfo]";
                    TELSANODbTableObject.CommitSql(sql, 0, "");
                    foreach (LocalOSSysInfoEnum enum2 in currentInfos.Keys)
                    {
                        LocalOSSysInfo info = new LocalOSSysInfo();
                        info.infoKey = enum2.ToString();
                        info.infoValue = currentInfos[enum2];
                        info.InsertOne();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// When RecordModify is set, the setter adds the property name to ModifyProperties.
        /// SaveInfo writes the fields directly, so it skips this tracking.
        /// </summary>
        public string InfoKey
        {
            get
            {
                return this.infoKey;
            }
            set
            {
                this.infoKey = value;
                if (base.RecordModify)
                {
                    base.ModifyProperties.Add("InfoKey");
                }
            }
        }

        public string InfoValue
        {
            get
            {
                return this.infoValue;
            }
            set
            {
                this.infoValue = value;
                if (base.RecordModify)
                {
                    base.ModifyProperties.Add("InfoValue");
                }
            }
        }
    }
}
