using System;
using System.Drawing;
using System.Windows.Forms;

namespace BaseUI
{
    /// <summary>
    /// A borderless rich text box that reports its vertical scroll position in pixels and can be
    /// scrolled to one, so a separate scroll bar can follow it.
    /// </summary>
    public class NormalRichEditText : RichTextBox
    {
        public delegate void ScrollEventHandler(object sender, int position);

        /// <summary>
        /// Raised with VScrollValue whenever the text scrolls vertically.
        /// </summary>
        public new event ScrollEventHandler VScroll;

        public NormalRichEditText()
        {
            this.BorderStyle = BorderStyle.None;
            this.ScrollBars = RichTextBoxScrollBars.None;
            base.VScroll += new EventHandler(Base_VScroll);
        }

        private void Base_VScroll(object sender, EventArgs e)
        {
            if (VScroll != null)
            {
                VScroll(this, VScrollValue);
            }
        }

        /// <summary>
        /// How many pixels of the content lie above the visible area.
        /// </summary>
        public int VScrollValue
        {
            get { return TextLength == 0 ? 0 : Math.Max(0, -GetPositionFromCharIndex(0).Y); }
        }

        /// <summary>
        /// The height of the whole content in pixels.
        /// </summary>
        public int ContentHeight
        {
            get
            {
                if (TextLength == 0)
                {
                    return Font.Height;
                }
                return GetPositionFromCharIndex(TextLength - 1).Y - GetPositionFromCharIndex(0).Y + Font.Height;
            }
        }

        /// <summary>
        /// Scrolls so that the line at content height y comes to the top.
        /// </summary>
        public void scrollTo(int y)
        {
            if (TextLength == 0)
            {
                return;
            }
            int current = VScrollValue;
            if (Math.Abs(y - current) < Font.Height)
            {
                return;
            }
            // The caret is put at the bottom line that should show: moving down, scrolling to the
            // caret brings that line to the bottom edge; moving up, the top line to the top edge.
            int target = y > current ? y + Height - Font.Height : y;
            int index = GetCharIndexFromPosition(new Point(0, target - current));
            Select(index, 0);
            ScrollToCaret();
        }
    }
}
