/*
 * Holds the app-wide auto-run and auto-update checkboxes, backed by the CloudSettings singleton.
 * UpdateLocal loads both flags into the checkboxes, and Check saves any flag that differs and
 * returns its bit.
 */
using System.Windows.Forms;

namespace CloudClipApplication.DialogForm.Setting
{
    public partial class SettingGeneral : UserControl, ISetting
    {
        public SettingGeneral()
        {
            InitializeComponent();
            this.settingTitle.Text = CloudClipApplication.Properties.Resources.NormalSetting;
            this.ckbAutoRun.Text = CloudClipApplication.Properties.Resources.Setting_AutoRun;
            this.ckbAutoUpdate.Text = CloudClipApplication.Properties.Resources.Setting_AutoUpdate;
        }

        public void ShowLoading(bool isLoading)
        {
        }
        public void UpdateCloud(bool isLogin)
        {
        }
        public void UpdateLocal()
        {
            CloudSettings settings = CloudSettings.Instance();
            this.ckbAutoRun.Checked = settings.AppSetting_autoRun;
            this.ckbAutoUpdate.Checked = settings.AppSetting_autoUpdate;
        }
        public int Check()
        {
            CloudSettings settings = CloudSettings.Instance();

            int result = 0;
            // Each option is compared on its own, so both bits can be set: changing both gives
            // AUTO_RUN | AUTO_UPDATE = 0x3.
            if (settings.AppSetting_autoRun != this.ckbAutoRun.Checked)
            {
                result = result | SettingCore.AUTO_RUN;
                settings.AppSetting_autoRun = this.ckbAutoRun.Checked;
            }

            if (settings.AppSetting_autoUpdate != this.ckbAutoUpdate.Checked)
            {
                result = result | SettingCore.AUTO_UPDATE;
                settings.AppSetting_autoUpdate = this.ckbAutoUpdate.Checked;
            }

            // Returns 0 when neither box differs from its stored value.
            return result;
        }
    }
}
