using System.Windows.Forms;

namespace GARVENEX.GARVENEXEtermControls
{
    /// <summary>
    /// 程序内的键盘、鼠标钩子：在消息循环中先于控件取得按键和鼠标中键按下消息，只拦截处理程序标为已处理的按键；
    /// 左键（光标、选择）和右键（快捷菜单）留给文本框
    /// </summary>
    public class MouseHook : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x100;
        private const int WM_SYSKEYDOWN = 0x104;
        private const int WM_MBUTTONDOWN = 0x207;

        public event MouseEventHandler OnMouseActivity;
        public event KeyEventHandler OnKeyActivity;

        /// <summary>
        /// 是否处理按键
        /// </summary>
        public bool isEnable;
        /// <summary>
        /// 是否处理鼠标
        /// </summary>
        public bool isMouseEnable;
        /// <summary>
        /// 遥控器DEL键按退格键处理
        /// </summary>
        public bool isBackSpace;

        public void InstallHook()
        {
            Application.AddMessageFilter(this);
        }

        public void UnInstallHook()
        {
            Application.RemoveMessageFilter(this);
        }

        public bool PreFilterMessage(ref Message m)
        {
            if ((m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN) && isEnable && OnKeyActivity != null)
            {
                Keys key = (Keys)((int)(long)m.WParam & 0xFFFF) | Control.ModifierKeys;
                if (isBackSpace && key == KeyConfig.keys["遥控器DEL"].Key.KeyData)
                    key = Keys.Back;
                KeyEventArgs e = new KeyEventArgs(key);
                OnKeyActivity(this, e);
                return e.Handled;
            }
            else if (m.Msg == WM_MBUTTONDOWN && isMouseEnable && OnMouseActivity != null)
            {
                OnMouseActivity(this, new MouseEventArgs(MouseButtons.Middle, 1, Control.MousePosition.X, Control.MousePosition.Y, 0));
            }
            return false;
        }
    }
}
