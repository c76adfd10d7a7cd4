/*
 * Maps each listed platform code to a display name, filled once by the static constructor.
 * GetPlatName falls back to the enum member name for codes without an entry. isProxy is an
 * internal flag that starts false.
 */
using GARVENEX.PlatObject.PlatEnums;
using System.Collections.Generic;

namespace GARVENEX.PlatObject
{
    public class Config
    {
        static Dictionary<PlatEnums.PlatCodeEnum, string> dicPlatCodeName = new Dictionary<PlatEnums.PlatCodeEnum, string>();

        internal static bool isProxy = false;

        static Config()
        {
            dicPlatCodeName.Add(PlatCodeEnum.Plat517Na, "汇购票"); 
            dicPlatCodeName.Add(PlatCodeEnum.Plat51Book, "无忧行致美");
            dicPlatCodeName.Add(PlatCodeEnum.Plat8000Yi, "机票8000"); 
            dicPlatCodeName.Add(PlatCodeEnum.PlatBaiTour, "顶上商旅");
            dicPlatCodeName.Add(PlatCodeEnum.PlatJinRi, "金日航");             
            dicPlatCodeName.Add(PlatCodeEnum.PlatKKKK, "狗狗机票"); 
            dicPlatCodeName.Add(PlatCodeEnum.PlatPiaoMeng, "票盟");
            dicPlatCodeName.Add(PlatCodeEnum.PlatYeeXing, "易行通");
        }

        public static string GetPlatName(PlatEnums.PlatCodeEnum platCode)
        {
            return dicPlatCodeName.ContainsKey(platCode) ? dicPlatCodeName[platCode] : platCode.ToString();
        }
    }
}
