/*
 * Loads and saves global system settings through SystemSetting and keeps the in-memory caches in
 * step. Each Update method saves first, then reloads the matching cache, and some also raise a
 * change notice through InfoCache.Cache. LoadCache fills every settings cache in one pass.
 * Unexpected failures become a SettingException with a generic message.
 */
using System;
using GARVENEX.GARVENEXSetting.DB;

namespace GARVENEX.GARVENEXSetting.OP
{
    /// <summary>
    /// 业务逻辑操作类
    /// </summary>
    internal class SettingOP
    {
        /// <summary>
        /// 装载全局信息到缓存
        /// </summary>
        internal static void LoadCache()
        {
            try
            {
                // The loaders run in this order. If one throws, the ones after it do not run, and
                // the caches already loaded keep their new values.
                SystemSetting.LoadFontCache();
                SystemSetting.LoadBasicCache();
                SystemSetting.LoadDefaultSzm();
                SystemSetting.LoadSmsTemplate();
                SystemSetting.LoadAgetPhone();
                SystemSetting.LoadIsUseFreePidginCache();
            }
            catch (SettingException)
            {
                throw ;
            }
            catch (System.Exception)
            {
                throw new SettingException("加载系统配置时发生异常,请联系系统管理员!");
            }
        }

        /// <summary>
        /// 更新基础配置
        /// </summary>
        internal static void UpdateBasicSet()
        {
            try
            {
                // Saves before reloading, so LoadBasicCache reads the new values.
                SystemSetting.UpdateBasicSet();
                SystemSetting.LoadBasicCache();
                //更新机场缓存
                SZMOP.LoadSzmCache();
                GARVENEX.CommonObject.InfoCache.Cache.szmItem.Change();
                // showCommItem listeners are notified only when the IsEhtService permission is
                // granted.
                if (GARVENEX.CommonObject.InfoCache.Cache.IsEhtService.hasPermission)
                    GARVENEX.CommonObject.InfoCache.Cache.showCommItem.Change();
            }
            catch (SettingException)
            {                
                throw ;
            }
            catch (System.Exception)
            {
                throw new SettingException("更新基础配置时发生异常,请联系系统管理员!");
            }
        }

        /// <summary>
        /// 更新并加载默认配置(从机场配置到我的)
        /// </summary>
        internal static void UpdateDefaultFromSzm()
        {
            try
            {
                // Both this method and UpdateDefaultToSzm save, then reload the default airport
                // cache with LoadDefaultSzm, and neither raises a change notice.
                SystemSetting.UpdateDefaultFromSzm();
                SystemSetting.LoadDefaultSzm();
            }
            catch (SettingException)
            {
                throw ;
            }
            catch (System.Exception)
            {
                throw new SettingException("快捷配置机场信息时发生异常,请联系系统管理员!");
            }
        }

        /// <summary>
        /// 更新并加载默认配置(自己到机场)
        /// </summary>
        internal static void UpdateDefaultToSzm()
        {
            try
            {
                SystemSetting.UpdateDefaultToSzm();
                SystemSetting.LoadDefaultSzm();
            }
            catch (SettingException)
            {
                throw;
            }
            catch (System.Exception)
            {
                throw new SettingException("替换快捷配置时发生异常,请联系系统管理员!");
            }
        }

        /// <summary>
        /// 更新字体样式信息
        /// </summary>
        internal static void UpdateFontAndColor()
        {
            try
            {
                SystemSetting.UpdateFontInfo();
                SystemSetting.LoadFontCache();
                // fontColorItem is notified only after LoadFontCache, so listeners read the saved
                // font and colour.
                GARVENEX.CommonObject.InfoCache.Cache.fontColorItem.Change();
            }
            catch (SettingException)
            {
                throw;
            }
            catch (System.Exception)
            {
                throw new SettingException("保存字体配置时发生异常,请联系系统管理员!");
            }
        }

        internal static void UpdateIsUseFreePid()
        {
            try
            {
                // Saves the free-pid setting, then reloads its cache. A failure here reuses the
                // basic-configuration message.
                SystemSetting.UpdateIsUseFreePidSet();
                SystemSetting.LoadIsUseFreePidginCache();
            }
            catch (SettingException e)
            {
                throw e;
            }
            catch (System.Exception)
            {
                throw new SettingException("更新基础配置时发生异常,请联系系统管理员!");
            }
        }
    }
}
