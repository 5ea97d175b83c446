/*
 * A UserControl card that shows one history record in the history window: a shortened file name, a
 * local date, an optional summary and thumbnail, and hover-only star and delete buttons. Callers
 * hand it a record through initial, which resets the layout and then fills the view from
 * mDocumentSummary, the state every handler reads afterwards. Clicks on the labels or thumbnail
 * open the file. The buttons star or delete the record through the HistoryRecordDataSource
 * singleton. Mouse events switch the strokeFrame border between normal, enter and press. The
 * owning FrmHistory and HistoryRecordListView are looked up from ParentForm and Parent on first
 * use and then cached.
 */
using BaseUI;
using CloudClipApplication.EmbedForm;
using CloudClipApplication.HistoryRecord.src;
using CloudClipApplication.HistoryRecord.src.entity;
using CloudClipApplication.Properties;
using CloudClipApplication.Tools;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CloudClipApplication.DialogForm;

namespace CloudClipApplication.HistoryRecord
{
    public class HistoryRecordItem : UserControl
    {
        
        /// <summary>
        /// Also used as this control's Name in InitializeComponent, and updateControlImage compares
        /// against that Name, so changing Name elsewhere turns off the border feedback.
        /// </summary>
        private const string TAG = "HistoryRecordItem";
        /// <summary>
        /// Limit on the name as measured by StringUtil.ByteLength; longer names are shortened in
        /// initialView.
        /// </summary>
        private const int nameMaxLength = 17;
        private enum EventType {mouseEnter, mouseLeave, mouseDown, mouseUp};
        /// <summary>
        /// The record currently shown; initialView and every click handler read it, so initial must
        /// run before the control is used.
        /// </summary>
        private IDocumentSummary mDocumentSummary;
        private static Color normalColor = Color.FromArgb(217,220,225);
        private static Color enterColor = Color.FromArgb(52,168,243);
        private static Color pressColor = Color.FromArgb(35,133,197);
        private HistoryRecordListView mHistoryRecordListView;
        private FrmHistory mFrmHistory;
        /// <summary>
        /// Each array holds three shades; initialView sets BackColor from entry 0. strokeColor
        /// lists normal, enter and press in that order, reusing the static colors above.
        /// </summary>
        private Color[] starButtonNormalColor = new Color[] { Color.FromArgb(52, 168, 241), Color.FromArgb(85, 185, 247), Color.FromArgb(36, 152, 227)},
                       starButtonSelectedColor = new Color[]{ Color.FromArgb(249,177,77),Color.FromArgb(251,193,111),Color.FromArgb(238,169,68)},
                       strokeColor = new Color[]{normalColor,enterColor,pressColor};

        /// <summary>
        /// Undoes whatever the previous initialView hid or re-docked, so the same control can be
        /// filled again for another record without keeping the last record's layout or thumbnail.
        /// </summary>
        private void recoverSize()
        {
            thumbnailPanel.Visible = true;
            summary.Visible = true;
            starButton.Visible = false;
            deleteButton.Visible = false;
            summary.Dock = DockStyle.Left;
            thumbnailPanel.Dock = DockStyle.Fill;

            thumbnail.Image = Resources.history_record_listview_item_default_small_thumbnail;
        }
        public HistoryRecordItem()
        {
            InitializeComponent();
            // KImageButton clicks are wired here in code rather than in InitializeComponent.
            starButton.setMouseClickHandler(new MouseEventHandler(starButton_Click));
            deleteButton.setMouseClickHandler(new MouseEventHandler(deleteButton_Click));
        }

        /// <summary>
        /// Order matters: the layout is reset before the new record is stored and drawn.
        /// </summary>
        public void initial(IDocumentSummary documentSummary)
        {
            recoverSize();
            mDocumentSummary = documentSummary;
            initialView();
        }

