namespace GARVENEX.AirLineB2B.Controls
{
    /// <summary>
    /// 页码更改事件委托
    /// </summary>
    /// <param name="e">事件参数</param>
    public delegate int EventPagingHandler(EventPagingArg e);

    /// <summary>
    /// 选择政策发生改变时触发的事件
    /// </summary>
    /// <param name="sender">触发者</param>
    /// <param name="e">参数</param>
    public delegate void SelectPolicyChangeEventHandler(object sender, SelectPolicyEventArgs e);

    /// <summary>
    /// 控件控制类
    /// </summary>
    public enum CaptionOrizontalAlign
    {
        /// <summary>
        /// 左对齐
        /// </summary>
        Left = 0,
        /// <summary>
        /// 居中
        /// </summary>
        Center = 1,
        /// <summary>
        /// 右对齐
        /// </summary>
        Right = 2,
    }

    /// <summary>
    /// 线条对其样式
    /// </summary>
    public enum LineVerticalAlign
    {
        /// <summary>
        /// 顶端对齐
        /// </summary>
        Top = 0,
        /// <summary>
        /// 中心对其
        /// </summary>
        Middle = 1,
        /// <summary>
        /// 底端对齐
        /// </summary>
        Bottom = 2,
    }

}
