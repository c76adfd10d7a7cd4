/*
 * Renders a terminal screen as two stacked borderless text boxes in the left panel of a split
 * container: a history box with past output above an editable current box, with a vertical scroll
 * bar in the fixed right panel. AppendText moves the previous screen into history, lays out the
 * new screen padded with prompt symbols, recomputes heights from 80-byte rows and resets the
 * scroll bar; the scroll handlers then shift both boxes by whole line heights. Keys arrive through
 * the boxes' own events and through the MouseHook key callback, are matched against KeyConfig
 * slots, and either edit text locally or raise OnKeyDownEvent for the host. The hidden label
 * lbWidth is the font ruler: its PreferredHeight is the line height behind every height and scroll
 * calculation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace GARVENEX.GARVENEXEtermControls
{
    /// <summary>
    /// 终端控件
    /// </summary>
    public class EtermBlackBox : UserControl
    {
        /// <summary>
        /// 背景色
        /// </summary>
        private Color backColor = Color.Black;
        private IContainer components = null;
        /// <summary>
        /// Eterm红色提示符结尾
        /// </summary>
        public static byte etermRedEnd = (byte)0x1D;
        /// <summary>
        /// Eterm红色提示符开头
        /// </summary>
        public static byte etermRedStart = (byte)0x1C;
        /// <summary>
        /// Eterm替换颜色特殊标记的字符
        /// </summary>
        public static byte etermReplaceColor = (byte)32;

        /// <summary>
        /// 字体
        /// </summary>
        private Font font = new Font(new FontFamily("新宋体"), 9F);
        /// <summary>
        /// 前景色
        /// </summary>
        private Color foreColor = Color.Lime;
        /// <summary>
        /// 控件高度空行数
        /// </summary>
        private int iLineHeight = 0;
        /// <summary>
        /// 历史记录是否被移动到顶端
        /// </summary>
        private Boolean isCurrentTop = false;
        /// <summary>
        /// 历史记录是否被移动到底端
        /// </summary>
        private Boolean isHistroyBottom = false;
        /// <summary>
        /// 插入模式开关
        /// </summary>
        private Boolean isIns = false;
        /// <summary>
        /// 是否响应滚动
        /// </summary>
        private Boolean isScroll = false;
        /// <summary>
        /// 显示宽度的标签
        /// </summary>
        private Label lbWidth = new Label();
        /// <summary>
        /// 钩子
        /// </summary>
        private MouseHook mHook;
        /// <summary>
        /// 存储红色提示字符串
        /// </summary>
        private List<string> RedString = new List<string>();
        /// <summary>
        /// 一屏幕字符串
        /// </summary>
        private StringBuilder sbSpace = new StringBuilder();
        /// <summary>
        /// 一屏多一行的字符串
        /// </summary>
        private StringBuilder sbSpaceLong = new StringBuilder();
        /// <summary>
        /// 选择的背景色
        /// </summary>
        private Color selBackColor = Color.Gray;
        /// <summary>
        /// 选择的前景色
        /// </summary>
        private Color selForeColor = Color.GreenYellow;
        private SplitContainer splitMain;
        /// <summary>
        /// 提示符
        /// </summary>
        public static string strPrompt = new string('◢', 1);
        /// <summary>
        /// 当前编辑区域
        /// </summary>
        private ExTextBox tbCurrent;
        /// <summary>
        /// 历史区域
        /// </summary>
        private TextBox tbHistroy;
        /// <summary>
        /// 滚动条
        /// </summary>
        private VScrollBar vsb;

        /// <summary>
        /// 按键触发代理
        /// </summary>
        public delegate void OnKeyDownEventHandler(EventClass eventType, string Cmd);
        /// <summary>
        /// 按键触发事件
        /// </summary>
        public event OnKeyDownEventHandler OnKeyDownEvent;
        /// <summary>
        /// 右键事件（发送者为文本框，坐标为屏幕坐标）
        /// </summary>
        public event MouseEventHandler OnMouseEvent;

        /// <summary>
        /// A caret made with CreateCaret starts hidden, so each CreateCaret call here is followed
        /// by ShowCaret, either directly or at the end of the key-up handler.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "CreateCaret")]
        private static extern bool NativeCreateCaret(System.IntPtr hWnd, System.IntPtr hBitmap, int nWidth, int nHeight);
        /// <summary>
        /// 获取光标位置
        /// </summary>
        /// <param name="ppt"></param>
        /// <returns></returns>
        [DllImport("User32.dll", EntryPoint = "GetCaretPos")]
        private static extern bool NativeGetCaretPos(out System.Drawing.Point ppt);
        [DllImport("imm32.dll")]
        public static extern IntPtr ImmGetContext(IntPtr hwnd);
        [DllImport("imm32.dll")]
        public static extern bool ImmGetOpenStatus(IntPtr himc);
        [DllImport("User32.dll", EntryPoint = "ShowCaret")]
        private static extern bool NativeShowCaret(System.IntPtr hWnd);

        /// <summary>
        /// Mono的SendKeys把按键送到活动窗体的容器控件，送不到文本框，送出的Shift还会改掉按键状态：
        /// Mono上不再发送，按下的键由文本框自己处理
        /// </summary>
        private static readonly bool sendKeysOn = Type.GetType("Mono.Runtime") == null;

        /// <summary>
        /// 没有User32（Mono）时不改变光标形状
        /// </summary>
        private static bool CreateCaret(System.IntPtr hWnd, System.IntPtr hBitmap, int nWidth, int nHeight)
        {
            try { return NativeCreateCaret(hWnd, hBitmap, nWidth, nHeight); }
            catch (DllNotFoundException) { return false; }
            catch (EntryPointNotFoundException) { return false; }
        }

        private static bool ShowCaret(System.IntPtr hWnd)
        {
            try { return NativeShowCaret(hWnd); }
            catch (DllNotFoundException) { return false; }
            catch (EntryPointNotFoundException) { return false; }
        }

        /// <summary>
        /// 没有User32（Mono）时取有焦点的文本框插入点的位置
        /// </summary>
        private bool GetCaretPos(out System.Drawing.Point ppt)
        {
            try { return NativeGetCaretPos(out ppt); }
            catch (DllNotFoundException) { }
            catch (EntryPointNotFoundException) { }
            TextBoxBase tb = tbCurrent.Focused ? (TextBoxBase)tbCurrent : tbHistroy;
            ppt = tb.GetPositionFromCharIndex(tb.SelectionStart);
            return true;
        }

        /// <summary>
        /// 初始化函数
        /// </summary>
        public EtermBlackBox()
        {
            // The hook's events are wired here, but InstallHook is called only in the Load handler
            // and UnInstallHook in DestroyHandle.
            this.mHook = new MouseHook();
            this.isCurrentTop = false;
            this.isHistroyBottom = false;
            this.mHook.OnMouseActivity += new MouseEventHandler(this.mHook_OnMouseActivity);
            this.mHook.OnKeyActivity += new KeyEventHandler(this.mHook_OnKeyActivity);

            // InitializeComponent must run first, because the lines below read tbCurrent and
            // tbHistroy, which it creates.
            this.InitializeComponent();
            this.lbWidth.Visible = false;
            this.lbWidth.Font = this.tbCurrent.Font;
            this.lbWidth.BorderStyle = BorderStyle.None;
            this.lbWidth.AutoSize = true;
            this.lbWidth.Margin = new Padding(0);
            this.lbWidth.RightToLeft = RightToLeft.Yes;
            this.lbWidth.Text = new string('◢', 80);
            this.tbCurrent.Hook = this.mHook;

            // Fifteen lines for the short filler and 24 for the long one, each a prompt symbol
            // followed by a line break.
            for (int i = 0; i < 15; i++)
            {
                sbSpace.AppendLine("◢");
            }
            for (int i = 0; i < 24; i++)
            {
                sbSpaceLong.AppendLine("◢");
            }
            // Both boxes share the same key and focus handlers. The handlers tell the boxes apart
            // by the Name strings set in InitializeComponent, so those names must not change.
            this.tbCurrent.KeyUp += this.tbCurrent_KeyUp;
            this.tbHistroy.KeyUp += this.tbCurrent_KeyUp;
            this.tbCurrent.KeyPress += this.tbCurrent_KeyPress;
            this.tbHistroy.KeyPress += this.tbCurrent_KeyPress;
            this.tbCurrent.KeyDown += this.tbCurrent_KeyDown;
            this.tbHistroy.KeyDown += this.tbCurrent_KeyDown;
            this.tbCurrent.GotFocus += this.tbCurrent_GotFocus;
            this.tbHistroy.GotFocus += this.tbCurrent_GotFocus;
            this.tbHistroy.LostFocus += this.tbHistroy_LostFocus;
            // Mono leaves the host's Focus() on the split container; the current box takes it.
            this.splitMain.GotFocus += (s, e) => this.tbCurrent.Focus();
            MouseEventHandler rightClick = (s, e) => { if (e.Button == MouseButtons.Right && OnMouseEvent != null) OnMouseEvent(s, new MouseEventArgs(e.Button, e.Clicks, ((Control)s).PointToScreen(e.Location).X, ((Control)s).PointToScreen(e.Location).Y, e.Delta)); };
            this.tbCurrent.MouseUp += rightClick;
            this.tbHistroy.MouseUp += rightClick;
            // Mono's TextBox brings its own context menu, which would cover the host's.
            this.tbCurrent.ContextMenu = this.tbHistroy.ContextMenu = null;
        }

        /// <summary>
        /// 替换当前行
        /// </summary>
        /// <param name="oldStr">第一次字符串</param>
        /// <param name="newStr">第二次字符串</param>
        public void AppendText(string oldStr, string newStr)
        {
            // InitNewString may set SpecialDeal. In that case the colour markers are left in the
            // text and no red strings are collected.
            bool SpecialDeal = false;
            InitNewString(ref oldStr, ref newStr, ref SpecialDeal);

            // The red-string list is emptied so that only markers in this pair of strings are
            // collected.
            this.tbCurrent.RedString.Clear();//清空红色无用提示符缓存
            if (!SpecialDeal)
            {
                this.ReplaceColorFlag(ref oldStr);//替换旧字符串里面的颜色标识符
                this.ReplaceColorFlag(ref newStr);//替换新字符串里面的颜色标识符
            }
            this.isScroll = false;
            this.tbHistroy.MaxLength = int.MaxValue;
            // History stays hidden while its text and height change, and is shown again once the
            // current box has been laid out.
            this.tbHistroy.Visible = false;
            // On the first append, leading whitespace is trimmed so that history does not start
            // with blank space.
            if (tbHistroy.Text.Length == 0)
                oldStr = oldStr.TrimStart(new char[0]);
            this.tbHistroy.AppendText(oldStr);
            // Recomputes iLineHeight, which sets the scroll bar range below.
            this.ReSetHistroyHeight();
            this.tbCurrent.Clear();

            byte[] newStrBytes = System.Text.Encoding.Default.GetBytes(newStr);
            // Rows are counted as 80-byte blocks in the Default encoding, rounded up: 130 bytes
            // give 1 + 1 = 2 rows. When splitting on line breaks gives more lines, that count is
            // used instead, so three short lines count as 3.
            int newStrRowCount = newStrBytes.Length / 80 + (newStrBytes.Length % 80 == 0 ? 0 : 1);
            if (newStrRowCount < newStr.Split(new string[] { Environment.NewLine }, StringSplitOptions.None).Length)
                newStrRowCount = newStr.Split(new string[] { Environment.NewLine }, StringSplitOptions.None).Length;//如果有回车符会产生分歧，取最大值

            newStr += Environment.NewLine;
            // A line break and then 25 minus the row count prompt symbols are added: 2 rows add 23
            // symbols. With 25 or more rows, nothing is added.
            for (int i = 0; i < 25 - newStrRowCount; i++)
            {
                newStr += "◢";
            }
            this.tbCurrent.Text = newStr;
            this.ReSetCurrentHeight();
            // Maximum is padded by LargeChange - 1 because a scroll bar's highest reachable Value
            // is Maximum - LargeChange + 1. With iLineHeight 49: Maximum 50, LargeChange 10,
            // Maximum 59, and Value becomes 50, the bottom position.
            this.vsb.Maximum = this.iLineHeight + 1;
            this.vsb.LargeChange = this.vsb.Maximum / 5;
            // Maximum / 5 is 0 when Maximum is below 5, so LargeChange is raised to 1.
            this.vsb.LargeChange = this.vsb.LargeChange == 0 ? 1 : this.vsb.LargeChange;
            this.vsb.Maximum = this.vsb.Maximum + this.vsb.LargeChange - 1;
            if (vsb.Maximum > 0)
                this.vsb.Value = this.vsb.Maximum - this.vsb.LargeChange + 1;
            // When the current screen is taller than the control, Minimum goes negative so its
            // lower rows can be scrolled into view, and the box is placed so its bottom edge meets
            // the control's bottom.
            if (this.tbCurrent.Height > this.Height)
            {
                this.vsb.Minimum = (this.Height - this.tbCurrent.Height) / this.lbWidth.PreferredHeight - 1;
                this.tbCurrent.Location = new Point(0, this.Height - this.tbCurrent.Height);
            }
            else
            {
                this.tbCurrent.Location = new Point(0, 0);
            }
            int SelIndex;
            // The caret goes to the last prompt symbol in the new text, or to 0 when there is
            // none.
            SelIndex = this.tbCurrent.Text.LastIndexOf(strPrompt, StringComparison.OrdinalIgnoreCase);//重新定位光标位置
            SelIndex = SelIndex == -1 ? 0 : SelIndex;
            this.tbCurrent.Select(SelIndex, 0);//这里要这样，不然出错 
            this.tbCurrent.Focus();
            this.tbHistroy.Visible = true;
            this.isScroll = true;
            // The scroll bar appears only once history has text; nothing here hides it again.
            if (!string.IsNullOrEmpty(tbHistroy.Text))
            {
                this.vsb.Visible = true;
            }
        }

        /// <summary>
        /// 在当前光标追加字符串
        /// </summary>
        /// <param name="str">传入字符串</param>
        public void AppendTextByCursor(string str)
        {
            // Text is inserted at the caret only while the current box has focus; otherwise the
            // call does nothing.
            if (this.tbCurrent.Focused)
            {
                int index = this.tbCurrent.SelectionStart;//光标位置         
                this.tbCurrent.Select(index, 0);
                this.tbCurrent.SelectedText = str;
            }
        }

        /// <summary>
        /// 更新调用远程但不下回车的情况
        /// </summary>
        /// <param name="Cmd">调用的远程字符串</param>
        public void AppendTextWithoutExecuteCommand(string Cmd)
        {
            // Rewrites the prompt line under the caret with Cmd without raising any event, then
            // returns focus to the current box.
            this.ClearLastPromtCommand(this.tbCurrent, Cmd);
            this.tbCurrent.Focus();
            if (!string.IsNullOrEmpty(tbHistroy.Text))
            {
                this.vsb.Visible = true;
            }
        }

        /// <summary>
        /// 退格键操作
        /// </summary>
        /// <param name="sender">调用对象</param>
        private void BackSpace(TextBoxBase sender)
        {
            // Acts only when more than one character is selected. The selection is replaced by the
            // single character just before it, or by nothing when the selection starts at 0 or 1.
            // For "◢ABCD" with "BC" selected (start 2), the character before it is "A", and the
            // text becomes "◢AAD".
            if (sender.SelectionLength > 1)
            {
                string Ch = string.Empty;
                if (sender.SelectionStart > 1)
                    Ch = sender.Text.Substring(sender.SelectionStart - 1, 1);
                sender.SelectedText = Ch;
            }
        }

        /// <summary>
        /// 清空当前行
        /// </summary>
        public void ClearCurrentText()
        {
            // Resets the current box to one prompt line followed by filler lines.
            this.tbCurrent.Clear();
            this.tbCurrent.AppendText(EtermBlackBox.strPrompt + Environment.NewLine);
            // Picks the filler by rows left. With a 12-pixel line and height 347, 28 rows minus
            // the 2 lines now in the box leaves 26, which selects the 24-line sbSpaceLong; fewer
            // than 24 selects the 15-line sbSpace.
            if (this.Height / this.lbWidth.PreferredHeight - this.tbCurrent.Lines.Length < 24)
                this.tbCurrent.AppendText(this.sbSpace.ToString());
            else
                this.tbCurrent.AppendText(this.sbSpaceLong.ToString());
            this.ReSetCurrentHeight();
            // Index 1 is just after the leading prompt.
            this.tbCurrent.Select(1, 0);
        }

        /// <summary>
        /// 替换文本框里的指定字符串
        /// </summary>
        /// <param name="tb">控件文本框</param>
        /// <param name="Cmd">替换字符串</param>
        private void ClearLastPromtCommand(TextBoxBase tb, string Cmd)
        {
            // Prompt symbols are removed from Cmd, and the MyEncoding string is turned back into
            // line breaks, which reverses what ExcuteCommand does before it raises its event.
            Cmd = Cmd.Replace("◢", string.Empty);
            Cmd = Cmd.Replace(MyEncoding.GetEncodingFullString(),Environment.NewLine);

            // The edit is done on a scratch TextBox, so tb.Text is assigned only once with the
            // finished text.
            TextBox TB = new TextBox();
            TB.Text = tb.Text;
            Point position;
            GetCaretPos(out position);
            int cursorPosition = tb.GetCharIndexFromPosition(position);//当前光标位置
            // Searches backward from one past the caret for the nearest prompt; when there is
            // none, the span starts at 0.
            int promtPositionStart = tb.Text.LastIndexOf(strPrompt, cursorPosition + 1);//当前光标位置上一个提示符的开始位置
            promtPositionStart = promtPositionStart < 0 ? 0 : promtPositionStart;
            int line = tb.GetLineFromCharIndex(promtPositionStart);
            int i = tb.GetFirstCharIndexFromLine(line);
            // The span ends at the first character of the line after the prompt's line, or at the
            // end of the text when the prompt is on the last line.
            int promtPositionEnd = line < tb.GetLineFromCharIndex(tb.Text.Length) ? tb.GetFirstCharIndexFromLine(line + 1) : TB.Text.Length;//当前光标位置上一个提示符的结束位置
            TB.Select(promtPositionStart, promtPositionEnd - promtPositionStart);

            TB.SelectedText = strPrompt + Cmd;//替换从开始到结束的所有值       
            tb.Text = TB.Text;//赋值替换后的文本
            // The caret goes one past the prompt plus the command length, limited to the text
            // length.
            tb.Select(promtPositionStart + Cmd.Length + 1 > tb.Text.Length ? tb.Text.Length : promtPositionStart + Cmd.Length + 1, 0);//光标到最后还是提示符之后         
        }

        /// <summary>
        /// 删除一个字符
        /// </summary>
        /// <param name="sender">调用对象</param>
        private void DeleteAChar(TextBoxBase sender)
        {
            Point cretPoint;
            GetCaretPos(out cretPoint);
            int index = sender.GetCharIndexFromPosition(cretPoint);//当前光标位置
            string dIndex = string.Empty;
            // The selection length is kept so the caret can be moved back by the same amount.
            int len = sender.SelectedText.Length;//用于后面快捷键复制的长度还原
            for (int i = 0; i < len; i++)
            {
                dIndex += " ";
            }
            // A selection is overwritten with the same number of spaces, so the line length is
            // unchanged. The caret moves to index - len, but not below 0.
            if (sender.SelectedText.Length > 0)
            {
                sender.SelectedText = dIndex;
                sender.Select(index - len > 0 ? index - len : 0, 0);
            }
            else
            {
                // With no selection, the character at the caret is removed and a space is appended
                // at the end of the text, so the total length is unchanged: "◢ABC" with the caret
                // at 1 becomes "◢BC ".
                sender.Select(index, 1);
                sender.SelectedText = "";
                sender.AppendText(" ");
                sender.Select(index, 0);
            }
        }

        /// <summary>
        /// Removes the hook installed by the Load handler whenever the window handle is destroyed.
        /// </summary>
        protected override void DestroyHandle()
        {
            if (this.mHook != null)
                this.mHook.UnInstallHook();
            base.DestroyHandle();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// 在文本框上重新画红色字体
        /// </summary>
        public void DrawRedString()
        {
            // Paints each entry of RedString in red over its matches in the current box, using a
            // temporary Graphics object. The drawing lasts only until the box repaints itself.
            if (this.RedString != null && this.RedString.Count != 0)
            {
                using (Graphics g = tbCurrent.CreateGraphics())
                {
                    for (int i = 0; i < this.RedString.Count; i++)
                    {
                        string red = RedString[i];
                        int locationIndex = 0;
                        while (locationIndex != -1)
                        {
                            if (locationIndex != 0)
                            {
                                // After a match, the next search starts just past it.
                                locationIndex = locationIndex + red.Length;
                            }
                            locationIndex = tbCurrent.Text.IndexOf(red, locationIndex);
                            if (locationIndex == -1)
                            {
                                break;
                            }
                            // A one-character string is drawn only when the character before it
                            // and the character two places after it are both spaces.
                            if (red.Length == 1 && (!(tbCurrent.Text.Substring(locationIndex - 1, 1) == " "
                                && tbCurrent.Text.Substring(locationIndex + red.Length + 1, 1) == " ")))
                            {
                                continue;
                            }
                            Point p = tbCurrent.GetPositionFromCharIndex(locationIndex);
                            g.DrawString(red, tbCurrent.Font, System.Drawing.Brushes.Red, p.X, p.Y);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 换行
        /// </summary>
        /// <param name="sender">调用对象</param>
        private void EnterNextLine(TextBoxBase sender)
        {
            Point cretPoint;
            GetCaretPos(out cretPoint);
            int ipoint = sender.GetCharIndexFromPosition(cretPoint);//当前光标位置
            // GetFirstCharIndexFromLine returns -1 for a line past the end, so on the last line
            // the caret goes to position 0.
            int curRowStart = sender.GetLineFromCharIndex(ipoint);//获取当前光标的行
            int nextRowStart = curRowStart + 1;
            int index = sender.GetFirstCharIndexFromLine(nextRowStart);//获取下一行的位置
            sender.Select(index >= 0 ? index : 0, 0);//定位光标到下一行

        }

        /// <summary>
        /// 执行命令发送远程指令
        /// </summary>
        /// <param name="sender">调用对象</param>
        private void ExcuteCommand(object sender)
        {
            int ipoint = (sender as TextBoxBase).SelectionStart;//当前光标位置
            // In insert mode, when exactly one character follows the caret, that character is
            // included in the command.
            if (isIns && ((sender as TextBoxBase).Text.Length > ipoint && (sender as TextBoxBase).Text.Length - ipoint == 1))
                ipoint++;
            // Only the text before the caret is used, and the command is whatever follows the last
            // prompt in it. "◢DS◢AV PEK" with the caret at the end splits into "", "DS" and "AV
            // PEK", which gives "AV PEK". With no prompt, the whole prefix is the command.
            char[] iChar = new char[ipoint];
            (sender as TextBoxBase).Text.CopyTo(0, iChar, 0, ipoint);
            string Cmd = string.Empty;
            Cmd = (new string(iChar).Split(new string[] { strPrompt }, StringSplitOptions.None))[(new string(iChar).Split(new string[] { strPrompt }, StringSplitOptions.None)).Length - 1];//省去了一个提示符◢,此方法为倒数第一个提示符之后的字符串
            (sender as TextBoxBase).Select(ipoint, 0);//定位光标
            // Line breaks in the command are replaced by the MyEncoding string before
            // OnKeyDownEvent passes it to the host.
            Cmd = Cmd.Replace(Environment.NewLine, MyEncoding.GetEncodingFullString());//替换回车 
            OnKeyDownEvent((EventClass.ExcuteCommand), Cmd);
        }

        /// <summary>
        /// 使光标移向行末
        /// </summary>
        /// <param name="sender">调用对象</param>
        private void GoToLineEnd(TextBoxBase sender)
        {
            // The hook's isEnable is off while SendKeys.SendWait sends the key and lets it be handled,
            // so the sent key does not come back to this slot; the pressed key also goes on to the box
            // (under Mono it alone moves the caret).
            this.mHook.isEnable = false;
            if (sendKeysOn)
                SendKeys.SendWait("{END}");
            this.mHook.isEnable = true;
            return;
        }

        /// <summary>
        /// 使光标返回行首
        /// </summary>
        /// <param name="sender">调用对象</param>
        private void GoToLineHome(TextBoxBase sender)
        {
            Point cretPoint;
            GetCaretPos(out cretPoint);
            int index = sender.GetCharIndexFromPosition(cretPoint);
            // The caret moves to the first character of its current line.
            int rowStart = sender.GetFirstCharIndexOfCurrentLine();
            int rowNewLineStartWith = sender.Text.IndexOf(Environment.NewLine, rowStart);
            sender.Select(rowStart, 0);
        }

        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitializeComponent()
        {
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.tbCurrent = new GARVENEX.GARVENEXEtermControls.ExTextBox();
            this.tbHistroy = new GARVENEX.GARVENEXEtermControls.ExTextBoxOnlyPrompt();
            this.vsb = new System.Windows.Forms.VScrollBar();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.SuspendLayout();
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitMain.IsSplitterFixed = true;
            this.splitMain.Location = new System.Drawing.Point(0, 0);
            this.splitMain.Margin = new System.Windows.Forms.Padding(0);
            this.splitMain.Name = "splitMain";
            this.splitMain.Panel1.BackColor = System.Drawing.Color.Black;
            this.splitMain.Panel1.Controls.Add(this.tbCurrent);
            this.splitMain.Panel1.Controls.Add(this.tbHistroy);
            this.splitMain.Panel2.Controls.Add(this.vsb);
            this.splitMain.Panel2MinSize = 15;
            this.splitMain.Size = new System.Drawing.Size(467, 347);
            this.splitMain.SplitterDistance = 451;
            this.splitMain.SplitterWidth = 1;
            this.splitMain.TabIndex = 0;

            this.tbCurrent.BorderStyle = BorderStyle.None;
            this.tbCurrent.Location = new System.Drawing.Point(0, 21);
            this.tbCurrent.Multiline = true;
            this.tbCurrent.Margin = new System.Windows.Forms.Padding(0);
            this.tbCurrent.Name = "tbCurrent";
            this.tbCurrent.Size = new System.Drawing.Size(448, 28);
            this.tbCurrent.TabIndex = 1;
            this.tbCurrent.TextChanged += new EventHandler(this.tbCurrent_TextChanged);

            this.tbHistroy.BorderStyle = BorderStyle.None;
            this.tbHistroy.Location = new System.Drawing.Point(0, 0);
            this.tbHistroy.Multiline = true;
            this.tbHistroy.Margin = new System.Windows.Forms.Padding(0);
            this.tbHistroy.Name = "tbHistroy";
            this.tbHistroy.Size = new System.Drawing.Size(448, 21);
            this.tbHistroy.TabIndex = 0;

            this.vsb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vsb.LargeChange = 1;
            this.vsb.Location = new System.Drawing.Point(0, 0);
            this.vsb.Maximum = 0;
            this.vsb.Name = "vsb";
            this.vsb.Size = new System.Drawing.Size(15, 347);
            this.vsb.TabIndex = 0;
            this.vsb.Visible = false;
            this.vsb.ValueChanged += new System.EventHandler(this.vsb_ValueChanged);
            this.vsb.Scroll += new ScrollEventHandler(this.vsb_Scroll);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitMain);
            this.Name = "EtermBlackBox";
            this.Size = new System.Drawing.Size(467, 347);
            this.Tag = "EtermBlackBox";
            this.Load += new System.EventHandler(this.UC_RichTextBox_Load);
            this.SizeChanged += new System.EventHandler(this.UC_RichTextBox_SizeChanged);
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel1.PerformLayout();
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 初始化字符串
        /// </summary>
        /// <param name="oldStr">第一次字符串</param>
        /// <param name="newStr">第二次字符串</param>
        /// <param name="SpecialDeal">特殊处理标记</param>
        private void InitNewString(ref string oldStr, ref string newStr, ref bool SpecialDeal)
        {
            // In both strings, character code 30 becomes the prompt symbol, line feeds are removed
            // and carriage returns become the line end that AppendText counts rows by.
            oldStr = oldStr.Replace(((char)30).ToString(), "◢");
            oldStr = oldStr.Replace(new string(new char[] { ((char)10) }), "");//去掉换行⏎
            oldStr = oldStr.Replace("\r", Environment.NewLine);//回车换成换行⏎

            newStr = newStr.Replace(((char)30).ToString(), "◢");
            newStr = newStr.Replace(new string(new char[] { ((char)10) }), "");//去掉换行⏎
            newStr = newStr.Replace("\r", Environment.NewLine);//回车换成换行⏎
            // The second test implies the first. When it holds, a set of tokens is removed from
            // both strings, and SpecialDeal tells AppendText to skip ReplaceColorFlag.
            if (newStr.Contains("PQ:RMK") && newStr.Contains("TTL:PQ:RMK"))
            {
                oldStr = oldStr.Replace("◢", string.Empty);
                oldStr = oldStr.Replace("-", string.Empty);
                oldStr = oldStr.Replace("R", string.Empty);
                oldStr = oldStr.Replace("PQ:RMK", string.Empty);
                oldStr = oldStr.Replace("TTL:PQ:RMK", " ");
                oldStr = oldStr.Replace("I", string.Empty);
                oldStr = oldStr.Replace("TTL:", " ");

                newStr = newStr.Replace("PQ:RMK", string.Empty);
                newStr = newStr.Replace("TTL:PQ:RMK", " ");
                newStr = newStr.Replace("I", string.Empty);
                newStr = newStr.Replace("TTL:", " ");

                SpecialDeal = true;
            }
        }

        /// <summary>
        /// 插入一行
        /// </summary>
        /// <param name="sender">调用对象</param>
        private void InsertLine(TextBoxBase sender)
        {
            // Only the current box gets a new line; the cast to ExTextBox below depends on this
            // check.
            if (sender.Name != "tbHistroy")
            {
                Point cretPoint;
                GetCaretPos(out cretPoint);
                int index = sender.GetCharIndexFromPosition(cretPoint);//当前光标位置
                int rowStart = sender.GetFirstCharIndexFromLine((sender.GetLineFromCharIndex(index)));//当前行首位置
                string space = string.Empty;
                // A line of 80 spaces and a line break is inserted at the start of the caret's
                // line.
                for (int i = 0; i < 80; i++)//循环80次
                {
                    space += " ";
                }
                space += Environment.NewLine;
                sender.Select(rowStart, 0);//定位光标位置
                sender.SelectedText = space;
                ((sender as ExTextBox)).DrawPrompt();
                // The old index is restored as it was. Because 82 characters now come before it,
                // the caret lands on the new blank line at its old column: a caret at 10 on a line
                // starting at 5 ends at column 5 of the inserted line.
                sender.Select(index, 0);
            }
        }

        /// <summary>
        /// 热键事件处理
        /// </summary>
        private void mHook_OnKeyActivity(object sender, KeyEventArgs e)
        {
            // The history box is used whenever the current box lacks focus, even when neither box
            // has focus.
            object tb = tbCurrent.Focused ? (object)tbCurrent : tbHistroy;
            // The Execute key always sends the command, before any KeyConfig slot is checked.
            if (e.KeyData == Keys.Execute)//r软键盘执行键
            {
                this.ExcuteCommand((tb));
            }
            else if (e.KeyCode == Keys.F10 && e.Control)
            {
                // Ctrl+F10 raises BatchCommand with the key name "F10", then redraws the prompt on
                // whichever box is active.
                this.OnKeyDownEvent((EventClass.BatchCommand), e.KeyCode.ToString());
                if (tb is ExTextBox)
                    (tb as ExTextBox).DrawPrompt();
                else
                    (tb as ExTextBoxOnlyPrompt).DrawPrompt();//单纯使得红色光标重新绘制也是画在滞后一个字符上
            }
            else
            {
                // In insert mode, an inserted prompt replaces the next two characters; otherwise
                // nothing is replaced.
                int count = 0;
                if (this.isIns)
                    count = 2;//输入提示符的长度

                // Key slots are tested in order and only the first match acts, so two slots bound
                // to the same key reach only the earlier branch.
                if (e.KeyData == KeyConfig.keys[0].Key.KeyData)//提示符
                {
                    (tb as TextBoxBase).SelectionLength = count;
                    (tb as TextBoxBase).SelectedText = strPrompt;
                    if (tb is ExTextBox)
                        (tb as ExTextBox).DrawPrompt();
                    else
                        (tb as ExTextBoxOnlyPrompt).DrawPrompt();//单纯使得红色光标重新绘制也是画在滞后一个字符上
                }
                else if (e.KeyData == KeyConfig.keys[1].Key.KeyData)//清除当前行软键盘
                {
                    ClearCurrentText();
                }
                else if (e.KeyData == KeyConfig.keys[11].Key.KeyData)//执行敲入的指令软键盘
                {
                    this.ExcuteCommand((tb));
                }
                else if (e.KeyData == KeyConfig.keys[12].Key.KeyData)//向上最近历史纪录软键盘
                {
                    // Up and Down marked handled are kept from the text box: the slot has put the command.
                    this.OnKeyDownEvent((EventClass.UpCommand), string.Empty);
                    e.Handled = true;
                }
                else if (e.KeyData == KeyConfig.keys[13].Key.KeyData)//向下最近历史纪录软键盘
                {
                    this.OnKeyDownEvent((EventClass.DownCommand), string.Empty);
                    e.Handled = true;
                }
                else if (e.KeyData == KeyConfig.keys[14].Key.KeyData)//返回行首软键盘
                {
                    this.GoToLineHome(tb as TextBoxBase);
                }
                else if (e.KeyData == KeyConfig.keys[15].Key.KeyData)//返回行尾软键盘
                {
                    this.GoToLineEnd(tb as TextBoxBase);
                }
                else if (e.KeyData == KeyConfig.keys[16].Key.KeyData)//下一行软键盘
                {
                    this.EnterNextLine(tb as TextBoxBase);
                }
                else if (e.KeyData == KeyConfig.keys[17].Key.KeyData)//向上翻页软键盘
                {
                    // A page is the control height in lines, rounded up: 347 / 12 is 28 remainder
                    // 11, which gives 29 wheel steps of MouseWheelLineCount each.
                    int lineCount = this.Height / this.lbWidth.PreferredHeight + (this.Height % this.lbWidth.PreferredHeight == 0 ? 0 : 1);
                    for (int i = 0; i < lineCount; i++)
                    {
                        this.TextBox_MouseWheel(null, new MouseEventArgs(MouseButtons.Middle, 1, 0, 0, 120));
                    }
                }
                else if (e.KeyData == KeyConfig.keys[18].Key.KeyData)//向下翻页软键盘
                {
                    int lineCount = this.Height / this.lbWidth.PreferredHeight + (this.Height % this.lbWidth.PreferredHeight == 0 ? 0 : 1);
                    for (int i = 0; i < lineCount; i++)
                    {
                        this.TextBox_MouseWheel(null, new MouseEventArgs(MouseButtons.Middle, 1, 0, 0, -120));
                    }
                }
                else if (e.KeyData == KeyConfig.keys[19].Key.KeyData)//下选择到行尾软键盘
                {
                    this.SelectToEnd(tb as TextBoxBase);
                }
                else if (e.KeyData == KeyConfig.keys[20].Key.KeyData)//上选择到行首软键盘
                {
                    this.SelectToHome(tb as TextBoxBase);
                }
                else if (e.KeyData == KeyConfig.keys[21].Key.KeyData)//右选一个字符软键盘
                {
                    this.SelectRightChar(tb as TextBoxBase);
                }
                else if (e.KeyData == KeyConfig.keys[22].Key.KeyData)//左选一个字符软键盘
                {
                    this.SelectLeftChar(tb as TextBoxBase);
                }
                else if (e.KeyData == KeyConfig.keys[23].Key.KeyData)//向上选择一行软键盘
                {
                    this.SelectLineUp(tb as TextBoxBase);
                }
                else if (e.KeyData == KeyConfig.keys[24].Key.KeyData)//向下选择一行软键盘
                {
                    this.SelectLineDown(tb as TextBoxBase);
                }
                else if (e.KeyData == KeyConfig.keys[25].Key.KeyData)//删除当前字符软键盘
                {
                    this.DeleteAChar(tb as TextBoxBase);
                }
                else if (e.KeyData == KeyConfig.keys[26].Key.KeyData)//插入一行软键盘
                {
                    this.InsertLine(tb as TextBoxBase);
                }
                else if (e.KeyData == KeyConfig.keys[27].Key.KeyData && this.tbCurrent.Focused)//清空当前行软键盘
                {
                    this.ClearCurrentText();
                }
                else if (e.KeyData == KeyConfig.keys[29].Key.KeyData)//退格软键盘
                {
                    this.BackSpace(tb as TextBoxBase);
                }
            }
        }

        private void mHook_OnMouseActivity(object sender, MouseEventArgs e)
        {
            Point p = new Point(e.X, e.Y);
            object tb = null;
            if (this.tbCurrent.Focused)
                tb = this.tbCurrent;
            else if (this.tbHistroy.Focused)
                tb = this.tbHistroy;
            // The hook reports the middle button, which runs ExcuteCommand on the focused box; when
            // neither box has focus, nothing happens.
            if (tb != null)
                this.ExcuteCommand(tb);
        }

        /// <summary>
        /// 重新定位光标位置，实测此方法能够防止鼠标滚轮导致光标位置改变
        /// </summary>
        public void ReInitPosition()
        {
            // Scrolls to the bottom position, the same value AppendText sets.
            if (this.vsb.Maximum > 0)
                this.vsb.Value = this.vsb.Maximum - this.vsb.LargeChange + 1;
            this.tbCurrent.Focus();
            // TrimEnd with an empty array strips trailing whitespace, so the caret lands after the
            // last non-whitespace character.
            this.tbCurrent.SelectionStart = this.tbCurrent.Text.TrimEnd(new char[0]).Length;
            this.tbCurrent.SelectedText = "";
        }

        /// <summary>
        /// 替换颜色标识
        /// </summary>
        /// <param name="Input">输入字符串</param>
        private void ReplaceColorFlag(ref string Input)
        {
            string m_Input = Input;
            int begin = -1, end = 0;
            byte[] arrBytes = null;
            string resultStr = String.Empty;
            try
            {
                // Works on Default-encoded bytes. [0x1C,'A','B',0x1D] gives begin 0 and end 3; the
                // 2 bytes between them decode to "AB", and the text becomes " AB " with the same
                // byte count.
                byte[] input = System.Text.Encoding.Default.GetBytes(Input);
                for (int i = 0; i < input.Length; i++)
                {
                    if (input[i] == etermRedStart)
                    {
                        input[i] = etermReplaceColor;
                        begin = i;
                    }
                    else if (input[i] == etermRedEnd)
                    {
                        input[i] = etermReplaceColor;
                        end = i;
                        //当开始和结束字符不匹配时就不抓取了
                        if (end > begin && begin >= 0)
                        {
                            // end - begin - 1 leaves out both marker bytes.
                            arrBytes = new byte[end - begin - 1];//获取字符串长度，多-1
                            Array.Copy(input, begin + 1, arrBytes, 0, arrBytes.Length);//拷贝字节数据
                            resultStr = System.Text.Encoding.Default.GetString(arrBytes);
                            // Each marked string is recorded once, however often it appears.
                            if (!this.tbCurrent.RedString.Contains(resultStr))
                            {
                                this.tbCurrent.RedString.Add(resultStr);
                            }
                            
                        }                       
                    }
                }
                // Decodes the bytes with the markers replaced by etermReplaceColor, so the text
                // keeps its layout.
                Input = System.Text.Encoding.Default.GetString(input);
            }
            catch (Exception)
            {
                // Any exception leaves the input exactly as it was passed in.
                Input = m_Input;
            }
            
        }

        /// <summary>
        /// 设置当前文本框的行数
        /// </summary>
        private void ReSetCurrentHeight()
        {
            int heightLine = 0;
            //字符串分割后最后没有字符的时就多了一行，去掉TrimEnd('\\','r','\\','n')，防止填充的提示符让换行增多的情况
            string[] tbCurrentLines = this.tbCurrent.Text.TrimEnd('\\', 'r', '\\', 'n').Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            // Each line takes one row per 80 bytes, rounded up, and an empty line takes one row:
            // lines of 0, 81 and 80 bytes give 1 + 2 + 1 = 4 rows.
            for (int i = 0; i < tbCurrentLines.Length; i++)
            {
                byte[] bytes = System.Text.Encoding.Default.GetBytes(tbCurrentLines[i]);
                if (bytes.Length == 0)
                {
                    heightLine++;
                    continue;
                }
                int index = bytes.Length / 80;//行数
                int index1 = (bytes.Length % 80 == 0 ? 0 : 1);//比如81位除以80的时候
                heightLine += (index + index1);
            }
            // Height is rows times the ruler's line height, which is what the scroll formulas
            // assume.
            this.tbCurrent.Width = this.lbWidth.PreferredWidth;
            this.tbCurrent.Height = this.lbWidth.PreferredHeight * heightLine;
        }

        /// <summary>
        /// 设置历史文本框高度
        /// </summary>
        private void ReSetHistroyHeight()
        {
            // History keeps at most 300 lines.
            int lindes = 300;
            //必须判断字符串不为空，不然以下计算得到的控件高度会为1
            if (!string.IsNullOrEmpty(tbHistroy.Text))
            {
                bool isCut = false;
                //字符串分割后最后没有字符的时就多了一行，去掉TrimEnd('\\','r','\\','n')，防止填充的提示符让换行增多的情况
                string[] tbCurrentLines = this.tbHistroy.Text.TrimEnd('\\', 'r', '\\', 'n').Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                string[] tbLines = new string[lindes];
                iLineHeight = 0;
                // Over the limit, the box is cleared and the last 300 lines are appended back,
                // each with a line break: with 350 lines, copying starts at index 50.
                if (tbCurrentLines.Length > lindes)
                {
                    isCut = true;
                    this.tbHistroy.Clear();
                    Array.Copy(tbCurrentLines, tbCurrentLines.Length - lindes, tbLines, 0, lindes);
                    tbCurrentLines = tbLines;//如果行数多于最大值，则截取最后几行并且赋值为tbCurrentLines
                }
                // Same 80-byte row rule as ReSetCurrentHeight; the total goes into iLineHeight for
                // the scroll bar.
                for (int i = 0; i < tbCurrentLines.Length; i++)
                {
                    byte[] bytes = System.Text.Encoding.Default.GetBytes(tbCurrentLines[i]);
                    if (bytes.Length == 0)
                    {
                        this.iLineHeight++;
                        continue;
                    }
                    int index = bytes.Length / 80;//行数
                    int index1 = (bytes.Length % 80 == 0 ? 0 : 1);//比如81位除以80的时候
                    iLineHeight += (index + index1);
                }
                if (isCut)
                {
                    for (int i = 0; i < tbCurrentLines.Length; i++)
                    {
                        tbHistroy.AppendText(tbCurrentLines[i] + Environment.NewLine);
                    }
                    tbHistroy.Text = tbHistroy.Text.TrimEnd('\\', 'r', '\\', 'n');
                }
            }
            else
                this.iLineHeight = 0;

            this.tbHistroy.Width = this.lbWidth.PreferredWidth;
            // An empty history ends up with height 0, because iLineHeight was reset to 0.
            this.tbHistroy.Height = Convert.ToInt32((this.lbWidth.PreferredHeight + 0F) * this.iLineHeight);
        }

        /// <summary>
        /// 向左选择一个字符
        /// </summary>
        /// <param name="sender">调用对象</param>
        private void SelectLeftChar(TextBoxBase sender)
        {
            this.mHook.isEnable = false;
            if (sendKeysOn)
                SendKeys.SendWait("+{LEFT}");
            this.mHook.isEnable = true;
            return;
        }

        /// <summary>
        /// 向下选择一行
        /// </summary>
        /// <param name="sender">调用对象</param>
        private void SelectLineDown(TextBoxBase sender)
        {
            this.mHook.isEnable = false;
            if (sendKeysOn)
                SendKeys.SendWait("+{DOWN}");
            this.mHook.isEnable = true;
            return;
        }

        /// <summary>
        /// 向上选择一行
        /// </summary>
        /// <param name="sender">调用对象</param>
        private void SelectLineUp(TextBoxBase sender)
        {

            this.mHook.isEnable = false;
            if (sendKeysOn)
                SendKeys.SendWait("+{UP}");
            this.mHook.isEnable = true;
            return;
        }

        /// <summary>
        /// 向右选择一个字符
        /// </summary>
        /// <param name="sender">调用对象</param>
        private void SelectRightChar(TextBoxBase sender)
        {
            this.mHook.isEnable = false;
            if (sendKeysOn)
                SendKeys.SendWait("+{RIGHT}");
            this.mHook.isEnable = true;
            return;
        }

        /// <summary>
        /// 向下选择到行尾
        /// </summary>
        /// <param name="sender">调用对象</param>
        private void SelectToEnd(TextBoxBase sender)
        {
            this.mHook.isEnable = false;
            if (sendKeysOn)
                SendKeys.SendWait("+{END}");
            this.mHook.isEnable = true;
            return;
        }

        /// <summary>
        /// 向上选择到行首
        /// </summary>
        /// <param name="sender">调用对象</param>
        private void SelectToHome(TextBoxBase sender)
        {
            this.mHook.isEnable = false;
            if (sendKeysOn)
                SendKeys.SendWait("+{HOME}");
            this.mHook.isEnable = true;
        }

        /// <summary>
        /// 获取焦点处理函数
        /// </summary>
        private void tbCurrent_GotFocus(object sender, EventArgs e)
        {
            // Focus on history turns on both hook flags; tbHistroy_LostFocus turns them off again.
            if ((sender as TextBox).Name == "tbHistroy")
            {
                this.mHook.isMouseEnable = true;
                this.mHook.isEnable = true;
            }
            // The caret is 2 pixels wide normally and one eightieth of the ruler width in insert
            // mode, and always one line high.
            int width = 2;
            if (this.isIns)
                width = this.lbWidth.PreferredWidth / 80;//获取插入模式指针宽度
            CreateCaret((sender as TextBoxBase).Handle, System.IntPtr.Zero, width, this.lbWidth.PreferredHeight);
            ShowCaret((sender as TextBoxBase).Handle);
        }

        /// <summary>
        /// 按键按下执行处理函数
        /// </summary>
        private void tbCurrent_KeyDown(object sender, KeyEventArgs e)
        {
            Point cretPoint;
            int index;
            int count = 0;
            if (this.isIns)
                count = 2;//输入提示符的长度
            if (e.KeyData == Keys.Up && (int)Control.ModifierKeys == 0 && (sender as TextBox).Name != "tbHistroy")
            {
                isCurrentTop = false;
                GetCaretPos(out cretPoint);
                index = (sender as TextBoxBase).GetCharIndexFromPosition(cretPoint);
                if ((sender as TextBoxBase).GetLineFromCharIndex(index) == 0)
                {
                    isCurrentTop = true;
                }
            }
            else if (e.KeyData == Keys.Down && (int)Control.ModifierKeys == 0 && (sender as TextBox).Name == "tbHistroy")
            {
                isHistroyBottom = false;
                GetCaretPos(out cretPoint);
                index = (sender as TextBoxBase).GetCharIndexFromPosition(cretPoint);
                int line = (sender as TextBoxBase).GetLineFromCharIndex(index);
                int lastLine = (sender as TextBoxBase).GetLineFromCharIndex((sender as TextBoxBase).Text.Length);
                lastLine = lastLine >= (sender as TextBoxBase).Lines.Length ? lastLine : (sender as TextBoxBase).Lines.Length;
                if (line == lastLine - 1)
                {
                    isHistroyBottom = true;
                }
            }
            else if (e.KeyData == Keys.F4 && (int)Control.ModifierKeys == 0)
            {
                // F4 with no modifier clears the current box, the same as key slot 1.
                ClearCurrentText();
            }
            else if (e.KeyData == Keys.F5 && (int)Control.ModifierKeys == 0)
            {
                // F5 and F6 with no modifiers send PNCommand and PBCommand with no command text.
                this.OnKeyDownEvent((EventClass.PNCommand), string.Empty);
            }
            else if (e.KeyData == Keys.F6 && (int)Control.ModifierKeys == 0)
            {
                this.OnKeyDownEvent((EventClass.PBCommand), string.Empty);
            }
            else if (e.KeyData == KeyConfig.keys[11].Key.KeyData && (sender as TextBox).Name == "tbHistroy")
            {
                // In history, the execute slot is handled here; in the current box it goes through
                // the hook callback.
                ExcuteCommand(sender);
            }
            else if (e.KeyData == KeyConfig.keys[0].Key.KeyData && (sender as TextBox).Name == "tbHistroy")
            {
                (sender as TextBoxBase).SelectionLength = count;
                (sender as TextBoxBase).SelectedText = strPrompt;
            }
            else if (e.Control && (
                e.KeyCode == Keys.D0
                || e.KeyCode == Keys.D1
                || e.KeyCode == Keys.D2
                || e.KeyCode == Keys.D3
                || e.KeyCode == Keys.D4
                || e.KeyCode == Keys.D5
                || e.KeyCode == Keys.D6
                || e.KeyCode == Keys.D7
                || e.KeyCode == Keys.D8
                || e.KeyCode == Keys.D9
                || e.KeyCode == Keys.F1
                || e.KeyCode == Keys.F2
                || e.KeyCode == Keys.F3
                || e.KeyCode == Keys.F4
                || e.KeyCode == Keys.F5
                || e.KeyCode == Keys.F6
                || e.KeyCode == Keys.F7
                || e.KeyCode == Keys.F8
                || e.KeyCode == Keys.F9
                || e.KeyCode == Keys.F10))
            {
                // Ctrl with a digit or with F1 to F10 raises BatchCommand with the key name, such
                // as "D3" or "F7", then redraws the prompt.
                this.OnKeyDownEvent((EventClass.BatchCommand), e.KeyCode.ToString());
                if (sender is ExTextBox)
                    (sender as ExTextBox).DrawPrompt();
                if (sender is ExTextBoxOnlyPrompt)
                    (sender as ExTextBoxOnlyPrompt).DrawPrompt();//单纯使得红色光标重新绘制也是画在滞后一个字符上

            }
            else if (e.KeyData == KeyConfig.keys[1].Key.KeyData)//清除当前行软键盘
            {
                ClearCurrentText();
            }
            else if (e.KeyData == KeyConfig.keys[28].Key.KeyData && (sender as TextBox).Name != "tbHistroy")
            {

                // Works on a scratch copy: the span from the caret line's first character to the
                // next line's first character is replaced by spaces, keeping its line break, and the
                // result is assigned back in one step with the caret index restored.
                TextBox TB = new TextBox();
                TB.Text = (sender as TextBoxBase).Text;
                Point position;
                GetCaretPos(out position);
                int cursorPosition = (sender as TextBoxBase).GetCharIndexFromPosition(position);//当前光标位置
                int promtPositionStart = (sender as TextBoxBase).GetFirstCharIndexOfCurrentLine();//当前光标位置的上一个回车符后一个字符位置
                int promtPositionEnd = ((sender as TextBoxBase).GetFirstCharIndexFromLine((((sender as TextBoxBase).GetLineFromCharIndex(cursorPosition)) + 1)));//当前光标位置的下一个回车符后一个字符位置
                TB.Select(promtPositionStart, promtPositionEnd - promtPositionStart);  //选中下一行的位置 
                StringBuilder emptyChars = new StringBuilder();
                for (int i = 0; i < promtPositionEnd - promtPositionStart; i++)
                {
                    emptyChars.Append(TB.SelectedText[i] == '\r' || TB.SelectedText[i] == '\n' ? TB.SelectedText[i] : ' ');
                }
                TB.SelectedText = (emptyChars.ToString());//替换从开始到结束的所有值
                (sender as TextBoxBase).Text = TB.Text;//赋值替换后的文本          
                (sender as TextBoxBase).Select(cursorPosition, 0);//光标到最后还是提示符之后
            }
        }

        /// <summary>
        /// 按键处理函数
        /// </summary>
        private void tbCurrent_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key character 3 leaves the selection and text as they are.
            if (e.KeyChar == 3)
                return;
            // Key character 20 copies the selection to the clipboard and then removes it.
            if (e.KeyChar == 20)
            {
                if ((sender as TextBoxBase).SelectionLength > 0)
                    Clipboard.SetText((sender as TextBoxBase).SelectedText);//复制+剪切
                (sender as TextBoxBase).SelectedText = string.Empty;
            }
            else if ((sender as TextBoxBase).SelectionLength > 1 && e.KeyChar != 8 && e.KeyChar != 27)//选取多个字符后的非退格键和非Esc键的处理，说明：8是退格键ASCII编码，27是ESC键ASCII编码
            {
                // With several characters selected, a key other than Backspace or Esc first clears
                // the selection, but only in insert mode.
                if (isIns)
                    (sender as TextBoxBase).SelectedText = string.Empty;
            }
            else
            {
                (sender as TextBoxBase).SelectionLength = 0; //只要输入了值，插入点后的第一个值就会被选中，取消选中
                if (isIns)
                    (sender as TextBoxBase).SelectionLength = 0;
            }
        }

        /// <summary>
        /// 按键抬起事件处理函数
        /// </summary>
        private void tbCurrent_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == KeyConfig.keys[31].Key.KeyData)//插入键软键盘
            {
                // Each press toggles insert mode, and the caret is recreated at the width for the
                // new mode; ShowCaret at the end makes it visible.
                this.isIns = !this.isIns;
                int width = 2;
                if (this.isIns)
                    width = this.lbWidth.PreferredWidth / 80;//获取插入模式指针宽度
                CreateCaret((sender as TextBoxBase).Handle, System.IntPtr.Zero, width, this.lbWidth.PreferredHeight);
            }
            else
            {
                Point cretPoint;
                int count;
                if (e.KeyData == Keys.Up && (int)Control.ModifierKeys == 0 && (sender as TextBox).Name != "tbHistroy")
                {
                    if (this.isCurrentTop)
                    {
                        if (this.tbHistroy == null || this.tbHistroy.Lines == null || this.tbHistroy.Lines.Length == 0)
                            return;
                        // Keeps the caret column when moving up into history. If the trimmed
                        // history is 100 long, its last line is 20 long and the column is 5, the
                        // caret goes to 100 - 20 + 5 = 85; a column past the last line's length
                        // goes to 100.
                        int startIndex = this.tbCurrent.SelectionStart;
                        this.tbHistroy.Focus();
                        if (startIndex > this.tbHistroy.Lines[this.tbHistroy.Lines.Length - 1].Length)
                            this.tbHistroy.SelectionStart = this.tbHistroy.Text.TrimEnd(new char[0]).Length;
                        else
                            this.tbHistroy.SelectionStart = this.tbHistroy.Text.TrimEnd(new char[0]).Length - this.tbHistroy.Lines[this.tbHistroy.Lines.Length - 1].Length + startIndex;
                        this.tbHistroy.SelectedText = "";
                        // When the history box ends at the control's top edge, it is scrolled one
                        // wheel step so the caret line comes into view.
                        if (this.tbHistroy.Bottom == 0)
                            this.TextBox_MouseWheel(null, new MouseEventArgs(MouseButtons.Middle, 1, 0, 0, 120));
                    }
                }
                else if (e.KeyData == Keys.Up && (int)Control.ModifierKeys == 0 && (sender as TextBox).Name == "tbHistroy")
                {
                    GetCaretPos(out cretPoint);
                    // Bottom + caret Y <= Height means the caret's Y position in control
                    // coordinates is at or above 0, so one wheel step scrolls it into view.
                    if (this.tbHistroy.Bottom + cretPoint.Y <= this.tbHistroy.Height)
                        this.TextBox_MouseWheel(null, new MouseEventArgs(MouseButtons.Middle, 1, 0, 0, 120));
                }
                else if (e.KeyData == Keys.Down && (int)Control.ModifierKeys == 0 && (sender as TextBox).Name == "tbHistroy")
                {
                    if (this.isHistroyBottom)
                    {
                        // emptyLeft is the caret's column on the last history line; the caret goes
                        // to that column on the current box's first line, limited to that line's
                        // length.
                        int emptyLeft = this.tbHistroy.Lines[this.tbHistroy.Lines.Length - 1].Length - (this.tbHistroy.Text.TrimEnd(new char[0]).Length - this.tbHistroy.SelectionStart);
                        this.tbCurrent.Focus();
                        if (emptyLeft > this.tbCurrent.Lines[0].Length)
                            this.tbCurrent.SelectionStart = this.tbCurrent.Lines[0].Length;
                        else
                            this.tbCurrent.SelectionStart = emptyLeft;
                        this.tbCurrent.SelectedText = "";
                    }
                }
                else if (e.KeyData == KeyConfig.keys[17].Key.KeyData && (sender as TextBox).Name == "tbHistroy")//向上翻页软键盘
                {
                    // Page keys in history scroll by a screen of wheel steps, the same count the
                    // hook callback uses.
                    count = this.Height / this.lbWidth.PreferredHeight + (this.Height % this.lbWidth.PreferredHeight == 0 ? 0 : 1);
                    for (int i = 0; i < count; i++)
                    {
                        this.TextBox_MouseWheel(null, new MouseEventArgs(MouseButtons.Middle, 1, 0, 0, 120));
                    }
                }
                else if (e.KeyData == KeyConfig.keys[18].Key.KeyData && (sender as TextBox).Name == "tbHistroy")//向下翻页软键盘
                {
                    count = this.Height / this.lbWidth.PreferredHeight + (this.Height % this.lbWidth.PreferredHeight == 0 ? 0 : 1);
                    for (int i = 0; i < count; i++)
                    {
                        this.TextBox_MouseWheel(null, new MouseEventArgs(MouseButtons.Middle, 1, 0, 0, -120));
                    }
                }
            }
            // Runs for every key release so the caret made by CreateCaret, which starts hidden, is
            // shown.
            ShowCaret((sender as TextBoxBase).Handle);
        }

        /// <summary>
        /// 文本变更事件
        /// </summary>
        private void tbCurrent_TextChanged(object sender, EventArgs e)
        {
            // Removes every character code 4 and puts the caret at the start of the line after the
            // last non-whitespace text. Assigning Text raises this event again, but the second
            // pass finds no such character and stops.
            if (this.tbCurrent.Text.Contains(((char)4).ToString()))
            {
                this.tbCurrent.Text = this.tbCurrent.Text.Replace(((char)4).ToString(), string.Empty);
                int curLine = this.tbCurrent.GetLineFromCharIndex(this.tbCurrent.Text.TrimEnd(new char[0]).Length);
                int curLineFirstChar = this.tbCurrent.GetFirstCharIndexFromLine(curLine + 1);
                // With no line after it, the caret goes to the end of the text.
                if (curLineFirstChar < 0)
                    curLineFirstChar = this.tbCurrent.TextLength;
                this.tbCurrent.Select(curLineFirstChar, 0);
            }
        }

        /// <summary>
        /// 文本框失去焦点
        /// </summary>
        private void tbHistroy_LostFocus(object sender, EventArgs e)
        {
            // The mouse flag is always turned off; the key flag stays on only while the current
            // box has focus.
            this.mHook.isMouseEnable = false;
            if (!this.tbCurrent.Focused)
                this.mHook.isEnable = false;
        }

        /// <summary>
        /// 滚轮排定处理函数
        /// </summary>
        private void TextBox_MouseWheel(object sender, MouseEventArgs e)
        {
            // Only deltas of exactly +120 and -120 are handled. Each moves by MouseWheelLineCount
            // and stops at Minimum or at Maximum - LargeChange + 1, the highest reachable value.
            if (e.Delta == 120 && this.vsb.Value > this.vsb.Minimum)
            {
                if (this.vsb.Value - this.MouseWheelLineCount > this.vsb.Minimum)
                    this.vsb.Value -= this.MouseWheelLineCount;
                else
                    this.vsb.Value = this.vsb.Minimum;
            }
            else if (e.Delta == -120 && this.vsb.Value < this.vsb.Maximum - this.vsb.LargeChange + 1)
            {
                if (this.vsb.Value + this.MouseWheelLineCount < this.vsb.Maximum - this.vsb.LargeChange + 1)
                    this.vsb.Value += this.MouseWheelLineCount;
                else
                    this.vsb.Value = this.vsb.Maximum - this.vsb.LargeChange + 1;
            }
        }

        /// <summary>
        /// UC_RichTextBox加载处理函数
        /// </summary>
        private void UC_RichTextBox_Load(object sender, EventArgs e)
        {
            // These fixed colours replace the history colours set in the designer when the control
            // loads.
            this.HistroyCommandBackColor = Color.FromArgb(100, 100, 100);
            this.HistroyCommandFontColor = Color.FromArgb(198, 206, 95);
            this.lbWidth.Font = this.tbHistroy.Font;
            // Both boxes are set to the ruler's preferred width.
            this.tbCurrent.Width = this.tbHistroy.Width = this.lbWidth.PreferredWidth;//获取宽度本来应该80字符时，但是提示符填充空白的时候没有加上，故要增加一个空行不然出现滚动条
            this.ReSetHistroyHeight();
            // The current box starts with 24 prompt lines and the caret at 0.
            this.tbCurrent.Text = this.sbSpaceLong.ToString();
            this.ReSetCurrentHeight();
            this.tbHistroy.MouseWheel += new MouseEventHandler(this.TextBox_MouseWheel);
            this.tbCurrent.MouseWheel += new MouseEventHandler(this.TextBox_MouseWheel);
            // History is placed fully above the visible area, directly over the current box.
            this.tbHistroy.Location = new Point(0, -this.tbHistroy.Height);
            this.tbCurrent.Location = new Point(0, 0);
            this.tbCurrent.Select(0, 0);
            // Installed only after the boxes are laid out; DestroyHandle removes it.
            this.mHook.InstallHook();
        }

        /// <summary>
        /// UC_RichTextBox改变大小处理函数
        /// </summary>
        private void UC_RichTextBox_SizeChanged(object sender, EventArgs e)
        {
            // Minimum is either 1 or at least one below zero, because the division rounds toward
            // zero and 1 is then subtracted, so the sign term in the next line never divides by
            // zero.
            if (this.tbCurrent.Height > this.Height)
                this.vsb.Minimum = (this.Height - this.tbCurrent.Height) / this.lbWidth.PreferredHeight - 1;
            else
                this.vsb.Minimum = 1;
            this.tbCurrent.Location = new Point(0, (Math.Abs(this.vsb.Minimum) - 1) * (this.vsb.Minimum / Math.Abs(this.vsb.Minimum)) * this.lbWidth.PreferredHeight + Convert.ToInt32((this.vsb.Maximum - this.vsb.LargeChange + 1 - this.vsb.Value) * (this.lbWidth.PreferredHeight + 0F)));
            // History sits directly above the current box, pinned at 0 when the box's top is lower
            // than history's height.
            if (this.tbCurrent.Top - this.tbHistroy.Height > 0)
                this.tbHistroy.Location = new Point(0, 0);
            else
                this.tbHistroy.Location = new Point(0, this.tbCurrent.Top - this.tbHistroy.Height);
        }

        /// <summary>
        /// 滚动处理函数
        /// </summary>
        private void vsb_Scroll(object sender, ScrollEventArgs e)
        {
            // Ignored while AppendText is rebuilding the screen.
            if (this.isScroll)
            {
                if (this.tbCurrent.Height > this.Height)
                    this.vsb.Minimum = (this.Height - this.tbCurrent.Height) / this.lbWidth.PreferredHeight - 1;
                else
                    this.vsb.Minimum = 1;
                // Uses e.NewValue because the scroll bar's Value has not yet changed when Scroll
                // is raised; otherwise the same layout as vsb_ValueChanged.
                this.tbCurrent.Location = new Point(0, (Math.Abs(this.vsb.Minimum) - 1) * (this.vsb.Minimum / Math.Abs(this.vsb.Minimum)) * this.lbWidth.PreferredHeight + Convert.ToInt32((this.vsb.Maximum - this.vsb.LargeChange + 1 - e.NewValue) * (this.lbWidth.PreferredHeight + 0F)));
                if (this.tbCurrent.Top - this.tbHistroy.Height > 0)
                    this.tbHistroy.Location = new Point(0, 0);
                else
                    this.tbHistroy.Location = new Point(0, this.tbCurrent.Top - this.tbHistroy.Height);
            }
        }

        /// <summary>
        /// 滚动条数值改变处理函数
        /// </summary>
        private void vsb_ValueChanged(object sender, EventArgs e)
        {
            // Same layout as the size handler, run each time the scroll bar value changes,
            // including when AppendText sets it.
            if (this.tbCurrent.Height > this.Height)
                this.vsb.Minimum = (this.Height - this.tbCurrent.Height) / this.lbWidth.PreferredHeight - 1;
            else
                this.vsb.Minimum = 1;
            this.tbCurrent.Location = new Point(0, (Math.Abs(this.vsb.Minimum) - 1) * (this.vsb.Minimum / Math.Abs(this.vsb.Minimum)) * this.lbWidth.PreferredHeight + Convert.ToInt32((this.vsb.Maximum - this.vsb.LargeChange + 1 - this.vsb.Value) * (this.lbWidth.PreferredHeight + 0F)));
            if (this.tbCurrent.Top - this.tbHistroy.Height > 0)
                this.tbHistroy.Location = new Point(0, 0);
            else
                this.tbHistroy.Location = new Point(0, this.tbCurrent.Top - this.tbHistroy.Height);
        }

        /// <summary>
        /// 背景颜色属性
        /// </summary>
        public Color BackColorEx
        {
            get
            {
                // The getter reads back from the current box, so the field always matches what is
                // shown.
                this.backColor = this.tbCurrent.BackColor;
                return this.backColor;
            }
            set
            {
                this.backColor = value;
                this.tbCurrent.BackColor = value;
                this.splitMain.Panel1.BackColor = value;
            }
        }

        /// <summary>
        /// 字体属性
        /// </summary>
        public Font FontEx
        {
            get
            {
                return this.tbHistroy.Font;
            }
            set
            {
                // The ruler must get the new font too, because every height and position is
                // computed from its metrics.
                this.tbCurrent.Font = this.tbHistroy.Font = this.lbWidth.Font = value;
                this.ReSetHistroyHeight();
                this.ReSetCurrentHeight();
                // Called with null arguments, which it does not read, to re-position both boxes
                // for the new line height.
                this.vsb_ValueChanged(null, null);
            }
        }

        /// <summary>
        /// 前景颜色属性
        /// </summary>
        public Color ForeColorEx
        {
            get
            {
                // Only the current box's colour is read and set; history has its own property.
                this.foreColor = this.tbCurrent.ForeColor;
                return this.tbCurrent.ForeColor;
            }
            set
            {
                this.foreColor = value;
                this.tbCurrent.ForeColor = value;
            }
        }

        /// <summary>
        /// 历史区域背景色
        /// </summary>
        public Color HistroyCommandBackColor
        {
            get
            {
                return this.selBackColor;
            }
            set
            {
                // Applies to the history box only; the Load handler overwrites it with a fixed
                // colour.
                this.selBackColor = value;
                this.tbHistroy.BackColor = value;
            }
        }

        /// <summary>
        /// 历史区域前景色
        /// </summary>
        public Color HistroyCommandFontColor
        {
            get
            {
                return this.selForeColor;
            }
            set
            {
                this.selForeColor = value;
                this.tbHistroy.ForeColor = value;
            }
        }

        /// <summary>
        /// 鼠标轮数
        /// </summary>
        public int MouseWheelLineCount
        {
            get
            {
                return this.vsb.SmallChange;
            }
            set
            {
                // Each wheel step moves the scroll bar by SmallChange. LargeChange is raised to
                // match when it would be smaller.
                this.vsb.SmallChange = value;
                if (this.vsb.LargeChange < this.vsb.SmallChange)
                    this.vsb.LargeChange = this.vsb.SmallChange;
            }
        }
    }
}
