/*
 * Wraps add, delete, update and list operations on carrier user records. After each successful
 * write it rebuilds the shared lookup in CommonObject.InfoCache.CarrierUserDic. Every failure is
 * rethrown as a plain Exception with a fixed message, and the original exception is not attached.
 */
using System;
using System.Collections.Generic;
using DalbeRix;
using GARVENEX.CarrierClass;
using System.Collections;
using GARVENEX.GARVENEXSetting.DB;

namespace GARVENEX.GARVENEXSetting.OP
{
    public class CarrierUserOP
    {
        internal static void Add(CarrierUsers cu)
        {
            try
            {
                // If the add succeeds but the reload below fails, the reload's exception is caught
                // here as well, so the caller sees the add-failure message.
                cu.Add();
                LoadCarrierUserCache();
            }
            catch (System.Exception)
            {
                throw new System.Exception("carrieruser添加失败");
            }
        }

        internal static void Delete(CarrierUsers ezm)
        {
            try
            {
                ezm.Delete();
                LoadCarrierUserCache();
            }
            catch (System.Exception)
            {
                throw new System.Exception("carrieruser删除失败");
            }
        }

        internal static List<CarrierUsers> GetList()
        {
            try
            {
               return CarrierUsers.GetUsersByCondition(new CarrierUsers()); 
            }
            catch (System.Exception)
            {

                throw new System.Exception("查询carrieruser失败");
            }
        }

        internal static void LoadCarrierUserCache()
        {
            try
            {
                // The dictionary is built completely and then assigned in one step, so the shared
                // reference is only ever swapped for a finished dictionary.
                Dictionary<long, CarrierUsers> carrierusers = new Dictionary<long, CarrierUsers>();
                var list = GetList();
                foreach (var item in list)
                {
                    // For a duplicate Tid, the first record returned by GetList wins.
                    if (!carrierusers.ContainsKey(item.Tid))
                        carrierusers.Add(item.Tid, item);
                }
                CommonObject.InfoCache.CarrierUserDic = carrierusers;
            }
            catch (System.Exception)
            {
                throw new System.Exception("carrieruser缓存加载失败');");
            }
        }

        internal static void Update(CarrierUsers ezm)
        {
            try
            {
                ezm.Update();
                LoadCarrierUserCache();
            }
            catch (System.Exception)
            {
                throw new System.Exception("carrieruser修改失败");
            }
        }

        /// <summary>
        /// Orders records by Tid ascending.
        /// </summary>
        private class CarrierUserComparer : IComparer<CarrierUsers>
        {
            public int Compare(CarrierUsers x, CarrierUsers y)
            {
                return x.Tid.CompareTo(y.Tid);
            }
        }
    }

    
}
