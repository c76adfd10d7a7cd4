/*
 * Print settings item with a one-sheet round-trip flag and a printer number, both held as strings
 * that start empty rather than null.
 */
namespace GARVENEX.CommonObject
{
    public class PrintSettingItem : CommonItem
    {
        public PrintSettingItem()
        {
            IsBoloOne = string.Empty;
            PrinterNo = string.Empty;
        }

        //是不是双程打印一张单 默认单程打印
        public string IsBoloOne;
        public string PrinterNo; // 打印机设置 打印机编号
    }
}
