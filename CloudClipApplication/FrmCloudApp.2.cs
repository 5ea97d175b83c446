/*
 * Runs the borderless main window of a clipboard-sync client. It joins the Windows clipboard
 * viewer chain, turns new clipboard text into clips for the clips page, and manages login and
 * logout against a service connection. Login, re-login and logout run on worker threads. They
 * return to the UI thread through AfterLogin, which updates the title bar and home page. Pages are
 * created lazily inside pnlEmbed and chosen by SwitchPage, which falls back to the home page
 * whenever the user is not logged in. Modal dialogs open over a translucent overlay, and iLastClip
 * with isSettingSystemBoard keeps repeats and the app's own clipboard writes from becoming clips.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CloudClipApplication.EmbedForm;
using OffieService.Exceptions;
using CloudClip.Saas;
using CloudClip.Saas.Internal;
using OffieService.Saas;
using System.IO;
using OffieService.Saas.Internal;
using CloudClipApplication.Tools;
using CloudClipApplication.Res.Delegates;
using CloudClipApplication.Res;
using CloudClipApplication.DialogForm;
using Base;
using Toast = CloudClipApplication.Tools.Toast;
using CloudClipApplication.newpage;
using CloudClipApplication.Properties;
using System.Threading;
namespace CloudClipApplication
{
    public partial class FrmCloudApp : Form, IConnectionChangedListener
    {
        /// <summary>
        /// Win32 values used by FrmCloudClip_MouseDown to start a window move. SC_MOVE + HTCAPTION
        /// gives 0xF012, the system-command value that makes Windows run its drag loop as if the
        /// caption bar were grabbed.
        /// </summary>
        public const int WM_SYSCOMMAND = 0x0112;
        public const int SC_MOVE = 0xF010;
        public const int HTCAPTION = 0x0002;

        /// <summary>
        /// Messages of the clipboard viewer chain. WM_DRAWCLIPBOARD arrives when clipboard contents
        /// change, and WM_CHANGECBCHAIN arrives when a window leaves the chain. Each viewer passes
        /// both on to the next window.
        /// </summary>
        public const int WM_DRAWCLIPBOARD = 0x308;
        public const int WM_CHANGECBCHAIN = 0x30D;
        [System.Runtime.InteropServices.DllImport("user32")]
        static extern IntPtr SetClipboardViewer(IntPtr hwnd);
        [System.Runtime.InteropServices.DllImport("user32")]
        private static extern IntPtr ChangeClipboardChain(IntPtr hwnd, IntPtr hWndNext);
        [System.Runtime.InteropServices.DllImport("user32")]
        private static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Next viewer in the chain, as returned by SetClipboardViewer. IntPtr.Zero means this
        /// window is last in the chain, so nothing is forwarded.
        /// </summary>
        private IntPtr NextClipHwnd;

        /// <summary>
        /// Page currently shown inside pnlEmbed. SwitchPage compares it with the newly chosen page
        /// to decide between refreshing and swapping.
        /// </summary>
        private Form frmPage;

        private FrmCloudBottom frmBottom;
        private FrmCloudTitle frmTitle;

        private FrmHome frmHome = null;
        private FrmClips frmClip = null;
        private FrmLogin frmLogin;
        private FrmSetting frmSetting;
        private FrmPlay frmPlay;
        private TranslucentForm translucentForm;
        /// <summary>
        /// Work to run once the translucent overlay is shown. It must be set before
        /// showTranslucentForm, because translucentForm_Shown reads it.
        /// </summary>
        private SimpleAction translucentFormAction;
        protected KServiceConnection connect;
        private CloudSettings setting;

        /// <summary>
        /// Credentials handed to BeginLogin and read by Login on the worker thread.
        /// </summary>
        OffieService.Saas.Credentials credentials;
        /// <summary>
        /// True only while setClipboard writes to the system clipboard, so WndProc does not capture
        /// that write as a new clip.
        /// </summary>
        bool isSettingSystemBoard = false;

        //---------------------------------------------------
        Thread threadLogin;
        Thread threadLogout;
        //---------------------------------------------------

        //---------------------------------------------------
        public const int Notify_Login_Success = 0;
        public const int Notify_Login_Failed = 1;
        public const int Notify_Logout_None = 2;
        public const int Notify_Logout_Success = 3;
        public const int Notify_Logout_Failed = 4;
        //---------------------------------------------------

        public FrmCloudApp()
        {
            //SetStyle
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            // InitializeComponent creates frmTitle and the other child controls, so it must run
            // before frmTitle.init.
            InitializeComponent();
            frmTitle.init(this);

            InitializeListener();

            setting = new CloudSettings();
            setting.InitSetting();

            // The connection must exist before SwitchPage, because SwitchPage calls IsLogin, which
            // queries connect.
            createConnection();

            // At startup nobody is logged in yet, so page 0 resolves to the home page rather than
            // the clips page.
            SwitchPage(0);
            //init clipboard listener
            NextClipHwnd = SetClipboardViewer(this.Handle);
            // Tries to restore the saved session in the background. A failure here shows no toast,
            // because ReLogin passes true to AfterLogin.
            BeginReLogin();
        }

        private void createConnection()
        {
            // Defaults come from resources. If a properties file exists in the user profile
            // folder, its "server" and "port" keys override them, each independently.
            string httpserver = R.Http_server;
            string httpport = R.Http_port;
            string settingFile = Environment.GetEnvironmentVariable("USERPROFILE") + "\\mo.saas.conf";
            if (File.Exists(settingFile))
            {
                CloudClipApplication.Tools.FileProperties fp = new CloudClipApplication.Tools.FileProperties(settingFile);
                if (fp.Contains("server")) httpserver = (String)fp["server"];
                if (fp.Contains("port")) httpport = (String)fp["port"];
            }

            connect = new KServiceConnection(httpserver, httpport);
            // Registers this form so the connection can report changes through
            // IConnectionChangedListener.
            connect.registerListener(this);
        }

        private void InitializeListener()
        {
            notifyIcon.MouseClick += new MouseEventHandler(notifyIcon_MouseClick);
        }

        private void notifyIcon_MouseClick(Object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                showToWindow();
            }
        }

        
        public void FrmCloudClip_MouseDown(object sender, MouseEventArgs e)
        {
            // Releasing mouse capture first lets the system move loop take over a drag started on
            // the borderless window.
            ReleaseCapture();
            SendMessage(this.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
        }

        [System.Runtime.InteropServices.DllImport("user32")]
        public static extern bool ReleaseCapture();

        [System.Runtime.InteropServices.DllImport("user32")]
        public static extern bool SendMessage(System.IntPtr hwnd, int wMsg, int wParam, int lParam);

        public void ShowNews2NotifyIcon(int type)
        {
        }

        public void ShowNews2NotifyIcon(IClip clip)
        {
            notifyIcon.BalloonTipText = Properties.Resources.Has_New_Copy_Item + "\r\n" + clip.getName();
            // The balloon is requested for 1500 milliseconds.
            notifyIcon.ShowBalloonTip(1500);
        }

        protected override void WndProc(ref Message m)
        {
            // A copy-data message whose payload has messageType 0 brings the window forward and is
            // consumed. Other payloads fall through to normal handling, as do payloads that fail
            // to unmarshal, since the exception is swallowed.
            if (m.Msg == AppInstance.WM_COPYDATA)
            {
                try
                {
                    AppInstance.MESSAGEDATA data = new AppInstance.MESSAGEDATA();
                    Type t = data.GetType();
                    data = (AppInstance.MESSAGEDATA)m.GetLParam(t);
                    if (data.messageType == 0)
                    {
                        this.showToWindow();
                        return;
                    }
                }
                catch { }
            }
            if (m.Msg == WM_CHANGECBCHAIN)
            {
                // If the window leaving the chain is this window's successor, that window's own
                // successor (in LParam) becomes the new successor; otherwise the message is passed
                // along. The message never reaches base.WndProc.
                if (m.WParam == NextClipHwnd)
                    NextClipHwnd = m.LParam;
                else if (NextClipHwnd != IntPtr.Zero)
                    SendMessage(NextClipHwnd, m.Msg, m.WParam, m.LParam);
                return;
            }
            // Clipboard changes are forwarded down the chain first, even when this app will not
            // capture them.
            if (m.Msg == WM_DRAWCLIPBOARD && NextClipHwnd != IntPtr.Zero)
            {
                SendMessage(NextClipHwnd, m.Msg, m.WParam, m.LParam);
            }
            // Capture happens only when logged in, with clip capture switched on in settings, and
            // when the change did not come from setClipboard.
            if (!IsLogin() || !setting.ClipSetting_clipOpen || isSettingSystemBoard)
            {
                base.WndProc(ref m);
                return;
            }
            switch (m.Msg)
            {
                case WM_DRAWCLIPBOARD:
                    // clipPageCreated is true when the clips page does not exist yet. In that case
                    // getFrmClip builds the page and already calls GetClipBoard, which stores the
                    // clip in iLastClip. A second GetClipBoard would return null because the clip
                    // equals iLastClip, so the stored clip is reused instead.
                    bool clipPageCreated = frmClip == null;
                    getFrmClip();
                    IClip clip = clipPageCreated ? iLastClip : GetClipBoard();
                    // GetClipBoard returns null for non-text contents or for a repeat of the last
                    // clip, and nothing is added then.
                    if (clip != null)
                    {
                        frmClip.AddClip(clip);
                        frmClip.SetSystemClip(clip, true);
                    }
                    base.WndProc(ref m);
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        public void setClipboard(IClip clip)
        {
            // The flag is cleared after the try/catch, so it is reset even when writing fails.
            isSettingSystemBoard = true;
            try
            {
                //----------------------------------
                // copy cloud text to sys clipboard
                //----------------------------------
                DataFormats.Format formatIClip = DataFormats.GetFormat("IClip");
                DataObject data = new DataObject("IClip", clip);
                Clipboard.SetDataObject(data);
                // Recording the clip as the last one seen makes a later GetClipBoard for the same
                // text return null instead of a duplicate.
                iLastClip = clip;
                // The text form is looked up in the clip's mime map under the text type key, and
                // SetText runs after SetDataObject.
                string txtClip = clip.getMimes()[KClip.DATA_TYPE_TXT];
                Clipboard.SetText(txtClip);
            }
            catch
            {
                Base.Log.WriteLine("meet error when set Clipboard text");
            }
            isSettingSystemBoard = false;
        }
        public IClip GetClipBoard()
        {
            IClip clip = null;
            // Only Text or OemText contents become a clip, and the value is always read in the
            // Text format.
            IDataObject ClipData = Clipboard.GetDataObject();
            if (ClipData.GetDataPresent(DataFormats.Text) ||
                ClipData.GetDataPresent(DataFormats.OemText))
            {
                string sText = (string)ClipData.GetData(DataFormats.Text);
                clip = KClip.createTextClip(sText);
            }

            // Example: copying "abc" twice returns the clip once and null the second time. Copying
            // an image in between sets iLastClip to null, so copying "abc" afterwards counts as
            // new again.
            if (iLastClip != null && clip != null && iLastClip.EqualsTo(clip))
            {
                return null;
            }
            iLastClip = clip;
            return clip;
        }

        public bool IsLogin()
        {
            // Both the title bar state and the connection must report logged in.
            return frmTitle.getLoginState() && connect.isLogged();
        }

        public void BeginReLogin()
        {
            // getFrmHome also creates the home page if needed, so AfterLogin finds it when the
            // worker finishes.
            getFrmHome().setLoginState(FrmHome.STATE_LOGINING);
            threadLogin = new Thread(ReLogin);
            threadLogin.Start();
        }

        public void ReLogin()
        {
            // Runs on threadLogin with the session, user and OpenID URL saved in settings.
            // AfterLogin(true) marks this as a background attempt, so a failure shows no toast.
            connect.reLogin(setting.Session, setting.User, setting.OpenidUrl);
            AfterLogin(true);
        }
        public void BeginLogin(string user, Credentials credential, string openidUrl)
        {
            // The values are stored in fields because Login runs on a new thread and reads them
            // from there.
            setting.User = user;
            setting.OpenidUrl = openidUrl;
            credentials = credential;
            getFrmHome().setLoginState(FrmHome.STATE_LOGINING);
            // Any open login dialog is closed and dropped before the worker starts.
            if (frmLogin != null)
            {
                if (!frmLogin.IsDisposed)
                {
                    frmLogin.Close();
                }
                frmLogin = null;
            }
            threadLogin = new Thread(Login);
            threadLogin.Start();
        }

        public void Login()
        {
            // Without a user or credentials there is nothing to send, so the login dialog is shown
            // instead.
            if (setting.User == null || credentials == null)
            {
                ShowLogin();
                return;
            }
            bool success = false;
            try
            {
                success = connect.login(setting.User, credentials, setting.OpenidUrl);
            }
            catch (ServiceException ex)
            {
                // A service error whose message contains "503" shows a too-many-connections toast.
                // Any ServiceException leaves success false.
                if (ex.Message.Contains("503"))
                {
                    Toast.Show(pnlEmbed, Properties.Resources.Too_Much_Connection);
                }
            }
            // On success, the session, user and OpenID URL the connection now holds are saved in
            // settings. On failure, cookies for the OpenID URL are cleared.
            if (success)
                setting.SetUser(connect.getSession(), connect.getUser(), connect.getOpenidUrl());
            
            else
            {
                CleanCookies();
                

            }
            AfterLogin(false);
        }

        private void AfterLogin(bool doInBackground)
        {
            // AfterLogin is called from worker threads, so it re-posts itself to the UI thread
            // with the same argument and returns.
            if (this.InvokeRequired)
            {
                SimpleBoolAction sba = new SimpleBoolAction(AfterLogin);
                this.BeginInvoke(sba, doInBackground);
                return;
            }
            frmTitle.updateLoginState(connect.isLogged());
            if (connect.isLogged())
            {
                ShowNews2NotifyIcon(Notify_Login_Success);
                // On success the page is switched only when the home page exists. SwitchPage then
                // uses the home page's stored index, now that IsLogin is true.
                if (frmHome != null)
                {
                    //home page
                    SwitchPage(frmHome.getPageIndex());
                    getFrmHome().setLoginState(FrmHome.STATE_LOGGED, connect.getOpenidUrl());
                }
            }
            else
            {
                ShowNews2NotifyIcon(Notify_Login_Failed);
                SwitchPage(frmHome.getPageIndex());
                getFrmHome().setLoginState(FrmHome.STATE_NOLOGIN);
                // Only a user-started login (doInBackground false) reports failure with a toast.
                if (!doInBackground)
                {
                    Toast.Show(this, Properties.Resources.Login_Failed, true);
                }
            }
            // Whatever the outcome, any login dialog still open is closed.
            if (frmLogin != null)
            {
                if (!frmLogin.IsDisposed)
                {
                    frmLogin.Close();
                }
                frmLogin = null;
            }
        }


        public void Disconnect()
        {
            // Uses the same UI-thread marshalling as AfterLogin.
            if (this.InvokeRequired)
            {
                SimpleAction sa = new SimpleAction(Disconnect);
                this.BeginInvoke(sa);
                return;
            }
            BeginLogoutService();
            Toast.Show(pnlEmbed, "session invalid, please log in again");
        }

        public void LogoutOpenIdAndService()
        {
            // Example: an OpenID URL containing the first provider name maps to that provider's
            // fixed logout page. A null URL, or one matching neither provider name, skips the
            // browser step and logs out of the service only.
            if (!IsLogin()) return;

            string logoutUrl = getConnection().getOpenidUrl();
            if (logoutUrl != null && logoutUrl.Contains("google"))
            {
                logoutUrl = "https://www.google.com/accounts/Logout";
            }
            else if (logoutUrl != null && logoutUrl.Contains("aol"))
            {
                logoutUrl = "http://my.screenname.aol.com/_cqr/logout/mcLogout.psp";
            }
            else
            {
                logoutUrl = null;
            }
            if (logoutUrl != null)
            {
                LogoutOpenIdAndService(logoutUrl);
            }
            else
            {
                BeginLogoutService();
            }
        }
        public void LogoutOpenIdAndService(string logoutUrl)
        {
            // The UI switches to the logging-out state at once. LogoutHelper gets
            // BeginLogoutService as the action to continue with.
            frmTitle.updateLoginState(false);
            getFrmHome().setLoginState(FrmHome.STATE_LOGOUTING);
            SwitchPage(frmTitle.frmCloudTab.getSelectPageIndex(), true);
            LogoutHelper lh = new LogoutHelper();
            lh.logoutByUrl(this, logoutUrl, BeginLogoutService);
        }


        public void BeginLogoutService()
        {
            // The UI and the stored user are cleared right away, before the network logout on
            // threadLogout finishes. Passing true forces the home page whatever tab is selected.
            frmTitle.updateLoginState(false);
            SwitchPage(frmTitle.frmCloudTab.getSelectPageIndex(), true);
            getFrmHome().setLoginState(FrmHome.STATE_NOLOGIN);
            setting.SetUser(null, null, null);
            threadLogout = new Thread(Logout);
            threadLogout.Start();
        }

        private void Logout()
        {
            connect.logout();
            AfterLogout();

        }

        private void CleanCookies()
        {

            if (connect.getOpenidUrl() != null)
            {
                CookiesHelper.Clean(connect.getOpenidUrl());
            }
        }

        public void AfterLogout()
        {

        }

        public void Exit()
        {
            if (frmClip != null)
            {
                // Saving runs on its own thread. That thread is a foreground thread by default, so
                // it can keep the process alive after Application.Exit until it finishes.
                Thread save = new Thread(frmClip.SaveToDisk);
                save.Start();
            }
            // The tray icon is hidden before the form closes and the message loops end.
            notifyIcon.Visible = false;
            Close();
            Application.Exit();
        }

        private void exitApp_Click(Object sender, EventArgs e)
        {
            Exit();
        }
        private void showForm_Click(Object sender, EventArgs e)
        {
            showToWindow();
        }

        private void icon_Click(Object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                showToWindow();
            }
        }

        private void showToWindow()
        {
            // Restores the window from the tray: shown in the taskbar, fully opaque and in normal
            // state, then raised above other windows.
            this.ShowInTaskbar = true;
            this.Opacity = 1;

            this.WindowState = FormWindowState.Normal;
            this.Show();

            this.BringToFront();
        }

        private void cancelLogin_Click(Object sender, EventArgs e)
        {
            // Logout is started only when the user is currently logged in.
            if (IsLogin())
            {
                BeginLogoutService();
            }
            else
            {
                ShowNews2NotifyIcon(Notify_Logout_None);
            }
        }

        public void SwitchPage(int selectPage)
        {
            SwitchPage(selectPage, false);
        }

        public void SwitchPage(int selectPage, bool mustShowHomePage)
        {
            // Routing when logged in: page 0 gives the clips page, and 1 or 2 give the home page
            // with that index stored. Any other value leaves frmPage unchanged, so the current
            // page is only refreshed. When not logged in, or when mustShowHomePage is true, the
            // home page is always used and the index is stored.
            Form lastPage = frmPage;
            if (mustShowHomePage || !IsLogin())
            {
                frmPage = getFrmHome();
                getFrmHome().setPageIndex(selectPage);
            }
            else
            {
                switch (selectPage)
                {
                    case 0:
                        frmPage = getFrmClip();
                        break;
                    case 1:
                        frmPage = getFrmHome();
                        getFrmHome().setPageIndex(selectPage);
                        break;
                    case 2:
                        frmPage = getFrmHome();
                        getFrmHome().setPageIndex(selectPage);
                        break;
                }
            }
            if (lastPage == frmPage)
            {
                if (frmPage != null) frmPage.Refresh();
            }
            else
            {
                // The new page is shown before the old one is hidden.
                frmPage.Show();
                frmPage.Refresh();
                if (lastPage != null) lastPage.Hide();
            }

            // The tab strip marks selectPage even when the home page was shown in its place.
            frmTitle.frmCloudTab.PageSelected(selectPage);

        }

        private FrmHome getFrmHome()
        {
            // Created on first use as an MDI child placed inside pnlEmbed, with its login trigger
            // wired to ShowLoginHandler.
            if (frmHome == null)
            {
                frmHome = new FrmHome();
                frmHome.MdiParent = this;
                frmHome.Parent = pnlEmbed;
                frmHome.InitializeListener(ShowLoginHandler);
            }
            return frmHome;
        }


        private FrmHistory frmHistory;
        private FrmHistory getFrmHistory()
        {
            if (frmHistory == null)
            {
                frmHistory = new FrmHistory();
                frmHistory.MdiParent = this;
                frmHistory.Parent = pnlEmbed;
            }
            return frmHistory;
        }

        private FrmClips getFrmClip()
        {
            if (frmClip == null)
            {
                frmClip = new FrmClips();
                frmClip.MdiParent = this;
                frmClip.Parent = pnlEmbed;
                frmClip.InitializeCustom();
                // The clips page gets setClipboard, so choosing a clip writes it to the system
                // clipboard. The page is then seeded with the current clipboard, which also
                // updates iLastClip.
                SimpleSetClipAction action = new SimpleSetClipAction(setClipboard);
                frmClip.InitializeListener(action);
                frmClip.SetSystemClip(GetClipBoard(), true);
            }
            return frmClip;
        }

        private FrmPlay getFrmPlay()
        {
            if (frmPlay == null)
            {
                frmPlay = new FrmPlay();
                frmPlay.MdiParent = this;
                frmPlay.Parent = pnlEmbed;
            }
            return frmPlay;
        }


        private FrmLogin getFrmLogin()
        {
            // The dialog is created once and reused until it closes. Closing it disposes it and
            // clears the field.
            if (frmLogin == null)
            {
                frmLogin = new FrmLogin();
                frmLogin.setApp(this);
                frmLogin.ShowInTaskbar = false;
                frmLogin.FormClosed += new FormClosedEventHandler(frmLogin_FormClosed);
                frmLogin.StartPosition = FormStartPosition.Manual;
            }
            // The position is recomputed on every call, so the dialog follows pnlEmbed if the main
            // window has moved.
            frmLogin.Location = OffsetTools.GetDialogLocation(this.pnlEmbed, frmLogin);
            return frmLogin;
        }

        void frmLogin_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (frmLogin != null)
            {
                frmLogin.Dispose();
                frmLogin = null;
            }
            // Closing the login dialog also removes the overlay behind it.
            hideAndDisposeTransluncentForm();
        }

        private FrmSetting getFrmSetting()
        {
            if (frmSetting == null)
            {
                frmSetting = new FrmSetting();
                frmSetting.ShowInTaskbar = false;
                frmSetting.FormClosed += new FormClosedEventHandler(frmSetting_FormClosed);
                frmSetting.StartPosition = FormStartPosition.Manual;
            }
            // Like the login dialog, the settings dialog is repositioned on every call.
            frmSetting.Location = OffsetTools.GetDialogLocation(this.pnlEmbed, frmSetting);
            return frmSetting;
        }

        private void ShowLoginHandler(object sender, MouseEventArgs e)
        {
            ShowLogin();
        }

        public void ShowLogin()
        {
            // The overlay is shown modally, and its Shown handler then opens the login dialog
            // above it.
            translucentFormAction = new SimpleAction(_showLogin);
            showTranslucentForm();
        }

        private void _showLogin()
        {
            frmLogin = getFrmLogin();
            frmLogin.ShowDialog();
        }

        public void ShowSetting()
        {
            translucentFormAction = new SimpleAction(_showSetting);
            showTranslucentForm();
        }
        private void _showSetting()
        {
            frmSetting = getFrmSetting();
            // The dialog receives the current settings, and frmSetting_FormClosed compares its
            // copy afterwards.
            frmSetting.InitializeSetting(setting);
            frmSetting.ShowDialog();
        }

        private void showTranslucentForm()
        {
            // Any previous overlay is removed first. The new one covers the main window by copying
            // its size and location.
            hideAndDisposeTransluncentForm();
            translucentForm = new TranslucentForm();
            translucentForm.Size = this.Size;
            translucentForm.Location = this.Location;
            translucentForm.Shown += new EventHandler(translucentForm_Shown);
            translucentForm.ShowDialog();
        }

        void translucentForm_Shown(object sender, EventArgs e)
        {
            if (translucentFormAction != null)
                translucentFormAction();
        }

        private void hideAndDisposeTransluncentForm()
        {
            if (translucentForm != null)
            {
                translucentForm.Hide();
                // Unsubscribing with a new delegate works because delegates to the same target and
                // method compare equal.
                translucentForm.Shown -= new EventHandler(translucentForm_Shown);
                translucentForm = null;
            }
        }

        void frmSetting_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Settings are applied only when the dialog's copy differs from the current settings.
            if (!CloudSettings.isSameSetting(setting, frmSetting.setting))
            {
                // True when clip capture was switched on or off in the dialog.
                bool ClipSetting_clipOpen = !(setting.ClipSetting_clipOpen == frmSetting.setting.ClipSetting_clipOpen);

                setting.saveAs(frmSetting.setting);

                // The clips page tooltip is refreshed only when logged in and the capture switch
                // changed.
                if (IsLogin())
                {
                    //update clips page
                    if (ClipSetting_clipOpen)
                        getFrmClip().updateToolTip();
                }
            }
            // The overlay is removed whether or not anything changed.
            hideAndDisposeTransluncentForm();
        }
        public KServiceConnection getConnection()
        {
            return connect;
        }

        public CloudSettings getSetting()
        {
            return setting;
        }


        protected override void OnPaint(PaintEventArgs e)
        {
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }

        public void onConnectionChanged()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Last clip read from or written to the clipboard, used by GetClipBoard to drop repeats.
        /// It is null before anything is seen, or after the clipboard held no text.
        /// </summary>
        private IClip iLastClip;
    }
}
