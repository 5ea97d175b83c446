/*
 * Keeps up to nine recent clips as cards in a flow panel, fed by local clipboard changes, by clips
 * pulled from other devices and by stored clips loaded at start. kPanels is the one ordered card
 * list, oldest first: addClipPanel edits it, and refreshFlowLayoutPanel redraws it newest first,
 * while ClipService holds the matching stored clips. InitializeCustom must run after the form is
 * placed in its FrmCloudApp parent and before clips are loaded or added, because it creates
 * kPanels, the service, the drag controller and the sender. Pull and push callbacks are moved onto
 * the UI thread with BeginInvoke. mLastClip and mLastClipText stop a clip from being added twice,
 * including when this form writes the clipboard itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Reflection;

using Base;
using ClipServices;
using Downloads;

using static CloudClipApplication.Res.Delegates;
using CloudClipApplication.Clip;
using CloudClipApplication.Clip.LocalItem;
using CloudClipApplication.Clip.Cloud;
using CloudClipApplication.Home;
using CloudClipApplication.Clip.NotifyWindow;
using CloudClipApplication.Properties;
using CloudClipApplication.Tools;

namespace CloudClipApplication.EmbedForm
{
    public partial class FrmClips : Form,
        IOnUploaderListener, IOnPushSuccessListener, IClipBoardChanged, IDownloadListener
    {
        /// <summary>
        /// Caps the card list, the number of ids read from disk and the controls kept in flpClips;
        /// a tenth card pushes out the oldest.
        /// </summary>
        private const int MAX_CLIP_COUNT = 9;

        #region 属性

        /// <summary>
        /// Cards in age order: index 0 is the oldest and the last entry is the newest. A camera
        /// entry has no clip behind it.
        /// </summary>
        private List<IClipPanel> kPanels;
        private List<String> idSelected;
        private ClipService clipService;
        private FrmCloudApp pFrm;

        private HomeTabWindow homeTabWindow;
        private ClipWindow clipWindow;
        private ClipCloudWindow mCloudWindow;

        /// <summary>
        /// Raised while setClipboard writes the system clipboard, and read through
        /// getIsSettingSystemBoard.
        /// </summary>
        private bool isSettingSystemBoard = false;
        /// <summary>
        /// The clip last added or last written to the clipboard; meetClipMessage skips a clip equal
        /// to it.
        /// </summary>
        private IClip mLastClip;

        public NotifyWindow mNotifyWindow;
        #endregion

        private ClipSender mSender;
        private Clip.DragController mDragController;

        /// <summary>
        /// Raw clipboard text last accepted, so an unchanged clipboard is ignored. It is cleared
        /// when the clipboard holds no text or all clips are removed.
        /// </summary>
        private string mLastClipText;

        private bool hasNotify9Record;//已经提示过九条记录提示（不再重复显示）

        public FrmClips()
        {
            InitializeComponent();

            //开启双缓冲，避免几个clipitem交错显示
            Type type = flpClips.GetType();
            // DoubleBuffered is protected on Control, so it can only be reached through reflection
            // with NonPublic | Instance.
            PropertyInfo info = type.GetProperty("DoubleBuffered"
                , BindingFlags.NonPublic | BindingFlags.Instance);
            info.SetValue(flpClips, true, null);
        }

        /// <summary>
        /// Reads ParentForm, so it fails unless this form is already hosted in an FrmCloudApp.
        /// </summary>
        public void InitializeCustom()
        {
            btnCloud.setToolTip(Resources.Clip_Cloud_ToolTip);
            btnCloud.setMouseClickHandler(CloudWindowShowHandler);
            btnSendFile.setToolTip(Resources.Send_File_2_Other_Devices);
            btnSendFile.setMouseClickHandler(SendFileButtonClickHandler);
            btnCamera.setToolTip(Resources.Clip_Camera_Panel_Text1);
            btnCamera.setMouseClickHandler(CameraButtonClickHandler);

            this.pFrm = (FrmCloudApp)this.ParentForm;
            // The service shares the parent's connection. This form listens for clip changes and
            // push results, and it also gets download and upload progress through UI listener
            // wrappers.
            this.clipService = new ClipService(pFrm.getServiceConnection());
            clipService.addClipChangeListener(this);
            clipService.AddOnPushSuccessListener(this);
            clipService.getFileManager().AddListener(new ClipDownLoadUiListener(this, this));
            clipService.getClipUploader().addUploaderListener(new ClipUploadUiListener(this, this));

            //Panel初始化
            this.kPanels = new List<IClipPanel>();
            this.idSelected = new List<String>();

            //设置拖拽显示
            this.mDragController = new Clip.DragController(this);
            // Turns on drag and drop for files onto this form.
            this.mDragController.allowDrag(true);

            //管理发送资料
            this.mSender = new ClipSender(this);

            // Moving the parent keeps the translucent layer lined up with the clip window.
            pFrm.LocationChanged += new EventHandler(pFrm_LocationChanged);

            this.VisibleChanged += FrmClips_VisibleChanged;
        }

        #region Public Methods

        /// <summary>
        /// Asks the service for at most MAX_CLIP_COUNT ids and skips any id whose clip can't be
        /// loaded. The flow panel is rebuilt once at the end, not once per clip.
        /// </summary>
        public void BeginLoadDisk()
        {
            foreach (string clipId in clipService.getClipIds(MAX_CLIP_COUNT))
            {
                IClip clip = clipService.getClip(clipId);
                if (clip != null)
                {
                    addClipPanel(clip, false);
                }
            }

            refreshFlowLayoutPanel(null, null);
        }

        /// <summary>
        /// Cuts text to at most two display lines for a preview. A line is broken after every 15th
        /// character by position in the text, and a real newline also counts as a break. The loop
        /// stops at the second break of either kind. Example: 33 letters give 15 letters, newline,
        /// 15 letters, newline, then "..." because the loop stopped at index 29 with characters
        /// left.
        /// </summary>
        private string getFormatedText(string text)
        {
            int n = 0;

            string s = "";
            int i = 0;

            for (i = 0; i < text.Length; i++)
            {
                if (text[i] == '\n')
                {
                    n++;
                    // A second real newline ends the preview before it is appended.
                    if (n == 2) break;
                }

                s += text[i];

                if ((i + 1) % 15 == 0)
                {
                    s += '\n';
                    n++;
                    if (n == 2) break;
                }
            }

            // i is below the length only when the loop broke early, which marks the text as cut.
            if (i < text.Length) s += "...";
            return s;
        }


        /// <summary>
        /// 根据Clip创建相应的面板
        /// </summary>
        /// <param name="srcClip"></param>
        /// <param name="isRemoveCameraPanel"></param>
        public void AddClip(IClip srcClip, bool isRemoveCameraPanel)
        {
            if (srcClip == null)
            {
                return;
            }

            // The service returns the clip it stored; null means nothing was stored, so no card is
            // made.
            IClip newClip = clipService.addClip(srcClip);
            if (newClip != null)
            {
                Log.serial(newClip.GetId());
                // Reuses an existing card with the same id and moves it to the newest position
                // instead of adding a duplicate.
                addClipPanel(newClip, isRemoveCameraPanel);
                refreshFlowLayoutPanel(null, null);
            }
        }

        /// <summary>
        /// Clears the cards, the stored clips and the system clipboard. The empty list hides the
        /// toolbar and the flow panel.
        /// </summary>
        public void RemoveAll()
        {
            kPanels.Clear();
            clipService.removeAllClip();
            refreshFlowLayoutPanel(null, null);
            setClipboard(null);
            // Lets the same text, copied again, be recorded as a new clip.
            mLastClipText = null;

            // Passing false shows the nine-record hint only if it hasn't been shown yet.
            notify9record(false);
        }

        public void removeClip(IClipPanel panel)
        {
            kPanels.Remove(panel);
            // A camera card has no stored clip, so only the card is dropped.
            if (!panel.getPanelType().Equals(ClipPanelFactory.PanelType.CameraPanel))
            {
                clipService.removeClip(panel.getClip().GetId());
            }
            refreshFlowLayoutPanel(null, null);
        }

        public IClipPanel findPanel(string clipId)
        {
            int count = kPanels.Count;
            for (int i = 0; i < count; i++)
            {
                // Camera cards are made without a clip, so the type check must come before getClip
                // is read.
                if (!kPanels[i].getPanelType().Equals(ClipPanelFactory.PanelType.CameraPanel)
                        && kPanels[i].getClip().GetId().Equals(clipId))
                {
                    return kPanels[i];
                }
            }
            return null;
        }

        #endregion

        #region 核心功能

        /// <summary>
        /// With a clip, finds its card by id. With null, finds the camera card. A card that is
        /// found moves to the end of kPanels and becomes the newest. Any other case makes a new
        /// card through ClipPanelFactory and appends it. The list is then cut back to
        /// MAX_CLIP_COUNT from the oldest end. The caller must still refresh the view.
        /// </summary>
        private IClipPanel addClipPanel(IClip newClip, bool isRemoveCameraPanel)
        {
            IClipPanel typePanel = null;
            if (newClip != null)
            {
                for (int i = 0; i < kPanels.Count; i++)
                {
                    if (!kPanels[i].getPanelType().Equals(ClipPanelFactory.PanelType.CameraPanel)
                        && kPanels[i].getClip().GetId().Equals(newClip.GetId()))
                    {
                        typePanel = kPanels[i];

                        kPanels.RemoveAt(i);
                        kPanels.Add(typePanel);
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < kPanels.Count; i++)
                {
                    if (kPanels[i].getPanelType().Equals(ClipPanelFactory.PanelType.CameraPanel))
                    {
                        typePanel = kPanels[i];

                        kPanels.RemoveAt(i);
                        kPanels.Add(typePanel);
                        break;
                    }
                }
            }

            //移除拍照面板
            if (isRemoveCameraPanel)
            {
                for (int i = 0; i < kPanels.Count; i++)
                {
                    if (kPanels[i].getPanelType().Equals(ClipPanelFactory.PanelType.CameraPanel))
                    {
                        kPanels.RemoveAt(i);
                        break;
                    }
                }
            }

            if (typePanel == null)
            {
                if (newClip != null)
                {
                    // File clips get a file card, all others a text card.
                    typePanel = ClipPanelFactory.create(this, newClip, 
                        newClip.isFile() ? ClipPanelFactory.PanelType.FilePanel : ClipPanelFactory.PanelType.TextPanel);
                }
                else
                {
                    typePanel = ClipPanelFactory.create(this, null, ClipPanelFactory.PanelType.CameraPanel);
                }
                kPanels.Add(typePanel);
            }

            // Example: nine cards plus a new tenth clip give a count of 10, so index 0, the
            // oldest, is removed.
            while (kPanels.Count > MAX_CLIP_COUNT)
            {
                kPanels.RemoveAt(0);
            }

            return typePanel;
        }

        #endregion

        #region 视图层

        /// <summary>
        /// Three modes: add or raise one card to the front, remove one card, or, when both are
        /// null, rebuild everything from kPanels. An empty kPanels hides the toolbar and the strip
        /// whatever is passed.
        /// </summary>
        private void refreshFlowLayoutPanel(IClipPanel addPanel, IClipPanel removePanel)
        {
            int numToShow = kPanels.Count;
            if (numToShow == 0)
            {
                this.pnlToolTip.Visible = false;
                this.flpClips.Visible = false;
                this.flpClips.Controls.Clear();
                return;
            }

            this.pnlToolTip.Visible = true;
            this.flpClips.Visible = true;

            if (addPanel != null)
            {
                if (!this.flpClips.Controls.Contains((Control)addPanel))
                {
                    // Keeps the strip at MAX_CLIP_COUNT by dropping the last control, which is the
                    // oldest shown card.
                    if (this.flpClips.Controls.Count >= MAX_CLIP_COUNT)
                    {
                        this.flpClips.Controls.RemoveAt(this.flpClips.Controls.Count - 1);
                    }
                    this.flpClips.Controls.Add((Control)addPanel);
                }
                // Index 0 is the first place in the flow, so the card shows as the newest.
                this.flpClips.Controls.SetChildIndex((Control)addPanel, 0);
            }
            else if (removePanel != null)
            {
                this.flpClips.Controls.Remove((Control)removePanel);
            }
            else
            {
                this.flpClips.Controls.Clear();
                
                // Added from the end of kPanels backwards, so the newest card comes first in the
                // flow.
                for (int i = numToShow - 1; i >= 0; i--)
                {
                    this.flpClips.Controls.Add((Control)kPanels[i]);
                }
            }
        }

        public void SaveToDisk()
        {
            clipService.UnloadLocalClips();
        }

        #endregion

        /// <summary>
        /// May be called from a non-UI thread; it then reposts itself with BeginInvoke and returns.
        /// </summary>
        public void updateToolTip()
        {
            if (InvokeRequired)
            {
                Action action = new Action(updateToolTip);
                this.BeginInvoke(action);
                return;
            }

            pnlToolTip.Visible = true;

            // The text follows the parent's clip-listening setting.
            string text = pFrm.getSetting().ClipSetting_clipOpen
                ? Resources.Start_Clip_Listener
                : Resources.Had_Stop_Clip_Listener;

            lttClipTip.notifyText(text);
        }

        /// <summary>
        /// File clips have no preview text, so the nine-record hint is shown in their place.
        /// </summary>
        public void notifyUiClipChanged(IClip clip)
        {
            if (clip == null) return;

            this.pnlToolTip.Visible = true;
            if (clip.isFile())
            {
                notify9record(true);
                return;
            }

            lttClipTip.notifyClipText(clip.getFormatedClipText());
        }


        public void notifyUiClipChanged()
        {
            // An empty clipboard (no owner) gives no data object.
            IDataObject dataObj = Clipboard.GetDataObject();
            if (dataObj != null && (dataObj.GetDataPresent(DataFormats.Text)
                      || dataObj.GetDataPresent(DataFormats.OemText)))
            {
                String s = (string)dataObj.GetData(DataFormats.Text);
                IClip clip = ClipFactory.getClip(s);

                notifyUiClipChanged(clip);
            }
            else
            {
                notify9record(true);
            }
        }

        /// <summary>
        /// mushShow forces the hint. Otherwise it is shown only once, until the flag is set.
        /// </summary>
        public void notify9record(bool mushShow)
        {
            if (mushShow || !hasNotify9Record)
            {
                this.pnlToolTip.Visible = true;
                this.lttClipTip.notifyText(Resources.Keep_Last_9_Record);
                hasNotify9Record = true;
            }
        }

        public void setSystemClipAndNotify(IClip clip)
        {
            // Writing the clipboard first sets mLastClip, so the clipboard change this causes is
            // not added again by meetClipMessage.
            setClipboard(clip);
            notifyUiClipChanged(clip);
        }
        #region IDataPullListener 成员

        /// <summary>
        /// Runs on the caller's thread and moves the work to the UI thread without waiting.
        /// </summary>
        public void onPullClip(IClip clip)
        {
            SimplePullClipAction action = new SimplePullClipAction(_onPullClip);
            BeginInvoke(action, clip);
        }

        /// <summary>
        /// A clip pushed from another device: shown in the notify window, kept unless its card is
        /// already here, and put on the system clipboard.
        /// </summary>
        private void _onPullClip(IClip clip)
        {
            // The notify window is created on first use.
            getNotifyWindow().show(clip);

            // 过滤掉重复的回推
            if (findPanel(clip.GetId()) == null)
            {
                // true removes a waiting camera card, so the pulled clip takes its place.
                AddClip(clip, true);
            }

            setSystemClipAndNotify(clip);
        }


        #endregion

        #region IOnClipPushedListener 成员

        /// <summary>
        /// Moved to the UI thread because it touches the cloud window.
        /// </summary>
        public void onPushSuccess(RequestPushResult result, IClip clip)
        {
            Del_OnPushSuccess action = new Del_OnPushSuccess(_onPushSuccess);
            BeginInvoke(action, result, clip);
        }


        private delegate void Del_OnPushSuccess(RequestPushResult result, IClip clip);

        /// <summary>
        /// 推送成功后加入云端记录
        /// </summary>
        /// <param name="result"></param>
        /// <param name="clip"></param>
        private void _onPushSuccess(RequestPushResult result, IClip clip)
        {
            addClip2CloudWindow(clip);
        }

        #endregion

        #region 云端加入记录
        /// <summary>
        /// 加入云端记录，云端窗口可见时刷新
        /// </summary>
        /// <param name="clip"></param>
        private void addClip2CloudWindow(IClip clip)
        {
            // The history is always updated, but the window list is refreshed only while it is
            // visible.
            CloudClipList mCloudClipHistoryRecord = clipService.getCloud();
            mCloudClipHistoryRecord.addHistory(clip);

            if (mCloudWindow != null && mCloudWindow.Visible)
            {
                mCloudWindow.updateClips(mCloudClipHistoryRecord.getClips());
            }
        }

        /// <summary>
        /// 是否有弹出窗口正在显示
        /// </summary>
        public bool IsShowingWindow
        {
            get
            {
                // True while either the home tab window or the cloud window is shown.
                return (this.homeTabWindow != null && this.homeTabWindow.Visible) 
                    || (this.mCloudWindow!=null && mCloudWindow.Visible);
            }
        }
        #endregion

        #region 操作面板

        /// <summary>
        /// Reuses the detail window until it is disposed. The VisibleChanged handler is attached
        /// only when a new window is made, so it isn't attached twice.
        /// </summary>
        internal void showClipWindow(IClipPanel clip)
        {
            if (clipWindow == null || this.clipWindow.IsDisposed)
            {
                this.clipWindow = new ClipWindow();
                clipWindow.VisibleChanged += new EventHandler(clipWindow_VisibleChanged);
            }
            // The card's place in kPanels is passed along as its layout index.
            this.clipWindow.init(this, clip.getClip(), kPanels.IndexOf(clip));

            showClipWindow();
        }

        private void updateClipWindowPosition()
        {
            if(mTranslucentLayerTool != null)
            {
                mTranslucentLayerTool.updatePosition();
            }
        }

        private void showClipWindow()
        {
            if (clipWindow == null || clipWindow.IsDisposed)
            {
                return;
            }

            int n = clipWindow.ClipLayoutIndex;
            Point p = kPanels.ElementAt(n).Location;
            int h = kPanels.ElementAt(n).Height;
            
            // Centred over the flow panel, in this form's client coordinates.
            clipWindow.Location = new Point((
                flpClips.Width - clipWindow.Width) / 2,
                (flpClips.Height - clipWindow.Height) / 2);
            clipWindow.Visible = true;

            // Added as a child control so it floats above the cards. clipWindow_VisibleChanged
            // removes it again on hide.
            this.Controls.Add(clipWindow);
            clipWindow.BringToFront();

            // The bottom buttons are hidden while the detail window is open and are shown again in
            // clipWindow_VisibleChanged.
            this.btnCloud.Visible = false;
            this.btnSendFile.Visible = false;
            this.btnCamera.Visible = false;

            showTranslucentLayerIfNeed();
        }

        void pFrm_LocationChanged(object sender, EventArgs e)
        {
            updateClipWindowPosition();
        }

        private void SendFileButtonClickHandler(Object sender, MouseEventArgs e)
        {
            // Only the left mouse button acts, here and in the other button handlers.
            if (e.Button != MouseButtons.Left)
                return;

            this.mDragController.openFileDialog();
        }

        private void CameraButtonClickHandler(Object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // The camera flow needs a network. Without one only a toast is shown and no
            // placeholder card is added.
            if (NetworkUtil.IsNetworkAvailable())
            {
                // A null clip adds or raises the camera placeholder card.
                addClipPanel(null, false);
                refreshFlowLayoutPanel(null, null);
                mSender.BeginNotifyCamera();
            }
            else
            {
                Toast.Show(this, Resources.No_Network);
            }
        }

        private void CloudWindowShowHandler(Object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // Made once and then reused. Losing focus only hides it, so it keeps its state between
            // opens.
            if (this.mCloudWindow == null)
            {
                mCloudWindow = new ClipCloudWindow(this);

                this.mCloudWindow.StartPosition = FormStartPosition.Manual;
                mCloudWindow.Deactivate += CloudWindow_Deactivate;
            }

            // Shown against the cloud button.
            this.mCloudWindow.show(this.btnCloud);
        }

        private void homeTabWindow_Deactivate(Object sender, EventArgs e)
        {
            if (this.homeTabWindow != null)
            {
                // Unlike the cloud window, this window is disposed and dropped when it loses
                // focus.
                this.homeTabWindow.Close();
                this.homeTabWindow.Dispose();
                this.homeTabWindow = null;
            }

            updateSendButtonsState();
        }

        private void CloudWindow_Deactivate(Object sender, EventArgs e)
        {
            if (this.mCloudWindow != null)
            {
                this.mCloudWindow.Visible = false;
            }

            updateSendButtonsState();
        }

        public void updateSendButtonsState()
        {
            for (int i = 0; i < kPanels.Count; i++)
            {
                IClipPanel clip = kPanels.ElementAt(i);
                // Resets the border state of every card.
                clip.updateBorderState(true);
            }
        }

        void translucentLayer_MouseClick(object sender, MouseEventArgs e)
        {
            // A single click outside closes the detail window, but not while it is being edited.
            if (e.Button == MouseButtons.Left
                && this.clipWindow != null
                    && !this.clipWindow.isEditing())
            {
                this.clipWindow.Hide();
            }
        }

        void translucentLayer_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left
                    && this.clipWindow != null)
            {
                // A double click commits any edit before closing.
                this.clipWindow.editDone();
                this.clipWindow.Hide();
            }
        }

        void clipWindow_VisibleChanged(object sender, EventArgs e)
        {
            // Runs on hide only: it restores the buttons and the layer and takes the window out of
            // this form's controls.
            if (!this.clipWindow.Visible)
            {
                this.btnCloud.Visible = true;
                this.btnSendFile.Visible = true;
                this.btnCamera.Visible = true;

                hideTranslucentLayer();

                this.Controls.Remove(clipWindow);
            }
        }

        #endregion

        #region 剪贴板监听

        /// <summary>
        /// 
        ///  延迟读取系统的剪贴板
        /// 
        /// </summary>
        public void meetClipMessage_Delay()
        {
            // Reads the clipboard 100 ms later on this form, not straight away.
            Action action = new Action(meetClipMessage);
            DelayTimer.run(this, action, 100);
        }

        public void meetClipMessage()
        {
            IDataObject dataObj = Clipboard.GetDataObject();

            if (dataObj != null && (dataObj.GetDataPresent(DataFormats.Text)
                      || dataObj.GetDataPresent(DataFormats.OemText)))
            {
                String text = (string)dataObj.GetData(DataFormats.Text);
                // Empty text and a lone CRLF are not recorded.
                if (text == null || text.Length == 0 || text.Equals("\r\n"))
                {
                    return;
                }

                // The clipboard can report a change while the text stays the same; unchanged text
                // is ignored.
                if (mLastClipText != null && text.Equals(mLastClipText))
                {
                    return;
                }

                IClip clip = ClipFactory.getClip(text);

                // mLastClip is still the previous clip at this point, so the equality check inside
                // compares against the previous entry.
                meetClipMessage(clip, true);

                this.mLastClip = clip;
                this.mLastClipText = text;
            }
            else
            {
                // Non-text content shows the hint and clears the last text, so copying the same
                // text again later counts as new.
                notify9record(true);
                mLastClipText = null;
            }
        }

        /**
         *  
         *  加入剪贴记录
         */
        public void meetClipMessage(IClip clip, Boolean notifyUi)
        {
            //不处理与上次相同的Clip
            if (this.mLastClip != null && clip != null)
            {
                // isEquals compares clip content, not only the reference.
                if (this.mLastClip.isEquals(clip))
                {
                    return;
                }
            }

            if (clip != null)
            {
                // true removes a waiting camera card.
                AddClip(clip, true);
                if (notifyUi)
                {
                    notifyUiClipChanged(clip);
                }
            }
        }

        /// <summary>
        /// 设置系统粘贴板中的内容
        /// </summary>
        /// <param name="clip"></param>
        private void setClipboard(IClip clip)
        {
            // Other code can read this flag through getIsSettingSystemBoard while the write is
            // under way.
            isSettingSystemBoard = true;

            try
            {
                DataFormats.GetFormat("IClip");
                DataObject dataObject = new DataObject("IClip", clip);
                Clipboard.SetDataObject(dataObject);
                // Recording the clip here lets meetClipMessage ignore the change event that this
                // write raises.
                this.mLastClip = clip;

                if (clip == null)
                {
                    Clipboard.SetText("");
                }
                else
                {
                    if (clip.isFile())
                    {
                        // File clips go on the clipboard as a drop list holding their local file
                        // path.
                        Clipboard.SetFileDropList(new StringCollection()
                        {
                            ClipUtils.getLocalFilePath(clip)
                        });
                    }
                    else
                    {
                        // Text clips keep their body in the message map under ClipConstants.TEXT.
                        string text = clip.getMessage()[ClipConstants.TEXT];

                        // Written as an object: under Mono, SetText marks the string formats as serialized
                        // data, and reading fails once the next owner (xclip) answers them with plain text.
                        Clipboard.SetDataObject(text);
                    }
                }
            }
            catch
            {
                // Clipboard calls can throw, for example when another process holds the clipboard;
                // the error is logged and the method goes on.
                Log.serial("meet error when set Clipboard text");
            }

            Action action = new Action(setSettingSystemBoardFalse);
            // Schedules a second reset of the flag 100 ms later through
            // setSettingSystemBoardFalse.
            DelayTimer.run(this, action, 100);

            isSettingSystemBoard = false;
        }

        /// <summary>
        /// Callback for the delayed reset scheduled in setClipboard.
        /// </summary>
        private void setSettingSystemBoardFalse()
        {
            this.isSettingSystemBoard = false;
        }

        public bool getIsSettingSystemBoard()
        {
            return isSettingSystemBoard;
        }
        #endregion

        #region 文件远程下载、上传

        /// <summary>
        /// 下载完成
        /// </summary>
        /// <param name="clip"></param>
        public void onDownloadDone(IDownloadItem clip)
        {
            // The local card and the cloud window entry, if open, are both updated by id.
            IClipPanel panel = findPanel(clip.GetId());
            if (panel != null
                && panel is FileClipPanel)
            {
                FileClipPanel itemFile = (FileClipPanel)panel;
                itemFile.onCompleted();
            }

            if (mCloudWindow != null && mCloudWindow.Visible)
            {
                ClipCloudItem itemCloud = mCloudWindow.findPanel(clip.GetId());
                // Only a visible file item in the cloud entry is updated.
                if (itemCloud != null
                    && itemCloud.getFileItem().Visible)
                {
                    itemCloud.getFileItem().onCompleted();
                }
            }
        }

        public void onDownloadFailed(Downloader.DownloadError type, IDownloadItem clip)
        {
            // A failure ends the loading state of both cards, the same as a success does.
            IClipPanel panel = findPanel(clip.GetId());
            if (panel != null
                && panel is FileClipPanel)
            {
                FileClipPanel itemFile = (FileClipPanel)panel;
                itemFile.onCompleted();
            }

            if (mCloudWindow != null && mCloudWindow.Visible)
            {
                ClipCloudItem itemCloud = mCloudWindow.findPanel(clip.GetId());
                if (itemCloud != null
                    && itemCloud.getFileItem().Visible)
                {
                    itemCloud.getFileItem().onCompleted();
                }

                // A visible cloud window is hidden before the error toast.
                mCloudWindow.Hide();
            }

            // NotFound gets the expired-file message; every other error gets the general failure
            // message.
            if(type == Downloader.DownloadError.NotFound)
            {
                Toast.Show(this, Resources.File_Has_Expired, CloudClipApplication.Properties.Resources.message_box_error);
            }
            else
            {
                Toast.Show(this, Resources.Download_Failed, CloudClipApplication.Properties.Resources.message_box_error);
            }
        }

        /// <summary>
        /// Forwards the progress value unchanged to the local card and to the visible cloud entry.
        /// </summary>
        public void onDownloadIng(IDownloadItem clip, float precent)
        {
            IClipPanel panel = findPanel(clip.GetId());
            if (panel != null
                && panel is FileClipPanel)
            {

                FileClipPanel itemFile = (FileClipPanel)panel;
                itemFile.setProgress(precent);
            }


            if (mCloudWindow != null && mCloudWindow.Visible)
            {
                ClipCloudItem itemCloud = mCloudWindow.findPanel(clip.GetId());
                if (itemCloud != null
                    && itemCloud.getFileItem().Visible)
                {
                    itemCloud.getFileItem().setProgress(precent);
                }
            }
        }

        public void onDownloadCancel(IDownloadItem clip)
        {
            IClipPanel panel = findPanel(clip.GetId());
            if (panel != null
                && panel is FileClipPanel)
            {

                FileClipPanel itemFile = (FileClipPanel)panel;
                itemFile.onCompleted();
            }

            // Unlike the other download callbacks, this one does not need the cloud window to be
            // visible; it checks whether the item is loading.
            if (mCloudWindow != null)
            {
                ClipCloudItem itemCloud = mCloudWindow.findPanel(clip.GetId());
                if (itemCloud != null
                && itemCloud.getFileItem().isLoading())
                {
                    itemCloud.getFileItem().onCompleted();
                }
            }

        }

        public ClipService getClipService()
        {
            return clipService;
        }

        /// <summary>
        /// Upload progress updates only the local card.
        /// </summary>
        public void onUploaderIng(string clipId, float precent)
        {
            IClipPanel panel = findPanel(clipId);
            if (panel != null
                && panel is FileClipPanel)
            {
                FileClipPanel itemFile = (FileClipPanel)panel;
                itemFile.setProgress(precent);
            }
        }

        /// <summary>
        /// Forwarded to the drag controller, which owns this value.
        /// </summary>
        public string FileSendByRightButton
        {
            get { return this.mDragController.FileSendByRightButton; }
            set { this.mDragController.FileSendByRightButton = value; }
        }

        /// <summary>
        /// Delegates to the drag controller.
        /// </summary>
        public void checkNeedSendFile()
        {
            mDragController.checkNeedSendFile();
        }

        #endregion

        #region 发送文件
        /**
         * 如果剪贴板中有带文件的Clip，则发送该文件
         * 
         *  此方法供按钮调用
         */
        public void BeginSendClip(IClip mClip)
        {
            // Sends without the notify window.
            mSender.BeginSendClip(mClip, false);
        }

        public void BeginSendClip(IClip mClip, bool needNotifyWindow)
        {
            mSender.BeginSendClip(mClip, needNotifyWindow);
        }

        public bool IsSending
        {
            get
            {
                return this.mSender.IsSending;
            }
        }

        public ClipSender getSender()
        {
            return mSender;
        }

        /// <summary>
        /// 得到通知窗口
        /// </summary>
        /// <returns></returns>
        public NotifyWindow getNotifyWindow()
        {
            // Made on first use and reused after that.
            if (mNotifyWindow == null)
            {
                mNotifyWindow = new NotifyWindow();
            }

            return mNotifyWindow;
        }

        #endregion

        #region 其它

        public FrmCloudApp getApp()
        {
            return pFrm;
        }

        public ClipSender ClipSender
        {
            get { return mSender; }
        }

        public Control getCloudButton()
        {
            return btnCloud;
        }

        /// <summary>
        /// On reconnect the tooltip text is refreshed. When the connection is lost, loading cards
        /// are stopped after a delay.
        /// </summary>
        public void onConnectionChanged()
        {
            if (clipService.getConnection().isNetworkConnected())
            {
                updateToolTip();
            }
            else
            {
                //立即执行时部分动画未执行结束
                Action action = new Action(cancelAllLoadingPanel);
                DelayTimer.run(this, action, 100);
            }
        }

        private void cancelAllLoadingPanel()
        {
            // The count is read once before the loop; the loop itself does not change kPanels.
            for(int i=kPanels.Count,j=0;j<i;j++)
            {
                if(kPanels.ElementAt(j) is FileClipPanel)
                {
                    FileClipPanel panel = (FileClipPanel)kPanels.ElementAt(j);
                    // Only cards still loading are moved to their finished state.
                    if(panel.isLoading())
                    {
                        panel.onCompleted();
                    }
                }
            }

            if (mCloudWindow != null)
            {
                // The cloud window's items are reset as well, even while it is hidden.
                mCloudWindow.cancelAllLoadingPanel();
            }
        }

        public ClipWindow getClipWindow()
        {
            return this.clipWindow;
        }

        #endregion

        /// <summary>
        /// Made on first need in showTranslucentLayerIfNeed and reused after that.
        /// </summary>
        private ClipTranslucentLayerTool mTranslucentLayerTool;

        /// <summary>
        /// Does nothing if the layer was never created.
        /// </summary>
        public void hideTranslucentLayer()
        {
            if (mTranslucentLayerTool != null)
            {
                mTranslucentLayerTool.hide();
            }
        }

        public void showTranslucentLayerIfNeed()
        {
            //只有当本窗体和详情窗体都可见的时候才需要显示半透明窗口
            if (clipWindow != null
                    && clipWindow.Visible)
            {
                if (mTranslucentLayerTool == null)
                {
                    mTranslucentLayerTool = new ClipTranslucentLayerTool(this);
                }
                mTranslucentLayerTool.show();
            }
        }

        /// <summary>
        /// The layer follows this form's visibility, and showing it again still requires the detail
        /// window to be open.
        /// </summary>
        private void FrmClips_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                showTranslucentLayerIfNeed();
            }
            else
            {
                hideTranslucentLayer();
            }
        }

        /// <summary>
        /// Entering the card area resets every card's border state.
        /// </summary>
        private void flpClips_MouseEnter(object sender, EventArgs e)
        {
            updateSendButtonsState();
        }
    }
}
