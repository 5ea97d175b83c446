namespace CloudClipApplication.DialogForm.Setting
{
    partial class SettingCloudFont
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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingCloudFont));
            this.lblStored = new BaseUI.KLabel();
            this.lblRecordLimit = new BaseUI.KLabel();
            this.lblGetMoreTip = new BaseUI.KLabel();
            this.settingLoading = new CloudClipApplication.DialogForm.Setting.SettingLoading();
            this.settingTitle = new CloudClipApplication.DialogForm.Setting.SettingTitle();
            this.SuspendLayout();
            // 
            // lblStored
            // 
            resources.ApplyResources(this.lblStored, "lblStored");
            this.lblStored.BackColor = System.Drawing.Color.Transparent;
            this.lblStored.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(52)))), ((int)(((byte)(52)))));
            this.lblStored.Name = "lblStored";
            this.lblStored.TextStyle = BaseUI.TextStyle.Regular;
            // 
            // lblRecordLimit
            // 
            resources.ApplyResources(this.lblRecordLimit, "lblRecordLimit");
            this.lblRecordLimit.BackColor = System.Drawing.Color.Transparent;
            this.lblRecordLimit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(52)))), ((int)(((byte)(52)))));
            this.lblRecordLimit.Name = "lblRecordLimit";
            this.lblRecordLimit.TextStyle = BaseUI.TextStyle.Regular;
            // 
            // lblGetMoreTip
            // 
            resources.ApplyResources(this.lblGetMoreTip, "lblGetMoreTip");
            this.lblGetMoreTip.BackColor = System.Drawing.Color.Transparent;
            this.lblGetMoreTip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(52)))), ((int)(((byte)(52)))));
            this.lblGetMoreTip.Name = "lblGetMoreTip";
            this.lblGetMoreTip.TextStyle = BaseUI.TextStyle.Regular;
            // 
            // settingLoading
            // 
            resources.ApplyResources(this.settingLoading, "settingLoading");
            this.settingLoading.BackColor = System.Drawing.Color.Transparent;
            this.settingLoading.Name = "settingLoading";
            this.settingLoading.TabStop = false;
            // 
            // settingTitle
            // 
            resources.ApplyResources(this.settingTitle, "settingTitle");
            this.settingTitle.BackColor = System.Drawing.Color.Transparent;
            this.settingTitle.Name = "settingTitle";
            // 
            // SettingCloudFont
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblGetMoreTip);
            this.Controls.Add(this.lblStored);
            this.Controls.Add(this.lblRecordLimit);
            this.Controls.Add(this.settingLoading);
            this.Controls.Add(this.settingTitle);
            this.Name = "SettingCloudFont";
            this.ResumeLayout(false);

        }

        #endregion
        private BaseUI.KLabel lblStored;
        private BaseUI.KLabel lblRecordLimit;
        private SettingTitle settingTitle;
        private SettingLoading settingLoading;
        private BaseUI.KLabel lblGetMoreTip;
    }
}
