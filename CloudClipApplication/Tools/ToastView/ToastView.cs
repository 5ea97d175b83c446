/*
 * A user control that draws the toast: it sets the label text, optionally adds an image on the
 * left, adds itself to the target control and positions itself there. Show and ShowError behave
 * identically here. Inherited Control members satisfy the interface's Hide, BeginInvoke and
 * IsDisposed, so Toast's Hide only makes the view invisible, while hide removes it from its
 * parent.
 */
using BaseUI;

namespace CloudClipApplication.Tools.ToastView
{
    public partial class ToastView : System.Windows.Forms.UserControl, ToastControl
    {
        /// <summary>
        /// Static fields are initialised before any instance exists, so this starts as the yellow
        /// stroke colour.
        /// </summary>
        private System.Drawing.Color strokeColor = STROKE_COLOR_YELLOW;


        private static System.Drawing.Color STROKE_COLOR_YELLOW = System.Drawing.Color.FromArgb(237, 223, 172);
        private static System.Drawing.Color STROKE_COLOR_RED = System.Drawing.Color.FromArgb(236, 192, 191);
        private static System.Drawing.Color BACK_COLOR_YELLOW = System.Drawing.Color.FromArgb(255, 248, 219);
        private static System.Drawing.Color BACK_COLOR_RED = System.Drawing.Color.FromArgb(255, 243, 243);
        private static System.Drawing.Color FORE_COLOR_YELLOW = System.Drawing.Color.FromArgb(154, 125, 6);
        private static System.Drawing.Color FORE_COLOR_RED = System.Drawing.Color.FromArgb(164, 84, 84);

        public ToastView()
        {
            this.InitializeComponent();
        }

        public void setText(string text)
        {

            this.lblTips.Text = text;
        }
        public void ShowError(System.Windows.Forms.Control control, string text,
            System.Drawing.Image image,
            Toast.ToastAnchor toastAnchor)
        {
            this._show(control, text, image, toastAnchor);
        }

        public void Show(System.Windows.Forms.Control control, string text,
            System.Drawing.Image image,
            Toast.ToastAnchor toastAnchor)
        {
            this._show(control, text, image, toastAnchor);
        }

        private void _show(System.Windows.Forms.Control control, string text,
            System.Drawing.Image image,
            Toast.ToastAnchor toastAnchor)
        {
            this.lblTips.Text = text;
            if (image != null)
            {
                // A new PictureBox is added on each call that passes an image; SetChildIndex 0
                // puts it ahead of the label so it shows on the label's left.
                System.Windows.Forms.PictureBox pb = new System.Windows.Forms.PictureBox();
                pb.Anchor = System.Windows.Forms.AnchorStyles.None;
                pb.BackgroundImage = image;
                pb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
                pb.Location = new System.Drawing.Point(83, 3);
                pb.Name = "pictureBox1";
                pb.Size = new System.Drawing.Size(26, 26);
                pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
                pb.TabIndex = 2;
                pb.TabStop = false;
                flowLayoutPanel1.Controls.Add(pb);
                flowLayoutPanel1.Controls.SetChildIndex(pb, 0/*index left to right*/);
            }

            // The view is added to control before it is positioned, so countLocation's result is
            // in control's client coordinates; BringToFront lifts it above sibling controls.
            control.Controls.Add(this);
            this.Location = countLocation(control, this, toastAnchor);
            this.BringToFront();
            base.Show();
        }

        public void hide()
        {
            if (this.Parent != null)
            {
                this.Parent.Controls.Remove(this);
            }

        }

        public System.Drawing.Point countLocation(System.Windows.Forms.Control parent,
            System.Windows.Forms.Control child, Toast.ToastAnchor toastAnchor)
        {
            // With a Top anchor the toast is centred horizontally at the anchor's Y; otherwise it
            // is fully centred, so a 400x300 parent and a 200x40 view give (100, 130).
            if (toastAnchor != null && toastAnchor.anchor == System.Windows.Forms.AnchorStyles.Top)
            {
                int x = (parent.Size.Width - child.Size.Width) / 2;
                int y = toastAnchor.location.Y;
                return new System.Drawing.Point(x, y);
            }
            else
            {
                int x = (parent.Size.Width - child.Size.Width) / 2;
                int y = (parent.Size.Height - child.Size.Height) / 2;
                return new System.Drawing.Point(x, y);
            }
        }
    }
}
