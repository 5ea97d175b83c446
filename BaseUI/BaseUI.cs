/*
 * Supplies WinForms drawing helpers and two customized controls. DrawingTool's static methods
 * either paint a rounded outline onto a Graphics during painting, or replace a control's Region
 * with a rounded path so the control itself is clipped to that shape. Its resize entry points
 * rebuild that Region from the control's current Width and Height. KBorderLabel paints a colored
 * rectangle over its base label rendering. KButton is a flat button whose left clicks run a stored
 * Action, with helpers for colors, a tooltip and the font.
 */
using Base;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System;
using System.Linq;

namespace BaseUI
{
    public class DrawingTool
    {
        public DrawingTool() { }
        /// <summary>
        /// Call after each size change: the region is rebuilt from the control's current Width and
        /// Height, with all four corners cut by 10-pixel-diameter arcs; e is not read.
        /// </summary>
        public static void OnRoundResize(EventArgs e, Control control)
        {
            control.Region = null;
            SetRoundWindowRegion(control);
        }
       
        public static void paintRect(Control control, Graphics graphics, Color color, int strokeWidth)
        {
            graphics.DrawRectangle(new Pen(new SolidBrush(color), strokeWidth), control.ClientRectangle);
        }
        public static void paintRoundRect(Control control, Graphics graphics)
        {
            //默认10px弧度
            int arcDia = 10;
            // Four straight edges stop arcDia/2 short of each corner and four quarter arcs fill
            // the corners; for a 100x40 control the top edge runs from (5,0) to (95,0) and the
            // top-left arc sits in the 10x10 square at (0,0).
            var rect = new Rectangle(0, 0, control.Width, control.Height);

            //设置画笔
            var pen = RoundForm.pen;
            pen.LineJoin = LineJoin.Round;

            //设置平滑
            graphics.SmoothingMode = SmoothingMode.AntiAlias;


            //画边
            graphics.DrawLine(pen, new Point(rect.Left + arcDia / 2, rect.Top), new Point(rect.Right - arcDia / 2, rect.Top));
            graphics.DrawLine(pen, new Point(rect.Left, rect.Top + arcDia / 2), new Point(rect.Left, rect.Bottom - arcDia / 2));
            graphics.DrawLine(pen, new Point(rect.Right, rect.Bottom - arcDia / 2), new Point(rect.Right, rect.Top + arcDia / 2));
            graphics.DrawLine(pen, new Point(rect.Right - arcDia / 2, rect.Bottom), new Point(rect.Left + arcDia / 2, rect.Bottom));

            //画角
            var arcRect = new Rectangle(rect.Location, new Size(arcDia, arcDia));
            // DrawArc angles are in degrees clockwise from the positive x-axis, so 180 to 270 is
            // the top-left corner; the same 10x10 square is then moved to top-right, bottom-right
            // and bottom-left, each covering the next 90 degrees.
            graphics.DrawArc(pen, arcRect, 180, 90);
            arcRect.X = rect.Right - arcDia;
            graphics.DrawArc(pen, arcRect, 270, 90);
            arcRect.Y = rect.Bottom - arcDia;
            graphics.DrawArc(pen, arcRect, 0, 90);
            arcRect.X = rect.Left;
            graphics.DrawArc(pen, arcRect, 90, 90);
        }
        private static void SetRoundWindowRegion(Control control)
        {
            GraphicsPath FormPath = new GraphicsPath();
            Rectangle rect = new Rectangle(0, 0, control.Width, control.Height);
            FormPath = GetRoundedRectPath(rect);
            // Region takes the path's interior, so pixels outside the rounded corners are neither
            // drawn nor hit-tested for this control.
            control.Region = new Region(FormPath);


        }
        private static GraphicsPath GetRoundedRectPath(Rectangle rect)
        {
            int arcDia = 10;
            var arcRect = new Rectangle(rect.Location, new Size(arcDia, arcDia));
            var gPath = new GraphicsPath();

            // Only the four corner arcs are added; GraphicsPath joins each arc to the previous one
            // with a straight segment and CloseFigure adds the last side, giving a rounded
            // rectangle. For a 100x40 rect the squares sit at (0,0), (90,0), (90,30) and (0,30).
            gPath.AddArc(arcRect, 180, 90);
            arcRect.X = rect.Right - arcDia;
            gPath.AddArc(arcRect, 270, 90);
            arcRect.Y = rect.Bottom - arcDia;
            gPath.AddArc(arcRect, 0, 90);
            arcRect.X = rect.Left;
            gPath.AddArc(arcRect, 90, 90);
            gPath.CloseFigure();
            return gPath;
        }
        private static void SetRoundTitleRegion(Control control)
        {
            GraphicsPath FormPath = new GraphicsPath();
            Rectangle rect = new Rectangle(0, 0, control.Width, control.Height);
            FormPath = GetRoundedTitleRectPath(rect);
            control.Region = new Region(FormPath);
        }
        /// <summary>
        /// Rounds only the top two corners: after the top arcs the path runs straight down the
        /// right side, across the bottom and, through CloseFigure, up the left side, so the bottom
        /// corners stay square.
        /// </summary>
        private static GraphicsPath GetRoundedTitleRectPath(Rectangle rect)
        {
            int arcDia = 10;
            var arcRect = new Rectangle(rect.Location, new Size(arcDia, arcDia));
            var gPath = new GraphicsPath();

            gPath.AddArc(arcRect, 180, 90);
            arcRect.X = rect.Right - arcDia;
            gPath.AddArc(arcRect, 270, 90);
            gPath.AddLine(new Point(rect.Right, rect.Top + arcDia), new Point(rect.Right, rect.Bottom));
            gPath.AddLine(new Point(rect.Right, rect.Bottom), new Point(rect.Left, rect.Bottom));
            gPath.CloseFigure();
            return gPath;
        }

