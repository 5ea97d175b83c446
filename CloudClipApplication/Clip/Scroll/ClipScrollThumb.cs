/*
 * A draggable scrollbar thumb that reports vertical mouse drags as Scroll events carrying a pixel
 * offset. A press starts tracking the cursor's screen Y, moves raise events, and a release or
 * leaving the control stops tracking; the thumb does not move itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CloudClipApplication.Clip.Scroll
{
    public partial class ClipScrollThumb : UserControl
    {
        public ClipScrollThumb()
        {
            InitializeComponent();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            isScrolling = false;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            isScrolling = false;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            isScrolling = true;
            // Uses screen coordinates from Cursor.Position, so the reference does not shift if a
            // handler moves the thumb.
            mTouchingY = Cursor.Position.Y;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (isScrolling)
            {
                Point curPoint = Cursor.Position;
                int scrollOffset = curPoint.Y - mTouchingY;
                // Moves of 2 pixels or less are ignored: pressing at Y 100 and moving to 102 fires
                // nothing, while 103 fires offset 3 and resets the reference to 103, so offsets
                // are relative to the last event and positive downward.
                if (Math.Abs(scrollOffset) > 2)
                {
                    mTouchingY = Cursor.Position.Y;

                    Scroll(this, new ScrollEventArgs(scrollOffset));
                }
            }

        }

        private bool isScrolling = false;
        private int mTouchingY = 0;

        #region MyEvent

        public delegate void EventHandler(object sender, ScrollEventArgs e);


        public class ScrollEventArgs : EventArgs
        {
            
            private int mOffset;


            public ScrollEventArgs(int offset)
            {
                this.mOffset = offset;
            }

            public int Offset
            {
                get { return mOffset; }
            }
        }

        public event EventHandler Scroll;

        #endregion
    }
}
