/*
 * A TextBox subclass that converts typed full-width characters to half-width. It also paints every
 * occurrence of the strings in RedString in red over the text, and erases to the end of the line
 * or of the text when configured keys are pressed. Repainting is driven from WndProc and from
 * single left clicks, each time through DrawRedString followed by DrawPrompt. Erasing reads the
 * caret position, builds the edited text in a throwaway TextBox and writes it back in one
 * assignment. A MouseHook assigned through Hook has its flags switched when focus is gained or
 * lost.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using GARVENEX;

namespace GARVENEX.GARVENEXEtermControls
{
    public   class ExTextBox : TextBox
    {

        /// <summary>
        /// Kept hidden; it is used to measure text in DrawRedString, and its Font follows this
        /// control's Font through the override below.
        /// </summary>
        private Label lbPrompt;
        private MouseHook mHook;
        /// <summary>
        /// Strings to paint in red; DrawRedString accepts a null or empty list, and a one-character
        /// entry is painted only where it stands between spaces.
        /// </summary>
        public List<string> RedString;

        [DllImport("User32.dll", EntryPoint = "GetCaretPos")]
        static extern bool NativeGetCaretPos(out Point ppt);

        /// <summary>
        /// 没有User32（Mono）时取插入点的位置
        /// </summary>
        private bool GetCaretPos(out Point ppt)
        {
            // Only a missing library or entry point falls back to the managed position; any other
            // exception propagates.
            try { return NativeGetCaretPos(out ppt); }
            catch (DllNotFoundException) { }
            catch (EntryPointNotFoundException) { }
            // The fallback takes the pixel position of the selection start, which is in the
            // control's own coordinates, so GetCharIndexFromPosition can map it back to an index.
            ppt = GetPositionFromCharIndex(SelectionStart);
            return true;
        }

        public ExTextBox():base()
        {
            lbPrompt = new System.Windows.Forms.Label();
            RedString = new List<string>();

            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            this.lbPrompt.Size = new System.Drawing.Size(12, 12);
            this.lbPrompt.Margin = new System.Windows.Forms.Padding(0);
            this.lbPrompt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbPrompt.BackColor = System.Drawing.Color.Transparent;
            this.lbPrompt.AutoSize = true;
            this.lbPrompt.Font = this.Font;
            this.lbPrompt.Text = " ";
            this.lbPrompt.Visible = false;

            this.Text = "^";
        }


        /// <summary>
        /// 绘制提示文本
        /// </summary>
        public   void DrawPrompt()
        {   
        }

        /// <summary>
        /// 绘制红色字符串文本
        /// </summary>

        public void DrawRedString() 
        {

            // Painting is skipped while any text is selected, so the red overlay does not cover
            // the selection highlight; it is also skipped for a null or empty list.
            if (string.IsNullOrEmpty(this.SelectedText) && 
                this.RedString != null && this.RedString.Count != 0)
            {
                // CreateGraphics draws straight onto the window, so the red text lasts only until
                // the control is next redrawn; WndProc calls this method again after the messages
                // it watches.
                using (Graphics g = this.CreateGraphics())
                {
                    for (int i = 0; i < this.RedString.Count; i++)
                    {
                        string str = this.RedString[i];
                        bool searched = false;
                        for (int index = 0; index != -1; )
                        {
                            // On the first pass searched is false, so the search starts at 0;
                            // later passes resume just past the previous match, so overlapping
                            // matches are not found. Example: "AA" in "AAA" matches only at 0,
                            // because the next search starts at 2.
                            if (searched) index += str.Length;
                            searched = true;
                            index = this.Text.IndexOf(str, index);
                            if (index == -1) break;
                            else
                            {
                                // A one-character string counts only with a space on each side; a
                                // match at index 0 or at the last position is skipped outright,
                                // which also keeps Substring in range. Example: "X" in "A X B"
                                // matches at 2, Text[1] and Text[3] are spaces, so it is painted,
                                // while in "AX B" it is skipped. The continue goes back to the
                                // loop test, and the next pass moves past the match.
                                if (str.Length == 1 && (index == 0 || index + str.Length >= this.Text.Length || this.Text.Substring(index - 1, 1) != " " || this.Text.Substring(index + str.Length, 1) != " ")) continue;

                                //获取输入光标相对当前文件左上角的位置
                                Point pt = this.GetPositionFromCharIndex(index);
                               
                                //设置标签的大小 以字符串长度动态进行调整
                                this.lbPrompt.Text = str;

                                //用背景色刷新输入框中旧的字符串和前后字符串
                                using (SolidBrush bg = new SolidBrush(this.BackColor))
                                    g.FillRectangle(bg,
                                        pt.X - (this.lbPrompt.Width / 4), pt.Y,
                                        lbPrompt.PreferredWidth, lbPrompt.PreferredHeight);


                                // The background rectangle and the red text share the same left
                                // offset of a quarter of the label width; the label holds str at
                                // this point, so PreferredWidth and PreferredHeight fit the
                                // string.
                                g.DrawString(str, this.Font, Brushes.Red, pt.X - (this.lbPrompt.Width / 4), pt.Y);

                                this.lbPrompt.Text = string.Empty;
                            }

                        }
                    }
                }

            }


        }

        /// <summary>
        /// 允许外部通过KeyDown事件来触发内部处理相应KeyDown的事件
        /// </summary>
        /// <param name="e"></param>
        public void EnableKeyDownFromParent(KeyEventArgs e)
        {
            // Runs the full OnKeyDown path, so KeyDown subscribers fire and the configured erase
            // keys act as if the key had been pressed in this control.
            OnKeyDown(e);
        }
               
        /// <summary>
        /// 清除到行尾
        /// </summary>
        private void EraseToLineend()
        {
            Point pt;
            int index;

            TextBox tmp = new TextBox();
            tmp.Text = this.Text;

            GetCaretPos(out pt);

            // The caret's pixel position is turned back into a character index, so the erase
            // starts at the caret.
            int startIndex = this.GetCharIndexFromPosition(pt);
            int line = this.GetLineFromCharIndex(startIndex);
            // On the last line the erase runs to the end of the text; otherwise it stops just
            // before the line break that ends the line.
            if (line >= this.Lines.Length - 1) index = this.Text.Length;
            else index = this.GetFirstCharIndexFromLine(line + 1) - 1;
            // When the line ends in CRLF, the computed index lands on the '\n', and stepping back
            // one excludes the '\r' too. Example: "AB\r\nCD" with the caret at 1: the next line
            // starts at 4, so index becomes 3 and then 2, only "B" is erased, and the result is "A
            // \r\nCD".
            if (index > 0 && index < this.Text.Length && this.Text[index] == '\n' && this.Text[index - 1] == '\r') index--;

            string oldString = this.Text.Substring(startIndex, index - startIndex);

            //新化字符串
            string newString = string.Empty;
            // Line breaks are dropped before padding, so each remaining character becomes one
            // space.
            string str = oldString.Replace("\r\n", string.Empty);
            for (int c = 0; c < str.Length; c++)
            {
                char s = str[c];
                if (s.CompareTo(Convert.ToChar(" ")) == 0)
                {
                    newString += " ";
                }
                else
                {
                    newString += " ";
                }
            }
            tmp.Select(startIndex, index - startIndex);　//当前选择startIndex到index
            tmp.SelectedText = newString; //新值换回产选择的字符段

            // The edit is made on a copy and assigned back in a single step that replaces all of
            // Text; the caret is then put back at the start of the erased range.
            this.Text = tmp.Text;
            tmp.Dispose();

            this.Select(startIndex, 0); 

        }

        /// <summary>
        /// 清除到屏尾
        /// </summary>
        private void EraseToScreenend()
        {
            Point pt;
            int index;

            TextBox tmp = new TextBox();
            tmp.Text = this.Text;

            GetCaretPos(out pt);

            int startIndex = this.GetCharIndexFromPosition(pt);
            int line = this.GetLineFromCharIndex(startIndex);
            // Unlike EraseToLineend, the range always runs to the end of the text, across every
            // following line.
            index = this.Text.Length;

            string oldString = this.Text.Substring(startIndex, index - startIndex);

            //新化字符串
            string newString = string.Empty;
            // With the CRLFs removed, the erased lines collapse into the caret's line as spaces.
            // Example: "AB\r\nCD" with the caret at 1 gives oldString "B\r\nCD", str "BCD", and a
            // result of "A" followed by three spaces.
            string str = oldString.Replace("\r\n", string.Empty);
            for (int c = 0; c < str.Length; c++)
            {
                char s = str[c];
                if (s.CompareTo(Convert.ToChar(" ")) == 0)
                {
                    newString += " ";
                }
                else
                {
                    newString += " ";
                }
            }
            tmp.Select(startIndex, index - startIndex);　//当前选择startIndex到index
            tmp.SelectedText = newString; //新值换回产选择的字符段

            this.Text = tmp.Text;
            tmp.Dispose();

            this.Select(startIndex, 0); 

        }

        protected override void OnGotFocus(EventArgs e)
        {
            // isEnable is switched only for controls not named "txtInput". isBackSpace is cleared
            // on every focus gain and set only when the key configured as "遥控器DEL" is not
            // Backspace.
            if (mHook != null)
                mHook.isMouseEnable = true;
            if (mHook != null)
                mHook.isBackSpace = false;
            if (mHook != null && this.Name != "txtInput") mHook.isEnable = true;
            
            if (mHook != null &&
                KeyConfig.keys["遥控器DEL"].Key.KeyData != Keys.Back)
                mHook.isBackSpace = true;
            base.OnGotFocus(e);

        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The base call runs first, so KeyDown subscribers see the key before any erase
            // changes the text; keys are matched against the KeyConfig entries "行尾" and "屏尾" by
            // full KeyData, modifiers included.
            base.OnKeyDown(e);
            if (e.KeyData == KeyConfig.keys["行尾"].Key.KeyData)
                EraseToLineend();
            else if (e.KeyData == KeyConfig.keys["屏尾"].Key.KeyData)
                EraseToScreenend();


        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Example: U+FF21 (65313) minus 65248 gives 65, 'A'; the open range 65281 to 65374
            // maps onto 33 to 126.
            if (e.KeyChar == Convert.ToChar("　")) e.KeyChar = ' ';//全角空格替换成半角空格
            else if (e.KeyChar > 65280 && e.KeyChar < 65375) e.KeyChar = (char)(e.KeyChar - 65248);//全角字母替换成半角字母

            base .OnKeyPress(e);
        }
        protected override void OnLostFocus(EventArgs e)
        {
            // Undoes the focus-gain flags except isBackSpace, which keeps its value until the next
            // focus gain.
            if (mHook != null)
                mHook.isMouseEnable = false;
            if (mHook != null && this.Name != "txtInput") mHook.isEnable = false;

            this.DrawPrompt();

            base.OnLostFocus(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            // Only a single left click repaints; double clicks and other buttons get the base
            // handling alone.
            if (e.Clicks == 1 && e.Button == MouseButtons.Left)
            {
                DrawRedString();
                DrawPrompt();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            DrawPrompt();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left)
                DrawPrompt();
        }

        protected override void WndProc(ref Message m)
        {

            // The base handler runs first, so the red overlay is drawn after the message's default
            // processing. Three message codes trigger both the red repaint and DrawPrompt; a
            // fourth code, with wParam 37 to 40, triggers DrawPrompt only.
            base.WndProc(ref m);
            if (m.Msg == 0x0102 || m.Msg == 0x0015 || m.Msg == 0x000F)
            {
                DrawRedString();
                DrawPrompt();
            }
            else if (m.Msg == 0x0100 && (m.WParam.ToInt64() == 37 ||
                    m.WParam.ToInt64() == 38 ||
                    m.WParam.ToInt64() == 39 ||
                    m.WParam.ToInt64() == 40))
            {
                DrawPrompt();
            }


        }

        /// <summary>
        /// Setting Font also updates lbPrompt, so DrawRedString measures its background rectangles
        /// in the same font as the red text it draws.
        /// </summary>
        public override System.Drawing.Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
                lbPrompt.Font = value;
            }
        }
        public override System.Drawing.Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
                if (lbPrompt != null) lbPrompt.ForeColor = value;
            }
        }

        /// <summary>
        /// Write-only; while it is null, the focus handlers skip every hook update.
        /// </summary>
        public MouseHook Hook
        {
            set { mHook = value; }
        }

    }
}
