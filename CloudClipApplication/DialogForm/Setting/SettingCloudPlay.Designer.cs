namespace CloudClipApplication.DialogForm.Setting
{
    partial class SettingCloudPlay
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
            this.settingTitle = new CloudClipApplication.DialogForm.Setting.SettingTitle();
            this.lblContent_SharePlay = new BaseUI.KLabel();
            this.SuspendLayout();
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
            this.settingTitle.TabIndex = 8;
            this.settingTitle.Text = "Title";
            // 
            // lblContent_SharePlay
            // 
            this.lblContent_SharePlay.BackColor = System.Drawing.Color.Transparent;
            this.lblContent_SharePlay.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblContent_SharePlay.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblContent_SharePlay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(52)))), ((int)(((byte)(52)))));
            this.lblContent_SharePlay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblContent_SharePlay.Location = new System.Drawing.Point(0, 40);
            this.lblContent_SharePlay.Name = "lblContent_SharePlay";
            this.lblContent_SharePlay.Padding = new System.Windows.Forms.Padding(40, 15, 40, 0);
            this.lblContent_SharePlay.Size = new System.Drawing.Size(448, 32);
            this.lblContent_SharePlay.TabIndex = 9;
            this.lblContent_SharePlay.Text = "Will be launched later.";
            this.lblContent_SharePlay.TextStyle = BaseUI.TextStyle.Regular;
            // 
            // SettingCloudPlay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblContent_SharePlay);
            this.Controls.Add(this.settingTitle);
            this.Name = "SettingCloudPlay";
            this.Size = new System.Drawing.Size(448, 332);
            this.ResumeLayout(false);

        }

        #endregion
        private SettingTitle settingTitle;
        private BaseUI.KLabel lblContent_SharePlay;
    }
}
