namespace CloudClipApplication
{
    partial class FrmCloudTab
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.kLabel1 = new BaseUI.KLabel();
            this.kLabel2 = new BaseUI.KLabel();
            this.kLabel3 = new BaseUI.KLabel();
            this.kLabel4 = new BaseUI.KLabel();
            this.lbmPlay = new CloudClipApplication.MyComponent.LabelButtonMenu();
            this.lbmFont = new CloudClipApplication.MyComponent.LabelButtonMenu();
            this.lbmHistory = new CloudClipApplication.MyComponent.LabelButtonMenu();
            this.lbmClip = new CloudClipApplication.MyComponent.LabelButtonMenu();
            this.lbmHome = new CloudClipApplication.MyComponent.LabelButtonMenu();
            this.SuspendLayout();
            // 
            // kLabel1
            // 
            this.kLabel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.kLabel1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.kLabel1.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.kLabel1.Location = new System.Drawing.Point(265, 10);
            this.kLabel1.Name = "kLabel1";
            this.kLabel1.Size = new System.Drawing.Size(50, 113);
            this.kLabel1.TabIndex = 4;
            // 
            // kLabel2
            // 
            this.kLabel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.kLabel2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.kLabel2.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.kLabel2.Location = new System.Drawing.Point(125, 10);
            this.kLabel2.Name = "kLabel2";
            this.kLabel2.Size = new System.Drawing.Size(50, 113);
            this.kLabel2.TabIndex = 5;
            // 
            // kLabel3
            // 
            this.kLabel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.kLabel3.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.kLabel3.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.kLabel3.Location = new System.Drawing.Point(0, 10);
            this.kLabel3.Name = "kLabel3";
            this.kLabel3.Size = new System.Drawing.Size(35, 113);
            this.kLabel3.TabIndex = 6;
            // 
            // kLabel4
            // 
            this.kLabel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.kLabel4.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.kLabel4.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.kLabel4.Location = new System.Drawing.Point(405, 10);
            this.kLabel4.Name = "kLabel4";
            this.kLabel4.Size = new System.Drawing.Size(50, 113);
            this.kLabel4.TabIndex = 7;
            // 
            // lbmPlay
            // 
            this.lbmPlay.BackColor = System.Drawing.Color.Transparent;
            this.lbmPlay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lbmPlay.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbmPlay.Location = new System.Drawing.Point(455, 10);
            this.lbmPlay.Name = "lbmPlay";
            this.lbmPlay.Size = new System.Drawing.Size(90, 113);
            this.lbmPlay.TabIndex = 3;
            // 
            // lbmFont
            // 
            this.lbmFont.BackColor = System.Drawing.Color.Transparent;
            this.lbmFont.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lbmFont.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbmFont.Location = new System.Drawing.Point(315, 10);
            this.lbmFont.Name = "lbmFont";
            this.lbmFont.Size = new System.Drawing.Size(90, 113);
            this.lbmFont.TabIndex = 2;
            // 
            // lbmHistory
            // 
            this.lbmHistory.BackColor = System.Drawing.Color.Transparent;
            this.lbmHistory.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lbmHistory.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbmHistory.Location = new System.Drawing.Point(175, 10);
            this.lbmHistory.Name = "lbmHistory";
            this.lbmHistory.Size = new System.Drawing.Size(90, 113);
            this.lbmHistory.TabIndex = 1;
            // 
            // lbmClip
            // 
            this.lbmClip.BackColor = System.Drawing.Color.Transparent;
            this.lbmClip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lbmClip.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbmClip.Location = new System.Drawing.Point(35, 10);
            this.lbmClip.Name = "lbmClip";
            this.lbmClip.Size = new System.Drawing.Size(90, 113);
            this.lbmClip.TabIndex = 0;
            // 
            // lbmHome
            // 
            this.lbmHome.BackColor = System.Drawing.Color.Transparent;
            this.lbmHome.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lbmHome.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbmHome.Location = new System.Drawing.Point(0, 0);
            this.lbmHome.Name = "lbmHome";
            this.lbmHome.Size = new System.Drawing.Size(78, 75);
            this.lbmHome.TabIndex = 0;
            // 
            // FrmCloudTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.DarkRed;
            this.Controls.Add(this.lbmPlay);
            this.Controls.Add(this.kLabel4);
            this.Controls.Add(this.lbmFont);
            this.Controls.Add(this.kLabel1);
            this.Controls.Add(this.lbmHistory);
            this.Controls.Add(this.kLabel2);
            this.Controls.Add(this.lbmClip);
            this.Controls.Add(this.kLabel3);
            this.Name = "FrmCloudTab";
            this.Padding = new System.Windows.Forms.Padding(0, 10, 0, 8);
            this.Size = new System.Drawing.Size(850, 131);
            this.ResumeLayout(false);
        }

        #endregion

        private CloudClipApplication.MyComponent.LabelButtonMenu lbmHome;
        private CloudClipApplication.MyComponent.LabelButtonMenu lbmClip;
        private CloudClipApplication.MyComponent.LabelButtonMenu lbmFont;
        private CloudClipApplication.MyComponent.LabelButtonMenu lbmHistory;
        private BaseUI.KLabel kLabel1;
        private BaseUI.KLabel kLabel2;
        private BaseUI.KLabel kLabel3;
        private BaseUI.KLabel kLabel4;
        private CloudClipApplication.MyComponent.LabelButtonMenu lbmPlay;
    }
}
