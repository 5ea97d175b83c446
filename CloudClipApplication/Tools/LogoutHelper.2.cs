/*
 * Loads a logout URL in an invisible WebBrowser placed on a form and calls back once the first
 * document finishes loading.
 */
using System;
using System.Windows.Forms;

namespace CloudClipApplication.Tools
{
    class LogoutHelper
    {
        private Res.Delegates.SimpleAction callback;
        WebBrowser webBrowser = new WebBrowser();

        public void logoutByUrl(Form app, string url, Res.Delegates.SimpleAction callback)
        {
            this.callback = callback;
            // A zero size hides the browser while it stays in the form's control tree.
            webBrowser.Size = new System.Drawing.Size(0, 0);
            webBrowser.DocumentCompleted += webBrowser_DocumentCompleted;
            webBrowser.ProgressChanged += webBrowser_ProgressChanged;
            app.Controls.Add(webBrowser);
            webBrowser.Url = new Uri(url);
        }

        void webBrowser_ProgressChanged(object sender, WebBrowserProgressChangedEventArgs e)
        {
            Console.WriteLine("logout webBrowser_ProgressChanged");
        }

        void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            WebBrowser wb = (WebBrowser)sender;
            // Handlers are removed and the browser is detached before the callback, so later loads
            // or redirects raise no further callbacks.
            wb.DocumentCompleted -= webBrowser_DocumentCompleted;
            wb.ProgressChanged -= webBrowser_ProgressChanged;
            wb.Parent.Controls.Remove(wb);
            if (this.callback != null)
            {
                this.callback();
            }
        }

    }
}
