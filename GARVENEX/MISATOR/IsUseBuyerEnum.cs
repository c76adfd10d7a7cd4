namespace GARVENEX.CommonObject.Enums
{
    /// <summary>
    /// 采购(发单方)黑屏提示
    /// </summary>
    public enum IsUseBuyerEnum
    {
        /// <summary>
        /// 不提示
        /// </summary>
        No = 0,
        /// <summary>
        /// 提示
        /// </summary>
        Virus = 1
    }
}
