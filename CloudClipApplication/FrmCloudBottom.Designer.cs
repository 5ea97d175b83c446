namespace CloudClipApplication
{
    partial class FrmCloudBottom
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCloudBottom));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblVersion = new BaseUI.KLabel();
            this.btnTip = new BaseUI.KImageButton();
            this.label1 = new System.Windows.Forms.Label();
            this.paddingRight = new BaseUI.KLabel();
            this.updateStateButton = new CloudClipApplication.Update.UpdateStateButton();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.lblVersion);
            this.flowLayoutPanel1.Controls.Add(this.updateStateButton);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // lblVersion
            // 
            resources.ApplyResources(this.lblVersion, "lblVersion");
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.lblVersion.Name = "lblVersion";
            // 
            // btnTip
            // 
            this.btnTip.BackColor = System.Drawing.Color.Transparent;
            this.btnTip.BackColors = new System.Drawing.Color[] {
        System.Drawing.Color.Transparent,
        System.Drawing.Color.FromArgb(50, 255, 255, 255),
        System.Drawing.Color.FromArgb(8, 0, 0, 0)};
            this.btnTip.BackgroundImage = CloudClipApplication.Properties.Resources.hlep_button_icon;
            resources.ApplyResources(this.btnTip, "btnTip");
            this.btnTip.BackImage = null;
            this.btnTip.BackImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTip.BackImages = new System.Drawing.Image[] {
        CloudClipApplication.Properties.Resources.hlep_button_icon,
        CloudClipApplication.Properties.Resources.hlep_button_icon_move,
        CloudClipApplication.Properties.Resources.hlep_button_icon_down};
            this.btnTip.ForeColor = System.Drawing.Color.Transparent;
            this.btnTip.ForegroundCheckedOn = false;
            this.btnTip.ForeImage = null;
            this.btnTip.Name = "btnTip";
            this.btnTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(226, 226, 226);
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // paddingRight
            // 
            this.paddingRight.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.paddingRight, "paddingRight");
            this.paddingRight.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.paddingRight.Name = "paddingRight";
            // 
            // updateStateButton
            // 
            resources.ApplyResources(this.updateStateButton, "updateStateButton");
            this.updateStateButton.BackColor = System.Drawing.Color.Transparent;
            this.updateStateButton.Name = "updateStateButton";
            // 
            // FrmCloudBottom
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(247, 250, 255);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.btnTip);
            this.Controls.Add(this.paddingRight);
            this.Controls.Add(this.label1);
            this.Name = "FrmCloudBottom";
            resources.ApplyResources(this, "$this");
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private BaseUI.KLabel lblVersion;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private CloudClipApplication.Update.UpdateStateButton updateStateButton;
        public BaseUI.KImageButton btnTip;
        private System.Windows.Forms.Label label1;
        private BaseUI.KLabel paddingRight;
    }
}
