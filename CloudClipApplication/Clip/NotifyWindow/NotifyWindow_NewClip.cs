/*
 * The body of the new-clip notification. It shows a file clip as a clickable file name, or a text
 * clip as read-only text with clickable links. Clicking the file name asks the app's file manager
 * for the clip's download state, then either opens the file or brings the main window forward.
 * Links open only if they pass the same scheme check that the list panel uses.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;
using System.Diagnostics;
using CloudClipApplication.Clip.LocalItem;
using ClipServices;
using CloudClipApplication.EmbedForm;
using CloudClipApplication.Properties;

namespace CloudClipApplication.Clip.NotifyWindow
{
    public class NotifyWindow_NewClip : UserControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Public so that NotifyWindow can hide this box's caret while it fades.
        /// </summary>
        public BaseUI.RichReadOnlyText lblContent;
        public BaseUI.KLabel lblTitle;
        public BaseUI.KColorLabel lblFileName;

        public NotifyWindow_NewClip()
        {
            InitializeComponent();

            this.lblContent.LinkClicked += new LinkClickedEventHandler(lblContent_LinkClicked);
            this.lblFileName.MouseClick += new MouseEventHandler(lblFileName_MouseClick);
            this.lblTitle.Text = Resources.New_Clip;
        }

        void lblFileName_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicks are ignored until setClip has stored a clip.
            if (this.mCurrentClip == null)
                return;

            ClipService clipService = App.getInstance().getClipService();
            String state = clipService.getFileManager().GetState(this.mCurrentClip);
            // A downloaded file is opened. A file that is still downloading or not yet downloaded
            // brings the main window forward instead. Any other state does nothing.
            if (state.Equals("STATE_DOWNLOADED"))
            {
                clipService.getFileManager().OpenFile(this.mCurrentClip);
            }
            else if (state.Equals("STATE_DOWNLOADING"))
            {
                App.getInstance().showToWindow();
            }
            else if (state.Equals("STATE_UNDOWNLOAD"))
            {
                App.getInstance().showToWindow();
            }
        }

        void lblContent_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            Uri link;
            // Only links that TryGetWebLink accepts are opened; any other link text is ignored.
            if (TryGetWebLink(e.LinkText, out link))
            {
                Tools.Shell.Open(link.AbsoluteUri);
            }
        }

        private static bool TryGetWebLink(string linkText, out Uri link)
        {
            if (!Uri.TryCreate(linkText, UriKind.Absolute, out link))
            {
                Uri.TryCreate("http://" + linkText, UriKind.Absolute, out link);
            }
            return link != null
                && (link.Scheme == Uri.UriSchemeHttp
                    || link.Scheme == Uri.UriSchemeHttps
                    || link.Scheme == Uri.UriSchemeFtp
                    || link.Scheme == Uri.UriSchemeMailto);
        }

        private IClip mCurrentClip;
        public void setClip(IClip clip)
        {
            // A null clip is ignored, so the previous clip and texts stay on screen.
            if (clip == null)
                return;
            this.mCurrentClip = clip;
            // Exactly one of the two labels is made visible. A file clip shows its formatted file
            // name; a text clip shows the value of GetFileName in the rich text box.
            if (clip.isFile())
            {
                this.lblContent.Visible = false;
                this.lblFileName.Visible = true;
                this.lblFileName.Text = ClipUtils.formatName(clip.GetFileName());
            }
            else
            {
                this.lblFileName.Visible = false;
                this.lblContent.Visible = true;
                this.lblContent.Text = clip.GetFileName();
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

        #region 代码

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblContent = new BaseUI.RichReadOnlyText();
            this.lblTitle = new BaseUI.KLabel();
            this.lblFileName = new BaseUI.KColorLabel();
            this.SuspendLayout();
            // 
            // lblContent
            // 
            this.lblContent.BackColor = System.Drawing.Color.White;
            this.lblContent.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblContent.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblContent.Font = new System.Drawing.Font("Arial", 9F);
            this.lblContent.Location = new System.Drawing.Point(0, 18);
            this.lblContent.Name = "lblContent";
            this.lblContent.ReadOnly = true;
            this.lblContent.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.lblContent.ShortcutsEnabled = false;
            this.lblContent.Size = new System.Drawing.Size(172, 30);
            this.lblContent.TabIndex = 3;
            this.lblContent.Text = "Content";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 9F);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(52)))), ((int)(((byte)(52)))));
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(66, 15);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "New Clip : ";
            this.lblTitle.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.BackColor = System.Drawing.Color.Transparent;
            this.lblFileName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFileName.Font = new System.Drawing.Font("Arial", 9F);
            this.lblFileName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFileName.Location = new System.Drawing.Point(0, 18);
            this.lblFileName.MouseEnterColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(66, 15);
            this.lblFileName.TabIndex = 4;
            this.lblFileName.Text = "New Clip : ";
            this.lblFileName.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // NotifyWindow_NewClip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.lblContent);
            this.Controls.Add(this.lblTitle);
            this.Name = "NotifyWindow_NewClip";
            this.Size = new System.Drawing.Size(175, 51);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }
}
