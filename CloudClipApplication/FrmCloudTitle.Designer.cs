using System.Windows.Forms;
using CloudClipApplication.Tools;

namespace CloudClipApplication
{
    partial class FrmCloudTitle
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
            components = new System.ComponentModel.Container();
            cmsSetting = new ContextMenuStrip(components);
            settingItem = new ToolStripMenuItem();
            feedbackItem = new ToolStripMenuItem();
            title = new System.Windows.Forms.Panel();
            lblTitle = new BaseUI.KLabel();
            btnLogout = new BaseUI.KImageButton();
            btnSetting = new BaseUI.KImageButton();
            btnMin = new BaseUI.KImageButton();
            btnClose = new BaseUI.KImageButton();
            frmCloudTab = new FrmCloudTab();
            cmsSetting.SuspendLayout();
            title.SuspendLayout();
            this.SuspendLayout();
            //
            // cmsSetting
            //
            cmsSetting.Items.AddRange(new ToolStripItem[] {
            settingItem,
            feedbackItem});
            cmsSetting.Name = "cmsSetting";
            cmsSetting.ShowImageMargin = false;
            cmsSetting.Size = new System.Drawing.Size(128, 70);
            //
            // settingItem
            //
            settingItem.Name = "settingItem";
            settingItem.Size = new System.Drawing.Size(127, 22);
            settingItem.Text = "setting";
            settingItem.Click += new System.EventHandler(this.onMenuClick);
            //
            // feedbackItem
            //
            feedbackItem.Name = "feedbackItem";
            feedbackItem.Size = new System.Drawing.Size(127, 22);
            feedbackItem.Text = "feedback";
            feedbackItem.Click += new System.EventHandler(this.onMenuClick);
            //
            // title
            //
            title.BackColor = System.Drawing.Color.Transparent;
            title.Controls.Add(this.lblTitle);
            title.Controls.Add(this.btnLogout);
            title.Controls.Add(this.btnSetting);
            title.Controls.Add(this.btnMin);
            title.Controls.Add(this.btnClose);
            title.Dock = System.Windows.Forms.DockStyle.Top;
            title.Location = new System.Drawing.Point(0, 0);
            title.Name = "title";
            title.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            title.Size = new System.Drawing.Size(850, 25);
            title.TabIndex = 7;
            //
            // lblTitle
            //
            lblTitle.AutoSize = true;
            lblTitle.BackColor = System.Drawing.Color.Transparent;
            lblTitle.Dock = System.Windows.Forms.DockStyle.Left;
            lblTitle.Font = new System.Drawing.Font("微软雅黑", 9F);
            lblTitle.ForeColor = System.Drawing.Color.White;
            lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblTitle.Location = new System.Drawing.Point(5, 0);
            lblTitle.Name = "lblTitle";
            lblTitle.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            lblTitle.Size = new System.Drawing.Size(137, 21);
            lblTitle.TabIndex = 1;
            lblTitle.Text = "Braririx Office X Plats";
            lblTitle.TextStyle = BaseUI.TextStyle.None;
            //
            // btnLogout
            //
            btnLogout.BackColor = System.Drawing.Color.Transparent;
            btnLogout.BackColors = new System.Drawing.Color[] {
        System.Drawing.Color.Transparent,
        System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))))};
            btnLogout.BackColorsType = BaseUI.KImageButton.BackColorType.Single;
            btnLogout.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            btnLogout.BackImage = global::CloudClipApplication.Properties.Resources.login_icon;
            btnLogout.BackImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnLogout.BackImages = new System.Drawing.Image[] {
        null, null, null};
            btnLogout.ForegroundCheckedOn = false;
            btnLogout.ForeImage = null;
            btnLogout.Location = new System.Drawing.Point(754, 1);
            btnLogout.Name = "btnLogout";
            btnLogout.Size = new System.Drawing.Size(20, 20);
            btnLogout.TabIndex = 5;
            btnLogout.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnLogout.Visible = false;
            //
            // btnSetting
            //
            btnSetting.BackColor = System.Drawing.Color.Transparent;
            btnSetting.BackColors = new System.Drawing.Color[] {
        System.Drawing.Color.Transparent,
        System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))))};
            btnSetting.BackColorsType = BaseUI.KImageButton.BackColorType.Single;
            btnSetting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            btnSetting.BackImage = global::CloudClipApplication.Properties.Resources.menu_setting;
            btnSetting.BackImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnSetting.BackImages = new System.Drawing.Image[] {
        null, null, null};
            btnSetting.ContextMenuStrip = cmsSetting;
            btnSetting.Font = new System.Drawing.Font("微软雅黑", 9F);
            btnSetting.ForegroundCheckedOn = false;
            btnSetting.ForeImage = null;
            btnSetting.Location = new System.Drawing.Point(778, 0);
            btnSetting.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            btnSetting.Name = "btnSetting";
            btnSetting.Size = new System.Drawing.Size(20, 20);
            btnSetting.TabIndex = 4;
            btnSetting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // btnMin
            //
            btnMin.BackColor = System.Drawing.Color.Transparent;
            btnMin.BackColors = new System.Drawing.Color[] {
        System.Drawing.Color.Transparent,
        System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))))};
            btnMin.BackColorsType = BaseUI.KImageButton.BackColorType.Single;
            btnMin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            btnMin.BackImage = global::CloudClipApplication.Properties.Resources.min;
            btnMin.BackImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnMin.BackImages = new System.Drawing.Image[] {
        null, null, null};
            btnMin.ForegroundCheckedOn = false;
            btnMin.ForeImage = null;
            btnMin.Location = new System.Drawing.Point(803, 1);
            btnMin.Name = "btnMin";
            btnMin.Size = new System.Drawing.Size(20, 20);
            btnMin.TabIndex = 3;
            btnMin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // btnClose
            //
            btnClose.BackColor = System.Drawing.Color.Transparent;
            btnClose.BackColors = new System.Drawing.Color[] {
        System.Drawing.Color.Transparent,
        System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))))};
            btnClose.BackColorsType = BaseUI.KImageButton.BackColorType.Single;
            btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            btnClose.BackImage = global::CloudClipApplication.Properties.Resources.close;
            btnClose.BackImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnClose.BackImages = new System.Drawing.Image[] {
        null, null, null};
            btnClose.ForegroundCheckedOn = false;
            btnClose.ForeImage = null;
            btnClose.Location = new System.Drawing.Point(828, 0);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(19, 20);
            btnClose.TabIndex = 2;
            btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // frmCloudTab
            //
            frmCloudTab.BackColor = System.Drawing.Color.Transparent;
            frmCloudTab.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            frmCloudTab.Dock = System.Windows.Forms.DockStyle.Fill;
            frmCloudTab.Location = new System.Drawing.Point(0, 25);
            frmCloudTab.Name = "frmCloudTab";
            frmCloudTab.Padding = new System.Windows.Forms.Padding(0, 10, 0, 8);
            frmCloudTab.Size = new System.Drawing.Size(850, 131);
            frmCloudTab.TabIndex = 6;
            //
            // FrmCloudTitle
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::CloudClipApplication.Properties.Resources.app_top_background;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(frmCloudTab);
            this.Controls.Add(title);
            this.DoubleBuffered = true;
            this.Name = "FrmCloudTitle";
            this.Size = new System.Drawing.Size(850, 156);
            cmsSetting.ResumeLayout(false);
            title.ResumeLayout(false);
            title.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
        private BaseUI.KLabel lblTitle;
        private BaseUI.KImageButton btnClose;
        private BaseUI.KImageButton btnMin;
        private BaseUI.KImageButton btnSetting;
        private System.Windows.Forms.ContextMenuStrip cmsSetting;
        public FrmCloudTab frmCloudTab;
        private Panel title;
        private BaseUI.KImageButton btnLogout;

        private ToolStripMenuItem settingItem;
        private ToolStripMenuItem feedbackItem;
    }
}
