using GARVENEX.MISATOR;

namespace GARVENEX.GARVENEXSetting.OP
{
    /// <summary>
    /// 自动出票 配置信息
    /// </summary>
    public class LH800AutoTktSettings
    {

        internal static void load()
        {
            GARVENEX.CommonObject.InfoCache.Cache.lh800AutoTktSetting = GARVENEX.MISATOR.AutoTktSetting.load();
        }

        internal static void loadMonitor()
        {
            CommonObject.InfoCache.Cache.MonitorAirlines = MonitorAirlines.load();
        }

        /// <summary>
        /// The stored settings are strings; only the exact value "1" turns a flag on, and any other
        /// value, null included, turns it off.
        /// </summary>
        internal static void loadBaseSetting()
        {
            CommonObject.InfoCache.Cache.lh800BaseSetting = GARVENEX.MISATOR.BaseSetting.load();
            if (CommonObject.InfoCache.Cache.lh800BaseSetting.IsUseSupplier == "1")
            {

                GARVENEX.CommonObject.InfoCache.Cache.IsUseSupplier.isSuccess = true;
            }
            else
            {

                GARVENEX.CommonObject.InfoCache.Cache.IsUseSupplier.isSuccess = false;
            }
            if (CommonObject.InfoCache.Cache.lh800BaseSetting.IsUseBuyer == "1")
            {

                GARVENEX.CommonObject.InfoCache.Cache.IsUseBuyer.isSuccess = true;
            }
            else
            {

                GARVENEX.CommonObject.InfoCache.Cache.IsUseBuyer.isSuccess = false;
            }
        }
    }
}
