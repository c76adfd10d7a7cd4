/*
 * Shows a borderless panel as a child of the main form and skins its whole outline from one border
 * image. Each paint lines up three 10x10 image buttons at the top right. A 100 ms timer checks on
 * every tick whether the cursor lies over the panel in screen coordinates, and counts down only
 * while it does not, hiding the panel when the count runs out. Setting TimeDisapear restores full
 * height, sets the count and starts the timer. The pin button stops or restarts that timer, the
 * fold button switches between full height and the title strip, and close stops the timer and
 * hides the panel. Dragging by the title strip turns the panel into a top-level window at 30%
 * opacity, and mouse up puts it back under the main form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Web;
using System.Runtime.InteropServices;


namespace GARVENEX.GARVENEXEtermControls
{
    /// <summary>
    /// 生成寄工单的浮动窗体
    /// </summary>
    public class FormFloat : Form
    {
     

        /// <summary>
        /// The timer is left off here, so nothing hides the panel until TimeDisapear is set or the
        /// pin button is released.
        /// </summary>
        public FormFloat()
        {
            InitializeComponent();
            InitImages();
            // A form with TopLevel false can be placed inside another form as a child, which
            // yForm_MouseUp relies on when it makes the main form its Parent.
            this.TopLevel = false;
            this.timer.Enabled = false;
            // At 100 ms per tick, ten ticks make one second, which is the scale TimeDisapear uses.
            this.timer.Interval = 100;
            imageBorderPad = new Padding(8, 20, 8, 8);
            picSize = new Size(10, 10);
            // With a top pad of 20, the title strip is 20 pixels tall. This height is used for the
            // drag hit test, the folded height and the title rectangle.
            borderTopHeight = imageBorderPad.Top;
        }


        /// <summary>
        /// Two consecutive ints, matching the point that the Win32 GetCursorPos call fills with
        /// screen coordinates.
        /// </summary>
        private struct pos { public int x; public int y; } 
        [DllImport("user32", EntryPoint = "GetCursorPos")]
        private static extern bool GetCursorPos(ref pos p);

        private Image imageBorder;
        private Padding imageBorderPad;//边框图片的内间距，边框特征

        #region 全局变量



        private Size picSize;
        private int borderTopHeight;

        #endregion 

        private pos Pos_cursor;//可以屏幕的座标
        private Point Pos_form;//得到窗体的位置
        /// <summary>
        /// Holds the main form's Location as read on each tick.
        /// </summary>
        private Point Pos_mainForm;//得到主窗体的位置
        /// <summary>
        /// Set on each tick. It is true only when the cursor is inside the panel's bounds and the
        /// panel is visible.
        /// </summary>
        private bool mouseHover;//判断
        /// <summary>
        /// Counts the ticks left before hiding. If the pin button starts the timer before
        /// TimeDisapear is ever set, the default of 30 gives about three seconds. Only TimeDisapear
        /// sets it again, so once it has run out, any tick without hover hides the panel at once.
        /// </summary>
        private int timeDisapear = 30;//定义消失时间
        private string positionString;

        ///<summary>
        ///表示画会画出来
        ///的图片控件
        ///</summary>
        private PictureBox pictureBoxClose;//定义关闭图片控件
        private PictureBox pictureBoxMin;//定义最小化图片控件
        private PictureBox pictureBoxStatic;//定义固定窗体图片控件

        ///<summary>
        ///图片加载
        ///</summary>

        private Image m_close;      //定义关闭图片
        private Image m_close1;     //定义关闭经过后图片
        private Image m_min;        //定义最小化图片
        private Image m_min1;       //定义最小化经过后图片
        private Image m_static;     //固定窗体图片
        private Image m_static1;    //固定窗体经过后图片
        private Image m_Top;        //上
        private Image m_LeftTop;    //左上
        private Image m_RightTop;   //右上
        private Image m_Left;       //左边
        private Image m_Right;      //右边
        private Image m_LeftBottom; //左下
        private Image m_Bottom;     //下
        private Image m_RightBottom;//右下

        /// <summary>
        /// Set by the first qualifying MouseMove and cleared on MouseUp. It keeps the drag going
        /// even when the pointer leaves the title strip.
        /// </summary>
        private bool b_IsMoveForm;
        /// <summary>
        /// 保存最大化时候的高度
        /// </summary>
        private int tempHeight;

        /// <summary>
        /// Holds the negated grab point inside the panel. Adding it to the cursor position keeps
        /// that grab point under the pointer while dragging.
        /// </summary>
        private Point m_MouseOffset;

        private IContainer components;

        private System.Windows.Forms.Timer timer;





        /// <summary>
        /// 初始化任务栏按钮
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBoxMin = new System.Windows.Forms.PictureBox();
            this.pictureBoxClose = new System.Windows.Forms.PictureBox();
            this.pictureBoxStatic = new System.Windows.Forms.PictureBox();
            this.timer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatic)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxMin
            // 
            this.pictureBoxMin.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxMin.Image = global::GARVENEX.GARVENEXEtermControls.Properties.Resources.Min;
            this.pictureBoxMin.Location = new System.Drawing.Point(299, 0);
            this.pictureBoxMin.Name = "pictureBoxMin";
            this.pictureBoxMin.Size = new System.Drawing.Size(10, 10);
            this.pictureBoxMin.TabIndex = 0;
            this.pictureBoxMin.TabStop = false;
            this.pictureBoxMin.MouseLeave += new System.EventHandler(this.pictureBoxMin_MouseLeave);
            this.pictureBoxMin.Click += new System.EventHandler(this.pictureBoxMin_Click);
            this.pictureBoxMin.MouseEnter += new System.EventHandler(this.pictureBoxMin_MouseEnter);
            // 
            // pictureBoxClose
            // 
            this.pictureBoxClose.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxClose.Image = global::GARVENEX.GARVENEXEtermControls.Properties.Resources.Close;
            this.pictureBoxClose.Location = new System.Drawing.Point(352, 0);
            this.pictureBoxClose.Name = "pictureBoxClose";
            this.pictureBoxClose.Size = new System.Drawing.Size(10, 10);
            this.pictureBoxClose.TabIndex = 2;
            this.pictureBoxClose.TabStop = false;
            this.pictureBoxClose.MouseLeave += new System.EventHandler(this.pictureBoxClose_MouseLeave);
            this.pictureBoxClose.Click += new System.EventHandler(this.pictureBoxClose_Click);
            this.pictureBoxClose.MouseEnter += new System.EventHandler(this.pictureBoxClose_MouseEnter);
            // 
            // pictureBoxStatic
            // 
            this.pictureBoxStatic.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxStatic.Image = global::GARVENEX.GARVENEXEtermControls.Properties.Resources.Static;
            this.pictureBoxStatic.Location = new System.Drawing.Point(325, 0);
            this.pictureBoxStatic.Name = "pictureBoxStatic";
            this.pictureBoxStatic.Size = new System.Drawing.Size(10, 10);
            this.pictureBoxStatic.TabIndex = 1;
            this.pictureBoxStatic.TabStop = false;
            this.pictureBoxStatic.MouseLeave += new System.EventHandler(this.pictureBoxStatic_MouseLeave);
            this.pictureBoxStatic.Click += new System.EventHandler(this.pictureBoxStatic_Click);
            this.pictureBoxStatic.MouseEnter += new System.EventHandler(this.pictureBoxStatic_MouseEnter);
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // FormFloat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(773, 525);
            this.Controls.Add(this.pictureBoxMin);
            this.Controls.Add(this.pictureBoxStatic);
            this.Controls.Add(this.pictureBoxClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormFloat";
            this.Text = "FormFloat";
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.yForm_MouseUp);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.yForm_MouseDoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.yForm_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.yForm_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatic)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 初始化图片
        /// </summary>
        private void InitImages()
        {
            m_Top = Properties.Resources.Top;
            m_LeftTop = Properties.Resources.LEFTTOP;
            m_RightTop = Properties.Resources.RIGHTTOP;
            m_Left = Properties.Resources.LEFT;
            m_Right = Properties.Resources.RIGHT;
            m_LeftBottom = Properties.Resources.LeftBottom;
            m_Bottom = Properties.Resources.BOTTOM;
            m_RightBottom = Properties.Resources.RightBottom;
            m_close = Properties.Resources.Close;
            m_close1 = Properties.Resources.Close1;
            m_min = Properties.Resources.Min;
            m_min1 = Properties.Resources.Min1;
            m_static = Properties.Resources.Static;
            m_static1 = Properties.Resources.Static1;

            imageBorder = Properties.Resources.FloatBorderBlue;
        }




        #region 绘制指定范围的窗体

        /// <summary>
        /// 绘制边框
        /// </summary>
        /// <param name="graph"></param>
        private void DrawPanel(Graphics graph)
        {
            // Draws the border image over the whole panel rectangle, passing imageBorderPad with
            // it.
            GDI.DrawImage(graph, imageBorder, new Rectangle(0, 0, Width, Height), imageBorderPad);
        }

        /// <summary>
        /// 绘制本地指定坐标的窗体中绘制图标
        /// </summary>
        /// <param name="g"></param>
        private void DrawIcon(Graphics g)
        {
            g.DrawIcon(Icon, new Rectangle(10, (borderTopHeight - 24) / 2, 24, 24));
        }

        /// <summary>
        /// 绘制标题
        /// </summary>
        /// <param name="g"></param>
        private void DrawTitle(Graphics g)
        {
            // A blank or all-space title draws nothing. Otherwise the text is placed in a box 500
            // wide and borderTopHeight tall, left aligned and vertically centred.
            if (this.Text.Trim() != String.Empty)
            {
                RectangleF rect = new RectangleF(10, 0, 500, borderTopHeight);
                using (StringFormat strFormat = new StringFormat())
                using (Font font = new Font("黑体", 10))
                using (SolidBrush brush = new SolidBrush(this.ForeColor))
                {
                    strFormat.Alignment = StringAlignment.Near;
                    strFormat.LineAlignment = StringAlignment.Center;
                    g.DrawString(this.Text, font, brush, rect, strFormat);
                }
            }
        }

        /// <summary>
        /// 绘制状态盒子位置
        /// </summary>
        private void DrawStateBoxPosition()
        {
            // Runs from OnPaint, so the buttons follow any change in width. For example, with
            // Width 400 and a right edge image w pixels wide, close sits at 385−w, pin at 370−w
            // and fold at 355−w, leaving 5 pixels between buttons.
            pictureBoxClose.Top = 5;
            pictureBoxMin.Top = 5;
            pictureBoxStatic.Top = 5;

            pictureBoxClose.Size = new Size(10, 10);
            pictureBoxMin.Size = new Size(10, 10);
            pictureBoxStatic.Size = new Size(10, 10);

            pictureBoxClose.Left = (this.Width - pictureBoxClose.Width - m_Right.Width) - 5;
            pictureBoxStatic.Left = ((this.Width - m_Right.Width) - pictureBoxClose.Width) - pictureBoxStatic.Width - 10;
            pictureBoxMin.Left = ((this.Width - m_Right.Width) - pictureBoxClose.Width) - pictureBoxStatic.Width - pictureBoxMin.Width - 15;
        }

        /// <summary>
        /// 画左上角
        /// </summary>
        /// <param name="graph"></param>
        private void DrawLeftTop(Graphics graph)
        {
            TextureBrush tbrush = new TextureBrush(m_LeftTop, new Rectangle(0, 0, m_LeftTop.Width, m_LeftTop.Height));
            graph.FillRectangle(tbrush, 0, 0, m_LeftTop.Width, m_LeftTop.Height);
        }

        /// <summary>
        /// 画上
        /// </summary>
        /// <param name="graph"></param>
        private void DrawTop(Graphics graph)
        {
            Brush brush = new TextureBrush(m_Top, new Rectangle(0, 0, m_Top.Width, m_Top.Height));
            graph.FillRectangle(brush, m_Left.Width, 0, (this.Width - m_Left.Width - m_Right.Width), m_Top.Height);
        }

        /// <summary>
        /// 画右上角
        /// </summary>
        /// <param name="graph"></param>
        private void DrawRightTop(Graphics graph)
        {
            TextureBrush tbrush = new TextureBrush(m_RightTop, new Rectangle(0, 0, m_RightTop.Width, m_RightTop.Height));
            tbrush.TranslateTransform(this.Width - m_RightTop.Width, 0);
            graph.FillRectangle(tbrush, this.Width - m_RightTop.Width, 0, m_RightTop.Width, m_RightTop.Height);
        }

        /// <summary>
        /// 画左
        /// </summary>
        /// <param name="graph"></param>
        private void DrawLeft(Graphics graph)
        {
            Brush brush = new TextureBrush(m_Left, new Rectangle(0, 0, m_Left.Width, m_Left.Height));
            graph.FillRectangle(brush, 0, m_LeftTop.Height, m_LeftTop.Width, this.Height - m_LeftBottom.Height - m_LeftTop.Height);
        }

        /// <summary>
        /// 画右边
        /// </summary>
        /// <param name="graph"></param>
        private void DrawRight(Graphics graph)
        {
            TextureBrush tbrush = new TextureBrush(m_Right, new Rectangle(0, 0, m_Right.Width, m_Right.Height));
            tbrush.TranslateTransform(this.Width - m_Right.Width, m_RightTop.Height);
            graph.FillRectangle(tbrush, this.Width - m_Right.Width, m_RightTop.Height, m_RightTop.Width, this.Height - m_RightBottom.Height - m_RightTop.Height);
        }

        /// <summary>
        /// 画左下角
        /// </summary>
        /// <param name="graph"></param>
        private void DrawLeftBottom(Graphics graph)
        {
            graph.DrawImage(m_LeftBottom, 0, this.Height - m_LeftBottom.Height, m_LeftBottom.Width, m_LeftBottom.Height);
        }

        /// <summary>
        /// 画底部
        /// </summary>
        /// <param name="graph"></param>
        private void DrawBottom(Graphics graph)
        {
            TextureBrush tbrush = new TextureBrush(m_Bottom);
            tbrush.TranslateTransform(m_LeftBottom.Width, this.Height - m_Bottom.Height);
            graph.FillRectangle(tbrush, m_LeftBottom.Width, this.Height - m_Bottom.Height, this.Width - m_RightBottom.Width - m_LeftBottom.Width, m_Bottom.Height);
        }

        /// <summary>
        /// 画右下角
        /// </summary>
        /// <param name="graph"></param>
        private void DrawRightBottom(Graphics graph)
        {
            graph.DrawImage(m_RightBottom, this.Width - m_RightBottom.Width, this.Height - m_RightBottom.Height, m_LeftBottom.Width, m_LeftBottom.Height);
        }


        #endregion

        #region 定时关闭窗体

        /// <summary>
        /// 定时关闭程序
        /// </summary>
        public int TimeDisapear
        {
            set
            {
                // Only the first set, while tempHeight is still zero, records the height. Later
                // sets made while folded therefore do not store the 20 pixel strip height as the
                // full height.
                if (tempHeight <= 0)
                    tempHeight = this.Height;
                // Converts the value to ticks. For example, 5 becomes 50, so the panel hides after
                // roughly five seconds with the cursor away from it.
                timeDisapear = value * 10;
                timer.Enabled = true;
                // The panel is unfolded before the countdown starts. StaticFormNot then restarts
                // the timer and shows the unpinned image.
                maxSize();
                StaticFormNot();
            }
        }

        /// <summary>
        /// 是否使用按下标题栏时候透明
        /// </summary>
        [DefaultValue(true), Category("Appearance"), Description("是否使用按下标题栏时候透明")]
        public bool UserOpacity
        {
            get
            {
                return userOpacity;
            }
            set
            {
                userOpacity = value;
            }
        }
        /// <summary>
        /// When false, dragging leaves the panel a child of the main form at full opacity.
        /// </summary>
        private bool userOpacity = true;

        /// <summary>
        /// 关闭窗体
        /// </summary>
        public void CloseForm()
        {
            // Does the same as the close button. The pin image is reset so the panel looks
            // unpinned when shown again, but the timer stays off until TimeDisapear or the pin
            // button starts it.
            timer.Enabled = false;
            this.Visible = false;

            pictureBoxStatic.Image = m_static;
        }

        /// <summary>
        /// 固定窗体
        /// </summary>
        public void StaticShow()
        {

            // maxSize uses tempHeight, which only TimeDisapear fills, so TimeDisapear should have
            // been set at least once before this is called. After unfolding, the panel is pinned
            // by stopping the timer.
            maxSize();
            StaticForm();
        }
        #endregion

        #region 窗体样式转换

        /// <summary>
        /// 最大化
        /// </summary>
        private void maxSize()
        {
            // A Region does not follow changes in size, so it is rebuilt after each height change.
            // It clips the window to the rounded outline from GDI.RoundPath.
            this.Height = tempHeight;
            this.Region = new Region(GDI.RoundPath(new RectangleF(0, 0, Width, Height), 5f, 7f,8f,6f));
        }

        /// <summary>
        /// 最小化
        /// </summary>
        private void minSize()
        {
            // The panel shrinks to exactly borderTopHeight, which is the height
            // pictureBoxMin_Click treats as folded. RoundPath is called with 0 for its last two
            // arguments here, where maxSize passes 8 and 6.
            this.Height = borderTopHeight;
            this.Region = new Region(GDI.RoundPath(new RectangleF(0, 0, Width, Height), 5f, 7f,0f,0f));
        }

        #endregion

        #region 绘制

        //绘制写入功能代码
        protected override void OnPaint(PaintEventArgs e)
        {
            
            base.OnPaint(e);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            DrawPanel(e.Graphics);
            // The buttons are placed during every paint, after the border and before the title
            // text.
            DrawStateBoxPosition();
            DrawTitle(e.Graphics);
        }

        #endregion

        #region 关闭窗体 /*关闭最小化还有静态图片控件*/

        /// <summary>
        ///关闭窗体事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxClose_Click(object sender, EventArgs e)
        {
            // Stops the countdown and hides the panel. The pin image is reset so the next display
            // starts looking unpinned.
            timer.Enabled = false;
            this.Visible = false;

            pictureBoxStatic.Image = m_static;
        }

        private void pictureBoxClose_MouseEnter(object sender, EventArgs e)
        {
            pictureBoxClose.Image = m_close1;
        }

        private void pictureBoxClose_MouseLeave(object sender, EventArgs e)
        {
            pictureBoxClose.Image = m_close;
        }

        /// <summary>
        /// 最小化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxMin_Click(object sender, EventArgs e)
        {
            // Toggles the fold. For example, a 525 pixel panel folds to 20, and the next click
            // restores tempHeight.
            if (this.Height == borderTopHeight)
                maxSize();
            else
                minSize();
        }

        private void pictureBoxMin_MouseEnter(object sender, EventArgs e)
        {
            pictureBoxMin.Image = m_min1;
        }

        private void pictureBoxMin_MouseLeave(object sender, EventArgs e)
        {
            pictureBoxMin.Image = m_min;
        }


        /// <summary>
        ///静态事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxStatic_Click(object sender, EventArgs e)
        {
            // A running timer means the panel is unpinned. A click then pins it by stopping the
            // timer; otherwise it unpins and restarts the countdown from wherever timeDisapear
            // stands.
            if (this.timer.Enabled)
                StaticForm();
            else
                StaticFormNot();
        }

        private void pictureBoxStatic_MouseEnter(object sender, EventArgs e)
        {
            pictureBoxStatic.Image = m_static1;
        }

        private void pictureBoxStatic_MouseLeave(object sender, EventArgs e)
        {
            // The plain image comes back only when the panel is unpinned. While pinned, the
            // highlighted image stays on as the marker of that state.
            if (this.timer.Enabled)
                pictureBoxStatic.Image = m_static;
        }

        private void StaticForm()
        {
            timer.Enabled = false;
            pictureBoxStatic.Image = m_static1;
        }

        private void StaticFormNot()
        {
            timer.Enabled = true;
            pictureBoxStatic.Image = m_static;
        }

        #endregion

        #region 时钟控制窗体区域

        /// <summary>
        /// Runs every 100 ms while the timer is on, and decides visibility from where the cursor
        /// is.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            //判断是否窗体过自动消失
            //获取到主窗体的屏幕座标
            if (Application.OpenForms["FrmEtermHome"] != null)
                Pos_mainForm = Application.OpenForms["FrmEtermHome"].Location;
            else
                Pos_mainForm = new Point(0, 0);
            //得到窗体的位置
            Pos_form = this.Location;
            // The parent maps the panel's Location to the screen; a top-level panel's Location is
            // already on screen. For example, with the panel's top-left at (300,130) on screen, 300
            // wide and 20 tall, the screen box is x 300 to 600 and y 130 to 150, edges included.
            if (this.Parent != null)
                Pos_form = this.Parent.PointToScreen(Pos_form);
            //可以屏幕的座标
            GetCursorPos(ref Pos_cursor);
            if (Pos_cursor.x >= Pos_form.X && Pos_cursor.x <= Pos_form.X + this.Width && Pos_cursor.y >= Pos_form.Y && Pos_cursor.y <= Pos_form.Y + this.Height && this.Visible)
                mouseHover = true;
            else
                mouseHover = false;

            positionString = string.Format("窗体X{0}  鼠标X{1}  窗体右边X{2}  窗体Y{3} 鼠标Y{4}   窗体底部{5}", Pos_form.X, Pos_cursor.x, Pos_form.X + this.Width, Pos_form.Y, Pos_cursor.y, Pos_form.Y + this.Height);
            // Because of short-circuit evaluation, the count drops only on ticks without hover. It
            // tests the old value, so a count of 50 allows 51 such ticks and hides the panel on
            // the 52nd. Every other tick, hover included, sets the panel visible again.
            if (!mouseHover && timeDisapear-- < 0)
                this.Visible = false;
            else
                this.Visible = true;
        }

        #endregion
        #region 改变窗体大小

        private void yForm_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A left double-click inside the title strip does the same as the fold button.
            if (e.Button == MouseButtons.Left && e.Y < borderTopHeight)
                pictureBoxMin_Click(new object(), new EventArgs());
        }

        private void yForm_MouseDown(object sender, MouseEventArgs e)
        {
            // Stores the negated click position so yForm_MouseMove can keep the grab point under
            // the cursor.
            m_MouseOffset = new Point(-e.X, -e.Y);

            if (userOpacity)
            {
                // Clearing Parent before setting TopLevel makes the panel a separate window,
                // because Opacity only takes effect on top-level forms.
                this.Parent = null;
                this.TopLevel = true;
                Opacity = .3;
            }
        }

        private void yForm_MouseMove(object sender, MouseEventArgs e)
        {
            // This looks up the main form by name without a null check, so dragging expects
            // FrmEtermHome to be open.
            Point p = Application.OpenForms["FrmEtermHome"].Location;
            // A drag starts only with the left button held inside the title strip. After that,
            // b_IsMoveForm keeps it moving until mouse up.
            if ((e.Button == MouseButtons.Left && e.Y < borderTopHeight) || b_IsMoveForm)
            {
                Point mouseSet = new Point();
                mouseSet = Control.MousePosition;
                // The new location is the cursor plus the stored offset. While the panel is a
                // child, the main form's location and the fixed 8 and 30 are also subtracted. For
                // example, with the cursor at (500,300), a grab at (40,10) and the main form at
                // (100,50), a child panel moves to (352,210).
                mouseSet.Offset(m_MouseOffset.X, m_MouseOffset.Y);
                if (!this.TopLevel)
                    mouseSet.Offset(-p.X - 8, -p.Y - 30);
                Location = mouseSet;
                b_IsMoveForm = true;
            }
        }

        private void yForm_MouseUp(object sender, MouseEventArgs e)
        {
            bool moved = b_IsMoveForm;
            b_IsMoveForm = false;
            if (userOpacity)
            {
                Point screenPos = this.Location;
                // TopLevel must be false before the panel is given a Parent, because Windows Forms
                // rejects adding a top-level form as a child.
                this.TopLevel = false;
                this.Parent = Application.OpenForms["FrmEtermHome"];
                this.Opacity = 1;
                if (moved)
                {
                    Point p = Application.OpenForms["FrmEtermHome"].Location;
                    this.Location = new Point(screenPos.X - p.X - 8, screenPos.Y - p.Y - 30);
                }
            }
            // Keeps the panel above the main form's other child controls after each click or drag.
            this.BringToFront();
        }

        #endregion
    }
}
