/*
 * Represents one row of the city three-letter-code table and wraps the insert, delete, update and
 * select calls inherited from FHDBObjectBase, turning any failure into an SzmException. Property
 * setters record changed column keys in ModifyProperties while RecordModify is on, and Update and
 * the hot-rank reset methods switch it on before saving. Queries copy the selected rows into fresh
 * SZM instances and sort them with the nested comparers. GetSZM fills missing hot ranks from
 * DefaultHotEzm, choosing the local or abroad ranking by the cached FlightArea, and returns
 * code-plus-Chinese-name strings. The two Set...HotCity methods clear every other holder of a rank
 * before saving this row, and the static Load methods return only ranked rows in rank order.
 */
using System.Collections.Generic;

namespace GARVENEX.GARVENEXSetting.DB
{
    /// <summary>
    /// 城市符号表
    /// </summary>
    internal class SZM : DBObject.FHDBObjectBase{

        /// <summary>
        /// 城市三字码
        /// </summary>
        private string _szmname = string.Empty;
        /// <summary>
        /// Three-letter code. Its setter, like each setter below, adds the column key to
        /// ModifyProperties only while RecordModify is true, so a value assigned before
        /// RecordModify is switched on is not recorded.
        /// </summary>
        public string SZMName
        {
            set { _szmname = value; if (RecordModify) { ModifyProperties.Add(CommonLHJG.SZM.SZMName); } }
            get { return _szmname; }
        }

        /// <summary>
        /// 城市中文
        /// </summary>
        private string _chcity = string.Empty;
        public string ChCity
        {
            set { _chcity = value; if (RecordModify) { ModifyProperties.Add(CommonLHJG.SZM.ChCity); } }
            get { return _chcity; }
        }

        /// <summary>
        /// 城市英文
        /// </summary>
        private string _city = string.Empty;
        public string City
        {
            // Stores the English name but records the change under the EnCity key.
            set { _city = value; if (RecordModify) { ModifyProperties.Add(CommonLHJG.SZM.EnCity); } }
            get { return _city; }
        }

        /// <summary>
        /// 航站区域:0未知 1国内  2韩国 3港澳台
        /// </summary>
        private int _flightarea = 0;
        /// <summary>
        /// GetSZMList(bool) splits on this value: codes up to 2 form the local set, and 3 forms the
        /// abroad set.
        /// </summary>
        public int FlightArea
        {
            set { _flightarea = value; if (RecordModify) { ModifyProperties.Add(CommonLHJG.SZM.FlightArea); } }
            get { return _flightarea; }
        }

        /// <summary>
        /// 本地热门城市排序
        /// </summary>
        private int _localhotcity = 0;
        /// <summary>
        /// Rank in the local hot list, where 0 means unranked; LoadLocalHotCity returns only rows
        /// above 0.
        /// </summary>
        public int LocalHotCity
        {
            set { _localhotcity = value; if (RecordModify) { ModifyProperties.Add(CommonLHJG.SZM.LocalHotCity); } }
            get { return _localhotcity; }
        }

        /// <summary>
        /// 境外热门城市排序
        /// </summary>
        private int _abroadhotcity = 0;
        public int AbroadHotCity
        {
            set { _abroadhotcity = value; if (RecordModify) { ModifyProperties.Add(CommonLHJG.SZM.AbroadHotCity); } }
            get { return _abroadhotcity; }
        }