        public void initialView()
        {
            string finalName = mDocumentSummary.Name;
            // For an over-long name, the first 9 units of the full name, an ellipsis, the last 4
            // units of the base name and the file type are kept. For a base name measuring 20, the
            // tail starts at offset 16.
            if (StringUtil.ByteLength(finalName) > nameMaxLength)
            {
                string fileNameWithoutExtension = Tools.StringUtil.getFileNameWithoutExtension(finalName);
                int fileNameLen = StringUtil.ByteLength(fileNameWithoutExtension);
                finalName = StringUtil.CharToByte(finalName, 0, 9) + "..." + StringUtil.CharToByte(fileNameWithoutExtension, fileNameLen - 4, 4)
                    + StringUtil.getFileType(finalName);
            }
            name.Text = finalName;
            if (App.getLang().Equals("zh-CN"))
            {
                // Date holds UTC ticks, shown as the local date. The zh-CN
                // UI gets year-first dates and every other language gets month/day/year.
                date.Text = new DateTime(mDocumentSummary.Date).ToLocalTime().ToString("yyyy-MM-dd");
            }
            else
            {
                date.Text = new DateTime(mDocumentSummary.Date).ToLocalTime().ToString("MM/dd/yyyy");
            }

            // May be null, which picks one of the four layouts below together with SummaryText.
            Bitmap thumbnailBitmap = HistoryRecordDataSource.instance().getHistoryRecordThumbBitmap(mDocumentSummary);
                
                
            if (mDocumentSummary.SummaryText == null & thumbnailBitmap == null)
            {//不显示摘要和缩略图

                // The thumbnail panel stays docked to Fill and shows the default image set by
                // recoverSize.
                summary.Visible = false;
            }
            else if (mDocumentSummary.SummaryText != null & thumbnailBitmap == null)
            {//只显示摘要
                thumbnailPanel.Visible = false;
                summary.Dock = DockStyle.Fill;
                summary.Text = mDocumentSummary.SummaryText;
            }
            else if (mDocumentSummary.SummaryText == null & thumbnailBitmap != null)
            {//显示缩略图,不显示摘要
                summary.Visible = false;
                thumbnail.Image = thumbnailBitmap;
            }
            else if (mDocumentSummary.SummaryText != null & thumbnailBitmap != null)
            {//显示缩略图和摘要
                summary.Dock = DockStyle.Left;
                thumbnailPanel.Visible = true;

                summary.Text = mDocumentSummary.SummaryText;
                thumbnail.Image = thumbnailBitmap;
            }


            // The star colors follow the stored starred flag, so a reused control does not keep
            // the previous record's star color.
            if (HistoryRecordDataSource.instance().isStarredRecord(mDocumentSummary.FileUri))
            {
                starButton.BackColors = this.starButtonSelectedColor;
                starButton.BackColor = this.starButtonSelectedColor[0];
            }
            else
            {
                starButton.BackColors = this.starButtonNormalColor;
                starButton.BackColor = this.starButtonNormalColor[0];
            }
            this.strokeFrame.StrokeColors = this.strokeColor;
        } 
        /// <summary>
        /// Toggles the starred flag in the data source and swaps the button's color set to match.
        /// </summary>
        private void starButton_Click(object sender, EventArgs e)
        {
            if (HistoryRecordDataSource.instance().isStarredRecord(mDocumentSummary.FileUri))
            {
                HistoryRecordDataSource.instance().setHistoryRecordStarred(mDocumentSummary.FileUri, false);
                starButton.BackColors = starButtonNormalColor;
            }
            else
            {
                try
                {
                    HistoryRecordDataSource.instance().setHistoryRecordStarred(mDocumentSummary.FileUri, true);
                    starButton.BackColors = this.starButtonSelectedColor;
                }
                catch (CloudHistory.StarredRecordsSizeLimitExceededException)
                {
                    if (mFrmHistory == null)
                    {
                        mFrmHistory = this.ParentForm as FrmHistory;
                    }
                    mFrmHistory.showLimitTips(true);
                }
            }
            
        }
        /// <summary>
        /// Acts only when the user confirms in the dialog.
        /// </summary>
        private void deleteButton_Click(object sender, EventArgs e)
        {
            FrmConfirm confirmFrom = new FrmConfirm
            {
                Title = Resources.history_record_tips_warning,
                Message = Resources.history_record_tips_delete
            };
            DialogResult comfirmRes = confirmFrom.ShowDialog();
            if (comfirmRes.Equals(DialogResult.OK))
            {
                if (mFrmHistory == null)
                {
                    mFrmHistory = this.ParentForm as FrmHistory;
                }
                if (mFrmHistory.CurrentTab.Equals(FrmHistory.TabType.StarTab))
                {//收藏库
                    // On the star tab, deleting only removes the star, and the parent list is
                    // refreshed so the item leaves that tab.
                    HistoryRecordDataSource.instance().setHistoryRecordStarred(mDocumentSummary.FileUri, false);
                    mFrmHistory.refreshList();
                }
                else if (mFrmHistory.CurrentTab.Equals(FrmHistory.TabType.RecordTab))
                {
                    // On the record tab, the cloud record is found by its local path and deleted
                    // by id; a path with no matching record does nothing.
                    string path = HistoryRecordDataSource.instance().uriToPath(mDocumentSummary.FileUri);
                    CloudHistory.CloudHistoryRecord history = HistoryRecordDataSource.instance().getCloudHistoryManager().findRecordByPath(path);
                    if (history != null)
                    {
                        HistoryRecordDataSource.instance().getCloudHistoryManager().deleteRecord(history.getId());
                    }
                }
            }      
        }

