/*
 * Draws a skinned window frame and lets the user drive it with custom title-bar controls. The
 * constructor builds the child controls, then loads the skin and button images into fields. Every
 * paint does several things: it stretches one border image over the form, moves the close,
 * maximize and minimize picture boxes to the top-right corner, and draws the icon and caption. The
 * mouse handlers on the picture boxes swap in hot, pressed and normal images. The form's own mouse
 * handlers share a cursor offset and a drag flag, so the window moves while the left button is
 * held in the title strip.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARVENEX.GARVENEXEtermControls.Properties;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Drawing2D;

namespace GARVENEX.GARVENEXEtermControls
{
    public class FormNormalMain : System.Windows.Forms.Form
    {
         private System.Drawing.Image imageBorder;
        private System.Drawing.Image m_Left;
        private System.Drawing.Image m_LeftBottom;
        private System.Drawing.Image m_LeftTop;
        private System.Drawing.Image m_Right;
        private System.Drawing.Image m_RightBottom;
        private System.Drawing.Image m_RightTop;
        private System.Drawing.Image m_Top;
        private System.Drawing.Image m_Bottom;
        public System.Windows.Forms.Panel panelTop;
        private PictureBox pictureBoxClose;
        private PictureBox pictureBoxMax;
        private PictureBox pictureBoxMin;
        private System.Drawing.Size picSize;

        private int borderBottonHeight;
        private int borderTopHeight;
        private int borderWidth;

        /// <summary>
        /// Set once a title-bar drag starts and cleared on MouseUp. While it is true, moves and
        /// double-clicks are treated as title-bar actions even if the cursor has left the title
        /// strip.
        /// </summary>
        private bool b_IsMoveForm;
        /// <summary>
        /// Border widths of the skin image: left, top, right and bottom. InitializeComponent copies
        /// these values into the border height and width fields, and DrawPanel and the drag code
        /// also read it.
        /// </summary>
        private Padding imageBorderPad;

        private System.Drawing.Image mClose;
        private System.Drawing.Image mCloseDisable;
        private System.Drawing.Image mCloseHot;
        private System.Drawing.Image mClosePressed;

        private bool maxBtnShow;
        private bool minBtnShow;

        private System.Drawing.Image mMaximize;
        private System.Drawing.Image mMaximizeDisable;
        private System.Drawing.Image mMaximizeHot;
        private System.Drawing.Image mMaximizePressed;

        private System.Drawing.Image mMinimize;
        private System.Drawing.Image mMinimizeDisable;
        private System.Drawing.Image mMinimizeHot;
        private System.Drawing.Image mMinimizePressed;

        private System.Drawing.Image mRestore;
        private System.Drawing.Image mRestoreDisable;
        private System.Drawing.Image mRestoreHot;
        private System.Drawing.Image mRestorePressed;

        /// <summary>
        /// The mouse-down position in form coordinates, negated. Adding it to the screen cursor
        /// position keeps the same point of the window under the cursor.
        /// </summary>
        private System.Drawing.Point m_MouseOffset = new System.Drawing.Point();
        private string normalText;

        /// <summary>
        /// The flags and caption are set before InitializeComponent. The image fields are loaded
        /// afterwards by InitImages, and all of them must be set before the first paint or hover
        /// event reads them.
        /// </summary>
        public FormNormalMain()
        {
            this.b_IsMoveForm = false;
            this.maxBtnShow = true;
            this.minBtnShow = true;
            this.normalText = "NormalText";
            this.InitializeComponent();
            this.InitImages();
        }
       
        private void DrawBottom(Graphics graph)
        {
            TextureBrush brush = new TextureBrush(this.m_Bottom);
            brush.TranslateTransform((float)this.m_LeftBottom.Width, (float)(base.Height - this.m_Bottom.Height));
            graph.FillRectangle(brush, this.m_LeftBottom.Width, base.Height - this.m_Bottom.Height, (base.Width - this.m_RightBottom.Width) - this.m_LeftBottom.Width, this.m_Bottom.Height);
        }

        private void DrawIcon(Graphics g)
        {
            // A fixed 16x16 slot at (10,6) in the title strip. DrawTitle shifts the caption to
            // x=30 to clear it.
            g.DrawIcon(base.Icon, new Rectangle(10, 6, 16, 16));
        }


        private void DrawLeft(Graphics graph)
        {
            Brush brush = new TextureBrush(this.m_Left, new Rectangle(0, 0, this.m_Left.Width, this.m_Left.Height));
            graph.FillRectangle(brush, 0, this.m_LeftTop.Height, this.m_LeftTop.Width, (base.Height - this.m_LeftBottom.Height) - this.m_LeftTop.Height);
        }

        private void DrawLeftBottom(Graphics graph)
        {
            graph.DrawImage(this.m_LeftBottom, 0, base.Height - this.m_LeftBottom.Height, this.m_LeftBottom.Width, this.m_LeftBottom.Height);
        }

        private void DrawLeftTop(Graphics graph)
        {
            Brush brush = new TextureBrush(this.m_LeftTop, new Rectangle(0, 0, this.m_LeftTop.Width, this.m_LeftTop.Height));
            graph.FillRectangle(brush, 0, 0, this.m_LeftTop.Width, this.m_LeftTop.Height);
        }

        private void DrawPanel(Graphics graph)
        {
            // The whole skin is drawn by this one call. It passes the border image, a rectangle 15
            // px narrower and shorter than the form, and the padding that marks the image's border
            // widths.
            GDI.DrawImage(graph, this.imageBorder, new Rectangle(0, 0, this.Width - 15, this.Height - 15), this.imageBorderPad);
        }

        private void DrawRight(Graphics graph)
        {
            TextureBrush brush = new TextureBrush(this.m_Right, new Rectangle(0, 0, this.m_Right.Width, this.m_Right.Height));
            brush.TranslateTransform((float)(base.Width - this.m_Right.Width), (float)this.m_RightTop.Height);
            graph.FillRectangle(brush, base.Width - this.m_Right.Width, this.m_RightTop.Height, this.m_RightTop.Width, (base.Height - this.m_RightBottom.Height) - this.m_RightTop.Height);
        }

        private void DrawRightBottom(Graphics graph)
        {
            graph.DrawImage(this.m_RightBottom, (base.Width - this.m_RightBottom.Width), (base.Height - this.m_RightBottom.Height), this.m_LeftBottom.Width, this.m_LeftBottom.Height);
        }

        private void DrawRightTop(Graphics graph)
        {
            TextureBrush brush = new TextureBrush(this.m_RightTop, new Rectangle(0, 0, this.m_RightTop.Width, this.m_RightTop.Height));
            brush.TranslateTransform((float)(base.Width - this.m_RightTop.Width), 0f);
            graph.FillRectangle(brush, (base.Width - this.m_RightTop.Width), 0, this.m_RightTop.Width, this.m_RightTop.Height);
        }

        /// <summary>
        /// Runs on every paint, so the buttons follow the right edge after a resize. The buttons
        /// use AutoSize, so their widths come from their current images. For example, with Width
        /// 420 and 21-px images: close sits at 420-21-20=379, maximize at 379-21-3=355 and minimize
        /// at 355-21-3=331.
        /// </summary>
        private void DrawStateBoxPosition()
        {
            this.pictureBoxClose.Top = 5;
            this.pictureBoxMax.Top = 5;
            this.pictureBoxMin.Top = 5;
            this.pictureBoxClose.Left = (base.Width - this.pictureBoxClose.Width) - 20;
            this.pictureBoxMax.Left = (this.pictureBoxClose.Left - this.pictureBoxMax.Width) - 3;
            this.pictureBoxMin.Left = (this.pictureBoxMax.Left - this.pictureBoxMin.Width) - 3;
        }

        private void DrawTitle(Graphics g)
        {
            // Leaves room for the icon when it is shown, otherwise starts the text near the left
            // edge.
            int left = this.ShowIcon ? 30 : 10;
            // Trim is called on NormalText, so it must not be null. Blank or whitespace-only
            // captions draw nothing.
            if (this.NormalText.Trim() != string.Empty)
            {
                // The caption box is 500 px wide and as tall as the title strip, which is 30 px.
                // With LineAlignment set to Center, the text sits midway in the strip.
                RectangleF layoutRectangle = new RectangleF((float)left, (float)0, (float)500, (float)this.borderTopHeight);
                using (StringFormat format = new StringFormat())
                using (Font font = new Font("宋体", 10f))
                using (SolidBrush brush = new SolidBrush(this.ForeColor))
                {
                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Center;
                    g.DrawString(this.NormalText, font, brush, layoutRectangle, format);
                }
            }
        }


        private void DrawTop(Graphics graph)
        {
            Brush brush = new TextureBrush(this.m_Top, new Rectangle(0, 0, this.m_Top.Width, this.m_Top.Height));
            graph.FillRectangle(brush, this.m_Left.Width, 0, ((base.Width - this.m_Left.Width) - this.m_Right.Width), this.m_Top.Height);
        }

        private void FormNormalMain_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Toggles maximize for a left double-click in the top 30 px, or during a drag. The
            // action goes through pictureBoxMax_Click, so it is ignored when MaxBtnShow is false.
            if (((e.Button == MouseButtons.Left) && (e.Y < this.borderTopHeight)) || this.b_IsMoveForm)
            {
                this.pictureBoxMax_Click(sender, e);
            }
        }

        /// <summary>
        /// Padding (8,30,8,8) gives a title strip of 30 px and side and bottom borders of 8 px. The
        /// buttons start at negative x, so they are off-screen until the first paint positions
        /// them. The form keeps a sizable border but has no ControlBox, so the system buttons are
        /// hidden. The form mouse events are wired for dragging and for double-click maximize.
        /// </summary>
        private void InitializeComponent()
        {
            this.imageBorderPad = new Padding(8, 30, 8, 8);
            this.picSize = new Size(21, 21);
            this.borderTopHeight = this.imageBorderPad.Top;
            this.borderWidth = this.imageBorderPad.Left;
            this.borderBottonHeight = this.imageBorderPad.Bottom;
            this.pictureBoxMin = new PictureBox();
            this.pictureBoxClose = new PictureBox();
            this.pictureBoxMax = new PictureBox();
            this.pictureBoxMin.Location = new Point(-180, 0);
            this.pictureBoxClose.Location = new Point(-200, 0);
            this.pictureBoxMax.Location = new Point(-220, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMax)).BeginInit();
            base.SuspendLayout();
            //---*****--------- 关闭按钮 ----------*****--
            this.pictureBoxClose.Image = Resources.NormalClose;
            this.pictureBoxClose.BackColor = Color.Transparent;
            this.pictureBoxClose.Name = "pictureBoxClose";
            this.pictureBoxClose.Size = this.picSize;
            this.pictureBoxClose.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBoxClose.TabIndex = 0;
            this.pictureBoxClose.TabStop = false;
            this.pictureBoxClose.Click += new EventHandler(this.pictureBoxClose_Click);
            this.pictureBoxClose.MouseEnter += new EventHandler(this.pictureBoxClose_MouseEnter);
            this.pictureBoxClose.MouseDown += new MouseEventHandler(this.pictureBoxClose_MouseDown);
            this.pictureBoxClose.MouseLeave += new EventHandler(this.pictureBoxClose_MouseLeave);
            //---*****--------- 最小化按钮 ----------*****--
            this.pictureBoxMin.Image = Resources.NormalMinimize;
            this.pictureBoxMin.BackColor = Color.Transparent;
            this.pictureBoxMin.Name = "pictureBoxMin";
            this.pictureBoxMin.Size = this.picSize;
            this.pictureBoxMin.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBoxMin.TabIndex = 1;
            this.pictureBoxMin.TabStop = false;
            this.pictureBoxMin.Click += new EventHandler(this.pictureBoxMin_Click);
            this.pictureBoxMin.MouseEnter += new EventHandler(this.pictureBoxMin_MouseEnter);
            this.pictureBoxMin.MouseDown += new MouseEventHandler(this.pictureBoxMin_MouseDown);
            this.pictureBoxMin.MouseLeave += new EventHandler(this.pictureBoxMin_MouseLeave);
            //---*****--------- 恢复按钮 ----------*****--
            this.pictureBoxMax.Image = Resources.NormalMaximize;
            this.pictureBoxMax.BackColor = Color.Transparent;
            this.pictureBoxMax.Name = "pictureBoxMax";
            this.pictureBoxMax.Size = this.picSize;
            this.pictureBoxMax.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBoxMax.TabIndex = 0;
            this.pictureBoxMax.TabStop = false;
            this.pictureBoxMax.Click += new EventHandler(this.pictureBoxMax_Click);
            this.pictureBoxMax.MouseEnter += new EventHandler(this.pictureBoxMax_MouseEnter);
            this.pictureBoxMax.MouseDown += new MouseEventHandler(this.pictureBoxMax_MouseDown);
            this.pictureBoxMax.MouseLeave += new EventHandler(this.pictureBoxMax_MouseLeave);
            this.panelTop = new System.Windows.Forms.Panel();
            BackColor = Color.Yellow;
            panelTop.Height = borderTopHeight;
            panelTop.BorderStyle = System.Windows.Forms.BorderStyle.None;
            panelTop.Margin = new System.Windows.Forms.Padding(0);
            panelTop.Location = new Point(borderWidth, borderTopHeight);
            panelTop.Size = new System.Drawing.Size(this.Width, this.Height);
            BringToFront();
            panelTop.BackColor = Color.Transparent;

           this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
           this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
           this.ClientSize = new System.Drawing.Size(406, 298);
           this.Controls.Add(this.pictureBoxMin);
           this.Controls.Add(this.pictureBoxClose);
           this.Controls.Add(this.pictureBoxMax);
           this.Controls.Add(this.panelTop);
           
           this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
           this.ControlBox = false;
           this.Name = "FormNormalMain";
           this.BackColor = SystemColors.Control;
            base.MouseUp += new MouseEventHandler(this.yForm1_MouseUp);
            base.MouseDown += new MouseEventHandler(this.yForm1_MouseDown);
            base.MouseMove += new MouseEventHandler(this.yForm1_MouseMove);

            base.MouseDoubleClick += new MouseEventHandler(this.FormNormalMain_MouseDoubleClick);

            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClose)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Loads every skin and button-state image from the project resources. These fields are the
        /// only source the hover, press and toggle handlers use, so a missing assignment would show
        /// as a blank button state.
        /// </summary>
        private void InitImages()
        {
            this.m_Top = Resources.NormalTop;
            this.m_LeftTop = Resources.NormalLEFTTOP;
            this.m_RightTop = Resources.NormalRIGHTTOP;
            this.m_Left = Resources.NormalLEFT;
            this.m_Right = Resources.NormalRIGHT;
            this.m_LeftBottom = Resources.NormalLeftBottom;
            this.m_Bottom = Resources.NormalBOTTOM;
            this.m_RightBottom = Resources.NormalRightBottom;
            // 按钮图片
            this.mClose = Resources.NormalClose;
            this.mCloseDisable = Resources.NormalCloseDisable;
            this.mCloseHot = Resources.NormalCloseHot;
            this.mClosePressed = Resources.NormalClosePressed;
            this.mMaximize = Resources.NormalMaximize;
            this.mMaximizeDisable = Resources.NormalMaximizeDisabled;
            this.mMaximizeHot = Resources.NormalMaximizeHot;
            this.mMaximizePressed = Resources.NormalMaximizePressed;
            this.mMinimize = Resources.NormalMinimize;
            this.mMinimizeDisable = Resources.NormalMinimizeDisabled;
            this.mMinimizeHot = Resources.NormalMinimizeHot;
            this.mMinimizePressed = Resources.NormalMinimizePressed;
            this.mRestore = Resources.NormalRestore;
            this.mRestoreDisable = Resources.NormalRestoreDisabled;
            this.mRestoreHot = Resources.NormalRestoreHot;
            this.mRestorePressed = Resources.NormalRestorePressed;
            this.imageBorder = Resources.NormalBorder;

        }

        /// <summary>
        /// The buttons' visibility follows MinBtnShow and MaxBtnShow here. The
        /// border is drawn first, then the buttons are repositioned, then the icon and caption are
        /// drawn over the border.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
           

            this.pictureBoxMin.Visible = this.minBtnShow;
            this.pictureBoxMax.Visible = this.maxBtnShow;
            this.DrawPanel(e.Graphics);
            this.DrawStateBoxPosition();
            if (this.ShowIcon)
            {
                this.DrawIcon(e.Graphics);
            }
            this.DrawTitle(e.Graphics);
        }

        private void pictureBoxClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void pictureBoxClose_MouseDown(object sender, MouseEventArgs e)
        {
            this.pictureBoxClose.Image = this.mClosePressed;
        }

        private void pictureBoxClose_MouseEnter(object sender, EventArgs e)
        {
            this.pictureBoxClose.Image = this.mCloseHot;
        }

        private void pictureBoxClose_MouseLeave(object sender, EventArgs e)
        {
            this.pictureBoxClose.Image = this.mClose;
        }

        /// <summary>
        /// Does nothing when MaxBtnShow is false. Otherwise it switches between Normal and
        /// Maximized and changes the button to the image for the other action. Refresh forces an
        /// immediate repaint, so the frame and button positions match the new size.
        /// </summary>
        private void pictureBoxMax_Click(object sender, EventArgs e)
        {
            if (this.maxBtnShow)
            {
                if (base.WindowState == FormWindowState.Normal)
                {
                    // The size cap is set to the primary screen's working area plus 15 px in each
                    // direction before maximizing. This matches the 15 px that DrawPanel takes off
                    // the drawn border.
                    this.MaximumSize = new System.Drawing.Size(Screen.PrimaryScreen.WorkingArea.Width + 15, Screen.PrimaryScreen.WorkingArea.Height + 15);
                    base.WindowState = FormWindowState.Maximized;
                    this.pictureBoxMax.Image = this.mRestore;
                }
                else
                {
                    base.WindowState = FormWindowState.Normal;
                    this.pictureBoxMax.Image = this.mMaximize;
                }
                base.Refresh();
            }
        }

        /// <summary>
        /// Shows the pressed image for the action the button will perform: maximize when the window
        /// is normal, restore otherwise. The enter and leave handlers below follow the same rule.
        /// </summary>
        private void pictureBoxMax_MouseDown(object sender, MouseEventArgs e)
        {
            if (base.WindowState == FormWindowState.Normal)
            {
                this.pictureBoxMax.Image = this.mMaximizePressed;
            }
            else
            {
                this.pictureBoxMax.Image = this.mRestorePressed;
            }
        }

        private void pictureBoxMax_MouseEnter(object sender, EventArgs e)
        {
            if (base.WindowState == FormWindowState.Normal)
            {
                this.pictureBoxMax.Image = this.mMaximizeHot;
            }
            else
            {
                this.pictureBoxMax.Image = this.mRestoreHot;
            }
        }

        private void pictureBoxMax_MouseLeave(object sender, EventArgs e)
        {
            if (base.WindowState == FormWindowState.Normal)
            {
                this.pictureBoxMax.Image = this.mMaximize;
            }
            else
            {
                this.pictureBoxMax.Image = this.mRestore;
            }
        }

        /// <summary>
        /// The minimize button has one image set because its action does not depend on WindowState.
        /// </summary>
        private void pictureBoxMin_Click(object sender, EventArgs e)
        {
            base.WindowState = FormWindowState.Minimized;
        }

        private void pictureBoxMin_MouseDown(object sender, MouseEventArgs e)
        {
            this.pictureBoxMin.Image = this.mMinimizePressed;
        }

        private void pictureBoxMin_MouseEnter(object sender, EventArgs e)
        {
            this.pictureBoxMin.Image = this.mMinimizeHot;
        }

        private void pictureBoxMin_MouseLeave(object sender, EventArgs e)
        {
            this.pictureBoxMin.Image = this.mMinimize;
        }

        /// <summary>
        /// Recorded on every mouse-down, so each drag starts from the point just pressed.
        /// </summary>
        private void yForm1_MouseDown(object sender, MouseEventArgs e)
        {
            this.m_MouseOffset = new System.Drawing.Point(-e.X, -e.Y);
        }

        private void yForm1_MouseMove(object sender, MouseEventArgs e)
        {
            // A drag starts only when the window is not maximized, the left button is held, and
            // the cursor is in the title strip. Once b_IsMoveForm is set, it continues regardless
            // of these checks.
            if (((base.WindowState != FormWindowState.Maximized) && (e.Button == MouseButtons.Left) && (e.Y < this.borderTopHeight)) || this.b_IsMoveForm)
            {
                System.Drawing.Point mousePosition = new System.Drawing.Point();
                mousePosition = Control.MousePosition;
                // Both axes subtract imageBorderPad.Left, which is 8. For example, a press at
                // (100,12) stores (-100,-12). With the cursor at screen (500,300), the window
                // moves to (392,280).
                mousePosition.Offset(this.m_MouseOffset.X - this.imageBorderPad.Left, this.m_MouseOffset.Y - this.imageBorderPad.Left);
                this.Location = mousePosition;
                this.b_IsMoveForm = true;
            }
        }

        private void yForm1_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends any drag, so the next move needs a new press inside the title strip.
            this.b_IsMoveForm = false;
        }

        /// <summary>
        /// Also controls whether maximize works at all, because pictureBoxMax_Click checks it. The
        /// setter does not repaint, so hiding the button takes effect on the next paint.
        /// </summary>
        [Category("Appearance"), Description("最大化按钮"), DefaultValue(true)]
        public bool MaxBtnShow
        {
            get
            {
                return this.maxBtnShow;
            }
            set
            {
                this.maxBtnShow = value;
            }
        }

        /// <summary>
        /// Hides the minimize button on the next paint but does not block minimizing by other
        /// means.
        /// </summary>
        [Category("Appearance"), Description("最小化按钮"), DefaultValue(true)]
        public bool MinBtnShow
        {
            get
            {
                return this.minBtnShow;
            }
            set
            {
                this.minBtnShow = value;
            }
        }

        /// <summary>
        /// The caption DrawTitle draws. The default matches the value set in the constructor, and a
        /// new value appears on the next repaint.
        /// </summary>
        [DefaultValue("NormalText"), Category("Appearance"), Description("标题栏标题")]
        public string NormalText
        {
            get
            {
                return this.normalText;
            }
            set
            {
                this.normalText = value;
            }
        }

    }
}
