/*
 * Shows the user's history records in an embedded borderless panel with two tabs, starred items
 * and all records, plus a search box and a refresh button. After a FrmCloudApp parents the form,
 * initial() calls star() on the HistoryRecordDataSource returned by instance(connection),
 * registers this form as the history manager's listener and loads the star tab; onStop() shuts
 * those pieces down. Each list load clears mItemListData, lets the data source refill it and
 * rebinds the list view. It then starts a background thread that asks the synchronizer to download
 * files for the loaded items. Sync callbacks may arrive off the UI thread, so methods that touch
 * controls marshal themselves back with Invoke or BeginInvoke first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using CloudClipApplication.HistoryRecord;
using CloudClipApplication.HistoryRecord.src;
using CloudClipApplication.HistoryRecord.src.entity;
using CloudClipApplication.Res;
using BaseUI;
using CloudClipApplication.Tools;
using ClipServices;
using CloudHistory;

namespace CloudClipApplication.EmbedForm
{
    /// <summary>
    /// Acts as the CloudHistoryListener for the history manager; its on* callbacks check
    /// InvokeRequired, or call methods that do, before touching controls.
    /// </summary>
    public class FrmHistory : Form, CloudHistoryListener
    {
        /// <summary>
        /// Parameterless delegate reused to marshal updateListView, postNotifyDataSetChanged,
        /// onServerDataChanged and dissmissTips onto the UI thread.
        /// </summary>
        private delegate void DelegateDataChanged();
        private delegate void DelegateShowTips(TipsType tipsType, Control tipsBanner, string count);
        /// <summary>
        /// Prefix for the thumbnail thread's name.
        /// </summary>
        private string TAG = "FrmHistory";
        /// <summary>
        /// Which tab's records mItemListData holds; switchTab sets it, and refreshList, search and
        /// the hover images read it.
        /// </summary>
        private TabType currentTab;
        public enum TabType
        {
            StarTab = 0,
            RecordTab = 1
        };

        enum TipsType
        {
            REFRESH_NOW = 0,
            NETWORK_ERROR,
            NO_NEW_RECORD,
            NEW_RECORD,
            SYNC_FINISH,
            SEARCH_NOW,
            STARLIMIT,
            RECORDLIMIT,
        };

        /// <summary>
        /// Host form, set in initial() from ParentForm; it supplies the service connection and the
        /// settings.
        /// </summary>
        private FrmCloudApp frmCloudApp;
        /// <summary>
        /// Passed to every HistoryRecordDataSource.instance call.
        /// </summary>
        private ServiceConnection connection;
        /// <summary>
        /// Placeholder color, matching the Silver set by the designer; isDefaultSearchText treats
        /// text as the placeholder only when it has this color.
        /// </summary>
        private static Color searchTextDefaultColor = Color.Silver;
        private CloudSettings cloudSettings;
        /// <summary>
        /// Backing list for the list view; it is cleared before each tab load or search and then
        /// filled by the data source, so it holds only the latest result.
        /// </summary>
        private List<IDocumentSummary> mItemListData = new List<IDocumentSummary>();

        /// <summary>
        /// Download thread for the listed items; loadVisibleRecordsResource keeps at most one
        /// alive.
        /// </summary>
        private Thread mLoadThumbThread;
        // Copy of mItemListData taken before the thumbnail loader starts; only that loader reads it.
        private List<IDocumentSummary> mLoadThumbItems = new List<IDocumentSummary>();

        /// <summary>
        /// KImageButton click handlers and bitmaps are wired here, after InitializeComponent has
        /// created the controls.
        /// </summary>
        public FrmHistory()
        {
            InitializeComponent();
            this.refreshButton.setMouseClickHandler(refreshButton_Click);
            this.refreshButton.setBitmaps(R.Image_Button_Refresh);
            this.limitTipsCloseButton.setMouseClickHandler(limitTipsCloseButton_Click);
        }

        /// <summary>
        /// Must run after the form sits inside a FrmCloudApp: ParentForm is cast with as, so any
        /// other parent leaves frmCloudApp null and the next line throws. The star tab is loaded
        /// before the placeholder text is set and the custom scroll bar is hooked.
        /// </summary>
        public void initial()
        {
            frmCloudApp = ParentForm as FrmCloudApp;
            connection = frmCloudApp.getServiceConnection();
            cloudSettings = frmCloudApp.getSetting();
            initialConnection();
            switchTab(TabType.StarTab);
            searchTextbox.Text = Properties.Resources.history_record_search;
            historyRecordScrollBar.Scroll += new EventHandler(historyRecordListView_Scroll);
            historyRecordListView.MouseWheel += new MouseEventHandler(historyRecordListView_MouseEvent);
        }

        /// <summary>
        /// The data source is started and this form subscribed before the settings object is told
        /// to notify the data source; the local record register starts last, with the current
        /// history-record-open setting.
        /// </summary>
        private void initialConnection()
        {
            HistoryRecordDataSource.instance(connection).star();
            HistoryRecordDataSource.instance(connection).getCloudHistoryManager().addListener(this);

            cloudSettings.addListener(HistoryRecordDataSource.instance(connection));

            HistoryRecordDataSource.instance(connection).starLocalRecordRegister(cloudSettings.HistoryRecordSetting_historyRecordOpen);
        }

        //延迟调用updateButtonRefresh().
        private void updateButtonRefresh(bool refreshing)
        {
            // Turns the refresh spinner on or off; unlike the other marshalled methods it uses
            // BeginInvoke, so a worker caller does not wait for the UI thread.
            if (InvokeRequired)
            {
                Action<bool> del = updateButtonRefresh;
                BeginInvoke(del, refreshing);
                return;
            }
            refreshButton.ForegroundCheckedOn = refreshing;
        }

        /// <summary>
        /// Stops the synchronizer, then the history manager, then the local record register; the
        /// listener and settings registrations made in initialConnection are left in place.
        /// </summary>
        public void onStop()
        {
            HistoryRecordDataSource.instance(connection).getCloudHistoryManager().getSynchronizer().stop();
            HistoryRecordDataSource.instance(connection).getCloudHistoryManager().stop();

            HistoryRecordDataSource.instance(connection).stopLocalRecordRegister();
        }

        /// <summary>
        /// Setting this only changes the field; it neither restyles the tabs nor reloads the list,
        /// which switchTab does.
        /// </summary>
        public TabType CurrentTab
        {
            get { return currentTab; }
            set { currentTab = value; }
        }

        /// <summary>
        /// Gives the chosen tab its hi image and the other its di image, then reloads the list for
        /// it.
        /// </summary>
        private void switchTab(TabType tabType)
        {
            currentTab = tabType;
            if (currentTab.Equals(TabType.StarTab))
            {
                starTab.Image = Properties.Resources.history_record_tab_star_hi;
                recordTab.Image = Properties.Resources.history_record_tab_record_di;
            }
            else if (currentTab.Equals(TabType.RecordTab))
            {
                starTab.Image = Properties.Resources.history_record_tab_star_di;
                recordTab.Image = Properties.Resources.history_record_tab_record_hi;
            }
            refreshList();
        }

        /// <summary>
        /// Reloads mItemListData for the current tab, then starts the file download for the new
        /// items; sync callbacks call it from worker threads because updateListView marshals
        /// itself.
        /// </summary>
        public void refreshList()
        {
            if (currentTab.Equals(TabType.StarTab))
            {
                updateStarList();
            }
            else if (currentTab.Equals(TabType.RecordTab))
            {
                updateRecordList();
            }

            loadVisibleRecordsResource();
        }

        /// <summary>
        /// Clears and refills the shared list on the caller's thread; only the rebinding in
        /// updateListView moves to the UI thread.
        /// </summary>
        private void updateStarList()
        {
            mItemListData.Clear();
            HistoryRecordDataSource.instance(connection).loadHistoryStarRecord(mItemListData);
            updateListView();
        }

        /// <summary>
        /// Same as updateStarList, but asks the data source for all history records.
        /// </summary>
        private void updateRecordList()
        {
            mItemListData.Clear();
            HistoryRecordDataSource.instance(connection).loadHistoryRecord(mItemListData);
            updateListView();
        }

        //延迟调用updateListView().
        private void updateListView()
        {
            // Invoke is synchronous, so a worker caller blocks until the list view has been
            // rebound to mItemListData.
            if (InvokeRequired)
            {
                DelegateDataChanged del = updateListView;
                Invoke(del);
                return;
            }
            historyRecordListView.ClearDataSource();
            historyRecordListView.AddDataSource(mItemListData);

            // The custom scroll bar is sized from the list's visible height and its full content
            // height, then moved to the list's current offset, because nothing else updates it on
            // a rebind.
            historyRecordScrollBar.init(historyRecordListView.Height, historyRecordListView.DisplayRectangle.Height);
            historyRecordScrollBar.setScrollY(historyRecordListView.VerticalScroll.Value);
        }

        //延迟调用postNotifyDataSetChanged().
        public void postNotifyDataSetChanged()
        {
            // Repaints the current items without reloading; onCacheDataChanged uses it when no
            // reload is asked for.
            if (InvokeRequired)
            {
                DelegateDataChanged del = postNotifyDataSetChanged;
                Invoke(del);
                return;
            }
            historyRecordListView.refresh();
        }

        private void loadVisibleRecordsResource()
        {
            // A call while the thread is alive does nothing, so that pass keeps working on the
            // older snapshot.
            bool alive = mLoadThumbThread != null && mLoadThumbThread.IsAlive;
            if (!alive)
            {
                // The snapshot is taken on the caller's thread so the worker never reads
                // mItemListData while a reload clears and refills it.
                mLoadThumbItems = new List<IDocumentSummary>(mItemListData);
                mLoadThumbThread = new Thread(loadVisibleRecordsResourceThreadMethod);
                mLoadThumbThread.Name = TAG + ":loadVisibleRecordsResource";
                // A background thread does not keep the process running on exit.
                mLoadThumbThread.IsBackground = true;
                mLoadThumbThread.Start();
            }
        }

        /// <summary>
        /// Maps each URI to its cloud record, collects the IDs of those found and sends them to the
        /// synchronizer in one downloadFiles call. With three URIs of which one has no record, two
        /// IDs are sent; with none found, no call is made.
        /// </summary>
        private void loadVisibleRecordsResourceThreadMethod()
        {
            List<string> uriList = loadVisibleRecordsResourceUri();
            if (uriList != null)
            {
                List<string> downloadIDList = new List<string>();
                foreach (string uri in uriList)
                {
                    CloudHistoryRecord obtainInfo = HistoryRecordDataSource.instance(connection).getCloudHistoryManager().getCloudHistoryRecord(uri);
                    // The object cast forces a reference null check, bypassing any == overload on
                    // CloudHistoryRecord.
                    if ((object)obtainInfo != null)
                    {
                        downloadIDList.Add(obtainInfo.getId());
                    }
                }
                if (downloadIDList.Count > 0)
                {
                    CloudHistoryManager ihm = HistoryRecordDataSource.instance(connection).getCloudHistoryManager();
                    ihm.getSynchronizer().downloadFiles(downloadIDList.ToArray());
                }
            }
        }

        /// <summary>
        /// Takes every snapshot item that has a FileUri, not only those on screen; an empty
        /// snapshot gives an empty list.
        /// </summary>
        private List<string> loadVisibleRecordsResourceUri()
        {
            List<string> uriList = new List<string>();
            foreach (IDocumentSummary historyDocItem in mLoadThumbItems)
            {
                string fileUri = historyDocItem.FileUri;
                if (fileUri != null)
                {
                    uriList.Add(fileUri);
                }
            }
            return uriList;
        }

        /// <summary>
        /// Network-error and no-new-record tips are shown and then dismissed; an unauthenticated
        /// file shows the refresh-now tip and leaves it up. Other failure types are ignored.
        /// </summary>
        public void onSyncFailed(CloudHistoryManager.SyncFailedType type)
        {
            switch (type)
            {
                case CloudHistoryManager.SyncFailedType.NETWORK_ERROR:
                    showTips(TipsType.NETWORK_ERROR, topTipsBanner, null);
                    dissmissTips();
                    break;
                case CloudHistoryManager.SyncFailedType.FILE_UNAUTHENTICATED:
                    showTips(TipsType.REFRESH_NOW, topTipsBanner, null);
                    break;
                case CloudHistoryManager.SyncFailedType.NO_NEW_RECORD:
                    showTips(TipsType.NO_NEW_RECORD, topTipsBanner, null);
                    dissmissTips();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// When data changed, shows the count of new IDs, for example 3 when ids has three entries,
        /// or the finished tip when there are none; the current tab is reloaded in every case.
        /// </summary>
        public void onSyncDownload(string[] ids, bool hasChanged)
        {
            if (hasChanged)
            {
                if (ids != null && ids.Length > 0)
                {
                    showTips(TipsType.NEW_RECORD, topTipsBanner, ids.Length.ToString());
                }
                else
                {
                    showTips(TipsType.SYNC_FINISH, topTipsBanner, null);
                }
                refreshList();
            }
            else
            {
                showTips(TipsType.NO_NEW_RECORD, topTipsBanner, null);
                refreshList();
            }

            // Stops the spinner started by refreshButton_Click; off the UI thread, dissmissTips
            // first keeps the tip up for about two seconds.
            updateButtonRefresh(false/*isRefreshing*/);//dismiss animation 
            dissmissTips();
        }

        /// <summary>
        /// A reload rebuilds the list and restarts downloads; otherwise the current items are only
        /// repainted.
        /// </summary>
        public void onCacheDataChanged(bool isReloadData)
        {
            if (isReloadData)
            {
                refreshList();
            }
            else
            {
                postNotifyDataSetChanged();
            }
        }

        /// <summary>
        /// Only reveals the new-record badge; records are fetched when the user clicks it, the
        /// record tab or the refresh button.
        /// </summary>
        public void onServerDataChanged()
        {
            if (InvokeRequired)
            {
                DelegateDataChanged del = onServerDataChanged;
                Invoke(del);
                return;
            }
            if (!newButton.Visible)
            {
                newButton.Visible = true;
            }
        }

        /// <summary>
        /// ONLINE prompts a refresh and REFRESHING clears any tip; other states change nothing
        /// here.
        /// </summary>
        public void onSyncStateChanged(CloudHistoryManager.SyncState state)
        {
            if (state.Equals(CloudHistoryManager.SyncState.ONLINE))
            {
                showTips(TipsType.REFRESH_NOW, topTipsBanner, null);
            }
            else if (state.Equals(CloudHistoryManager.SyncState.REFRESHING))
            {
                dissmissTips();
            }
        }

        /// <summary>
        /// Used by tab_Click while the badge is visible; refreshButton_Click makes the same call
        /// itself.
        /// </summary>
        private void syncDownload()
        {
            HistoryRecordDataSource.instance(connection).getCloudHistoryManager().getSynchronizer().downloadNewRecords();
        }


        /// <summary>
        /// Bound on the first search to the data source's searchHistoryRecord and reused after
        /// that.
        /// </summary>
        private SearchHistoryRecordDelegate searchHistoryRecordDelegate;
        private delegate void SearchHistoryRecordDelegate(List<IDocumentSummary> summaryList, String keyword,
                bool isStarred);

        /// <summary>
        /// Shows the searching tip, clears the list and runs the search on a pool thread through
        /// the delegate's BeginInvoke, filling mItemListData for the star tab or the record tab;
        /// searchCalledback runs on that pool thread when the search ends.
        /// </summary>
        private void searchHistoryRecord(String searchKey)
        {
            showTips(TipsType.SEARCH_NOW, topTipsBanner, null);
            if (searchHistoryRecordDelegate == null)
            {
                searchHistoryRecordDelegate += HistoryRecordDataSource.instance(connection).searchHistoryRecord;
            }
            mItemListData.Clear();
            bool starred = currentTab.Equals(TabType.StarTab) ? true : false;
            searchHistoryRecordDelegate.BeginInvoke(mItemListData, searchKey, starred, searchCalledback, searchHistoryRecordDelegate);
        }

        private void searchCalledback(IAsyncResult ar)
        {
            updateSearchList(ar);
        }

        /// <summary>
        /// Runs on the pool thread, so dissmissTips holds a visible tip for about two seconds
        /// before the list is rebound through updateListView.
        /// </summary>
        private void updateSearchList(IAsyncResult ar)
        {
            dissmissTips();
            if (ar == null)
            {
                return;
            }
            updateListView();
        }

        /// <summary>
        /// Hover shows the enter image only on the tab that is not selected; the selected tab keeps
        /// its hi image.
        /// </summary>
        private void tab_MouseEnter(object sender, EventArgs e)
        {
            if (sender is Button)
            {
                string tabName = ((Button)sender).Name;
                if (tabName.Equals(starTab.Name))
                {
                    if (!currentTab.Equals(TabType.StarTab))
                    {
                        starTab.Image = Properties.Resources.history_record_tab_star_enter;
                    }
                }
                else if (tabName.Equals(recordTab.Name))
                {
                    if (!currentTab.Equals(TabType.RecordTab))
                    {
                        recordTab.Image = Properties.Resources.history_record_tab_record_enter;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the unselected tab to its di image.
        /// </summary>
        private void tab_MouseLeave(object sender, EventArgs e)
        {
            if (sender is Button)
            {
                string tabName = ((Button)sender).Name;
                if (tabName.Equals(starTab.Name))
                {
                    if (!currentTab.Equals(TabType.StarTab))
                    {
                        starTab.Image = Properties.Resources.history_record_tab_star_di;
                    }
                }
                else if (tabName.Equals(recordTab.Name))
                {
                    if (!currentTab.Equals(TabType.RecordTab))
                    {
                        recordTab.Image = Properties.Resources.history_record_tab_record_di;
                    }
                }
            }
        }

        /// <summary>
        /// Enter, down, leave and up switch the search button between its enter, hi and di images;
        /// leave and up both go back to di.
        /// </summary>
        private void searchButton_MouseEnter(object sender, EventArgs e)
        {
            searchButton.Image = Properties.Resources.history_record_search_enter;
        }

        private void searchButton_MouseLeave(object sender, EventArgs e)
        {
            searchButton.Image = Properties.Resources.history_record_search_di;
        }

        private void searchButton_MouseDown(object sender, MouseEventArgs e)
        {
            searchButton.Image = Properties.Resources.history_record_search_hi;
        }

        private void searchButton_MouseUp(object sender, MouseEventArgs e)
        {
            searchButton.Image = Properties.Resources.history_record_search_di;
        }

        //延迟调用showTips().
        private void showTips(TipsType tipsType, Control tipsBanner, string count)
        {
            // The marshalled call always passes topTipsBanner as the banner. Every caller here
            // passes that banner anyway. The form decides: the hidden banner may have no window
            // yet, and one made on a worker thread would never answer an Invoke again.
            if (InvokeRequired)
            {
                DelegateShowTips del = showTips;
                Invoke(del, tipsType, topTipsBanner, count);
                return;
            }
            // Only one tip shows at a time: the limit panel is hidden before the banner text is
            // set.
            if (limitTipsPanel.Visible)
            {
                limitTipsPanel.Visible = false;
            }

            switch (tipsType)
            {
                case TipsType.REFRESH_NOW:
                    tipsBanner.Text = Properties.Resources.history_record_tips_refresh_now;
                    break;
                case TipsType.NETWORK_ERROR:
                    tipsBanner.Text = Properties.Resources.history_record_tips_network_error;
                    break;
                case TipsType.NO_NEW_RECORD:
                    tipsBanner.Text = Properties.Resources.history_record_tips_no_new_record;
                    break;
                case TipsType.NEW_RECORD:
				// Every capital X in the resource text is replaced by count, so a count of 3 puts
				// 3 in its place.
				tipsBanner.Text = Properties.Resources.history_record_tips_new_record.Replace("X", count);
                    break;
                case TipsType.SYNC_FINISH:
                    tipsBanner.Text = Properties.Resources.history_record_tips_sync_finish;
                    break;
                case TipsType.SEARCH_NOW:
                    tipsBanner.Text = Properties.Resources.history_record_tips_search_now;
                    break;

            }

            // The banner starts hidden in the designer and is shown for every tip type.
            if (!tipsBanner.Visible)
            {
                tipsBanner.Visible = true;
            }

        }

        /// <summary>
        /// Builds both texts from the configured limits. For a star limit whose settings flag is
        /// already set, it shows a toast, with a line break as the second format argument, and
        /// returns. For a record limit whose flag is set, it returns without showing anything.
        /// Otherwise, on the UI thread, it sets the matching flag and shows the limit panel. So
        /// only the first record-limit event shows the panel, and later star-limit events show the
        /// toast.
        /// </summary>
        public void showLimitTips(bool isStar)
        {
            String starLimitTips = string.Format(
                 Properties.Resources.history_record_tips_star_limit,
                 HistoryRecordDataSource.instance(connection).getCloudHistoryManager().getConfig().getStarLimit(), "");
            String recordLimitTips = string.Format(
                 Properties.Resources.history_record_tips_record_limit,
                 HistoryRecordDataSource.instance(connection).getCloudHistoryManager().getConfig().getRecordLimit());

            if (isStar && cloudSettings.History_record_show_star_limit_tips)
            {
                starLimitTips = string.Format(
                        Properties.Resources.history_record_tips_star_limit,
                        HistoryRecordDataSource.instance(connection).getCloudHistoryManager().getConfig().getStarLimit(), "\r\n");

                Toast.Show(this, starLimitTips);
                return;
            }

            if (!isStar && cloudSettings.History_record_show_record_limit_tips)
            {
                return;
            }

            if (InvokeRequired)
            {
                DelegateShowLimitTips del = showLimitTips;
                Invoke(del, isStar);
                return;
            }
            if (isStar)
            {
                cloudSettings.History_record_show_star_limit_tips = true;
                limitTipsLabel.Text = starLimitTips;
            }
            else
            {
                cloudSettings.History_record_show_record_limit_tips = true;
                limitTipsLabel.Text = recordLimitTips;
            }
            limitTipsPanel.Visible = true;
        }
        private delegate void DelegateShowLimitTips(bool isStar);

        //延迟调用dissmissTips().
        private void dissmissTips()
        {
            // Off the UI thread, a visible banner keeps the calling thread asleep for two seconds
            // so the tip can be read; on the UI thread it hides at once. Hiding also stops the
            // refresh spinner.
            if (InvokeRequired)
            {
                if (topTipsBanner.Visible)
                {
                    Thread.Sleep(2000);
                }
                DelegateDataChanged del = dissmissTips;
                Invoke(del);
                return;
            }
            updateButtonRefresh(false);
            topTipsBanner.Visible = false;
        }

        /// <summary>
        /// Entering the box always empties it, an earlier query included, and turns the text black.
        /// </summary>
        private void searchTextbox_Enter(object sender, EventArgs e)
        {
            searchTextbox.Text = "";
            searchTextbox.ForeColor = Color.Black;
        }

        /// <summary>
        /// Leaving an empty box restores the placeholder.
        /// </summary>
        private void searchTextbox_Leave(object sender, EventArgs e)
        {
            cleanSearchTextbox(searchTextbox.Text.Equals(""));
        }

        /// <summary>
        /// With true, resets the box to the grey placeholder whatever it held; with false, does
        /// nothing.
        /// </summary>
        public void cleanSearchTextbox(bool isNeedCleanText)
        {
            if (isNeedCleanText)
            {
                searchTextbox.Text = Properties.Resources.history_record_search;
                searchTextbox.ForeColor = searchTextDefaultColor;
            }
        }

        /// <summary>
        /// Enter runs the search and moves focus to the list, which fires Leave; a non-empty query
        /// stays in the box.
        /// </summary>
        private void searchTextbox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                searchButton_Click(sender, e);
                historyRecordListView.Focus();
            }
        }

        /// <summary>
        /// Searches only real input: empty text and the grey placeholder are skipped.
        /// </summary>
        private void searchButton_Click(object sender, EventArgs e)
        {
            if ((searchTextbox.Text != null) && (searchTextbox.Text != "")
                    && !isDefaultSearchText())
            {
                searchHistoryRecord(searchTextbox.Text);
            }
        }

        /// <summary>
        /// Text and color must both match, so a query typed in black that equals the placeholder
        /// text is still searched.
        /// </summary>
        private bool isDefaultSearchText()
        {
            if (searchTextbox.Text.Equals(Properties.Resources.history_record_search)
                    && searchTextbox.ForeColor == searchTextDefaultColor)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The record tab and the badge share this handler. While the badge shows, either click
        /// hides it and downloads new records without switching tabs; otherwise the record tab is
        /// selected. Every click then focuses the list and resets the search box to its
        /// placeholder.
        /// </summary>
        private void tab_Click(object sender, EventArgs e)
        {
            if (sender is Control)
            {
                String controlName = ((Control)sender).Name;
                if (controlName.Equals(starTab.Name))
                {
                    switchTab(TabType.StarTab);
                }
                else if (controlName.Equals(recordTab.Name)
                        || controlName.Equals(newButton.Name))
                {
                    if (newButton.Visible)
                    {
                        newButton.Visible = false;
                        syncDownload();
                    }
                    else
                    {
                        switchTab(TabType.RecordTab);
                    }
                }
                historyRecordListView.Focus();
                cleanSearchTextbox(true);
            }
        }
        public delegate void DelegateMoreButtonClick();
        private void refreshButton_Click(object sender, EventArgs e)
        {
            updateButtonRefresh(true);
            // With the badge up, refresh runs the same download as syncDownload. Otherwise it
            // syncs. The spinner started here is stopped by onSyncDownload or dissmissTips.
            if (newButton.Visible)//显示‘新纪录’按钮
            {
                newButton.Visible = false;
                HistoryRecordDataSource.instance(connection).getCloudHistoryManager().getSynchronizer().downloadNewRecords();
            }
            else
            {
                HistoryRecordDataSource.instance(connection).getCloudHistoryManager().getSynchronizer().sync();
            }
            historyRecordListView.Focus();
        }

        /// <summary>
        /// The custom scroll bar drives the list's offset, and the mouse-wheel handler below copies
        /// the list's offset back, keeping the two in step.
        /// </summary>
        private void historyRecordListView_Scroll(object sender, EventArgs e)
        {
            historyRecordListView.VerticalScroll.Value = historyRecordScrollBar.getScrollY();
        }

        private void historyRecordListView_MouseEvent(object sender, MouseEventArgs e)
        {
            historyRecordScrollBar.setScrollY(historyRecordListView.VerticalScroll.Value);
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent never assigns components, so only base disposal, which covers the
        /// child controls, does any work here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed 848 by 409 borderless layout. The limit panel and the tip banner
        /// overlap the top of the list and are added to Controls before it, so they draw above it;
        /// both start hidden, as does the new-record badge.
        /// </summary>
        private void InitializeComponent()
        {
            this.titlePanel = new System.Windows.Forms.Panel();
            this.starTab = new CloudClipApplication.HistoryRecord.NoFocusCuesButton();
            this.refreshButton = new BaseUI.KImageButton();
            this.RightTabPanel = new System.Windows.Forms.Panel();
            this.newButton = new System.Windows.Forms.PictureBox();
            this.recordTab = new CloudClipApplication.HistoryRecord.NoFocusCuesButton();
            this.tabDivider = new System.Windows.Forms.Label();
            this.searchPanel = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.searchTextbox = new System.Windows.Forms.TextBox();
            this.searchButton = new CloudClipApplication.HistoryRecord.NoFocusCuesButton();
            this.limitTipsPanel = new System.Windows.Forms.Panel();
            this.limitTipsLabel = new BaseUI.KLabel();
            this.limitTipsCloseButton = new BaseUI.KImageButton();
            this.topTipsBanner = new BaseUI.KLabel();
            this.historyRecordScrollBar = new CloudClipApplication.HistoryRecord.HistoryRecordScrollBar();
            this.historyRecordListView = new CloudClipApplication.HistoryRecord.HistoryRecordListView();
            this.titlePanel.SuspendLayout();
            this.RightTabPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newButton)).BeginInit();
            this.searchPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.limitTipsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // titlePanel
            // 
            this.titlePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(231)))), ((int)(((byte)(254)))));
            this.titlePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.titlePanel.Controls.Add(this.starTab);
            this.titlePanel.Controls.Add(this.refreshButton);
            this.titlePanel.Controls.Add(this.RightTabPanel);
            this.titlePanel.Controls.Add(this.tabDivider);
            this.titlePanel.Controls.Add(this.searchPanel);
            this.titlePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.titlePanel.Location = new System.Drawing.Point(0, 0);
            this.titlePanel.Name = "titlePanel";
            this.titlePanel.Padding = new System.Windows.Forms.Padding(0, 0, 14, 0);
            this.titlePanel.Size = new System.Drawing.Size(848, 40);
            this.titlePanel.TabIndex = 1;
            // 
            // starTab
            // 
            this.starTab.BackColor = System.Drawing.Color.Transparent;
            this.starTab.FlatAppearance.BorderSize = 0;
            this.starTab.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.starTab.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.starTab.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.starTab.ForeColor = System.Drawing.Color.Transparent;
            this.starTab.Image = global::CloudClipApplication.Properties.Resources.history_record_tab_star_hi;
            this.starTab.Location = new System.Drawing.Point(387, 6);
            this.starTab.Name = "starTab";
            this.starTab.Size = new System.Drawing.Size(27, 28);
            this.starTab.TabIndex = 0;
            this.starTab.UseVisualStyleBackColor = false;
            this.starTab.Click += new System.EventHandler(this.tab_Click);
            this.starTab.MouseEnter += new System.EventHandler(this.tab_MouseEnter);
            this.starTab.MouseLeave += new System.EventHandler(this.tab_MouseLeave);
            // 
            // refreshButton
            // 
            this.refreshButton.BackColor = System.Drawing.Color.Transparent;
            this.refreshButton.BackColors = null;
            this.refreshButton.BackColorsType = BaseUI.KImageButton.BackColorType.Single;
            this.refreshButton.BackgroundImage = global::CloudClipApplication.Properties.Resources.refresh_button;
            this.refreshButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.refreshButton.BackImage = null;
            this.refreshButton.BackImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.refreshButton.BackImages = new System.Drawing.Image[] {
        global::CloudClipApplication.Properties.Resources.refresh_button,
        global::CloudClipApplication.Properties.Resources.refresh_button_move,
        global::CloudClipApplication.Properties.Resources.refresh_button_down};
            this.refreshButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.refreshButton.ForegroundCheckedOn = false;
            this.refreshButton.ForeImage = global::CloudClipApplication.Properties.Resources.refresh_button_hi;
            this.refreshButton.Location = new System.Drawing.Point(800, 0);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(34, 40);
            this.refreshButton.TabIndex = 7;
            this.refreshButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // RightTabPanel
            // 
            this.RightTabPanel.BackColor = System.Drawing.Color.Transparent;
            this.RightTabPanel.Controls.Add(this.newButton);
            this.RightTabPanel.Controls.Add(this.recordTab);
            this.RightTabPanel.Location = new System.Drawing.Point(431, 2);
            this.RightTabPanel.Name = "RightTabPanel";
            this.RightTabPanel.Size = new System.Drawing.Size(66, 35);
            this.RightTabPanel.TabIndex = 5;
            // 
            // newButton
            // 
            this.newButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.newButton.BackColor = System.Drawing.Color.Transparent;
            this.newButton.Image = global::CloudClipApplication.Properties.Resources.history_record_tab_new_record;
            this.newButton.Location = new System.Drawing.Point(27, 0);
            this.newButton.Name = "newButton";
            this.newButton.Size = new System.Drawing.Size(39, 19);
            this.newButton.TabIndex = 2;
            this.newButton.TabStop = false;
            this.newButton.Visible = false;
            this.newButton.Click += new System.EventHandler(this.tab_Click);
            // 
            // recordTab
            // 
            this.recordTab.BackColor = System.Drawing.Color.Transparent;
            this.recordTab.Dock = System.Windows.Forms.DockStyle.Left;
            this.recordTab.FlatAppearance.BorderSize = 0;
            this.recordTab.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.recordTab.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.recordTab.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.recordTab.ForeColor = System.Drawing.Color.Transparent;
            this.recordTab.Image = global::CloudClipApplication.Properties.Resources.history_record_tab_record_hi;
            this.recordTab.Location = new System.Drawing.Point(0, 0);
            this.recordTab.Name = "recordTab";
            this.recordTab.Size = new System.Drawing.Size(27, 35);
            this.recordTab.TabIndex = 1;
            this.recordTab.UseVisualStyleBackColor = false;
            this.recordTab.Click += new System.EventHandler(this.tab_Click);
            this.recordTab.MouseEnter += new System.EventHandler(this.tab_MouseEnter);
            this.recordTab.MouseLeave += new System.EventHandler(this.tab_MouseLeave);
            // 
            // tabDivider
            // 
            this.tabDivider.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(194)))), ((int)(((byte)(245)))));
            this.tabDivider.Location = new System.Drawing.Point(423, 9);
            this.tabDivider.Name = "tabDivider";
            this.tabDivider.Size = new System.Drawing.Size(2, 22);
            this.tabDivider.TabIndex = 4;
            // 
            // searchPanel
            // 
            this.searchPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(178)))), ((int)(((byte)(226)))));
            this.searchPanel.Controls.Add(this.panel1);
            this.searchPanel.Controls.Add(this.searchButton);
            this.searchPanel.Location = new System.Drawing.Point(22, 8);
            this.searchPanel.Name = "searchPanel";
            this.searchPanel.Padding = new System.Windows.Forms.Padding(1);
            this.searchPanel.Size = new System.Drawing.Size(163, 24);
            this.searchPanel.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.searchTextbox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(134, 22);
            this.panel1.TabIndex = 2;
            // 
            // searchTextbox
            // 
            this.searchTextbox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.searchTextbox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.searchTextbox.ForeColor = System.Drawing.Color.Silver;
            this.searchTextbox.ImeMode = System.Windows.Forms.ImeMode.On;
            this.searchTextbox.Location = new System.Drawing.Point(2, 3);
            this.searchTextbox.Name = "searchTextbox";
            this.searchTextbox.Size = new System.Drawing.Size(130, 16);
            this.searchTextbox.TabIndex = 1;
            this.searchTextbox.Text = "搜索";
            this.searchTextbox.WordWrap = false;
            this.searchTextbox.Enter += new System.EventHandler(this.searchTextbox_Enter);
            this.searchTextbox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.searchTextbox_KeyPress);
            this.searchTextbox.Leave += new System.EventHandler(this.searchTextbox_Leave);
            // 
            // searchButton
            // 
            this.searchButton.BackColor = System.Drawing.Color.White;
            this.searchButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.searchButton.FlatAppearance.BorderSize = 0;
            this.searchButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.searchButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.searchButton.ForeColor = System.Drawing.Color.Transparent;
            this.searchButton.Image = global::CloudClipApplication.Properties.Resources.history_record_search_di;
            this.searchButton.Location = new System.Drawing.Point(135, 1);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(27, 22);
            this.searchButton.TabIndex = 0;
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            this.searchButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.searchButton_MouseDown);
            this.searchButton.MouseEnter += new System.EventHandler(this.searchButton_MouseEnter);
            this.searchButton.MouseLeave += new System.EventHandler(this.searchButton_MouseLeave);
            this.searchButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.searchButton_MouseUp);
            // 
            // limitTipsPanel
            // 
            this.limitTipsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(242)))), ((int)(((byte)(171)))));
            this.limitTipsPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.limitTipsPanel.Controls.Add(this.limitTipsLabel);
            this.limitTipsPanel.Controls.Add(this.limitTipsCloseButton);
            this.limitTipsPanel.Location = new System.Drawing.Point(44, 40);
            this.limitTipsPanel.Name = "limitTipsPanel";
            this.limitTipsPanel.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.limitTipsPanel.Size = new System.Drawing.Size(760, 28);
            this.limitTipsPanel.TabIndex = 9;
            this.limitTipsPanel.Visible = false;
            // 
            // limitTipsLabel
            // 
            this.limitTipsLabel.BackColor = System.Drawing.Color.Transparent;
            this.limitTipsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.limitTipsLabel.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.limitTipsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(52)))), ((int)(((byte)(52)))));
            this.limitTipsLabel.Location = new System.Drawing.Point(0, 0);
            this.limitTipsLabel.Name = "limitTipsLabel";
            this.limitTipsLabel.Size = new System.Drawing.Size(734, 28);
            this.limitTipsLabel.TabIndex = 1;
            this.limitTipsLabel.Text = "星标限额5条，你已经达到限额。若想为重要文件标星，请先取消部分文件的星标。";
            this.limitTipsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.limitTipsLabel.TextStyle = BaseUI.TextStyle.BetweenBorder;
            // 
            // limitTipsCloseButton
            // 
            this.limitTipsCloseButton.BackColor = System.Drawing.Color.Transparent;
            this.limitTipsCloseButton.BackColors = null;
            this.limitTipsCloseButton.BackColorsType = BaseUI.KImageButton.BackColorType.Single;
            this.limitTipsCloseButton.BackgroundImage = global::CloudClipApplication.Properties.Resources.tip_close_normal;
            this.limitTipsCloseButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.limitTipsCloseButton.BackImage = null;
            this.limitTipsCloseButton.BackImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.limitTipsCloseButton.BackImages = new System.Drawing.Image[] {
        global::CloudClipApplication.Properties.Resources.tip_close_normal,
        global::CloudClipApplication.Properties.Resources.tip_close_move,
        global::CloudClipApplication.Properties.Resources.tip_clouse_down};
            this.limitTipsCloseButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.limitTipsCloseButton.ForegroundCheckedOn = false;
            this.limitTipsCloseButton.ForeImage = null;
            this.limitTipsCloseButton.Location = new System.Drawing.Point(734, 0);
            this.limitTipsCloseButton.Name = "limitTipsCloseButton";
            this.limitTipsCloseButton.Size = new System.Drawing.Size(21, 28);
            this.limitTipsCloseButton.TabIndex = 0;
            this.limitTipsCloseButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // topTipsBanner
            // 
            this.topTipsBanner.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(242)))), ((int)(((byte)(171)))));
            this.topTipsBanner.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.topTipsBanner.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(52)))), ((int)(((byte)(52)))));
            this.topTipsBanner.Location = new System.Drawing.Point(194, 40);
            this.topTipsBanner.Name = "topTipsBanner";
            this.topTipsBanner.Size = new System.Drawing.Size(461, 26);
            this.topTipsBanner.TabIndex = 5;
            this.topTipsBanner.Text = "刷新中...";
            this.topTipsBanner.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.topTipsBanner.TextStyle = BaseUI.TextStyle.BetweenBorder;
            this.topTipsBanner.Visible = false;
            // 
            // historyRecordScrollBar
            // 
            this.historyRecordScrollBar.BackColor = System.Drawing.Color.Transparent;
            this.historyRecordScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.historyRecordScrollBar.Location = new System.Drawing.Point(828, 40);
            this.historyRecordScrollBar.Name = "historyRecordScrollBar";
            this.historyRecordScrollBar.Size = new System.Drawing.Size(20, 369);
            this.historyRecordScrollBar.TabIndex = 8;
            // 
            // historyRecordListView
            // 
            this.historyRecordListView.AutoScroll = true;
            this.historyRecordListView.BackColor = System.Drawing.Color.Transparent;
            this.historyRecordListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.historyRecordListView.Location = new System.Drawing.Point(0, 40);
            this.historyRecordListView.Name = "historyRecordListView";
            this.historyRecordListView.Padding = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.historyRecordListView.Size = new System.Drawing.Size(848, 369);
            this.historyRecordListView.TabIndex = 4;
            // 
            // FrmHistory
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.ClientSize = new System.Drawing.Size(848, 409);
            this.Controls.Add(this.limitTipsPanel);
            this.Controls.Add(this.historyRecordScrollBar);
            this.Controls.Add(this.topTipsBanner);
            this.Controls.Add(this.historyRecordListView);
            this.Controls.Add(this.titlePanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximumSize = new System.Drawing.Size(848, 409);
            this.MinimumSize = new System.Drawing.Size(848, 409);
            this.Name = "FrmHistory";
            this.Text = "FrmHistory";
            this.titlePanel.ResumeLayout(false);
            this.RightTabPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.newButton)).EndInit();
            this.searchPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.limitTipsPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel titlePanel;
        private CloudClipApplication.HistoryRecord.NoFocusCuesButton recordTab;
        private CloudClipApplication.HistoryRecord.NoFocusCuesButton starTab;
        private System.Windows.Forms.Panel searchPanel;
        private System.Windows.Forms.TextBox searchTextbox;
        private CloudClipApplication.HistoryRecord.NoFocusCuesButton searchButton;
        private System.Windows.Forms.Label tabDivider;
        private CloudClipApplication.HistoryRecord.HistoryRecordListView historyRecordListView;
        private BaseUI.KLabel topTipsBanner;
        private System.Windows.Forms.Panel RightTabPanel;
        /// <summary>
        /// Badge over the record tab; its visibility alone records that the server has unseen
        /// records.
        /// </summary>
        private System.Windows.Forms.PictureBox newButton;
        private CloudClipApplication.HistoryRecord.HistoryRecordScrollBar historyRecordScrollBar;
        /// <summary>
        /// Limit notice filled by showLimitTips; hidden by its close button or whenever a banner
        /// tip appears.
        /// </summary>
        private System.Windows.Forms.Panel limitTipsPanel;
        private BaseUI.KImageButton limitTipsCloseButton;
        private BaseUI.KLabel limitTipsLabel;
        private BaseUI.KImageButton refreshButton;
        private System.Windows.Forms.Panel panel1;

        #endregion

        /// <summary>
        /// Hides only the panel; the settings flag set by showLimitTips stays set.
        /// </summary>
        private void limitTipsCloseButton_Click(object sender, EventArgs e)
        {
            if (limitTipsPanel.Visible)
            {
                limitTipsPanel.Visible = false;
            }
        }

        /// <summary>
        /// Record-limit callback; the panel appears only while the record-limit flag in settings is
        /// unset.
        /// </summary>
        public void onRecordLimit()
        {
            showLimitTips(false);
        }
    }
}
