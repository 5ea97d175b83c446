namespace CloudClipApplication.DialogForm.Setting
{
    partial class SettingGeneral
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
            this.ckbAutoRun = new BaseUI.KCheckBox();
            this.ckbAutoUpdate = new BaseUI.KCheckBox();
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
            this.settingTitle.TabIndex = 6;
            this.settingTitle.Text = "Title";
            // 
            // ckbAutoRun
            // 
            this.ckbAutoRun.Checked = false;
            this.ckbAutoRun.Dock = System.Windows.Forms.DockStyle.Top;
            this.ckbAutoRun.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.ckbAutoRun.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(52)))), ((int)(((byte)(52)))));
            this.ckbAutoRun.Location = new System.Drawing.Point(0, 40);
            this.ckbAutoRun.Name = "ckbAutoRun";
            this.ckbAutoRun.Padding = new System.Windows.Forms.Padding(40, 15, 40, 0);
            this.ckbAutoRun.Size = new System.Drawing.Size(448, 36);
            this.ckbAutoRun.TabIndex = 7;
            this.ckbAutoRun.TextStyle = BaseUI.TextStyle.Regular;
            // 
            // ckbAutoUpdate
            // 
            this.ckbAutoUpdate.Checked = false;
            this.ckbAutoUpdate.Dock = System.Windows.Forms.DockStyle.Top;
            this.ckbAutoUpdate.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.ckbAutoUpdate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(52)))), ((int)(((byte)(52)))));
            this.ckbAutoUpdate.Location = new System.Drawing.Point(0, 76);
            this.ckbAutoUpdate.Name = "ckbAutoUpdate";
            this.ckbAutoUpdate.Padding = new System.Windows.Forms.Padding(40, 15, 40, 0);
            this.ckbAutoUpdate.Size = new System.Drawing.Size(448, 36);
            this.ckbAutoUpdate.TabIndex = 8;
            this.ckbAutoUpdate.TextStyle = BaseUI.TextStyle.Regular;
            // 
            // SettingGeneral
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.ckbAutoUpdate);
            this.Controls.Add(this.ckbAutoRun);
            this.Controls.Add(this.settingTitle);
            this.Name = "SettingGeneral";
            this.Size = new System.Drawing.Size(448, 332);
            this.ResumeLayout(false);

        }

        #endregion
        private SettingTitle settingTitle;
        private BaseUI.KCheckBox ckbAutoRun;
        private BaseUI.KCheckBox ckbAutoUpdate;

    }
}
