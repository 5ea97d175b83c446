namespace CloudClipApplication.DialogForm
{
    partial class PageAbout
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
            this.lblBraririx = new BaseUI.KLabel();
            this.lblVersion = new BaseUI.KLabel();
            this.linkThirdParty = new System.Windows.Forms.LinkLabel();
            this.lblLink = new BaseUI.KLabel();
            this.lblCopyRight = new BaseUI.KLabel();
            this.SuspendLayout();
            // 
            // lblBraririx
            // 
            this.lblBraririx.AutoSize = true;
            this.lblBraririx.BackColor = System.Drawing.Color.Transparent;
            this.lblBraririx.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblBraririx.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblBraririx.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.lblBraririx.Location = new System.Drawing.Point(0, 10);
            this.lblBraririx.Name = "lblBraririx";
            this.lblBraririx.Padding = new System.Windows.Forms.Padding(40, 15, 40, 0);
            this.lblBraririx.Size = new System.Drawing.Size(211, 32);
            this.lblBraririx.TabIndex = 0;
            this.lblBraririx.Text = "Braririx Office X Plat";
            this.lblBraririx.TextStyle = BaseUI.TextStyle.LeftTop;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblVersion.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblVersion.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.lblVersion.Location = new System.Drawing.Point(0, 106);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Padding = new System.Windows.Forms.Padding(40, 15, 40, 0);
            this.lblVersion.Size = new System.Drawing.Size(146, 32);
            this.lblVersion.TabIndex = 1;
            this.lblVersion.Text = "lblVersion";
            this.lblVersion.TextStyle = BaseUI.TextStyle.LeftTop;
            // 
            // linkThirdParty
            // 
            this.linkThirdParty.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(131)))), ((int)(((byte)(216)))));
            this.linkThirdParty.Dock = System.Windows.Forms.DockStyle.Top;
            this.linkThirdParty.Font = new System.Drawing.Font("Arial", 9F);
            this.linkThirdParty.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkThirdParty.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(131)))), ((int)(((byte)(216)))));
            this.linkThirdParty.Location = new System.Drawing.Point(0, 138);
            this.linkThirdParty.Name = "linkThirdParty";
            this.linkThirdParty.Padding = new System.Windows.Forms.Padding(0);
            this.linkThirdParty.Size = new System.Drawing.Size(448, 32);
            this.linkThirdParty.TabIndex = 2;
            this.linkThirdParty.TabStop = true;
            this.linkThirdParty.Text = "Third-party technology licensing agreement";
            this.linkThirdParty.Click += new System.EventHandler(this.linkThirdParty_MouseClick);
            // 
            // lblLink
            // 
            this.lblLink.AutoSize = true;
            this.lblLink.BackColor = System.Drawing.Color.Transparent;
            this.lblLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblLink.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLink.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblLink.ForeColor = System.Drawing.Color.FromArgb(60, 131, 216);
            this.lblLink.Location = new System.Drawing.Point(0, 74);
            this.lblLink.Name = "lblLink";
            this.lblLink.Padding = new System.Windows.Forms.Padding(40, 15, 40, 0);
            this.lblLink.Size = new System.Drawing.Size(259, 32);
            this.lblLink.TabIndex = 3;
            this.lblLink.Text = "http://www.officestore.example";
            this.lblLink.TextStyle = BaseUI.TextStyle.LeftUnderLine;
            this.lblLink.Click += new System.EventHandler(this.lblLink_Click);
            // 
            // lblCopyRight
            // 
            this.lblCopyRight.AutoSize = true;
            this.lblCopyRight.BackColor = System.Drawing.Color.Transparent;
            this.lblCopyRight.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCopyRight.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblCopyRight.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.lblCopyRight.Location = new System.Drawing.Point(0, 42);
            this.lblCopyRight.Name = "lblCopyRight";
            this.lblCopyRight.Padding = new System.Windows.Forms.Padding(40, 15, 40, 0);
            this.lblCopyRight.Size = new System.Drawing.Size(432, 32);
            this.lblCopyRight.TabIndex = 4;
            this.lblCopyRight.Text = "CopyRight @2012 Braririx Corporation All Right Reserved.";
            this.lblCopyRight.TextStyle = BaseUI.TextStyle.LeftTop;
            // 
            // PageAbout
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.linkThirdParty);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblLink);
            this.Controls.Add(this.lblCopyRight);
            this.Controls.Add(this.lblBraririx);
            this.Name = "PageAbout";
            this.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.Size = new System.Drawing.Size(448, 332);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private BaseUI.KLabel lblBraririx;
        private BaseUI.KLabel lblVersion;
        private System.Windows.Forms.LinkLabel linkThirdParty;
        private BaseUI.KLabel lblLink;
        private BaseUI.KLabel lblCopyRight;
    }
}
