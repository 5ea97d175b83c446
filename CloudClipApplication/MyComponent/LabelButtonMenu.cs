using System;
using System.Drawing;
using System.Windows.Forms;

namespace CloudClipApplication.MyComponent
{
    /// <summary>
    /// One tab of the tab strip: an icon over its caption. The icon is the selected one while the
    /// tab is enabled, the enter one while the mouse is over it, else the normal one. A click calls
    /// the listener with the tab's TabIndex, which is the page it opens.
    /// </summary>
    public class LabelButtonMenu : UserControl
    {
        private const int TEXT_HEIGHT = 28;

        private Image normalImage;
        private Image selectedImage;
        private Image enterImage;
        private bool selected = false;
        private bool mouseIn = false;
        private Action<int> listener;

        public LabelButtonMenu()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.UserPaint
                | ControlStyles.SupportsTransparentBackColor, true);
            this.Font = new Font("微软雅黑", 9F);
            this.Cursor = Cursors.Hand;
        }

        public void InitializeCustom(Image normal, Image selected, Image enter, string text)
        {
            this.normalImage = normal;
            this.selectedImage = selected;
            this.enterImage = enter;
            this.Text = text;
            Invalidate();
        }

        public void InitializeListener(Action<int> listener)
        {
            this.listener = listener;
        }

        /// <summary>
        /// Shows the tab as the selected one.
        /// </summary>
        public void Enable()
        {
            selected = true;
            Invalidate();
        }

        public void Disable()
        {
            selected = false;
            Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            mouseIn = true;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            mouseIn = false;
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left && listener != null)
            {
                listener(this.TabIndex);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (selected || mouseIn)
            {
                using (Brush brush = new SolidBrush(Color.FromArgb(selected ? 60 : 30, 255, 255, 255)))
                {
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                }
            }
            Image image = selected ? selectedImage : (mouseIn ? enterImage : normalImage);
            if (image != null)
            {
                // Centred in the space above the caption, never drawn larger than that space.
                Rectangle area = new Rectangle(0, 0, Width, Height - TEXT_HEIGHT);
                float scale = Math.Min(1f, Math.Min((float)area.Width / image.Width, (float)area.Height / image.Height));
                int w = (int)(image.Width * scale);
                int h = (int)(image.Height * scale);
                e.Graphics.DrawImage(image, new Rectangle((area.Width - w) / 2, (area.Height - h) / 2, w, h));
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(0, Height - TEXT_HEIGHT, Width, TEXT_HEIGHT),
                selected ? Color.White : Color.FromArgb(225, 235, 250),
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