        /// <summary>
        /// Only the left button opens. A missing record, a missing URI or a path that no longer
        /// exists on disk shows the same open-failed toast.
        /// </summary>
        private void file_Click(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {//点击打开
                if (mDocumentSummary == null || mDocumentSummary.FileUri == null)
                {//打开失败
                    Toast.Show(this.ParentForm, Resources.history_record_tips_open_failed);
                    return;
                }
                string fileUri = mDocumentSummary.FileUri;
                string path = HistoryRecordDataSource.instance().uriToPath(fileUri);
                if (File.Exists(path))
                {
                    Tools.Shell.Open(path);
                }
                else
                {
                    Toast.Show(this.ParentForm, Resources.history_record_tips_open_failed);
                }
            }
        }

        /// <summary>
        /// Hides the buttons and resets the border to normal. whitePanel_MouseEnter asks the list
        /// view to apply this to the other items, so only the hovered card shows its buttons.
        /// </summary>
        public void dismissSelected()
        {
            if (starButton.Visible || deleteButton.Visible)
            {//上一个item没有移动鼠使它的离开事件被触发并却恢复到原有状态
                starButton.Visible = false;
                deleteButton.Visible = false;
            }
            updateControlImage(EventType.mouseLeave, this);
        }

        /// <summary>
        /// Setting this only replaces the stored record; the labels change only when initialView or
        /// initial runs.
        /// </summary>
        public IDocumentSummary MDocumentSummary
        {
            set
            {
                this.mDocumentSummary = value;
            }
            get
            {
                return this.mDocumentSummary;
            }
        }

        /// <summary>
        /// Every handler passes this as sender, so the Name check passes as long as Name is still
        /// TAG.
        /// </summary>
        private void updateControlImage(EventType type, Object sender)
        {
            if (sender is Control)
            {
                string ctrlName = ((Control)sender).Name;
                if (ctrlName.Equals(this.Name))
                {
                    switchBackground(type);
                }
            }
        }

        /// <summary>
        /// Mouse up and mouse leave both return the border to normal; enter and down select the
        /// enter and press states.
        /// </summary>
        private void switchBackground(EventType type)
        {
            if (type.Equals(EventType.mouseEnter))
            {
                this.strokeFrame.setStrokeState(StrokeFrame.StrokeState.enter);
            }
            else if (type.Equals(EventType.mouseUp) || type.Equals(EventType.mouseLeave))
            {
                this.strokeFrame.setStrokeState(StrokeFrame.StrokeState.normal);
            }
            else if (type.Equals(EventType.mouseDown))
            {
                this.strokeFrame.setStrokeState(StrokeFrame.StrokeState.press);
            }

        }

