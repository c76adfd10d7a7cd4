/*
 * Holds platform instances and the keep-alive loop for logged-in accounts. GetPlatByAccount first
 * returns a cached instance from successPlatDic. Otherwise it asks GetComparePlat for one under a
 * lock on dicPlat and records it in that platform's list. KeepLoginThread runs once per logged-in
 * key, periodically calls KeepLogin on the cached instance, and stops once the key leaves
 * successPlatDic.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GARVENEX.PlatObject;
using GARVENEX.PlatObject.Exceptions;
using GARVENEX.PlatObject.Object;
using GARVENEX.Shop2.Properties;
using PlatEnums = GARVENEX.PlatObject.PlatEnums;
using GARVENEX.CommonFunction;

namespace GARVENEX.PlatManager
{
    public class OtherPlatManager
    {
        /// <summary>
        /// Holds the instances created for each platform code. GetPlatByAccount adds to it under
        /// lock(dicPlat) and keeps each instance at most once per list.
        /// </summary>
        public static Dictionary<PlatEnums.PlatCodeEnum, List<IDzPlat>> dicPlat = new Dictionary<PlatEnums.PlatCodeEnum, List<IDzPlat>>();
        /// <summary>
        /// 当前已经登陆状态的平台  账号
        /// </summary>
        public static ConcurrentDictionary<string, IDzPlat> successPlatDic = new ConcurrentDictionary<string, IDzPlat>();

        public static IDzPlat GetPlatByAccount(PlatAccount account)
        {
            if (account == null)
            {
                throw new PlatLoginException(Resources.OtherPlatManager_GetPlatByAccount_账号不能为空);
            }

            string key = account.PlatCode + "_" + account.UserName;

            // successPlatDic is safe to read while login, logout and the keep-alive threads
            // change it; one TryGetValue finds the instance or not.
            IDzPlat loggedIn;
            if (successPlatDic.TryGetValue(key, out loggedIn))
            {
                return loggedIn;
            }

            lock (dicPlat)
            {
                IDzPlat plat = GetComparePlat(account);
                if (!dicPlat.ContainsKey(account.PlatCode))
                {
                    dicPlat.Add(account.PlatCode, new List<IDzPlat>());
                }
                if (!dicPlat[account.PlatCode].Contains(plat))
                {
                    dicPlat[account.PlatCode].Add(plat);
                }
                return plat;
            }
        }

        /// <summary>
        /// Throws a PlatException whose message is two resource strings around the platform code.
        /// GetPlatByAccount lets that exception propagate to its caller.
        /// </summary>
        private static IDzPlat GetComparePlat(PlatAccount account)
        {
            throw new PlatException(Resources.OtherPlatManager_CreateGetPlat_平台 + account.PlatCode.ToString() + Resources.OtherPlatManager_CreateGetPlat_暂未接入);
        }


        public static void KeepLoginThread(object o)
        {
            try
            {
                // Splitting at the first underscore only keeps user names that contain
                // underscores. For example, "PlatJinRi_ab_c" gives code "PlatJinRi" and user
                // "ab_c". A key with no underscore fails here, and the outer catch ends the
                // thread.
                string k = o.ToString();
                string platCode = k.Split(new char[] { '_' }, 2)[0];
                string userName = k.Split(new char[] { '_' }, 2)[1];

                // Only PlatCode and UserName are set, and GetPlatByAccount needs only those two to
                // build its lookup key.
                PlatAccount account = new PlatAccount()
                {
                    UserName = userName,
                    PlatCode = (PlatEnums.PlatCodeEnum)Enum.Parse(typeof(PlatEnums.PlatCodeEnum), platCode),
                };
                // -1 matches no real minute, so the first qualifying minute after the thread
                // starts triggers a keep-alive.
                int lastKeepMinute = -1;
                // The loop polls about once a second. It ends, and with it the thread, when Logout
                // or a PlatException removes the key.
                while (successPlatDic.ContainsKey(k))
                {
                    try
                    {
                        // Fires once in each minute that is a multiple of 10, e.g. 14:30, on the
                        // first check made during that minute.
                        DateTime now = DateTime.Now;
                        if (now.Minute % 10 == 0 && now.Minute != lastKeepMinute)
                        {
                            lastKeepMinute = now.Minute;
                            IDzPlat plat = OtherPlatManager.GetPlatByAccount(account);
                            plat.KeepLogin();
                            Thread.Sleep(1000);
                        }
                        else
                        {
                            Thread.Sleep(1000);
                        }
                    }
                    catch (PlatException pe)
                    {
                        // A PlatException from KeepLogin drops the account from the logged-in set,
                        // which ends this loop. Other exceptions are only logged, and the loop
                        // retries.
                        IDzPlat removed;
                        successPlatDic.TryRemove(k, out removed);
                        Logger.Error(Resources.PlatOrderService_KeepLoginThread_平台保持登录出现错误 + pe.ToString());
                        Thread.Sleep(1000);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(Resources.PlatOrderService_KeepLoginThread_平台保持登录出现错误 + ex.ToString());
                        Thread.Sleep(1000);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(Resources.PlatOrderService_KeepLoginThread_线程每1分钟执行保持登录操作出现错误 + ex.ToString());
                Thread.Sleep(1000);
            }
        }

    }
}
