/*
 * Shows one font as a list row: the font's name, a sample text drawn in that font, and a 24x24
 * action slot whose visible button depends on the item's operation type. The type comes from
 * ListItemCore.Factory or from an update message and is stored in mOperateType; SelectButton then
 * brings the matching button to the front. Upload runs the operation directly, while delete, and
 * clicks on the labels of an uploadable item, first open a PopMenuWindow below the row. Confirming
 * that window calls operateItem, which hands this item to the delegate given to
 * InitializeListener. Two static fields, shared by every instance, track the hovered row and the
 * last popup shown, so entering one row resets the row hovered before it.
 */
using BaseUI;
using BaseUI.ScrollView;
using CloudClipApplication.Properties;
using CloudClipApplication.Res;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CloudClipApplication.FontRecord
{
    public class CloudFontItem : ListItemControl
    {
        /// <summary>
        /// Message code that update treats as a change of operation type.
        /// </summary>
        public const int STATE = -1;
        public const int STATE_DELETE = 0;
        public const int STATE_UPLOAD = 1;
        public const int STATE_EXISTS = 2;
        public const int STATE_UPLOADING = 3;

        /// <summary>
        /// Indexes into R.Image_Bg_Font_Record, which updateBackGroundState uses for the idle,
        /// hovered and pressed backgrounds.
        /// </summary>
        private const int NORMAL = 0;
        private const int MOVE = 1;
        private const int DOWN = 2;

        /// <summary>
        /// 当前获得焦点的项
        /// </summary>
        private static CloudFontItem itemOnFocus = null;

        /// <summary>
        /// 操作状态提示窗口
        /// </summary>
        private static PopMenuWindow popMenuWindowOnFocus = null;

        /// <summary>
        /// Decides which button sits in front and whether the slot stays visible when the row is
        /// not hovered.
        /// </summary>
        private ListItemOperationType mOperateType;
        /// <summary>
        /// Created lazily by getPopMenuWindow, and created again if it has been disposed.
        /// </summary>
        private PopMenuWindow popMenuWindow;
        private Action<object> mOperateDelegate; //操作方法代理

        private IContainer components = null;
        private KLabel fontLabel;
        private KLabel lblFont;
        private Panel btnOperate;
        private KImageButton btnUpload;
        private KImageButton btnUploading;
        private KImageButton btnDelete;
        private KImageButton btnExists;

        public CloudFontItem(IListItemData data)
            : base(data)
        {
            this.InitializeComponent();
            this.InitializeContent();
        }

        /// <summary>
        /// Returns true as soon as any character is above 128, so any such text picks the Chinese
        /// sample, not only Chinese text. For example, "Arial" gives false, and a name with a CJK
        /// character gives true. Null or empty gives false.
        /// </summary>
        private bool isZH_CN(string str)
        {
            if (str == null)
                return false;

            foreach (char c in str)
            {
                if (c > 128)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 初始化内容
        /// </summary>
        private void InitializeContent()
        {
            // The type must be read before InitializeButton, because SelectButton switches on it.
            mOperateType = ListItemCore.Factory.getListItemOperationType(this.mData);
            this.InitializeButton();

            var key = mData.getKey();

            fontLabel.Text = key;
            lblFont.Text = isZH_CN(key) ? CloudClipApplication.Properties.Resources.Font_Test_Chianese : CloudClipApplication.Properties.Resources.Font_Test_English;

            var fontSize = lblFont.Font.Size;
            // new Font throws ArgumentException when the family lacks the requested style, so
            // Regular, then Bold, then Italic are tried at the label's current size. If all three
            // fail, the label keeps the font it already had.
            try
            {
                lblFont.Font = new Font(key, fontSize, FontStyle.Regular);
            }
            catch (ArgumentException)
            {
                try
                {
                    lblFont.Font = new Font(key, fontSize, FontStyle.Bold);
                }
                catch (ArgumentException)
                {
                    try
                    {
                        lblFont.Font = new Font(key, fontSize, FontStyle.Italic);
                    }
                    catch (ArgumentException)
                    {
                    }
                }
            }

            this.SelectButton();
        }

        /// <summary>
        /// 初始化按钮
        /// </summary>
        private void InitializeButton()
        {
            btnUpload.setToolTip(global::CloudClipApplication.Properties.Resources.Font_Upload);
            // Only upload and delete react to clicks: upload runs the operation at once, and
            // delete asks through the popup first. The uploading and exists buttons only carry
            // tooltips.
            btnUpload.setMouseClickHandler(this.operateItem);
            btnUploading.setToolTip(global::CloudClipApplication.Properties.Resources.Font_Uploading);
            btnDelete.setToolTip(global::CloudClipApplication.Properties.Resources.Font_Delete);
            btnDelete.setMouseClickHandler(this.ShowPopMenuWindow);
            btnExists.setToolTip(global::CloudClipApplication.Properties.Resources.Font_Exists);

            this.SelectButton();
        }

        /// <summary>
        /// 选择按钮
        /// </summary>
        private void SelectButton()
        {
            // The slot starts hidden. Downloading and Exists leave it shown all the time, while
            // Download, which maps to the upload button, and Delete show it only on hover through
            // updateButtonsState. Any other type disables the panel.
            btnOperate.Visible = false;

            switch (mOperateType)
            {
                case ListItemOperationType.OperationType_Download:
                    btnUpload.BringToFront();
                    break;
                case ListItemOperationType.OperationType_Downloading:
                    btnUploading.BringToFront();
                    btnOperate.Visible = true;
                    break;
                case ListItemOperationType.OperationType_Delete:
                    btnDelete.BringToFront();
                    break;
                case ListItemOperationType.OperationType_Exists:
                    btnExists.BringToFront();
                    btnOperate.Visible = true;
                    break;
                default:
                    btnOperate.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// 添加操作事件监听
        /// </summary>
        /// <param name="operateDelegate">操作方法代理</param>
        public void InitializeListener(Action<object> operateDelegate)
        {
            this.mOperateDelegate = operateDelegate;
        }

        /// <summary>
        /// 某一项的操作,用来做隐藏事件
        /// </summary>
        private void operateItem()
        {
            // Hides the popup before the operation runs, even when no delegate is set.
            if (popMenuWindow != null && popMenuWindow.Visible)
            {
                popMenuWindow.Hide();
            }

            if (mOperateDelegate == null)
                return;

            mOperateDelegate(this);
        }

        /// <summary>
        /// 当前是否有操作提醒框弹出
        /// </summary>
        /// <returns>当前是否有操作提醒框弹出</returns>
        public static bool HasPopWindowShown()
        {
            bool isShown = false;
            // Looks only at the popup most recently shown by any instance.
            isShown |= (popMenuWindowOnFocus != null && popMenuWindowOnFocus.Visible);
            return isShown;
        }

        /// <summary>
        /// Resets the previously hovered row to idle buttons and background, then records this row.
        /// The row may be this one, which is harmless because the caller sets its state again right
        /// after.
        /// </summary>
        private void updateFocus()
        {
            if ((object)itemOnFocus != null)
            {
                itemOnFocus.updateButtonsState(false);
                itemOnFocus.updateBackGroundState(NORMAL);
            }

            itemOnFocus = this;
        }
        private void updateBackGroundState(int type)
        {
            // type must be NORMAL, MOVE or DOWN (0 to 2).
            this.BackgroundImage = (Image)CloudClipApplication.Res.R.Image_Bg_Font_Record[type];
        }

        private void updateButtonsState(bool visible)
        {
            if (visible)
            {
                updateFocus();
            }
 
            // The slot is shown when the type is Exists or Downloading, or while hovered, but
            // never while this row's popup is visible. getPopMenuWindow may create that window as
            // a side effect.
            btnOperate.Visible = (mOperateType == ListItemOperationType.OperationType_Exists
                || mOperateType == ListItemOperationType.OperationType_Downloading || visible) && !getPopMenuWindow().Visible;
        }

        private bool isCursorInPanel()
        {
            // Compares in screen coordinates, because MouseLeave also fires when the cursor moves
            // from the row onto a child control.
            return this.RectangleToScreen(this.ClientRectangle).Contains(Cursor.Position);
        }

        /// <summary>
        /// 鼠标进入界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloudFontItem_MouseEnter(object sender, EventArgs e)
        {
            updateButtonsState(true);
            updateBackGroundState(MOVE);
        }

        /// <summary>
        /// 鼠标离开界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloudFontItem_MouseLeave(object sender, EventArgs e)
        {
            // Moving onto a child control inside the row keeps the hover state.
            if (isCursorInPanel()) return;
            updateButtonsState(false);
            updateBackGroundState(NORMAL);
        }

        /// <summary>
        /// 鼠标按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloudFontItem_MouseDown(object sender, MouseEventArgs e)
        {

            updateBackGroundState(DOWN);
        }

        /// <summary>
        /// 鼠标弹起
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloudFontItem_MouseUp(object sender, MouseEventArgs e)
        {
            // After a press, the background returns to hovered if the cursor is still over the
            // row, otherwise to idle.
            if (isCursorInPanel())
            {
                updateBackGroundState(MOVE);
            }
            else
            {
                updateBackGroundState(NORMAL);
            }
        }

        private void CloudFontItem_MouseCaptureChanged(object sender, EventArgs e)
        {
            updateBackGroundState(NORMAL);
        }

        private void CloudFontItem_MouseHover(object sender, EventArgs e)
        {
            // MouseHover restores the hovered background only when the cursor is really over the
            // row.
            if (!isCursorInPanel()) return;
            updateBackGroundState(MOVE);
        }

        /// <summary>
        /// 可上传时，点击显示上传弹出框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloudFontItem_Click(object sender, MouseEventArgs e)
        {
            // Clicking the labels opens the popup only for uploadable items. For Delete the popup
            // is opened by btnDelete instead.
            if (mOperateType == ListItemOperationType.OperationType_Download)
            {
                this.ShowPopMenuWindow();
            }
        }

        /// <summary>
        /// 获取弹出框
        /// </summary>
        private PopMenuWindow getPopMenuWindow()
        {
            // The window is reused, and its handlers are attached only when it is created, so
            // Deactivate is not subscribed twice.
            if (popMenuWindow == null || popMenuWindow.IsDisposed)
            {
                popMenuWindow = new PopMenuWindow();
                popMenuWindow.InitializeListener(operateItem);
                popMenuWindow.StartPosition = FormStartPosition.Manual;
                popMenuWindow.Deactivate += popMenuWindow_Deactivate;
            }

            return popMenuWindow;
        }

        private void popMenuWindow_Deactivate(object sender, EventArgs e)
        {
            // The window is hidden, not disposed, so it can be reused. If the cursor is still on
            // the row, the hover buttons come back.
            if (popMenuWindow != null && !popMenuWindow.IsDisposed)
            {
                popMenuWindow.Hide();

                if (this.isCursorInPanel())
                {
                    updateButtonsState(true);
                }
            }
        }

        /// <summary>
        /// 显示弹出框
        /// </summary>
        private void ShowPopMenuWindow()
        {
            popMenuWindow = getPopMenuWindow();

            // pos is the screen point under fontLabel's bottom-left corner, shifted right. With
            // the designer sizes, Download shifts it by 242/2 = 121, and Delete by 212 + 24/2 =
            // 224. A type not listed below keeps pos at (0,0) and still shows the window with its
            // current MenuText.
            Point pos = new Point();
            switch (mOperateType)
            {
                case ListItemOperationType.OperationType_Download:
                    popMenuWindow.MenuText = global::CloudClipApplication.Properties.Resources.Font_Upload;
                    pos = this.PointToScreen(new Point(0, fontLabel.Height));
                    pos.Offset(fontLabel.Width / 2, 0);
                    break;
                case ListItemOperationType.OperationType_Delete:
                    popMenuWindow.MenuText = global::CloudClipApplication.Properties.Resources.Font_Delete;
                    pos = this.PointToScreen(new Point(0, fontLabel.Height));
                    pos.Offset(btnOperate.Location.X + btnOperate.Width / 2, 0);
                    break;
                case ListItemOperationType.OperationType_Exists:
                    return;
            }

            Form f = this.FindForm();
            // The screen Y of the form's bottom edge plus 30 is passed as the first argument to
            // Show.
            Point formPos = f.PointToScreen(new Point(0, f.Height));

            // The popup is not visible yet, so this hides the slot only for Download and Delete.
            updateButtonsState(false);

            popMenuWindow.Show(formPos.Y + 30, pos, fontLabel.Height);

            // Recorded for HasPopWindowShown.
            popMenuWindowOnFocus = popMenuWindow;
        }

        /// <summary>
        /// 刷新UI状态
        /// </summary>
        public override void refreshState()
        {
            // Reselects the buttons only. The name label, sample text and font stay as they are,
            // unlike refresh.
            mOperateType = ListItemCore.Factory.getListItemOperationType(this.mData);
            InitializeButton(); //状态变化时重设按钮状态
        }

        /// <summary>
        /// 处理消息
        /// </summary>
        /// <param name="m"></param>
        public override void update(UpdateMessage m)
        {
            if (m.What == STATE)
            {
                //这里状态变化时要更新按钮状态
                mOperateType = m.Obj != null ? (ListItemOperationType)m.Obj : ListItemCore.Factory.getListItemOperationType(this.mData);
                InitializeButton();
                return;
            }
        }

        public override void refresh()
        {
            // Rebuilds everything, including the labels and the font lookup.
            InitializeContent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The four buttons dock-fill the same 24x24 panel, so only z-order from BringToFront
        /// decides which one is seen. Both labels forward their mouse events to the row handlers,
        /// so hovering or clicking them counts as the row. The buttons forward only MouseLeave.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOperate = new System.Windows.Forms.Panel();
            this.btnExists = new BaseUI.KImageButton();
            this.btnDelete = new BaseUI.KImageButton();
            this.btnUploading = new BaseUI.KImageButton();
            this.btnUpload = new BaseUI.KImageButton();
            this.lblFont = new BaseUI.KLabel();
            this.fontLabel = new BaseUI.KLabel();
            this.btnOperate.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOperate
            // 
            this.btnOperate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOperate.Controls.Add(this.btnExists);
            this.btnOperate.Controls.Add(this.btnDelete);
            this.btnOperate.Controls.Add(this.btnUploading);
            this.btnOperate.Controls.Add(this.btnUpload);
            this.btnOperate.Location = new System.Drawing.Point(212, 63);
            this.btnOperate.Name = "btnOperate";
            this.btnOperate.Size = new System.Drawing.Size(24, 24);
            this.btnOperate.TabIndex = 8;
            this.btnOperate.Visible = false;
            // 
            // btnExists
            // 
            this.btnExists.BackColor = System.Drawing.Color.FromArgb(52, 168, 241);
            this.btnExists.BackColors = null;
            this.btnExists.BackColorsType = BaseUI.KImageButton.BackColorType.Single;
            this.btnExists.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnExists.BackImage = global::CloudClipApplication.Properties.Resources.public_success;
            this.btnExists.BackImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExists.BackImages = new System.Drawing.Image[] { null, null, null };
            this.btnExists.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnExists.ForegroundCheckedOn = false;
            this.btnExists.ForeImage = null;
            this.btnExists.Location = new System.Drawing.Point(0, 0);
            this.btnExists.Name = "btnExists";
            this.btnExists.Size = new System.Drawing.Size(24, 24);
            this.btnExists.TabIndex = 9;
            this.btnExists.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExists.MouseLeave += new System.EventHandler(this.CloudFontItem_MouseLeave);
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.FromArgb(52, 168, 241);
            this.btnDelete.BackColors = new System.Drawing.Color[] {
                System.Drawing.Color.FromArgb(52, 168, 241),
                System.Drawing.Color.FromArgb(85, 185, 247),
                System.Drawing.Color.FromArgb(36, 152, 227)};
            this.btnDelete.BackColorsType = BaseUI.KImageButton.BackColorType.Single;
            this.btnDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDelete.BackImage = global::CloudClipApplication.Properties.Resources.history_record_function_delete_di;
            this.btnDelete.BackImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelete.BackImages = new System.Drawing.Image[] { null, null, null };
            this.btnDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDelete.ForegroundCheckedOn = false;
            this.btnDelete.ForeImage = null;
            this.btnDelete.Location = new System.Drawing.Point(0, 0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(24, 24);
            this.btnDelete.TabIndex = 9;
            this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelete.MouseLeave += new System.EventHandler(this.CloudFontItem_MouseLeave);
            // 
            // btnUploading
            // 
            this.btnUploading.BackColor = System.Drawing.Color.FromArgb(52, 168, 241);
            this.btnUploading.BackColors = new System.Drawing.Color[] {
                System.Drawing.Color.FromArgb(52, 168, 241),
                System.Drawing.Color.FromArgb(85, 185, 247),
                System.Drawing.Color.FromArgb(36, 152, 227)};
            this.btnUploading.BackColorsType = BaseUI.KImageButton.BackColorType.Single;
            this.btnUploading.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnUploading.BackImage = null;
            this.btnUploading.BackImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUploading.BackImages = new System.Drawing.Image[] { null, null, null };
            this.btnUploading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnUploading.ForegroundCheckedOn = true;
            this.btnUploading.ForeImage = global::CloudClipApplication.Properties.Resources.font_button_uploading_hi;
            this.btnUploading.Location = new System.Drawing.Point(0, 0);
            this.btnUploading.Name = "btnUploading";
            this.btnUploading.Size = new System.Drawing.Size(24, 24);
            this.btnUploading.TabIndex = 9;
            this.btnUploading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUploading.MouseLeave += new System.EventHandler(this.CloudFontItem_MouseLeave);
            // 
            // btnUpload
            // 
            this.btnUpload.BackColor = System.Drawing.Color.FromArgb(52, 168, 241);
            this.btnUpload.BackColors = new System.Drawing.Color[] {
                System.Drawing.Color.FromArgb(52, 168, 241),
                System.Drawing.Color.FromArgb(85, 185, 247),
                System.Drawing.Color.FromArgb(36, 152, 227)};
            this.btnUpload.BackColorsType = BaseUI.KImageButton.BackColorType.Single;
            this.btnUpload.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnUpload.BackImage = global::CloudClipApplication.Properties.Resources.public_upload;
            this.btnUpload.BackImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUpload.BackImages = new System.Drawing.Image[] { null, null, null };
            this.btnUpload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnUpload.ForegroundCheckedOn = false;
            this.btnUpload.ForeImage = null;
            this.btnUpload.Location = new System.Drawing.Point(0, 0);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(24, 24);
            this.btnUpload.TabIndex = 9;
            this.btnUpload.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUpload.MouseLeave += new System.EventHandler(this.CloudFontItem_MouseLeave);
            // 
            // lblFont
            // 
            this.lblFont.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFont.BackColor = System.Drawing.Color.Transparent;
            this.lblFont.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblFont.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.lblFont.ForeColor = System.Drawing.Color.FromArgb(151, 151, 151);
            this.lblFont.Location = new System.Drawing.Point(36, 38);
            this.lblFont.Name = "lblFont";
            this.lblFont.Size = new System.Drawing.Size(170, 49);
            this.lblFont.TabIndex = 7;
            this.lblFont.Text = "Font";
            this.lblFont.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblFont.TextStyle = BaseUI.TextStyle.AntiAlias;
            this.lblFont.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CloudFontItem_Click);
            this.lblFont.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CloudFontItem_MouseDown);
            this.lblFont.MouseEnter += new System.EventHandler(this.CloudFontItem_MouseEnter);
            this.lblFont.MouseLeave += new System.EventHandler(this.CloudFontItem_MouseLeave);
            this.lblFont.MouseHover += new System.EventHandler(this.CloudFontItem_MouseHover);
            this.lblFont.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CloudFontItem_MouseUp);
            // 
            // fontLabel
            // 
            this.fontLabel.AutoEllipsis = true;
            this.fontLabel.BackColor = System.Drawing.Color.Transparent;
            this.fontLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fontLabel.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.fontLabel.ForeColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.fontLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.fontLabel.Location = new System.Drawing.Point(0, 0);
            this.fontLabel.Name = "fontLabel";
            this.fontLabel.Padding = new System.Windows.Forms.Padding(5, 7, 10, 10);
            this.fontLabel.Size = new System.Drawing.Size(242, 88);
            this.fontLabel.TabIndex = 1;
            this.fontLabel.Text = "Family";
            this.fontLabel.TextStyle = BaseUI.TextStyle.Default;
            this.fontLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CloudFontItem_Click);
            this.fontLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CloudFontItem_MouseDown);
            this.fontLabel.MouseEnter += new System.EventHandler(this.CloudFontItem_MouseEnter);
            this.fontLabel.MouseLeave += new System.EventHandler(this.CloudFontItem_MouseLeave);
            this.fontLabel.MouseHover += new System.EventHandler(this.CloudFontItem_MouseHover);
            this.fontLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CloudFontItem_MouseUp);
            // 
            // CloudFontItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::CloudClipApplication.Properties.Resources.font_bg_font_record_normal;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.btnOperate);
            this.Controls.Add(this.lblFont);
            this.Controls.Add(this.fontLabel);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.Transparent;
            this.Margin = new System.Windows.Forms.Padding(27, 10, 0, 10);
            this.Name = "CloudFontItem";
            this.Size = new System.Drawing.Size(242, 88);
            this.MouseEnter += new System.EventHandler(this.CloudFontItem_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.CloudFontItem_MouseLeave);
            this.btnOperate.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
