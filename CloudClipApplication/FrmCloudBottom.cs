/*
 * Hosts the bottom bar with the version label, the update-state button and a help button that
 * opens a pop-up HomeTabWindow. Update progress calls are passed straight to the update button,
 * and its clicks start installation through App. The pop-up is built once on first use and reused.
 * Its picture set follows the page index set by setTabPageIndex. Once the pop-up has been hidden,
 * showTipWindow does nothing, but clicking btnTip still shows it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BaseUI;
using CloudClipApplication.Res;

namespace CloudClipApplication
{
    public partial class FrmCloudBottom : UserControl
    {
        /// <summary>
        /// 主页内容高度
        /// </summary>
        public const int HEIGHT = 30;

        /// <summary>
        /// Null until the first show; after that the same window is moved and shown again.
        /// </summary>
        private CloudClipApplication.Home.HomeTabWindow homeTabWindow;

        public FrmCloudBottom()
        {
            InitializeComponent();
            // The label shows the resource prefix followed by the running version.
            lblVersion.Text = Properties.Resources.Version + App.getVersion();
            // 更新按钮的三个状态的点击回调
            updateStateButton.setGroupMouseClickHandler(new MouseEventHandler(udpateButton_MouseClick));
            btnTip.BackColorsType = KImageButton.BackColorType.Clicked;
            // A click on the button always shows the pop-up and does not check hasDeactivated.
            btnTip.setMouseClickHandler(new MouseEventHandler(TipWindowShowHandler));

            // Keeps the help button above the other controls it may overlap.
            btnTip.BringToFront();
        }

        /// <summary>
        /// 跳转到更新内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void udpateButton_MouseClick(object sender, MouseEventArgs e)
        {
            App.getInstance().setupNewVervion();
        }

        /// <summary>
        /// 更新时展示已下载的进度
        /// </summary>
        /// <param name="percent"></param>
        public void downloading(int percent)
        {
            updateStateButton.downloading(percent);
        }
        public void downloadFailed()
        {
            updateStateButton.downloadFailed();
        }
        public void hasNewVersion()
        {
            updateStateButton.hasNewVersion();
        }

        /// <summary>
        /// 设置当前切换的tab
        /// </summary>
        /// <param name="pageIndex"></param>
        public void setTabPageIndex(int pageIndex)
        {
            // The stored index picks the pop-up's pictures the next time it opens.
            mCurPageIndex = pageIndex;
            // On the Play page the help button is hidden. On every other page it is shown again.
            this.btnTip.Visible = !(mCurPageIndex == FrmCloudTab.Page_Play);
        }

        #region Tip
        private int mCurPageIndex = 0;

        /// <summary>
        /// Set by every hide, whether it comes from the deactivate event or the window's own
        /// listener, and never reset.
        /// </summary>
        private bool hasDeactivated = false;

        /// <summary>
        /// 显示tab提示
        /// 
        /// 当之前显示的窗口已经Deactivated的时候不再显示
        /// </summary>
        public void showTipWindow()
        {
            if (hasDeactivated) return;
            TipWindowShowHandler(null, null);
        }

        public bool isWindowShowing()
        {
            // False before the window first exists, and false while it is hidden.
            return homeTabWindow != null && homeTabWindow.Visible;
        }

        private void TipWindowShowHandler(object sender, MouseEventArgs e)
        {
            // The deactivate handler and hide listener are attached only here, so each is attached
            // once.
            if (homeTabWindow == null)//第一次，homeTabWindow不存在
            {
                homeTabWindow = new CloudClipApplication.Home.HomeTabWindow();
                homeTabWindow.InitializeListener(new Action(hideHomeTabWindow));
                homeTabWindow.StartPosition = FormStartPosition.Manual;
                homeTabWindow.Deactivate += new EventHandler(homeTabWindow_deactivate);
            }
            homeTabWindow.setBitmapsByIndex(mCurPageIndex);

            // Takes a point 3 px right of the button's right edge and 5 px below its top, in
            // screen coordinates. Subtracting the window size makes that point the window's
            // bottom-right corner. Example: button at screen (700,500), width 20, window 300x200
            // gives (723,505), then Location (423,305).
            Point p = btnTip.PointToScreen(new Point(btnTip.Width + 3, 5));
            p.Offset(-homeTabWindow.Width, -homeTabWindow.Height);
            homeTabWindow.Location = p;
            homeTabWindow.Show();
        }

        private void homeTabWindow_deactivate(object sender, EventArgs e)
        {
            // Hiding here sets hasDeactivated, so showTipWindow will not bring the window back.
            hideHomeTabWindow();
            // 从homeTabWindow转移到FrmCloudApp后，需设定application得到焦点
            // 否则，tip不会显示
            this.FindForm().Focus();
        }

        /// <summary>
        /// Also passed to the window as its listener, so the window can close itself through the
        /// same path.
        /// </summary>
        private void hideHomeTabWindow()
        {
            if (homeTabWindow != null)
            {
                hasDeactivated = true;
                homeTabWindow.Hide();
            }
        }

        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }
    }
}
