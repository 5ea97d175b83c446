/*
 * A card for one file clip in the clips list: the file's icon (picked by extension), its name and
 * size, and the buttons and menu that act on it. Every action goes through the owning clips form
 * and its clip service. Opening takes one of two paths. A local clip opens if its file still
 * exists. A cloud clip opens, reports that it is busy, or starts a download that opens the file
 * when done. Transfers move the card between two modes: setProgress sets mIsLoading and shows the
 * bar and Cancel, and onCompleted restores the click-to-view link. While loading, the hover
 * highlight is blocked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using BaseUI;
using ClipServices;
using Downloads;
using static CloudClipApplication.Res.Delegates;
using CloudClipApplication.Tools;

namespace CloudClipApplication.Clip.LocalItem
{
    public partial class FileClipPanel : UserControl,IClipPanel
    {
        /// <summary>
        /// The owning clips form; sending, downloading, clipboard and list removal are all reached
        /// through it.
        /// </summary>
        EmbedForm.FrmClips pFrm;

        IClip mClip;
        /// <summary>
        /// True from the first setProgress call until onCompleted; PanelClip_MouseEnter checks it
        /// before highlighting.
        /// </summary>
        private bool mIsLoading;
        public FileClipPanel()
        {
            InitializeComponent();
        }
        public FileClipPanel(EmbedForm.FrmClips frmClips, IClip clip)
        {

            pFrm = frmClips;
            mClip = clip;
            // Controls do not exist until InitializeComponent runs, so the title, icon and text
            // changes below must come after it.
            InitializeComponent();
            setTitleText(clip);
            Image image = ClipViewTool.getImageByExtension(Path.GetExtension(clip.GetFileName()));
            // A null result keeps the unknown-format icon set in InitializeComponent.
            if (image != null)
            {
                picFileFormat.BackgroundImage = image;
            }

            btnCancel.Text = Properties.Resources.Cancel;
            lblClickToView.Text = Properties.Resources.Clip_Cloud_File_Open;

            ClearToolStripMenuItem.Text = Properties.Resources.Clip_Menu_Clear;
            CopyToolStripMenuItem.Text = Properties.Resources.Copy;
            DeleteToolStripMenuItem.Text = Properties.Resources.Clip_Menu_Delete;
            // These two buttons get their click handlers here rather than in InitializeComponent;
            // they stay hidden until updateBorderState(false).
            lblSend.setMouseClickHandler(lblSend_MouseClick);
            lblSend.setToolTip(Properties.Resources.Send_Clip_Tooltip);

            btnCopy.setMouseClickHandler(btnCopy_MouseClick);
            btnCopy.setToolTip(Properties.Resources.Copy_Clip_Tooltip);

        }

        /// <summary>
        /// The push is cancelled in the sender and the download stopped in the file manager before
        /// the card is reset and the form is told, so both transfer directions end.
        /// </summary>
        private void btnCancel_MouseClick(object sender, MouseEventArgs e)
        {
            pFrm.ClipSender.cancelFilePush(mClip);
            pFrm.getClipService().getFileManager().Stop(mClip);
            onCompleted();
            pFrm.onDownloadCancel(mClip);
        }

        private void ClipMouseClick(object sender, MouseEventArgs e)
        {
            // Only left clicks on the "click to view" label act; other buttons fall through and do
            // nothing.
            if (e.Button == MouseButtons.Left)
            {
                ClipService clipService = pFrm.getClipService();

                // 本地文件
                if (mClip.getFileSource().Equals(ClipConstants.FILE_SOURCE_LOCAL))
                {
                    // For local clips, the message map holds the file path under the
                    // FILE_SOURCE_LOCAL key.
                    string localFile = mClip.getMessage()[ClipConstants.FILE_SOURCE_LOCAL];
                    if (File.Exists(localFile))
                    {
                        clipService.getFileManager().OpenFile(mClip);
                    }
                    else
                    {
                        Toast.ShowError(pFrm, Properties.Resources.File_No_Exists, true, Properties.Resources.message_box_warning);
                    }
                    return;
                }
                else
                {
                    if (mClip.getFileSource().Equals(ClipConstants.FILE_SOURCE_CLOUD))
                    {
                        // The state string is matched exactly; any state other than the three
                        // listed does nothing.
                        string state = clipService.getFileManager().GetState(mClip);
                        if (state.Equals("STATE_DOWNLOADED"))
                        {
                            clipService.getFileManager().OpenFile(mClip);
                        }
                        else if (state.Equals("STATE_DOWNLOADING"))
                        {
                            Toast.Show(pFrm, Properties.Resources.DownloadIng);
                        }
                        else if (state.Equals("STATE_UNDOWNLOAD"))
                        {
                            // openFile is wrapped so it runs only on a finished download; a failed
                            // or cancelled download leaves nothing opened.
                            SimpleAction callback = new SimpleAction(openFile);
                            clipService.getFileManager().Start(mClip, new DownloadDoneCallback(callback));
                        }
                    }
                  }
            }
          
                

        }


        void openFile()
        {
            ClipService clipService = pFrm.getClipService();
            clipService.getFileManager().OpenFile(mClip);
        }
        
        /// <summary>
        /// Each progress update re-applies the loading layout and forces the normal border, so the
        /// send and copy buttons stay hidden during a transfer.
        /// </summary>
        public void setProgress(float progress)
        {
            mIsLoading = true;
            lblClickToView.Visible = false;
            btnCancel.Visible = true;
            progressBar.Visible = true;
            progressBar.setProgress(progress);

            updateBorderState(true);
        }

        public void onCompleted()
        {
            mIsLoading = false;
            progressBar.Visible = false;
            btnCancel.Visible = false;
            lblClickToView.Visible = true;
            updateBorderState(true);
        }

        public Boolean isLoading()
        {
            return mIsLoading;
        }

        public IClip getClip()
        {
            return mClip;
        }

        /// <summary>
        /// True gives the grey border with the send and copy buttons hidden; false gives the blue
        /// highlight with both buttons shown.
        /// </summary>
        public void updateBorderState(Boolean isNormalState)
        {
            if (isNormalState)
            {
                lblSend.Visible = false;
                btnCopy.Visible = false;
                border.BorderColor = Color.FromArgb(217, 221, 224);
            }
            else
            {
                lblSend.Visible = true;
                btnCopy.Visible = true;
                border.BorderColor = Color.FromArgb(52, 168, 243);
            }

        }
        

        private void ClearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clearing all clips is refused while the form reports that a send is in progress.
            if (pFrm.IsSending)
            {
                Toast.Show(pFrm, Properties.Resources.Clips_Can_No_Clear);
            }
            else
            {

                pFrm.RemoveAll();
            }
        }

        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 下载中、发送中
            if (pFrm.getSender().isClipSending(mClip))
            {
                Toast.Show(pFrm, Properties.Resources.Clip_Can_No_Delete);
            }
            else
            {
                pFrm.removeClip(this);
            }
        }

        private void CopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pFrm.setSystemClipAndNotify(mClip);

        }

        private void PanelClip_MouseEnter(object sender, EventArgs e)
        {
            // This handler is attached to the border label, which fills the whole panel; no
            // highlight appears while this card is loading or while the form reports
            // IsShowingWindow.
            if (!isLoading() && !pFrm.IsShowingWindow)
            {
                updateBorderState(false);
            }

        }
        
        private void lblSend_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                pFrm.BeginSendClip(mClip);
            }
        }
        private void btnCopy_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The hover copy button checks that the file exists before it sets the clipboard;
                // the Copy menu item passes the clip on without that check.
                string filePath = ClipUtils.getLocalFilePath(mClip);
                if (File.Exists(filePath))
                {
                    pFrm.setSystemClipAndNotify(mClip);
                }
                else
                {
                    Toast.ShowError(pFrm, Properties.Resources.File_No_Exists, true, Properties.Resources.message_box_warning);
                }
                
            }
        }


        private void setTitleText(IClip clip)
        {
            if (clip == null)
            {
                return;
            }
            // The title shows the formatted name followed by the formatted size in parentheses; a
            // null clip keeps the text from InitializeComponent.
            lblTitle.Text = ClipUtils.formatName(clip.GetFileName()) + " (" + ClipUtils.formatSize(clip.getFileSize()) + ")";
        }

        public ClipPanelFactory.PanelType getPanelType()
        {
            return ClipPanelFactory.PanelType.FilePanel;
        }

        /// <summary>
        /// These explicit interface members forward to the control's own Location, Height and
        /// Width, so code that holds only an IClipPanel still moves and sizes this control.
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



        /// <summary>
        /// Adapts a SimpleAction to IDownloadListener; only onDownloadDone does anything.
        /// </summary>
        private class DownloadDoneCallback : IDownloadListener
        {
            /// <summary>
            /// Runs when the download finishes; the other listener callbacks are empty.
            /// </summary>
            SimpleAction mCallback;
            public DownloadDoneCallback(SimpleAction callback)
            {
                this.mCallback = callback;
            }

            public void onDownloadDone(IDownloadItem clip)
            {
                this.mCallback.Invoke();
            }

            public void onDownloadFailed(Downloader.DownloadError type, IDownloadItem clip)
            {
            }

            public void onDownloadIng(IDownloadItem clip, Single precent)
            {
            }

            public void onDownloadCancel(IDownloadItem clip)
            {
            }
        }
    }

    
}
