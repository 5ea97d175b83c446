namespace BaseUI {
    partial class StatesButton {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public KLabel lblBtn;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.lblBtn = new BaseUI.KLabel();
            this.SuspendLayout();
            // 
            // lblBtn
            // 
            this.lblBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lblBtn.Location = new System.Drawing.Point(0, 0);
            this.lblBtn.Name = "lblBtn";
            this.lblBtn.Size = new System.Drawing.Size(42, 24);
            this.lblBtn.TabIndex = 0;
            // 
            // StatesButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.lblBtn);
            this.Name = "StatesButton";
            this.Size = new System.Drawing.Size(42, 24);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