        /// <summary>
        /// The name, date, summary and thumbnail all share these handlers, so the card reacts the
        /// same wherever the pointer is.
        /// </summary>
        private void whitePanel_MouseDown(object sender, MouseEventArgs e)
        {
            updateControlImage(EventType.mouseDown, this);
        }

        private void whitePanel_MouseEnter(object sender, EventArgs e)
        {
            updateControlImage(EventType.mouseEnter, this);
            if (!starButton.Visible || !deleteButton.Visible)
            {
                starButton.Visible = true;
                deleteButton.Visible = true;
            }
            
            // The parent is assumed to be a HistoryRecordListView; it is cached after the first
            // hover.
            if(mHistoryRecordListView == null)
            {
                mHistoryRecordListView = this.Parent as HistoryRecordListView;
            }
            // Lets the list view clear the hover state of the other items, passing this card so it
            // can be left alone.
            mHistoryRecordListView.dismissSelectedItems(this);
        }

        private void whitePanel_MouseUp(object sender, MouseEventArgs e)
        {
            updateControlImage(EventType.mouseUp, this);
        }


        #region 组件代码
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when managed resources are being released.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HistoryRecordItem));
            this.summaryTopPanel = new System.Windows.Forms.Panel();
            this.name = new BaseUI.KLabel();
            this.date = new BaseUI.KLabel();
            this.summaryBottomPanel = new System.Windows.Forms.Panel();
            this.thumbnailPanel = new System.Windows.Forms.Panel();
            this.thumbnail = new System.Windows.Forms.PictureBox();
            this.thunmbnailPanelBottom = new System.Windows.Forms.PictureBox();
            this.thunmbnailPanelRight = new System.Windows.Forms.PictureBox();
            this.thunmbnailPanelLeft = new System.Windows.Forms.PictureBox();
            this.thunmbnailPanelTop = new System.Windows.Forms.PictureBox();
            this.summary = new BaseUI.KLabel();
            this.starButton = new BaseUI.KImageButton();
            this.deleteButton = new BaseUI.KImageButton();
            this.strokeFrame = new BaseUI.StrokeFrame();
            this.summaryTopPanel.SuspendLayout();
            this.summaryBottomPanel.SuspendLayout();
            this.thumbnailPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.thumbnail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thunmbnailPanelBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thunmbnailPanelRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thunmbnailPanelLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thunmbnailPanelTop)).BeginInit();
            this.SuspendLayout();
            // 
            // summaryTopPanel
            // 
            this.summaryTopPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.summaryTopPanel.Controls.Add(this.name);
            this.summaryTopPanel.Controls.Add(this.date);
            this.summaryTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.summaryTopPanel.Location = new System.Drawing.Point(5, 4);
            this.summaryTopPanel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 9);
            this.summaryTopPanel.Name = "summaryTopPanel";
            this.summaryTopPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.summaryTopPanel.Size = new System.Drawing.Size(232, 26);
            this.summaryTopPanel.TabIndex = 0;
            // 
            // name
            // 
            this.name.BackColor = System.Drawing.Color.Transparent;
            this.name.Dock = System.Windows.Forms.DockStyle.Fill;
            this.name.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.name.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.name.Location = new System.Drawing.Point(0, 0);
            this.name.Margin = new System.Windows.Forms.Padding(0);
            this.name.Name = "name";
            this.name.Size = new System.Drawing.Size(157, 22);
            this.name.TabIndex = 2;
            this.name.Text = "name";
            this.name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.name.TextStyle = BaseUI.TextStyle.LeftBalance;
            this.name.MouseClick += new System.Windows.Forms.MouseEventHandler(this.file_Click);
            this.name.MouseDown += new System.Windows.Forms.MouseEventHandler(this.whitePanel_MouseDown);
            this.name.MouseEnter += new System.EventHandler(this.whitePanel_MouseEnter);
            this.name.MouseUp += new System.Windows.Forms.MouseEventHandler(this.whitePanel_MouseUp);
            // 
            // date
            // 
            this.date.BackColor = System.Drawing.Color.Transparent;
            this.date.Dock = System.Windows.Forms.DockStyle.Right;
            this.date.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.date.ForeColor = System.Drawing.Color.FromArgb(151, 151, 151);
            this.date.Location = new System.Drawing.Point(157, 0);
            this.date.Margin = new System.Windows.Forms.Padding(0);
            this.date.Name = "date";
            this.date.Size = new System.Drawing.Size(75, 22);
            this.date.TabIndex = 1;
            this.date.Text = "date";
            this.date.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.date.TextStyle = BaseUI.TextStyle.LeftBalance;
            this.date.MouseClick += new System.Windows.Forms.MouseEventHandler(this.file_Click);
            this.date.MouseDown += new System.Windows.Forms.MouseEventHandler(this.whitePanel_MouseDown);
            this.date.MouseEnter += new System.EventHandler(this.whitePanel_MouseEnter);
            this.date.MouseUp += new System.Windows.Forms.MouseEventHandler(this.whitePanel_MouseUp);
            // 
            // summaryBottomPanel
            // 
            this.summaryBottomPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.summaryBottomPanel.Controls.Add(this.thumbnailPanel);
            this.summaryBottomPanel.Controls.Add(this.summary);
            this.summaryBottomPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.summaryBottomPanel.Location = new System.Drawing.Point(5, 30);
            this.summaryBottomPanel.Name = "summaryBottomPanel";
            this.summaryBottomPanel.Size = new System.Drawing.Size(232, 52);
            this.summaryBottomPanel.TabIndex = 13;
            // 
            // thumbnailPanel
            // 
            this.thumbnailPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.thumbnailPanel.Controls.Add(this.thumbnail);
            this.thumbnailPanel.Controls.Add(this.thunmbnailPanelBottom);
            this.thumbnailPanel.Controls.Add(this.thunmbnailPanelRight);
            this.thumbnailPanel.Controls.Add(this.thunmbnailPanelLeft);
            this.thumbnailPanel.Controls.Add(this.thunmbnailPanelTop);
            this.thumbnailPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.thumbnailPanel.Location = new System.Drawing.Point(178, 0);
            this.thumbnailPanel.Name = "thumbnailPanel";
            this.thumbnailPanel.Size = new System.Drawing.Size(54, 52);
            this.thumbnailPanel.TabIndex = 4;
            // 
            // thumbnail
            // 
            this.thumbnail.BackColor = System.Drawing.Color.Transparent;
            this.thumbnail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.thumbnail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.thumbnail.Image = global::CloudClipApplication.Properties.Resources.history_record_listview_item_default_small_thumbnail;
            this.thumbnail.Location = new System.Drawing.Point(2, 2);
            this.thumbnail.Margin = new System.Windows.Forms.Padding(0);
            this.thumbnail.Name = "thumbnail";
            this.thumbnail.Size = new System.Drawing.Size(50, 48);
            this.thumbnail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.thumbnail.TabIndex = 4;
            this.thumbnail.TabStop = false;
            this.thumbnail.MouseClick += new System.Windows.Forms.MouseEventHandler(this.file_Click);
            this.thumbnail.MouseDown += new System.Windows.Forms.MouseEventHandler(this.whitePanel_MouseDown);
            this.thumbnail.MouseEnter += new System.EventHandler(this.whitePanel_MouseEnter);
            this.thumbnail.MouseUp += new System.Windows.Forms.MouseEventHandler(this.whitePanel_MouseUp);
            // 
            // thunmbnailPanelBottom
            // 
            this.thunmbnailPanelBottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("thunmbnailPanelBottom.BackgroundImage")));
            this.thunmbnailPanelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.thunmbnailPanelBottom.Location = new System.Drawing.Point(2, 50);
            this.thunmbnailPanelBottom.Name = "thunmbnailPanelBottom";
            this.thunmbnailPanelBottom.Size = new System.Drawing.Size(50, 2);
            this.thunmbnailPanelBottom.TabIndex = 3;
            this.thunmbnailPanelBottom.TabStop = false;
            this.thunmbnailPanelBottom.Visible = false;
            // 
            // thunmbnailPanelRight
            // 
            this.thunmbnailPanelRight.BackgroundImage = global::CloudClipApplication.Properties.Resources.history_record_listview_item_thumbnail_background_right;
            this.thunmbnailPanelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.thunmbnailPanelRight.Location = new System.Drawing.Point(52, 2);
            this.thunmbnailPanelRight.Name = "thunmbnailPanelRight";
            this.thunmbnailPanelRight.Size = new System.Drawing.Size(2, 50);
            this.thunmbnailPanelRight.TabIndex = 2;
            this.thunmbnailPanelRight.TabStop = false;
            this.thunmbnailPanelRight.Visible = false;
            // 
            // thunmbnailPanelLeft
            // 
            this.thunmbnailPanelLeft.BackgroundImage = global::CloudClipApplication.Properties.Resources.history_record_listview_item_thumbnail_background_left;
            this.thunmbnailPanelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.thunmbnailPanelLeft.Location = new System.Drawing.Point(0, 2);
            this.thunmbnailPanelLeft.Name = "thunmbnailPanelLeft";
            this.thunmbnailPanelLeft.Size = new System.Drawing.Size(2, 50);
            this.thunmbnailPanelLeft.TabIndex = 1;
            this.thunmbnailPanelLeft.TabStop = false;
            this.thunmbnailPanelLeft.Visible = false;
            // 
            // thunmbnailPanelTop
            // 
            this.thunmbnailPanelTop.BackgroundImage = global::CloudClipApplication.Properties.Resources.history_record_listview_item_thumbnail_background_top;
            this.thunmbnailPanelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.thunmbnailPanelTop.Location = new System.Drawing.Point(0, 0);
            this.thunmbnailPanelTop.Name = "thunmbnailPanelTop";
            this.thunmbnailPanelTop.Size = new System.Drawing.Size(54, 2);
            this.thunmbnailPanelTop.TabIndex = 0;
            this.thunmbnailPanelTop.TabStop = false;
            this.thunmbnailPanelTop.Visible = false;
            // 
            // summary
            // 
            this.summary.BackColor = System.Drawing.Color.Transparent;
            this.summary.Dock = System.Windows.Forms.DockStyle.Left;
            this.summary.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.summary.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.summary.Location = new System.Drawing.Point(0, 0);
            this.summary.Margin = new System.Windows.Forms.Padding(0);
            this.summary.Name = "summary";
            this.summary.Size = new System.Drawing.Size(178, 52);
            this.summary.TabIndex = 1;
            this.summary.Text = "summary";
            this.summary.TextStyle = BaseUI.TextStyle.LeftBalance;
            this.summary.MouseClick += new System.Windows.Forms.MouseEventHandler(this.file_Click);
            this.summary.MouseDown += new System.Windows.Forms.MouseEventHandler(this.whitePanel_MouseDown);
            this.summary.MouseEnter += new System.EventHandler(this.whitePanel_MouseEnter);
            this.summary.MouseUp += new System.Windows.Forms.MouseEventHandler(this.whitePanel_MouseUp);
            // 
            // starButton
            // 
            this.starButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.starButton.BackColor = System.Drawing.Color.FromArgb(52, 168, 241);
            this.starButton.BackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(52, 168, 241),
        System.Drawing.Color.FromArgb(85, 185, 247),
        System.Drawing.Color.FromArgb(36, 152, 227)};
            this.starButton.BackColorsType = BaseUI.KImageButton.BackColorType.Single;
            this.starButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.starButton.BackImage = global::CloudClipApplication.Properties.Resources.history_record_function_star_di;
            this.starButton.BackImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.starButton.BackImages = new System.Drawing.Image[3];
            this.starButton.ForeColor = System.Drawing.Color.Transparent;
            this.starButton.ForegroundCheckedOn = false;
            this.starButton.ForeImage = null;
            this.starButton.Location = new System.Drawing.Point(183, 64);
            this.starButton.Name = "starButton";
            this.starButton.Size = new System.Drawing.Size(24, 24);
            this.starButton.TabIndex = 12;
            this.starButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.starButton.Visible = false;
            // 
            // deleteButton
            // 
            this.deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.deleteButton.BackColor = System.Drawing.Color.FromArgb(52, 168, 241);
            this.deleteButton.BackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(52, 168, 241),
        System.Drawing.Color.FromArgb(85, 185, 247),
        System.Drawing.Color.FromArgb(36, 152, 227)};
            this.deleteButton.BackColorsType = BaseUI.KImageButton.BackColorType.Single;
            this.deleteButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.deleteButton.BackImage = global::CloudClipApplication.Properties.Resources.history_record_function_delete_di;
            this.deleteButton.BackImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.deleteButton.BackImages = new System.Drawing.Image[3];
            this.deleteButton.ForeColor = System.Drawing.Color.Transparent;
            this.deleteButton.ForegroundCheckedOn = false;
            this.deleteButton.ForeImage = null;
            this.deleteButton.Location = new System.Drawing.Point(212, 64);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(24, 24);
            this.deleteButton.TabIndex = 11;
            this.deleteButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.deleteButton.Visible = false;
            // 
            // strokeFrame
            // 
            this.strokeFrame.BackColor = System.Drawing.Color.FromArgb(52, 168, 241);
            this.strokeFrame.Location = new System.Drawing.Point(0, 0);
            this.strokeFrame.Name = "strokeFrame";
            this.strokeFrame.Padding = new System.Windows.Forms.Padding(1);
            this.strokeFrame.Size = new System.Drawing.Size(242, 88);
            this.strokeFrame.StrokeColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(52, 168, 241),
        System.Drawing.Color.FromArgb(85, 185, 247),
        System.Drawing.Color.FromArgb(36, 152, 227)};
            this.strokeFrame.TabIndex = 14;
            // 
            // HistoryRecordItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.starButton);
            this.Controls.Add(this.deleteButton);
            this.Controls.Add(this.summaryBottomPanel);
            this.Controls.Add(this.summaryTopPanel);
            this.Controls.Add(this.strokeFrame);
            this.Margin = new System.Windows.Forms.Padding(27, 10, 0, 10);
            this.Name = TAG;
            this.Padding = new System.Windows.Forms.Padding(5, 4, 5, 0);
            this.Size = new System.Drawing.Size(242, 88);
            this.summaryTopPanel.ResumeLayout(false);
            this.summaryBottomPanel.ResumeLayout(false);
            this.thumbnailPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.thumbnail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thunmbnailPanelBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thunmbnailPanelRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thunmbnailPanelLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thunmbnailPanelTop)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel summaryTopPanel;
        private KLabel name;
        private KLabel date;
        private System.Windows.Forms.Panel summaryBottomPanel;
        private System.Windows.Forms.Panel thumbnailPanel;
        private System.Windows.Forms.PictureBox thumbnail;
        /// <summary>
        /// These four edge images are created hidden in InitializeComponent and are never shown by
        /// this class.
        /// </summary>
        private System.Windows.Forms.PictureBox thunmbnailPanelBottom;
        private System.Windows.Forms.PictureBox thunmbnailPanelRight;
        private System.Windows.Forms.PictureBox thunmbnailPanelLeft;
        private System.Windows.Forms.PictureBox thunmbnailPanelTop;
        private KLabel summary;
        private KImageButton starButton;
        private KImageButton deleteButton;
        /// <summary>
        /// Border drawn behind the card; initialView assigns its three stroke colors and
        /// switchBackground selects the state.
        /// </summary>
        private StrokeFrame strokeFrame;

        private System.ComponentModel.IContainer components;
    }
}
