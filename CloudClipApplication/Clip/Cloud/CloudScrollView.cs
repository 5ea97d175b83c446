/*
 * Puts a ClipCloudWindowContent inside an AutoScroll panel and drives a custom KScrollBar that
 * overlays it. Content changes call updateScrollBar, which sizes the bar from the panel and
 * content heights. Dragging the bar writes its position back into the panel's vertical scroll.
 * initFrmClips must run before updateClips.
 */
using CloudClipApplication.EmbedForm;
using System.Collections.Generic;
using ClipServices;
using System;

namespace CloudClipApplication.Clip.Cloud
{
    /*
     * 用于云剪贴簿的内容显示
     */
    public partial class CloudScrollView : System.Windows.Forms.UserControl
    {
        public CloudScrollView()
        {
            InitializeComponent();
            SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            kScrollBar.Scroll += new EventHandler(kScrollBar_Scroll);
            kScrollBar.ScrollEnd += new EventHandler(kScrollBar_ScrollEnd);
        }

        public void initFrmClips(FrmClips frmClips, ClipCloudWindow parentWindow)
        {
            clipsContent.initFrmClips(frmClips, parentWindow);
        }

        public void updateClips(LinkedList<IClip> clips)
        {
            clipsContent.updateClips(clips);
        }

        public bool isScrollBarShowing()
        {
            return scrollView.VerticalScroll.Visible;
        }

        public ClipCloudWindowContent getContent()
        {
            return clipsContent;
        }

        public void updateScrollBar()
        {
            // The bar is sized from the visible height and the content height, then the thumb is
            // placed from the current scroll value.
            kScrollBar.init(scrollView.Height, clipsContent.getScrollViewHeight());
            kScrollBar.updateThumbY(getThumbY());
        }

        public ClipCloudItem findPanel(string id)
        {
            return clipsContent.findPanel(id);
        }

        private int getThumbY()
        {
            // The scroll value is scaled by the visible-to-content ratio; content 536 and view 268
            // give ratio 2, so scroll 100 puts the thumb at 50.
            return (int)(scrollView.VerticalScroll.Value / ((float)clipsContent.getScrollViewHeight() / scrollView.Height));
        }

        private void kScrollBar_Scroll(object sender, EventArgs e)
        {
            scrollView.VerticalScroll.Value = kScrollBar.getScrollY();
            clipsContent.Refresh();
        }

        private void kScrollBar_ScrollEnd(object sender, EventArgs e)
        {
            checkScrollWhenFocus();
        }

        public void checkScrollWhenFocus()
        {
            // Focusing the content can move the panel's scroll position, so the bar's position is
            // written back afterwards, three times over.
            clipsContent.Focus();
            // 嗯，三次，恩
            for (int i = 0; i < 3; i++)
            {
                scrollView.VerticalScroll.Value = kScrollBar.getScrollY();
                clipsContent.Refresh();
            }
        }
    }
}
