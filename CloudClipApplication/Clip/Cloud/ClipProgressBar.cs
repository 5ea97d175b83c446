using System.Drawing;
using System.Windows.Forms;

namespace CloudClipApplication.Clip.Cloud
{
    /// <summary>
    /// A flat bar filled from the left by the progress of an upload or a download.
    /// </summary>
    public class ClipProgressBar : UserControl
    {
        private float mProgress;

        public ClipProgressBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// progress runs from 0 to 100; values outside are held at the ends.
        /// </summary>
        public void setProgress(float progress)
        {
            mProgress = progress < 0 ? 0 : (progress > 100 ? 100 : progress);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(52, 168, 243)))
            {
                e.Graphics.FillRectangle(brush, 0, 0, Width * mProgress / 100f, Height);
            }
        }
    }
}
