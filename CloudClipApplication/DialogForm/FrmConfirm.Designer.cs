using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BaseUI;

namespace CloudClipApplication.DialogForm
{
    public class FrmConfirm : KCustomDialog
    {
        public enum BottomMode
        {
            Default = 0,
            ClipCountLimited
        }
        private IContainer components = null;

        public FrmConfirm()
        {
            InitializeComponent();
        }

        public String Message
        {
            get { return lblContent.Text; }
            set { lblContent.Text = value; }
        }

        public void setBottomButtonMode(BottomMode mode){
            switch(mode){
                case BottomMode.Default:
                    break;
                case BottomMode.ClipCountLimited:
                    bottomPanel.SetOkButtonText = Properties.Resources.Clip_Limited_Dialog_purchase;
                    bottomPanel.btnOk.Visible = false;
                    bottomPanel.SetCancelButtonText = Properties.Resources.OK;
                    break;
            }
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblContent = new BaseUI.KLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.bottomPanel = new BaseUI.Dialog.BottomButton.Button_Ok_Cancel();
            this.content.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // content
            // 
            this.content.Controls.Add(this.bottomPanel);
            this.content.Controls.Add(this.pictureBox1);
            this.content.Controls.Add(this.lblContent);
            this.content.Padding = new System.Windows.Forms.Padding(20, 0, 25, 0);
            this.content.Size = new System.Drawing.Size(362, 96);
            // 
            // lblContent
            // 
            this.lblContent.BackColor = System.Drawing.Color.Transparent;
            this.lblContent.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblContent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(52)))), ((int)(((byte)(52)))));
            this.lblContent.Location = new System.Drawing.Point(66, 15);
            this.lblContent.Name = "lblContent";
            this.lblContent.Size = new System.Drawing.Size(286, 38);
            this.lblContent.TabIndex = 0;
            this.lblContent.Text = "Are you sure to log out ?";
            this.lblContent.TextStyle = BaseUI.TextStyle.Single_Line;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::CloudClipApplication.Properties.Resources.public_sign_out_icon;
            this.pictureBox1.Location = new System.Drawing.Point(29, 14);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.BackColor = System.Drawing.Color.Transparent;
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(20, 56);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(317, 40);
            this.bottomPanel.TabIndex = 2;
            // 
            // FrmConfirm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(365, 133);
            this.Name = "FrmConfirm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.content.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private KLabel lblContent;
        private PictureBox pictureBox1;
        private BaseUI.Dialog.BottomButton.Button_Ok_Cancel bottomPanel;


    }
}
