/*
 * Shows a looping progress bar as a wait indicator, either embedded in a given parent control or
 * as a centred top-level window. One static instance exists at a time: each open call first closes
 * the previous one. A background thread steps the bar and passes each value to the UI thread with
 * BeginInvoke.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace GARVENEX.CommonObject.Control
{
    public class MyProgressForm : Form
    {
        private IContainer components;
        private ProgressBar progressBar1;
        /// <summary>
        /// The one active wait form. CloseWaitForm closes it and sets it back to null.
        /// </summary>
        private static MyProgressForm progressForm;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MyProgressForm()
        {
            components = null;
            InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private MyProgressForm(string titleTxt)
        {
            components = null;
            InitializeComponent();
            // The form starts as non-top-level so it can be added to a parent's Controls. The open
            // call switches it to top-level when no parent is given.
            TopLevel = false;
            Text = titleTxt;
            var thread = new Thread(Send);
            thread.IsBackground = true;
            thread.Start();
        }

        private delegate void ProgressBarShow(int i);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Send()
        {
            var value = 0;
            // BeginInvoke needs a window handle, so the thread polls until one exists, or stops if
            // the form is disposed first.
            while (!IsHandleCreated && !IsDisposed)
                Thread.Sleep(100);
            // The value wraps from 100 to 0, so the loop runs until the form is disposed. Each cycle takes about 10
            // seconds at 100 ms per step.
            while (value < 100 && !IsDisposed)
            {
                ShowPro(value);
                value++;
                Thread.Sleep(100);
                if (value == 100)
                    value = 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowPro(int value)
        {
            // Calls from the background thread are re-posted to the UI thread. An
            // InvalidOperationException, such as one raised when the handle has been destroyed, is
            // ignored.
            if (InvokeRequired)
            {
                try
                {
                    BeginInvoke(new ProgressBarShow(ShowPro), value);
                }
                catch (InvalidOperationException)
                {
                }
            }
            else
            {
                progressBar1.Value = value;
            }
        }

        /// <summary>
        /// Looks up the parent by form name in Application.OpenForms. If no open form has that
        /// name, the lookup yields null and the wait form opens centred on screen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenWaitFormOperate(string formName, string msg)
        {
            CloseWaitForm();
            var current = Application.OpenForms[formName];
            OpenWaitFormOperate(current, msg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CloseWaitForm()
        {
            if (progressForm != null)
            {
                progressForm.Close();
                progressForm = null;
            }
        }

        /// <summary>
        /// The message becomes the window caption. With a parent of width 800, and assuming the
        /// wait form is 400 wide, it sits at x = 400 - 200 = 200, one third of the way down the
        /// parent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenWaitFormOperate(System.Windows.Forms.Control findForm, string msg)
        {
            CloseWaitForm();
            progressForm = new MyProgressForm(msg);
            if (findForm != null)
            {
                findForm.Controls.Add(progressForm);
                var width = findForm.Size.Width;
                var height = findForm.Size.Height;
                progressForm.Location = new Point((width/2) - (progressForm.Size.Width/2), height/3);
            }
            else
            {
                progressForm.TopLevel = true;
                progressForm.StartPosition = FormStartPosition.CenterScreen;
            }
            progressForm.BringToFront();
            progressForm.Show();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            progressBar1 = new ProgressBar();
            SuspendLayout();
            progressBar1.Location = new Point(10, 11);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new Size(365, 23);
            progressBar1.TabIndex = 1;
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(385, 45);
            Controls.Add(progressBar1);
            Name = "MyProgressForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "加载中";
            ResumeLayout(false);
        }
    }
}
