namespace BaseUI.ScrollView {
    partial class ScrollListView {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public CustomListView listView;
        public AnnulusPictureBox loading;
        private BaseUI.Scroll.KScrollBar scrollBar;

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
            this.scrollBar = new BaseUI.Scroll.KScrollBar();
            this.loading = new BaseUI.AnnulusPictureBox();
            this.listView = new BaseUI.ScrollView.CustomListView();
            ((System.ComponentModel.ISupportInitialize)(this.loading)).BeginInit();
            this.SuspendLayout();
            // 
            // scrollBar
            // 
            this.scrollBar.BackColor = System.Drawing.Color.Transparent;
            this.scrollBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.scrollBar.Location = new System.Drawing.Point(572, 0);
            this.scrollBar.Name = "scrollBar";
            this.scrollBar.Size = new System.Drawing.Size(28, 400);
            this.scrollBar.TabIndex = 5;
            this.scrollBar.Visible = false;
            // 
            // loading
            // 
            this.loading.AnnulusWidth = 6;
            this.loading.BackColor = System.Drawing.Color.Transparent;
            this.loading.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.loading.Image = global::BaseUI.Properties.Resources.loading;
            this.loading.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.loading.Location = new System.Drawing.Point(278, 178);
            this.loading.Name = "loading";
            this.loading.Size = new System.Drawing.Size(44, 44);
            this.loading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.loading.TabIndex = 4;
            this.loading.TabStop = false;
            this.loading.Visible = false;
            // 
            // listView
            // 
            this.listView.AutoScroll = true;
            this.listView.BackColor = System.Drawing.Color.Transparent;
            this.listView.DividerThreshold = 0;
            this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.ListItemType = BaseUI.ScrollView.ListItemType.NONE;
            this.listView.Location = new System.Drawing.Point(0, 0);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(600, 400);
            this.listView.TabIndex = 5;
            // 
            // ScrollListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.scrollBar);
            this.Controls.Add(this.loading);
            this.Controls.Add(this.listView);
            this.Name = "ScrollListView";
            this.Size = new System.Drawing.Size(600, 400);
            ((System.ComponentModel.ISupportInitialize)(this.loading)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
