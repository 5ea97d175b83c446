/*
 * Shows one cloud file clip as a list row with a format icon, a "name (size)" title, and either a
 * click-to-view link or a progress bar with a cancel link. After init wires in the owning form,
 * window and list item, setClip fills the row and resets it to the idle state. From then on the
 * form calls setProgress and onCompleted to switch between the loading and idle layouts. Clicking
 * the link opens a local file, or for a cloud file opens it, reports that it is downloading, or
 * starts the download, depending on its file-manager state. Hover is reported to the window
 * through setItemMouseOn, and the state is rechecked shortly after the mouse leaves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ClipServices;
using Downloads;
using CloudClipApplication.EmbedForm;
using CloudClipApplication.Properties;
using BaseUI;
using System.IO;
using CloudClipApplication.Tools;
using System.Timers;
using static CloudClipApplication.Res.Delegates;

namespace CloudClipApplication.Clip.Cloud
{
    public partial class ClipCloudItem_File : UserControl
    {
        private FrmClips pFrm;
        private IClip mClip;

        private ClipCloudItem mItem;
        /// <summary>
        /// True between setProgress and onCompleted; while it is set, hover never turns the item's
        /// mouse-on state on.
        /// </summary>
        private bool mIsLoading;
      
        private ClipCloudWindowContent mWindow;

        public ClipCloudItem_File()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before setClip and before any mouse event, because every handler reads pFrm,
        /// mWindow or mItem set here. Each call adds the handlers again, so calling it twice makes
        /// each click run its handler twice.
        /// </summary>
        public void init(FrmClips frmClips,ClipCloudWindowContent window, ClipCloudItem item, ContextMenuStrip menu)
        {
            pFrm = frmClips;
            mWindow = window;
            mItem = item;
            lblClickToView.MouseClick += ClipMouseClick;
            btnCancel.MouseClick += btnCancel_MouseClick;

            this.MouseEnter += PanelClip_MouseEnter;
            this.MouseLeave += PanelClip_MouseLeave;
            
            // The same context menu goes on the row, the icon and the title, so right-clicking any
            // of them opens it; the two links don't get it here.
            this.ContextMenuStrip = menu;
            picFileFormat.ContextMenuStrip = menu;
            lblTitle.ContextMenuStrip = menu;

            lblClickToView.Text = CloudClipApplication.Properties.Resources.Clip_Cloud_File_Open;
            btnCancel.Text = CloudClipApplication.Properties.Resources.Cancel;
        }

        public void setClip(IClip clip)
        {
            mClip = clip;

            // A null clip leaves the title as it was, but the next line still reads the file name
            // from the clip.
            setTitleText(clip);

            Image img = ClipViewTool.getImageByExtension(Path.GetExtension(clip.GetFileName()));
            // When no image matches the extension, the icon keeps what it already showed, which on
            // a fresh row is the designer's unknown-format image.
            if (img != null)
            {
                picFileFormat.BackgroundImage = img;
            }

            // Ending in onCompleted means a row reused for a new clip always starts idle, even if
            // it was showing progress.
            onCompleted();
        }

        private void btnCancel_MouseClick(object sender, MouseEventArgs e)
        {
            // Stops both the push through ClipSender and the file manager's transfer for this
            // clip, returns the row to idle, and only then tells the form that the download was
            // cancelled.
            pFrm.ClipSender.cancelFilePush(mClip);
            pFrm.getClipService().getFileManager().Stop(mClip);
            onCompleted();
            pFrm.onDownloadCancel(mClip);
        }

        private void ClipMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ClipService service = pFrm.getClipService();

                // A local clip keeps its path in the message map under the FILE_SOURCE_LOCAL key,
                // and the file opens only if it still exists on disk; otherwise a warning toast is
                // shown.
                if (mClip.getFileSource().Equals(ClipConstants.FILE_SOURCE_LOCAL))
                {
                    String file = mClip.getMessage()[ClipConstants.FILE_SOURCE_LOCAL];
                    if (File.Exists(file))
                    {
                        service.getFileManager().OpenFile(mClip);
                    }
                    else
                    {
                        Toast.ShowError(pFrm, CloudClipApplication.Properties.Resources.File_No_Exists, true, Resources.message_box_warning);
                    }
                }
                else if (mClip.getFileSource().Equals(ClipConstants.FILE_SOURCE_CLOUD))
                {
                    // For a cloud clip, the file-manager state string picks the action, and any
                    // state other than the three tested here does nothing.
                    String state = service.getFileManager().GetState(mClip);
                    if (state.Equals("STATE_DOWNLOADED"))
                    {
                        service.getFileManager().OpenFile(mClip);
                    }
                    else if (state.Equals("STATE_DOWNLOADING"))
                    {
                        Toast.Show(pFrm, CloudClipApplication.Properties.Resources.DownloadIng);
                    }
                    else if (state.Equals("STATE_UNDOWNLOAD"))
                    {
                        // The download is started with a listener that calls openFile when it
                        // finishes, so the file opens without another click.
                        SimpleAction callback = new SimpleAction(openFile);
                        service.getFileManager().Start(mClip, new DownloadDoneCallback(callback));
                    }
                }
            }
        }

        private void openFile()
        {
            ClipService service = pFrm.getClipService();
            service.getFileManager().OpenFile(mClip);
        }

        /// <summary>
        /// Adapts a SimpleAction to IDownloadListener; only onDownloadDone runs the action, and
        /// failure, progress and cancel notifications are ignored.
        /// </summary>
        private class DownloadDoneCallback : IDownloadListener
        {
            private SimpleAction mCallback;
            public DownloadDoneCallback(SimpleAction callback)
            {
                mCallback = callback;
            }

            public void onDownloadDone(IDownloadItem clip)
            {
                mCallback();
            }

            public void onDownloadFailed(Downloader.DownloadError type, IDownloadItem clip)
            {
                
            }

            public void onDownloadIng(IDownloadItem clip, float precent)
            {
                
            }

            public void onDownloadCancel(IDownloadItem clip)
            {
                
            }
        }

        /// <summary>
        /// Each progress update puts the row in the loading layout, replacing the view link with
        /// the progress bar and cancel link, and rechecks hover so the mouse-on state turns off.
        /// </summary>
        public void setProgress(float progress)
        {
            mIsLoading = true;
            lblClickToView.Visible = false;
            btnCancel.Visible = true;
            progressBar.Visible = true;
            progressBar.setProgress(progress);
            updateSendButtonState();
        }

        public void onCompleted()
        {
            mIsLoading = false;
            progressBar.Visible = false;
            btnCancel.Visible = false;
            lblClickToView.Visible = true;
            updateSendButtonState();
        }

        public bool isLoading()
        {
            return mIsLoading;
        }

        public IClip getClip()
        {
            return mClip;
        }

        /// <summary>
        /// Reads the id from mClip, so calling it before setClip throws NullReferenceException.
        /// </summary>
        public String getId()
        {
            return mClip.GetId();
        }

        private void CopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pFrm.setSystemClipAndNotify(mClip);
        }

        private void PanelClip_MouseEnter(object sender, EventArgs e)
        {
            // Entering turns the mouse-on state on only when the form is not sending and this row
            // is not loading; otherwise the full cursor check decides.
            if (!pFrm.IsSending && !mIsLoading)
            {
                updateSendButtonState(true);
            }
            else
            {
                updateSendButtonState();
            }
        }

        private void PanelClip_MouseLeave(object sender, EventArgs e)
        {
            // MouseLeave also fires when the pointer moves onto a child such as the title or a
            // link. So instead of clearing the state at once, a one-shot 100 ms timer rechecks
            // where the cursor really is.
            System.Timers.Timer delay = new System.Timers.Timer(100);
            delay.Elapsed += checkPanelEnterStateLaterHandler;
            delay.AutoReset = false;
            delay.Enabled = true;
        }

        public void updateSendButtonState()
        {
            if (isCursorInPanel() && !pFrm.IsSending && !mIsLoading)
            {
                updateSendButtonState(true);
            }
            else
            {
                updateSendButtonState(false);
            }
        }

        public void updateSendButtonState(bool value)
        {
            mWindow.setItemMouseOn(mItem,value);
        }

        private bool isCursorInPanel()
        {
            // Uses the row's screen bounds, minus the rightmost 8 pixels while the list's scroll
            // bar is showing.
            Rectangle bounds = RectangleToScreen(this.ClientRectangle);
            if (mWindow.pParentWindow.getScrollView().isScrollBarShowing())
            {
                bounds.Width -= 8;
            }
            return bounds.Contains(Cursor.Position);
        }

        private void checkPanelEnterStateLaterHandler(object sender, ElapsedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so the recheck is posted
            // to the UI thread with BeginInvoke before any control is touched.
            SimpleAction checkPanelEnterState = new SimpleAction(checkPanelEnterStateLater);
            this.BeginInvoke(checkPanelEnterState);
        }

        private void checkPanelEnterStateLater()
        {
            updateSendButtonState();
        }

        private void setTitleText(IClip clip)
        {
            if (clip == null)
            {
                return;
            }
            lblTitle.Text = String.Concat(ClipUtils.formatName(clip.GetFileName()) , " (", ClipUtils.formatSize(clip.getFileSize()), ")");
        }

        protected override void WndProc(ref Message m)
        {
            // Left-button-down on the row itself is consumed: the window content takes focus
            // instead, the base handler never sees the message, and any exception from Focus is
            // ignored.
            int mouseMessageId = 0x0201;  // left button down
            if (m.Msg == mouseMessageId)
            {
                try
                {
                    if (mWindow != null)
                    {
                        mWindow.Focus();
                    }
                }
                catch
                {

                }
                return;
            }
            base.WndProc(ref m);
        }
    }
}
