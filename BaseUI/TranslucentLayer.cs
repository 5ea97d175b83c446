/*
 * Paints its BackColor at alpha 125 over whatever lies beneath, giving a half see-through overlay.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BaseUI {
    public partial class TranslucentLayer : UserControl {

        public TranslucentLayer() {
            InitializeComponent();
            // Opaque skips the usual background erase, so only OnPaint draws.
            SetStyle(ControlStyles.Opaque, true);
        }

        protected override void OnPaint(PaintEventArgs e) {
            if (!Visible) {
                return;
            }
            Color c = Color.FromArgb(125, BackColor);
            Pen p = new Pen(c, 0);
            SolidBrush b = new SolidBrush(c);
            base.OnPaint(e);
            float w = Size.Width, h = Size.Height;
            e.Graphics.DrawRectangle(p, 0, 0, w, h);
            e.Graphics.FillRectangle(b, 0, 0, w, h);
        }

        protected override CreateParams CreateParams {
            get {
                CreateParams cp = base.CreateParams;
                // WS_EX_TRANSPARENT, which lets windows beneath paint first so they show through.
                cp.ExStyle |= 0x00000020;
                return cp;
            }
        }
    }
}
