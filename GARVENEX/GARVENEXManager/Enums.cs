namespace GARVENEX.GARVENEXManager
{
    /// <summary>
    /// Eterm窗口响应事件
    /// </summary>
    public enum AutoCmdEnum
    {
        /// <summary>
        /// 取PNR信息
        /// </summary>
        PNRRTPN = 1,
        /// <summary>
        /// 提出PNR编码
        /// </summary>
        PNRRTXEPNR = 3,
        /// <summary>
        /// 取票价信息
        /// </summary>
        DETRSPN = 2,
        /// <summary>
        /// 取DOC指令
        /// </summary>
        NFDPN = 4,
        /// <summary>
        /// QUOTEDFSI
        /// </summary>
        QTEFSI = 5,//取废票费
        /// <summary>
        /// API
        /// </summary>
        DDIPN = 6,
        /// <summary>
        /// AVH
        /// </summary>
        AVPNONECE=7,
        /// <summary>
        /// 分段AVH
        /// </summary>
        AVPNSTEP=8,
        /// <summary>
        /// 获取ET票价项
        /// </summary>
        DETRPN = 9,
        /// <summary>
        /// 分段获取 ET 票价项
        /// </summary>
        DETRFPN = 10,
    }

    /// <summary>
    /// AutoCmdEnum values are not in declaration order (PNRRTXEPNR is 3, DETRSPN 2). Store and
    /// compare them by number, not position.
    /// </summary>
    public interface IAutoRunMulCmd
    {
        void AutoRunMulCmd(GARVENEX.CommonObject.RunCommandItem item, AutoCmdEnum cmdType, string firstCmd);
    }

    public interface IEcmInterface
    {
        void RunCommand(GARVENEX.CommonObject.RunCommandItem runCommandItem, bool isErroredNeedItemChangeEvent);

        /// <summary>
        /// Same as the overload above, plus the AutoCmdEnum that names the automatic command
        /// sequence.
        /// </summary>
        void RunCommand(GARVENEX.CommonObject.RunCommandItem runCommandItem, AutoCmdEnum autoCmdEnum, bool isErroredNeedItemChangeEvent);
    }


}
