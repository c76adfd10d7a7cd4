/*
 * Shows one shared wait window with a looping progress bar, either placed inside a given control
 * or centred on screen. Each OpenWaitFormOperate call closes any window already open, builds a new
 * one, positions it and shows it. CloseWaitForm closes the window and clears the static reference.
 * The bar is moved by a Windows Forms timer whose Tick runs on the UI thread, so the handler sets
 * the bar directly.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace GARVENEX.CommonObject.Control
{
    /// <summary>
    /// Wait window whose bar is driven by a UI-thread timer, so no invoke is needed.
    /// </summary>
    public class ProgressForm : Form
    {
        private IContainer components;
        private ProgressBar progressBar1;
        /// <summary>
        /// The single shared instance, replaced on each open call after the previous one is closed.
        /// </summary>
        private static ProgressForm progressForm;
        private Timer tmProgress;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ProgressForm(string titleTxt)
        {
            components = null;
            InitializeComponent();
            // Not top-level, so it can be added to another control's Controls collection. The
            // screen-centred path sets it back to true.
            TopLevel = false;
            Text = titleTxt;
            // Default interval is 100 ms, and twenty steps of 5 make one loop of about 2 seconds.
            tmProgress.Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CloseWaitForm()
        {
            // Closing disposes the form, and with it the timer held in components.
            if (progressForm != null)
            {
                progressForm.Close();
                progressForm = null;
            }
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
            components = new System.ComponentModel.Container();
            progressBar1 = new ProgressBar();
            tmProgress = new Timer(components);
            SuspendLayout();
            progressBar1.Location = new System.Drawing.Point(11, 11);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new System.Drawing.Size(365, 23);
            progressBar1.TabIndex = 0;
            tmProgress.Tick += new EventHandler(tmProgress_Tick);
            BackColor = System.Drawing.SystemColors.Window;
            ClientSize = new System.Drawing.Size(385, 45);
            Controls.Add(progressBar1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ProgressForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "正在加载";
            ResumeLayout(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenWaitFormOperate(string formName, string msg)
        {
            CloseWaitForm();
            // Null when no open form has that name, and the overload then centres the window on
            // screen.
            var current = Application.OpenForms[formName];
            OpenWaitFormOperate(current, msg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenWaitFormOperate(System.Windows.Forms.Control findForm, string msg)
        {
            CloseWaitForm();
            progressForm = new ProgressForm(msg);
            if (findForm != null)
            {
                findForm.Controls.Add(progressForm);
                var width = findForm.Size.Width;
                var height = findForm.Size.Height;
                // Horizontally centred, a third of the parent's height down.
                progressForm.Location = new System.Drawing.Point((width / 2) - (progressForm.Size.Width / 2), height / 3);
            }
            else
            {
                progressForm.TopLevel = true;
                progressForm.StartPosition = FormStartPosition.CenterScreen;
            }
            // Raised above the parent's other child controls before it is shown.
            progressForm.BringToFront();
            progressForm.Show();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tmProgress_Tick(object sender, EventArgs e)
        {
            // The step must divide 100 evenly. Otherwise Value passes Maximum (100) and the setter
            // throws.
            progressBar1.Value += 5;
            // Reset at exactly 100 so the bar loops. For example, 95 + 5 reaches 100 and goes back
            // to 0.
            if (progressBar1.Value == 100)
                progressBar1.Value = 0;
        }
    }
}
