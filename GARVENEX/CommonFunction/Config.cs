using System.Text;

namespace GARVENEX.CommonFunction
{
    /// <summary>
    /// 配置信息
    /// </summary>
    public class Config
    {
        /// <summary>
        ///  PAT指令等待字符
        /// </summary>
        public static string aseWaitStr = "AseWait.1z1";
        /// <summary>
        /// 配置信息
        /// </summary>
        public static char[] etermLineEnd = Encoding.Default.GetChars(new byte[] { 27, (byte)'b' });
        /// <summary>
        /// 配置信息
        /// </summary>
        public static string etermLineEndStr = Encoding.Default.GetString(new byte[] { 27, (byte)'b' });
        /// <summary>
        /// Eterm红色结束字符
        /// </summary>
        public static string etermRedEnd = Encoding.Default.GetString(new byte[] { 29 });
        /// <summary>
        /// Eterm红色开始字符
        /// </summary>
        public static string etermRedStart = Encoding.Default.GetString(new byte[] { 28 });
        /// <summary>
        /// 配置信息
        /// </summary>
        public static char[] formatEnd = new char[] { '\r', ' ', (char)0x1B, (char)0x0B, 'b' };
        /// <summary>
        /// PNR RM开头标识符
        /// </summary>
        public static string pnrRemitFlag = "RM:LT@";
        /// <summary>
        ///  手动数据编码格式
        /// </summary>
        public static Encoding telsanoEncoding = Encoding.GetEncoding("GB2312");
        /// <summary>
        /// eterm返回信息，繁忙
        /// </summary>
        public static string systemBusy = "BUSY WITH REQUEST";
    }
}
