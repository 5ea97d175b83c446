namespace CloudClipApplication.EmbedForm
{
    partial class FrmClips
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pnlToolTip = new System.Windows.Forms.Panel();
            this.flpClips = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCloud = new BaseUI.KImageButton();
            this.btnSendFile = new BaseUI.KImageButton();
            this.btnCamera = new BaseUI.KImageButton();
            this.lttClipTip = new CloudClipApplication.Clip.ClipToolBar();
            this.clipsEmptyView = new CloudClipApplication.Clip.ClipsEmptyView();
            this.pnlToolTip.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlToolTip
            // 
            this.pnlToolTip.BackColor = System.Drawing.Color.FromArgb(245, 242, 171);
            this.pnlToolTip.Controls.Add(this.lttClipTip);
            this.pnlToolTip.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlToolTip.Location = new System.Drawing.Point(0, 0);
            this.pnlToolTip.Name = "pnlToolTip";
            this.pnlToolTip.Size = new System.Drawing.Size(848, 28);
            this.pnlToolTip.TabIndex = 4;
            // 
            // flpClips
            // 
            this.flpClips.AutoScroll = true;
            this.flpClips.BackColor = System.Drawing.Color.Transparent;
            this.flpClips.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpClips.Location = new System.Drawing.Point(0, 0);
            this.flpClips.Name = "flpClips";
            this.flpClips.Padding = new System.Windows.Forms.Padding(19, 36, 0, 6);
            this.flpClips.Size = new System.Drawing.Size(848, 409);
            this.flpClips.TabIndex = 5;
            this.flpClips.MouseEnter += new System.EventHandler(this.flpClips_MouseEnter);
            // 
            // btnCloud
            // 
            this.btnCloud.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCloud.BackColor = System.Drawing.Color.FromArgb(249, 194, 50);
            this.btnCloud.BackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(249, 194, 50),
        System.Drawing.Color.FromArgb(250, 205, 80),
        System.Drawing.Color.FromArgb(234, 181, 39)};
            this.btnCloud.BackColorsType = BaseUI.KImageButton.BackColorType.Single;
            this.btnCloud.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnCloud.BackImage = global::CloudClipApplication.Properties.Resources.cloud_button_normal;
            this.btnCloud.BackImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCloud.BackImages = new System.Drawing.Image[3];
            this.btnCloud.ForegroundCheckedOn = false;
            this.btnCloud.ForeImage = null;
            this.btnCloud.Location = new System.Drawing.Point(784, 367);
            this.btnCloud.Name = "btnCloud";
            this.btnCloud.Size = new System.Drawing.Size(30, 30);
            this.btnCloud.TabIndex = 0;
            this.btnCloud.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnSendFile
            // 
            this.btnSendFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSendFile.BackColor = System.Drawing.Color.FromArgb(249, 194, 50);
            this.btnSendFile.BackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(249, 194, 50),
        System.Drawing.Color.FromArgb(250, 205, 80),
        System.Drawing.Color.FromArgb(234, 181, 39)};
            this.btnSendFile.BackColorsType = BaseUI.KImageButton.BackColorType.Single;
            this.btnSendFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnSendFile.BackImage = global::CloudClipApplication.Properties.Resources.clip_file_push_button;
            this.btnSendFile.BackImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSendFile.BackImages = new System.Drawing.Image[3];
            this.btnSendFile.ForegroundCheckedOn = false;
            this.btnSendFile.ForeImage = null;
            this.btnSendFile.Location = new System.Drawing.Point(741, 367);
            this.btnSendFile.Name = "btnSendFile";
            this.btnSendFile.Size = new System.Drawing.Size(30, 30);
            this.btnSendFile.TabIndex = 7;
            this.btnSendFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCamera
            // 
            this.btnCamera.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCamera.BackColor = System.Drawing.Color.FromArgb(249, 194, 50);
            this.btnCamera.BackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(249, 194, 50),
        System.Drawing.Color.FromArgb(250, 205, 80),
        System.Drawing.Color.FromArgb(234, 181, 39)};
            this.btnCamera.BackColorsType = BaseUI.KImageButton.BackColorType.Single;
            this.btnCamera.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnCamera.BackImage = global::CloudClipApplication.Properties.Resources.clip_camera_button;
            this.btnCamera.BackImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCamera.BackImages = new System.Drawing.Image[3];
            this.btnCamera.ForegroundCheckedOn = false;
            this.btnCamera.ForeImage = null;
            this.btnCamera.Location = new System.Drawing.Point(698, 367);
            this.btnCamera.Name = "btnCamera";
            this.btnCamera.Size = new System.Drawing.Size(30, 30);
            this.btnCamera.TabIndex = 8;
            this.btnCamera.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lttClipTip
            // 
            this.lttClipTip.BackColor = System.Drawing.Color.Transparent;
            this.lttClipTip.Location = new System.Drawing.Point(175, 0);
            this.lttClipTip.Name = "lttClipTip";
            this.lttClipTip.Size = new System.Drawing.Size(500, 28);
            this.lttClipTip.TabIndex = 4;
            // 
            // clipsEmptyView
            // 
            this.clipsEmptyView.BackColor = System.Drawing.Color.Transparent;
            this.clipsEmptyView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clipsEmptyView.Location = new System.Drawing.Point(0, 0);
            this.clipsEmptyView.Name = "clipsEmptyView";
            this.clipsEmptyView.Size = new System.Drawing.Size(848, 409);
            this.clipsEmptyView.TabIndex = 0;
            // 
            // FrmClips
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.ClientSize = new System.Drawing.Size(848, 409);
            this.Controls.Add(this.btnCamera);
            this.Controls.Add(this.btnCloud);
            this.Controls.Add(this.btnSendFile);
            this.Controls.Add(this.pnlToolTip);
            this.Controls.Add(this.flpClips);
            this.Controls.Add(this.clipsEmptyView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmClips";
            this.Text = "frmClip";
            this.pnlToolTip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlToolTip;
        private System.Windows.Forms.FlowLayoutPanel flpClips;
        public CloudClipApplication.Clip.ClipToolBar lttClipTip;
        private CloudClipApplication.Clip.ClipsEmptyView clipsEmptyView;
        private BaseUI.KImageButton btnCloud;
        private BaseUI.KImageButton btnSendFile;
        private BaseUI.KImageButton btnCamera;
    }
}
