using System.Drawing;
using System.Windows.Forms;

namespace GARVENEX.AirLineB2B.Controls
{
    /// <summary>
    /// 以背景图片显示的按钮
    /// </summary>
    public class ImageButton : Button
    {
        public ImageButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            BackgroundImageLayout = ImageLayout.Stretch;
            TextAlign = ContentAlignment.MiddleLeft;
            Cursor = Cursors.Hand;
        }
    }
}
