using System;

namespace GARVENEX
{
    /// <summary>
    /// BytesDownloaded事件的状态参数
    /// </summary>
    public class ByteArgs : EventArgs
    {
    }
}
