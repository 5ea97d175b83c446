namespace CloudClipApplication.Clip.Cloud
{
    partial class CloudScrollView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.scrollView = new System.Windows.Forms.Panel();
            this.clipsContent = new CloudClipApplication.Clip.Cloud.ClipCloudWindowContent();
            this.kScrollBar = new BaseUI.Scroll.KScrollBar();
            this.scrollView.SuspendLayout();
            this.SuspendLayout();
            // 
            // scrollView
            // 
            this.scrollView.AutoScroll = true;
            this.scrollView.Controls.Add(this.clipsContent);
            this.scrollView.Location = new System.Drawing.Point(0, 0);
            this.scrollView.Name = "scrollView";
            this.scrollView.Size = new System.Drawing.Size(276, 268);
            this.scrollView.TabIndex = 19;
            // 
            // clipsContent
            // 
            this.clipsContent.AutoSize = true;
            this.clipsContent.BackColor = System.Drawing.Color.Transparent;
            this.clipsContent.Location = new System.Drawing.Point(0, 0);
            this.clipsContent.Margin = new System.Windows.Forms.Padding(0);
            this.clipsContent.MaximumSize = new System.Drawing.Size(235, 0);
            this.clipsContent.MinimumSize = new System.Drawing.Size(235, 268);
            this.clipsContent.Name = "clipsContent";
            this.clipsContent.Size = new System.Drawing.Size(235, 268);
            this.clipsContent.TabIndex = 1;
            // 
            // kScrollBar
            // 
            this.kScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.kScrollBar.Location = new System.Drawing.Point(228, 7);
            this.kScrollBar.Name = "kScrollBar";
            this.kScrollBar.Size = new System.Drawing.Size(19, 251);
            this.kScrollBar.TabIndex = 18;
            // 
            // CloudScrollView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.kScrollBar);
            this.Controls.Add(this.scrollView);
            this.Name = "CloudScrollView";
            this.Size = new System.Drawing.Size(235, 268);
            this.scrollView.ResumeLayout(false);
            this.scrollView.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ClipCloudWindowContent clipsContent;
        private BaseUI.Scroll.KScrollBar kScrollBar;
        public System.Windows.Forms.Panel scrollView;

    }
}
