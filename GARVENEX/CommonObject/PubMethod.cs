namespace GARVENEX.CommonObject
{
    /// <summary>
    /// 界面提示文字
    /// </summary>
    public static class PubMethod
    {
        public const string InThreadWaitMsg = "正在查询，请稍候...";
        public const string InThreadSucceedMsg = "查询完成";
        public const string ProductTypeBeforempty = "请先选择航空公司";
    }
}
