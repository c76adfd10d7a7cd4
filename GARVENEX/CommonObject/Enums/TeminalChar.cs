namespace GARVENEX.CommonObject.Enum
{
    /// <summary>
    /// 终端返回中的控制字符
    /// </summary>
    public enum TeminalChar
    {
        /// <summary>
        /// 回车
        /// </summary>
        CharacterReturn = '\r',
        /// <summary>
        /// 空格
        /// </summary>
        SpaceShift = ' ',
    }
}
