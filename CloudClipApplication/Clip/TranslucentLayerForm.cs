/*
 * Forwards clicks on this form to the clip window reached through frmClips. A click while that
 * window is not editing hides it. While it is editing, two mouse activations less than half a
 * second apart and under 10 pixels apart on each axis end the edit and hide the window.
 */
using System.Windows.Forms;
using System;
using CloudClipApplication.EmbedForm;

namespace CloudClipApplication.Clip
{
    public class TranslucentLayerForm : Form
    {
        private FrmClips frmClips;

        /// <summary>
        /// The -1 values mean there is no earlier click, so the first activation's time gap is far
        /// too large to count as a second click.
        /// </summary>
        private long lastClickTime = -1;
        private long lastClickPointX = -1;
        private long lastClickPointY = -1;

        public TranslucentLayerForm(FrmClips frmClips)
        {
            this.frmClips = frmClips;
        }

        protected override void WndProc(ref Message m)
        {
            // WM_MOUSEACTIVATE: a second click close to the first one finishes editing.
            if (m.Msg == 33)
            {
                if (frmClips.getClipWindow().isEditing())
                {
                    long currentClickTime = System.DateTime.Now.Ticks;
                    // DateTime ticks are 100 ns each, so 5,000,000 ticks is 0.5 s. For example,
                    // activations 3,000,000 ticks apart qualify, but 6,000,000 do not.
                    if (currentClickTime - lastClickTime < 5000000)
                    {
                        if (Math.Abs(lastClickPointX - Cursor.Position.X) < 10)
                        {
                            if (Math.Abs(lastClickPointY - Cursor.Position.Y) < 10)
                            {
                                frmClips.getClipWindow().editDone();
                                frmClips.getClipWindow().Hide();
                            }
                        }
                    }

                    // This is recorded whether or not editing ended, so each activation becomes
                    // the reference for the next one.
                    lastClickTime = System.DateTime.Now.Ticks;
                    lastClickPointX = Cursor.Position.X;
                    lastClickPointY = Cursor.Position.Y;
                }
            }
            base.WndProc(ref m); 
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (!frmClips.getClipWindow().isEditing())
            {
                frmClips.getClipWindow().Hide();
            }
        }
    }
}
