/*
 * Draws a flat, user-painted button whose look follows a three-step mouse state. Mouse enter,
 * leave, down and up call updateState, which stores the state (forced to normal while disabled),
 * copies the matching BackColors and BackImages entries into BackColor and BackgroundImage, and
 * repaints. OnPaint then draws the icon, the highlight and the text over that background. Left
 * clicks go to one Action or, once a MouseEventHandler is set, to that handler instead.
 */
using Base;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BaseUI
{
    /// <summary>
    /// A flat button drawn from images and colours. BackColors and BackImages hold one entry per
    /// mouse state (0 normal, 1 hover, 2 pressed); BackImage is the icon drawn at BackImageAlign,
    /// ForeImage the highlight drawn over it while the pointer is on the button, or always when
    /// ForegroundCheckedOn is set.
    /// </summary>
    public class KImageButton : UserControl
    {
        public enum BackColorType
        {
            /** 松开鼠标后回到经过/正常状态**/
            Single,
            /** 点击后保持按下状态,直到鼠标离开**/
            Clicked
        }

        /// <summary>
        /// These are indexes into BackColors and BackImages, and the only values mState takes.
        /// </summary>
        private const int NORMAL = 0;
        private const int MOVE = 1;
        private const int DOWN = 2;

        private Color[] mBackColors;
        private Image[] mBackImages;
        private Image mBackImage;
        private Image mForeImage;
        private ContentAlignment mBackImageAlign = ContentAlignment.MiddleCenter;
        private ContentAlignment mTextAlign = ContentAlignment.MiddleCenter;
        private bool mForegroundCheckedOn;
        private BackColorType mBackColorsType = BackColorType.Single;
        /// <summary>
        /// Only updateState writes this; OnPaint reads it to decide whether to draw the highlight
        /// image.
        /// </summary>
        private int mState = NORMAL;
        private Action mClickAction;
        private ToolTip mToolTip;

        public KImageButton()
        {
            // UserPaint with double buffering lets OnPaint draw everything without flicker.
            // ResizeRedraw repaints the whole button on a size change, because every aligned
            // position depends on the size.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            base.Font = new Font(BaseFont.getFontName(), BaseFont.getFontSize());
            this.MouseClick += new MouseEventHandler(Button_MouseClick);
        }

        [Browsable(true)]
        public Color[] BackColors
        {
            get { return mBackColors; }
            // Applies the entry for the current state at once, so a new array shows without
            // waiting for a mouse event.
            set { mBackColors = value; updateState(mState); }
        }

        [Browsable(true)]
        public BackColorType BackColorsType
        {
            get { return mBackColorsType; }
            set { mBackColorsType = value; }
        }

        [Browsable(true)]
        public Image[] BackImages
        {
            get { return mBackImages; }
            set { mBackImages = value; updateState(mState); }
        }

        [Browsable(true)]
        public Image BackImage
        {
            get { return mBackImage; }
            set { mBackImage = value; Invalidate(); }
        }

        [Browsable(true)]
        public ContentAlignment BackImageAlign
        {
            get { return mBackImageAlign; }
            set { mBackImageAlign = value; Invalidate(); }
        }

        [Browsable(true)]
        public Image ForeImage
        {
            get { return mForeImage; }
            set { mForeImage = value; Invalidate(); }
        }

        [Browsable(true)]
        public bool ForegroundCheckedOn
        {
            get { return mForegroundCheckedOn; }
            set { mForegroundCheckedOn = value; Invalidate(); }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        [Browsable(true)]
        public ContentAlignment TextAlign
        {
            get { return mTextAlign; }
            set { mTextAlign = value; Invalidate(); }
        }

        /// <summary>
        /// Replaces any earlier action; null makes left clicks do nothing.
        /// </summary>
        public void setMouseClickHandler(Action action)
        {
            this.mClickAction = action;
        }

        /// <summary>
        /// This stops the Action overload from firing.
        /// </summary>
        public void setMouseClickHandler(MouseEventHandler handler)
        {
            // Removing the built-in handler does nothing once it is already gone, but each call
            // adds its handler again, so two calls leave both handlers running.
            this.MouseClick -= Button_MouseClick;
            this.MouseClick += handler;
        }

        public void setBitmaps(Image[] bitmaps)
        {
            BackImages = bitmaps;
        }

        public void setEnable(bool enable)
        {
            // updateState(NORMAL) drops the look to the normal entries at once; while disabled,
            // every later state change also lands on normal.
            Enabled = enable;
            updateState(NORMAL);
        }

        public void setToolTip(string text)
        {
            // One ToolTip is made on first use and reused, so later calls only change its text. It
            // stays up 5 s, takes 0.5 s to reappear when moving between tooltip areas, and shows
            // even when the form is inactive.
            if (mToolTip == null)
            {
                mToolTip = new ToolTip();
                mToolTip.AutoPopDelay = 5000;
                mToolTip.ReshowDelay = 500;
                mToolTip.ShowAlways = true;
            }
            mToolTip.SetToolTip(this, text);
        }

        /// <summary>
        /// The point just under the button's left edge, in its container's coordinates.
        /// </summary>
        public Point GetUnderLocationLeft()
        {
            // For example, Location (10, 20) and Height 30 give (10, 50).
            return new Point(Location.X, Location.Y + Height);
        }

        private void Button_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && mClickAction != null)
            {
                mClickAction();
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            updateState(MOVE);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            updateState(NORMAL);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only the left button gives the pressed look, matching the left-only click action.
            if (e.Button == MouseButtons.Left)
            {
                updateState(DOWN);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // In Clicked mode the pressed look stays after release until the pointer leaves, and
            // OnMouseLeave then resets it to normal.
            if (mBackColorsType == BackColorType.Clicked)
            {
                return;
            }
            // Released inside, the pointer is still over the button, so it shows hover; released
            // outside after dragging off, it shows normal.
            updateState(ClientRectangle.Contains(e.Location) ? MOVE : NORMAL);
        }

        private void updateState(int state)
        {
            mState = Enabled ? state : NORMAL;
            // An array shorter than the state, or a null image entry, leaves the previous colour
            // or image in place. For example, with only two colours, pressing keeps the hover
            // colour.
            if (mBackColors != null && mBackColors.Length > mState)
            {
                BackColor = mBackColors[mState];
            }
            if (mBackImages != null && mBackImages.Length > mState && mBackImages[mState] != null)
            {
                BackgroundImage = mBackImages[mState];
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The background colour and image are already painted by this point; the icon, the
            // highlight and the text go over them in that order.
            base.OnPaint(e);
            if (mBackImage != null)
            {
                e.Graphics.DrawImage(mBackImage, Align(mBackImage.Size, mBackImageAlign));
            }
            // The highlight is placed with BackImageAlign too, so it covers the icon when both
            // images are the same size.
            if (mForeImage != null && (mForegroundCheckedOn || mState != NORMAL))
            {
                e.Graphics.DrawImage(mForeImage, Align(mForeImage.Size, mBackImageAlign));
            }
            if (!string.IsNullOrEmpty(Text))
            {
                TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;
                // Placing an empty size with Align gives x 0, Width/2 or Width. For example, Width
                // 80 with MiddleRight gives x 80, which picks Right.
                Rectangle rect = Align(Size.Empty, mTextAlign);
                flags |= (rect.X == 0 ? TextFormatFlags.Left : rect.X >= Width ? TextFormatFlags.Right : TextFormatFlags.HorizontalCenter)
                    | (rect.Y == 0 ? TextFormatFlags.Top : rect.Y >= Height ? TextFormatFlags.Bottom : TextFormatFlags.VerticalCenter);
                Rectangle bounds = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
                // The text is drawn opaque, as Windows' GDI draws it whatever the ForeColor's alpha:
                // a Transparent ForeColor draws white text.
                TextRenderer.DrawText(e.Graphics, Text, Font, bounds, Enabled ? Color.FromArgb(255, ForeColor) : SystemColors.GrayText, flags);
            }
        }

        /// <summary>
        /// Where an item of the given size lies in the client area for the alignment.
        /// </summary>
        private Rectangle Align(Size size, ContentAlignment align)
        {
            int x = 0, y = 0;
            // Each ContentAlignment value is a single bit, so each mask tests one column or row.
            // For example, with Width 100 and Height 40, a 24 by 24 image at MiddleCenter lands at
            // (38, 8), and at BottomRight at (76, 16).
            if ((align & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
                x = (Width - size.Width) / 2;
            else if ((align & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
                x = Width - size.Width;
            if ((align & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
                y = (Height - size.Height) / 2;
            else if ((align & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
                y = Height - size.Height;
            return new Rectangle(new Point(x, y), size);
        }
    }
}
