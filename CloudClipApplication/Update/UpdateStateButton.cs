using System.Drawing;
using System.Windows.Forms;
using CloudClipApplication.Properties;

namespace CloudClipApplication.Update
{
    /// <summary>
    /// The update button of the bottom bar, hidden until an update downloads: it shows the
    /// progress, a failed download, or that the new version is ready to install.
    /// </summary>
    public class UpdateStateButton : UserControl
    {
        private PictureBox picState;
        private Label lblState;

        public UpdateStateButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The handler of a click on any part of the button.
        /// </summary>
        public void setGroupMouseClickHandler(MouseEventHandler handler)
        {
            this.MouseClick += handler;
            picState.MouseClick += handler;
            lblState.MouseClick += handler;
        }

        /// <summary>
        /// percent: the share of the package downloaded so far.
        /// </summary>
        public void downloading(int percent)
        {
            showState(Resources.loading, Resources.DownloadIng + " " + percent + "%");
        }

        public void downloadFailed()
        {
            showState(Resources.message_box_error, Resources.Download_Failed);
        }

        public void hasNewVersion()
        {
            showState(Resources.public_upload, "New version, click to install");
        }

        private void showState(Image image, string text)
        {
            picState.Image = image;
            lblState.Text = text;
            this.Width = picState.Width + lblState.PreferredWidth + 4;
            this.Visible = true;
        }

        private void InitializeComponent()
        {
            this.picState = new PictureBox();
            this.lblState = new Label();
            this.SuspendLayout();
            this.picState.Dock = DockStyle.Left;
            this.picState.Name = "picState";
            this.picState.Size = new Size(20, 22);
            this.picState.SizeMode = PictureBoxSizeMode.CenterImage;
            this.lblState.Dock = DockStyle.Fill;
            this.lblState.Font = new Font("微软雅黑", 9F);
            this.lblState.ForeColor = Color.FromArgb(60, 131, 216);
            this.lblState.Name = "lblState";
            this.lblState.TextAlign = ContentAlignment.MiddleLeft;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.picState);
            this.Cursor = Cursors.Hand;
            this.Name = "UpdateStateButton";
            this.Size = new Size(160, 22);
            this.Visible = false;
            this.ResumeLayout(false);
        }
    }
}
