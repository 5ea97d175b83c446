namespace CloudClipApplication.DialogForm.Setting
{
    partial class SettingLoading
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
            this.annulusPictureBox1 = new BaseUI.AnnulusPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.annulusPictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // annulusPictureBox1
            // 
            this.annulusPictureBox1.AnnulusWidth = 6;
            this.annulusPictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.annulusPictureBox1.Image = global::CloudClipApplication.Properties.Resources.login_loading1;
            this.annulusPictureBox1.Location = new System.Drawing.Point(0, 0);
            this.annulusPictureBox1.Name = "annulusPictureBox1";
            this.annulusPictureBox1.Size = new System.Drawing.Size(44, 44);
            this.annulusPictureBox1.TabIndex = 0;
            this.annulusPictureBox1.TabStop = false;
            // 
            // SettingLoading
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.annulusPictureBox1);
            this.Name = "SettingLoading";
            this.Size = new System.Drawing.Size(44, 44);
            ((System.ComponentModel.ISupportInitialize)(this.annulusPictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private BaseUI.AnnulusPictureBox annulusPictureBox1;
    }
}
