/*
 * Lets the user drag the scroll bar's thumb with the mouse: a press starts a drag, each move
 * shifts the thumb by the cursor's screen travel and notifies listeners, and a release or capture
 * loss ends it. UpdateState, defined with the layout code, sets both the thumb color and
 * isScrolling, so these handlers only choose a state.
 */
using Base;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BaseUI.Scroll {
    public partial class KScrollBar : UserControl {
        /// <summary>
        /// Indexes into ThemeColors.ThumbColors passed to UpdateState; only DOWN turns on
        /// isScrolling, and only NORMAL hides the track.
        /// </summary>
        private const int NORMAL = 0;
        private const int MOVE = 1;
        private const int DOWN = 2;
        private const int SCROLLHEIGHTMIN = 20;
        /// <summary>
        /// Screen Y of the cursor at the last applied step, so each move adds only the travel since
        /// then.
        /// </summary>
        private int touchingY;
        private bool isScrolling;

        /// <summary>
        /// Raised each time a drag moves the thumb; read the new position with getScrollY.
        /// </summary>
        public new event EventHandler Scroll;

        /// <summary>
        /// Raised when a drag of the thumb ends.
        /// </summary>
        public event EventHandler ScrollEnd;

        private void Thumb_Enter(object sender, EventArgs e) {
            UpdateState(MOVE);
        }

        private void Thumb_Leave(object sender, EventArgs e) {
            UpdateState(NORMAL);
        }

        private void Thumb_Move(object sender, MouseEventArgs e) {
            if (!isScrolling) {
                return;
            }
            int delta, targetY;
            delta = Cursor.Position.Y - touchingY;
            targetY = picThumb.Location.Y + delta;
            targetY = Math.Max(0, targetY);
            // Example: track 150 high and thumb 50 keep Y within 0..100; thumb at 90 and cursor 20
            // lower gives 110, clamped to 100.
            targetY = Math.Min(targetY, Height - picThumb.Height);
            //Optimise drag view
            if (Math.Abs(targetY - picThumb.Location.Y) < 1) {
                return;
            }
            picThumb.Location = new Point(picThumb.Location.X, targetY);
            if (mScrollEvent != null) {
                mScrollEvent();
            }
            if (Scroll != null) {
                Scroll(this, EventArgs.Empty);
            }
            touchingY = Cursor.Position.Y;
        }

        private void Thumb_Up(object sender, MouseEventArgs e) {
            EndScroll();
        }

        private void Thumb_CaptureChange(object sender, EventArgs e) {
            EndScroll();
        }

        private void EndScroll() {
            // Read before UpdateState clears isScrolling, so a release that fires both MouseUp and
            // a capture change raises ScrollEnd only once.
            bool wasScrolling = isScrolling;
            UpdateState(NORMAL);
            if (wasScrolling && ScrollEnd != null) {
                ScrollEnd(this, EventArgs.Empty);
            }
        }

        private void Thumb_Down(object sender, MouseEventArgs e) {
            UpdateState(DOWN);
            touchingY = Cursor.Position.Y;
        }
    }
}
