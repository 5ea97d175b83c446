/*
 * A placeholder control that fills its area with one centred grey label holding the
 * Keep_Last_9_Record text; it keeps no state and has no behaviour.
 */
using System.Drawing;
using System.Windows.Forms;
using CloudClipApplication.Properties;

namespace CloudClipApplication.Clip
{
    /// <summary>
    /// Shown on the clips page while it holds no clip.
    /// </summary>
    public class ClipsEmptyView : UserControl
    {
        private BaseUI.KLabel lblTips;

        public ClipsEmptyView()
        {
            this.lblTips = new BaseUI.KLabel();
            this.lblTips.Dock = DockStyle.Fill;
            // Transparent, so the parent's background shows behind the tip.
            this.lblTips.BackColor = Color.Transparent;
            this.lblTips.ForeColor = Color.Gray;
            this.lblTips.TextAlign = ContentAlignment.MiddleCenter;
            this.lblTips.Text = Resources.Keep_Last_9_Record;
            this.Controls.Add(this.lblTips);
        }
    }
}
