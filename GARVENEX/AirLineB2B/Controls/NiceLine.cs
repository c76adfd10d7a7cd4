using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GARVENEX.AirLineB2B.Controls
{
    /// <summary>
    /// 带标题的分隔线
    /// </summary>
    public class NiceLine : Control
    {
        private string caption = "";
        private int captionMarginSpace = 0;
        private CaptionOrizontalAlign captionAlign = CaptionOrizontalAlign.Left;
        private LineVerticalAlign lineAlign = LineVerticalAlign.Middle;

        public NiceLine()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            Size = new Size(200, 16);
        }

        /// <summary>
        /// 标题
        /// </summary>
        [DefaultValue("")]
        public string Caption
        {
            get { return caption; }
            set { caption = value ?? ""; Invalidate(); }
        }

        /// <summary>
        /// 标题与线条的间距
        /// </summary>
        [DefaultValue(0)]
        public int CaptionMarginSpace
        {
            get { return captionMarginSpace; }
            set { captionMarginSpace = value; Invalidate(); }
        }

        /// <summary>
        /// 标题位置
        /// </summary>
        public CaptionOrizontalAlign CaptionOrizontalAlign
        {
            get { return captionAlign; }
            set { captionAlign = value; Invalidate(); }
        }

        /// <summary>
        /// 线条位置
        /// </summary>
        public LineVerticalAlign LineVerticalAlign
        {
            get { return lineAlign; }
            set { lineAlign = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int y = lineAlign == LineVerticalAlign.Top ? 0 : (lineAlign == LineVerticalAlign.Bottom ? Height - 2 : Height / 2);
            Size textSize = caption.Length == 0 ? Size.Empty : TextRenderer.MeasureText(g, caption, Font);
            int x = captionAlign == CaptionOrizontalAlign.Left ? 0 : (captionAlign == CaptionOrizontalAlign.Right ? Width - textSize.Width : (Width - textSize.Width) / 2);
            int gap = textSize.Width == 0 ? 0 : captionMarginSpace + 2;
            using (Pen dark = new Pen(SystemColors.ControlDark))
            using (Pen light = new Pen(SystemColors.ControlLightLight))
            {
                if (x - gap > 0)
                {
                    g.DrawLine(dark, 0, y, x - gap, y);
                    g.DrawLine(light, 0, y + 1, x - gap, y + 1);
                }
                int right = x + textSize.Width + gap;
                if (right < Width)
                {
                    g.DrawLine(dark, right, y, Width, y);
                    g.DrawLine(light, right, y + 1, Width, y + 1);
                }
            }
            if (textSize.Width > 0)
                TextRenderer.DrawText(g, caption, Font, new Point(x, (Height - textSize.Height) / 2), ForeColor);
        }
    }
}
