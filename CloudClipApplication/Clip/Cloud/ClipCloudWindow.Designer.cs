namespace CloudClipApplication.Clip.Cloud
{
    partial class ClipCloudWindow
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
            this.panel2 = new System.Windows.Forms.Panel();
            this.cloudScrollView = new CloudClipApplication.Clip.Cloud.CloudScrollView();
            this.emptyView = new CloudClipApplication.Clip.Cloud.CloudEmptyView();
            this.refreshView = new CloudClipApplication.Clip.Cloud.CloudRefreshIngView();
            this.kLabel1 = new BaseUI.KLabel();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.cloudScrollView);
            this.panel2.Controls.Add(this.emptyView);
            this.panel2.Controls.Add(this.refreshView);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(2, 25);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(235, 267);
            this.panel2.TabIndex = 1;
            // 
            // cloudScrollView
            // 
            this.cloudScrollView.BackColor = System.Drawing.Color.White;
            this.cloudScrollView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cloudScrollView.Location = new System.Drawing.Point(0, 0);
            this.cloudScrollView.Name = "cloudScrollView";
            this.cloudScrollView.Size = new System.Drawing.Size(235, 267);
            this.cloudScrollView.TabIndex = 3;
            // 
            // emptyView
            // 
            this.emptyView.BackColor = System.Drawing.Color.White;
            this.emptyView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.emptyView.Location = new System.Drawing.Point(0, 0);
            this.emptyView.Name = "emptyView";
            this.emptyView.Size = new System.Drawing.Size(235, 267);
            this.emptyView.TabIndex = 2;
            // 
            // refreshView
            // 
            this.refreshView.BackColor = System.Drawing.Color.White;
            this.refreshView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.refreshView.Location = new System.Drawing.Point(0, 0);
            this.refreshView.Name = "refreshView";
            this.refreshView.Size = new System.Drawing.Size(235, 267);
            this.refreshView.TabIndex = 1;
            // 
            // kLabel1
            // 
            this.kLabel1.AutoSize = true;
            this.kLabel1.BackColor = System.Drawing.Color.Transparent;
            this.kLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.kLabel1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.kLabel1.ForeColor = System.Drawing.Color.White;
            this.kLabel1.Location = new System.Drawing.Point(2, 0);
            this.kLabel1.MinimumSize = new System.Drawing.Size(0, 25);
            this.kLabel1.Name = "kLabel1";
            this.kLabel1.Padding = new System.Windows.Forms.Padding(30, 5, 0, 0);
            this.kLabel1.Size = new System.Drawing.Size(72, 25);
            this.kLabel1.TabIndex = 2;
            this.kLabel1.Text = "Cloud";
            this.kLabel1.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // ClipCloudWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::CloudClipApplication.Properties.Resources.cloud_window_background;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(238, 300);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.kLabel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ClipCloudWindow";
            this.Padding = new System.Windows.Forms.Padding(2, 0, 1, 8);
            this.ShowInTaskbar = false;
            this.TransparencyKey = System.Drawing.SystemColors.Control;
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.Panel panel2;
        private CloudRefreshIngView refreshView;
        private CloudEmptyView emptyView;
        public BaseUI.KLabel kLabel1;
        private CloudScrollView cloudScrollView;
    }
}
