/*
 * Shows the cloud clip list as a vertical stack of ClipCloudItem rows, with a "more" button
 * appended when the cloud reports further clips. initFrmClips must run first, because updateClips
 * reads the parent window and the cloud list it stores. updateClips reuses existing row controls,
 * adds or trims rows to match the list, sums their heights, and then has the parent's scroll view
 * refresh its custom scroll bar. Loading more runs the cloud request on a worker thread and
 * marshals the result back with BeginInvoke, which ends in another updateClips call or in an error
 * toast.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using CloudClipApplication.EmbedForm;
using CloudClipApplication.Properties;
using CloudClipApplication.Tools;
using System.Windows.Forms;
using System.Linq;
using Base;
using ClipServices;

namespace CloudClipApplication.Clip.Cloud
{
    /*
     * 云剪贴簿窗口显示的内容
     */ 
    public partial class ClipCloudWindowContent : FlowLayoutPanel
    {
        /// <summary>
        /// Owning window; it supplies the empty view, the scroll view and Hide for the error path.
        /// </summary>
        public ClipCloudWindow pParentWindow = null;

        /// <summary>
        /// Created on the first updateClips that finds more clips, then reused; it is attached as
        /// the last control only while the cloud has more.
        /// </summary>
        private CloudMoreButton mMoreButton = null;

        private FrmClips mFrmClips;

        // Clip List
        private LinkedList<IClip> mClips = null;
        private CloudClipList mCloud = null;

        /// <summary>
        /// Recomputed in each updateClips as the sum of row heights plus the more button's height
        /// and vertical margins.
        /// </summary>
        private int mScrollViewHeight = 0;

        public ClipCloudWindowContent()
        {
            InitializeComponent();
            // Double buffering with user painting reduces flicker when rows are swapped during
            // updates.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
        }

        public void initFrmClips(FrmClips frmClips, ClipCloudWindow parentWindow)
        {
            mFrmClips = frmClips;
            pParentWindow = parentWindow;
            // Cached here because updateClips calls hasMore on it before any list is shown.
            mCloud = mFrmClips.getClipService().getCloud();
        }

        public void updateClips(LinkedList<IClip> clips)
        {
            // An empty list still builds the view when the cloud has more, so every row is trimmed
            // and only the more button stays.
            if (clips == null || (clips.Count == 0 && !mCloud.hasMore()))
            {
                //hide this, show empty.
                pParentWindow.showEmptyView();
                return;
            }

            mScrollViewHeight = 0;
            mClips = clips;
            // Layout is suspended so adding, updating and removing many rows triggers one layout
            // pass at ResumeLayout.
            SuspendLayout();
            // Detaching the button first leaves only rows in Controls, so index i lines up with
            // clip i below and the button can be re-added at the end.
            if (Controls.Contains(mMoreButton))
                Controls.Remove(mMoreButton);

            // update this
            int clipCount = clips.Count;
            int itemCount = Controls.Count;
            for (int i = 0; i < clipCount; i++)
            {
                // Every row but the last draws a bottom line; with 3 clips, rows 0 and 1 get true
                // and row 2 gets false.
                bool moreBottomLine = (i < clipCount - 1);
                IClip clip = clips.ElementAt(i);
                // Existing rows are refilled in place and new rows are created only past the
                // current count; 5 rows and 3 clips update rows 0 to 2.
                if (i < itemCount) // need update
                {
                    ((ClipCloudItem)Controls[i]).setClip(clip, moreBottomLine);
                }
                else
                {
                    // need insert
                    ClipCloudItem item = new ClipCloudItem(mFrmClips, this);
                    item.Margin = new Padding(0);
                    item.setClip(clip, moreBottomLine);
                    Controls.Add(item);
                }
                mScrollViewHeight += Controls[i].Height;
            }

            // Removing at index clipCount repeatedly drops the surplus rows; in the 5-row, 3-clip
            // case, rows 3 and 4 go.
            while (Controls.Count > clipCount)
            {
                Controls.RemoveAt(clipCount);
            }


            if (mCloud.hasMore())
            {
                if (mMoreButton == null)
                {
                    mMoreButton = new CloudMoreButton();
                    mMoreButton.setClickListener(mMoreButton_MouseClick);
                }
                mMoreButton.showMoreButton();
                Controls.Add(mMoreButton);
                mScrollViewHeight += mMoreButton.Height + mMoreButton.Margin.Top + mMoreButton.Margin.Bottom;
            }

            ResumeLayout(true);

            // The scroll bar is refreshed after layout resumes, so it reads the new content
            // height.
            pParentWindow.getScrollView().updateScrollBar();
            Focus();
        }

        /// <summary>
        /// Removes the first row whose clip id matches and stops there; nothing happens when no row
        /// matches, and the scroll bar is not refreshed.
        /// </summary>
        public void removeClipControl(IClip clip)
        {
            for (int i = 0; i < Controls.Count; i++)
            {
                if (Controls[i] is ClipCloudItem)
                {
                    ClipCloudItem item = (ClipCloudItem)Controls[i];
                    if (item.getClip().GetId().Equals(clip.GetId()))
                    {
                        Controls.RemoveAt(i);
                        return;
                    }
                }
            }
        }

        public void removeAllControls()
        {
            Controls.Clear();
        }

        public bool isMoreButtonShowing()
        {
            // True when no button has been created yet, or when the button is attached to a
            // parent.
            return mMoreButton == null || mMoreButton.Parent != null;
        }

        public int getScrollViewHeight()
        {
            return Height;
        }

        /// <summary>
        /// Linear search by clip id that skips the more button; it returns null when no row
        /// matches.
        /// </summary>
        public ClipCloudItem findPanel(string clipId)
        {
            int count = Controls.Count;
            for (int i = 0; i < count; i++)
            {
                if (Controls[i] is ClipCloudItem)
                {
                    ClipCloudItem item = Controls[i] as ClipCloudItem;
                    if (item.getClip().GetId().Equals(clipId))
                        return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Completes every row whose file item is still loading.
        /// </summary>
        public void cancelAllLoadingPanel()
        {
            int count = Controls.Count;
            for (int i = 0; i < count; i++)
            {
                if (Controls[i] is ClipCloudItem)
                {
                    ClipCloudItem item = Controls[i] as ClipCloudItem;
                    if (item.getFileItem().isLoading())
                        item.getFileItem().onCompleted();
                }
            }
        }

        /// <summary>
        /// Turning one row on hides the buttons of all other rows; turning it off hides only that
        /// row's buttons and leaves the others unchanged.
        /// </summary>
        public void setItemMouseOn(ClipCloudItem item, bool on)
        {
            int count = Controls.Count;
            for (int i = 0; i < count; i++)
            {
                if (Controls[i] is ClipCloudItem)
                {
                    ClipCloudItem it = Controls[i] as ClipCloudItem;
                    if (it == item)
                    {
                        it.showButton(on);
                    }
                    else
                    {
                        if (on)
                        {
                            it.showButton(false);
                        }
                    }
                }
            }
        }

        public void hideAllMenus()
        {
            int count = Controls.Count;
            for (int i = 0; i < count; i++)
            {
                if (Controls[i] is ClipCloudItem)
                {
                    ClipCloudItem it = Controls[i] as ClipCloudItem;
                    it.hideMenu();
                }
            }
        }

        /// <summary>
        /// Hooked to the more label's MouseClick; only the left button starts a load.
        /// </summary>
        private void mMoreButton_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                beginLoadMore();
        }

        private void beginLoadMore()
        {
            // Without a network, the load goes straight to the failure path on this thread, with
            // no worker started.
            if (NetworkUtil.IsNetworkAvailable())
            {
                mMoreButton.showLoading();
                new Thread(_loadMore).Start();
            }
            else
            {
                afterLoadMore(null, false);
            }
        }

        private delegate void Del_afterLoadMore(LinkedList<IClip> clips, bool hasMore);

        /// <summary>
        /// Runs on a worker thread, so control updates are posted back with BeginInvoke rather than
        /// made here.
        /// </summary>
        private void _loadMore()
        {
            CloudClipList cloud = mFrmClips.getClipService().getCloud();
            try
            {
                // The request asks for the whole list grown by one page; with 20 shown and a page
                // of 10, it requests 30 clips.
                LinkedList<IClip> clips = cloud.requestClips(mClips.Count + ClipConstants.SECOND_SHOW_CLIP_COUNT);
                // If the reply reaches the requested size (30 of 30), more is assumed; 25 of 30
                // means the end was reached.
                bool hasMore = clips.Count >= mClips.Count + ClipConstants.SECOND_SHOW_CLIP_COUNT;
                Del_afterLoadMore del_afterLoadMore = new Del_afterLoadMore(afterLoadMore);
                BeginInvoke(del_afterLoadMore, new object[] { clips, hasMore });
            }
            catch
            {
                // Any request failure posts a null list so the UI thread shows the network error;
                // if the post itself throws, the exception is dropped and the thread ends.
                try
                {
                    Del_afterLoadMore del_afterLoadMore = new Del_afterLoadMore(afterLoadMore);
                    BeginInvoke(del_afterLoadMore, new object[] { null, false });
                }
                catch
                {
                }
            }
        }

        private void afterLoadMore(LinkedList<IClip> clips, bool hasMore)
        {
            // The button goes back to its "more" face on every outcome, before the list is
            // replaced.
            mMoreButton.showMoreButton();
            if (clips == null)
            {
                pParentWindow.Hide();
                Toast.ShowError(mFrmClips, Resources.No_Network, true, Resources.message_box_error, null);
            }
            else
            {
                // The whole returned list replaces the current one; rows are reused by updateClips
                // rather than appended.
                updateClips(clips);
            }
        }

        #region scrolling content

        /// <summary>
        /// Begin Scrolling
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            Log.d("CloudContent.OnMouseWheel");
            base.OnMouseWheel(e);
            // The scroll bar update is deferred 100 ms through DelayTimer on the parent window, so
            // the bar reads the position after the wheel scroll.
            DelayTimer.Del_Void del = new DelayTimer.Del_Void(pParentWindow.getScrollView().updateScrollBar);
            DelayTimer.run(pParentWindow, del, 100);
        }

        #endregion
    }
}
