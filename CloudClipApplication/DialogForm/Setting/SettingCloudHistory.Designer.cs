namespace CloudClipApplication.DialogForm.Setting
{
    partial class SettingCloudHistory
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
            this.picTitleDivider = new BaseUI.KLabel();
            this.lblRecordLimit = new BaseUI.KLabel();
            this.lblStarred = new BaseUI.KLabel();
            this.lblHistoryRecord = new BaseUI.KLabel();
            this.settingTitle = new CloudClipApplication.DialogForm.Setting.SettingTitle();
            this.settingLoading = new CloudClipApplication.DialogForm.Setting.SettingLoading();
            this.ckbHistoryRecordOpen = new BaseUI.KCheckBox();
            this.SuspendLayout();
            // 
            // picTitleDivider
            // 
            this.picTitleDivider.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(214)))), ((int)(((byte)(225)))));
            this.picTitleDivider.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.picTitleDivider.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(52)))), ((int)(((byte)(52)))));
            this.picTitleDivider.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.picTitleDivider.Location = new System.Drawing.Point(40, 81);
            this.picTitleDivider.Name = "picTitleDivider";
            this.picTitleDivider.Size = new System.Drawing.Size(380, 1);
            this.picTitleDivider.TabIndex = 19;
            this.picTitleDivider.TextStyle = BaseUI.TextStyle.Regular;
            // 
            // lblRecordLimit
            // 
            this.lblRecordLimit.BackColor = System.Drawing.Color.Transparent;
            this.lblRecordLimit.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblRecordLimit.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblRecordLimit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(52)))), ((int)(((byte)(52)))));
            this.lblRecordLimit.Location = new System.Drawing.Point(0, 76);
            this.lblRecordLimit.Name = "lblRecordLimit";
            this.lblRecordLimit.Padding = new System.Windows.Forms.Padding(40, 20, 40, 0);
            this.lblRecordLimit.Size = new System.Drawing.Size(448, 37);
            this.lblRecordLimit.TabIndex = 20;
            this.lblRecordLimit.Text = "Used now:(up to 15 items)";
            this.lblRecordLimit.TextStyle = BaseUI.TextStyle.Regular;
            // 
            // lblStarred
            // 
            this.lblStarred.BackColor = System.Drawing.Color.Transparent;
            this.lblStarred.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblStarred.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblStarred.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(52)))), ((int)(((byte)(52)))));
            this.lblStarred.Location = new System.Drawing.Point(0, 113);
            this.lblStarred.Name = "lblStarred";
            this.lblStarred.Padding = new System.Windows.Forms.Padding(60, 15, 40, 0);
            this.lblStarred.Size = new System.Drawing.Size(448, 32);
            this.lblStarred.TabIndex = 21;
            this.lblStarred.Text = "Starred: 0/5";
            this.lblStarred.TextStyle = BaseUI.TextStyle.Regular;
            // 
            // lblHistoryRecord
            // 
            this.lblHistoryRecord.BackColor = System.Drawing.Color.Transparent;
            this.lblHistoryRecord.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHistoryRecord.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblHistoryRecord.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(52)))), ((int)(((byte)(52)))));
            this.lblHistoryRecord.Location = new System.Drawing.Point(0, 145);
            this.lblHistoryRecord.Name = "lblHistoryRecord";
            this.lblHistoryRecord.Padding = new System.Windows.Forms.Padding(60, 15, 40, 0);
            this.lblHistoryRecord.Size = new System.Drawing.Size(448, 32);
            this.lblHistoryRecord.TabIndex = 22;
            this.lblHistoryRecord.Text = "History records: 0/15";
            this.lblHistoryRecord.TextStyle = BaseUI.TextStyle.Regular;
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
            this.settingTitle.TabIndex = 23;
            this.settingTitle.Text = "Title";
            // 
            // settingLoading
            // 
            this.settingLoading.BackColor = System.Drawing.Color.Transparent;
            this.settingLoading.Location = new System.Drawing.Point(202, 180);
            this.settingLoading.Name = "settingLoading";
            this.settingLoading.Size = new System.Drawing.Size(44, 44);
            this.settingLoading.TabIndex = 25;
            this.settingLoading.TabStop = false;
            // 
            // ckbHistoryRecordOpen
            // 
            this.ckbHistoryRecordOpen.Checked = false;
            this.ckbHistoryRecordOpen.Dock = System.Windows.Forms.DockStyle.Top;
            this.ckbHistoryRecordOpen.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.ckbHistoryRecordOpen.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(52)))), ((int)(((byte)(52)))));
            this.ckbHistoryRecordOpen.Location = new System.Drawing.Point(0, 40);
            this.ckbHistoryRecordOpen.Name = "ckbHistoryRecordOpen";
            this.ckbHistoryRecordOpen.Padding = new System.Windows.Forms.Padding(40, 15, 40, 0);
            this.ckbHistoryRecordOpen.Size = new System.Drawing.Size(448, 36);
            this.ckbHistoryRecordOpen.TabIndex = 26;
            this.ckbHistoryRecordOpen.TextStyle = BaseUI.TextStyle.Regular;
            // 
            // SettingCloudHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblHistoryRecord);
            this.Controls.Add(this.lblStarred);
            this.Controls.Add(this.picTitleDivider);
            this.Controls.Add(this.lblRecordLimit);
            this.Controls.Add(this.settingLoading);
            this.Controls.Add(this.ckbHistoryRecordOpen);
            this.Controls.Add(this.settingTitle);
            this.Name = "SettingCloudHistory";
            this.Size = new System.Drawing.Size(448, 332);
            this.ResumeLayout(false);

        }

        #endregion
        private BaseUI.KLabel picTitleDivider;
        private BaseUI.KLabel lblRecordLimit;
        private BaseUI.KLabel lblStarred;
        private BaseUI.KLabel lblHistoryRecord;
        private SettingTitle settingTitle;
        private SettingLoading settingLoading;
        private BaseUI.KCheckBox ckbHistoryRecordOpen;

    }
}
