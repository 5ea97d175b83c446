namespace CloudClipApplication.Clip.LocalItem
{
    partial class FrmCameraHelper
    {
        private System.ComponentModel.IContainer components;
        private BaseUI.KLabel kLabel1;
        private BaseUI.KLinkLabel kLabel2;
        private BaseUI.KLabel kLabel3;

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
            this.kLabel1 = new BaseUI.KLabel();
            this.kLabel2 = new BaseUI.KLinkLabel();
            this.kLabel3 = new BaseUI.KLabel();
            this.SuspendLayout();
            // 
            // kLabel1
            // 
            this.kLabel1.BackColor = System.Drawing.Color.Transparent;
            this.kLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.kLabel1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.kLabel1.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.kLabel1.Location = new System.Drawing.Point(5, 5);
            this.kLabel1.Name = "kLabel1";
            this.kLabel1.Size = new System.Drawing.Size(230, 34);
            this.kLabel1.TabIndex = 0;
            this.kLabel1.Text = "Take a photo from other devices & send back to PC";
            this.kLabel1.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // kLabel2
            // 
            this.kLabel2.BackColor = System.Drawing.Color.Transparent;
            this.kLabel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.kLabel2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.kLabel2.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.kLabel2.LinkArea = new System.Windows.Forms.LinkArea(38, 12);
            this.kLabel2.Location = new System.Drawing.Point(5, 39);
            this.kLabel2.Name = "kLabel2";
            this.kLabel2.Size = new System.Drawing.Size(230, 50);
            this.kLabel2.TabIndex = 1;
            this.kLabel2.TabStop = true;
            this.kLabel2.Text = "1.Please make sure you have installed BraririxClip on your Android devices and login with the same account.";
            this.kLabel2.TextStyle = BaseUI.TextStyle.Normal;
            this.kLabel2.UseCompatibleTextRendering = true;
            this.kLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.kLabel2_LinkClicked);
            // 
            // kLabel3
            // 
            this.kLabel3.BackColor = System.Drawing.Color.Transparent;
            this.kLabel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kLabel3.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.kLabel3.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.kLabel3.Location = new System.Drawing.Point(5, 89);
            this.kLabel3.Name = "kLabel3";
            this.kLabel3.Size = new System.Drawing.Size(230, 36);
            this.kLabel3.TabIndex = 2;
            this.kLabel3.Text = "2.Follow the instructions displaying on your devices.";
            this.kLabel3.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // FrmCameraHelper
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(228, 228, 228);
            this.ClientSize = new System.Drawing.Size(240, 130);
            this.Controls.Add(this.kLabel3);
            this.Controls.Add(this.kLabel2);
            this.Controls.Add(this.kLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmCameraHelper";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "CameraPanelHelper";
            this.Load += new System.EventHandler(this.FrmCameraHelper_Load);
            this.ResumeLayout(false);
        }
    }
}
