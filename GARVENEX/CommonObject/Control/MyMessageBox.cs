/*
 * Shows short messages in a single reused modal dialog and queues any that arrive while it is
 * open. The two- and one-argument Show calls trim the text, add a caption/text pair to a static
 * list, and open the dialog only when it is not already visible. The private Show takes the first
 * entry, sizes the text box with SetFormSize, and blocks in ShowDialog. Each time the user closes
 * the dialog, OnClosing loads the next queued entry and cancels the close, so the dialog stays up
 * until the list is empty. The overloads that take buttons pass straight to the standard
 * MessageBox and skip the queue.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;

namespace GARVENEX.CommonObject.Control
{
    /// <summary>
    /// MyMessageBox
    /// </summary>
    public class MyMessageBox : Form
    {
        /// <summary>
        /// Backing field for Instance, which creates it on first use and again after the form is
        /// disposed.
        /// </summary>
        private static MyMessageBox _instance; 
        private Button btOK;
        /// <summary>
        /// Text length, in GetStrCount units, that one line of the box holds; SetFormSize and
        /// AddSpace measure against it.
        /// </summary>
        private static int centerTextCount = 50;
        private IContainer components = null;
        /// <summary>
        /// Pending messages as two-element arrays: index 0 is the window caption and index 1 is the
        /// body text, oldest first.
        /// </summary>
        private static List<string[]> messageInfoList = new List<string[]>();
        private Panel panel1;
        private RichTextBox rtbMessageContent;


        /// <summary>
        /// Win32 call that hides the text caret of a window handle, used so the read-only box shows
        /// no cursor.
        /// </summary>
        [DllImport("user32", EntryPoint = "HideCaret")]
        private static extern bool HideCaret(IntPtr hWnd);
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MyMessageBox()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Builds the left padding that centres a one-line message: (50 - length) / 2 - 3 spaces,
        /// so a length of 20 gives 12 spaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string AddSpace(int ContentLength)
        {
            string str = string.Empty;
            // When the length is 44 or more, the bound is zero or negative, so an empty string
            // comes back.
            for (int i = 0; i < ((centerTextCount - ContentLength) / 2) - 3; i++)
            {
                str = str + " ";
            }
            return str;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Measures text in half-width units: each character outside 0x00–0xFF counts twice, so
        /// "ab" plus two CJK characters counts 4 + 2 = 6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int GetStrCount(string inputStr)
        {
            if (!string.IsNullOrEmpty(inputStr))
            {
                return (Regex.Matches(inputStr, @"[^\x00-\xff]").Count + inputStr.Length);
            }
            // Null or empty text counts as exactly one full line. SetFormSize then treats it as
            // longer than a single line.
            return centerTextCount;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.btOK = new Button();
            this.rtbMessageContent = new RichTextBox();
            this.panel1 = new Panel();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.btOK.DialogResult = DialogResult.Cancel;
            this.btOK.Location = new Point(124, 160);
            this.btOK.Name = "btOK";
            this.btOK.Size = new Size(0x56, 0x17);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "确 定";
            this.btOK.UseVisualStyleBackColor = true;
            this.rtbMessageContent.BorderStyle = BorderStyle.None;
            this.rtbMessageContent.Dock = DockStyle.Bottom;
            this.rtbMessageContent.Location = new Point(0, 0x18);
            this.rtbMessageContent.Name = "rtbMessageContent";
            this.rtbMessageContent.ReadOnly = true;
            this.rtbMessageContent.Size = new Size(0x135, 0x7c);
            this.rtbMessageContent.TabIndex = 2;
            this.rtbMessageContent.Text = "";
            this.rtbMessageContent.KeyDown += new KeyEventHandler(this.rtbMessageContent_KeyDown);
            this.rtbMessageContent.MouseDown += new MouseEventHandler(this.rtbMessageContent_MouseDown);
            this.panel1.Controls.Add(this.rtbMessageContent);
            this.panel1.Location = new Point(25, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x135, 0x94);
            this.panel1.TabIndex = 3;
            base.AcceptButton = this.btOK;
            base.CancelButton = this.btOK;
            base.ClientSize = new Size(0x15a, 0xc4);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.btOK);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "MyMessageBox";
            base.ShowIcon = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "MessageBox";
            this.panel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Runs on every close request, while the dialog is already modal. If messages are waiting,
        /// it replaces the caption and text with the next one and keeps the window open.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnClosing(CancelEventArgs e)
        {
            if (messageInfoList.Count > 0)
            {
                Instance.Text = messageInfoList[0][0];
                Instance.rtbMessageContent.Text = messageInfoList[0][1];
                SetFormSize();
                messageInfoList.RemoveAt(0);
                // Cancelling is what keeps ShowDialog from returning until the last queued message
                // has been dismissed.
                e.Cancel = true;
            }
            else
            {
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Hides the caret again after a key press, because focus and clicks in the box bring it
        /// back. Any failure is ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rtbMessageContent_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                HideCaret(this.rtbMessageContent.Handle);
            }
            catch{ }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rtbMessageContent_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                HideCaret(this.rtbMessageContent.Handle);
            }
            catch { }
        }

        /// <summary>
        /// Chooses one of four text-box heights from the measured length: under one line, under
        /// two, under three, or longer. Text with any CR or LF always takes the tallest height.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetFormSize()
        {
            if ((GetStrCount(Instance.rtbMessageContent.Text) < centerTextCount) && !Regex.IsMatch(Instance.rtbMessageContent.Text, @"[\r\n]"))
            {
                Instance.rtbMessageContent.Height = 0x54;
                // Only the single-line case gets real centring here. In the under-three-lines
                // branch, AddSpace adds nothing because the length is already past 44.
                Instance.rtbMessageContent.Text = AddSpace(GetStrCount(Instance.rtbMessageContent.Text)) + Instance.rtbMessageContent.Text;
            }
            else if ((GetStrCount(Instance.rtbMessageContent.Text) < (centerTextCount * 2)) && !Regex.IsMatch(Instance.rtbMessageContent.Text, @"[\r\n]"))
            {
                Instance.rtbMessageContent.Height = 0x5f;
            }
            else if ((GetStrCount(Instance.rtbMessageContent.Text) < (centerTextCount * 3)) && !Regex.IsMatch(Instance.rtbMessageContent.Text, @"[\r\n]"))
            {
                Instance.rtbMessageContent.Height = 0x6f;
                Instance.rtbMessageContent.Text = AddSpace(GetStrCount(Instance.rtbMessageContent.Text)) + Instance.rtbMessageContent.Text;
            }
            else
            {
                Instance.rtbMessageContent.Height = 0x89;
            }
        }

        /// <summary>
        /// Takes the first queued entry before showing the dialog, so OnClosing sees only the
        /// messages queued after it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Show()
        {
            if (messageInfoList.Count > 0)
            {
                Instance.Text = messageInfoList[0][0];
                Instance.rtbMessageContent.Text = messageInfoList[0][1];
                messageInfoList.RemoveAt(0);
            }
            else
            {
                return;
            }
            SetFormSize();
            // Blocks until OnClosing allows the close, which happens only once the list is empty.
            Instance.ShowDialog();
            Instance.BringToFront();
        }

        /// <summary>
        /// Shows text under the fixed caption "MessageBox". Any exception, including one from null
        /// text, is swallowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Show(string text)
        {
            try
            {
                string str;
                // Text that starts with a signed four-digit code, optionally in brackets (for
                // example "[+1234] rest"), is cut down to just that code ("[+1234]").
                if (Regex.IsMatch(text, @"^\[{0,1}[+-]{1}\d{4}\]{0,1}"))
                {
                    str = Regex.Match(text, @"^\[{0,1}[+-]{1}\d{4}\]{0,1}").Value;
                    if (!string.IsNullOrEmpty(str))
                    {
                        text = str;
                    }
                }
                else if ((text.IndexOf(':') > -1) && ((text.IndexOf(':') + 3) < text.Length))
                {
                    // Otherwise, the colon and the two characters after it are dropped. For "E:
                    // msg", IndexOf gives 1, so the text becomes "msg".
                    text = text.Substring(text.IndexOf(':') + 3);
                }
                // While the dialog is open, the message is only queued; the open dialog shows it
                // when the user closes the current one.
                if (Instance.Visible)
                {
                    string[] item = new string[] { "MessageBox", text };
                    messageInfoList.Add(item);
                }
                else
                {
                    string[] strArray2 = new string[] { "MessageBox", text };
                    messageInfoList.Add(strArray2);
                    Show();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same trimming and queueing as Show(string), but with the caller's caption.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Show(string text, string caption)
        {
            try
            {
                string str;
                if (Regex.IsMatch(text, @"^\[{0,1}[+-]{1}\d{4}\]{0,1}"))
                {
                    str = Regex.Match(text, @"^\[{0,1}[+-]{1}\d{4}\]{0,1}").Value;
                    if (!string.IsNullOrEmpty(str))
                    {
                        text = str;
                    }
                }
                else if ((text.IndexOf(':') > -1) && ((text.IndexOf(':') + 3) < text.Length))
                {
                    text = text.Substring(text.IndexOf(':') + 3);
                }
                if (Instance.Visible)
                {
                    string[] item = new string[] { caption, text };
                    messageInfoList.Add(item);
                }
                else
                {
                    string[] strArray2 = new string[] { caption, text };
                    messageInfoList.Add(strArray2);
                    Show();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Delegates to the system MessageBox so the caller gets a button result. If it throws, the
        /// result is Cancel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            try
            {
                return MessageBox.Show(text, caption, buttons);
            }
            catch
            {
                return DialogResult.Cancel;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            try
            {
                return MessageBox.Show(text, caption, buttons, icon);
            }
            catch
            {
                return DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Lazily created shared form. A fresh one is built if the old one was disposed, so callers
        /// never get a disposed form.
        /// </summary>
        public static MyMessageBox Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((_instance == null) || _instance.IsDisposed)
                {
                    _instance = new MyMessageBox();
                }
                return _instance;
            }
        }
    }
}
