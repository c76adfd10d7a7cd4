/*
 * Answers EZM and SZM requests, reading names and cities from the shared InfoCache dictionaries
 * and full code lists from the DB classes, through one lazily created object exposed as both IEZM
 * and ISZM. LoadCache fills the caches by calling the OP loaders in a fixed sequence. Each method
 * lets its own exception type pass unchanged and wraps any other failure in a new one with a fixed
 * message.
 */
using System;
using System.Collections.Generic;
using GARVENEX.GARVENEXSetting.Exception;

namespace GARVENEX.GARVENEXSetting.Interface
{
    public class InterfaceImpl : IEZM, ISZM
    {
        #region Public Fucntions

        /// <summary>
        /// A failed lookup, such as a missing name, lands in the general catch, so the caller gets
        /// an EzmException whose message does not include the requested name.
        /// </summary>
        public string GetChName(string ezmName)
        {
            try
            {
                return GARVENEX.CommonObject.InfoCache.EZMDic[ezmName];
            }
            catch (EzmException ex)
            {
                throw ex;
            }
            catch (System.Exception )
            {
                throw new EzmException("EZM获取失败！");
            }


        }

        /// <summary>
        /// Unlike GetChName, a missing key is reported with the requested name and a hint on
        /// refreshing the data; any other failure gets a generic message.
        /// </summary>
        public string GetCity(string szmName)
        {
            try
            {
                return GARVENEX.CommonObject.InfoCache.SZMDic[szmName];
            }
            catch (System.Collections.Generic.KeyNotFoundException )
            {
                throw new SzmException("SZM:" + szmName + System.Environment.NewLine + "如需要设置 请退出打开设置界面,修改OSI,重新爬去SZM信息！");
            }
            catch (System.Exception )
            {
                throw new SzmException("SZM获取城市失败！");
            }
        }

        /// <summary>
        /// Reads from the database through DB.EZM, not from the cache, using a new EZM object with
        /// no conditions added here.
        /// </summary>
        public string[] GetEZM()
        {
            try
            {
                return GARVENEX.GARVENEXSetting.DB.EZM.GetEZM(new GARVENEX.GARVENEXSetting.DB.EZM());
            }
            catch (EzmException ex)
            {
                throw ex;
            }
            catch (System.Exception )
            {
                throw new EzmException("获取EZM信息失败！");
            }
        }

        public string[] GetSZM()
        {
            try
            {
                // A new SZM object per call means a condition added below applies to this call
                // only and never carries over.
                GARVENEX.GARVENEXSetting.DB.SZM szm = new GARVENEX.GARVENEXSetting.DB.SZM();
                // FlightArea "0" leaves out rows whose FlightArea is 3, and "3" leaves out 0; any
                // other value applies no filter.
                switch (GARVENEX.CommonObject.InfoCache.FlightArea)
                {
                    case "0":
                        szm.SearchCondition.Add(CommonLHJG.SZM.FlightArea, new DBManager.SearchCondition(DBManager.DbSearchTypeEnum.NotEqual, "3"));
                        break;
                    case "3":
                        szm.SearchCondition.Add(CommonLHJG.SZM.FlightArea, new DBManager.SearchCondition(DBManager.DbSearchTypeEnum.NotEqual, "0"));
                        break;
                }
                return szm.GetSZM();
            }
            catch (SzmException ex)
            {
                throw ex;
            }
            catch (System.Exception )
            {
                throw new SzmException("获取SZM信息失败！");
            }

        }

        #endregion

        #region IManufacture Members


        /// <summary>
        /// One object serves both EZMInstance and SZMInstance, so both properties return the same
        /// reference.
        /// </summary>
        private static InterfaceImpl _instance = null;
        private static object objLock = new object();

        public static IEZM EZMInstance
        {
            get
            {
                // Double-checked locking: the outer check skips the lock once the object exists,
                // and the inner check stops two threads that both passed the outer check from each
                // creating one.
                if (_instance == null)
                {
                    lock (objLock)
                    {
                        if (_instance == null)
                            _instance = new InterfaceImpl();
                    }
                }
                return _instance;
            }
        }

        public static ISZM SZMInstance
        {
            get
            {
                if (_instance == null)
                {
                    lock (objLock)
                    {
                        if (_instance == null)
                            _instance = new InterfaceImpl();
                    }
                }
                return _instance;
            }
        }

        #endregion

        /// <summary>
        /// Loaders run one after another and stop at the first failure, so caches loaded before it
        /// stay filled and later ones are not loaded. A SettingException, subclasses included,
        /// passes through unchanged; anything else becomes a generic SettingException.
        /// </summary>
        public static void LoadCache()
        {
            try
            {
                OP.SettingOP.LoadCache();
                OP.BlackHotkeyOP.LoadCache();

                OP.SZMOP.LoadSzmCache();

                OP.EZMOP.LoadEzmCache();

                OP.CarrierUserOP.LoadCarrierUserCache();


                OP.B2bSettings.load();
                OP.LH800AutoTktSettings.load();
                OP.LH800AutoTktSettings.loadMonitor();
                OP.LH800AutoTktSettings.loadBaseSetting();
            }
            catch (SettingException ex)
            {
                throw ex;
            }
            catch (System.Exception )
            {
                throw new SettingException("加载缓存失败！");
            }

        }
    }
}
