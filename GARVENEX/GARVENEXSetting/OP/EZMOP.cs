/*
 * Keeps the two-letter code table and its in-memory lookup in step. Add, Update and Delete write
 * one EZM record, rebuild the cache and then raise a change notice through
 * InfoCache.Cache.ezmItem. LoadEzmCache builds the code-to-Chinese-name dictionary from the sorted
 * list that GetList returns, and it also refreshes InfoCache.EZMArray. EzmToChinese reads that
 * dictionary. Failures leave as an EzmException, except in EzmToChinese, which reports a
 * TELSANOException.
 */
using System;
using System.Collections.Generic;
using GARVENEX.GARVENEXSetting.DB;
using GARVENEX.GARVENEXSetting.Exception;
using GARVENEX.GARVENEXSetting.Interface;
using GARVENEX.CommonObject;

namespace GARVENEX.GARVENEXSetting.OP
{
    /// <summary>
    /// 业务处理类
    /// </summary>
    public class EZMOP
    {
        /// <summary>
        /// 添加二字码
        /// </summary>
        /// <param name="ezm"></param>
        /// <exception cref="GARVENEX.GARVENEXSetting.Exception.EzmException"></exception>
        internal static void Add(GARVENEX.GARVENEXSetting.DB.EZM ezm)
        {
            try
            {
                // The record is written before the cache is rebuilt, so the reload picks up the
                // change. If the reload or the notice then fails, the write has already run and
                // the caller still gets an EzmException.
                ezm.Add();
                //添加到缓存
                LoadEzmCache();
                InfoCache.Cache.ezmItem.Change();
            }
            catch (EzmException e)
            {
                // An EzmException from the record or from LoadEzmCache passes through with its own
                // message. Any other exception is replaced below by a generic message.
                throw e;
            }
            catch (System.Exception)
            {
                throw new EzmException("添加发生异常,请联系系统管理员!");
            }
        }

        /// <summary>
        /// 删除二字码
        /// </summary>
        /// <param name="ezm"></param>
        /// <exception cref="GARVENEX.GARVENEXSetting.Exception.EzmException"></exception>
        internal static void Delete(GARVENEX.GARVENEXSetting.DB.EZM ezm)
        {
            try
            {
                ezm.Delete();
                //删除
                LoadEzmCache();
                InfoCache.Cache.ezmItem.Change();
            }
            catch (EzmException e)
            {
                throw e;
            }
            catch (System.Exception)
            {
                throw new EzmException("删除发生异常,请联系系统管理员!");
            }
        }

        /// <summary>
        /// 获取中文EZM
        /// </summary>
        /// <param name="ezm"></param>
        /// <returns></returns>
        public static string EzmToChinese(string ezm)
        {
            try
            {
                // The lookup key is upper-cased, so "ca" and "CA" both match. An unknown code
                // comes back upper-cased as it is. A null argument throws and is reported as a
                // TELSANOException.
                return GARVENEX.CommonObject.InfoCache.EZMDic.ContainsKey(ezm.ToUpper()) ? GARVENEX.CommonObject.InfoCache.EZMDic[ezm.ToUpper()] : ezm.ToUpper();
            }
            catch (TELSANOException e)
            {
                throw e;
            }
            catch
            {
                throw new TELSANOException("获取中文EZM异常!");
            }
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <returns></returns>
        /// <exception cref="GARVENEX.GARVENEXSetting.Exception.EzmException"></exception>
        internal static List<GARVENEX.GARVENEXSetting.DB.EZM> GetList()
        {
            try
            {
                // Rows come from the DB layer, given a fresh EZM, and are then ordered by code
                // with EzmComparer; for example "MU", "CA" becomes "CA", "MU".
                List<GARVENEX.GARVENEXSetting.DB.EZM> list= GARVENEX.GARVENEXSetting.DB.EZM.GetEZMList(new EZM());
                list.Sort(new EzmComparer());
                return list;
            }
            catch (EzmException e)
            {
                throw e;
            }
            catch (System.Exception)
            {
                throw new EzmException("获取二字码信息时发生异常,请联系系统管理员!");
            }
        }

        /// <summary>
        /// 装载二字码到缓存
        /// </summary>
        internal static void LoadEzmCache()
        {
            try
            {
                // The dictionary is filled completely before it replaces InfoCache.EZMDic, so
                // readers see either the old table or the new one, never a half-filled one.
                Dictionary<string, string> tempDic = new Dictionary<string, string>();
                List<GARVENEX.GARVENEXSetting.DB.EZM> all = GetList();
                foreach (GARVENEX.GARVENEXSetting.DB.EZM item in all)
                {
                    // On a repeated code only the first in the sorted list is kept, so Add never
                    // throws on a duplicate key. Keys are stored as EZMStr holds them, while
                    // EzmToChinese upper-cases its input, so an entry is found only where its code
                    // is stored in upper case.
                    if (!tempDic.ContainsKey(item.EZMStr))
                        tempDic.Add(item.EZMStr, item.ChName);
                }
                GARVENEX.CommonObject.InfoCache.EZMDic = tempDic;

                // This is set after EZMDic. If GetEZM throws, the new dictionary is already in
                // place while EZMArray keeps its previous value.
                GARVENEX.CommonObject.InfoCache.EZMArray = InterfaceImpl.EZMInstance.GetEZM();
            }
            catch (EzmException e)
            {
                throw e;
            }
            catch (System.Exception)
            {
                throw new EzmException("更新二字码缓存时发生异常,请联系系统管理员!");
            }
        }

        /// <summary>
        /// 更新二字码
        /// </summary>
        /// <param name="ezm"></param>
        /// <exception cref="GARVENEX.GARVENEXSetting.Exception.EzmException"></exception>
        internal static void Update(GARVENEX.GARVENEXSetting.DB.EZM ezm)
        {
            try
            {
                ezm.Update();
                //更新
                LoadEzmCache();
                GARVENEX.CommonObject.InfoCache.Cache.ezmItem.Change();
            }
            catch (EzmException e)
            {
                throw e;
            }
            catch (System.Exception)
            {
                throw new EzmException("更新发生异常,请联系系统管理员!");
            }
        }

        private class EzmComparer : IComparer<GARVENEX.GARVENEXSetting.DB.EZM>
        {

            #region IComparer<EZM> Members

            public int Compare(GARVENEX.GARVENEXSetting.DB.EZM x, GARVENEX.GARVENEXSetting.DB.EZM y)
            {
                // Uses culture-sensitive string ordering on EZMStr. A null EZMStr on x throws, and
                // GetList then reports that as an EzmException.
                return x.EZMStr.CompareTo(y.EZMStr);
            }

            #endregion
        }
    }
}
