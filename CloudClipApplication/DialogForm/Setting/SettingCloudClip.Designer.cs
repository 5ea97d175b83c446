namespace CloudClipApplication.DialogForm.Setting
{
    partial class SettingCloudClip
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
            this.ckbClipOpen = new BaseUI.KCheckBox();
            this.settingTitle = new CloudClipApplication.DialogForm.Setting.SettingTitle();
            this.SuspendLayout();
            // 
            // ckbClipOpen
            // 
            this.ckbClipOpen.BackColor = System.Drawing.Color.Transparent;
            this.ckbClipOpen.Checked = false;
            this.ckbClipOpen.Dock = System.Windows.Forms.DockStyle.Top;
            this.ckbClipOpen.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.ckbClipOpen.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.ckbClipOpen.Location = new System.Drawing.Point(0, 40);
            this.ckbClipOpen.Name = "ckbClipOpen";
            this.ckbClipOpen.Padding = new System.Windows.Forms.Padding(40, 15, 40, 0);
            this.ckbClipOpen.Size = new System.Drawing.Size(448, 36);
            this.ckbClipOpen.TabIndex = 0;
            this.ckbClipOpen.TextStyle = BaseUI.TextStyle.LeftTop;
            // 
            // settingTitle
            // 
            this.settingTitle.BackColor = System.Drawing.Color.Transparent;
            this.settingTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.settingTitle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.settingTitle.Location = new System.Drawing.Point(0, 0);
            this.settingTitle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.settingTitle.Name = "settingTitle";
            this.settingTitle.Size = new System.Drawing.Size(448, 40);
            this.settingTitle.TabIndex = 1;
            this.settingTitle.Text = "Title";
            // 
            // SettingCloudClip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.ckbClipOpen);
            this.Controls.Add(this.settingTitle);
            this.Name = "SettingCloudClip";
            this.Size = new System.Drawing.Size(448, 332);
            this.ResumeLayout(false);

        }

        #endregion
        private BaseUI.KCheckBox ckbClipOpen;
        private SettingTitle settingTitle;
    }
}
