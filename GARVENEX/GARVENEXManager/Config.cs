/*
 * Holds a static lookup from AutoCmdEnum values to their names as text, filled once by the static
 * constructor before the class is first used.
 */
namespace GARVENEX.GARVENEXManager
{
    using System.Collections.Generic;

    using GARVENEX.CommonFunction;
    using GARVENEX.CommonObject.Enums;

    /// <summary>
    /// 配置
    /// </summary>
    public class Config
    {
        /// <summary>
        /// 命令类型
        /// </summary>
        public static Dictionary<AutoCmdEnum, string> CommType;

        /// <summary>
        /// 构造方法
        /// </summary>
        static Config()
        {
            // Dictionary.Add throws on a repeated key; each of the ten values matches its enum
            // member's spelling.
            Dictionary<AutoCmdEnum, string> dic = new Dictionary<AutoCmdEnum, string>();
            dic.Add(AutoCmdEnum.PNRRTPN, "PNRRTPN");
            dic.Add(AutoCmdEnum.DETRSPN, "DETRSPN");
            dic.Add(AutoCmdEnum.PNRRTXEPNR, "PNRRTXEPNR");
            dic.Add(AutoCmdEnum.NFDPN, "NFDPN");
            dic.Add(AutoCmdEnum.QTEFSI, "QTEFSI");
            dic.Add(AutoCmdEnum.DDIPN, "DDIPN");
            dic.Add(AutoCmdEnum.AVPNONECE, "AVPNONECE");
            dic.Add(AutoCmdEnum.AVPNSTEP, "AVPNSTEP");
            dic.Add(AutoCmdEnum.DETRPN, "DETRPN");
            dic.Add(AutoCmdEnum.DETRFPN, "DETRFPN");
             // The field is set only after all entries are added.
             CommType = dic;
        }
    }
}
