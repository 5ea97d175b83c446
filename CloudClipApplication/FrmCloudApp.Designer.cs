namespace CloudClipApplication
{
    partial class FrmCloudApp
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ContextMenuStrip cmsNotify;
        private System.Windows.Forms.ToolStripMenuItem showForm;
        private System.Windows.Forms.ToolStripMenuItem cancelLogin;
        private System.Windows.Forms.ToolStripMenuItem exitApp;
        private System.Windows.Forms.Panel pnlEmbed;

        private System.Windows.Forms.NotifyIcon notifyIcon ;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCloudApp));
            this.cmsNotify = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showForm = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelLogin = new System.Windows.Forms.ToolStripMenuItem();
            this.exitApp = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlEmbed = new System.Windows.Forms.Panel();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.frmBottom = new CloudClipApplication.FrmCloudBottom();
            this.frmTitle = new CloudClipApplication.FrmCloudTitle();
            this.cmsNotify.SuspendLayout();
            this.SuspendLayout();
            //
            // cmsNotify
            //
            this.cmsNotify.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showForm,
            this.cancelLogin,
            this.exitApp});
            this.cmsNotify.Name = "contextMenuStrip";
            this.cmsNotify.Size = new System.Drawing.Size(241, 70);
            this.showForm.Name = "showForm";
            this.showForm.Size = new System.Drawing.Size(240, 22);
            this.showForm.Text = Properties.Resources.Show_Interface;
            this.showForm.Click += new System.EventHandler(this.showForm_Click);
            this.cancelLogin.Name = "cancelLogin";
            this.cancelLogin.Size = new System.Drawing.Size(240, 22);
            this.cancelLogin.Text = Properties.Resources.Logout;
            this.cancelLogin.Click += new System.EventHandler(this.cancelLogin_Click);
            this.exitApp.Name = "exitApp";
            this.exitApp.Size = new System.Drawing.Size(240, 22);
            this.exitApp.Text = Properties.Resources.Exit;
            this.exitApp.Click += new System.EventHandler(this.exitApp_Click);
            //
            // pnlEmbed
            //
            this.pnlEmbed.BackColor = System.Drawing.Color.Transparent;
            this.pnlEmbed.BackgroundImage = Properties.Resources.app_top_divide;
            this.pnlEmbed.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlEmbed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlEmbed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pnlEmbed.Location = new System.Drawing.Point(0, 106);
            this.pnlEmbed.Name = "pnlEmbed";
            this.pnlEmbed.Size = new System.Drawing.Size(850, 494);
            this.pnlEmbed.TabIndex = 4;
            //
            // notifyIcon
            //
            this.notifyIcon.ContextMenuStrip = this.cmsNotify;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = Properties.Resources.Wps_Office;
            this.notifyIcon.Visible = true;
            //
            // frmBottom
            //
            this.frmBottom.BackColor = System.Drawing.Color.White;
            this.frmBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.frmBottom.Location = new System.Drawing.Point(0, 570);
            this.frmBottom.Name = "frmBottom";
            this.frmBottom.Size = new System.Drawing.Size(850, 30);
            this.frmBottom.TabIndex = 6;
            
            // 
            // frmTitle
            // 
            this.frmTitle.AutoSize = true;
            this.frmTitle.BackColor = System.Drawing.Color.Transparent;
            this.frmTitle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("frmTitle.BackgroundImage")));
            this.frmTitle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.frmTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.frmTitle.Location = new System.Drawing.Point(0, 0);
            this.frmTitle.Name = "frmTitle";
            this.frmTitle.Size = new System.Drawing.Size(850, 106);
            this.frmTitle.TabIndex = 2;
            //
            // FrmCloudApp
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(850, 600);
            this.Controls.Add(this.frmBottom);
            this.Controls.Add(this.pnlEmbed);
            this.Controls.Add(this.frmTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Name = "DorroMex";
            this.Text = "DorroMex";
            this.cmsNotify.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
