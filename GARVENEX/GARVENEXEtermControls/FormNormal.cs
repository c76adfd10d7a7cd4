/*
 * Draws a borderless window's frame itself and supplies its own minimize, maximize/restore and
 * close buttons as picture boxes whose images change on hover, press and leave. The constructor
 * builds the child controls with border sizes taken from one padding value, then loads every skin
 * image from resources, and painting needs both. Each paint draws the frame from one border image,
 * moves the three buttons against the right edge, and draws the icon and title into the top strip.
 * The form and a transparent top panel share the drag handlers, which move the window by adding
 * the press point to the cursor's screen position.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Text;

namespace GARVENEX.GARVENEXEtermControls
{
    public class FormNormal : System.Windows.Forms.Form
    {
        /// <summary>
        /// Border thicknesses are copied from imageBorderPad in InitializeComponent and size the
        /// docked edge panels; borderTopHeight also limits the drag strip and sets the title's
        /// height.
        /// </summary>
        private int borderWidth;
        private int borderBottonHeight;
        private int borderTopHeight;
        /// <summary>
        /// Set by the first mouse move that starts a drag and cleared on mouse up; while it is set,
        /// later moves keep dragging without the strip and button checks.
        /// </summary>
        private bool b_IsMoveForm = false;
        private bool minBtnShow;
        private bool maxBtnShow;

        /// <summary>
        /// Starting size only: with AutoSize, each button takes the size of its current image.
        /// </summary>
        private Size picSize;

        private Image imageBorder;
        /// <summary>
        /// Insets passed to GDI.DrawImage along with imageBorder; they also fix the border sizes
        /// (8, 30, 8, 8).
        /// </summary>
        private Padding imageBorderPad;

        private Image m_Top;
        private Image m_LeftTop;
        private Image m_RightTop;
        private Image m_Left;
        private Image m_Right;
        private Image m_LeftBottom;
        private Image m_Bottom;
        private Image m_RightBottom;

        private Image mClose;
        private Image mCloseDisable;
        private Image mCloseHot;
        private Image mClosePressed;

        private Image mMaximize;
        private Image mMaximizeDisable;
        private Image mMaximizeHot;
        private Image mMaximizePressed;

        private Image mMinimize;
        private Image mMinimizeDisable;
        private Image mMinimizeHot;
        private Image mMinimizePressed;

        private Image mRestore;
        private Image mRestoreDisable;
        private Image mRestoreHot;
        private Image mRestorePressed;

        /// <summary>
        /// The negated press point, relative to whichever control raised MouseDown (the form or
        /// panelTop); adding it to the screen cursor gives the window's new location.
        /// </summary>
        private Point m_MouseOffset;

        private PictureBox pictureBoxClose;
        private PictureBox pictureBoxMax;
        private PictureBox pictureBoxMin;

        private Panel panelTop;
        private Panel panelBottom;
        private Panel panelLeft;
        private Panel PanelRight;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FormNormal()
        {
            this.b_IsMoveForm = false;
            this.maxBtnShow = true;
            this.minBtnShow = true;
            // InitImages runs after the controls exist and loads the images that OnPaint and the
            // button handlers read, so both calls must finish before the first paint.
            InitializeComponent();
            InitImages();
        }  

        private void DrawBottom(Graphics graph)
        {
            TextureBrush textureBrush = new TextureBrush(m_Bottom);
            // TextureBrush tiles from the drawing origin, so shifting it to the strip's top-left
            // corner makes the first tile start at that corner rather than at the form's corner.
            textureBrush.TranslateTransform(this.m_LeftBottom.Width, this.Height - this.m_Bottom.Height);
            graph.FillRectangle(textureBrush,
                this.m_LeftBottom.Width,
                this.Height - this.m_Bottom.Height,
                this.Width - this.m_RightBottom.Width - this.m_LeftBottom.Width,
                this.m_Bottom.Height);
        }

        private void DrawIcon(Graphics g)
        {
            // Fixed 16x16 box at (10, 6) inside the 30-pixel title strip; DrawTitle starts the
            // text at 30 so it clears the icon.
            g.DrawIcon(this.Icon, new Rectangle(10, 6, 16, 16));
        }

        private void DrawLeft(Graphics graph)
        {
            // No translation is needed across because this strip begins at x 0, where the brush's
            // tiles already start.
            Brush brush = new TextureBrush(this.m_Left, new Rectangle(0, 0, this.m_Left.Width, this.m_Left.Height));
            graph.FillRectangle(brush,
                0,
                this.m_LeftTop.Height,
                this.m_LeftTop.Width,
                this.Height - this.m_LeftBottom.Height - this.m_LeftTop.Height);
        }

        private void DrawLeftBottom(Graphics graph)
        {
            graph.DrawImage(this.m_LeftBottom, 0, this.Height - this.m_LeftBottom.Height, this.m_LeftBottom.Width, this.m_LeftBottom.Height);
        }

        private void DrawLeftTop(Graphics graph)
        {
            Brush brush = new TextureBrush(this.m_LeftTop, new Rectangle(0, 0, this.m_LeftTop.Width, this.m_LeftTop.Height));
            graph.FillRectangle(brush, 0, 0, this.m_LeftTop.Width, this.m_LeftTop.Height);
        }

        private void DrawPanel(Graphics graph)
        {
            // The border image is drawn over the whole window rectangle with imageBorderPad passed
            // along; this is the only frame drawing that OnPaint does.
            GDI.DrawImage(graph, imageBorder, new Rectangle(0, 0, Width, Height), imageBorderPad); 
        }

        private void DrawRight(Graphics graph)
        {
            TextureBrush textureBrush = new TextureBrush(this.m_Right, new Rectangle(0, 0, this.m_Right.Width, this.m_Right.Height));

            textureBrush.TranslateTransform(this.Width - this.m_Right.Width, this.m_RightTop.Height);
            graph.FillRectangle(textureBrush,
                this.Width - this.m_Right.Width,
                this.m_RightTop.Height,
                this.m_RightTop.Width,
                this.Height - this.m_RightBottom.Height - this.m_RightTop.Height);
        }

        private void DrawRightBottom(Graphics graph)
        {
            graph.DrawImage(this.m_RightBottom, this.Width - this.m_RightBottom.Width, this.Height - this.m_RightBottom.Height, this.m_LeftBottom.Width, this.m_LeftBottom.Height);
        }

        private void DrawRightTop(Graphics graph)
        {
            TextureBrush textureBrush = new TextureBrush(this.m_RightTop, new Rectangle(0, 0, this.m_RightTop.Width, this.m_RightTop.Height));
            textureBrush.TranslateTransform(this.Width - this.m_RightTop.Width, 0f);
            graph.FillRectangle(textureBrush, this.Width - this.m_RightTop.Width, 0, this.m_RightTop.Width, this.m_RightTop.Height);
        }

        private void DrawStateBoxPosition()
        {
            // All three buttons sit 5 pixels down and are laid out right to left with 3-pixel
            // gaps. For example, with a width of 406 and 21-pixel images, Close is at 380, Max at
            // 356 and Min at 332.
            pictureBoxClose.Top = 5;
            pictureBoxMax.Top = 5;
            pictureBoxMin.Top = 5;

            pictureBoxClose.Left = this.Width - pictureBoxClose.Width - 5;
            pictureBoxMax.Left = pictureBoxClose.Left - pictureBoxMax.Width - 3;
            pictureBoxMin.Left = pictureBoxMax.Left - pictureBoxMin.Width - 3;
        }

        private void DrawTitle(Graphics g)
        {
            int left = this.ShowIcon ? 30 : 10;
            // Because of Trim, a title made only of spaces draws nothing.
            if(Text.Trim() != string.Empty)
            {
                // The box starts past the icon when one is shown and is 500 wide at any window
                // width. It spans the top strip, so centering the line puts the text halfway down
                // the strip.
                RectangleF rect = new RectangleF(left, 0, 500, borderTopHeight);
                using (StringFormat fmt = new StringFormat())
                using (Font font = new Font("宋体", 10))
                using (SolidBrush brush = new SolidBrush(this.ForeColor))
                {
                    fmt.Alignment = StringAlignment.Near;
                    fmt.LineAlignment = StringAlignment.Center;
                    g.DrawString(this.Text, font, brush, rect, fmt);
                }
            }
        }

        private void DrawTop(Graphics graph)
        {
            Brush brush = new TextureBrush(this.m_Top, new Rectangle(0, 0, this.m_Top.Width, this.m_Top.Height));
            graph.FillRectangle(brush, this.m_Left.Width, 0, this.Width - this.m_Left.Width - this.m_Right.Width, this.m_Top.Height);
        }

       
        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitializeComponent()
        {
            imageBorderPad = new Padding(8, 30, 8, 8);
            picSize = new Size(21, 21);
            borderTopHeight = imageBorderPad.Top;
            borderWidth = imageBorderPad.Left;
            borderBottonHeight = imageBorderPad.Bottom;

            pictureBoxMin = new PictureBox();
            pictureBoxClose = new PictureBox();
            pictureBoxMax = new PictureBox();

            this.pictureBoxMin.Location = new Point(-180, 0);
            this.pictureBoxClose.Location = new Point(-200, 0);
            this.pictureBoxMax.Location = new Point(-220, 0);

           
            ((ISupportInitialize)(this.pictureBoxMin)).BeginInit();
            ((ISupportInitialize)(this.pictureBoxClose)).BeginInit();
            ((ISupportInitialize)(this.pictureBoxMax)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxClose
            // 
            this.pictureBoxClose.Image = global::GARVENEX.GARVENEXEtermControls.Properties.Resources.NormalClose;
            this.pictureBoxClose.BackColor = Color.Transparent;
            this.pictureBoxClose.Name = "pictureBoxClose";
            this.pictureBoxClose.Size = picSize;
            this.pictureBoxClose.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBoxClose.TabIndex = 0;
            this.pictureBoxClose.TabStop = false;
            this.pictureBoxClose.Click += new EventHandler(this.pictureBoxClose_Click);
            this.pictureBoxClose.MouseEnter += new EventHandler(this.pictureBoxClose_MouseEnter);
            this.pictureBoxClose.MouseDown += new MouseEventHandler(this.pictureBoxClose_MouseDown);
            this.pictureBoxClose.MouseLeave += new EventHandler(this.pictureBoxClose_MouseLeave);

            // 
            // pictureBoxMin
            // 
            this.pictureBoxMin.Image = global::GARVENEX.GARVENEXEtermControls.Properties.Resources.NormalMinimize;
            this.pictureBoxMin.BackColor = Color.Transparent;
            this.pictureBoxMin.Name = "pictureBoxMin";
            this.pictureBoxMin.Size = picSize;
            this.pictureBoxMin.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBoxMin.TabIndex = 1;
            this.pictureBoxMin.TabStop = false;
            this.pictureBoxMin.Click += new EventHandler(this.pictureBoxMin_Click);
            this.pictureBoxMin.MouseEnter += new EventHandler(this.pictureBoxMin_MouseEnter);
            this.pictureBoxMin.MouseDown += new MouseEventHandler(this.pictureBoxMin_MouseDown);
            this.pictureBoxMin.MouseLeave += new EventHandler(this.pictureBoxMin_MouseLeave);

            // 
            // pictureBoxMax
            // 
            this.pictureBoxMax.Image = global::GARVENEX.GARVENEXEtermControls.Properties.Resources.NormalMaximize;
            this.pictureBoxMax.BackColor = Color.Transparent;
            this.pictureBoxMax.Name = "pictureBoxMax";
            this.pictureBoxMax.Size = picSize;
            this.pictureBoxMax.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBoxMax.TabIndex = 0;
            this.pictureBoxMax.TabStop = false;
            this.pictureBoxMax.Click += new EventHandler(this.pictureBoxMax_Click);
            this.pictureBoxMax.MouseEnter += new EventHandler(this.pictureBoxMax_MouseEnter);
            this.pictureBoxMax.MouseDown += new MouseEventHandler(this.pictureBoxMax_MouseDown);
            this.pictureBoxMax.MouseLeave += new EventHandler(this.pictureBoxMax_MouseLeave);

            panelTop = new Panel();
            panelTop.Height = borderTopHeight;
            panelTop.BackColor = Color.Transparent;
            panelTop.Dock = DockStyle.Top;
            panelTop.BorderStyle = BorderStyle.None;
            panelTop.Margin = new Padding(0);
            panelTop.DoubleClick += new EventHandler(panelTop_DoubleClick);

            panelBottom = new Panel();
            panelBottom.Height = borderBottonHeight;

            panelBottom.BackColor = Color.Transparent;
            panelBottom.Margin = new Padding(0);
            panelBottom.BorderStyle = BorderStyle.None;
            panelBottom.Dock = DockStyle.Bottom;

            panelLeft = new Panel();
            panelLeft.Width = borderWidth;
            panelLeft.BackColor = Color.Transparent;
            panelLeft.Margin = new Padding(0);
            panelLeft.BorderStyle = BorderStyle.None;
            panelLeft.Dock = DockStyle.Left;

            PanelRight = new Panel();
            PanelRight.Width = borderWidth;
            PanelRight.BackColor = Color.Transparent;
            PanelRight.Margin = new Padding(0);
            PanelRight.BorderStyle = BorderStyle.None;
            PanelRight.Dock = DockStyle.Right;

            
            // 
            // YForm1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(406, 298);
            this.Controls.Add(this.pictureBoxMin);
            this.Controls.Add(this.pictureBoxClose);
            this.Controls.Add(this.pictureBoxMax);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.PanelRight);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "YForm1";
            this.Text = "YForm1";
            this.BackColor = System.Drawing.SystemColors.Control;
  
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.yForm1_MouseUp);
            this.panelTop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.yForm1_MouseUp);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.yForm1_MouseDown);
            this.panelTop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.yForm1_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.yForm1_MouseMove);
            this.panelTop.MouseMove += new System.Windows.Forms.MouseEventHandler(this.yForm1_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The normal, hot and pressed images loaded here are what the MouseEnter, MouseDown and
        /// MouseLeave handlers swap into the buttons.
        /// </summary>
        private void InitImages()
        {
            // init border images
            m_Top = global::GARVENEX.GARVENEXEtermControls.Properties.Resources.NormalTop;
            m_LeftTop = global::GARVENEX.GARVENEXEtermControls.Properties.Resources.NormalLEFTTOP;
            m_RightTop = global::GARVENEX.GARVENEXEtermControls.Properties.Resources.NormalRIGHTTOP;
            m_Left = global::GARVENEX.GARVENEXEtermControls.Properties.Resources.NormalLEFT;
            m_Right = global::GARVENEX.GARVENEXEtermControls.Properties.Resources.NormalRIGHT;
            m_LeftBottom = global::GARVENEX.GARVENEXEtermControls.Properties.Resources.NormalLeftBottom;
            m_Bottom = global::GARVENEX.GARVENEXEtermControls.Properties.Resources.NormalBOTTOM;
            m_RightBottom = global::GARVENEX.GARVENEXEtermControls.Properties.Resources.NormalRightBottom;

            //init status box images
            mClose = global::GARVENEX.GARVENEXEtermControls.Properties.Resources.NormalClose;
            mCloseDisable = global::GARVENEX.GARVENEXEtermControls.Properties.Resources.NormalCloseDisable;
            mCloseHot = global::GARVENEX.GARVENEXEtermControls.Properties.Resources.NormalCloseHot;
            mClosePressed = global::GARVENEX.GARVENEXEtermControls.Properties.Resources.NormalClosePressed;

            mMaximize = global::GARVENEX.GARVENEXEtermControls.Properties.Resources.NormalMaximize;
            mMaximizeDisable = global::GARVENEX.GARVENEXEtermControls.Properties.Resources.NormalMaximizeDisabled;
            mMaximizeHot = global::GARVENEX.GARVENEXEtermControls.Properties.Resources.NormalMaximizeHot;
            mMaximizePressed = global::GARVENEX.GARVENEXEtermControls.Properties.Resources.NormalMaximizePressed;

            mMinimize = global::GARVENEX.GARVENEXEtermControls.Properties.Resources.NormalMinimize;
            mMinimizeDisable = global::GARVENEX.GARVENEXEtermControls.Properties.Resources.NormalMinimizeDisabled;
            mMinimizeHot = global::GARVENEX.GARVENEXEtermControls.Properties.Resources.NormalMinimizeHot;
            mMinimizePressed = global::GARVENEX.GARVENEXEtermControls.Properties.Resources.NormalMinimizePressed;

            mRestore =  global::GARVENEX.GARVENEXEtermControls.Properties.Resources.NormalRestore;
            mRestoreDisable = global::GARVENEX.GARVENEXEtermControls.Properties.Resources.NormalRestoreDisabled;
            mRestoreHot = global::GARVENEX.GARVENEXEtermControls.Properties.Resources.NormalRestoreHot;
            mRestorePressed = global::GARVENEX.GARVENEXEtermControls.Properties.Resources.NormalRestorePressed;
            imageBorder = GARVENEX.GARVENEXEtermControls.Properties.Resources.NormalBorder;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // base.OnPaint raises the Paint event first, so anything subscribers draw ends up
            // under the frame and title drawn here.
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;

            // Hiding happens at paint time, so clearing MinBtnShow or MaxBtnShow takes effect at
            // the next repaint.
            this.pictureBoxMin.Visible = minBtnShow;
            this.pictureBoxMax.Visible = maxBtnShow;
            DrawPanel(e.Graphics);
            // The buttons are repositioned on every paint, which is how they follow the right edge
            // after a resize. Until the first paint they stay at the negative X positions set in
            // InitializeComponent.
            DrawStateBoxPosition();
            if (ShowIcon)
                DrawIcon(e.Graphics);
            DrawTitle(e.Graphics);    
        }

        // Windows Events
        private void panelTop_DoubleClick(object sender, EventArgs e)
        {
            // A double-click on the title strip toggles maximize/restore exactly as the button
            // does, so it does nothing when maxBtnShow is false.
            this.pictureBoxMax_Click(sender, e);
        }

        private void pictureBoxClose_Click(object sender, EventArgs e)
        {
            this.Close();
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

        private void pictureBoxMax_Click(object sender, EventArgs e)
        {
            // The state is checked before the image is set, so the max box shows the restore image
            // while maximized and the maximize image while normal.
            if (this.maxBtnShow)
            {
                if (this.WindowState == FormWindowState.Normal)
                {
                    // A borderless form that is maximized would otherwise fill the whole screen.
                    // Capping it at the primary screen's working area leaves the taskbar visible.
                    this.MaximumSize = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                    this.WindowState = FormWindowState.Maximized;
                    this.pictureBoxMax.Image = this.mRestore;
                }
                else
                {
                    // The MaximumSize set when maximizing stays in force after restoring.
                    this.WindowState = FormWindowState.Normal;
                    this.pictureBoxMax.Image = this.mMaximize;
                }
                // Refresh repaints at once, so the frame is redrawn at the new size and
                // DrawStateBoxPosition moves the buttons to the new right edge.
                this.Refresh();
            }
        }

        private void pictureBoxMax_MouseDown(object sender, MouseEventArgs e)
        {
            // Hot, pressed and normal images in these handlers come from the maximize set while
            // the window is Normal and from the restore set otherwise, matching the click handler.
            if (this.WindowState == FormWindowState.Normal)
                this.pictureBoxMax.Image = this.mMaximizePressed;
            else
                this.pictureBoxMax.Image = this.mRestorePressed;
        }

        private void pictureBoxMax_MouseEnter(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Normal)
                this.pictureBoxMax.Image = this.mMaximizeHot;
            else
                this.pictureBoxMax.Image = this.mRestoreHot;
        }

        private void pictureBoxMax_MouseLeave(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Normal)
                this.pictureBoxMax.Image = this.mMaximize;
            else
                this.pictureBoxMax.Image = this.mRestore;
        }

        private void pictureBoxMin_Click(object sender, EventArgs e)
        {
            // Unlike the max click, this does not check minBtnShow.
            this.WindowState = FormWindowState.Minimized;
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

        private void yForm1_MouseDown(object sender, MouseEventArgs e)
        {
            // Stored negated so it can be added straight to the cursor. For example, pressing at
            // (50, 10) in panelTop stores (-50, -10).
            m_MouseOffset = new Point(-e.X, -e.Y);
        }

        private void yForm1_MouseMove(object sender, MouseEventArgs e)
        {
            // A drag starts only with the left button, above borderTopHeight and when not
            // maximized. After it starts, b_IsMoveForm keeps it going even if the cursor leaves
            // the strip.
            if ((this.WindowState != FormWindowState.Maximized && e.Button == MouseButtons.Left && e.Y < borderTopHeight) ||
                this.b_IsMoveForm)
            {
                Point mousePosition = new Point();
                mousePosition = Control.MousePosition;
                // The extra 8 equals borderWidth, the X at which panelTop sits between the left
                // and right panels. Continuing the example, a cursor at (300, 200) puts the window
                // at (242, 190).
                mousePosition.Offset(m_MouseOffset.X - 8, m_MouseOffset.Y);
                this.Location = mousePosition;
                // The flag is set after the first move, so every later move skips the entry checks
                // until MouseUp clears it.
                this.b_IsMoveForm = true;
            }
        }

        private void yForm1_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends any drag; the next move must meet the strip and button checks again.
            this.b_IsMoveForm = false;
        }

        /// <summary>
        /// Defaults to true, as in the constructor. When false, the max button is hidden at the
        /// next paint, and both its click and the title double-click do nothing.
        /// </summary>
        [DefaultValue(true)]
        [Category("Appearance")]
        [Description("最大化按钮")]
        public bool MaxBtnShow
        {
            get
            {
                return maxBtnShow;
            }
            set
            {
                maxBtnShow = value;
            }
        }

        /// <summary>
        /// Defaults to true. When false, the minimize button is hidden at the next paint; this flag
        /// is only read in OnPaint.
        /// </summary>
        [DefaultValue(true)]
        [Category("Appearance")]
        [Description("最小化按钮")]
        public bool MinBtnShow
        {
            get
            {
                return minBtnShow;
            }
            set
            {
                minBtnShow = value;
            }
        }
    }
}
