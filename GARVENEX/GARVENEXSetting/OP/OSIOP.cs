/*
 * Wraps the OSISetting data class for per-platform OSI values keyed by two-letter code. Each
 * method forwards one call and turns an unexpected failure into an OSIException, whose message
 * names the code where one is at hand. GetAll goes through a shared static instance, while GetObj
 * and GetValueByEzm use the static lookup.
 */
using System;
using GARVENEX.GARVENEXSetting.DB;
using GARVENEX.GARVENEXSetting.Exception;

namespace GARVENEX.GARVENEXSetting.OP
{
    /// <summary>
    /// OSI业务逻辑操作类
    /// </summary>
    public class OSIOP
    {
        /// <summary>
        /// One instance is shared by all callers of GetAll and is created once, when the class is
        /// first used.
        /// </summary>
        private static GARVENEX.GARVENEXSetting.DB.OSISetting OSISettingItem = new GARVENEX.GARVENEXSetting.DB.OSISetting();

        /// <summary>
        /// 加载全部平台OSI信息返回对照集合
        /// </summary>
        /// <returns></returns>
        internal static OSISetting[] GetAll()
        {
            try
            {
               return  OSISettingItem.GetAll();
            }
            catch (OSIException)
            {
                // A bare throw keeps the original stack trace of an OSIException from the data
                // layer.
                throw ;
            }
            catch (System.Exception)
            {
                throw new OSIException("获取平台OSI信息发生异常,请联系系统管理员!");
            }
        }

        /// <summary>
        /// 根据二字码获取该平台OSI对象
        /// </summary>
        /// <returns></returns>
        internal static GARVENEX.GARVENEXSetting.DB.OSISetting GetObj(string ezm)
        {
            try
            {
                return OSISetting.GetOSIValue(ezm);
            }
            catch (OSIException)
            {
                throw;
            }
            catch (System.Exception)
            {
                // A null ezm concatenates as an empty string, so this message still builds.
                throw new OSIException("获取 " + ezm + " OSI信息发生异常,请联系系统管理员!");
            }
        }
        /// <summary>
        /// 根椐EZM获取对应的OSIValue
        /// </summary>
        /// <param name="ezm"></param>
        /// <returns></returns>
        public static string GetValueByEzm(string ezm)
        {
            try
            {
                GARVENEX.GARVENEXSetting.DB.OSISetting osi = GARVENEX.GARVENEXSetting.DB.OSISetting.GetOSIValue(ezm);
                // When no record exists for the code, the method returns an empty string rather
                // than null, so callers can use the result directly.
                if (osi!=null)
                {
                    return osi.OSIValue;
                }
                else
                {
                    return "";
                }
            }
            catch (OSIException e)
            {
                throw e;
            }
            catch (System.Exception)
            {
                throw new OSIException("获取 " + ezm + " OSI信息发生异常,请联系系统管理员!");
            }
        }

        /// <summary>
        /// 设备管理中的添加OSI信息
        /// </summary>
        /// <exception cref="GARVENEX.GARVENEXSetting.Exception.OSIException"></exception>
        /// <returns></returns>
        internal static void AddOne(GARVENEX.GARVENEXSetting.DB.OSISetting osi)
        {
            try
            {
                osi.AddOne();
            }
            catch (OSIException)
            {
                throw ;
            }
            catch (System.Exception)
            {
                // If osi is null, AddOne throws a NullReferenceException and so does building this
                // message, so that exception leaves the method in place of an OSIException.
                throw new OSIException("添加 " + osi.EZM + " OSI信息发生异常,请联系系统管理员!");
            }
        }

        /// <summary>
        /// 设备管理中的保存OSI信息
        /// </summary>
        /// <exception cref="GARVENEX.GARVENEXSetting.Exception.OSIException"></exception>
        /// <returns></returns>
        internal static void SaveUpdate(GARVENEX.GARVENEXSetting.DB.OSISetting osi)
        {
            try
            {
                osi.SaveUpdate();
            }
            catch (OSIException)
            {
                throw ;
            }
            catch (System.Exception)
            {
                throw new OSIException("保存更改 " + osi.EZM + " OSI信息发生异常,请联系系统管理员!");
            }
        }     
    }
}