        /// <summary>
        /// Fallback hot-city ranks keyed by area code. List 1 feeds the local ranking and list 3
        /// the abroad ranking in GetSZM, where a code's rank is its list position plus one, so PEK
        /// gets local rank 2 and abroad rank 1. IndexOf returns the first match, so a code listed
        /// twice takes its first position. The dictionary is static and shared by all instances.
        /// </summary>
        public static Dictionary<int, List<string>> DefaultHotEzm =
            new Dictionary<int, List<string>>
            {
                {1,
                    new List<string>
                    {
                        "CAN","PEK","PVG","SZX","CTU","KMG","NKG","HGH","XMN","CKG",
                        "AKU","AOG","BAV","BPE","CGO","CSX","CZX","DIG","DLC","FOC",
                        "FUG","FUO","HAK","HEK","HET","HFE","HIA","HNY","HRB","HRI"
                    }},
                {3,
                    new List<string>
                    {
                        "PEK","CAN","TPE","PVG","KIX","SZX","XMN","NKG","CTU","OKA",
                        "CSX","CGO","DIG","CZX","HFE","FUG","BPE","HGH","CKG","CDG",
                        "DEL","DEN","DXB","FRA","HAN","HGH","HNL","HNY","HRB","JFK"
                    }}
            };
        /// <summary>
        /// 添加
        /// </summary>
        internal void Add()
        {
            // Any failure surfaces as an SzmException with the add-failure message. Only
            // DBException is logged, and the original exception is not attached as an inner
            // exception.
            try
            {
                InsertOne();
            }
            catch (DalbeRix.Exception.DBException e)
            {
                CommonFunction.Logger.Error(e.ToString());
                throw new GARVENEX.GARVENEXSetting.Exception.SzmException(CommonLHJG.DBLogReminder.AddDataFalse);
            }
            catch (System.Exception)
            {
                throw new GARVENEX.GARVENEXSetting.Exception.SzmException(CommonLHJG.DBLogReminder.AddDataFalse);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        internal void Delete()
        {
            // Uses the same wrapping as Add, with the delete-failure message.
            try
            {
                DeleteById();
            }
            catch (DalbeRix.Exception.DBException e)
            {
                CommonFunction.Logger.Error(e.ToString());
                throw new GARVENEX.GARVENEXSetting.Exception.SzmException(CommonLHJG.DBLogReminder.DeleteDataFalse);
            }
            catch (System.Exception)
            {
                throw new GARVENEX.GARVENEXSetting.Exception.SzmException(CommonLHJG.DBLogReminder.DeleteDataFalse);
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        internal void Update()
        {
            try
            {
                // Turns on change tracking for this instance before the update, so setters called
                // from this point on record their fields.
                RecordModify = true;
                UpdateById();
            }
            catch (DalbeRix.Exception.DBException e)
            {
                CommonFunction.Logger.Error(e.ToString());
                throw new GARVENEX.GARVENEXSetting.Exception.SzmException(CommonLHJG.DBLogReminder.AddDataFalse);
            }
            catch (System.Exception)
            {
                throw new GARVENEX.GARVENEXSetting.Exception.SzmException(CommonLHJG.DBLogReminder.AddDataFalse);
            }
        }

        /// <summary>
        /// 获取SZM
        /// </summary>
        /// <returns></returns>
        internal string[] GetSZM()
        {
            try
            {
                // The query is ordered by code, but the list is re-sorted by the comparers below,
                // so this order only matters as input to that sort.
                OrderBy = CommonLHJG.SZM.SZMName;
                // Selects through this instance, so any SearchCondition already added to it
                // narrows the result.
                List<SZM> szmList = GetSZMList(this);
                // Cached area "2" uses local ranks with default list 1. Every other value uses
                // abroad ranks with default list 3.
                if (CommonObject.InfoCache.FlightArea == "2") // 韩国
                {
                    // The first sort puts ranked rows first in rank order and unranked rows after
                    // them by code, which is the order the default-rank loop walks.
                    szmList.Sort(new SzmLocalComparer());
                    // Each unranked row whose code is in the default list gets that list's
                    // position plus one; for example, NKG at index 6 of list 1 gets LocalHotCity
                    // 7. These ranks are set only on the in-memory copies and are not saved here.
                    for (int i = 0; i < szmList.Count; i++)
                    {
                        if (szmList[i].LocalHotCity <= 0)
                        {
                            if (DefaultHotEzm[1].Contains(szmList[i].SZMName))
                            {
                                var yIndex = DefaultHotEzm[1].IndexOf(szmList[i].SZMName);
                                // yIndex is a position in the default list; this check reads the
                                // row for the default city itself.
                                if (szmList[i].LocalHotCity <= 0)
                                {
                                    szmList[i].LocalHotCity = yIndex + 1;
                                }
                            }
                        }
                    }
                    // Re-sorts so that rows given default ranks join the ranked block. A default
                    // rank equal to a stored rank is a tie, and List.Sort is not stable, so the
                    // order of tied rows is not fixed.
                    szmList.Sort(new SzmLocalComparer());
                }
                else
                {
                    // Follows the same flow as the local branch, using AbroadHotCity and list 3;
                    // for example, TPE at index 2 gets abroad rank 3.
                    szmList.Sort(new SzmAbroadComparer());
                    for (int i = 0; i < szmList.Count; i++)
                    {
                        if (szmList[i].AbroadHotCity <= 0)
                        {
                            if (DefaultHotEzm[3].Contains(szmList[i].SZMName))
                            {
                                var yIndex = DefaultHotEzm[3].IndexOf(szmList[i].SZMName);
                                if (szmList[i].AbroadHotCity <= 0)
                                {
                                    szmList[i].AbroadHotCity = yIndex + 1;
                                }
                            }
                        }
                    }
                    szmList.Sort(new SzmAbroadComparer());
                }
                // Each entry is the code followed directly by the Chinese name with no separator,
                // so a row with code PEK yields a string that starts with PEK.
                string[] result = new string[szmList.Count];
                for (int i = 0; i < szmList.Count; i++)
                {
                    result[i] = szmList[i].SZMName + szmList[i].ChCity;
                }
                return result;
            }
            catch (DalbeRix.Exception.DBException e)
            {
                CommonFunction.Logger.Error(e.ToString());
                throw new GARVENEX.GARVENEXSetting.Exception.SzmException(CommonLHJG.DBLogReminder.SelectDataFalse);
            }
            catch (System.Exception)
            {
                throw new GARVENEX.GARVENEXSetting.Exception.SzmException(CommonLHJG.DBLogReminder.SelectDataFalse);
            }
        }

        /// <summary>
        /// 获取全部数据
        /// </summary>
        internal List<SZM> GetSZMList()
        {
            try
            {
                List<SZM> szmList = new List<SZM>();
                // A fresh instance carries no search conditions, so Select returns every row.
                SZM szm = new SZM();
                SZM[] SZMs = szm.Select<SZM>();
                foreach (SZM item in SZMs)
                {
                    // Copies each row into a new instance, so callers that change the returned
                    // objects change only the copies.
                    szmList.Add(new SZM
                    {
                        SZMName = item.SZMName,
                        ChCity = item.ChCity,
                        City = item.City,
                        Tid = item.Tid,
                        FlightArea = item.FlightArea,
                        LocalHotCity = item.LocalHotCity,
                        AbroadHotCity = item.AbroadHotCity
                    });
                }
                // Sorts by code only; hot ranks play no part in this order.
                szmList.Sort(new SzmComparer());
                return szmList;
            }
            catch (DalbeRix.Exception.DBException e)
            {
                CommonFunction.Logger.Error(e.ToString());
                throw new GARVENEX.GARVENEXSetting.Exception.SzmException(CommonLHJG.DBLogReminder.SelectDataFalse);
            }
            catch (System.Exception)
            {
                throw new GARVENEX.GARVENEXSetting.Exception.SzmException(CommonLHJG.DBLogReminder.SelectDataFalse);
            }
        }

        /// <summary>
        /// 获取本地或境外的地区
        /// </summary>
        /// <param name="isLocalAirport"></param>
        /// <returns></returns>
        internal List<SZM> GetSZMList(bool isLocalAirport)
        {
            try
            {
                var szmList = new List<SZM>();
                var szm = new SZM();
                // With the field's documented codes, the local filter (SmallEqual 2) takes in
                // unknown (0), domestic (1) and Korea (2) rows, while the abroad filter takes only
                // 3.
                if (isLocalAirport)
                {
                    szm.SearchCondition.Add(CommonLHJG.SZM.FlightArea, new DBManager.SearchCondition(DBManager.DbSearchTypeEnum.SmallEqual, 2)); // 本地
                }
                else
                {
                    szm.SearchCondition.Add(CommonLHJG.SZM.FlightArea, new DBManager.SearchCondition(DBManager.DbSearchTypeEnum.Equal, 3));// 港澳台（境外）
                }
                SZM[] SZMs = szm.Select<SZM>();
                foreach (SZM item in SZMs)
                {
                    szmList.Add(new SZM
                    {
                        SZMName = item.SZMName,
                        ChCity = item.ChCity,
                        City = item.City,
                        Tid = item.Tid,
                        FlightArea = item.FlightArea,
                        LocalHotCity = item.LocalHotCity,
                        AbroadHotCity = item.AbroadHotCity
                    });
                }
                szmList.Sort(new SzmComparer());
                return szmList;
            }
            catch (DalbeRix.Exception.DBException e)
            {
                CommonFunction.Logger.Error(e.ToString());
                throw new GARVENEX.GARVENEXSetting.Exception.SzmException(CommonLHJG.DBLogReminder.SelectDataFalse);
            }
            catch (System.Exception)
            {
                throw new GARVENEX.GARVENEXSetting.Exception.SzmException(CommonLHJG.DBLogReminder.SelectDataFalse);
            }
        }


        /// <summary>
        /// 获取SZM表
        /// </summary>
        /// <param name="szmSearch"></param>
        /// <returns></returns>
        internal List<SZM> GetSZMList(SZM szmSearch)
        {
            try
            {
                List<SZM> szmList = new List<SZM>();
                // Uses szmSearch's own conditions and order. Unlike the other overloads, this one
                // does not sort, so rows come back in the order Select returns them.
                SZM[] SZMs = szmSearch.Select<SZM>();
                foreach (SZM item in SZMs)
                {
                    szmList.Add(new SZM
                    {
                        SZMName = item.SZMName,
                        ChCity = item.ChCity,
                        City = item.City,
                        Tid = item.Tid,
                        FlightArea = item.FlightArea,
                        LocalHotCity = item.LocalHotCity,
                        AbroadHotCity = item.AbroadHotCity
                    });
                }
                return szmList;
            }
            catch (DalbeRix.Exception.DBException e)
            {
                CommonFunction.Logger.Error(e.ToString());
                throw new GARVENEX.GARVENEXSetting.Exception.SzmException(CommonLHJG.DBLogReminder.SelectDataFalse);
            }
            catch (System.Exception)
            {
                throw new GARVENEX.GARVENEXSetting.Exception.SzmException(CommonLHJG.DBLogReminder.SelectDataFalse);
            }
        }

        /// <summary>
        /// 使本地热门城市排序为0
        /// </summary>
        internal void SetLocalHotCity()
        {
            try
            {
                SZM szmSearch = new SZM();
                // Finds every row holding this instance's local rank. When that rank is 0, this
                // matches every unranked row, and each one is rewritten to 0.
                szmSearch.SearchCondition.Add(CommonLHJG.SZM.LocalHotCity, new DBManager.SearchCondition(DBManager.DbSearchTypeEnum.Equal, this.LocalHotCity));
                List<SZM> szmList = this.GetSZMList(szmSearch);
                foreach (SZM item in szmList)
                {
                    // RecordModify is set before the assignment so that the setter records
                    // LocalHotCity.
                    item.RecordModify = true;
                    item.LocalHotCity = 0;
                    item.Update();
                }
                // This row is saved last, after the others are cleared. If it was among the
                // matches, its own values overwrite the reset, and it ends as the only holder of
                // the rank.
                Update();
            }
            catch (DalbeRix.Exception.DBException e)
            {
                CommonFunction.Logger.Error(e.ToString());
                throw new GARVENEX.GARVENEXSetting.Exception.SzmException(CommonLHJG.DBLogReminder.SelectDataFalse);
            }
            catch (System.Exception)
            {
                // A failure in any per-row Update is also caught here and rethrown with the
                // select-failure message. Rows updated before the failure are not restored by this
                // method.
                throw new GARVENEX.GARVENEXSetting.Exception.SzmException(CommonLHJG.DBLogReminder.SelectDataFalse);
            }
        }

        /// <summary>
        /// 使境外热门城市排序为0
        /// </summary>
        internal void SetAbroadHotCity()
        {
            try
            {
                SZM szmSearch = new SZM();
                // Mirrors SetLocalHotCity on AbroadHotCity: first clear every row holding this
                // rank, then save this row so that it keeps the rank alone.
                szmSearch.SearchCondition.Add(CommonLHJG.SZM.AbroadHotCity, new DBManager.SearchCondition(DBManager.DbSearchTypeEnum.Equal, this.AbroadHotCity));
                List<SZM> szmList = this.GetSZMList(szmSearch);
                foreach (SZM item in szmList)
                {
                    item.RecordModify = true;
                    item.AbroadHotCity = 0;
                    item.Update();
                }
                Update();
            }
            catch (DalbeRix.Exception.DBException e)
            {
                CommonFunction.Logger.Error(e.ToString());
                throw new GARVENEX.GARVENEXSetting.Exception.SzmException(CommonLHJG.DBLogReminder.SelectDataFalse);
            }
            catch (System.Exception)
            {
                throw new GARVENEX.GARVENEXSetting.Exception.SzmException(CommonLHJG.DBLogReminder.SelectDataFalse);
            }
        }

        /// <summary>
        /// 加载本地热门城市
        /// </summary>
        /// <returns></returns>
        internal static List<SZM> LoadLocalHotCity()
        {
            try
            {
                SZM szmSearch = new SZM();
                // Large 0 keeps only ranked rows, and the ascending sort puts rank 1 first.
                szmSearch.SearchCondition.Add(CommonLHJG.SZM.LocalHotCity, new DBManager.SearchCondition(DBManager.DbSearchTypeEnum.Large, 0));
                // A separate instance runs the select because this method is static and has no
                // this.
                List<SZM> szmList = new SZM().GetSZMList(szmSearch);
                szmList.Sort(new SzmLocalHotCityComparer());
                return szmList;
            }
            catch (DalbeRix.Exception.DBException e)
            {
                CommonFunction.Logger.Error(e.ToString());
                throw new GARVENEX.GARVENEXSetting.Exception.SzmException(CommonLHJG.DBLogReminder.SelectDataFalse);
            }
            catch (System.Exception)
            {
                throw new GARVENEX.GARVENEXSetting.Exception.SzmException(CommonLHJG.DBLogReminder.SelectDataFalse);
            }
        }

        /// <summary>
        /// 加载境外热门城市
        /// </summary>
        /// <returns></returns>
        internal static List<SZM> LoadAbroadHotCity()
        {
            try
            {
                SZM szmSearch = new SZM();
                szmSearch.SearchCondition.Add(CommonLHJG.SZM.AbroadHotCity, new DBManager.SearchCondition(DBManager.DbSearchTypeEnum.Large, 0));
                List<SZM> szmList = new SZM().GetSZMList(szmSearch);
                szmList.Sort(new SzmAbroadHotCityComparer());
                return szmList;
            }
            catch (DalbeRix.Exception.DBException e)
            {
                CommonFunction.Logger.Error(e.ToString());
                throw new GARVENEX.GARVENEXSetting.Exception.SzmException(CommonLHJG.DBLogReminder.SelectDataFalse);
            }
            catch (System.Exception)
            {
                throw new GARVENEX.GARVENEXSetting.Exception.SzmException(CommonLHJG.DBLogReminder.SelectDataFalse);
            }
        }

        /// <summary>
        /// Any non-zero rank, including a negative one, counts as ranked. Ranked rows come first in
        /// ascending rank, and two unranked rows fall back to code order; for example, ranks 3, 0
        /// (CAN), 1 and 0 (AKU) sort as 1, 3, AKU, CAN.
        /// </summary>
        class SzmLocalComparer : IComparer<SZM>
        {
            public int Compare(SZM x, SZM y)
            {
                if (x.LocalHotCity != 0 && y.LocalHotCity != 0)
                {
                    return x.LocalHotCity.CompareTo(y.LocalHotCity);
                }
                else if (x.LocalHotCity == 0 && y.LocalHotCity != 0)
                {
                    return 1;
                }
                else if (x.LocalHotCity != 0 && y.LocalHotCity == 0)
                {
                    return -1;
                }
                else
                {
                    return x.SZMName.CompareTo(y.SZMName);
                }
            }
        }


        /// <summary>
        /// Gives the same ordering as SzmLocalComparer, applied to AbroadHotCity.
        /// </summary>
        class SzmAbroadComparer : IComparer<SZM>
        {
            public int Compare(SZM x, SZM y)
            {
                if (x.AbroadHotCity != 0 && y.AbroadHotCity != 0)
                {
                    return x.AbroadHotCity.CompareTo(y.AbroadHotCity);
                }
                else if (x.AbroadHotCity == 0 && y.AbroadHotCity != 0)
                {
                    return 1;
                }
                else if (x.AbroadHotCity != 0 && y.AbroadHotCity == 0)
                {
                    return -1;
                }
                else
                {
                    return x.SZMName.CompareTo(y.SZMName);
                }
            }
        }

        /// <summary>
        /// Uses string.CompareTo, which is culture-sensitive; for upper-case letter codes this
        /// gives alphabetical order.
        /// </summary>
        class SzmComparer : IComparer<SZM>
        {
            public int Compare(SZM x, SZM y)
            {
                return x.SZMName.CompareTo(y.SZMName);
            }
        }

        /// <summary>
        /// Sorts by plain ascending rank, so unranked rows would come first, but LoadLocalHotCity
        /// only passes in rows ranked above 0.
        /// </summary>
        class SzmLocalHotCityComparer : IComparer<SZM>
        {
            public int Compare(SZM x, SZM y)
            {
                return x.LocalHotCity.CompareTo(y.LocalHotCity);
            }
        }

        /// <summary>
        /// Sorts by plain ascending abroad rank; LoadAbroadHotCity supplies only rows ranked above
        /// 0.
        /// </summary>
        class SzmAbroadHotCityComparer : IComparer<SZM>
        {
            public int Compare(SZM x, SZM y)
            {
                return x.AbroadHotCity.CompareTo(y.AbroadHotCity);
            }
        }

    }
}
