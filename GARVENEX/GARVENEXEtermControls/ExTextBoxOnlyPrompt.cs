/*
 * A TextBox subclass that, like ExTextBox, converts typed full-width spaces and characters to
 * half-width. It calls DrawPrompt on focus loss, mouse down, single left clicks, left-button drags
 * and certain window messages. It has no red-string painting, mouse hook or erase keys.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using GARVENEX;


namespace GARVENEX.GARVENEXEtermControls
{
    /// <summary>
    /// 没有红色命令集的文本控件 
    /// </summary>
    public class ExTextBoxOnlyPrompt : TextBox
    {
        /// <summary>
        /// A hidden label that is not added to Controls in this class; its Font follows the
        /// control's Font through the override below.
        /// </summary>
        private Label lbPrompt;
       
        public ExTextBoxOnlyPrompt()
            : base()
        {
            lbPrompt = new System.Windows.Forms.Label();

            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            
            this.lbPrompt.Size = new System.Drawing.Size(12, 12);
            this.lbPrompt.Margin = new System.Windows.Forms.Padding(0);
            this.lbPrompt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lbPrompt.BackColor = System.Drawing.Color.Transparent;
            this.lbPrompt.AutoSize = true;
            this.lbPrompt.Font =this.Font;
            this.lbPrompt.Text = " ";
            this.lbPrompt.Visible = false;
        }


        /// <summary>
        /// 绘制提示文本
        /// </summary>
        public   void DrawPrompt()
        {   
      
        }
     
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Same mapping as ExTextBox. Example: U+FF41 (65345) minus 65248 gives 97, 'a'. Any
            // character outside 65281 to 65374, other than the full-width space, passes through
            // unchanged.
            if (e.KeyChar == Convert.ToChar("　")) e.KeyChar = ' ';//全角空格替换成半角空格
            else if (e.KeyChar > 65280 && e.KeyChar < 65375) e.KeyChar = (char)(e.KeyChar - 65248);//全角字母替换成半角字母

            base.OnKeyPress(e);
        }
        protected override void OnLostFocus(EventArgs e)
        {
            // DrawPrompt runs before the base handler, so it happens before LostFocus subscribers
            // are notified.
            this.DrawPrompt();

            base.OnLostFocus(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            // Only a single left click calls DrawPrompt here; OnMouseDown below calls it for every
            // press as well.
            if (e.Clicks == 1 && e.Button == MouseButtons.Left)
            {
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
            // Only moves made with the left button held call DrawPrompt.
            if (e.Button == MouseButtons.Left)
                DrawPrompt();
        }

        protected override void WndProc(ref Message m)
        {

            // The base processing runs first. The same three message codes as in ExTextBox, plus
            // the fourth code with wParam 37 to 40, call DrawPrompt.
            base.WndProc(ref m);
            if ( m.Msg == 0x0102 || m.Msg == 0x0015 || m.Msg == 0x000F )
            {
                DrawPrompt();
            }
            else if (m.Msg == 0x0100 && (m.WParam.ToInt32() == 37 ||
                    m.WParam.ToInt32() == 38 ||
                    m.WParam.ToInt32() == 39 ||
                    m.WParam.ToInt32() == 40))
            {
                DrawPrompt();
            }


        }

        public override System.Drawing.Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
                // lbPrompt follows the new font, so it stays matched with the text of this
                // control.
                lbPrompt.Font = value;
            }
        }

    }
}
