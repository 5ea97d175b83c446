/*
 * Hosts an OpenID login inside an embedded WebBrowser. A click on a provider logo in
 * openIdsChooser picks a request URI, which SetRequestUri stores on the shared openIdInfo;
 * openIdInfo is constructed with this form as its listener, and onGetRequestLongUrl then navigates
 * the browser to the URL it receives. While pages load, DocumentCompleted first finishes any
 * pending logout page and then zooms each page to the browser width. ProgressChanged watches for
 * the return URL, builds the OpenID and credentials from it, and passes them to the FrmCloudApp
 * given through setApp, so setApp must be called before a login can finish.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BaseUI;
using CloudClipApplication.DialogForm.Login;
using CloudClipApplication.Res.Delegates;
using OffieService.OpenId;
using CloudClipApplication.Controls;
using OffieService.Saas;
using CloudClipApplication.Tools;
using CloudClipApplication.Controls.ClipControl;
using CloudClipApplication.DialogForm.Dialog;

namespace CloudClipApplication.DialogForm
{
    public partial class FrmLogin : RoundForm, OpenIdInfo.OpenIdInfoListener
    {
        public const string returnURL = "https://auth.example:8443/office-service/login-openid.html?is_return=true";

        private OpenIdInfo openIdInfo;

        private FrmCloudApp app;

        public FrmLogin()
        {
            // Created before InitializeComponent, with this form as the listener for its
            // callbacks.
            openIdInfo = new OpenIdInfo(this, returnURL);
            InitializeComponent();
            openIdsChooser.setLogoClickHandler(picLogo_Click);
            // openIdsChooser, loadingPage and webBrowser share the same spot in contentPanel, so
            // the chooser must be on top at start.
            openIdsChooser.BringToFront();
            InitializeListener();
            formTitle.setTitle(Properties.Resources.Login);
        }

        public void setApp(FrmCloudApp app)
        {
            this.app = app;
        }

        public void InitializeListener()
        {
            webBrowser.ProgressChanged += webBrowser_ProgressChanged;
            webBrowser.DocumentCompleted += webBrowser_DocumentCompleted;
            webBrowser.ScriptErrorsSuppressed = false;
        }

        private void picLogo_Click(int index)
        {
            // The chooser's index selects an entry of Res.R.Http_openIdUris, so the chooser's
            // logos and that array must be in the same order.
            string uri = Res.R.Http_openIdUris[index];
            SetRequestUri(uri);
            openIdsChooser.Hide();
            ShowRedirecting();
        }

        public void Reset()
        {
            loadingPage.Hide();
            webBrowser.Show();
        }

        public void ShowRedirecting()
        {
            webBrowser.Hide();
            loadingPage.Show();
        }

        private void showOpenIds()
        {
            loadingPage.Hide();
            webBrowser.Hide();
            openIdsChooser.Show();
        }

        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Navigation events that arrive while the form is hidden are ignored.
            if (!Visible)
            {
                return;
            }

            // Setting Url to null in SetRequestUri loads about:blank, and that completion must not
            // trigger zooming or the logout step.
            if (webBrowser.Url.AbsoluteUri == "about:blank")
            {
                return;
            }

            // When onGetRequestLongUrl went to the logout page instead, clearing LogoutUrl here
            // lets later completions and callbacks take the normal path, and the browser moves on
            // to the real request URL.
            if (openIdInfo.LogoutUrl != null)
            {
                openIdInfo.LogoutUrl = null;
                webBrowser.Url = new Uri(openIdInfo.RequestLongUri);
                return;
            }

            Reset();

            if (webBrowser.ReadyState != WebBrowserReadyState.Complete)
            {
                return;
            }

            int wWidth = webBrowser.Document.Window.Size.Width;
            int wHeight = webBrowser.Document.Window.Size.Height;
            int pWidth = webBrowser.Document.Body.OffsetRectangle.Width;
            int pHeight = webBrowser.Document.Body.OffsetRectangle.Height;
            Size oldsize = new Size(webBrowser.Document.Body.OffsetRectangle.Width, webBrowser.Document.Body.OffsetRectangle.Height);
            Size newsize = webBrowser.Size;
            // Zoom percent is the browser width over the page body width; for example a 689-pixel
            // browser and a 1000-pixel body give 68, since the cast drops the fraction.
            int intp = (int)(((float)newsize.Width / (float)oldsize.Width) * 100);
            float floatp = (float)newsize.Height / (float)oldsize.Height;
            webBrowser.Document.Body.Style = "zoom:" + intp + "%";
            webBrowser.Invalidate();
        }

        private void webBrowser_ProgressChanged(object sender, WebBrowserProgressChangedEventArgs e)
        {
            if (!Visible)
            {
                return;
            }

            string url = webBrowser.Url.AbsoluteUri;
            Console.WriteLine("webBrowser_ProgressChanged " + url);
            bool end = url.StartsWith(returnURL);
            if (end)
            {
                // Both handlers are removed so that later events on the return page are not
                // handled again; only InitializeListener adds them back.
                webBrowser.DocumentCompleted -= webBrowser_DocumentCompleted;
                webBrowser.ProgressChanged -= webBrowser_ProgressChanged;
                openIdInfo.OpenId = OpenIdHelper.getOpenId(url);
                var map = OpenIdHelper.parseUrl(url);
                openIdInfo.Credentials = Credentials.createOpenIDCredentials(returnURL,
                    openIdInfo.DiscoveryInformation, map);
                // A null OpenId from the return URL counts as a server failure, and app.BeginLogin
                // is not called.
                if (openIdInfo.OpenId != null)
                {
                    app.BeginLogin(openIdInfo.OpenId, openIdInfo.Credentials, openIdInfo.RequestShortUri);
                }
                else
                {
                    MessageBox.Show(Properties.Resources.Login_Server_Failed);
                }
            }
        }

        public void SetRequestUri(string uri)
        {
            // Clears the current page first; the navigation to the new request is then started by
            // onGetRequestLongUrl.
            webBrowser.Url = null;
            openIdInfo.RequestShortUri = uri;
        }

        public void onGetRequestLongUrl(string url)
        {
            try
            {
                // Calls from another thread are re-posted to the browser's UI thread with
                // BeginInvoke and handled again in the else branch.
                if (webBrowser.InvokeRequired)
                {
                    SimpleStringAction act = onGetRequestLongUrl;
                    webBrowser.BeginInvoke(act, url);
                }
                else
                {
                    if (Visible)
                    {
                        if (openIdInfo.LogoutUrl != null)
                        {
                            url = openIdInfo.LogoutUrl;
                        }
                        // A null URL means the request URL could not be fetched, so a toast is
                        // shown and the provider chooser returns.
                        if (url == null)
                        {
                            Toast.Show(contentPanel, Properties.Resources.Get_Request_Url_Failed, true);
                            showOpenIds();
                        }
                        else
                        {
                            webBrowser.Url = new Uri(url);
                        }
                    }
                }
            }
            catch
            {
                // Any exception while handling the URL closes the application.
                Application.Exit();
            }
        }

        private void lblBack_Click(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                webBrowser.GoBack();
            }
        }

        public OpenIdInfo getOpenIdInfo()
        {
            return openIdInfo;
        }
    }
}
