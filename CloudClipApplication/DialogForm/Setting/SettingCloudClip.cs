/*
 * Settings page with one checkbox that mirrors CloudSettings.ClipSetting_clipOpen. UpdateLocal
 * copies the stored value into the box, and Check writes a changed value back and flags it in its
 * result.
 */
using System.Windows.Forms;
using CloudClipApplication.Properties;

namespace CloudClipApplication.DialogForm.Setting
{
    public partial class SettingCloudClip : UserControl, ISetting
    {
        public SettingCloudClip()
        {
            InitializeComponent();
            this.settingTitle.Text = Resources.CloudClipHelper;
            this.ckbClipOpen.Text = Resources.Setting_Monitor_Clip;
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
            CloudSettings setting = CloudSettings.Instance();
            ckbClipOpen.Checked = setting.ClipSetting_clipOpen;

        }

        public int Check()
        {
            //Local
            CloudSettings settingLocal = CloudSettings.Instance();
            int messageFlag = 0;
            if (settingLocal.ClipSetting_clipOpen != ckbClipOpen.Checked)
            {
                // Bit value 4 marks a changed clip-monitoring setting. Example: if the stored
                // value is false and the box is checked, Check returns 4 and stores true; if the
                // box is unchanged, it returns 0.
                messageFlag |= 4;
                settingLocal.ClipSetting_clipOpen = ckbClipOpen.Checked;
            }
            
            return messageFlag;
        }
        #endregion
    }//End Class
}
