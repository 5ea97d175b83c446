/*
 * Computes where to place one WinForms control relative to another. It can centre a dialog over a
 * parent in screen coordinates, or put a control directly below another with their left or right
 * edges lined up.
 */
using System.Windows.Forms;
using System.Drawing;

namespace CloudClipApplication.Tools
{
    public class OffsetTools
    {
        public static Size dialogSize = new Size(750, 400);
        /// <summary>
        /// 计算对话框左上角的坐标
        /// </summary>
        /// <param name="parent"> 定位参照控件</param>
        /// <param name="child"> 位置确定控件</param>
        /// <returns> 返回对话框位置</returns>
        public static Point GetDialogLocation(Control parent, Control child)
        {
            int x ,y;
            // Centre offset in the parent's client area, using integer division. For example, a
            // parent 800 wide and a child 750 wide give x = 25.
            x = (parent.Size.Width - child.Size.Width) / 2;
            y = (parent.Size.Height -child.Size.Height) / 2;
            Point point = new Point(x,y);
            // Converts from the parent's client coordinates to screen coordinates, so the result
            // suits a top-level form's Location.
            point = parent.PointToScreen(point);
            return point;
        }

        public static Point GetUnderLocationLeft(Control up)
        {
            int x, y;
            x = up.Location.X;
            // The result is in the same space as up.Location, the client area of up's container,
            // and sits on up's bottom edge.
            y = up.Location.Y + up.Size.Height;
            return new Point(x, y);
        }
        public static Point GetUnderLocationRight(Control up, Control down)
        {
            int x, y;            
            // Lines up the right edges. For example, up at X 100 with width 200 and a down control
            // of width 80 give x = 220, so both end at 300.
            x = up.Location.X + up.Size.Width - down.Size.Width;
            y = up.Location.Y + up.Size.Height;
            return new Point(x, y);

        }


    }
}
