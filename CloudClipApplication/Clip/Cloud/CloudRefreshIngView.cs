/*
 * Page shown while the cloud is being requested: a spinner during the request, or a failure
 * message with a refresh button. The two show methods switch between these faces, and the caller's
 * refresh action is handed to the button.
 */
using System;
using BaseUI;
using CloudClipApplication.Properties;

namespace CloudClipApplication.Clip.Cloud
{
    /**
     * 正在请求服务器的页面
     **/
    public partial class CloudRefreshIngView : System.Windows.Forms.UserControl
    {
        public CloudRefreshIngView()
        {
            InitializeComponent();
            // CR-LF is passed as the format argument, so a placeholder in the network message
            // becomes a line break.
            label2.Text = string.Format(Resources.No_Network, "\r\n");
            btnRefresh.Text = Resources.Clip_Cloud_Refresh;
        }

        public void showRefreshView()
        {
            picRefreshing.Visible = true;
            label2.Visible = false;
            btnRefresh.Visible = false;
        }

        public void showFailedView()
        {
            picRefreshing.Visible = false;
            label2.Visible = true;
            btnRefresh.Visible = true;
        }

        public void setClickListener(Action action)
        {
            btnRefresh.setMouseClickHandler(action);
        }
    }
}
