/*
 * A placeholder panel that shows only a title and a notice text. Its ISetting methods do nothing,
 * and Check reports no changed settings.
 */
using System.Windows.Forms;

namespace CloudClipApplication.DialogForm.Setting
{
    public partial class SettingCloudPlay : UserControl, ISetting
    {
        public SettingCloudPlay()
        {
            InitializeComponent();
            this.settingTitle.Text = CloudClipApplication.Properties.Resources.RemotePlay;
            this.lblContent_SharePlay.Text = CloudClipApplication.Properties.Resources.Setting_Share_Later;
        }

        public void ShowLoading(bool isLoading)
        {
        }
        public void UpdateCloud(bool isLogin)
        {
        }
        public void UpdateLocal()
        {
        }
        /// <summary>
        /// Zero means no setting bits changed.
        /// </summary>
        public int Check()
        {
            return 0;
        }
    }
}
