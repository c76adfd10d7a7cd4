/*
 * Draws images and builds outline paths for custom-painted controls. DrawImage does nine-slice
 * scaling: the margins cut the source image into a 3×3 grid, the four corners are copied at their
 * own size, the top and bottom strips are stretched only horizontally, the left and right strips
 * only vertically, and the centre both ways to fill the display area. RoundPath returns a new
 * rectangle outline whose four corners are rounded with separate radii. The two methods share no
 * state and can be called in any order.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GARVENEX.GARVENEXEtermControls
{
    public class GDI
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DrawImage(Graphics g, Image image, Rectangle displayArea, Padding margins)
        {
            // Source rectangle anchored at the origin, so bounds.Left and bounds.Top are always 0
            // and source coordinates are plain pixel offsets into the image.
            Size sizeImage = image.Size;
            Rectangle bounds = new Rectangle(Point.Empty, sizeImage);

            int sizingMarginLeft = margins.Left;
            int sizingMarginTop = margins.Top;
            int sizingMarginRight = margins.Right;
            int sizingMarginBottom = margins.Bottom;

            // Size of the source centre cell left over after removing the margins; for a 30×30
            // image with margins of 10 on every side this is 10×10.
            int middleWidth = bounds.Width - (sizingMarginLeft + sizingMarginRight);
            int middleHeight = bounds.Height - (sizingMarginTop + sizingMarginBottom);
            // Size of the destination centre cell; with a 100×50 display area and margins of 10 it
            // is 80×30. Nothing is clamped, so margins must fit inside both the image and the
            // display area for the middle cells to have positive size.
            int middleDestinationWidth = displayArea.Width - (sizingMarginLeft + sizingMarginRight);
            int middleDestinationHeight = displayArea.Height - (sizingMarginTop + sizingMarginBottom);

            // 对应9张图片的位置 
            Rectangle srcRect = Rectangle.Empty;
            Rectangle desRect = Rectangle.Empty;

            // The pieces must be produced in order 0 to 8, because several cases place their
            // rectangle from the Right, Top or Bottom of the rectangle built in the step before.
            for (int i = 0; i < 9; i++)
            {
                switch (i)
                {
                    case 1: // top-middle 
                        srcRect = new Rectangle(bounds.Left + sizingMarginLeft, bounds.Top,
                                                middleWidth, sizingMarginTop);

                        // Starts where the top-left cell ended; in the 100×50 example desRect
                        // becomes (10, 0, 80, 10).
                        desRect = new Rectangle(desRect.Right, displayArea.Y,
                                                middleDestinationWidth, sizingMarginTop);
                        break;
                    case 2: // top-right 
                        // srcRect.Right here is the right edge of the source top-middle cell, i.e.
                        // image width minus the right margin (20 in the 30-pixel example).
                        srcRect = new Rectangle(srcRect.Right, bounds.Top,
                                                sizingMarginRight, sizingMarginTop);

                        desRect = new Rectangle(desRect.Right, displayArea.Y,
                                                sizingMarginRight, sizingMarginTop);
                        break;
                    case 3: // middle-left 
                        srcRect = new Rectangle(bounds.Left, bounds.Top + sizingMarginTop,
                                                sizingMarginLeft, middleHeight);

                        // Each row resets X to the display area's left edge, so the middle row
                        // does not carry on from the top-right cell.
                        desRect = new Rectangle(displayArea.X, displayArea.Y + sizingMarginTop,
                                                sizingMarginLeft, middleDestinationHeight);
                        break;
                    case 4: // middle-middle 
                        srcRect = new Rectangle(bounds.Left + sizingMarginLeft, bounds.Top + sizingMarginTop,
                                                middleWidth, middleHeight);

                        desRect = new Rectangle(desRect.Right, displayArea.Y + sizingMarginTop,
                                                middleDestinationWidth, middleDestinationHeight);
                        break;
                    case 5: // middle-right 
                        srcRect = new Rectangle(srcRect.Right, bounds.Top + sizingMarginTop,
                                                sizingMarginRight, middleHeight);

                        desRect = new Rectangle(desRect.Right, displayArea.Y + sizingMarginTop,
                                                sizingMarginRight, middleDestinationHeight);
                        break;
                    case 6: // bottom-left 
                        // srcRect.Bottom comes from the middle-right cell and equals image height
                        // minus the bottom margin, while desRect.Bottom is display height minus
                        // the bottom margin (40 in the 100×50 example).
                        srcRect = new Rectangle(bounds.Left, srcRect.Bottom,
                                                sizingMarginLeft, sizingMarginBottom);

                        desRect = new Rectangle(displayArea.X, desRect.Bottom,
                                                sizingMarginLeft, sizingMarginBottom);

                        break;
                    case 7: // bottom-middle 
                        srcRect = new Rectangle(bounds.Left + sizingMarginLeft, srcRect.Top,
                                                middleWidth, sizingMarginBottom);

                        desRect = new Rectangle(desRect.Right, desRect.Top,
                                                middleDestinationWidth, sizingMarginBottom);
                        break;
                    case 8: // bottom-right 
                        srcRect = new Rectangle(srcRect.Right, srcRect.Top,
                                                sizingMarginRight, sizingMarginBottom);

                        desRect = new Rectangle(desRect.Right, desRect.Top,
                                                sizingMarginRight, sizingMarginBottom);
                        break;
                    // Index 0 falls to the default branch, which anchors both rectangles at their
                    // origins and seeds the Right values that cases 1 and 2 build on.
                    default: // 0: top-left 
                        srcRect = new Rectangle(bounds.Left, bounds.Top,
                                                sizingMarginLeft, sizingMarginTop);
                        desRect = new Rectangle(displayArea.X, displayArea.Y,
                                                sizingMarginLeft, sizingMarginTop);
                        break;
                }

                // GDI+ scales the source pixel rectangle to fill desRect, using whatever
                // interpolation settings g already has.
                g.DrawImage(image, desRect, srcRect.X, srcRect.Y, srcRect.Width, srcRect.Height, GraphicsUnit.Pixel);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static GraphicsPath RoundPath(RectangleF r, float r1, float r2, float r3, float r4)
        {
            // r1 to r4 are the radii of the top-left, top-right, bottom-right and bottom-left
            // corners, walked clockwise from the left end of the top-left curve; a radius of 0
            // gives a square corner.
            float x = r.X;
            float y = r.Y;
            float width = r.Width;
            float height = r.Height;
            GraphicsPath path = new GraphicsPath();
            // Each corner is a cubic Bezier whose first control point is the square corner and
            // whose second control point equals its end point.
            path.AddBezier(x, y + r1, x, y, x + r1, y, x + r1, y);  //左上圆角范围 
            path.AddLine(x + r1, y, x + width - r2, y);              //上边线 
            path.AddBezier(x + width - r2, y, x + width, y, x + width, y + r2, x + width, y + r2);//右上圆角范围 
            path.AddLine(x + width, y + r2, x + width, y + height - r3); //右边线 
            path.AddBezier(x + width, y + height - r3, x + width, y + height, x + width - r3, y + height, x + width - r3, y + height);//右下圆角范围 
            path.AddLine(x + width - r3, y + height, x + r4, y + height); //下边线 
            path.AddBezier(x + r4, y + height, x, y + height, x, y + height - r4, x, y + height - r4);//左下圆角范围 
            // The left edge ends at (x, y + r1), the start point of the first curve, so the
            // outline meets itself without a CloseFigure call.
            path.AddLine(x, y + height - r4, x, y + r1);                //左边线 

            // A new GraphicsPath is made on each call, and disposing it is up to the caller.
            return path;
        }
    }
}
