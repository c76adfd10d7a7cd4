/*
 * Manages the three-letter airport code table and its cached lookup. Each write (Add, Update,
 * Delete and the two hot-city setters) first changes the SZM record, then rebuilds the cache
 * through LoadSzmCache, then raises InfoCache.Cache.szmItem.Change. LoadSzmCache maps each code to
 * its city in InfoCache.SZMDic and refreshes InfoCache.SZMArray, and SzmToChinese reads that map.
 * The list and hot-city getters only read and do not touch the cache. Failures leave as an
 * SzmException, except in SzmToChinese, which reports a TELSANOException.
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
    /// 业务逻辑处理类
    /// </summary>
    public class SZMOP
    {
        /// <summary>
        /// 添加三字码
        /// </summary>
        /// <param name="szm"></param>
        internal static void Add(GARVENEX.GARVENEXSetting.DB.SZM szm)
        {
            try
            {
                // The order is write, reload, notify. Raising the notice before the reload would
                // let listeners read the old cache.
                szm.Add();
                LoadSzmCache();
                InfoCache.Cache.szmItem.Change();
            }
            catch (SzmException e)
            {
                // An SzmException, including one from LoadSzmCache, keeps its own message; other
                // exceptions are replaced by the generic one below. The write may therefore have
                // succeeded even when this method throws.
                throw e;
            }
            catch (System.Exception)
            {
                throw new SzmException("添加三字码发生异常,请联系系统管理员!");
            }
        }

        /// <summary>
        /// 删除三字码
        /// </summary>
        /// <param name="szm"></param>
        /// <exception cref="GARVENEX.GARVENEXSetting.Exception.SzmException"></exception>
        internal static void Delete(GARVENEX.GARVENEXSetting.DB.SZM szm)
        {
            try
            {
                szm.Delete();
                LoadSzmCache();
                InfoCache.Cache.szmItem.Change();
            }
            catch (SzmException e)
            {
                throw e;
            }
            catch (System.Exception)
            {
                throw new SzmException("删除三字码发生异常,请联系系统管理员!");
            }
        }

        /// <summary>
        /// 获取常用海外机场
        /// </summary>
        /// <returns></returns>
        internal static List<GARVENEX.GARVENEXSetting.DB.SZM> GetAbroadHotCity()
        {
            try
            {
                // Goes straight to the data layer, without reading or rebuilding the cache.
                return SZM.LoadAbroadHotCity();
            }
            catch (SzmException e)
            {
                throw e;
            }
            catch (System.Exception)
            {
                throw new SzmException("获取常用海外机场发生异常,请联系系统管理员!");
            }
        }

        /// <summary>
        /// 获取海外机场集合对象
        /// </summary>
        /// <returns></returns>        
        internal static List<SZM> GetAbroadList()
        {
            List<SZM> temp;
            try
            {
                // false is passed here and true in GetLocalList; GetAllList calls the overload
                // with no argument.
                temp = new SZM().GetSZMList(false);
            }
            catch (SzmException e)
            {
                throw e;
            }
            catch (System.Exception)
            {
                throw new SzmException("获取机场信息发生异常,请联系系统管理员!");
            }
            // The return sits outside the try. temp is always assigned when control reaches it,
            // because both catch blocks throw.
            return temp;
        }

        /// <summary>
        /// 获取所有列表
        /// </summary>        
        internal static List<SZM> GetAllList()
        {
            List<SZM> temp;
            try
            {
                temp = new SZM().GetSZMList();
            }
            catch (SzmException e)
            {
                throw e;
            }
            catch (System.Exception)
            {
                throw new SzmException("获取机场信息发生异常,请联系系统管理员!");
            }
            return temp;
        }

        /// <summary>
        /// 获取国内常用机场
        /// </summary>
        /// <returns></returns>
        internal static List<GARVENEX.GARVENEXSetting.DB.SZM> GetLocalHotCity()
        {
            try
            {
                 // Like GetAbroadHotCity, this reads from the data layer without touching the
                 // cache.
                 return SZM.LoadLocalHotCity();
            }
            catch (SzmException e)
            {
                throw e;
            }
            catch (System.Exception)
            {
                throw new SzmException("获取国内常用机场发生异常,请联系系统管理员!");
            }
        }

        /// <summary>
        /// 获取国内机场集合对象
        /// </summary>
        /// <returns></returns>        
        internal static List<SZM> GetLocalList()
        {
            List<SZM> temp;
            try
            {
                temp = new SZM().GetSZMList(true);
            }
            catch (SzmException e)
            {
                throw e;
            }
            catch (System.Exception)
            {
                throw new SzmException("获取机场信息发生异常,请联系系统管理员!");
            }
            return temp;
        }

        /// <summary>
        /// 装载三字码到缓存
        /// </summary>
        internal static void LoadSzmCache()
        {
            try
            {
                // The map is built in full before it replaces InfoCache.SZMDic, so readers never
                // see a partly filled map.
                Dictionary<string, string> tempDic = new Dictionary<string, string>();
                List<SZM> all = GetAllList();
                foreach (SZM item in all)
                {
                    // Unlike the EZM cache, this list is not sorted. For a repeated code, the
                    // first one in GetSZMList's order keeps its city and later ones are skipped.
                    if (!tempDic.ContainsKey(item.SZMName))
                        tempDic.Add(item.SZMName, item.City);
                }
                // Keys are stored as SZMName holds them, while SzmToChinese upper-cases its input,
                // so only codes stored in upper case are found.
                InfoCache.SZMDic = tempDic;


                // This is set after SZMDic. If GetSZM throws, the new dictionary is already in
                // place while SZMArray keeps its previous value.
                InfoCache.SZMArray = InterfaceImpl.SZMInstance.GetSZM();
            }
            catch (SzmException e)
            {
                throw e;
            }
            catch (System.Exception)
            {
                throw new SzmException("更新机场城市缓存时发生异常,请联系系统管理员!");
            }
        }

        /// <summary>
        /// 设置为海外机场热点城市
        /// </summary>
        /// <param name="szm"></param>
        internal static void SetAbroadHotCity(GARVENEX.GARVENEXSetting.DB.SZM szm)
        {
            try
            {
                // After the record changes, the cache is rebuilt and szmItem is notified, the same
                // sequence as Add.
                szm.SetAbroadHotCity();
                LoadSzmCache();
                InfoCache.Cache.szmItem.Change();
            }
            catch (SzmException e)
            {
                throw e;
            }
            catch (System.Exception)
            {
                throw new SzmException("设置为常用机场发生异常,请联系系统管理员!");
            }
        }

        /// <summary>
        /// 设置为国内机场热点城市
        /// </summary>
        /// <param name="szm"></param>
        internal static void SetLocalHotCity(GARVENEX.GARVENEXSetting.DB.SZM szm)
        {
            try
            {
                // Follows the same sequence as SetAbroadHotCity, and both report a failure with
                // the same message.
                szm.SetLocalHotCity();
                LoadSzmCache();
                InfoCache.Cache.szmItem.Change();
            }
            catch (SzmException e)
            {
                throw e;
            }
            catch (System.Exception)
            {
                throw new SzmException("设置为常用机场发生异常,请联系系统管理员!");
            }
        }

        /// <summary>
        /// 获取中文SZM
        /// </summary>
        /// <param name="szm"></param>
        /// <returns></returns>
        public static string SzmToChinese(string szm)
        {
            try
            {
                // Lookup is by the upper-cased code, for example "pek" becomes "PEK". An unknown
                // code is returned upper-cased, and a null input is reported as a TELSANOException.
                return GARVENEX.CommonObject.InfoCache.SZMDic.ContainsKey(szm.ToUpper()) ? GARVENEX.CommonObject.InfoCache.SZMDic[szm.ToUpper()] : szm.ToUpper();
            }
            catch (TELSANOException e)
            {
                throw e;
            }
            catch
            {
                throw new TELSANOException("获取中文SZM异常!");
            }
        }

        /// <summary>
        /// 更新三字码
        /// </summary>
        /// <param name="szm"></param>
        /// <exception cref="GARVENEX.GARVENEXSetting.Exception.SzmException"></exception>
        internal static void Update(GARVENEX.GARVENEXSetting.DB.SZM szm)
        {
            try
            {
                // Follows the same write, reload, notify order as Add and Delete.
                szm.Update();
                LoadSzmCache();
                InfoCache.Cache.szmItem.Change();
            }
            catch (SzmException e)
            {
                throw e;
            }
            catch (System.Exception)
            {
                throw new SzmException("更新三字码发生异常,请联系系统管理员!");
            }
        }
    }
}
