using System.Drawing;
using System.Windows.Forms;
using CloudClipApplication.DialogForm.Setting;

namespace CloudClipApplication.DialogForm.Login
{
    /// <summary>
    /// The sign-in dialog's waiting view: a white page with the settings spinner in its centre.
    /// </summary>
    public class LoadingControl : UserControl
    {
        private SettingLoading loading;

        public LoadingControl()
        {
            loading = new SettingLoading();
            Controls.Add(loading);
            BackColor = Color.White;
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            loading.Location = new Point((Width - loading.Width) / 2, (Height - loading.Height) / 2);
        }
    }
}
