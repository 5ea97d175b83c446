namespace CloudClipApplication.Clip.Cloud
{
    partial class ClipCloudItem_File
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

        private void InitializeComponent()
        {
            this.picFileFormat = new System.Windows.Forms.PictureBox();
            this.lblTitle = new BaseUI.KLabel();
            this.btnCancel = new BaseUI.KColorLabel();
            this.lblClickToView = new BaseUI.KColorLabel();
            this.progressBar = new CloudClipApplication.Clip.Cloud.ClipProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.picFileFormat)).BeginInit();
            this.SuspendLayout();
            // 
            // picFileFormat
            // 
            this.picFileFormat.BackColor = System.Drawing.Color.Transparent;
            this.picFileFormat.BackgroundImage = global::CloudClipApplication.Properties.Resources.file_format_unknown;
            this.picFileFormat.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picFileFormat.Location = new System.Drawing.Point(10, 13);
            this.picFileFormat.Name = "picFileFormat";
            this.picFileFormat.Size = new System.Drawing.Size(40, 40);
            this.picFileFormat.TabIndex = 0;
            this.picFileFormat.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.lblTitle.Location = new System.Drawing.Point(55, 16);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(53, 17);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "kLabel1";
            this.lblTitle.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // btnCancel
            // 
            this.btnCancel.AutoSize = true;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(46, 117, 182);
            this.btnCancel.Location = new System.Drawing.Point(172, 36);
            this.btnCancel.MouseDownColor = System.Drawing.Color.FromArgb(50, 114, 172);
            this.btnCancel.MouseEnterColor = System.Drawing.Color.FromArgb(77, 153, 222);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(46, 17);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.TabStop = true;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextStyle = BaseUI.TextStyle.Underline;
            this.btnCancel.Visible = false;
            // 
            // lblClickToView
            // 
            this.lblClickToView.AutoSize = true;
            this.lblClickToView.BackColor = System.Drawing.Color.Transparent;
            this.lblClickToView.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblClickToView.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblClickToView.ForeColor = System.Drawing.Color.FromArgb(46, 117, 182);
            this.lblClickToView.Location = new System.Drawing.Point(53, 35);
            this.lblClickToView.MouseDownColor = System.Drawing.Color.FromArgb(50, 114, 172);
            this.lblClickToView.MouseEnterColor = System.Drawing.Color.FromArgb(77, 153, 222);
            this.lblClickToView.Name = "lblClickToView";
            this.lblClickToView.Size = new System.Drawing.Size(110, 17);
            this.lblClickToView.TabIndex = 4;
            this.lblClickToView.TabStop = true;
            this.lblClickToView.Text = "Click here to view";
            this.lblClickToView.TextStyle = BaseUI.TextStyle.Underline;
            // 
            // progressBar
            // 
            this.progressBar.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.progressBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.progressBar.Location = new System.Drawing.Point(57, 39);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(106, 8);
            this.progressBar.TabIndex = 2;
            this.progressBar.Visible = false;
            // 
            // ClipCloudItem_File
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Controls.Add(this.lblClickToView);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.picFileFormat);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.Name = "ClipCloudItem_File";
            this.Size = new System.Drawing.Size(230, 60);
            ((System.ComponentModel.ISupportInitialize)(this.picFileFormat)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox picFileFormat;
        private BaseUI.KLabel lblTitle;
        private ClipProgressBar progressBar;
        private BaseUI.KColorLabel btnCancel;
        private BaseUI.KColorLabel lblClickToView;
    }
}
