namespace CloudClipApplication.Clip.NotifyWindow
{
    partial class NotifyWindow_SendClip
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.picSendSuccess = new System.Windows.Forms.PictureBox();
            this.picSendFailed = new System.Windows.Forms.PictureBox();
            this.picSending = new System.Windows.Forms.PictureBox();
            this.lblSendFailed = new BaseUI.KLabel();
            this.lblSendSuccess = new BaseUI.KLabel();
            this.lblTitle = new BaseUI.KLabel();
            this.lblOtherInfo = new BaseUI.KLabel();
            this.lblSending = new BaseUI.KLabel();
            ((System.ComponentModel.ISupportInitialize)(this.picSendSuccess)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSendFailed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSending)).BeginInit();
            this.SuspendLayout();
            // 
            // picSendSuccess
            // 
            this.picSendSuccess.BackgroundImage = global::CloudClipApplication.Properties.Resources.notify_window_send_success;
            this.picSendSuccess.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picSendSuccess.Location = new System.Drawing.Point(3, 21);
            this.picSendSuccess.Name = "picSendSuccess";
            this.picSendSuccess.Size = new System.Drawing.Size(13, 13);
            this.picSendSuccess.TabIndex = 4;
            this.picSendSuccess.TabStop = false;
            // 
            // picSendFailed
            // 
            this.picSendFailed.BackColor = System.Drawing.Color.Transparent;
            this.picSendFailed.BackgroundImage = global::CloudClipApplication.Properties.Resources.notify_window_send_failed;
            this.picSendFailed.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picSendFailed.Location = new System.Drawing.Point(3, 21);
            this.picSendFailed.Name = "picSendFailed";
            this.picSendFailed.Size = new System.Drawing.Size(13, 13);
            this.picSendFailed.TabIndex = 6;
            this.picSendFailed.TabStop = false;
            // 
            // picSending
            // 
            this.picSending.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picSending.Image = global::CloudClipApplication.Properties.Resources.notify_window_sending;
            this.picSending.Location = new System.Drawing.Point(0, 21);
            this.picSending.Name = "picSending";
            this.picSending.Size = new System.Drawing.Size(26, 13);
            this.picSending.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picSending.TabIndex = 8;
            this.picSending.TabStop = false;
            // 
            // lblSendFailed
            // 
            this.lblSendFailed.AutoSize = true;
            this.lblSendFailed.BackColor = System.Drawing.Color.Transparent;
            this.lblSendFailed.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblSendFailed.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.lblSendFailed.Location = new System.Drawing.Point(22, 21);
            this.lblSendFailed.Name = "lblSendFailed";
            this.lblSendFailed.Size = new System.Drawing.Size(75, 17);
            this.lblSendFailed.TabIndex = 7;
            this.lblSendFailed.Text = "Send Failed";
            this.lblSendFailed.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // lblSendSuccess
            // 
            this.lblSendSuccess.AutoSize = true;
            this.lblSendSuccess.BackColor = System.Drawing.Color.Transparent;
            this.lblSendSuccess.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblSendSuccess.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.lblSendSuccess.Location = new System.Drawing.Point(22, 21);
            this.lblSendSuccess.Name = "lblSendSuccess";
            this.lblSendSuccess.Size = new System.Drawing.Size(55, 17);
            this.lblSendSuccess.TabIndex = 5;
            this.lblSendSuccess.Text = "File sent";
            this.lblSendSuccess.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.lblTitle.Location = new System.Drawing.Point(-3, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(62, 17);
            this.lblTitle.TabIndex = 3;
            this.lblTitle.Text = "FileName";
            this.lblTitle.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // lblOtherInfo
            // 
            this.lblOtherInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblOtherInfo.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblOtherInfo.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.lblOtherInfo.Location = new System.Drawing.Point(-2, 7);
            this.lblOtherInfo.Name = "lblOtherInfo";
            this.lblOtherInfo.Size = new System.Drawing.Size(127, 34);
            this.lblOtherInfo.TabIndex = 10;
            this.lblOtherInfo.Text = "File large than 3 MB cannot be sent";
            this.lblOtherInfo.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // lblSending
            // 
            this.lblSending.AutoSize = true;
            this.lblSending.BackColor = System.Drawing.Color.Transparent;
            this.lblSending.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblSending.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.lblSending.Location = new System.Drawing.Point(32, 21);
            this.lblSending.Name = "lblSending";
            this.lblSending.Size = new System.Drawing.Size(64, 17);
            this.lblSending.TabIndex = 9;
            this.lblSending.Text = "Sending...";
            this.lblSending.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // NotifyWindow_SendClip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblSendFailed);
            this.Controls.Add(this.picSendFailed);
            this.Controls.Add(this.lblSendSuccess);
            this.Controls.Add(this.picSendSuccess);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblOtherInfo);
            this.Controls.Add(this.lblSending);
            this.Controls.Add(this.picSending);
            this.Name = "NotifyWindow_SendClip";
            this.Size = new System.Drawing.Size(175, 51);
            ((System.ComponentModel.ISupportInitialize)(this.picSendSuccess)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSendFailed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSending)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public BaseUI.KLabel lblTitle;
        private System.Windows.Forms.PictureBox picSendSuccess;
        private BaseUI.KLabel lblSendSuccess;
        private BaseUI.KLabel lblSendFailed;
        private System.Windows.Forms.PictureBox picSendFailed;
        private BaseUI.KLabel lblSending;
        private System.Windows.Forms.PictureBox picSending;
        public BaseUI.KLabel lblOtherInfo;
    }
}
