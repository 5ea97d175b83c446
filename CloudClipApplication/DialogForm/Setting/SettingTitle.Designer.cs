namespace CloudClipApplication.DialogForm.Setting
{
    partial class SettingTitle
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
            this.picTitleDivider = new System.Windows.Forms.PictureBox();
            this.lblTitle = new BaseUI.KLabel();
            ((System.ComponentModel.ISupportInitialize)(this.picTitleDivider)).BeginInit();
            this.SuspendLayout();
            // 
            // picTitleDivider
            // 
            this.picTitleDivider.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(152)))), ((int)(((byte)(227)))));
            this.picTitleDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.picTitleDivider.Location = new System.Drawing.Point(20, 29);
            this.picTitleDivider.Name = "picTitleDivider";
            this.picTitleDivider.Size = new System.Drawing.Size(320, 1);
            this.picTitleDivider.TabIndex = 10;
            this.picTitleDivider.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(52)))), ((int)(((byte)(52)))));
            this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTitle.Location = new System.Drawing.Point(20, 18);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(32, 17);
            this.lblTitle.TabIndex = 9;
            this.lblTitle.Text = "Title";
            this.lblTitle.TextStyle = BaseUI.TextStyle.Regular;
            // 
            // SettingTitle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.picTitleDivider);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "SettingTitle";
            this.Padding = new System.Windows.Forms.Padding(20, 18, 20, 10);
            this.Size = new System.Drawing.Size(360, 40);
            ((System.ComponentModel.ISupportInitialize)(this.picTitleDivider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox picTitleDivider;
        private BaseUI.KLabel lblTitle;

    }
}
