namespace CloudClipApplication.Clip.Cloud
{
    partial class CloudRefreshIngView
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
            this.picRefreshing = new System.Windows.Forms.PictureBox();
            this.label2 = new BaseUI.KLabel();
            this.btnRefresh = new BaseUI.KImageButton();
            ((System.ComponentModel.ISupportInitialize)(this.picRefreshing)).BeginInit();
            this.SuspendLayout();
            // 
            // picRefreshing
            // 
            this.picRefreshing.Image = global::CloudClipApplication.Properties.Resources.loading;
            this.picRefreshing.Location = new System.Drawing.Point(95, 112);
            this.picRefreshing.Name = "picRefreshing";
            this.picRefreshing.Size = new System.Drawing.Size(44, 44);
            this.picRefreshing.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picRefreshing.TabIndex = 0;
            this.picRefreshing.TabStop = false;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(52)))), ((int)(((byte)(52)))));
            this.label2.Location = new System.Drawing.Point(0, 91);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(236, 46);
            this.label2.TabIndex = 2;
            this.label2.Text = "No network access,please try again later";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.label2.TextStyle = BaseUI.TextStyle.Normal;
            this.label2.Visible = false;
            // 
            // btnRefresh
            // 
            this.btnRefresh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(194)))), ((int)(((byte)(50)))));
            this.btnRefresh.BackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(194)))), ((int)(((byte)(50))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(205)))), ((int)(((byte)(80))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(181)))), ((int)(((byte)(39)))))};
            this.btnRefresh.BackColorsType = BaseUI.KImageButton.BackColorType.Single;
            this.btnRefresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRefresh.BackImage = null;
            this.btnRefresh.BackImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRefresh.BackImages = new System.Drawing.Image[3];
            this.btnRefresh.ForegroundCheckedOn = false;
            this.btnRefresh.ForeImage = null;
            this.btnRefresh.Location = new System.Drawing.Point(79, 145);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(78, 32);
            this.btnRefresh.TabIndex = 3;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRefresh.Visible = false;
            // 
            // CloudRefreshIngView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.picRefreshing);
            this.Name = "CloudRefreshIngView";
            this.Size = new System.Drawing.Size(235, 268);
            ((System.ComponentModel.ISupportInitialize)(this.picRefreshing)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox picRefreshing;
        private BaseUI.KLabel label2;
        private BaseUI.KImageButton btnRefresh;

    }
}
