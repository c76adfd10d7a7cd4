/*
 * Pairs one PNR line's text with its line number, the unit that the parse steps pass around and
 * turn into commands.
 */
namespace GARVENEX.CommonObject.Objects
{
    /// <summary>
    /// 对应着PNR的每一行信息
    /// </summary>
    public class PNRItemInfo
    {
        public string pnrItemStr;
        public int index;

        /// <param name="pnrItemStr">对应的字段</param>
        /// <param name="index">对应PNR的行数</param>
        public PNRItemInfo(string pnrItemStr, int index)
        {
            this.pnrItemStr = pnrItemStr;
            this.index = index;
        }
    }
}
