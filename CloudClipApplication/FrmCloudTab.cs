using System.Windows.Forms;

using CloudClipApplication.Res;

namespace CloudClipApplication
{
    public partial class FrmCloudTab : UserControl
    {
        /// <summary>
        /// Set by init and used only to route tab clicks to SwitchPage.
        /// </summary>
        private FrmCloudApp app;

        /// <summary>
        /// Until PageSelected is called, the font page is reported as current.
        /// </summary>
        private int selectPageIndex = FrmCloudTab.Page_Font;

        /// <summary>
        /// These values are the indexes PageSelected and FrmCloudBottom.setTabPageIndex expect.
        /// </summary>
        public const int Page_Clip = 0;
        public const int Page_History = 1;
        public const int Page_Font = 2;
        public const int Page_Play = 3;

        public FrmCloudTab()
        {
            InitializeComponent();
            // Painting in WM_PAINT only, double-buffered and user-drawn, so the tab images redraw
            // without flicker.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// 初始化图片，并注入点击监听器和图片位置
        /// 至此就告别了手动设置图片的路径了
        /// </summary>
        /// <param name="app"></param>
        public void init(FrmCloudApp app)
        {
            // Call this once after construction. Until then tab clicks have no listener and the
            // tabs have no images.
            this.app = app;
            lbmClip.InitializeCustom(Properties.Resources.tab_clip_icon, Properties.Resources.tab_clip_icon_selected,
                Properties.Resources.tab_clip_icon_enter, R.String_clip);
            lbmHistory.InitializeCustom(Properties.Resources.tab_history_icon, Properties.Resources.tab_history_icon_selected,
                Properties.Resources.tab_history_icon_enter, R.String_history);
            lbmFont.InitializeCustom(Properties.Resources.tab_font_icon, Properties.Resources.tab_font_icon_selected,
                Properties.Resources.tab_font_icon_enter, R.String_font);
            lbmPlay.InitializeCustom(Properties.Resources.tab_play_icon, Properties.Resources.tab_play_icon_selected,
                Properties.Resources.tab_play_icon_enter, R.String_play);

            // The home button gets only the click listener, not the custom images.
            lbmHome.InitializeListener(app.SwitchPage);
            lbmClip.InitializeListener(app.SwitchPage);
            lbmHistory.InitializeListener(app.SwitchPage);
            lbmFont.InitializeListener(app.SwitchPage);
            lbmPlay.InitializeListener(app.SwitchPage);
        }

        /// <summary>
        /// 当选择下一个标签页的时候，把相应的上一个tab禁用，
        /// 把这一个激活
        /// </summary>
        /// <param name="page"></param>
        public void PageSelected(int page)
        {
            // The index is stored even for unknown values. In that case the default branch leaves
            // every tab's state as it was.
            selectPageIndex = page;
            switch (page)
            {
                // Each case enables the chosen tab and disables the other three, so exactly one
                // tab looks active.
                case FrmCloudTab.Page_Clip:
                    {
                        lbmClip.Enable();
                        lbmHistory.Disable();
                        lbmFont.Disable();
                        lbmPlay.Disable();
                    }
                    break;
                case FrmCloudTab.Page_History:
                    {
                        lbmHistory.Enable();
                        lbmClip.Disable();
                        lbmFont.Disable();
                        lbmPlay.Disable();
                    }
                    break;
                case FrmCloudTab.Page_Font:
                    {
                        lbmFont.Enable();
                        lbmClip.Disable();
                        lbmHistory.Disable();
                        lbmPlay.Disable();
                    }
                    break;
                case FrmCloudTab.Page_Play:
                    {
                        lbmPlay.Enable();
                        lbmFont.Disable();
                        lbmClip.Disable();
                        lbmHistory.Disable();
                    }
                    break;
                default: break;
            }
        }

        /// <summary>
        /// 返回当前page，用于设置主页里面的标签页
        /// </summary>
        /// <returns></returns>
        public int getSelectPageIndex()
        {
            return selectPageIndex;
        }
    }
}
