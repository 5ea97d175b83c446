/*
 * Label whose text color follows the mouse: entering shows MouseEnterColor, pressing shows
 * MouseDownColor, and leaving or releasing restores the color last assigned through ForeColor.
 * Each mouse override calls updateState with one of the three state codes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace BaseUI
{
    public class KColorLabel : KLabel
    {
        private const int NORMAL = 0;
        private const int MOVE = 1;
        private const int DOWN = 2;
        private Color mMouseEnterColor = Color.Black;
        private Color mMouseLeveeColor = Color.Black;
        private Color mMouseDownColor = Color.Black;
        public KColorLabel() { }

        [Browsable(true)]
        [Localizable(true)]
        public Color MouseEnterColor
        {
            get { return this.mMouseEnterColor; }
            set
            {
                this.mMouseEnterColor = value;
            }
        }
        [Browsable(true)]
        [Localizable(true)]
        public Color MouseDownColor
        {
            get { return this.mMouseDownColor; }
            set
            {
                this.mMouseDownColor = value;
            }
        }
        public override Color ForeColor { 
            get { return base.ForeColor; }
            set {
                // Outside assignments are also remembered as the resting color; updateState writes
                // base.ForeColor directly so the temporary hover and press colors never overwrite
                // that remembered value.
                base.ForeColor = value;
                mMouseLeveeColor = value; 
            }
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.updateState(MOVE);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.updateState(NORMAL);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.updateState(DOWN);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Release returns to the resting color even while the pointer is still over the label.
            this.updateState(NORMAL);
        }
        private void updateState(int type)
        {
            // A code other than the three constants changes nothing.
            if (type == NORMAL)
            {
                base.ForeColor = this.mMouseLeveeColor;
            }
            else if (type == MOVE)
            {
                base.ForeColor = this.mMouseEnterColor;
            }
            else if (type == DOWN)
            {
                base.ForeColor = this.mMouseDownColor;
            }
        }
    }
}
