/*
 * Static helpers that give controls rounded outlines with a fixed 10-pixel corner box. The resize
 * handlers clear a control's Region and rebuild it from a GraphicsPath sized to the control's
 * current Width and Height. One path rounds all four corners and the other rounds only the top
 * two. The paint helpers draw either a plain outline of the client rectangle or a rounded outline
 * made of four edge lines and four corner arcs.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Resources;
namespace CloudClipApplication.BaseUI
{
    class DrawingTool
    {
        /// <summary>
        /// 鍦╮esize浜嬩欢涓皟鐢?
        /// </summary>
        /// <param name="e"></param>
        public static void OnRoundResize(EventArgs e, Control control)
         {
             
                // The region is rebuilt from the current Width and Height, so this must run after
                // the size has changed, or the shape will match the previous size.
                control.Region = null;
                SetRoundWindowRegion(control);
           
         }
        /// <summary>
        /// 缁樺埗绾跨己鏁版嵁妗?
        /// </summary>
        /// <param name="graphics"></param>
        public static void paintRect(Control control, Graphics graphics, Color color, int strokeWidth)
        {
            // A new pen of the given width and color outlines the client rectangle on each call.
            graphics.DrawRectangle(new Pen(new SolidBrush(color), strokeWidth), control.ClientRectangle);
        }
        public static void paintRoundRect(Control control, Graphics graphics)
        {
            // Each corner arc sits in a roundradius x roundradius box, so it ends roundradius/2
            // pixels from the corner along each edge.
            int roundradius = 10;//鍦嗚鍗婂緞
            Rectangle rect = new Rectangle(0, 0, control.Width, control.Height);//鍙栭粯璁ら粯璁がrectform

            Pen pen = RoundForm.pen;

            pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;//鎻掑潡绫诲瀷鎻掑€肩被鍨?
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            

            // The four edges stop 5 pixels short of each corner, where the arcs end; for a 200x100
            // control the top edge runs from (5,0) to (195,0).
            graphics.DrawLine(pen, new Point(rect.Left + roundradius / 2, rect.Top), new Point(rect.Right - roundradius / 2, rect.Top));
            graphics.DrawLine(pen, new Point(rect.Left, rect.Top + roundradius / 2), new Point(rect.Left, rect.Bottom - roundradius / 2));
            graphics.DrawLine(pen, new Point(rect.Right, rect.Bottom - roundradius / 2), new Point(rect.Right, rect.Top + roundradius / 2));
            graphics.DrawLine(pen, new Point(rect.Right - roundradius / 2, rect.Bottom), new Point(rect.Left + roundradius / 2, rect.Bottom));

            // One corner box is moved from corner to corner (X, then Y, then X), so the order of
            // the four arcs below matters.
            Rectangle rectcorner = new Rectangle(rect.Location, new Size(roundradius, roundradius));//鍦嗚搴旇鎵€鍦ㄧ殑鐭╁舰
            GraphicsPath pathform = new GraphicsPath();

            
            // Top-left corner, swept from 180 to 270 degrees.
            graphics.DrawArc(pen, rectcorner, 180, 90);

            //右上
            rectcorner.X = rect.Right - roundradius;
            graphics.DrawArc(pen, rectcorner, 270, 90);

            //涓嬪彸
            rectcorner.Y = rect.Bottom - roundradius;
            // Bottom-right corner, swept from 0 to 90 degrees.
            graphics.DrawArc(pen, rectcorner, 0, 90);

            //涓嬪乏
            rectcorner.X = rect.Left;
            graphics.DrawArc(pen, rectcorner, 90, 90);
        }
        /// <summary>
        /// 璁剧疆绐楀彛鍏ㄥ湴鍥惧綋鍓嶅お楼乿iew绐楀彛
        /// </summary>
        /// <param name="mainfrm"></param>
        private static void SetRoundWindowRegion(Control control)
        {
            GraphicsPath path = new GraphicsPath();
            Rectangle rectForm = new Rectangle(0, 0, control.Width, control.Height);//鍙栭粯璁ら粯璁rect
            // The empty path built above is replaced by the rounded path.
            path = GetRoundedRectPath(rectForm);
            control.Region = new Region(path);
        }
        /// <summary>
        /// 鐢熸垚path  閲嶈
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        private static GraphicsPath GetRoundedRectPath(Rectangle rect)
        {
            int roundradius = 10;//鍦嗚鍗婂緞
            // For a 200x100 rectangle the corner box sits in turn at (0,0), (190,0), (190,90) and
            // (0,90).
            Rectangle rectcorner = new Rectangle(rect.Location, new Size(roundradius, roundradius));//鍦嗚搴旇鎵€鍦ㄧ殑鐭╁舰

           
            GraphicsPath pathwindow = new GraphicsPath();

            //宸︿笂瑙掑渾瑙掑亸绉绘柟娉?
            pathwindow.AddArc(rectcorner, 180, 90);//宸︿笂瑙?
            rectcorner.X = rect.Right - roundradius;//鍙充骇瑙掓柟妗嗗湪宸茬粡绠楀嚭鐨勫凡鐭╅槦鐨刱鏂圭瀻X鍋忕Щ
            // AddArc on the same open figure joins each arc to the previous one with a straight
            // segment, which forms the top, right and bottom edges.
            pathwindow.AddArc(rectcorner, 270, 90);//鍙充笂瑙?
            
            rectcorner.Y = rect.Bottom - roundradius;
            pathwindow.AddArc(rectcorner, 0, 90);//鍙充笅瑙?
            
            rectcorner.X = rect.Left;
            pathwindow.AddArc(rectcorner, 90, 90);//宸︿笅瑙?

            // Closing the figure adds the left edge back to where the first arc started.
            pathwindow.CloseFigure();
            return pathwindow;
        }

        /// <summary>
        /// 璁剧疆绐楀彛鍒頒笟鍔§椤堕儴鏍囬
        /// </summary>
        /// <param name="mainfrm"></param>
        private static void SetRoundTitleRegion(Control control)
        {
            GraphicsPath path = new GraphicsPath();

            Rectangle rectTitle = new Rectangle(0, 0, control.Width, control.Height);//鍙栭粯璁ら粯璁rect
            path = GetRoundedTitleRectPath(rectTitle);
            control.Region = new Region(path);
        }
        /// <summary>
        /// 鐢熸垚path  閲嶈
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        private static GraphicsPath GetRoundedTitleRectPath(Rectangle rect)
        {
            int roundradius = 10;//鍦嗚鍗婂緞
            Rectangle rectcorner = new Rectangle(rect.Location, new Size(roundradius, roundradius));//鍦嗚搴旇鎵€鍦ㄧ殑鐭╁舰

            GraphicsPath path = new GraphicsPath();

            // Only the two top corners are rounded; the lines below keep the bottom square.
            path.AddArc(rectcorner, 180, 90);

            //鍙充笂
            rectcorner.X = rect.Right - roundradius;
            path.AddArc(rectcorner, 270, 90);//鏇茬嚎

            //鍙充笅
            path.AddLine(new Point(rect.Right, rect.Top + roundradius), new Point(rect.Right, rect.Bottom));

            //宸︿笅
            path.AddLine(new Point(rect.Right, rect.Bottom), new Point(rect.Left, rect.Bottom));

            // Closing draws the left edge from the bottom-left corner up to the start of the
            // top-left arc.
            path.CloseFigure();

            return path;
        }

        
        /// <summary>
        /// Uses the same clear-then-rebuild order as OnRoundResize, but with the title shape, which
        /// is rounded at the top and square at the bottom.
        /// </summary>
        public static void OnRoundTitleResize(EventArgs e, Control control)
        {
            control.Region = null;
            SetRoundTitleRegion(control);
        }
        
    }

}
