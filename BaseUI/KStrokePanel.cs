using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BaseUI
{
    /// <summary>
    /// A panel framed by a 1 px line of StrokeColor; its children sit inside the frame.
    /// </summary>
    public class KStrokePanel : Panel
    {
        private Color mStrokeColor = Color.FromArgb(217, 220, 225);

        public KStrokePanel()
        {
            Padding = new Padding(1);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        [Browsable(true)]
        public Color StrokeColor
        {
            get { return mStrokeColor; }
            set { mStrokeColor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var pen = new Pen(mStrokeColor, 1))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
