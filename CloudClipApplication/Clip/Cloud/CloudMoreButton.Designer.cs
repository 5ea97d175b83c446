namespace CloudClipApplication.Clip.Cloud
{
    partial class CloudMoreButton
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CloudMoreButton));
            this.picLoading = new System.Windows.Forms.PictureBox();
            this.lblLoading = new BaseUI.KLabel();
            this.lblMore = new BaseUI.KLabel();
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).BeginInit();
            this.SuspendLayout();
            // 
            // picLoading
            // 
            resources.ApplyResources(this.picLoading, "picLoading");
            this.picLoading.BackColor = System.Drawing.Color.Transparent;
            this.picLoading.Image = global::CloudClipApplication.Properties.Resources.clip_more_loading;
            this.picLoading.Name = "picLoading";
            this.picLoading.TabStop = false;
            // 
            // lblLoading
            // 
            resources.ApplyResources(this.lblLoading, "lblLoading");
            this.lblLoading.BackColor = System.Drawing.Color.Transparent;
            this.lblLoading.ForeColor = System.Drawing.Color.White;
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // lblMore
            // 
            resources.ApplyResources(this.lblMore, "lblMore");
            this.lblMore.BackColor = System.Drawing.Color.Transparent;
            this.lblMore.ForeColor = System.Drawing.Color.White;
            this.lblMore.Name = "lblMore";
            this.lblMore.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // CloudMoreButton
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(202)))), ((int)(((byte)(97)))));
            this.Controls.Add(this.lblLoading);
            this.Controls.Add(this.picLoading);
            this.Controls.Add(this.lblMore);
            this.Name = "CloudMoreButton";
            ((System.ComponentModel.ISupportInitialize)(this.picLoading)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private BaseUI.KLabel lblMore;
        private System.Windows.Forms.PictureBox picLoading;
        private BaseUI.KLabel lblLoading;
    }
}
