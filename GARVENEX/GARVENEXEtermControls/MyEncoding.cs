namespace GARVENEX.GARVENEXEtermControls
{
    /// <summary>
    /// 指令中的换行在终端上的表示
    /// </summary>
    public static class MyEncoding
    {
        /// <summary>
        /// 终端指令内的换行符（回车）
        /// </summary>
        public static string GetEncodingFullString()
        {
            return "\r";
        }
    }
}
