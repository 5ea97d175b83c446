namespace CloudClipApplication.Clip.LocalItem
{
    partial class FileClipPanel
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox picFileFormat;
        private BaseUI.KLabel lblTitle;
        private Cloud.ClipProgressBar progressBar;
        private BaseUI.KColorLabel btnCancel;
        private System.Windows.Forms.ContextMenuStrip cmsClip;
        private System.Windows.Forms.ToolStripMenuItem CopyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DeleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ClearToolStripMenuItem;
        private BaseUI.KColorLabel lblClickToView;
        private BaseUI.KImageButton lblSend;
        private BaseUI.KImageButton btnCopy;
        private BaseUI.KBorderLabel border;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.picFileFormat = new System.Windows.Forms.PictureBox();
            this.cmsClip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblSend = new BaseUI.KImageButton();
            this.btnCopy = new BaseUI.KImageButton();
            this.lblClickToView = new BaseUI.KColorLabel();
            this.btnCancel = new BaseUI.KColorLabel();
            this.lblTitle = new BaseUI.KLabel();
            this.border = new BaseUI.KBorderLabel();
            this.progressBar = new Cloud.ClipProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.picFileFormat)).BeginInit();
            this.cmsClip.SuspendLayout();
            this.SuspendLayout();
            // 
            // picFileFormat
            // 
            this.picFileFormat.BackColor = System.Drawing.Color.Transparent;
            this.picFileFormat.BackgroundImage = CloudClipApplication.Properties.Resources.file_format_unknown;
            this.picFileFormat.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picFileFormat.ContextMenuStrip = this.cmsClip;
            this.picFileFormat.Location = new System.Drawing.Point(10, 16);
            this.picFileFormat.Name = "picFileFormat";
            this.picFileFormat.Size = new System.Drawing.Size(54, 54);
            this.picFileFormat.TabIndex = 0;
            this.picFileFormat.TabStop = false;
            // 
            // cmsClip
            // 
            this.cmsClip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CopyToolStripMenuItem,
            this.DeleteToolStripMenuItem,
            this.ClearToolStripMenuItem});
            this.cmsClip.Name = "cmsClip";
            this.cmsClip.ShowImageMargin = false;
            this.cmsClip.Size = new System.Drawing.Size(100, 70);
            // 
            // CopyToolStripMenuItem
            // 
            this.CopyToolStripMenuItem.Name = "CopyToolStripMenuItem";
            this.CopyToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.CopyToolStripMenuItem.Text = "Copy";
            this.CopyToolStripMenuItem.Click += new System.EventHandler(this.CopyToolStripMenuItem_Click);
            // 
            // DeleteToolStripMenuItem
            // 
            this.DeleteToolStripMenuItem.Name = "DeleteToolStripMenuItem";
            this.DeleteToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.DeleteToolStripMenuItem.Text = "Delete";
            this.DeleteToolStripMenuItem.Click += new System.EventHandler(this.DeleteToolStripMenuItem_Click);
            // 
            // ClearToolStripMenuItem
            // 
            this.ClearToolStripMenuItem.Name = "ClearToolStripMenuItem";
            this.ClearToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.ClearToolStripMenuItem.Text = "Clear All";
            this.ClearToolStripMenuItem.Click += new System.EventHandler(this.ClearToolStripMenuItem_Click);
            // 
            // lblSend
            // 
            this.lblSend.BackColor = System.Drawing.Color.FromArgb(52, 168, 241);
            this.lblSend.BackColors = new System.Drawing.Color[] {
            System.Drawing.Color.FromArgb(52, 168, 241),
            System.Drawing.Color.FromArgb(85, 185, 247),
            System.Drawing.Color.FromArgb(36, 152, 227)};
            this.lblSend.BackColorsType = BaseUI.KImageButton.BackColorType.Single;
            this.lblSend.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lblSend.BackImage = CloudClipApplication.Properties.Resources.send_to_devices_icon;
            this.lblSend.BackImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSend.BackImages = new System.Drawing.Image[] {
            null,
            null,
            null};
            this.lblSend.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblSend.ForegroundCheckedOn = false;
            this.lblSend.ForeImage = null;
            this.lblSend.Location = new System.Drawing.Point(206, 60);
            this.lblSend.Name = "lblSend";
            this.lblSend.Size = new System.Drawing.Size(27, 27);
            this.lblSend.TabIndex = 7;
            this.lblSend.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSend.Visible = false;
            // 
            // btnCopy
            // 
            this.btnCopy.BackColor = System.Drawing.Color.FromArgb(52, 168, 241);
            this.btnCopy.BackColors = new System.Drawing.Color[] {
            System.Drawing.Color.FromArgb(52, 168, 241),
            System.Drawing.Color.FromArgb(85, 185, 247),
            System.Drawing.Color.FromArgb(36, 152, 227)};
            this.btnCopy.BackColorsType = BaseUI.KImageButton.BackColorType.Single;
            this.btnCopy.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCopy.BackImage = CloudClipApplication.Properties.Resources.copy_to_system_icon;
            this.btnCopy.BackImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCopy.BackImages = new System.Drawing.Image[] {
            null,
            null,
            null};
            this.btnCopy.Font = new System.Drawing.Font("Arial", 9F);
            this.btnCopy.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnCopy.ForegroundCheckedOn = false;
            this.btnCopy.ForeImage = null;
            this.btnCopy.Location = new System.Drawing.Point(172, 60);
            this.btnCopy.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(27, 27);
            this.btnCopy.TabIndex = 8;
            this.btnCopy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCopy.Visible = false;
            // 
            // lblClickToView
            // 
            this.lblClickToView.AutoSize = true;
            this.lblClickToView.BackColor = System.Drawing.Color.Transparent;
            this.lblClickToView.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblClickToView.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblClickToView.ForeColor = System.Drawing.Color.FromArgb(46, 117, 182);
            this.lblClickToView.Location = new System.Drawing.Point(68, 45);
            this.lblClickToView.MouseDownColor = System.Drawing.Color.FromArgb(50, 114, 172);
            this.lblClickToView.MouseEnterColor = System.Drawing.Color.FromArgb(77, 153, 222);
            this.lblClickToView.Name = "lblClickToView";
            this.lblClickToView.Size = new System.Drawing.Size(110, 17);
            this.lblClickToView.TabIndex = 4;
            this.lblClickToView.TabStop = true;
            this.lblClickToView.Text = "Click here to view";
            this.lblClickToView.TextStyle = BaseUI.TextStyle.Underline;
            this.lblClickToView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ClipMouseClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(46, 117, 182);
            this.btnCancel.Location = new System.Drawing.Point(176, 66);
            this.btnCancel.MouseDownColor = System.Drawing.Color.FromArgb(50, 114, 172);
            this.btnCancel.MouseEnterColor = System.Drawing.Color.FromArgb(77, 153, 222);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(46, 17);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.TabStop = true;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.btnCancel.TextStyle = BaseUI.TextStyle.Underline;
            this.btnCancel.Visible = false;
            this.btnCancel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnCancel_MouseClick);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.ContextMenuStrip = this.cmsClip;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.lblTitle.Location = new System.Drawing.Point(70, 22);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(53, 17);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "kLabel1";
            this.lblTitle.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // border
            // 
            this.border.BackColor = System.Drawing.Color.Transparent;
            this.border.BorderColor = System.Drawing.Color.FromArgb(217, 221, 224);
            this.border.BorderWidth = 2;
            this.border.Dock = System.Windows.Forms.DockStyle.Fill;
            this.border.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.border.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.border.Location = new System.Drawing.Point(0, 0);
            this.border.Name = "border";
            this.border.Size = new System.Drawing.Size(240, 87);
            this.border.TabIndex = 10;
            this.border.TextStyle = BaseUI.TextStyle.Normal;
            this.border.MouseEnter += new System.EventHandler(this.PanelClip_MouseEnter);
            // 
            // progressBar
            // 
            this.progressBar.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.progressBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.progressBar.Location = new System.Drawing.Point(72, 50);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(150, 8);
            this.progressBar.TabIndex = 2;
            this.progressBar.Visible = false;
            // 
            // FileClipPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.ContextMenuStrip = this.cmsClip;
            this.Controls.Add(this.lblSend);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.lblClickToView);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.picFileFormat);
            this.Controls.Add(this.border);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(15, 10, 15, 10);
            this.Name = "FileClipPanel";
            this.Size = new System.Drawing.Size(240, 87);
            ((System.ComponentModel.ISupportInitialize)(this.picFileFormat)).EndInit();
            this.cmsClip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
