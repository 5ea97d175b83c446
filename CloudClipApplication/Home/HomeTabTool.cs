/*
 * Picks the items shown on a home tab page from its page index and the current thread's UI
 * culture. Culture "zh-CN" gets the plain resources and any other culture gets the matching _en
 * variants. CreatePictures and CreatePicturesNoLogin give the same result for pages 0, 1 and 3 and
 * differ only on page 2. Page 0 mixes three content resources with a newly built PageForAndroid
 * control.
 */
using System;
using System.Windows.Forms;
using CloudClipApplication.Properties;
using System.Threading;

namespace CloudClipApplication.Home
{

    class HomeTabTool
    {
        public HomeTabTool() { }

        /// <summary>
        /// Returns null for any pageIndex other than 0–3, so callers get no array rather than an
        /// empty one. Testing 3 before 2 changes nothing, since each branch matches a single
        /// distinct value.
        /// </summary>
        public static System.Object[] CreatePictures(int pageIndex)
        {
            System.Object[] objects = null;
            // The name is compared exactly and case-sensitively, so "zh-TW", "zh" or "zh-cn" all
            // take the English branch.
            string language = Thread.CurrentThread.CurrentUICulture.Name;
            if (language.Equals("zh-CN"))
            {
                if (pageIndex == 0)
                {
                    // getPageForAndroid runs on every call, so each returned array holds its own
                    // new control instance instead of sharing one.
                    objects = new System.Object[] { Resources.home_tab_content1,Resources.home_tab_content2,Resources.home_tab_content3,getPageForAndroid()};
                }
                else if (pageIndex == 1)
                {
                    objects = new System.Object[] { Resources.home_tab_content_history1 };
                }
                else if (pageIndex == 3)
                {
                    objects = new System.Object[] { Resources.home_tab_content_play1 };
                }
                else if (pageIndex == 2)
                {
                    objects = new System.Object[] { Resources.home_tab_font1,Resources.home_tab_font2 };
                }
            }
            else
            {
                if (pageIndex == 0)
                {
                    objects = new System.Object[] { Resources.home_tab_content1_en, Resources.home_tab_content2_en, Resources.home_tab_content3_en,getPageForAndroid()};
                }
                else if (pageIndex == 1)
                {
                    objects = new System.Object[] { Resources.home_tab_content_history1_en };
                }
                else if (pageIndex == 3)
                {
                    objects = new System.Object[] { Resources.home_tab_content_play1_en };
                }
                else if (pageIndex == 2)
                {
                    objects = new System.Object[] { Resources.home_tab_font1_en, Resources.home_tab_font2_en };
                }
            }
            return objects;
        }

        /// <summary>
        /// Gives the same items as CreatePictures except on page 2, which yields one font0 resource
        /// instead of two font resources. It also returns null for unmatched indexes.
        /// </summary>
        public static System.Object[] CreatePicturesNoLogin(int pageIndex)
        {
            System.Object[] objects = null;
            string language = Thread.CurrentThread.CurrentUICulture.Name;
            if (language.Equals("zh-CN"))
            {
                if (pageIndex == 0)
                {
                    objects = new System.Object[] { Resources.home_tab_content1,Resources.home_tab_content2,Resources.home_tab_content3,getPageForAndroid()};
                }
                else if (pageIndex == 1)
                {
                    objects = new System.Object[] {Resources.home_tab_content_history1};
                }
                else if (pageIndex == 3)
                {
                    objects = new System.Object[] { Resources.home_tab_content_play1 };
                }
                else if (pageIndex == 2)
                {
                    objects = new System.Object[] { Resources.home_tab_font0 };
                }
            }
            else
            {
                if (pageIndex == 0)
                {
                    objects = new System.Object[] { Resources.home_tab_content1_en,Resources.home_tab_content2_en,Resources.home_tab_content3_en,getPageForAndroid()};
                }
                else if (pageIndex == 1)
                {
                    objects = new System.Object[] {Resources.home_tab_content_history1_en};
                }
                else if (pageIndex == 3)
                {
                    objects = new System.Object[] { Resources.home_tab_content_play1_en };
                }
                else if (pageIndex == 2)
                {
                    objects = new System.Object[] { Resources.home_tab_font0_en };
                }
            }
            
            return objects;

        }

        /// <summary>
        /// Creates a new control each time it is called. Setting Dock to Fill makes it take up the
        /// whole client area of whatever container it is added to.
        /// </summary>
        private static PageForAndroid getPageForAndroid()
        {
            PageForAndroid _pageForAndroid = new PageForAndroid();
            _pageForAndroid.Dock = DockStyle.Fill;
            return _pageForAndroid;
        }
    }
}
