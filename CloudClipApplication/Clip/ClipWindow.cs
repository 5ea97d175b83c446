/*
 * Stacks a read view and an edit view of one clip at the same position and size, and switches
 * between them by toggling their visibility. init hands the form, this window and the clip to both
 * views, then shows the read view. showEditView and showReadOnlyView keep the two views opposite,
 * and isEditing relies on that. editDone is forwarded to the edit view only while that view is
 * visible.
 */
namespace CloudClipApplication.Clip
{
    using CloudClipApplication.Clip.EditWindow;
    using ClipServices;
    using CloudClipApplication.EmbedForm;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ClipWindow : UserControl
    {
        private int mClipLayoutIndex;
        private IContainer components;
        private ClipWindow_EditView editView;
        private ClipWindow_ReadView readView;

        /// <summary>
        /// Together these three styles make the control paint through an off-screen buffer. This
        /// reduces flicker when the stacked views swap.
        /// </summary>
        public ClipWindow()
        {
            base.SetStyle(ControlStyles.UserPaint, true);
            base.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            base.SetStyle(ControlStyles.DoubleBuffer, true);
            this.InitializeComponent();
        }

        public void editDone()
        {
            // A call while the read view is showing does nothing.
            if (this.editView.Visible)
            {
                this.editView.editDone();
            }
        }

        public void init(FrmClips frmClips, IClip clip, int clipLayoutIndex)
        {
            this.readView.init(frmClips, this, clip);
            this.editView.init(frmClips, this, clip);
            this.readView.Focus();
            // Kept only so that ClipLayoutIndex can return it.
            this.mClipLayoutIndex = clipLayoutIndex;
            this.showReadOnlyView();
        }

        public bool isEditing()
        {
            // Editing is read from the read view being hidden, which holds because the two show
            // methods always set the views opposite.
            return !this.readView.Visible;
        }

        public void showReadOnlyView()
        {
            this.readView.Visible = true;
            this.editView.Visible = false;
        }

        public void showEditView()
        {
            this.editView.Visible = true;
            this.readView.Visible = false;
            this.editView.selectText();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CloudClipApplication.Clip.ClipWindow));
            this.editView = new ClipWindow_EditView();
            this.readView = new ClipWindow_ReadView();
            base.SuspendLayout();
            this.editView.BackColor = Color.FromArgb(0xbd, 190, 0xc1);
            this.editView.BackgroundImage = (Image) resources.GetObject("editView.BackgroundImage");
            this.editView.BackgroundImageLayout = ImageLayout.Stretch;
            this.editView.Location = new Point(0, 0);
            this.editView.Name = "editView";
            this.editView.Size = new Size(0x119, 0x16b);
            this.editView.TabIndex = 1;
            this.editView.Visible = false;
            this.readView.BackColor = Color.FromArgb(0xbd, 190, 0xc1);
            this.readView.BackgroundImage = (Image) resources.GetObject("readView.BackgroundImage");
            this.readView.BackgroundImageLayout = ImageLayout.Stretch;
            this.readView.Location = new Point(0, 0);
            this.readView.Name = "readView";
            this.readView.Size = new Size(0x119, 0x16b);
            this.readView.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            base.Controls.Add(this.editView);
            base.Controls.Add(this.readView);
            base.DoubleBuffered = true;
            base.Name = "ClipWindow";
            base.Size = new Size(0x119, 0x16b);
            base.ResumeLayout(false);
        }

        public int ClipLayoutIndex
        {
            get
            {
                return this.mClipLayoutIndex;
            }
        }
    }
}
