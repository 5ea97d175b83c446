using System;
using System.Data;
using System.Windows.Forms;
using CloudClipApplication.DialogForm.Setting;
using CloudClipApplication.Properties;
using System.Configuration;
using System.Diagnostics;

namespace CloudClipApplication.DialogForm
{
    public partial class PageAbout : UserControl,ISetting
    {
        public PageAbout()
        {
            InitializeComponent();
            lblBraririx.Text = Resources.Wps_Office;
            linkThirdParty.Text = Resources.Setting_Third_Party_Text;
            lblLink.Text = Resources.XPlat_Link;
            // The version label is the localized prefix followed directly by App.getVersion().
            lblVersion.Text = Resources.Version + App.getVersion();
        }

        private void linkThirdParty_MouseClick(Object sender, EventArgs e)
        {
            // The target URL comes from the ThirdParty_Url application setting, not from the label
            // text.
            String url = new AppSettingsReader().GetValue("ThirdParty_Url", typeof(String)) as String;
            Tools.Shell.Open(url);
        }

        private void lblLink_Click(Object sender, EventArgs e)
        {
            // Opens the label's own text, so the XPlat_Link resource is both the text shown and
            // the target opened.
            Tools.Shell.Open(lblLink.Text);
        }

        #region ISetting 成员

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
        /// Returns 0, so this page never adds a change flag.
        /// </summary>
        public int Check()
        {
            return 0;
        }

        #endregion
    }//End Class
}
