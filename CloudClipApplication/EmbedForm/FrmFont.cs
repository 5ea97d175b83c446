/*
 * Hosts a borderless two-tab font panel: one tab lists fonts held by FontDataSource's cloud font
 * manager, the other lists system fonts that can be uploaded. initial() must run once the form has
 * a FrmCloudApp parent; it wires the drag controller and list views and starts an asynchronous
 * connect on a pool thread, whose callback clears the per-tab refreshing flags. Sync callbacks
 * from the manager and user actions (drag-drop, upload, delete, refresh, tab switch) end in
 * refreshList or updateList, which rebuild key-sorted dictionaries into the views. Most methods
 * that touch controls first marshal to the UI thread with Invoke or BeginInvoke. A boot.ini marker
 * file decides whether a first-use tip window is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using Base;
using BaseUI;
using BaseUI.ScrollView;
using ClipServices;
using LocalStorage;
using LocalStorage.SyncErrors;
using CloudClipApplication.Tools;
using CloudClipApplication.FontRecord;
using CloudClipApplication.FontRecord.src;

namespace CloudClipApplication.EmbedForm
{
    public class FrmFont : Form, IWpsService, ISyncListener, INetworkStatus
    {
        private const string TAG = "FrmFont::";
        /// <summary>
        /// In DragDrop_Event, dropping more than this many files asks for confirmation first, and
        /// only the first CHECK_LIMIT files are examined; e.g. 25 dropped and confirmed means
        /// indexes 0 to 19 are checked and the last 5 are ignored.
        /// </summary>
        public const int CHECK_LIMIT = 20;

        public delegate void DelegateMoreButtonClick();
        public delegate void DelegateAddDatabyFile(Array fileArray);
        public delegate void DelegateUploadFontsButtonClick(object sender);
        /// <summary>
        /// Wraps fontDataSource.loadLocalFont so the local font scan can run through delegate
        /// BeginInvoke off the UI thread.
        /// </summary>
        private delegate void UpdateFontListDelegate(IDictionary<string, IListItemData> ItemListData);
        private delegate void DelegateSyncDownload(string[] ids, bool hasChanged);
        /// <summary>
        /// Codes for updateButtonUploadHistory: RELOAD recomputes the button state from the
        /// manager's entries, HASUPLOADING turns the highlight on and ALLUPLOADED turns it off.
        /// </summary>
        private const int RELOAD = 0;
        private const int HASUPLOADING = 1;
        private const int ALLUPLOADED = 2;
        /// <summary>
        /// Created in the constructor and registered as the manager's transfer listener in
        /// onInitialConnect, so it exists before any upload can report progress.
        /// </summary>
        private FontUploadHistoryWindow fontUploadHistoryWindow;

        /// <summary>
        /// NONE is the default value of currentTab, so the first updateTabState(NetFontTab) in
        /// initial() always finds a different tab and applies it.
        /// </summary>
        private enum TabType
        {
            NONE            = 0,
            NetFontTab      = 1,
            LocalFontTab    = 2
        }
        private TabType currentTab;

        private FrmCloudApp frmCloudApp;
        /// <summary>
        /// Stays null until onInitialConnect has run on the pool thread; public entry points check
        /// for null, while methods without a check require that the connect has completed.
        /// </summary>
        private FontDataSource fontDataSource;
        private delegate void DelegateServerDataChange(int newAddCount);
        private int serverNewAddRecordCount;
        /// <summary>
        /// Set while a load for that tab is in flight; switchTab and refreshLocalFontList skip
        /// starting a second load while it is true.
        /// </summary>
        private bool isLocalListRefreshing;
        private bool isNetListRefreshing;

        /// <summary>
        /// Filled on a pool thread by fontDataSource.loadLocalFont and read by updateList and
        /// refreshLocalFontListState to mark each system font's upload state.
        /// </summary>
        Dictionary<string, IListItemData> mLocalItemListData = new Dictionary<string, IListItemData>();
        /// <summary>
        /// Filled by fontDataSource.loadFont in UpdateCloudDataCache; updateList sorts it into the
        /// cloud view and its count decides whether the boot tip shows.
        /// </summary>
        Dictionary<string, IListItemData> mCloudItemListData = new Dictionary<string, IListItemData>();
        /// <summary>
        /// Filled by fontDataSource.loadUploadHistory in reloadUploadHistoryList and handed to the
        /// upload history window.
        /// </summary>
        Dictionary<string, IListItemData> mUploadListData = new Dictionary<string, IListItemData>();
        /// <summary>
        /// Its DragDrop flag follows network availability, set in refreshCloudFontListState, so
        /// files can only be dropped while online.
        /// </summary>
        DragController mDragController;

        private delegate void InitialConnectDelegate();
        /// <summary>
        /// Cached so the same delegate instance is passed as AsyncState and used for EndInvoke in
        /// initialConnectCallBack.
        /// </summary>
        private InitialConnectDelegate mInitialConnectDelegate;

        /// <summary>
        /// Both tab buttons share fontTab_Click, which tells them apart by control Name; the
        /// history window receives ClearUpload as the action for its clear command.
        /// </summary>
        public FrmFont()
        {
            InitializeComponent();
            this.GotFocus += new EventHandler(FrmFont_GotFocus);
            netFontTab.TextString = CloudClipApplication.Properties.Resources.Font_Tab_Cloud;
            netFontTab.setMouseClick(new Action<object, EventArgs>(fontTab_Click));
            loacleFontTab.TextString = CloudClipApplication.Properties.Resources.Font_Tab_System;
            loacleFontTab.setMouseClick(new Action<object, EventArgs>(fontTab_Click));

            picRefresh.setMouseClickHandler(new Action(picRefresh_Click));
            picUploadHistory.setMouseClickHandler(new Action(ShowUploadHistory));
            fontUploadHistoryWindow = new FontUploadHistoryWindow();
            fontUploadHistoryWindow.InitlizeListener(new Action(ClearUpload));
        }

        private void FrmFont_GotFocus(object sender, EventArgs e)
        {
            FocusListView();
        }

        /// <summary>
        /// True while the history popup is visible or CloudFontItem reports a popup of its own;
        /// FocusListView uses this to avoid stealing focus from a popup.
        /// </summary>
        public bool HasPopWindowShown()
        {
            bool hasPopWindowShown = false;
            hasPopWindowShown |= fontUploadHistoryWindow.Visible || CloudFontItem.HasPopWindowShown();
            return hasPopWindowShown;
        }

        /// <summary>
        /// Re-posts itself with BeginInvoke when called off the UI thread, so a background caller
        /// never waits; it reads frmCloudApp, which initial() sets.
        /// </summary>
        public void FocusListView()
        {
            if (this.InvokeRequired)
            {
                Action action = FocusListView;
                this.BeginInvoke(action);
                return;
            }

            if (frmCloudApp.HasPopWindowShown() || this.HasPopWindowShown())
            {
                return;
            }

            // Only the list of the current tab gets focus; the hidden list view is left alone.
            if (isInNetFontTab())
            {
                cloudFontListView.getScrollListView().FocusListView();
            }
            else
            {
                localFontListView.FocusListView();
            }
        }

        #region Functions triggered by other forms
        /// <summary>
        /// ParentForm is cast to FrmCloudApp, so this must be called after the form is placed
        /// inside that window. The connect is started before the list views are configured, but it
        /// runs on a pool thread and only reaches the views through marshalled calls.
        /// </summary>
        public void initial()
        {
            frmCloudApp = (FrmCloudApp)ParentForm;
            mDragController = new DragController(this);
            // Dropped files are delivered to DragDrop_Event; the tip text is shown while dragging.
            mDragController.InitializeDragControl(true, CloudClipApplication.Properties.Resources.Font_Drag_Tip, DragDrop_Event);   
            
            initialConnect();

            updateTabState(TabType.NetFontTab);
            cloudFontListView.UploadFontsClickDelegate = uploadFontsButton_Click;
            cloudFontListView.getScrollListView().InitializeViewEnv(ListItemType.FONT_DOWNLOAD_LIST_TYPE);
            // A delete action on a cloud list item comes back as deleteCloudFontListItem with the
            // item as the argument.
            cloudFontListView.getScrollListView().InitializeListener(deleteCloudFontListItem);
            localFontListView.InitializeViewEnv(ListItemType.FONT_UPLOAD_LIST_TYPE);
            // An upload action on a local list item comes back as uploadLocalFontListItem.
            localFontListView.InitializeListener(uploadLocalFontListItem);
        }

        /// <summary>
        /// Both lists are marked refreshing first, so switchTab and refreshLocalFontList start no
        /// load until updateRefreshState clears the flags after a successful connect.
        /// </summary>
        private void initialConnect()
        {
            isLocalListRefreshing = true;
            isNetListRefreshing = true;

            if (mInitialConnectDelegate == null)
            {
                mInitialConnectDelegate = new InitialConnectDelegate(onInitialConnect);
            }
            mInitialConnectDelegate.BeginInvoke(initialConnectCallBack, mInitialConnectDelegate);
        }

        /// <summary>
        /// Runs on a pool thread, so it must not touch controls. Listeners are registered before
        /// Connect() is called on the manager, and the connection listener is registered last.
        /// </summary>
        private void onInitialConnect()
        {
            ServiceConnection mConnection = frmCloudApp.getServiceConnection();

            fontDataSource = FontDataSource.instance(mConnection);
            fontDataSource.getCloudFontManager().AddListener((ISyncListener)this);
            fontDataSource.getCloudFontManager().AddTransferListener(fontUploadHistoryWindow);
            fontDataSource.getCloudFontManager().Connect();
            // Gives the manager this form's INetworkStatus, whose isNetworkEnabled and
            // isServiceEnabled both ask wininet for the connection state.
            fontDataSource.getCloudFontManager().SetNetworkStatus((INetworkStatus)this);
            mConnection.addConnectionListener(this);
        }

        /// <summary>
        /// Runs on the pool thread after onInitialConnect; EndInvoke rethrows anything
        /// onInitialConnect threw, so the lines after the try are reached only when setup finished.
        /// </summary>
        private void initialConnectCallBack(IAsyncResult ar)
        {
            if (ar != null)
            {
                try
                {
                    ((InitialConnectDelegate)ar.AsyncState).EndInvoke(ar);
                }
                catch (Exception e)
                {
                    // The lists stay marked as refreshing so nothing loads without a data source;
                    // the next Refresh connects again.
                    Log.d(TAG + "Initial connect failed: " + e.Message);
                    isLogin = true;
                    return;
                }
                // RELOAD makes the history button reflect whether any manager entry is still
                // unfinished.
                updateButtonUploadHistory(RELOAD);
                updateRefreshState();
            }
        }

        /// <summary>
        /// Uses the blocking Invoke, so both flags are false before initialConnectCallBack returns.
        /// </summary>
        private void updateRefreshState() 
        {
            if (this.InvokeRequired) 
            {
                Action action = updateRefreshState;
                this.Invoke(action);
                return;
            }
            isLocalListRefreshing = false;
            isNetListRefreshing = false;
        }

        /// <summary>
        /// Disconnects before stopping sync, then ensures the boot marker exists so updateList no
        /// longer shows the first-use tip.
        /// </summary>
        public void onStop()
        {
            if (fontDataSource != null)
            {
                fontDataSource.getCloudFontManager().Disconnect();
                fontDataSource.getCloudFontManager().StopSync();
            }
            registeBoot();
        }
        
        /// <summary>
        /// True as soon as one font from GetAllEntries() is not finished. False before the
        /// connection exists or when the manager holds no fonts.
        /// </summary>
        public bool hasFontUploading()
        {
            if (fontDataSource != null)
            {
                ICacheEntry[] fonts = fontDataSource.getCloudFontManager().GetAllEntries();
                foreach (ICacheEntry font in fonts)
                {
                    if (font.GetStatus()!= CacheState.FINISHED)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// When true, the next Refresh() reconnects; onlogOut and a failed initial connect set it.
        /// </summary>
        private bool isLogin = false;
        /// <summary>
        /// Acts only when isLogin is set: it selects the cloud tab, shows loading, reconnects and
        /// resets the flag; in every other case the call does nothing.
        /// </summary>
        public override void Refresh() 
        {
            if (isLogin)
            {
                updateTabState(TabType.NetFontTab);
                cloudFontListView.updateNoItem(false);
                cloudFontListView.showLoading(true);
                initialConnect();
                isLogin = false;
            }
        }

        /// <summary>
        /// Clears the cloud list and the history window, writes the boot marker and arms isLogin so
        /// the next Refresh() builds a fresh connection.
        /// </summary>
        public void onlogOut()
        {
            if (fontDataSource != null)
            {
                fontDataSource.onLogout();
            }
            registeBoot();
            if (cloudFontListView != null)
            {
                cloudFontListView.getScrollListView().ClearDataSource();
            }
            if (fontUploadHistoryWindow != null)
            {
                fontUploadHistoryWindow.clear();
            }
            isLogin = true;
        }

        /// <summary>
        /// Asks the manager to write its cache out; before a connect exists this does nothing.
        /// </summary>
        public void SaveToDisk()
        {
            if (fontDataSource != null)
            {
                fontDataSource.getCloudFontManager().FlushCache();
            }
        }

        #endregion

        #region functions provided for callback
        /// <summary>
        /// NETWORK_ERROR shows the banner, FILE_UNAUTHENTICATED and unlisted errors re-check the
        /// network state, and NO_NEW_RECORD and CANCELED only reach the shared tail. Off the UI
        /// thread, dissmissTips waits 3 seconds while the banner is visible, so a network error
        /// banner stays up about that long before the current tab's list is reloaded.
        /// </summary>
        public void onSyncFailed(SyncError type)
        {
            switch (type)
            {
                case SyncError.NETWORK_ERROR:
                    showTips(TipsType.NETWORK_ERROR, topTipsBanner, null);
                    break;
                case SyncError.EXCEED_LIMIT:
                    onExceedLimit();
                    break;
                case SyncError.FILE_UNAUTHENTICATED:
                    refreshCloudFontListState();
                    break;
                case SyncError.NO_NEW_RECORD:
                    break;
                case SyncError.CANCELED:
                    break;
                default:
                    refreshCloudFontListState();
                    break;
            }
            dissmissTips();
            refreshList();
        }

        /// <summary>
        /// Win32 call that reports whether the system has an internet connection; the flags it
        /// writes are discarded by isNetworkEnabled.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("wininet.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern bool InternetGetConnectedState(out int lpdwFlags, int dwReserved);

        /// <summary>
        /// Marshals with the blocking Invoke. UpdateCloudDataCache reloads mCloudItemListData
        /// before refreshList reads it, and refreshUploadHistory(false) keeps the history window's
        /// scroll position.
        /// </summary>
        public void onCacheDataChanged() 
        {
            if (this.InvokeRequired)
            {
                Action action = onCacheDataChanged;
                this.Invoke(action);
                return;
            }
            NeedReLoadHistory = true;
            isNetListRefreshing = false;
            this.UpdateCloudDataCache();
            refreshList();
            refreshUploadHistory(false);
        }

        /// <summary>
        /// ids and hasChanged are not used; every sync download is handled as a full cache change.
        /// </summary>
        public void onSyncDownload(string[] ids, bool hasChanged)
        {
            if (this.InvokeRequired)
            {
                DelegateSyncDownload onSyncDownload = new DelegateSyncDownload(this.onSyncDownload);
                this.Invoke(onSyncDownload, new object[]{ids, hasChanged});
                return;
            }
            onCacheDataChanged();
        }

        /// <summary>
        /// Marshals to the UI thread, then only stores the new record count.
        /// </summary>
        public void onServerDataChanged(int newAddCount)
        {
            if (this.InvokeRequired)
            {
                DelegateServerDataChange onServerDataChanged = new DelegateServerDataChange(this.onServerDataChanged);
                this.Invoke(onServerDataChanged, new object[] { newAddCount });
                return;
            }
            this.serverNewAddRecordCount = newAddCount;
        }

        #endregion
        /// <summary>
        /// Before the connect (fontDataSource null) or while the manager reports offline, a
        /// connection change is ignored; otherwise the data source is re-initialised with the
        /// current connection and sync restarts.
        /// </summary>
        public void onConnectionChanged()
        {
            if (fontDataSource != null && fontDataSource.getCloudFontManager().IsOnline())
            {
                fontDataSource.init(frmCloudApp.getServiceConnection());
                fontDataSource.getCloudFontManager().StartSync();
            }
        }

        public void Disconnect()
        {
            if (fontDataSource != null)
            {
                fontDataSource.getCloudFontManager().Disconnect();
            }
        }

        public bool isNetworkEnabled()
        {
            int connectionDescription = 0;
            return InternetGetConnectedState(out connectionDescription, 0);
        }

        /// <summary>
        /// Service availability is judged only by network availability.
        /// </summary>
        public bool isServiceEnabled()
        {
            return isNetworkEnabled();
        }

        public void notifySettingChange()
        {}

        #region Sub Functions

        /// <summary>
        /// Returns false when the tab is already current, which lets switchTab skip the reload;
        /// otherwise it moves the highlight and shows the matching list view.
        /// </summary>
        private bool updateTabState(TabType tabType)
        {
            if (currentTab == tabType)
            {
                return false;
            }
            
            currentTab = tabType;
            if (tabType == TabType.NetFontTab) 
            {
                netFontTab.UpdateSelected(true);
                loacleFontTab.UpdateSelected(false);
            }
            else 
            {
                netFontTab.UpdateSelected(false);
                loacleFontTab.UpdateSelected(true);
            }
            showListView();
            return true;
        }

        /// <summary>
        /// dissmissTips calls this with false, so the refresh highlight ends when the banner is
        /// hidden.
        /// </summary>
        private void updateButtonRefresh(bool refreshing)
        {
            picRefresh.ForegroundCheckedOn = refreshing;
        }

        //UI Function
        private void picRefresh_Click()
        {
            updateButtonRefresh(true);
            showTips(TipsType.REFRESH_NOW, topTipsBanner, null);
            ForceRefreshView();
        }

        /// <summary>
        /// On the cloud tab the manager's Refresh reports back through the sync callbacks, which
        /// rebuild the list; on the local tab the system fonts are re-scanned even if the list
        /// already has items.
        /// </summary>
        private void ForceRefreshView()
        {
            if (isInNetFontTab())
            {
                cloudFontListView.getScrollListView().showLoading(true);
                if (fontDataSource != null)
                {
                    fontDataSource.getCloudFontManager().Refresh();
                }
            }
            else
            {
                refreshLocalFontList(true);
            }
        }

        /// <summary>
        /// BeginInvoke keeps pool-thread callers such as initialConnectCallBack from blocking.
        /// RELOAD asks hasFontUploading(); any other code is true only for HASUPLOADING, so
        /// ALLUPLOADED gives false.
        /// </summary>
        private void updateButtonUploadHistory(int type)
        {
            if (this.InvokeRequired)
            {
                Action<int> action = updateButtonUploadHistory;
                this.BeginInvoke(action, new object[] { type });
                return;
            }

            picUploadHistory.ForegroundCheckedOn = type == RELOAD ? hasFontUploading() : type == HASUPLOADING;
        }

        /// <summary>
        /// The window's left edge is placed at the button's bottom-right corner minus the window
        /// width plus 34, and 3 pixels higher; e.g. corner (900, 100) and width 300 give (634, 97).
        /// </summary>
        private void ShowUploadHistory()
        {
            Point point = picUploadHistory.PointToScreen(new Point(picUploadHistory.Width, picUploadHistory.Height));
            point.Offset((int)-fontUploadHistoryWindow.Width + 34, -3);
            fontUploadHistoryWindow.Location = point;
            fontUploadHistoryWindow.Show(point);
            refreshUploadHistory(true);
        }

        /// <summary>
        /// Switches to the local tab, where system fonts can be chosen for upload.
        /// </summary>
        private void uploadFontsButton_Click(object sender)
        {
            switchTab(TabType.LocalFontTab);
        }

        /// <summary>
        /// Senders that are not controls, or whose Name matches neither tab, are ignored.
        /// </summary>
        private void fontTab_Click(object sender, EventArgs e)
        {
            if (sender is Control)
            {
                string name = ((Control)sender).Name;
                if (name.Equals(netFontTab.Name))
                {
                    switchTab(TabType.NetFontTab);
                }
                else if (name.Equals(loacleFontTab.Name))
                {
                    switchTab(TabType.LocalFontTab);
                }
            }
        }

        /// <summary>
        /// tag[0] is the index of the first unfinished entry or -1, and tag[1] counts finished
        /// entries. With states 100, 40, 100 the result is {1, 2}: the button shows HASUPLOADING,
        /// updateList gets true, and on reopen row 1 is scrolled into view. The button is updated
        /// even when the window is hidden.
        /// </summary>
        private void refreshUploadHistory(bool isReOpen)
        {
            int[] tag = reloadUploadHistoryList();
            bool hasUploading = mUploadListData.Count() > 0 && tag[0] >= 0 ? true : false;
            updateButtonUploadHistory(hasUploading ? HASUPLOADING : ALLUPLOADED);

            if (fontUploadHistoryWindow == null || !fontUploadHistoryWindow.Visible)
            {
                return;
            }

            int scrollPos = isReOpen ? 0 : fontUploadHistoryWindow.getScrollView().getScrollY();
            fontUploadHistoryWindow.updateList(mUploadListData, tag[1] > 0 ? true : false);
            if (isReOpen)
            {
                fontUploadHistoryWindow.getScrollView().ScrollToVisible(tag[0]);
            }
            else
            {
                fontUploadHistoryWindow.getScrollView().ScrollTo(scrollPos);
            }
        }

        private bool needReLoadHistory = true;
        private bool NeedReLoadHistory
        {
            get
            {
                return needReLoadHistory;
            }
            set
            {
                needReLoadHistory = value;
            }
        }

        /// <summary>
        /// An entry counts as finished when UploadState is 100. With no data source, or an empty
        /// history, the result is {-1, 0}.
        /// </summary>
        private int[] reloadUploadHistoryList()
        {
            int pos = -1;
            int noUploadingCount = 0;

            if (fontDataSource != null)
            {
                fontDataSource.loadUploadHistory(mUploadListData);
                int index = 0;
                foreach (IListItemData itemList in mUploadListData.Values)
                {
                    FontEntry entry = (FontEntry)itemList;
                    if (entry.UploadState == 100)
                    {
                        noUploadingCount++;
                    }
                    else if (pos == -1)
                    {
                        pos = index;
                    }
                    index++;
                }
            }
            int[] tag = { pos, noUploadingCount };
            return tag;
        }

        /// <summary>
        /// Called from the history window; it requires fontDataSource, then reloads the history and
        /// keeps the scroll position.
        /// </summary>
        private void ClearUpload()
        {
            fontDataSource.clearUploadedHistory();
            NeedReLoadHistory = true;
            refreshUploadHistory(false);
        }

        /// <summary>
        /// Runs on the UI thread through the blocking Invoke. It first re-checks the network, which
        /// may show the banner, and stops when offline. A family already in the cloud or the
        /// pending cache may be sent again even at the limit; a new key is refused once the count
        /// reaches the limit, e.g. limit 10 with 10 entries shows tip 3.
        /// </summary>
        private void uploadLocalFontListItem(object obj)
        {
            if (this.InvokeRequired)
            {
                Action<object> action = uploadLocalFontListItem;
                this.Invoke(action, new object[] { obj });
                return;
            }
            refreshCloudFontListState();

            if (!isNetworkEnabled())
            {
                return;
            }

            IListItem listItem = ((IListItem)obj);
            Check.NotNull(listItem);
            Check.NotNull(listItem.getListItemData());
            Debug.ASSERT(listItem.getListItemData().getListItemType() == ListItemType.FONT_UPLOAD_LIST_TYPE); 
            FontEntry entry = (FontEntry)listItem.getListItemData();

            string fileName = entry.getKey();
            int limitNum = fontDataSource.getCloudFontManager().GetLimit();
            // getNetListItems merges pending cache entries into the cloud list, so queued uploads
            // count toward the limit.
            IDictionary<string, IListItemData> netItems = getNetListItems();

            //if there are too much fonts, remind user
            if(!netItems.ContainsKey(fileName) && netItems.Count >= limitNum)
            {
                frmCloudApp.ShowFontTip(3, null);
                return;
            }

            //upload selected font family
            Dictionary<string, ICacheEntry> dict = entry.Fonts;
            // Each font in the family gets its own cache entry from the manager, keyed by the
            // family's file name. The local font takes the entry's create time before the entry is
            // passed to AddEntry().
            foreach (KeyValuePair<string, ICacheEntry> pair in dict)
            {
                ICacheEntry localFont = pair.Value;                
                ICacheEntry cacheFont = fontDataSource.getCloudFontManager().CreateEntry(fileName, localFont.GetFilePath(), true);
                localFont.SetCreateTime(cacheFont.GetCreateTime());
                fontDataSource.getCloudFontManager().AddEntry(cacheFont);
            }

            //update record in listview
            refreshLocalFontListState();
            //update upload history button
            updateButtonUploadHistory(HASUPLOADING);
            NeedReLoadHistory = false;

        }

        /// <summary>
        /// Shows loading and marks the cloud list refreshing; the flag is cleared when the cache
        /// change callback leads to onCacheDataChanged and updateList.
        /// </summary>
        private void deleteCloudFontListItem(object obj)
        {
            if (this.InvokeRequired)
            {
                Action<object> action = deleteCloudFontListItem;
                this.Invoke(action, new object[] { obj });
                return;
            }

            refreshCloudFontListState();
            if (!isNetworkEnabled())
            {
                return;
            }

            cloudFontListView.showLoading(true);
            this.isNetListRefreshing = true;

            IListItem listItem = ((IListItem)obj);
            Check.NotNull(listItem);
            Check.NotNull(listItem.getListItemData());
            Debug.ASSERT(listItem.getListItemData().getListItemType() == ListItemType.FONT_DOWNLOAD_LIST_TYPE);
            FontEntry entry = (FontEntry)listItem.getListItemData();
            string fileName = entry.getKey();

            //this item is located in cloud
            fontDataSource.getCloudFontManager().RemoveEntry(fileName);
        }

        /// <summary>
        /// Same per-file queueing as uploadLocalFontListItem but for a batch and without a limit
        /// check; DragDrop_Event has already trimmed the batch to the limit. A null or empty
        /// dictionary does nothing beyond the network check.
        /// </summary>
        private void uploadItems(IDictionary<string, IListItemData> items)
        {
            refreshCloudFontListState();
            if (!isNetworkEnabled())
            {
                return;
            }
            if (items != null && items.Count() > 0)
            {
                this.isNetListRefreshing = true;
                cloudFontListView.showLoading(true); 
                cloudFontListView.updateNoItem(false);
                foreach (IListItemData item in items.Values)
                {
                    FontEntry entry = (FontEntry)item;
                    string fileName = entry.getKey();
                    Dictionary<string, ICacheEntry> dict= entry.Fonts;
                    foreach (KeyValuePair<string, ICacheEntry> pair in dict)
                    {
                        ICacheEntry localFont = pair.Value;
                        ICacheEntry cacheFont = fontDataSource.getCloudFontManager().CreateEntry(fileName, localFont.GetFilePath(), true);
                        localFont.SetCreateTime(cacheFont.GetCreateTime());
                        fontDataSource.getCloudFontManager().AddEntry(cacheFont);
                    }
                }
                refreshLocalFontListState();
                updateButtonUploadHistory(HASUPLOADING);
                NeedReLoadHistory = false;
            }
           
        }
        
        /// <summary>
        /// Builds new dictionaries on every call: cloud fonts from loadFont plus cached entries
        /// from loadCacheFont, combined by mergeListItems; it requires fontDataSource.
        /// </summary>
        private IDictionary<string, IListItemData> getNetListItems()
        {
            Dictionary<string, IListItemData> netListData = new Dictionary<string, IListItemData>();
            fontDataSource.loadFont(netListData);
            
            Dictionary<string, IListItemData> cacheListData = new Dictionary<string, IListItemData>();
            fontDataSource.loadCacheFont(cacheListData);

            mergeListItems(cacheListData, netListData);//net list now holds net+cache
            return netListData;
        }

        /// <summary>
        /// Mutates and returns destItems: a source item whose key already exists is composed into
        /// the existing destination item, which is kept; other items are added by reference.
        /// </summary>
        private IDictionary<string, IListItemData> mergeListItems(IDictionary<string, IListItemData> srcItems, IDictionary<string, IListItemData> destItems)
        {
            foreach (KeyValuePair<string, IListItemData> pair in srcItems)
            {
                if (destItems.ContainsKey(pair.Key))
                {
                    destItems[pair.Key].compose(pair.Value);
                }
                else
                {
                    destItems.Add(pair.Key, pair.Value);
                }
            }
            return destItems;
        }

        /// <summary>
        /// Switches to the cloud tab first so upload progress shows there.
        /// </summary>
        private void DragDrop_Event(Object obj)
        {
            Check.NotNull(obj);
            
            switchTab(TabType.NetFontTab);
            string[] fileList = (string[])obj;
            
            DialogResult result;
            if (fileList.Length > CHECK_LIMIT)
            {
                // Asks before handling a large drop; Cancel abandons the whole drop.
                result = frmCloudApp.ShowFontTip(0);
                if (result == DialogResult.Cancel)
                {
                    return;
                }
            }

            int limit = fontDataSource.getCloudFontManager().GetLimit();
            List<string> exceedFileList = new List<string>();
            List<string> fepFileList = new List<string>();
            for (int i = 0; i < Math.Min(CHECK_LIMIT, fileList.Length); ++i)
            {
                string absPath = fileList.GetValue(i).ToString();
                string fileExt = StringUtil.getFileType(absPath);
                // The extension is compared to ".ttf" ignoring case; a file with no extension or
                // any other type goes to exceedFileList, which is listed in tip 1.
                if (fileExt == null || String.Compare(fileExt, ".ttf", true) != 0)
                {
                    exceedFileList.Add(StringUtil.getFileName(absPath));
                }
                else
                {
                    fepFileList.Add(absPath);
                }
            }

            //format file list
            if (exceedFileList != null && exceedFileList.Count() > 0)
            {
                frmCloudApp.ShowFontTip(1, exceedFileList);
            }

            //try caculate and put font may upload into selected upload list
            if (fepFileList != null)
            {
                IDictionary<string, IListItemData> netListItems = getNetListItems();
                Dictionary<string, IListItemData> listItemData = new Dictionary<string, IListItemData>();

                foreach (string file in fepFileList)
                {
                    // Builds entries for the dropped files keyed the way addFontEntrybyFile
                    // decides, so several files can end up under one key.
                    FontDataSource.addFontEntrybyFile(file, listItemData);
                }

                IListItemData item;
                {
                    Dictionary<string, IListItemData> cacheUploadItems = new Dictionary<string, IListItemData>();
                    {   //cache all available to upload list
                        // Free slots left; this is zero or negative when the cloud plus cache is
                        // already at or over the limit, e.g. limit 10 with 12 stored gives -2, and
                        // then no new key is accepted.
                        int limitNum = limit - netListItems.Count;

                        //add font in upload directory but not upload yet
                        foreach (KeyValuePair<string, IListItemData> pair in netListItems)
                        {
                            // Keys already in the cloud use no free slot: they are queued only
                            // when CheckUploadedState reports a difference, and they are always
                            // removed so the over-limit count below sees only new keys.
                            if (listItemData.ContainsKey(pair.Key))
                            {
                                item = listItemData[pair.Key];
                                if (!FontEntry.CheckUploadedState(pair.Value, item))
                                {
                                    cacheUploadItems.Add(pair.Key, item);
                                }
                                listItemData.Remove(pair.Key);
                            }
                        }

                        //at this time, everthing left can be add and upload, according to limit num
                        foreach (KeyValuePair<string, IListItemData> pair in listItemData)
                        {
                            if (limitNum <= 0)
                            {
                                break;
                            }

                            cacheUploadItems.Add(pair.Key, listItemData[pair.Key]);
                            limitNum--;
                        }

                        // fepFileList is reused to hold the queued keys shown in the dialog.
                        fepFileList.Clear();
                        // fance up the tip dialog
                        foreach (KeyValuePair<string, IListItemData> pair in (Dictionary<string, IListItemData>)cacheUploadItems)
                        {
                            fepFileList.Add(pair.Key);
                        }

                        //remind user how many fonts has not upload cause the limit
                        if (netListItems.Count + ((Dictionary<string, IListItemData>)listItemData).Count > limit)
                        {
                            // Nothing fits, so tip 3 is shown and nothing is uploaded.
                            if (fepFileList.Count == 0)
                            {
                                frmCloudApp.ShowFontTip(3, fepFileList);
                                return;
                            }
                            DialogResult uploadResult = new DialogResult();
                            // The queued subset is uploaded only when the user answers OK.
                            uploadResult = frmCloudApp.ShowFontTip(2, fepFileList);
                            if (uploadResult == DialogResult.OK)
                            {
                                this.uploadItems(cacheUploadItems);
                            }
                        }
                        else
                        {
                            // Everything fits, so the batch is uploaded without asking.
                            this.uploadItems(cacheUploadItems);
                        }
                    }
                }
               
            }
        }

        /// <summary>
        /// Hides the banner and ends the refresh highlight before loading. A tab whose load is
        /// still in flight is not reloaded here, because that load will fill the view when it
        /// finishes.
        /// </summary>
        private void switchTab(TabType tabType)
        {
            if (!updateTabState(tabType))
            {
                return;
            }

            this.dissmissTips();
            this.updateButtonRefresh(false);

            if (isInNetFontTab())
            {
                if (!isNetListRefreshing)
                {
                    refreshNetFontList();
                }
            }
            else
            {
                if (!isLocalListRefreshing)
                {
                    refreshLocalFontList(false);
                }
            }
            FocusListView();
        }

        /// <summary>
        /// Reloads only the tab that is visible; the other tab reloads when it is switched to.
        /// </summary>
        private void refreshList()
        {
            if (isInNetFontTab())
            {
                refreshNetFontList();
            }
            else
            {
                refreshLocalFontList(false);
            }
        }

        /// <summary>
        /// Both list views share the same area, so exactly one is shown at a time.
        /// </summary>
        private void showListView()
        {
            if (isInNetFontTab())
            {
                localFontListView.Hide();
                cloudFontListView.Show();
            }
            else
            {
                cloudFontListView.Hide();
                localFontListView.Show();
            }
        }

        /// <summary>
        /// hasCheckNetWorkOn holds the last network state seen by refreshCloudFontListState, and
        /// needReUpload is set when that state goes from offline to online.
        /// </summary>
        private bool needReUpload = true;
        private bool hasCheckNetWorkOn = true;
        /// <summary>
        /// Nothing happens while the parent window reports no login. Offline, only the network
        /// state is shown; online, updateList rebuilds the cloud view, marshalling with BeginInvoke
        /// if needed.
        /// </summary>
        private void refreshNetFontList()
        {
            if (frmCloudApp != null && !frmCloudApp.IsLogin()) 
            {
                return;
            }

            if (!isNetworkEnabled())
            {
                this.refreshCloudFontListState();
                return;
            }

            this.updateList(TabType.NetFontTab);
            this.dissmissTips();
            cloudFontListView.getScrollListView().showLoading(false);
            FocusListView();
        }

        /// <summary>
        /// Skips while the view is updating or a scan is running. A filled list that is not forced
        /// only gets its upload states refreshed; otherwise the system fonts are scanned into
        /// mLocalItemListData on a pool thread.
        /// </summary>
        private void refreshLocalFontList(bool forceRefresh) 
        {
            if (localFontListView.isInUpdatingState() || isLocalListRefreshing)
            {
                return;
            }

            //hide the local items and show loading message
            if (localFontListView.Count() > 0 && !forceRefresh)
            {
                refreshLocalFontListState();
                dissmissTips();
                localFontListView.showLoading(false);
            }
            else
            {   
                this.isLocalListRefreshing = true;
                localFontListView.showLoading(true);
                
                if (mUpdateLocalFontListDelegate == null)
                {
                    // Bound to fontDataSource when first needed and reused for later scans.
                    mUpdateLocalFontListDelegate = new UpdateFontListDelegate(fontDataSource.loadLocalFont);
                }
                mUpdateLocalFontListDelegate.BeginInvoke(mLocalItemListData, updateLocalFontListCallBack, mUpdateLocalFontListDelegate);
            }
        }

        private UpdateFontListDelegate mUpdateLocalFontListDelegate;
        /// <summary>
        /// Runs on the pool thread when the scan ends; updateList and FocusListView marshal to the
        /// UI thread themselves.
        /// </summary>
        private void updateLocalFontListCallBack(IAsyncResult ar)
        {
            if (ar != null)
            {
                this.localFontListView.showLoading(true);
                this.updateList(TabType.LocalFontTab);
                this.dissmissTips();
                this.localFontListView.showLoading(false);
                FocusListView();
            }
            
        }

        /// <summary>
        /// Re-posts itself with BeginInvoke when off the UI thread. Each tab's data is ordered by
        /// key with the default string comparer and copied into a new dictionary before it is given
        /// to the view.
        /// </summary>
        private void updateList(TabType tabType)
        {
            if (this.InvokeRequired)
            {
                Action<TabType> action = updateList;
                this.BeginInvoke(action, new object[] { tabType });
                return;
            }
            KeyValuePair<string, IListItemData>[] kvArray = null;
            if (TabType.NetFontTab == tabType)
            {
                //refresh the current data state online ones
                refreshCloudFontListState();
                kvArray = mCloudItemListData.OrderBy(s => s.Key).ToArray();
                Dictionary<string, IListItemData> sortCloudData = new Dictionary<string, IListItemData>();
                foreach (KeyValuePair<string, IListItemData> kv in kvArray)
                {
                    sortCloudData.Add(kv.Key, kv.Value);
                }
                cloudFontListView.updateList(sortCloudData);
                if (mCloudItemListData.Count() > 0)
                {
                    // Once any cloud font has been seen, the boot marker is written so the
                    // first-use tip does not appear again.
                    registeBoot();
                }
                this.isNetListRefreshing = false;
            }
            else
            {
                kvArray = mLocalItemListData.OrderBy(s => s.Key).ToArray();
                
                Dictionary<string, IListItemData> sortLocalData = new Dictionary<string, IListItemData>();
                foreach (KeyValuePair<string, IListItemData> kv in kvArray)
                {
                    sortLocalData.Add(kv.Key, kv.Value);
                }

                // The scroll position is read before the list is replaced and restored after, so a
                // reload does not jump back to the top.
                int pos = localFontListView.getScrollY(); 
                localFontListView.updateList(sortLocalData);
                localFontListView.ScrollTo(pos); 
                refreshLocalFontListState();
                this.isLocalListRefreshing = false;

                string bootDir = PersistencePath.getFontRecordAppDir();
                string bootFile = bootDir + "boot.ini";
                bool hasBoot = File.Exists(bootFile);
                //show the boot tip
                if (!hasBoot && mCloudItemListData.Count() == 0)
                {
                    frmCloudApp.showTipWindow();
                }
            }
        }

        //Enable/Disable cloud list and drag drop according to network state
        //also manage the network state here
        public void refreshCloudFontListState()
        {
            if (this.InvokeRequired)
            {
                Action action = refreshCloudFontListState;
                this.BeginInvoke(action);
                return;
            }
            bool hasNetWork = isNetworkEnabled();        
            // Only an offline to online transition sets needReUpload; staying online leaves it
            // unchanged.
            if (!hasCheckNetWorkOn && hasNetWork)
            {
                needReUpload = true;
            }
            
            hasCheckNetWorkOn = hasNetWork;

            if (mDragController != null)
            {
                mDragController.DragDrop = hasNetWork;
            }

            if (!hasNetWork)
            {
                showTips(TipsType.NETWORK_ERROR, topTipsBanner, null);
                cloudFontListView.showLoading(false);
                this.dissmissTips(true);
            }
            cloudFontListView.Enabled = hasNetWork;
        }

        private void onExceedLimit()
        {}

        /// <summary>
        /// Runs only on the local tab. For each key present in both the cloud-plus-cache list and
        /// the local list, the item is marked as needing upload by default, as uploaded when
        /// CheckUploadedState matches, or as being uploaded when the content is equal but the cloud
        /// entry is not yet uploaded. Local fonts without a cloud key only get RefreshDataState.
        /// </summary>
        public void refreshLocalFontListState(){
            if (this.InvokeRequired)
            {
                Action action = refreshLocalFontListState;
                this.BeginInvoke(action);
                return;
            }

            if (isInNetFontTab())
            {
                return;
            }

            localFontListView.RefreshDataState();
            UpdateMessage updateMsg = new UpdateMessage();
            updateMsg.What = -1;//no matter
            IDictionary<string, IListItemData> netListItems = getNetListItems();
            foreach (string key in netListItems.Keys)
            {
                // updateMsg is one object shared by all items, so Obj is reset to the default
                // state for every key.
                updateMsg.Obj = ListItemOperationType.FONT_UPDATE_DATA_CURRENT_STATE_SET_DOWNLOAD;
                if (mLocalItemListData.Keys.Contains(key))
                {
                    if (FontEntry.CheckUploadedState(netListItems[key], mLocalItemListData[key]))
                    {
                        updateMsg.Obj = ListItemOperationType.FONT_UPDATE_DATA_CURRENT_STATE_SET_DOWNLOADED;
                    }
                    else if (FontEntry.CompareContent(netListItems[key], mLocalItemListData[key]) == 0
                        && !FontEntry.IsUploaded(netListItems[key]))
                    {
                        updateMsg.Obj = ListItemOperationType.FONT_UPDATE_DATA_CURRENT_STATE_SET_UPLOAD;
                    }
                    localFontListView.updateListItem(key, updateMsg);
                }
            }
             
        }

        /// <summary>
        /// Publishes the cloud font count and the manager's limit and maximum to the shared
        /// CloudData instance.
        /// </summary>
        private void UpdateCloudDataCache()
        {
            CloudData cloudState = CloudData.Instance();
            cloudState.CloudFontCached = true;

            // The same dictionary fills the cloud view in updateList, so its count here is also
            // what the cloud tab shows.
            fontDataSource.loadFont(mCloudItemListData);
            cloudState.CloudFontStored = mCloudItemListData.Count();
            if (fontDataSource != null)
            {
                cloudState.CloudFontLimit = fontDataSource.getCloudFontManager().GetLimit();
                cloudState.CloudFontLimitMax = fontDataSource.getCloudFontManager().GetLimitMax();
            }
        }

        private delegate void DelegateShowTips(TipsType tipsType, Control tipsBanner, String count);
        /// <summary>
        /// Marshals through the banner's own Invoke. NEW_RECORD and NEW_RECORD_CLICK parse count,
        /// so for those types it must be an integer string, and null throws. Singular wording is
        /// applied unless App.getLang() equals "zh-CN".
        /// </summary>
        private void showTips(TipsType tipsType, Control tipsBanner, String count) 
        {
            if (topTipsBanner.InvokeRequired)
            {
                DelegateShowTips onSBCSLoadFinished = new DelegateShowTips(this.showTips);
                topTipsBanner.Invoke(onSBCSLoadFinished, new object[] { tipsType, topTipsBanner, count });
                return;
            }

            switch (tipsType)
            {
                case TipsType.REFRESH_NOW:
                    tipsBanner.Text = CloudClipApplication.Properties.Resources.history_record_tips_refresh_now;
                    break;
                case TipsType.NETWORK_ERROR:
                    tipsBanner.Text = CloudClipApplication.Properties.Resources.history_record_tips_network_error;
                    break;
                case TipsType.NO_NEW_RECORD:
                    tipsBanner.Text = CloudClipApplication.Properties.Resources.history_record_tips_no_new_record;
                    break;
                // Keeps the banner's current text and only adjusts the plural word.
                case TipsType.NEW_RECORD:
                    if (Int32.Parse(count) == 1 && !App.getLang().Equals("zh-CN"))
                    {
                        tipsBanner.Text = tipsBanner.Text.Replace("records", "record");
                    }
                    break;
                case TipsType.SYNC_FINISH:
                    tipsBanner.Text = CloudClipApplication.Properties.Resources.history_record_tips_sync_finish;
                    break;
                case TipsType.SEARCH_NOW:
                    tipsBanner.Text = CloudClipApplication.Properties.Resources.history_record_tips_search_now;
                    break;
                case TipsType.NEW_RECORD_CLICK:
                    // The "X" placeholder in the resource text is replaced with count.
                    tipsBanner.Text = CloudClipApplication.Properties.Resources.history_record_tips_new_record.Replace("X", count);
                    if (Int32.Parse(count) == 1 && !App.getLang().Equals("zh-CN"))
                    {
                        tipsBanner.Text = tipsBanner.Text.Replace("records", "record");
                    }
                    break;
                case TipsType.EXCEED_SERVICE_LIMIT:
                    Log.d(TAG + "Record Exceed Error!");
                    break;
            }

            // The banner sits at y 40 over the top of the list views, so it is brought to the
            // front when shown.
            if (!tipsBanner.Visible)
            {
                tipsBanner.Visible = true;
                tipsBanner.BringToFront();
            }
        }

        /// <summary>
        /// true moves the call onto a new thread, so the 3-second wait in the other overload
        /// happens off the UI thread.
        /// </summary>
        private void dissmissTips(bool isInThread) 
        {
            if (isInThread)
            {
                System.Threading.Thread thread = new System.Threading.Thread(dissmissTips);
                thread.Start();
                return;
            }

            dissmissTips();
        }

        /// <summary>
        /// From another thread it waits 3 seconds while the banner is visible and then hides it
        /// through Invoke; on the UI thread it hides the banner at once. Both paths end the refresh
        /// highlight.
        /// </summary>
        private void dissmissTips() 
        {
            if (this.InvokeRequired)
            {
                if (topTipsBanner.Visible)
                {
                    System.Threading.Thread.Sleep(3000);
                }
                Action action = dissmissTips;
                Invoke(action);
                return;
            }

            updateButtonRefresh(false);
            topTipsBanner.Visible = false;
        }

        private bool isInNetFontTab() 
        {
            return currentTab.Equals(TabType.NetFontTab);
        }

        private void syncDownload()
        {
            Check.NotNull(this.fontDataSource);
            fontDataSource.getCloudFontManager().StartSync();
            showTips(TipsType.REFRESH_NOW, topTipsBanner, null);
        }

        /// <summary>
        /// The path is a plain concatenation, so getFontRecordAppDir() must end with a directory separator.
        /// The file is only a marker and is created empty.
        /// </summary>
        private void registeBoot()
        {
            string bootDir = PersistencePath.getFontRecordAppDir();
            string bootFile = bootDir + "boot.ini";
            if (!File.Exists(bootFile))
            {
                // Dispose closes the handle returned by File.Create at once, so the new empty file
                // is not left open.
                File.Create(bootFile).Dispose();
            }
        }

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private Panel titlePanel;
        private ScrollListView localFontListView;
        private CloudFontListView cloudFontListView;
        private PictureBox picDivider;
        private KImageButton picRefresh;
        private KImageButton picUploadHistory;
        private TextTabButton loacleFontTab;
        private TextTabButton netFontTab;
        private Panel pnlTab;
        private KLabel topTipsBanner;
        private KLabel kLabel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a fixed 848 by 409 borderless form. Both list views fill the same area below
        /// the title panel, and topTipsBanner is added first, so in the Controls z-order it lies
        /// over them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFont));
            this.titlePanel = new Panel();
            this.picUploadHistory = new KImageButton();
            this.kLabel1 = new KLabel();
            this.pnlTab = new Panel();
            this.picDivider = new PictureBox();
            this.picRefresh = new KImageButton();
            this.topTipsBanner = new KLabel();
            this.localFontListView = new ScrollListView();
            this.netFontTab = new TextTabButton();
            this.loacleFontTab = new TextTabButton();
            this.cloudFontListView = new CloudFontListView();
            this.titlePanel.SuspendLayout();
            this.pnlTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDivider)).BeginInit();
            this.SuspendLayout();
            // 
            // titlePanel
            // 
            this.titlePanel.BackColor = Color.FromArgb(181, 231, 254);
            this.titlePanel.BackgroundImageLayout = ImageLayout.Stretch;
            this.titlePanel.Controls.Add(this.picUploadHistory);
            this.titlePanel.Controls.Add(this.kLabel1);
            this.titlePanel.Controls.Add(this.pnlTab);
            this.titlePanel.Controls.Add(this.picRefresh);
            this.titlePanel.Dock = DockStyle.Top;
            this.titlePanel.Location = new Point(0, 0);
            this.titlePanel.Name = "titlePanel";
            this.titlePanel.Padding = new Padding(0, 3, 15, 3);
            this.titlePanel.Size = new Size(848, 40);
            this.titlePanel.TabIndex = 1;
            // 
            // picUploadHistory
            // 
            this.picUploadHistory.BackColor = Color.Transparent;
            this.picUploadHistory.BackColors = null;
            this.picUploadHistory.BackColorsType = KImageButton.BackColorType.Single;
            this.picUploadHistory.BackgroundImage = CloudClipApplication.Properties.Resources.font_button_upload_history_normal;
            this.picUploadHistory.BackgroundImageLayout = ImageLayout.Center;
            this.picUploadHistory.BackImage = null;
            this.picUploadHistory.BackImageAlign = ContentAlignment.MiddleCenter;
            this.picUploadHistory.BackImages = new Image[] {
                CloudClipApplication.Properties.Resources.font_button_upload_history_normal,
                CloudClipApplication.Properties.Resources.font_button_upload_history_move,
                CloudClipApplication.Properties.Resources.font_button_upload_history_down};
            this.picUploadHistory.Dock = DockStyle.Right;
            this.picUploadHistory.ForegroundCheckedOn = false;
            this.picUploadHistory.ForeImage = CloudClipApplication.Properties.Resources.font_button_upload_history_hi;
            this.picUploadHistory.Location = new Point(758, 3);
            this.picUploadHistory.Name = "picUploadHistory";
            this.picUploadHistory.Size = new Size(34, 34);
            this.picUploadHistory.TabIndex = 3;
            this.picUploadHistory.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // kLabel1
            // 
            this.kLabel1.BackColor = Color.Transparent;
            this.kLabel1.Dock = DockStyle.Right;
            this.kLabel1.Font = new Font("微软雅黑", 9F);
            this.kLabel1.ForeColor = Color.FromArgb(52, 52, 52);
            this.kLabel1.Location = new Point(792, 3);
            this.kLabel1.Name = "kLabel1";
            this.kLabel1.Size = new Size(7, 34);
            this.kLabel1.TabIndex = 23;
            this.kLabel1.TextStyle = BaseUI.TextStyle.Normal;
            // 
            // pnlTab
            // 
            this.pnlTab.Controls.Add(this.picDivider);
            this.pnlTab.Controls.Add(this.netFontTab);
            this.pnlTab.Controls.Add(this.loacleFontTab);
            this.pnlTab.Location = new Point(318, 3);
            this.pnlTab.Name = "pnlTab";
            this.pnlTab.Padding = new Padding(9, 5, 9, 0);
            this.pnlTab.Size = new Size(212, 34);
            this.pnlTab.TabIndex = 22;
            // 
            // picDivider
            // 
            this.picDivider.BackColor = Color.FromArgb(84, 194, 245);
            this.picDivider.Dock = DockStyle.Top;
            this.picDivider.Location = new Point(105, 5);
            this.picDivider.Name = "picDivider";
            this.picDivider.Size = new Size(2, 22);
            this.picDivider.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picDivider.TabIndex = 9;
            this.picDivider.TabStop = false;
            // 
            // picRefresh
            // 
            this.picRefresh.BackColor = Color.Transparent;
            this.picRefresh.BackColors = null;
            this.picRefresh.BackColorsType = KImageButton.BackColorType.Single;
            this.picRefresh.BackgroundImage = CloudClipApplication.Properties.Resources.refresh_button;
            this.picRefresh.BackgroundImageLayout = ImageLayout.Center;
            this.picRefresh.BackImage = null;
            this.picRefresh.BackImageAlign = ContentAlignment.MiddleCenter;
            this.picRefresh.BackImages = new Image[] {
                CloudClipApplication.Properties.Resources.refresh_button,
                CloudClipApplication.Properties.Resources.refresh_button_move,
                CloudClipApplication.Properties.Resources.refresh_button_down};
            this.picRefresh.Dock = DockStyle.Right;
            this.picRefresh.ForegroundCheckedOn = false;
            this.picRefresh.ForeImage = CloudClipApplication.Properties.Resources.refresh_button_hi;
            this.picRefresh.Location = new Point(799, 3);
            this.picRefresh.Name = "picRefresh";
            this.picRefresh.Size = new Size(34, 34);
            this.picRefresh.TabIndex = 2;
            this.picRefresh.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // topTipsBanner
            // 
            this.topTipsBanner.BackColor = Color.FromArgb(245, 242, 171);
            this.topTipsBanner.Font = new Font("微软雅黑", 9F);
            this.topTipsBanner.ForeColor = Color.FromArgb(52, 52, 52);
            this.topTipsBanner.Location = new Point(194, 40);
            this.topTipsBanner.Name = "topTipsBanner";
            this.topTipsBanner.Size = new Size(461, 26);
            this.topTipsBanner.TabIndex = 6;
            this.topTipsBanner.Text = "Refreshing...";
            this.topTipsBanner.TextAlign = ContentAlignment.MiddleCenter;
            this.topTipsBanner.TextStyle = BaseUI.TextStyle.Normal;
            this.topTipsBanner.Visible = false;
            // 
            // localFontListView
            // 
            this.localFontListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.localFontListView.BackColor = Color.Transparent;
            this.localFontListView.Location = new Point(0, 41);
            this.localFontListView.Name = "localFontListView";
            this.localFontListView.Padding = new Padding(7, 0, 0, 0);
            this.localFontListView.Size = new Size(868, 368);
            this.localFontListView.TabIndex = 5;
            // 
            // netFontTab
            // 
            this.netFontTab.BackColor = Color.Transparent;
            this.netFontTab.Dock = DockStyle.Left;
            this.netFontTab.Location = new Point(9, 5);
            this.netFontTab.Name = "netFontTab";
            this.netFontTab.Padding = new Padding(0, 0, 0, 4);
            this.netFontTab.Size = new Size(96, 29);
            this.netFontTab.TabIndex = 0;
            this.netFontTab.TextColors = new Color[] {
                Color.FromArgb(36, 152, 227),
                Color.FromArgb(84, 184, 246)};
            this.netFontTab.TextString = "Cloud";
            this.netFontTab.UnderLineImage = new Image[] {
                ((Image)(resources.GetObject("netFontTab.UnderLineImage"))),
                ((Image)(resources.GetObject("netFontTab.UnderLineImage1")))};
            // 
            // loacleFontTab
            // 
            this.loacleFontTab.BackColor = Color.Transparent;
            this.loacleFontTab.Dock = DockStyle.Right;
            this.loacleFontTab.Location = new Point(107, 5);
            this.loacleFontTab.Name = "loacleFontTab";
            this.loacleFontTab.Padding = new Padding(0, 0, 0, 4);
            this.loacleFontTab.Size = new Size(96, 29);
            this.loacleFontTab.TabIndex = 1;
            this.loacleFontTab.TextColors = new Color[] {
                Color.FromArgb(36, 152, 227),
                Color.FromArgb(84, 184, 246)};
            this.loacleFontTab.TextString = "系统字体";
            this.loacleFontTab.UnderLineImage = new Image[] {
                ((Image)(resources.GetObject("loacleFontTab.UnderLineImage"))),
                ((Image)(resources.GetObject("loacleFontTab.UnderLineImage1")))};
            // 
            // cloudFontListView
            // 
            this.cloudFontListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.cloudFontListView.Location = new Point(0, 41);
            this.cloudFontListView.Name = "cloudFontListView";
            this.cloudFontListView.Size = new Size(848, 368);
            this.cloudFontListView.TabIndex = 4;
            this.cloudFontListView.UploadFontsClickDelegate = null;
            // 
            // FrmFont
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(252, 252, 252);
            this.ClientSize = new Size(848, 409);
            this.Controls.Add(this.topTipsBanner);
            this.Controls.Add(this.titlePanel);
            this.Controls.Add(this.localFontListView);
            this.Controls.Add(this.cloudFontListView);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximumSize = new Size(848, 409);
            this.MinimumSize = new Size(848, 409);
            this.Name = "FrmFont";
            this.Text = "frmFont";
            this.titlePanel.ResumeLayout(false);
            this.pnlTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picDivider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Banner kinds handled by showTips; EXCEED_SERVICE_LIMIT only writes a log line and leaves
        /// the text unchanged.
        /// </summary>
        private enum TipsType
        {
            REFRESH_NOW = 0,
            NETWORK_ERROR = 1,
            EXCEED_SERVICE_LIMIT = 2,
            NO_NEW_RECORD = 3,
            NEW_RECORD = 4,
            SYNC_FINISH = 5,
            SEARCH_NOW = 6,
            NEW_RECORD_CLICK = 7
        }
    }
}
