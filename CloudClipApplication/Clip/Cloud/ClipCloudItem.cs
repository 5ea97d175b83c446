/*
 * Shows one cloud-stored clip as a list row, with a text or file sub-view, a copy button, and a
 * context menu to delete this clip or clear all clips. The menu handlers first check network
 * availability and sending state. They then start the cloud service call on a new thread while
 * updating the list at once on the UI thread. If a call fails, the worker posts delFailed back
 * through BeginInvoke, which hides the parent window and shows an error toast. Only the
 * two-argument constructor connects the item to its form, window and copy handler.
 */
namespace CloudClipApplication.Clip.Cloud
{
    using BaseUI;
    using ClipServices;
    using CloudClipApplication.EmbedForm;
    using CloudClipApplication.Properties;
    using CloudClipApplication.Tools;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;

    public class ClipCloudItem : UserControl
    {
        private IContainer components;
        private ContextMenuStrip cmsClip;
        private ClipCloudItem_File fileView;
        private ClipCloudItem_Text textView;
        private KLabel divider;
        private KImageButton btnCopy;
        private ToolStripMenuItem DeleteToolStripMenuItem;
        private ToolStripMenuItem ClearToolStripMenuItem;
        private FrmClips pFrm;
        private IClip mClip;
        private ClipCloudWindowContent mWindow;
        /// <summary>
        /// Set by beginDelete just before starting the thread that reads it in _delete, because
        /// ThreadStart passes no argument.
        /// </summary>
        private string mDeleteid = "";

        /// <summary>
        /// With this constructor pFrm and mWindow stay null and btnCopy gets no click handler.
        /// </summary>
        public ClipCloudItem()
        {
            this.InitializeComponent();
        }

        public ClipCloudItem(FrmClips frm, ClipCloudWindowContent window)
        {
            this.InitializeComponent();
            this.pFrm = frm;
            this.mWindow = window;
            // Both sub-views are given the same context menu, so Delete and Clear act on this item
            // from either view.
            this.textView.init(frm, window, this, this.cmsClip);
            this.fileView.init(frm, window, this, this.cmsClip);
            this.btnCopy.setMouseClickHandler(new MouseEventHandler(this.btnCopy_MouseClick));
            this.btnCopy.setToolTip(Resources.Copy_Clip_Tooltip);
        }

        private void _clearAll()
        {
            try
            {
                this.pFrm.getClipService().getCloud().clearAll();
            }
            catch
            {
                // The worker thread must not touch controls, so the failure is marshalled to the
                // UI thread. The inner catch swallows the exception BeginInvoke raises when the
                // control has no handle.
                try
                {
                    this.BeginInvoke(new Del_deleteFailed(this.delFailed));
                }
                catch
                {
                }
            }
        }

        private void _delete()
        {
            try
            {
                // Same failure handling as _clearAll, using the id stored in mDeleteid.
                this.pFrm.getClipService().getCloud().delete(this.mDeleteid);
            }
            catch
            {
                try
                {
                    this.BeginInvoke(new Del_deleteFailed(this.delFailed));
                }
                catch
                {
                }
            }
        }

        private void beginClearAll()
        {
            new Thread(new ThreadStart(this._clearAll)).Start();
        }

        private void beginDelete(string id)
        {
            this.mDeleteid = id;
            new Thread(new ThreadStart(this._delete)).Start();
        }

        /// <summary>
        /// Copies the store's clips in order, leaving out every clip whose id equals id. For
        /// example, A, B, C with id B gives A, C.
        /// </summary>
        private LinkedList<IClip> createUnDeletedClips(string id)
        {
            CloudClipList store = this.pFrm.getClipService().getCloud();
            LinkedList<IClip> clips = store.getClips();
            LinkedList<IClip> remaining = new LinkedList<IClip>();
            for (int i = 0; i < clips.Count; i++)
            {
                if (!clips.ElementAt<IClip>(i).GetId().Equals(id))
                {
                    remaining.AddLast(clips.ElementAt<IClip>(i));
                }
            }
            return remaining;
        }

