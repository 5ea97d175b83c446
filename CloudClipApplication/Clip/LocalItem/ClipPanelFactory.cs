/*
 * Chooses and builds the card for a clip on the clips page, and defines the camera card that
 * stands in for a photo still to come. ClipPanelFactory.create maps a PanelType to a file, camera
 * or text card. The camera card keeps no clip and holds the FrmClips page only to ask it to remove
 * the card. A click on any part of the camera card toggles a FrmCameraHelper window placed under
 * it. The helper is dismissed when it loses activation or when the card is taken off its parent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ClipServices;
using CloudClipApplication.EmbedForm;
using CloudClipApplication.Properties;

namespace CloudClipApplication.Clip.LocalItem
{
    /// <summary>
    /// Makes the card of a clip on the clips page.
    /// </summary>
    public class ClipPanelFactory
    {
        public enum PanelType
        {
            TextPanel,
            FilePanel,
            CameraPanel
        }

        /// <summary>
        /// TextPanel and any value outside the enum both fall to the default text card; the camera
        /// card is built without the clip that is passed in.
        /// </summary>
        public static IClipPanel create(FrmClips frm, IClip clip, PanelType type)
        {
            switch (type)
            {
                case PanelType.FilePanel:
                    return new FileClipPanel(frm, clip);
                case PanelType.CameraPanel:
                    return new CameraClipPanel(frm);
                default:
                    return new TextClipPanel(frm, clip);
            }
        }
    }

    /// <summary>
    /// The card that waits for the photo asked of the phone; a click shows how to take it. The clip that
    /// arrives next takes its place.
    /// </summary>
    public class CameraClipPanel : UserControl, IClipPanel
    {
        private FrmClips pFrm;
        private BaseUI.KBorderLabel border;
        private BaseUI.KLabel lblText;
        private PictureBox picCamera;
        /// <summary>
        /// The card's right-click menu, with a single delete entry; the image margin is off because
        /// the entry has no icon.
        /// </summary>
        private ContextMenuStrip cmsClip;
        /// <summary>
        /// The helper window last opened, or null before the first click; each opening click makes
        /// a new one.
        /// </summary>
        private FrmCameraHelper mHelper;

        public CameraClipPanel(FrmClips frm)
        {
            this.pFrm = frm;
            this.cmsClip = new ContextMenuStrip();
            this.cmsClip.ShowImageMargin = false;
            this.cmsClip.Items.Add(Resources.Clip_Menu_Delete, null, new EventHandler(DeleteToolStripMenuItem_Click));
            this.picCamera = new PictureBox();
            this.picCamera.BackgroundImage = Resources.clip_camera_button;
            this.picCamera.BackgroundImageLayout = ImageLayout.Zoom;
            this.picCamera.BackColor = Color.Transparent;
            this.picCamera.Location = new Point(10, 16);
            this.picCamera.Size = new Size(54, 54);
            this.lblText = new BaseUI.KLabel();
            this.lblText.BackColor = Color.Transparent;
            this.lblText.ForeColor = Color.FromArgb(52, 52, 52);
            this.lblText.Location = new Point(70, 22);
            this.lblText.Size = new Size(160, 50);
            this.lblText.Text = Resources.Clip_Camera_Panel_Text1;
            this.border = new BaseUI.KBorderLabel();
            this.border.BackColor = Color.Transparent;
            this.border.BorderColor = Color.FromArgb(217, 221, 224);
            this.border.Dock = DockStyle.Fill;
            this.Controls.Add(this.picCamera);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.border);
            this.BackColor = Color.Transparent;
            this.ContextMenuStrip = this.cmsClip;
            this.Margin = new Padding(15, 10, 15, 10);
            this.Size = new Size(240, 87);
            // Wires the click to each child (picture, label, border) rather than to the card
            // itself; the border fills the card, so it catches clicks everywhere the other two do
            // not cover.
            foreach (Control control in this.Controls)
            {
                control.Click += new EventHandler(panel_Click);
            }
        }

        /// <summary>
        /// Shows the help below the card; a second click, leaving the window or the card leaving the page
        /// closes it.
        /// </summary>
        private void panel_Click(object sender, EventArgs e)
        {
            // An open helper turns this click into a close, so successive clicks alternate between
            // showing and hiding it.
            if (mHelper != null && !mHelper.IsDisposed && mHelper.Visible)
            {
                mHelper.dissmissFrm();
                return;
            }
            mHelper = new FrmCameraHelper();
            mHelper.Deactivate += new EventHandler(helper_Deactivate);
            // Card point (0, Height) converted to screen space puts the helper's top-left corner
            // at the card's bottom-left corner.
            mHelper.Location = PointToScreen(new Point(0, Height));
            mHelper.Show();
        }

        private void helper_Deactivate(object sender, EventArgs e)
        {
            mHelper.dissmissFrm();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Parent becomes null when the card is removed from the page, and the helper is closed
            // with it.
            if (Parent == null && mHelper != null && !mHelper.IsDisposed)
            {
                mHelper.dissmissFrm();
            }
        }

        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pFrm.removeClip(this);
        }

        public IClip getClip()
        {
            // The camera card carries no clip, so this is always null.
            return null;
        }

        public ClipPanelFactory.PanelType getPanelType()
        {
            return ClipPanelFactory.PanelType.CameraPanel;
        }

        public void updateBorderState(bool isNormalState)
        {
            // Grey border in the normal state, blue otherwise.
            border.BorderColor = isNormalState ? Color.FromArgb(217, 221, 224) : Color.FromArgb(52, 168, 243);
        }
    }
}
