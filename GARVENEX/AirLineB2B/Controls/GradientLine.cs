using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GARVENEX.AirLineB2B.Controls
{
    /// <summary>
    /// 两端渐隐的分隔线
    /// </summary>
    public class GradientLine : Control
    {
        private int gradientWidth = 10;
        private int lineWidth = 1;
        private bool vertical = false;

        public GradientLine()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            Size = new Size(200, 14);
        }

        /// <summary>
        /// 渐隐部分的长度
        /// </summary>
        [DefaultValue(10)]
        public int GradientWidth
        {
            get { return gradientWidth; }
            set { gradientWidth = value; Invalidate(); }
        }

        /// <summary>
        /// 线宽
        /// </summary>
        [DefaultValue(1)]
        public int LineWidth
        {
            get { return lineWidth; }
            set { lineWidth = value; Invalidate(); }
        }

        /// <summary>
        /// 竖线
        /// </summary>
        [DefaultValue(false)]
        public bool Vertical
        {
            get { return vertical; }
            set { vertical = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int length = vertical ? Height : Width;
            if (length <= 0 || lineWidth <= 0)
                return;
            Rectangle rect = vertical ? new Rectangle((Width - lineWidth) / 2, 0, lineWidth, Height) : new Rectangle(0, (Height - lineWidth) / 2, Width, lineWidth);
            Color color = SystemColors.ControlDark;
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, Color.Transparent, color, vertical ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal))
            {
                float edge = length > 0 ? System.Math.Min(0.5f, (float)gradientWidth / length) : 0f;
                ColorBlend blend = new ColorBlend();
                blend.Colors = new Color[] { Color.FromArgb(0, color), color, color, Color.FromArgb(0, color) };
                blend.Positions = new float[] { 0f, edge, 1f - edge, 1f };
                brush.InterpolationColors = blend;
                e.Graphics.FillRectangle(brush, rect);
            }
        }
    }
}