        private void ClearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no network nothing is sent, and the same error as a failed call is shown.
            if (!NetworkUtil.IsNetworkAvailable())
            {
                this.delFailed();
                this.mWindow.pParentWindow.Hide();
            }
            else if (this.pFrm.IsSending)
            {
                Toast.Show(this.pFrm, Resources.Clips_Can_No_Clear);
                this.mWindow.pParentWindow.Hide();
            }
            else
            {
                // The list is emptied before the background clear finishes. delFailed only hides
                // the window and shows a toast, so removed items are not restored.
                this.beginClearAll();
                this.mWindow.pParentWindow.showEmptyView();
                this.mWindow.removeAllControls();
            }
        }

        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!NetworkUtil.IsNetworkAvailable())
            {
                this.delFailed();
                this.mWindow.pParentWindow.Hide();
            }
            else if (this.pFrm.getSender().isClipSending(this.mClip))
            {
                Toast.Show(this.pFrm, Resources.Clip_Can_No_Delete);
                this.mWindow.pParentWindow.Hide();
            }
            else
            {
                this.beginDelete(this.mClip.GetId());
                // This runs while the delete thread may still be working. The clip is therefore
                // filtered out by id instead of relying on the store having changed.
                LinkedList<IClip> unDeleted = this.createUnDeletedClips(this.mClip.GetId());
                this.mWindow.updateClips(unDeleted);
            }
        }

        private void delFailed()
        {
            this.mWindow.pParentWindow.Hide();
            Toast.ShowError(this.pFrm, Resources.No_Network, true, Resources.message_box_error, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public ClipCloudItem_File getFileItem()
        {
            return this.fileView;
        }

        public IClip getClip()
        {
            return this.mClip;
        }

        public void hideMenu()
        {
            this.cmsClip.Hide();
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CloudClipApplication.Clip.Cloud.ClipCloudItem));
            this.cmsClip = new ContextMenuStrip(this.components);
            this.DeleteToolStripMenuItem = new ToolStripMenuItem();
            this.ClearToolStripMenuItem = new ToolStripMenuItem();
            this.divider = new KLabel();
            this.btnCopy = new KImageButton();
            this.textView = new ClipCloudItem_Text();
            this.fileView = new ClipCloudItem_File();
            this.cmsClip.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.cmsClip, "cmsClip");
            this.cmsClip.Items.AddRange(new ToolStripItem[] { this.DeleteToolStripMenuItem, this.ClearToolStripMenuItem });
            this.cmsClip.Name = "cmsClip";
            this.cmsClip.ShowImageMargin = false;
            resources.ApplyResources(this.DeleteToolStripMenuItem, "DeleteToolStripMenuItem");
            this.DeleteToolStripMenuItem.Name = "DeleteToolStripMenuItem";
            this.DeleteToolStripMenuItem.Click += new EventHandler(this.DeleteToolStripMenuItem_Click);
            resources.ApplyResources(this.ClearToolStripMenuItem, "ClearToolStripMenuItem");
            this.ClearToolStripMenuItem.Name = "ClearToolStripMenuItem";
            this.ClearToolStripMenuItem.Click += new EventHandler(this.ClearToolStripMenuItem_Click);
            resources.ApplyResources(this.divider, "divider");
            this.divider.BackColor = Color.FromArgb(0xd8, 0xdd, 0xe1);
            this.divider.ForeColor = Color.FromArgb(0x34, 0x34, 0x34);
            this.divider.Name = "divider";
            this.divider.TextStyle = BaseUI.TextStyle.Normal;
            resources.ApplyResources(this.btnCopy, "btnCopy");
            this.btnCopy.BackColor = Color.FromArgb(0x34, 0xa8, 0xf1);
            this.btnCopy.BackColors = new Color[] { Color.FromArgb(0x34, 0xa8, 0xf1), Color.FromArgb(0x55, 0xb9, 0xf7), Color.FromArgb(0x24, 0x98, 0xe3) };
            this.btnCopy.BackColorsType = KImageButton.BackColorType.Single;
            this.btnCopy.BackImage = Resources.copy_to_system_icon;
            this.btnCopy.BackImageAlign = ContentAlignment.MiddleCenter;
            this.btnCopy.BackImages = new Image[3];
            this.btnCopy.ForeColor = Color.FromArgb(0x33, 0x33, 0x33);
            this.btnCopy.ForegroundCheckedOn = false;
            this.btnCopy.ForeImage = null;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.TextAlign = ContentAlignment.MiddleCenter;
            resources.ApplyResources(this.textView, "textView");
            this.textView.BackColor = Color.White;
            this.textView.Name = "textView";
            resources.ApplyResources(this.fileView, "fileView");
            this.fileView.BackColor = Color.White;
            this.fileView.Name = "fileView";
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            base.Controls.Add(this.btnCopy);
            base.Controls.Add(this.divider);
            base.Controls.Add(this.textView);
            base.Controls.Add(this.fileView);
            base.DoubleBuffered = true;
            base.Name = "ClipCloudItem";
            this.cmsClip.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private void btnCopy_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // A file clip whose local copy is missing stops here with a warning. Text clips
                // skip this check.
                if (this.mClip.isFile())
                {
                    string str = ClipUtils.getLocalFilePath(this.mClip);
                    if (!File.Exists(str))
                    {
                        Toast.ShowError(this.pFrm, Resources.File_No_Exists, true, Resources.message_box_warning, null);
                        this.mWindow.pParentWindow.Hide();
                        return;
                    }
                }
                // Only text clips are added to the form's clip list. File clips go only to
                // setSystemClipAndNotify.
                if (!this.mClip.isFile())
                {
                    this.pFrm.AddClip(this.mClip, true);
                }
                this.pFrm.setSystemClipAndNotify(this.mClip);
            }
        }

        public void setClip(IClip clip, bool needLine)
        {
            this.divider.Visible = needLine;
            // The sub-views are refreshed only when the id changes. A different clip object with
            // the same id leaves mClip and the shown content as they were, while the divider is
            // updated every time.
            if ((this.mClip == null) || !this.mClip.GetId().Equals(clip.GetId()))
            {
                this.mClip = clip;
                if (clip.isFile())
                {
                    this.fileView.Visible = true;
                    this.fileView.setClip(clip);
                    this.textView.Visible = false;
                }
                else
                {
                    this.textView.Visible = true;
                    this.textView.setClip(clip);
                    this.fileView.Visible = false;
                }
            }
        }

        public void showButton(bool value)
        {
            this.btnCopy.Visible = value;
        }

        private delegate void Del_deleteFailed();
    }
}