        /// <summary>
        /// Same rebuild as OnRoundResize, but only the top corners are rounded.
        /// </summary>
        public static void OnRoundTitleResize(EventArgs e, Control control)
        {
            control.Region = null;
            SetRoundTitleRegion(control);
        }
    }
    public class KBorderLabel : KLabel
    {
        private Color mborderColor = Color.Blue;
        private int mborderWidth = 2;
        public KBorderLabel():base() { }
        /// <summary>
        /// The border is drawn after base.OnPaint so it lies on top of the label's own rendering.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var brush = new SolidBrush(mborderColor);
            var pen = new Pen(brush, mborderWidth);
            e.Graphics.DrawRectangle(pen, this.ClientRectangle);
        }

        [Browsable(true)]
        public Color BorderColor
        {
            get { return mborderColor; }
            // Invalidate forces a repaint so the new color shows at once.
            set { mborderColor = value; Invalidate(); }
        }
        [Browsable(true)]
        public int BorderWidth {
            get { return mborderWidth; }
            // Only stored; the new width appears on the next paint of the label.
            set { mborderWidth = value; }
        }
    }

    public class KButton : System.Windows.Forms.Button
    {
        public KButton()
        {
            // InitializeComponent runs first and sets a designer font; the next line then replaces
            // it with the font name and size from BaseFont, so this order decides which font wins.
            InitializeComponent();
            //设置字体
            base.Font = new Font(BaseFont.getFontName(), BaseFont.getFontSize());
        }
        /// <summary>
        /// Run by Button_MouseClick on left clicks; while it is null, clicks do nothing.
        /// </summary>
        Action mClickAction;
        private ToolTip mToolTip;
        public void setMouseClickHandler(Action action) 
        {
            this.mClickAction = action;
        }
        /// <summary>
        /// Detaches the built-in Button_MouseClick, so an Action set through the other overload no
        /// longer runs. Calling this twice leaves both handlers attached.
        /// </summary>
        public void setMouseClickHandler(MouseEventHandler handler)
        {
            this.MouseClick -= Button_MouseClick;
            this.MouseClick += handler;
        }
        private void Button_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && mClickAction != null)
            {
                mClickAction(); 
            }
        }
        /// <summary>
        /// Unlike the array overload this does not set FlatStyle; the FlatAppearance colors rely on
        /// the Flat style set in InitializeComponent. The border takes the normal color with size
        /// 0, so no border line shows.
        /// </summary>
        public void setColors(Color normal,Color move,Color down) 
        {
            BackColor = normal;
            //鼠标经过正常
            FlatAppearance.MouseOverBackColor = move;
            //鼠标按下后改变颜色
            FlatAppearance.MouseDownBackColor = down;
            //鼠标边框颜色
            FlatAppearance.BorderSize = 0;
            FlatAppearance.BorderColor = normal;
        }
        /// <summary>
        /// Returning false keeps the dotted focus rectangle from being drawn when the button has
        /// keyboard focus.
        /// </summary>
        protected override bool ShowFocusCues => false;
        public void setColors(Color[] colors) 
        {
            // Expects exactly three colors in the order normal, hover, pressed; a null or
            // differently sized array is ignored and leaves the current colors unchanged.
            if (colors==null||colors.Count()!=3) 
            {
                return;
            }
            FlatStyle = FlatStyle.Flat;
            //鼠标边框颜色
            FlatAppearance.BorderSize = 0;
            FlatAppearance.BorderColor = colors[0];
            BackColor = colors[0];
            //鼠标经过正常
            FlatAppearance.MouseOverBackColor = colors[1];
            //鼠标按下后改变颜色
            FlatAppearance.MouseDownBackColor = colors[2];
        }

        public ToolTip getToolTip()
        {
            // Created once on first request and then reused, so every setToolTip call on this
            // button goes through the same ToolTip. AutoPopDelay keeps the tip up for 5000 ms,
            // ReshowDelay waits 500 ms between tips, and ShowAlways shows it even when the form is
            // not active.
            if (this.mToolTip == null)
            {
                this.mToolTip = new ToolTip();
                this.mToolTip.AutoPopDelay = 5000;
                this.mToolTip.ReshowDelay = 500;
                this.mToolTip.ShowAlways = true;
                this.mToolTip.RemoveAll();
            }
            return this.mToolTip;
        }
        public void setToolTip(string text)
        {
            this.getToolTip().SetToolTip(this, text);
        }

        #region 组件设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup: flat style with a zero-width border, white text, 80x26 size, and
        /// Button_MouseClick wired to MouseClick so the stored Action can run.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // KImageButton
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(168)))), ((int)(((byte)(243)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(168)))), ((int)(((byte)(243)))));
            this.FlatAppearance.BorderSize = 0;
            this.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(152)))), ((int)(((byte)(227)))));
            this.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(184)))), ((int)(((byte)(246)))));
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "KImageButton";
            this.Size = new System.Drawing.Size(80, 26);
            this.UseVisualStyleBackColor = false;
            this.MouseClick += new MouseEventHandler(Button_MouseClick);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
