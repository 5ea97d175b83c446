/*
 * Shows one text clip in a read-only rich text box inside the clip list and lets the user copy it,
 * send it, open its links, delete it or clear the list. Every action is forwarded to the owning
 * FrmClips form; the panel only keeps the clip and that form. The constructor that takes a form is
 * the one that wires the handlers, through InitializeCustom, and stores the form; the
 * parameterless constructor leaves pFrm and mClip null. Hovering the text or border switches the
 * panel to its highlighted look through updateBorderState.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;

using System.Windows.Forms;
using System.Diagnostics;
using CloudClipApplication.Properties;
using CloudClipApplication.EmbedForm;

using ClipServices;

namespace CloudClipApplication.Clip.LocalItem
{
    public class TextClipPanel : UserControl, IClipPanel
    {
        private FrmClips pFrm;
        private IClip mClip;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip cmsClip;
        private System.Windows.Forms.ToolStripMenuItem CopyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ClearToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DeleteToolStripMenuItem;
        private BaseUI.KImageButton lblSend;
        private BaseUI.KImageButton btnCopy;
        private BaseUI.RichReadOnlyText lblClip;
        private BaseUI.KBorderLabel border;
        private System.Windows.Forms.Panel lblClipParent;

        /// <summary>
        /// Builds the controls and sets the send button's bitmaps, but attaches no handlers and
        /// sets neither the form nor the clip.
        /// </summary>
        public TextClipPanel()
        {
            InitializeComponent();
            this.lblSend.setBitmaps(CloudClipApplication.Res.R.Image_Push_Box_Backgroud);
        }

        public TextClipPanel(FrmClips frm, IClip clip)
        {
            // InitializeComponent must run before InitializeCustom, because InitializeCustom
            // subscribes to controls that InitializeComponent creates.
            InitializeComponent();

            InitializeCustom();
            this.pFrm = frm;
            setClip(clip);
        }

        public void setClip(IClip clip)
        {
            this.mClip = clip;
            // The clip's text entry is shown followed by a line break. mClip must not be null
            // here, because it is dereferenced at once.
            this.lblClip.Text = this.mClip.getMessage()[ClipConstants.TEXT] + "\r\n";
        }

        public IClip getClip()
        {
            return this.mClip;
        }

        public void InitializeCustom()
        {
            this.lblSend.setMouseClickHandler(new MouseEventHandler(lblSend_MouseClick));
            this.lblSend.setToolTip(CloudClipApplication.Properties.Resources.Send_Clip_Tooltip);
            this.btnCopy.setMouseClickHandler(new MouseEventHandler(btnCopy_MouseClick));
            this.btnCopy.setToolTip(CloudClipApplication.Properties.Resources.Copy_Clip_Tooltip);
            // Clicking either the text or the border opens the clip window, and hovering either
            // one highlights the panel, so both controls share the same handlers.
            this.lblClip.Click += new EventHandler(lblClip_Click);
            this.border.Click += new EventHandler(lblClip_Click);
            this.lblClip.LinkClicked += new LinkClickedEventHandler(lblClip_LinkClicked);
            this.border.MouseEnter += new EventHandler(PanelClip_MouseEnter);
            this.lblClip.MouseEnter += new EventHandler(PanelClip_MouseEnter);
        }

        void lblClip_Click(object sender, EventArgs e)
        {
            if (this.pFrm == null)
            {
                return;
            }

            // Ticks are 100 ns each, so 2,000,000 ticks is 0.2 s. A click arriving within 0.2 s of
            // a link click counts as part of that link click and does not open the clip window.
            if (DateTime.Now.Ticks - this.lastLinkClickTime < 2000000)
            {
                return;
            }
            // The clip window is not opened while the form is sending. Focus moves to the parent
            // before the window is shown.
            if (!this.pFrm.IsSending)
            {
                this.Parent.Focus();
                this.pFrm.showClipWindow(this);
            }
        }

        /// <summary>
        /// Tick time of the last link click. It stays -1 until a link is clicked, so the difference
        /// computed in lblClip_Click is huge and the 0.2 s guard passes.
        /// </summary>
        long lastLinkClickTime = -1;
        private void lblClip_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            lastLinkClickTime = DateTime.Now.Ticks;
            // Any exception from parsing or opening the link is swallowed, so it does not leave
            // the event handler.
            try
            {
                Uri link;
                if (TryGetWebLink(e.LinkText, out link))
                {
                    Tools.Shell.Open(link.AbsoluteUri);
                }
            }
            catch
            {
                // ignored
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

        private void PanelClip_MouseEnter(object sender, EventArgs e)
        {
            // Highlighting is skipped while the form is showing its clip window.
            if (!this.pFrm.IsShowingWindow)
            {
                updateBorderState(false);
            }
        }

        /// <summary>
        /// true gives the resting look: buttons hidden and a grey border. false gives the
        /// highlighted look: both buttons visible and a blue border.
        /// </summary>
        public void updateBorderState(bool isNormalState)
        {
            if (isNormalState)
            {
                this.lblSend.Visible = false;
                this.btnCopy.Visible = false;
                this.border.BorderColor = Color.FromArgb(217, 221, 224);
            }
            else
            {
                this.lblSend.Visible = true;
                this.btnCopy.Visible = true;
                this.border.BorderColor = Color.FromArgb(52, 168, 243);
            }
        }

        private void CopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.pFrm.setSystemClipAndNotify(this.mClip);
        }

        private void ClearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.pFrm.RemoveAll();
        }

        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.pFrm.removeClip(this);
        }

        private void lblSend_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a left click sends the clip; other buttons are ignored.
            if (e.Button == MouseButtons.Left)
            {
                this.pFrm.BeginSendClip(this.mClip);
            }
        }

        private void btnCopy_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.pFrm.setSystemClipAndNotify(this.mClip);
            }
        }

        /// <summary>
        /// Reports this panel's kind to the factory that creates clip panels.
        /// </summary>
        public ClipPanelFactory.PanelType getPanelType()
        {
            return ClipPanelFactory.PanelType.TextPanel;
        }

        /// <summary>
        /// These explicit interface members forward to the control's own Location, Height and
        /// Width, so code holding an IClipPanel can place and size the panel.
        /// </summary>
        Point IClipPanel.Location
        {
            get { return this.Location; }
            set { this.Location = value; }
        }

        int IClipPanel.Height
        {
            get { return this.Height; }
            set { this.Height = value; }
        }

        int IClipPanel.Width
        {
            get { return this.Width; }
            set { this.Width = value; }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes the context menu, which was created with it.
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextClipPanel));
            this.cmsClip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CopyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblSend = new BaseUI.KImageButton();
            this.btnCopy = new BaseUI.KImageButton();
            this.lblClip = new BaseUI.RichReadOnlyText();
            this.border = new BaseUI.KBorderLabel();
            this.lblClipParent = new System.Windows.Forms.Panel();
            this.cmsClip.SuspendLayout();
            this.lblClipParent.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmsClip
            // 
            resources.ApplyResources(this.cmsClip, "cmsClip");
            this.cmsClip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CopyToolStripMenuItem,
            this.DeleteToolStripMenuItem,
            this.ClearToolStripMenuItem});
            this.cmsClip.Name = "cmsClip";
            this.cmsClip.ShowImageMargin = false;
            // 
            // CopyToolStripMenuItem
            // 
            resources.ApplyResources(this.CopyToolStripMenuItem, "CopyToolStripMenuItem");
            this.CopyToolStripMenuItem.Name = "CopyToolStripMenuItem";
            this.CopyToolStripMenuItem.Click += new System.EventHandler(this.CopyToolStripMenuItem_Click);
            // 
            // DeleteToolStripMenuItem
            // 
            resources.ApplyResources(this.DeleteToolStripMenuItem, "DeleteToolStripMenuItem");
            this.DeleteToolStripMenuItem.Name = "DeleteToolStripMenuItem";
            this.DeleteToolStripMenuItem.Click += new System.EventHandler(this.DeleteToolStripMenuItem_Click);
            // 
            // ClearToolStripMenuItem
            // 
            resources.ApplyResources(this.ClearToolStripMenuItem, "ClearToolStripMenuItem");
            this.ClearToolStripMenuItem.Name = "ClearToolStripMenuItem";
            this.ClearToolStripMenuItem.Click += new System.EventHandler(this.ClearToolStripMenuItem_Click);
            // 
            // lblSend
            // 
            resources.ApplyResources(this.lblSend, "lblSend");
            this.lblSend.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(168)))), ((int)(((byte)(241)))));
            this.lblSend.BackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(52, 168, 241),
        System.Drawing.Color.FromArgb(85, 185, 247),
        System.Drawing.Color.FromArgb(36, 152, 227)};
            this.lblSend.BackColorsType = BaseUI.KImageButton.BackColorType.Single;
            this.lblSend.BackImage = CloudClipApplication.Properties.Resources.send_to_devices_icon;
            this.lblSend.BackImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSend.BackImages = new System.Drawing.Image[] {
        null,
        null,
        null};
            this.lblSend.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblSend.ForegroundCheckedOn = false;
            this.lblSend.ForeImage = null;
            this.lblSend.Name = "lblSend";
            this.lblSend.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCopy
            // 
            resources.ApplyResources(this.btnCopy, "btnCopy");
            this.btnCopy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(168)))), ((int)(((byte)(241)))));
            this.btnCopy.BackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(52, 168, 241),
        System.Drawing.Color.FromArgb(85, 185, 247),
        System.Drawing.Color.FromArgb(36, 152, 227)};
            this.btnCopy.BackColorsType = BaseUI.KImageButton.BackColorType.Single;
            this.btnCopy.BackImage = CloudClipApplication.Properties.Resources.copy_to_system_icon;
            this.btnCopy.BackImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCopy.BackImages = new System.Drawing.Image[] {
        null,
        null,
        null};
            this.btnCopy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.btnCopy.ForegroundCheckedOn = false;
            this.btnCopy.ForeImage = null;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblClip
            // 
            resources.ApplyResources(this.lblClip, "lblClip");
            this.lblClip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.lblClip.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblClip.ContextMenuStrip = this.cmsClip;
            this.lblClip.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblClip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblClip.Name = "lblClip";
            this.lblClip.ReadOnly = true;
            this.lblClip.ShortcutsEnabled = false;
            // 
            // border
            // 
            resources.ApplyResources(this.border, "border");
            this.border.BackColor = System.Drawing.Color.Transparent;
            this.border.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(221)))), ((int)(((byte)(224)))));
            this.border.BorderWidth = 2;
            this.border.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(52)))), ((int)(((byte)(52)))));
            this.border.Name = "border";
            this.border.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // lblClipParent
            // 
            resources.ApplyResources(this.lblClipParent, "lblClipParent");
            this.lblClipParent.Controls.Add(this.lblClip);
            this.lblClipParent.Name = "lblClipParent";
            // 
            // TextClipPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.ContextMenuStrip = this.cmsClip;
            this.Controls.Add(this.lblSend);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.lblClipParent);
            this.Controls.Add(this.border);
            this.DoubleBuffered = true;
            this.Name = "TextClipPanel";
            this.cmsClip.ResumeLayout(false);
            this.lblClipParent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
