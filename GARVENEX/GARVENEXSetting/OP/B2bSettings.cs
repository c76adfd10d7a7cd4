/*
 * Replaces the shared InfoCache's B2B base settings, the Y8, B5 and JR platform settings and the
 * payment items, then copies the base setting's IsUseGarvenex flag into IsUseGARVENEX.isSuccess.
 * Fields are overwritten, not merged, on each call; a null base setting throws at the flag check
 * after the other values are already stored.
 */
namespace GARVENEX.GARVENEXSetting.OP
{
    public class B2bSettings
    {
        internal static void load()
        {
            //加载B2B渠道的公共设置
            CommonObject.InfoCache.Cache.b2bBaseSetting = CarrierClass.BaseSettings.load();
            // Each platform gets its own new PlatformInfo object, loaded by its code.
            CommonObject.InfoCache.Cache.PlatformY8Setting = new CarrierClass.Platform.PlatformInfo().Load(CarrierClass.Platform.ENUM_PlatformCode.Y8);
            CommonObject.InfoCache.Cache.PlatformB5Setting = new CarrierClass.Platform.PlatformInfo().Load(CarrierClass.Platform.ENUM_PlatformCode.B5);
            CommonObject.InfoCache.Cache.PlatformJRSetting = new CarrierClass.Platform.PlatformInfo().Load(CarrierClass.Platform.ENUM_PlatformCode.JR);
            CommonObject.InfoCache.Cache.b2bPaymentItem = CarrierClass.PaymentSettings.load();


            // The cached IsUseGARVENEX flag mirrors the base setting and is overwritten on every
            // load.
            if (CommonObject.InfoCache.Cache.b2bBaseSetting.IsUseGarvenex)
            {
                GARVENEX.CommonObject.InfoCache.Cache.IsUseGARVENEX.isSuccess = true;
            }
            else 
            {
                GARVENEX.CommonObject.InfoCache.Cache.IsUseGARVENEX.isSuccess = false;
            }

        }
    }
}
