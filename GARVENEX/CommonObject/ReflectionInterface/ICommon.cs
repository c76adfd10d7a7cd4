namespace GARVENEX.CommonObject.ReflectionInterface
{
    /// <summary>
    /// 黑屏公共定义
    /// </summary>
    public static class ICommon
    {
        /// <summary>
        /// 终端返回内容中的提示符，显示前去掉，以免下一条指令从其后截取
        /// </summary>
        public const string PROMPT_PATTERN = "◢";
    }
}
