/*
 * Draws a one-pixel colored border by letting the control's BackColor show through its Padding of
 * 1 around the filled content panel, and switches that color between normal, hover and pressed.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BaseUI {
    public partial class StrokeFrame : UserControl {

        private static Color normalColor = Color.FromArgb(217, 220, 225);
        private static Color enterColor = Color.FromArgb(52, 168, 243);
        private static Color pressColor = Color.FromArgb(35, 133, 197);
        /// <summary>
        /// Indexed by StrokeState value: normal 0, enter 1, press 2; the alias names share those
        /// values.
        /// </summary>
        private Color[] mColors = { normalColor, enterColor, pressColor};

        [Description("设置外框的颜色")]
        public Color[] StrokeColors {
            get {
                return mColors;
            }
            set {
                mColors = value;
                // Applies the rest color at once; the array needs three entries for
                // setStrokeState.
                BackColor = mColors[0];
            }
        }

        public enum StrokeState {
            normal,
            enter,
            press,
            normalState = normal,
            enterState = enter,
            pressState = press
        }

        public StrokeFrame() {
            InitializeComponent();
        }

        public void setStrokeState(StrokeState strokeState) {
            if (mColors == null) {
                return;
            }
            switch(strokeState) {
                case StrokeState.normal:
                BackColor = mColors[0];
                break;
                case StrokeState.enter:
                BackColor = mColors[1];
                break;
                case StrokeState.press:
                BackColor = mColors[2];
                break;
            }
        }
    }
}
