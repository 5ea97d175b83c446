/*
 * Opens the application's feedback channels through Shell.Open, taking the URLs and the mail
 * subject from resources.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace CloudClipApplication.Tools
{
    internal class FeedBack
    {
        private const string EMAIL_URL = "support@mail.example";

        public static void Email()
        {
            try
            {
                string subject = Properties.Resources.FeedBackSubject;

                // The resource subject is appended as-is to the mailto link, and any failure to
                // open it shows a resource message instead of throwing.
                Shell.Open("mailto:" + EMAIL_URL + "?subject=" + subject);
            }
            catch
            {
                MessageBox.Show(Properties.Resources.StartEmailFail);
            }
        }

        //顯示意見反饋頁面
        public static void BBS()
        {
            // Unlike Email, these openers have no try block, so a failure from Shell.Open reaches
            // the caller.
            Shell.Open(Properties.Resources.Feed_Back_Url);
        }
        //顯示應用商店客户端下载
        public static void DownloadAndroid()
        {
            Shell.Open(Properties.Resources.Store_XPlats);
        }

        public static void Home()
        {
            Shell.Open(Properties.Resources.Home_Url);
        }
    }
}
