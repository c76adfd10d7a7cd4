namespace GARVENEX
{
    /// <summary>
    /// GARVENEX.EPTetermcontrols.
    /// 系统BytesDownloaded事件委托
    /// </summary>
    /// <param name="e">存储BytesDownloaded事件的状态参数的实例</param>
    public delegate void BytesDownloadedEventHandler(ByteArgs e);
}
