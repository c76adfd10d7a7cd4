/*
 * Combines a borderless text box that fills the control with an 18-pixel image label on its right,
 * and manages a grey hint word. SetDefaultStyle puts the hint in right-aligned light grey.
 * SetNormalStyle strips the hint, switches to black left-aligned input and leaves the caret at the
 * end. Neither method is wired to events here, so callers decide when to switch styles.
 */
namespace GARVENEX.GARVENEXEtermControls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class Extension_textbox : UserControl
    {
        public Label lbImg;
        public TextBox tbMain;

        public Extension_textbox()
        {
            this.lbImg = new Label();
            this.tbMain = new TextBox();

            this.lbImg.Dock = DockStyle.Right;
            this.lbImg.FlatStyle = FlatStyle.Flat;
            this.lbImg.ForeColor = Color.White;
            this.lbImg.BackColor = Color.Transparent;
            this.lbImg.BackgroundImage = Properties.Resources.TextBoxImgButton;
            this.lbImg.BackgroundImageLayout = ImageLayout.Stretch;
            this.lbImg.Width = 18;
            this.lbImg.Cursor = Cursors.Hand;

            this.tbMain.BorderStyle = BorderStyle.None;
            this.tbMain.Dock = DockStyle.Fill;
            SetDefaultStyle();

            this.Controls.Add(this.lbImg);
            this.Controls.Add(this.tbMain);
            this.BackColor = System.Drawing.Color.Transparent;
            this.Dock = DockStyle.Fill;
        }


        public void SetDefaultStyle()
        {
            tbMain.Text = "关键字";
            tbMain.TextAlign = HorizontalAlignment.Right;
            tbMain.ForeColor = Color.LightGray;
        }


        public void SetNormalStyle()
        {
            // Removes every occurrence of the hint word, including one the user typed, before
            // restoring the normal colours.
            if (tbMain.Text.Contains("关键字")) tbMain.Text = tbMain.Text.Replace("关键字", string.Empty);
            tbMain.ForeColor = Color.Black;
            tbMain.TextAlign = HorizontalAlignment.Left;
            tbMain.SelectionStart = tbMain.Text.Length;
        }
    }
}
