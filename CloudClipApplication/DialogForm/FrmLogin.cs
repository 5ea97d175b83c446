/*
 * Runs the OpenID sign-in dialog by switching one docked area between three views: a provider
 * chooser, a loading page and an embedded browser. Clicking a provider logo builds an OpenIdInfo
 * for that provider and shows the loading view. The request URL then arrives through
 * onGetRequestLongUrl, which either navigates the browser or, if the URL is already the return
 * URL, signs in at once. Each completed page resizes the dialog to fit and is checked for the
 * return URL. An OpenID found there is handed to the app's BeginLogin, so setApp must be called
 * before a sign-in can finish.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using BaseUI;
using CloudClipApplication.Tools;
using CloudClipApplication.DialogForm.Login;
using BaseUI.Dialog.BottomButton;
using CloudClipApplication.Properties;
using Base;
using ClipServices;
using CloudClipApplication.Res;

namespace CloudClipApplication.DialogForm
{
    public class FrmLogin : KCustomDialog, OpenIdInfo.IRequestUrlListener
    {
        private String returnURL = null;
        private String returnURL2 = null;
        /// <summary>
        /// Replaced on every logo click; pickOutReturnUrl reads it, so it must be set before any
        /// page completes in the browser.
        /// </summary>
        private OpenIdInfo mOpenIdInfo;

        private FrmCloudApp app;
        
        private int initialHeight;

        private System.ComponentModel.IContainer components;
        private WebBrowser webBrowser;
        private LoadingControl loadingPage;
        private OpenIdsChooser openIdsChooser;

        /// <summary>
        /// 构造
        /// </summary>
        public FrmLogin()
        {
            // AppSettingsReader.GetValue throws when a key is missing, so both return-URL keys
            // must exist in the app settings for the dialog to be constructed.
            returnURL = new AppSettingsReader().GetValue("openid_return_url", typeof(String)) as String;
            returnURL2 = new AppSettingsReader().GetValue("openid_return_url2", typeof(String)) as String;
            InitializeComponent();
            // The chooser reports the clicked logo's index. BringToFront puts the chooser on top
            // of the other two docked views, which all fill the same area.
            openIdsChooser.setLogoClickHandler(picLogo_Click);
            openIdsChooser.BringToFront();

            Title = Resources.Login;
            // Taken after InitializeComponent, so it is the designed height; showOpenIdChooserView
            // restores it after webBrowser_DocumentCompleted has resized the dialog.
            initialHeight = this.Height;
        }

        public void setApp(FrmCloudApp app)
        {
            this.app = app;
        }

        void picLogo_Click(int index)
        {
            string requestUrl = OpenIdTable.getUrls(index);
            // This form is passed in as the IRequestUrlListener, whose onGetRequestLongUrl
            // receives the provider's request URL.
            mOpenIdInfo = new OpenIdInfo(this, returnURL, returnURL2, requestUrl);

            mOpenIdInfo.getAuthUrl();
            showLoadingView();

        }

        public void showWebBrowserView()
        {
            openIdsChooser.Hide();
            loadingPage.Hide();
            webBrowser.Show();

        }
        public void showLoadingView()
        {
            loadingPage.Show();
            webBrowser.Hide();
            openIdsChooser.Hide();
        }
        private void showOpenIdChooserView()
        {
            //for auto webbrowser width change when change OpenIdChooserView
            Height = initialHeight;

            loadingPage.Hide();
            webBrowser.Hide();
            openIdsChooser.Show();

        }
        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Pages that finish while the dialog is hidden are ignored, as is the blank page, so
            // they neither resize the form nor get checked for a return URL.
            if (!Visible)
            {
                return;
            }

            if (webBrowser.Url.AbsoluteUri == "about:blank")
            {
                return;
            }

            Log.Debug("FrmLogin_DocumentCompleted() " + (webBrowser.Url));

            // Events raised before ReadyState is Complete are skipped, so the body's scroll size
            // is measured only once the page has loaded.
            if (webBrowser.ReadyState != WebBrowserReadyState.Complete)
            {
                return;
            }
            Rectangle rec = webBrowser.Document.Body.ScrollRectangle;
            var tSize = new System.Drawing.Size(rec.Width, webBrowser.Document.Body.ScrollRectangle.Height);
            var csize = webBrowser.Size;

            int widthDelta = this.Width - webBrowser.Width;
            int totalDelta = this.Height - webBrowser.Height;
            // The page is shrunk only when it is wider than the browser. For example, a browser
            // 686 wide and a page 800 wide give (int)(0.8575 * 100) = 85, so the body is styled
            // zoom:85%.
            int zoom = 100;
            if (csize.Width < tSize.Width)
            {
                zoom = (int)(((float)csize.Width / tSize.Width) * 100);
            }
            webBrowser.Document.Body.Style = "zoom:" + zoom + "%";
            webBrowser.Invalidate();

            // The new height is the scaled page height plus totalDelta, the dialog's height
            // outside the browser. Moving Location up by half the growth keeps the vertical
            // centre: growing by 100 pixels moves the dialog up 50, and shrinking moves it down.
            int oldHeight = this.Height;
            this.Height = tSize.Height * zoom / 100 + totalDelta;
            Location = new Point(Location.X, Location.Y - (Height - oldHeight) / 2);
            this.showWebBrowserView();

            // Every completed page is checked, so a redirect to the return URL ends the sign-in
            // whichever page led to it.
            pickOutReturnUrl(webBrowser.Url.AbsoluteUri);
        }

        /// <summary>
        /// Only the redirect to the configured return URL carries the sign-in result; any other
        /// URL is left alone and false is returned.
        /// </summary>
        private bool pickOutReturnUrl(String tUrl)
        {
            bool tIsReturnUrl = tUrl.StartsWith(mOpenIdInfo.getReturnUrl());

            if (tIsReturnUrl)
            {
                Log.Debug("webBrowser_ProgressChanged StartWithReturnUrl");

                mOpenIdInfo.pickOutWithReturnUrl(tUrl);

                // If no OpenID is found, the user goes back to the chooser with a toast, and the
                // method still returns true, so callers do not navigate to that URL.
                if (mOpenIdInfo.getOpenId())
                {
                    app.BeginLogin(mOpenIdInfo);

                    return true;
                }
                else
                {
                    showOpenIdChooserView();
                    Toast.Show(this.content, Properties.Resources.Get_Request_Url_Failed, true);
                }

            }
            return tIsReturnUrl;
        }

        public void onGetRequestLongUrl(String url)
        {
            // The listener can be called off the UI thread, so the call is reposted to the
            // browser's thread with BeginInvoke and this invocation returns.
            if (webBrowser.InvokeRequired)
            {
                Delegates.SimpleStringAction myMI = new Delegates.SimpleStringAction(onGetRequestLongUrl);

                webBrowser.BeginInvoke(myMI, url);
                return;
            }

            // If the dialog has been hidden before the URL arrives, the result is dropped.
            if (Visible)
            {
                // A null URL or no network sends the user back to the chooser, restoring the
                // height, instead of leaving the loading view up.
                if (url == null || !NetworkUtil.IsNetworkAvailable())
                {
                    Toast.Show(this.content, Properties.Resources.Get_Request_Url_Failed, true);
                    this.showOpenIdChooserView();
                    return;
                }
                // A return URL handed back directly signs in without loading a page.
                if (!pickOutReturnUrl(url))
                {
                    webBrowser.Url = new Uri(url);
                }
            }

        }




        #region 辅助代码

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.openIdsChooser = new CloudClipApplication.DialogForm.Login.OpenIdsChooser();
            this.loadingPage = new CloudClipApplication.DialogForm.Login.LoadingControl();
            this.content.SuspendLayout();
            this.SuspendLayout();
            // 
            // content
            // 
            this.content.Controls.Add(this.openIdsChooser);
            this.content.Controls.Add(this.loadingPage);
            this.content.Controls.Add(this.webBrowser);
            this.content.Margin = new System.Windows.Forms.Padding(0);
            this.content.Padding = new System.Windows.Forms.Padding(1);
            this.content.Size = new System.Drawing.Size(688, 386);
            // 
            // webBrowser
            // 
            this.webBrowser.AllowWebBrowserDrop = false;
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Location = new System.Drawing.Point(1, 1);
            this.webBrowser.ScrollBarsEnabled = false;
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(686, 384);
            this.webBrowser.TabIndex = 2;
            this.webBrowser.WebBrowserShortcutsEnabled = false;
            this.webBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
            // 
            // openIdsChooser
            // 
            this.openIdsChooser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.openIdsChooser.Location = new System.Drawing.Point(1, 1);
            this.openIdsChooser.Name = "openIdsChooser";
            this.openIdsChooser.Padding = new System.Windows.Forms.Padding(20);
            this.openIdsChooser.Size = new System.Drawing.Size(686, 384);
            this.openIdsChooser.TabIndex = 6;
            // 
            // loadingPage
            // 
            this.loadingPage.BackColor = System.Drawing.Color.White;
            this.loadingPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loadingPage.Location = new System.Drawing.Point(1, 1);
            this.loadingPage.Name = "loadingPage";
            this.loadingPage.Size = new System.Drawing.Size(686, 384);
            this.loadingPage.TabIndex = 4;
            // 
            // FrmLogin
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(691, 425);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(0, 425);
            this.Name = "FrmLogin";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.content.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
