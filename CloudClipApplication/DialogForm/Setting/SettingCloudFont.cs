/*
 * Shows the logged-in user's cloud font quota and stored count on a settings panel that has no
 * local options to save. UpdateCloud fills the labels from the shared CloudData singleton and then
 * hides the loading spinner.
 */
using System;
using System.Windows.Forms;

namespace CloudClipApplication.DialogForm.Setting
{
    public partial class SettingCloudFont : UserControl, ISetting
    {
        /// <summary>
        /// Gates the get-more tip together with the cloud top-limit flag; while this is false,
        /// UpdateCloud always hides the tip.
        /// </summary>
        private bool isPurchaseTipShow = false;
        public SettingCloudFont()
        {
            InitializeComponent();
            this.settingTitle.Text = CloudClipApplication.Properties.Resources.CloudFont;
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
                this.lblRecordLimit.Text = string.Format(CloudClipApplication.Properties.Resources.Font_Store_Limit, data.CloudFontLimit);
                // Stored count is shown as stored/limit, e.g. 3 stored of 10 gives "3/10" inside
                // the Font_Stored format.
                this.lblStored.Text = string.Format(CloudClipApplication.Properties.Resources.Font_Stored, (data.CloudFontStored + "/" + data.CloudFontLimit));
                this.lblGetMoreTip.Visible = isPurchaseTipShow && !CloudData.Instance().CloudFontTopLimit; 
            }
            else
            {
                // When logged out, both labels show zero followed by the logged-out text instead
                // of quota numbers.
                this.lblRecordLimit.Text = string.Format(CloudClipApplication.Properties.Resources.Font_Store_Limit, ("0   " + CloudClipApplication.Properties.Resources.App_Login_Off));
                this.lblStored.Text = string.Format(CloudClipApplication.Properties.Resources.Font_Stored, ("0   " + CloudClipApplication.Properties.Resources.App_Login_Off));
                this.lblGetMoreTip.Visible = false;
            }
            // Runs after both branches, so the spinner is cleared whether or not the user is
            // logged in.
            this.ShowLoading(false);
        }
        public void UpdateLocal()
        {
        }
        /// <summary>
        /// There are no local font options, so no change bits are reported.
        /// </summary>
        public int Check()
        {
            return 0;
        }
    }
}
