/*
 * Shows a notice strip of an icon, a message and a link over a three-piece picture background, and
 * hides itself when clicked. A left click on the link or on the content area hides the panel and
 * calls A on the object from StateHolder.GetState. The link passes true and the area passes false,
 * so the receiver can tell which was clicked. Other mouse buttons are ignored.
 */
using App.Ui;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App.Assets{
    public class NoticePanel : UserControl {
        private IContainer components;
        private StyledLabel messageLabel;
        private LinkLabel moreLink;
        private PictureBox leftPicture;
        private PictureBox centerPicture;
        private PictureBox rightPicture;
        private PictureBox iconPicture;
        private FlowLayoutPanel contentFlow;

        public NoticePanel():base(){
            this.InitializeComponent();
            // Only these two controls are wired. Clicks on the icon, the message label or the
            // background pictures do not reach either handler.
            this.moreLink.MouseClick += new MouseEventHandler(this.OnLinkClick);
            this.contentFlow.MouseClick += new MouseEventHandler(this.OnPanelClick);
        }

        private void OnPanelClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.Visible = false;
                StateHolder.GetState().A(false);
            }
        }

        private void OnLinkClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.Visible = false;
                StateHolder.GetState().A(true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NoticePanel));
            this.messageLabel = new StyledLabel();
            this.moreLink = new System.Windows.Forms.LinkLabel();
            this.leftPicture = new System.Windows.Forms.PictureBox();
            this.centerPicture = new System.Windows.Forms.PictureBox();
            this.rightPicture = new System.Windows.Forms.PictureBox();
            this.iconPicture = new System.Windows.Forms.PictureBox();
            this.contentFlow = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.leftPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.centerPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconPicture)).BeginInit();
            this.contentFlow.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.messageLabel, global::StringTable.TextEntry13());
            this.messageLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.messageLabel.Name = global::StringTable.TextEntry13();
            resources.ApplyResources(this.moreLink, global::StringTable.TextEntry30());
            this.moreLink.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(131)))), ((int)(((byte)(216)))));
            this.moreLink.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(131)))), ((int)(((byte)(216)))));
            this.moreLink.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.moreLink.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(131)))), ((int)(((byte)(216)))));
            this.moreLink.Name = global::StringTable.TextEntry30();
            ((System.Windows.Forms.Label)(this.moreLink)).TabStop = true;
            this.moreLink.UseMnemonic = false;
            this.moreLink.UseWaitCursor = true;
            resources.ApplyResources(this.leftPicture, global::StringTable.TextEntry7());
            this.leftPicture.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.leftPicture.Image = LocalizedAssets.BitmapResource122();
            this.leftPicture.Name = global::StringTable.TextEntry7();
            this.leftPicture.TabStop = false;
            resources.ApplyResources(this.centerPicture, global::StringTable.TextEntry26());
            this.centerPicture.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.centerPicture.Image = LocalizedAssets.BitmapResource123();
            this.centerPicture.Name = global::StringTable.TextEntry26();
            this.centerPicture.TabStop = false;
            resources.ApplyResources(this.rightPicture, global::StringTable.TextEntry213());
            this.rightPicture.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.rightPicture.Image = LocalizedAssets.BitmapResource124();
            this.rightPicture.Name = global::StringTable.TextEntry213();
            this.rightPicture.TabStop = false;
            resources.ApplyResources(this.iconPicture, global::StringTable.TextEntry214());
            this.iconPicture.Image = LocalizedAssets.BitmapResource091();
            this.iconPicture.Name = global::StringTable.TextEntry214();
            this.iconPicture.TabStop = false;
            resources.ApplyResources(this.contentFlow, global::StringTable.TextEntry51());
            this.contentFlow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.contentFlow.Controls.Add(this.iconPicture);
            this.contentFlow.Controls.Add(this.messageLabel);
            this.contentFlow.Controls.Add(this.moreLink);
            this.contentFlow.Name = global::StringTable.TextEntry51();
            resources.ApplyResources(this, global::StringTable.TextEntry31());
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.contentFlow);
            this.Controls.Add(this.rightPicture);
            this.Controls.Add(this.centerPicture);
            this.Controls.Add(this.leftPicture);
            this.Name = global::StringTable.TextEntry471();
            ((System.ComponentModel.ISupportInitialize)(this.leftPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.centerPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconPicture)).EndInit();
            this.contentFlow.ResumeLayout(false);
            this.contentFlow.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
