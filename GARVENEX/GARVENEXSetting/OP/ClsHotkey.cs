/*
 * Holds one hotkey binding for display: a function key, its description and a readable key text.
 * The constructor turns a KeyEventArgs into text such as "Ctrl+A". Only one modifier is shown,
 * checked in the order Control, Shift, Alt, so Control with Shift and A becomes "Ctrl+A". Because
 * KeyCode.ToString() gives names like "A" rather than the numbers BlackHotkeyOP parses, this text
 * cannot be stored back directly.
 */
namespace GARVENEX.GARVENEXSetting.OP
{
    class ClsHotkey
    {
        private string funckey;

        public string Funckey
        {
            get { return funckey; }
            set { funckey = value; }
        }
        private string funcDes;

        public string FuncDes
        {
            get { return funcDes; }
            set { funcDes = value; }
        }
        private string hotkey;

        public string Hotkey
        {
            get { return hotkey; }
            set { hotkey = value; }
        }
        public ClsHotkey(string func,string funcDes,System.Windows.Forms.KeyEventArgs key)
        {
            this.Funckey = func;
            this.FuncDes = funcDes;
            if(key.Control)
            {
                this.Hotkey = "Ctrl+";
            }
            else if (key.Shift)
            {
                this.Hotkey = "Shift+";
            }
            else if(key.Alt)
            {
                this.Hotkey = "Alt+";
            }
            // With no modifier, Hotkey is still null here, and concatenating null yields just the
            // key name, for example "F5".
            this.Hotkey += key.KeyCode.ToString();
        }
    }
}
