/*
 * Acts as a borderless popup that lists font upload progress and also serves as the transfer
 * listener that feeds it. The started, transferred and completed callbacks all go through
 * updateListItem. That method marshals onto the UI thread and sends the named list item a message
 * carrying a state code, the name and id, and a percentage. The window is placed with Show(Point)
 * and hides itself when it loses activation. The clear button's action comes from the caller
 * through InitlizeListener, and the button is enabled only when updateList reports uploaded
 * entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BaseUI;
using BaseUI.ScrollView;
using CloudClipApplication.Properties;
using Base;
using LocalStorage;

namespace CloudClipApplication.FontRecord
{
    public class FontUploadHistoryWindow : Form, ITransferListener
    {
        bool isShow = false;
        List<FontUploadItem> mItems = new List<FontUploadItem>();

        private IContainer components = null;
        private Panel pnlContent;
        private ScrollListView scrollListView;
        private KImageButton btnClearUploaded;

        public FontUploadHistoryWindow()
        {
            InitializeComponent();
            this.BackColor = Color.AliceBlue;
            // Setting TransparencyKey to the same colour as BackColor makes every area painted in
            // that colour see-through, so only the background image's shape is visible.
            this.TransparencyKey = Color.AliceBlue;
            this.btnClearUploaded.Text = Resources.Font_Upload_History_Clear;
            scrollListView.InitializeViewEnv(ListItemType.FontUpLoadHistory, 5);
            // Create the window handle on the constructing (UI) thread so that InvokeRequired
            // reports correctly for transfer callbacks that arrive before the popup is first shown.
            CreateHandle();
        }
        public void InitlizeListener(Action clearUpload)
        {
            btnClearUploaded.setMouseClickHandler(clearUpload);
        }
        void updateClearButton(bool isEnable)
        {
            btnClearUploaded.setEnable(isEnable);
        }
        public void clear()
        {
            // Calls from other threads re-enter through Invoke and return, so the list is only
            // touched on the thread that owns the handle.
            if (InvokeRequired)
            {
                Action action = clear;
                Invoke(action);
                return;
            }
            scrollListView.ClearDataSource();
            updateClearButton(false);
        }
        /// <summary>
        /// Unlike clear and updateListItem this does not marshal, so it has to be called on the UI
        /// thread; hasUploaded decides whether the clear button is enabled.
        /// </summary>
        public void updateList(IDictionary<string, IListItemData> fontList, bool hasUploaded)
        {
            scrollListView.updateList(fontList);
            scrollListView.FocusListView();
            updateClearButton(hasUploaded);
        }
        public void updateListItem(string name, string id, int percent, int state)
        {
            if (InvokeRequired)
            {
                Action<string, string, int, int> action = updateListItem;
                Invoke(action, name, id, percent, state);
                return;
            }

            Log.d("ITransferListener:: (State=" + state + "),(Font="+name+"),(Id="+id +"),(Percent="+percent+")");
            // What carries the state code (0 started, 1 transferring, 2 completed), Arg the
            // percent and Obj the name and id pair; the list item is looked up by name alone.
            UpdateMessage message = new UpdateMessage();
            message.What = state;
            message.Obj = new string[2] { name, id };
            message.Arg = percent;
            scrollListView.updateListItem(name, message);
        }

        public void started(string name, string id)
        {
            // A start is reported as state 0 at 0 percent.
            updateListItem(name, id, 0, 0);

        }

        public void transferred(string name, string id, int percent)
        {
            updateListItem(name, id, percent, 1);

        }

        public void completed(string name, string id, string filePath)
        {
            // Completion is reported as state 2 at 100 percent, whatever percent the last
            // transferred call gave.
            updateListItem(name, id, 100, 2);

        }

        public void aborted(string name, string id)
        {

        }

        public void failed(string name, string id)
        {
  
        }

        public bool isCanceled(string name, string id, string filePath)
        {
            // This always returns false, so this listener never asks for a transfer to be
            // cancelled.
            return false;

        }


        public void Show(Point point)
        {
            // StartPosition is Manual, so this location is used as given.
            Location = point;
            isShow = true;
            base.Show();
        }

        private void Form_Deactivate(object sender, EventArgs e)
        {
            // Clicking outside the popup deactivates it, which hides it without disposing it, so
            // it can be shown again.
            isShow = false;
            Hide();
        }

        public ScrollListView getScrollView()
        {
            return scrollListView;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlContent = new Panel();
            this.btnClearUploaded = new KImageButton();
            this.scrollListView = new ScrollListView();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.BackColor = Color.Transparent;
            this.pnlContent.BackgroundImage = Resources.font_bg_upload_history;
            this.pnlContent.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlContent.Controls.Add(this.btnClearUploaded);
            this.pnlContent.Controls.Add(this.scrollListView);
            this.pnlContent.Dock = DockStyle.Fill;
            this.pnlContent.Location = new Point(0, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new Size(238, 255);
            this.pnlContent.TabIndex = 0;
            // 
            // btnClearUploaded
            // 
            this.btnClearUploaded.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnClearUploaded.BackColor = Color.FromArgb(52, 168, 241);
            this.btnClearUploaded.BackColors = new Color[] {
                Color.FromArgb(52, 168, 241),
                Color.FromArgb(85, 185, 247),
                Color.FromArgb(36, 152, 227)};
            this.btnClearUploaded.BackColorsType = KImageButton.BackColorType.Single;
            this.btnClearUploaded.BackgroundImageLayout = ImageLayout.None;
            this.btnClearUploaded.BackImage = null;
            this.btnClearUploaded.BackImageAlign = ContentAlignment.MiddleRight;
            this.btnClearUploaded.BackImages = new Image[3];
            this.btnClearUploaded.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnClearUploaded.ForeColor = Color.Transparent;
            this.btnClearUploaded.ForegroundCheckedOn = false;
            this.btnClearUploaded.ForeImage = null;
            this.btnClearUploaded.Location = new Point(134, 15);
            this.btnClearUploaded.Margin = new Padding(3, 4, 3, 4);
            this.btnClearUploaded.Name = "btnClearUploaded";
            this.btnClearUploaded.Size = new Size(92, 24);
            this.btnClearUploaded.TabIndex = 12;
            this.btnClearUploaded.Text = "清除已完成";
            this.btnClearUploaded.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // scrollListView
            // 
            this.scrollListView.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.scrollListView.BackColor = Color.Transparent;
            this.scrollListView.Location = new Point(0, 41);
            this.scrollListView.Name = "scrollListView";
            this.scrollListView.Size = new Size(260, 210);
            this.scrollListView.TabIndex = 9;
            // 
            // FontUploadHistoryWindow
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.GradientActiveCaption;
            this.ClientSize = new Size(238, 255);
            this.Controls.Add(this.pnlContent);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FontUploadHistoryWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "FontUploadHistoryWindow";
            this.Deactivate += new EventHandler(this.Form_Deactivate);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }
       
    }
}
