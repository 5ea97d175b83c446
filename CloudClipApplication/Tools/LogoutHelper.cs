/*
 * Signs out by loading a logout URL in a hidden, zero-sized WebBrowser added to a form. When the
 * page finishes loading, the handlers are detached, the browser is removed from its parent, and
 * the stored callback runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CloudClipApplication.Tools
{
    class LogoutHelper
    {
        private CloudClipSDK.Delegates.FinishedDelegate callback;
        private WebBrowser webBrowser = new WebBrowser();

        public LogoutHelper()
        {

        }

        public void logoutByUrl(Form app, String url, CloudClipSDK.Delegates.FinishedDelegate callback)
        {
            this.callback = callback;
            webBrowser.Size = new Size(0, 0);
            webBrowser.DocumentCompleted += 
                new WebBrowserDocumentCompletedEventHandler(webBrowser_DocumentCompleted);
            webBrowser.ProgressChanged += 
                new WebBrowserProgressChangedEventHandler(webBrowser_ProgressChanged);
            app.Controls.Add(webBrowser);
            webBrowser.Url = new Uri(url);
        }

        private void webBrowser_ProgressChanged(object sender, WebBrowserProgressChangedEventArgs e)
        {
            Console.WriteLine("logout webBrowser_ProgressChanged");
        }

        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            WebBrowser webBrowser = (WebBrowser)sender;
            // A new delegate for the same method and instance compares equal, so -= removes the
            // handler added in logoutByUrl.
            webBrowser.DocumentCompleted -=  
                new WebBrowserDocumentCompletedEventHandler(webBrowser_DocumentCompleted);
            webBrowser.ProgressChanged -=
                new WebBrowserProgressChangedEventHandler(webBrowser_ProgressChanged);
            webBrowser.Parent.Controls.Remove(webBrowser);
            // The callback runs on the UI thread after the first DocumentCompleted. A page with
            // frames can raise that event once per frame, but the handlers are already gone after
            // the first.
            if (callback != null)
            {
                callback();
            }
        }
    }
}
