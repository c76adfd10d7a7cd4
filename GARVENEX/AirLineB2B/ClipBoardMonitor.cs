using System;
using System.Windows.Forms;

namespace GARVENEX
{
    /// <summary>
    /// 剪贴板监控：开启后剪贴板文本每次改变都触发OnClipboardStatusChange
    /// </summary>
    public class ClipBoardMonitor
    {
        public class ClipItem
        {
            public string Content { get; set; }
        }

        public class ClipboardEventArgs : EventArgs
        {
            public ClipItem dataObject { get; set; }
        }

        public event EventHandler<ClipboardEventArgs> OnClipboardStatusChange;

        private readonly Timer timer = new Timer();
        private bool userClipBoard;
        private string lastText;

        public ClipBoardMonitor()
        {
            timer.Interval = 500;
            timer.Tick += delegate { Check(); };
        }

        /// <summary>
        /// 是否监控剪贴板
        /// </summary>
        public bool UserClipBoard
        {
            get { return userClipBoard; }
            set
            {
                userClipBoard = value;
                if (value)
                {
                    // 开启时剪贴板里已有的内容不算改变
                    lastText = ReadText();
                    timer.Start();
                }
                else
                    timer.Stop();
            }
        }

        private static string ReadText()
        {
            try
            {
                return Clipboard.ContainsText() ? Clipboard.GetText() : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 检查剪贴板文本是否改变
        /// </summary>
        public void Check()
        {
            if (!userClipBoard)
                return;
            string text = ReadText();
            if (text == null || text == lastText)
                return;
            lastText = text;
            OnClipboardStatusChange?.Invoke(this, new ClipboardEventArgs { dataObject = new ClipItem { Content = text } });
        }
    }
}
