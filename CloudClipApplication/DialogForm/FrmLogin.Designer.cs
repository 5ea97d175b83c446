namespace CloudClipApplication.DialogForm
{
    partial class FrmLogin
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLogin));
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.loadingPage = new CloudClipApplication.DialogForm.Login.LoadingControl();
            this.openIdsChooser = new CloudClipApplication.DialogForm.Login.OpenIdsChooser();
            this.mBottomPicture = new System.Windows.Forms.PictureBox();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mBottomPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // formTitle
            // 
            this.formTitle.BackColor = System.Drawing.Color.Transparent;
            this.formTitle.BackgroundImage = global::CloudClipApplication.Properties.Resources.dialog_top_backgroud;
            this.formTitle.Size = new System.Drawing.Size(691, 32);
            // 
            // contentPanel
            // 
            this.contentPanel.BackgroundImage = global::CloudClipApplication.Properties.Resources.dialog_content_backgroud;
            this.contentPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.contentPanel.Controls.Add(this.openIdsChooser);
            this.contentPanel.Controls.Add(this.loadingPage);
            this.contentPanel.Controls.Add(this.webBrowser);
            this.contentPanel.Location = new System.Drawing.Point(0, 32);
            this.contentPanel.Padding = new System.Windows.Forms.Padding(1);
            this.contentPanel.Size = new System.Drawing.Size(691, 388);
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(1, 1);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScrollBarsEnabled = false;
            this.webBrowser.Size = new System.Drawing.Size(689, 386);
            this.webBrowser.TabIndex = 2;
            // 
            // loadingPage
            // 
            this.loadingPage.BackColor = System.Drawing.Color.White;
            this.loadingPage.Location = new System.Drawing.Point(1, 1);
            this.loadingPage.Name = "loadingPage";
            this.loadingPage.Size = new System.Drawing.Size(689, 390);
            this.loadingPage.TabIndex = 4;
            // 
            // openIdsChooser
            // 
            this.openIdsChooser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.openIdsChooser.Location = new System.Drawing.Point(1, 1);
            this.openIdsChooser.Name = "openIdsChooser";
            this.openIdsChooser.Padding = new System.Windows.Forms.Padding(20);
            this.openIdsChooser.Size = new System.Drawing.Size(689, 386);
            this.openIdsChooser.TabIndex = 6;
            // 
            // mBottomPicture
            // 
            this.mBottomPicture.BackgroundImage = global::CloudClipApplication.Properties.Resources.dialog_bottom_divide;
            this.mBottomPicture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.mBottomPicture.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mBottomPicture.Location = new System.Drawing.Point(0, 420);
            this.mBottomPicture.MinimumSize = new System.Drawing.Size(0, 5);
            this.mBottomPicture.Name = "mBottomPicture";
            this.mBottomPicture.Size = new System.Drawing.Size(691, 5);
            this.mBottomPicture.TabIndex = 2;
            this.mBottomPicture.TabStop = false;
            // 
            // FrmLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(691, 425);
            this.Controls.Add(this.mBottomPicture);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Controls.SetChildIndex(this.mBottomPicture, 0);
            this.Controls.SetChildIndex(this.formTitle, 0);
            this.Controls.SetChildIndex(this.contentPanel, 0);
            this.contentPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mBottomPicture)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.WebBrowser webBrowser;
        private CloudClipApplication.DialogForm.Login.LoadingControl loadingPage;
        private CloudClipApplication.DialogForm.Login.OpenIdsChooser openIdsChooser;
        private System.Windows.Forms.PictureBox mBottomPicture;
    }
}
