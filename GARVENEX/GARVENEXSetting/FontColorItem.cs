/*
 * Keeps one global text colour, background colour and font in static fields for the whole process.
 * Both colours start as Color.Empty and the font as null until assigned, and a change raises no
 * notification.
 */
using System.Drawing;

namespace GARVENEX.GARVENEXSetting
{
    public static class FontColorItem
    {
        private static Color _color;

        private static Color _bgColor;
        /// <summary>
        /// 字体颜色
        /// </summary>
        public static Color Color { get => _color; set => _color = value; }
        /// <summary>
        /// 背景颜色
        /// </summary>
        public static Color BgColor { get => _bgColor; set => _bgColor = value; }
        private static Font _font;
        /// <summary>
        /// 字体
        /// </summary>
        public static Font Font { get => _font; set => _font = value; }
    }
}
