/*
 * Shows cloud clipboard history usage, with starred and stored counts against fixed limits, and
 * holds a checkbox for history recording. UpdateLocal copies the recording flag from the
 * CloudSettings singleton into the checkbox. Check writes the checkbox back and returns the
 * CLOUD_HISTORY_MONITOR bit if the value changed. UpdateCloud reads the counts from the CloudData
 * singleton and hides the spinner.
 */
using System;
using System.Windows.Forms;

namespace CloudClipApplication.DialogForm.Setting
{
    public partial class SettingCloudHistory : UserControl, ISetting
    {
        /// <summary>
        /// These limits are only the denominators in the label text; the counts are not checked
        /// against them.
        /// </summary>
        private const int LIMIT_RECORD = 15;
        private const int LIMIT_STAR = 12;

        public SettingCloudHistory()
        {
            InitializeComponent();
            this.settingTitle.Text = CloudClipApplication.Properties.Resources.CloudHistory;
            this.ckbHistoryRecordOpen.Text = CloudClipApplication.Properties.Resources.Setting_Monitor_History;
            this.lblRecordLimit.Text = CloudClipApplication.Properties.Resources.Setting_History_Limit;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }        

        public void ShowLoading(bool isLoading)
        {
            this.settingLoading.Visible = isLoading;
        }

        public void UpdateCloud(bool isLogin)
        {
            if (isLogin)
            {
                CloudData data = CloudData.Instance();
                // Each label is its tip text, then the count, a slash and the limit, e.g. 4
                // starred gives the tip followed by "4/12".
                this.lblStarred.Text = CloudClipApplication.Properties.Resources.history_record_setting_star_tips + data.CloudHistoryStarred + "/" + LIMIT_STAR;
                this.lblHistoryRecord.Text = CloudClipApplication.Properties.Resources.history_record_setting_record_tips + data.CloudHistoryStored + "/" + LIMIT_RECORD;
            }
            else
            {
                // When logged out, both labels show zero against the same limits, giving "0/12"
                // and "0/15".
                this.lblStarred.Text = CloudClipApplication.Properties.Resources.history_record_setting_star_tips + "0/" + LIMIT_STAR;
                this.lblHistoryRecord.Text = CloudClipApplication.Properties.Resources.history_record_setting_record_tips + "0/" + LIMIT_RECORD;
            }
            this.ShowLoading(false);
        }
        public void UpdateLocal()
        {
            CloudSettings settings = CloudSettings.Instance();
            this.ckbHistoryRecordOpen.Checked = settings.HistoryRecordSetting_historyRecordOpen;
        }
        public int Check()
        {
            CloudSettings settings = CloudSettings.Instance();

            int result = 0;

            // The bit is set only when the box differs from the stored value. Check also saves the
            // new value, so a second call with no further change returns 0.
            if (settings.HistoryRecordSetting_historyRecordOpen != this.ckbHistoryRecordOpen.Checked)
            {
                result = result | SettingCore.CLOUD_HISTORY_MONITOR;
                settings.HistoryRecordSetting_historyRecordOpen = this.ckbHistoryRecordOpen.Checked;
            }

            return result;
        }
    }
}
