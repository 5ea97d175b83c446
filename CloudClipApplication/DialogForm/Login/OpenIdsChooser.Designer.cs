namespace CloudClipApplication.DialogForm.Login
{
    partial class OpenIdsChooser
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenIdsChooser));
            this.kLabel2 = new BaseUI.KLabel();
            this.kLabel1 = new BaseUI.KLabel();
            this.btn_left = new BaseUI.KImageButton();
            this.btn_right = new BaseUI.KImageButton();
            this.tableLayoutPanel1 = new CloudClipApplication.DialogForm.Login.OpenIdTable();
            this.SuspendLayout();
            // 
            // kLabel2
            // 
            resources.ApplyResources(this.kLabel2, "kLabel2");
            this.kLabel2.BackColor = System.Drawing.Color.Transparent;
            this.kLabel2.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.kLabel2.Name = "kLabel2";
            this.kLabel2.TextStyle = BaseUI.TextStyle.LeftTop;
            // 
            // kLabel1
            // 
            resources.ApplyResources(this.kLabel1, "kLabel1");
            this.kLabel1.BackColor = System.Drawing.Color.Transparent;
            this.kLabel1.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.kLabel1.Name = "kLabel1";
            this.kLabel1.TextStyle = BaseUI.TextStyle.LeftTop;
            // 
            // btn_left
            // 
            this.btn_left.BackColor = System.Drawing.Color.Transparent;
            this.btn_left.BackColors = null;
            this.btn_left.BackColorsType = BaseUI.KImageButton.BackColorType.Single;
            resources.ApplyResources(this.btn_left, "btn_left");
            this.btn_left.BackImage = null;
            this.btn_left.BackImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_left.BackImages = new System.Drawing.Image[3];
            this.btn_left.ForegroundCheckedOn = false;
            this.btn_left.ForeImage = null;
            this.btn_left.Name = "btn_left";
            this.btn_left.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn_right
            // 
            this.btn_right.BackColor = System.Drawing.Color.Transparent;
            this.btn_right.BackColors = null;
            this.btn_right.BackColorsType = BaseUI.KImageButton.BackColorType.Single;
            resources.ApplyResources(this.btn_right, "btn_right");
            this.btn_right.BackImage = null;
            this.btn_right.BackImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_right.BackImages = new System.Drawing.Image[3];
            this.btn_right.ForegroundCheckedOn = false;
            this.btn_right.ForeImage = null;
            this.btn_right.Name = "btn_right";
            this.btn_right.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // OpenIdsChooser
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btn_left);
            this.Controls.Add(this.btn_right);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.kLabel2);
            this.Controls.Add(this.kLabel1);
            this.Name = "OpenIdsChooser";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private BaseUI.KLabel kLabel1;
        private BaseUI.KLabel kLabel2;
        private OpenIdTable tableLayoutPanel1;
        private BaseUI.KImageButton btn_left;
        private BaseUI.KImageButton btn_right;

        #endregion
    }
}
