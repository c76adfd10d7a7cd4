/*
 * Builds a bordered box from nested panels. The top is an optional 30-pixel title strip holding a
 * bold caption, a separator image and a close label. Below it is a scrollable content area that
 * callers fill through AddControl. The title strip starts hidden and is shown by the titled
 * constructor or by IsShowTitle. Clicking the close label hides the parent, removes the box from
 * it and disposes the box. SetSize keeps a fixed 425-pixel width and adds the title strip's height
 * to the requested content height.
 */
namespace GARVENEX.GARVENEXEtermControls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class Extension_container : UserControl
    {
        private Color _borderColor;
        /// <summary>
        /// Mirrors the last value given to IsShow; it does not change when Show or Hide is called
        /// directly.
        /// </summary>
        private bool _isShow;
        private bool _showTitle;
        private string _titleText;
        private Panel ContentPanel;
        private Label lbTitlePanelClose;
        private PictureBox lbTitlePanelSeparatedLine;
        private Label lbTitlePanelText;
        private Panel MainPanel;
        private Panel TitlePanel;

        public Extension_container()
        {
            // These defaults give an untitled box; the titled constructor overrides the first two
            // after this constructor has run.
            this._showTitle = false;
            this._titleText = string.Empty;
            this._borderColor = Color.White;
            this._isShow = false;

            this.MainPanel = new Panel();
            this.TitlePanel = new Panel();
            this.ContentPanel = new Panel();
            this.lbTitlePanelSeparatedLine = new PictureBox();
            this.lbTitlePanelText = new Label();
            this.lbTitlePanelClose = new Label();

            //显示属性
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            // This grey is the colour behind MainPanel; the BorderColor setter replaces it.
            this.BackColor = Color.FromArgb(171, 173, 179);
            this.Padding = new Padding(0);

            //容器  主
            this.MainPanel.Dock = DockStyle.Fill;
            this.MainPanel.BackColor = Color.White;
            this.MainPanel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MainPanel.AutoScroll = false;

            //容器  标题
            this.TitlePanel.Height = 30;
            this.TitlePanel.Dock = DockStyle.Top;
            this.TitlePanel.Margin = new Padding(0);
            // Insets the docked caption and close label 3 pixels from the left and 5 from the top
            // and bottom.
            this.TitlePanel.Padding = new Padding(3, 5, 0, 5);
            this.TitlePanel.AutoScroll = false;

            //标题元素   标题分割线
            this.lbTitlePanelSeparatedLine.Dock = DockStyle.Bottom;
            this.lbTitlePanelSeparatedLine.Height = 2;
            this.lbTitlePanelSeparatedLine.BackgroundImage = Properties.Resources.SeparatedLine;

            //标题元素  关闭按钮
            this.lbTitlePanelClose.BackColor = Color.Transparent;
            this.lbTitlePanelClose.Dock = DockStyle.Right;
            this.lbTitlePanelClose.Width = 14;
            this.lbTitlePanelClose.AutoSize = false;
            this.lbTitlePanelClose.Image = Properties.Resources.Close_NoFrame1;
            this.lbTitlePanelClose.ImageAlign = ContentAlignment.MiddleCenter;
            // The 7-pixel bottom padding lifts the centred close image toward the top of the
            // strip.
            this.lbTitlePanelClose.Padding = new Padding(0, 0, 0, 7);
            this.lbTitlePanelClose.Cursor = Cursors.Hand;
            this.lbTitlePanelClose.Click += btnTitlePanelClose_Click;

            //标题元素  标题文本
            this.lbTitlePanelText.Dock = DockStyle.Left;
            this.lbTitlePanelText.Text = _titleText;
            this.lbTitlePanelText.BackColor = Color.Transparent; ;
            this.lbTitlePanelText.ForeColor = Color.LightSlateGray;
            // Bold copy of the control's font at construction time; later changes to Font do not
            // reach the caption.
            this.lbTitlePanelText.Font = new Font(this.Font, System.Drawing.FontStyle.Bold);

            // The separator is added last, so Windows Forms docks it first across the full bottom
            // edge, before the close label and caption claim the right and left.
            this.TitlePanel.Controls.Add(this.lbTitlePanelClose);
            this.TitlePanel.Controls.Add(this.lbTitlePanelText);
            this.TitlePanel.Controls.Add(this.lbTitlePanelSeparatedLine);

            //容器  内容主体
            this.ContentPanel.Dock = DockStyle.Fill;
            this.ContentPanel.BackColor = Color.Transparent;
            // Scrolls when the added controls exceed the area, so the box can keep a fixed size.
            this.ContentPanel.AutoScroll = true;

            this.TitlePanel.Visible = false;

            // The fill panel is added first, so Windows Forms docks the title strip before it
            // and the content starts below the strip.
            this.MainPanel.Controls.Add(this.ContentPanel);
            this.MainPanel.Controls.Add(this.TitlePanel);

            this.Controls.Add(this.MainPanel);
        }

        public Extension_container(string title)
            : this()
        {
            // Both setters run after the parameterless constructor has built the strip, so they
            // have controls to update.
            this.TitleText = title;
            this.IsShowTitle = true;
        }

        public void AddControl(Control ctrl)
        {
            // Controls go into the scrollable content panel, not into the UserControl itself, so
            // they scroll with the content area.
            this.ContentPanel.Controls.Add(ctrl);
        }

        private void btnTitlePanelClose_Click(object sender, EventArgs e)
        {
            // Parent is read before Remove because removing the box sets its Parent to null; the
            // whole parent is hidden, not just this box.
            this.Parent.Visible = false;
            this.Parent.Controls.Remove(this);
            // After disposal the box and its child controls cannot be shown again, so a new
            // instance is needed.
            base.Dispose();
        }

        public void SetSize(int height)
        {
            // For example, SetSize(200) gives 425 by 230, because the 30-pixel title height is
            // always added.
            this.Size = new Size(425, height + this.TitlePanel.Height);
        }

        public Color BorderColor
        {
            set
            {
                // Write-only; recolours the UserControl's own background and the fore colours of
                // the separator and close label.
                this._borderColor = value;
                this.BackColor = this._borderColor;
                this.lbTitlePanelSeparatedLine.ForeColor = this._borderColor;
                this.lbTitlePanelClose.ForeColor = this._borderColor;
            }
        }

        public bool IsShow
        {
            get
            {
                return this._isShow;
            }
            set
            {
                // Stores the flag first and then calls Show or Hide, so the getter reports the
                // last requested state.
                this._isShow = value;
                if (this._isShow)
                    this.Show();
                else
                    this.Hide();
            }
        }

        public bool IsShowTitle
        {
            set
            {
                this._showTitle = value;
                this.TitlePanel.Visible = value;
            }
        }

        public string TitleText
        {
            set
            {
                this._titleText = value;
                this.lbTitlePanelText.Text = this._titleText;
            }
        }
    }
}
