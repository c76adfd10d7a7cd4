/*
 * Holds one process-wide default departure code and one arrival code in static fields with plain
 * accessors; nothing is validated, and both stay null until a caller assigns them.
 */
namespace GARVENEX.GARVENEXSetting
{
    public static class DefalutSzmItem
    {
        /// <summary>
        /// 默认起飞三字码
        /// </summary>
        private static string _defaultFromSzm;
        public static string DefaultFromSzm { get => _defaultFromSzm; set => _defaultFromSzm = value; }
        /// <summary>
        /// 默认到达三字码
        /// </summary>
        private static string _defaultToSzm;
        public static string DefaultToSzm { get => _defaultToSzm; set => _defaultToSzm = value; }
    }
}
