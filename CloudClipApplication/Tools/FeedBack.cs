/*
 * Opens feedback channels through the shell: a mail draft whose subject comes from resources, the
 * community page, and a download or home page. The download and home links are chosen by the
 * current UI language and read from appSettings.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Configuration;
using CloudClipApplication.Res;
using CloudClipSDK;

namespace CloudClipApplication.Tools
{
    public class FeedBack
    {
        private const String EMAIL_URL = "clipsupport@mail.example";

        public FeedBack()
        {
        }

        /**
         * 发送邮件功能。
         */
        public static void Email()
        {
            try
            {
                String stringSubject = (String)global::CloudClipApplication.Properties.Resources.FeedBackSubject;
                // Only this launch is guarded: if starting the mail handler throws, a message from
                // resources is shown instead.
                Process.Start("mailto:" + EMAIL_URL + "?subject=" + stringSubject); 
            }
            catch
            {
                MessageBox.Show(global::CloudClipApplication.Properties.Resources.StartEmailFail);
            }
        }

        /**
         * 访问社区功能。
         */
        public static void BBS()
        {
            Process.Start((String)global::CloudClipApplication.Properties.Resources.Feed_Back_Url);  
        }

        /**
         * 下载软件功能。
         */
        public static void DownloadAndroid()
        {
            String link;
            // The language must equal "zh-CN" exactly (ordinal, case-sensitive) to get the Chinese
            // link; any other value, for example "zh-TW", gets the English one.
            if (LanguageHelper.getCurrentLanguage().Equals("zh-CN"))
            {
                link = new AppSettingsReader().GetValue("Download_XPlats_CN", typeof(String)) as String;
            }
            else
            {
                link = new AppSettingsReader().GetValue("Download_XPlats_EN", typeof(String)) as String;
            }

            Process.Start(link);
        }

        public static void Home()
        {
            String link;
            // For zh-CN the home link is the same Chinese download link; every other language
            // reads Home_Url.
            if (LanguageHelper.getCurrentLanguage().Equals("zh-CN"))
            {
                link = new AppSettingsReader().GetValue("Download_XPlats_CN", typeof(String)) as String;
            }
            else
            {
                link = new AppSettingsReader().GetValue("Home_Url", typeof(String)) as String;
            }

            Process.Start(link);
        }
    }
}
