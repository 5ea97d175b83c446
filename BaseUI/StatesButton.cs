/*
 * A clickable label that swaps between three state images and forwards its text, image, padding,
 * font and color settings to the inner label. Once setBitmaps supplies images, index 0 shows at
 * rest and after the pointer leaves, 1 on enter or hover, and 2 while pressed; without them the
 * mouse handlers leave the image alone. Left clicks reach the caller only through
 * setLeftClickHandler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BaseUI {
    public partial class StatesButton : UserControl {
        MouseEventHandler leftClickHandler;
        /// <summary>
        /// Must hold at least three images once set, since the handlers read indices 1 and 2.
        /// </summary>
        Bitmap[] bitmaps;

        public StatesButton() {
            InitializeComponent();
            //mouse listeners
            lblBtn.MouseDown += lblBtn_MouseDown;
            lblBtn.MouseEnter += lblBtn_MouseEnter;
            lblBtn.MouseHover += lblBtn_MouseHover;
            lblBtn.MouseLeave += lblBtn_MouseLeave;
        }

        [Localizable(true)]
        [Browsable(true)]
        public override bool AutoSize {
            get {
                // Reads from the label while the setter writes both, so the label's value is what
                // callers see.
                return lblBtn.AutoSize;
            }
            set {
                base.AutoSize = value;
                lblBtn.AutoSize = value;
            }
        }

        [Localizable(true)]
        [Browsable(true)]
        public override string Text {
            // Text lives only on the label; the control's own base Text is not set here.
            get {
                return lblBtn.Text;
            }
            set {
                lblBtn.Text = value;
            }
        }

        public void setBitmaps(Bitmap[] bitmaps) {
            this.bitmaps = bitmaps;
            // Shows the rest image at once, so an empty array fails here.
            lblBtn.Image = bitmaps[0];
        }

        [Localizable(true)]
        [Category("Alignment")]
        [Browsable(true)]
        public Image ButtonImage {
            get {
                return lblBtn.Image;
            }
            set {
                lblBtn.Image = value;
            }
        }

        [Localizable(true)]
        [Browsable(true)]
        public Padding LablePadding {
            get {
                return lblBtn.Padding;
            }
            set {
                lblBtn.Padding = value;
            }
        }
        [Localizable(true)]
        [Browsable(true)]
        public Font LabelFont {
            get {
                return lblBtn.Font;
            }
            set {
                lblBtn.Font = value;
            }
        }
        [Localizable(true)]
        [Browsable(true)]
        public Color LabelForeColor {
            get {
                return lblBtn.ForeColor;
            }
            set {
                lblBtn.ForeColor = value;
            }
        }

        public void setLeftClickHandler(MouseEventHandler handler) {
            leftClickHandler = handler;
            // Removing first keeps repeated calls from subscribing twice; only the latest handler
            // is kept.
            lblBtn.MouseClick -= lblBtn_MouseClick;
            lblBtn.MouseClick += lblBtn_MouseClick;
        }

        #region mouse listeners method
        private void lblBtn_MouseLeave(object sender, EventArgs e) {
            if (bitmaps != null) {
                lblBtn.Image = bitmaps[0];
            }
        }

        private void lblBtn_MouseHover(object sender, EventArgs e) {
            if (bitmaps != null) {
                lblBtn.Image = bitmaps[1];
            }
        }

        private void lblBtn_MouseEnter(object sender, EventArgs e) {
            if (bitmaps != null) {
                lblBtn.Image = bitmaps[1];
            }
        }

        private void lblBtn_MouseDown(object sender, MouseEventArgs e) {
            if (bitmaps != null) {
                lblBtn.Image = bitmaps[2];
            }
        }

        private void lblBtn_MouseClick(object sender, MouseEventArgs e) {
            // Other buttons are ignored, and the handler receives the label as sender.
            if (e.Button == MouseButtons.Left && leftClickHandler != null) {
                leftClickHandler(sender, e);
            }
        }
        #endregion
    }
}
