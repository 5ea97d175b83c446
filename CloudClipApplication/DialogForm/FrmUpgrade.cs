/*
 * Shows a fixed upgrade-account dialog. InitializeComponent lays out an icon, two labels and an OK
 * button inside the inherited content panel, taking their text and layout from the form's
 * resources. The constructor then sets the title from the application's resource strings.
 */
using System.ComponentModel;
using System.Windows.Forms;
using BaseUI;
using BaseUI.Dialog.BottomButton;

namespace CloudClipApplication.DialogForm
{
    public class FrmUpgrade : KCustomDialog
    {
        private System.ComponentModel.IContainer components;

        public FrmUpgrade()
        {
            InitializeComponent();

            Title = CloudClipApplication.Properties.Resources.UpgradeAccount;
        }

        #region 辅助代码

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUpgrade));
            this.kLabel2 = new BaseUI.KLabel();
            this.kLabel1 = new BaseUI.KLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.button_Ok1 = new BaseUI.Dialog.BottomButton.Button_Ok();
            this.content.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // content
            // 
            this.content.BackColor = System.Drawing.Color.White;
            this.content.Controls.Add(this.button_Ok1);
            this.content.Controls.Add(this.kLabel2);
            this.content.Controls.Add(this.kLabel1);
            this.content.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.content, "content");
            // 
            // kLabel2
            // 
            resources.ApplyResources(this.kLabel2, "kLabel2");
            this.kLabel2.ForeColor = System.Drawing.Color.FromArgb(52,52,52);
            this.kLabel2.Name = "kLabel2";
            this.kLabel2.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // kLabel1
            // 
            resources.ApplyResources(this.kLabel1, "kLabel1");
            this.kLabel1.ForeColor = System.Drawing.Color.FromArgb(52,52,52);
            this.kLabel1.Name = "kLabel1";
            this.kLabel1.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::CloudClipApplication.Properties.Resources.public_wps_icon;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // button_Ok1
            // 
            this.button_Ok1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.button_Ok1, "button_Ok1");
            this.button_Ok1.Name = "button_Ok1";
            // 
            // FrmUpgrade
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "FrmUpgrade";
            this.content.ResumeLayout(false);
            this.content.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private PictureBox pictureBox1;
        private KLabel kLabel1;
        private KLabel kLabel2;
        private Button_Ok button_Ok1;
    }
}
