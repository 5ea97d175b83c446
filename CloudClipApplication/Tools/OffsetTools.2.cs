/*
 * Computes positions for placing one control relative to another.
 */
using System.Windows.Forms;
using System.Drawing;

namespace CloudClipApplication.Tools
{
    public class OffsetTools
    {
        /** 对话框尺寸 *///750 400
        public static Size dialogSize = new Size(750, 400);


        public static Point GetDialogLocation(Control parent, Control child)//middle
        {
            // Centres child in parent, then converts to screen coordinates: a 900x600 parent and a
            // 750x400 child give client point (75, 100) before PointToScreen.
            int x = (parent.Size.Width - child.Size.Width) / 2;
            int y = (parent.Size.Height - child.Size.Height) / 2;
            Point point = new Point(x, y);
            point = parent.PointToScreen(point);
            return point;
        }

        public static Point GetUnderLocationLeft(Control up)
        {
            // Both under-placement helpers return parent-relative coordinates just below up,
            // aligned to its left edge or, for Right, so that down's right edge meets up's.
            int x = up.Location.X;
            int y = up.Location.Y + up.Size.Height;
            return new Point(x, y);
        }

        public static Point GetUnderLocationRight(Control up, Control down)
        {
            int x = up.Location.X + up.Size.Width - down.Size.Width;
            int y = up.Location.Y + up.Size.Height;
            return new Point(x, y);
        }
    }
}
