/*
 * Settings dialog that works on its own copy of CloudSettings: InitializeSetting clones the given
 * settings into setting and fills the check boxes, and the confirm button writes the check boxes
 * back into that copy before closing, while cancel closes without writing. Side labels switch
 * pages, but their click handlers are attached only in InitializeSetting. Typing the characters of
 * testOpenId in sequence copies setting.User to the clipboard and shows it.
 */
using System;
using System.Drawing;
using BaseUI;
using CloudClipApplication.Controls.ClipControl;
using System.Windows.Forms;
using CloudClipApplication.Properties;
using CloudClipApplication.DialogForm.Dialog;
using CloudClipApplication.Res;
using CloudClipApplication.Tools;

namespace CloudClipApplication.DialogForm
{
    public partial class FrmSetting : RoundForm
    {
        public CloudSettings setting = new CloudSettings();

        /// <summary>
        /// Parallel to pnlSettings: the same index is the same page, and a label's TabIndex is used
        /// as that index.
        /// </summary>
        private Label[] lblSettings;

        private Panel[] pnlSettings;


        /// <summary>
        /// Number of testOpenId characters matched in a row so far.
        /// </summary>
        private int keyIndex;

        private int cPage;

        private string testOpenId = "OPENID";

        public FrmSetting()
        {
            InitializeComponent();

            lblSettings = new Label[] { lblNormal, lblHistroy, lblCloudClip, lblPlay };

            pnlSettings = new Panel[] { pnlNormal, pnlCloudHistory, pnlCloudClip, pnlSharePlay };

            EnabledPage(0);

            btnDetermine.setMouseClickHandler(btnDetermine_Click);
            btnDetermine.setBitmaps(R.Image_Button_Backgroud);

            btnCancel.setMouseClickHandler(btnCancel_Click);
            btnCancel.setBitmaps(R.Image_Button_Backgroud);

            setTitle(Resources.Setting);

            // KeyPreview lets OnKeyDown see key presses even when a child control has focus.
            KeyPreview = true;
            Focus();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // For example, pressing O then P sets keyIndex to 2; the final matching key resets it
            // to 0 and fires.
            if (e.KeyValue == testOpenId[keyIndex])
            {
                if (keyIndex == testOpenId.Length - 1)
                {
                    keyIndex = 0;
                    if (setting.User != null && setting.User.Length > 0)
                    {
                        Clipboard.SetText(setting.User);
                        MessageBox.Show(setting.User);
                    }
                }
                else
                {
                    keyIndex++;
                }
            }
            else
            {
                // A wrong key restarts the match, and that key is not checked again against the
                // first character.
                keyIndex = 0;
            }
        }


        public void InitializeSetting(CloudSettings setting)
        {
            // Copies into this form's own instance, so the check boxes change only that copy.
            setting.CloneAllTo(this.setting);
            ckbAutoRun.Checked = setting.AppSetting_autoRun;
            ckbAutoUpdate.Checked = setting.AppSetting_autoUpdate;
            ckbClipOpen.Checked = setting.ClipSetting_clipOpen;

            foreach (Label item in lblSettings)
            {
                item.MouseClick += lblSetting_MouseClick;
            }
        }

        public void SaveSetting()
        {
            setting.AppSetting_autoRun = ckbAutoRun.Checked;
            setting.AppSetting_autoUpdate = ckbAutoUpdate.Checked;
            setting.ClipSetting_clipOpen = ckbClipOpen.Checked;
        }

        //切换页面
        private void lblSetting_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The old page is unhighlighted before cPage is replaced; the new page's panel is
                // brought to the front, covering the old one.
                DisablePage(cPage);
                cPage = ((Control)sender).TabIndex;
                EnabledPage(cPage);
            }
        }

        public void EnabledPage(int cPage)
        {
            lblSettings[cPage].BackColor = Color.FromArgb(95, 186, 255);
            lblSettings[cPage].ForeColor = Color.White;
            // All pages are stacked in one container, so the frontmost panel is the visible one.
            pnlSettings[cPage].BringToFront();
        }

        public void DisablePage(int cPage)
        {
            lblSettings[cPage].BackColor = Color.Transparent;
            lblSettings[cPage].ForeColor = Color.Black;
        }

        //完成
        private void btnDetermine_Click(object sender, EventArgs e)
        {
            // Saves into setting before the form closes.
            SaveSetting();
            Close();
        }

        //取消
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void lblClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
