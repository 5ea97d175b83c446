/*
 * Pops up a borderless window that lists the cloud clips and shows one of three stacked views at a
 * time: a refresh view while loading or after a failure, an empty view, or the scrolling list.
 * Showing it places it beside a control, then fills it from the cloud list's cached clips or
 * fetches them on a worker thread. Fetch results and failures return to the UI thread through
 * BeginInvoke. Hiding the window closes the item menus, and a left click that falls inside the
 * cloud button's area hides it.
 */
using CloudClipApplication.EmbedForm;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ClipServices;



namespace CloudClipApplication.Clip.Cloud
{
    public partial class ClipCloudWindow : Form
    {
        /// <summary>
        /// Signatures used to post fetch results and failures from the worker thread through
        /// BeginInvoke.
        /// </summary>
        private delegate void Del_AfterGetClips(LinkedList<IClip> clips, bool hasMore);
        private delegate void Del_GetClipsFailed();
        
        private FrmClips mFrmClips;
        
        public ClipCloudWindow(FrmClips frmClips)
        {
            InitializeComponent();
            mFrmClips = frmClips;
            cloudScrollView.initFrmClips(frmClips, this);
            // Clicking the refresh view retries through tryUpdate, which fetches again while no
            // clips are cached.
            refreshView.setClickListener(tryUpdate);
            kLabel1.Text = CloudClipApplication.Properties.Resources.Clip_CLoud_Window_Title;
        }

        public void show(UserControl control)
        {
            // Puts the window's bottom-right corner 20 pixels right of the control's right edge
            // and 5 above its top. For a 30-pixel-wide control the anchor is (50, -5) in control
            // coordinates, and a 238 by 300 window then starts 238 left and 300 up from that
            // point.
            Point location = control.PointToScreen(new Point(control.Width + 20, -5));
            location.Offset(-this.Width, -this.Height);
            this.Location = location;
            this.Show();
            this.BringToFront();
            this.Visible = true;
            // requestUpdateAndKeepCounts fetches only when clips are cached, and tryUpdate fetches
            // only when they are not, so if the cache doesn't change between the two calls, each
            // show starts one fetch.
            requestUpdateAndKeepCounts();
            tryUpdate();
        }

        public void tryUpdate()
        {
            CloudClipList u = mFrmClips.getClipService().getCloud();
            LinkedList<IClip> clips = u.getClips();
            if (clips != null)
            {
                updateClips(clips);
                return;
            }
            else
            {
                refreshView.showRefreshView();
                refreshView.Visible = true;
                emptyView.Visible = false;
                cloudScrollView.Visible = false;
                beginGetClips();
            }
        }

        public void updateClips(LinkedList<IClip> clips)
        {
            // A null or empty list shows the empty view instead of the list.
            if (clips != null && clips.Count > 0)
            {
                cloudScrollView.updateClips(clips);
                refreshView.Visible = false;
                emptyView.Visible = false;
                cloudScrollView.Visible = true;
            }
            else
            {
                showEmptyView();
            }
        }

        public ClipCloudItem findPanel(String id)
        {
            return cloudScrollView.findPanel(id);
        }

        public void cancelAllLoadingPanel()
        {
            cloudScrollView.getContent().cancelAllLoadingPanel();
        }

        public void showEmptyView()
        {
            emptyView.Visible = true;
            refreshView.Visible = false;
            cloudScrollView.Visible = false;
        }

        public void showContentView()
        {
            refreshView.Visible = false;
            emptyView.Visible = false;
            cloudScrollView.Visible = true;
        }

        public void showRefreshView()
        {
            refreshView.Visible = true;
            emptyView.Visible = false;
            cloudScrollView.Visible = false;
        }

        public void requestUpdateAndKeepCounts()
        {
            CloudClipList u = mFrmClips.getClipService().getCloud();
            u.keepCount(ClipConstants.FIRST_SHOW_CLIP_COUNT);
            if (u.getClips() != null)
            {
                beginGetClips();
            }
        }

        public CloudScrollView getScrollView()
        {
            return cloudScrollView;
        }

        private void beginGetClips()
        {
            // Each call starts its own thread running getClipsInThread.
            Thread thread = new Thread(getClipsInThread);
            thread.Start();
        }

        private void getClipsInThread()
        {
            CloudClipList u = mFrmClips.getClipService().getCloud();
            try
            {
                // Runs on the worker thread; a null result throws on Count and is handled like any
                // other exception from requestClips.
                LinkedList<IClip> clips = u.requestClips(ClipConstants.FIRST_SHOW_CLIP_COUNT);
                // A full first page of clips is taken to mean more remain.
                bool hasMore = clips.Count == ClipConstants.FIRST_SHOW_CLIP_COUNT;
                Del_AfterGetClips del = new Del_AfterGetClips(afterGetClips);
                // Controls may only be touched on the UI thread, so the result is posted back with
                // BeginInvoke.
                this.BeginInvoke(del, clips, hasMore);
            }
            catch
            {
                // Posting the failure can throw too, for example once the window's handle is gone,
                // and that is ignored.
                try
                {
                    Del_GetClipsFailed del = new Del_GetClipsFailed(getClipsFailed);
                    this.BeginInvoke(del);
                }
                catch
                {

                }
            }
        }

        private void afterGetClips(LinkedList<IClip> clips, bool hasMore)
        {
            if (clips == null || clips.Count == 0)
            {
                showEmptyView();
                return;
            }

            showContentView();
            cloudScrollView.updateClips(clips);
        }

        /// <summary>
        /// With nothing cached, the refresh view switches to its failed state, where a click
        /// retries. An empty cache shows the empty view, and cached clips leave the current view as
        /// it is.
        /// </summary>
        private void getClipsFailed()
        {
            CloudClipList u = mFrmClips.getClipService().getCloud();
            LinkedList<IClip> clips = u.getClips();
            if (clips == null)
            {
                showRefreshView();
                refreshView.showFailedView();
            }
            else
            {
                if (clips.Count == 0)
                {
                    showEmptyView();
                }
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Hiding the window closes every open item menu in the list content.
            if (!this.Visible)
            {
                cloudScrollView.getContent().hideAllMenus();
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left)
            {
                checkClickOnButton();
            }
        }

        private void checkClickOnButton()
        {
            Control control = mFrmClips.getCloudButton();
            // Maps this window's client rectangle through the cloud button's coordinates, which
            // gives a rectangle of this window's size at the button's screen origin; a click with
            // the cursor inside it hides the window.
            Rectangle bounds = control.RectangleToScreen(this.ClientRectangle);
            if (bounds.Contains(Cursor.Position))
            {
                this.Hide();
            }
        }
    }
}
