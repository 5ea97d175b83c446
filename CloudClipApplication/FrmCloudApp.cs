/*
 * Hosts the tray-resident main window of a clipboard sync client, which embeds one child page at a
 * time in a panel, tracks login state and takes part in the system clipboard viewer chain. The
 * constructor builds the UI, opens a ServiceConnection, shows the clips page, registers as a
 * clipboard viewer and starts a background re-login. Login and logout run on worker threads and
 * return to the UI thread through BeginInvoke before they touch any control. Dialogs are shown
 * over a modal translucent backdrop whose Shown event runs the pending action stored in
 * translucentFormAction. WndProc relays messages from a second instance, forwards clipboard chain
 * messages and turns the close command into hiding the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Collections.Generic;

using Base;
using ClipServices;
using CloudClipApplication.Tools;
using CloudClipApplication.Res;

namespace CloudClipApplication
{
    /// <summary>
    /// Child pages and dialogs are created lazily by the getFrm* methods, so a field left null
    /// means that page has not been opened yet.
    /// </summary>
    public class FrmCloudApp : Form, AppCore, IWpsService
    {
        //处理系统消息

        private const int WM_SYSCOMMAND = 274;
        private const int SC_MOVE = 61456;
        private const int HTCAPTION = 2;
        private const int WM_DRAWCLIPBOARD = 0x000308;
        private const int WM_CHANGECBCHAIN = 0x00030D;
        private const int SC_CLOSE = 0xF060;


        /// <summary>
        /// Next window in the clipboard viewer chain, as returned by SetClipboardViewer.
        /// WM_CHANGECBCHAIN can replace it, and IntPtr.Zero means there is nothing to forward to.
        /// </summary>
        private IntPtr NextClipHwnd;
        //几个子窗口(嵌入模式)
        private Form frmPage;
        /// <summary>
        /// The embedded page now on screen, one of the lazily built child forms. SwitchPage
        /// compares its old value with the new one to decide whether to show and hide pages or only
        /// refresh.
        /// </summary>
        private EmbedForm.FrmHome frmHome;
        private EmbedForm.FrmClips frmClip;
        private DialogForm.FrmSetting frmSetting;
        private DialogForm.FrmFontTip frmFontTip;
        private EmbedForm.FrmHistory frmHistory;
        private EmbedForm.FrmPlay frmPlay;
        private EmbedForm.FrmFont frmFont;

        /// <summary>
        /// Backdrop shown modally behind every dialog. It is rebuilt for each dialog and dropped by
        /// hideAndDisposeTransluncentForm.
        /// </summary>
        private DialogForm.TranslucentForm translucentForm;
        /// <summary>
        /// Action set just before showTranslucentForm and invoked from the backdrop's Shown event,
        /// so the real dialog opens on top of the backdrop.
        /// </summary>
        private DelegateAction translucentFormAction;

        //网络连接控制类
        protected ServiceConnection connect = null;

        //工具参数设置
        private CloudSettings setting;

        #region 自动登录
        private Thread threadLogin;
        private Thread threadLogout;
        #endregion


        #region 升级相关
        private AutoUpdateView updateView;

        /// <summary>
        /// One-shot flag: while it is set, the first minimize hides the window entirely (see
        /// FrmCloudApp_Resize), and then it clears itself.
        /// </summary>
        private bool firstStartOnBoot = false;
        public bool FirstStartOnBoot
        {
            set
            {
                this.firstStartOnBoot = value;
            }
        }

        /// <summary>
        /// Setting this creates the clips page if it does not exist yet, because getFrmClip builds
        /// it on demand.
        /// </summary>
        public string FileSendByRightButton
        {
            set
            {
                getFrmClip().FileSendByRightButton = value;
            }
        }



        #endregion

        static string TAG = "FrmCloudApp --> ";

        private System.ComponentModel.IContainer components;
        private ContextMenuStrip cmsNotify;
        private ToolStripMenuItem showForm;
        private ToolStripMenuItem cancelLogin;
        private ToolStripMenuItem exitApp;
        private NotifyIcon notifyIcon;
        private Update.UpdateTooltip updateTooltip;
        public FrmCloudTitle frmTitle;
        public FrmCloudBottom frmBottom;
        private Panel pnlEmbed;

        /// <summary>
        /// These register this window in the clipboard viewer chain. The return value is the
        /// previous first viewer, which becomes NextClipHwnd.
        /// </summary>
        [DllImport("user32", EntryPoint = "SetClipboardViewer")]
        private static extern IntPtr SetClipboardViewer(IntPtr hwnd);

        [DllImport("user32", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();

        [DllImport("user32", EntryPoint = "SendMessage")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        [DllImport("user32", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "GetWindowLong", CharSet = CharSet.Auto)]
        public static extern int GetWindowLong(HandleRef hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong", CharSet = CharSet.Auto)]
        public static extern IntPtr SetWindowLong(HandleRef hWnd, int nIndex, int dwNewLong);

        private delegate void DelegateAfterLogout();
        private delegate void DelegateAfterLogin(bool doInBackground);
        private delegate void DelegateAction();

        /// <summary>
        /// ORs one extra style bit into the window style. CreateParams is read only when the handle
        /// is created, so a change here affects only new handles.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams paras = base.CreateParams;
                paras.Style |= 0x020000;
                return paras;
            }
        }

        //检验链接状态
        public void onConnectionChanged()
        {
            // frmClip stays null until the clips page has been created, so connection changes
            // before that are ignored.
            if (frmClip != null)
            {
                frmClip.onConnectionChanged();
            }
        }

        #region 初始化相关
        /// <summary>
        /// Order matters in the constructor. InitializeComponent must come first because
        /// InitializeListener uses notifyIcon and frmTitle. createConnection must run before
        /// SwitchPage(0), which calls IsLogin and so reads connect.
        /// </summary>
        public FrmCloudApp()
        {
            this.SetStyle(ControlStyles.DoubleBuffer |
                        ControlStyles.AllPaintingInWmPaint |
                        ControlStyles.UserPaint, true);
            // A global factory is set here before any list controls are built by
            // InitializeComponent or the child pages.
            BaseUI.ScrollView.ListItemCore.Factory = ControlFactory.ListItemFactory.Instance();
            InitializeComponent();

            frmTitle.init(this);


            InitializeListener();

            setting = CloudSettings.Instance();

            createConnection();

            //初始化嵌入子窗口
            SwitchPage(0);

            // Reading this.Handle forces the window handle to exist, with CreateParams applied,
            // before it joins the clipboard chain. The clips page already exists at this point, so
            // WndProc can use frmClip.
            NextClipHwnd = SetClipboardViewer(this.Handle);

            // Attempts a login with the saved LoginResult on a worker thread. The home page shows
            // the logging-in state meanwhile.
            BeginReLogin();

            this.Resize += new EventHandler(FrmCloudApp_Resize);

            // 加上系统菜单样式
            int sysMenuStyle = 0x80000;
            // Reads the current window style and writes it back with the extra bit ORed in, so
            // existing style bits are kept.
            int style = GetWindowLong(new HandleRef(this, this.Handle), -16);
            SetWindowLong(new HandleRef(this, this.Handle), -16, style | sysMenuStyle);

            //初始化升级
            updateView = new AutoUpdateView(new AppUpdate(this), setting);
            // The update download and the daily check start only when auto-update is enabled in
            // settings. updateView is still created either way, because downloadUpdate and
            // setupNewVervion use it.
            if (getSetting().AppSetting_autoUpdate)
            {
                #region 下载新版本，并监听安装
                updateView.doWork();
                updateView.DoWorkEveryDay();
                #endregion
            }
        }




        //初始化连接
        private void createConnection()
        {
            ServiceAddressHelper helper = new ServiceAddressHelper();
            // Host, scheme and port all come from ServiceAddressHelper. The form registers itself
            // as connection listener, which is how onConnectionChanged and Disconnect get called.
            connect = new ServiceConnection(helper.Scheme, helper.getServiceAddress(), helper.Port);
            connect.addConnectionListener(this);
        }

        private void InitializeListener()
        {
            //点击通知图标事件
            notifyIcon.MouseClick += notifyIcon_MouseClick;
            //窗体激活事件
            frmTitle.GotFocus += new EventHandler(FrmCloudApp_MouseEnter);
        }
        #endregion


        private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                showToWindow();
            }
        }



        #region 窗体移动

        /// <summary>
        /// Lets the borderless window be dragged. Mouse capture is released and a move system
        /// command is sent to the form itself, so the window manager runs the drag just as it would
        /// for a title bar.
        /// </summary>
        public void FrmCloudClip_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ReleaseCapture();
            SendMessage(this.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
            FocusEmbedForm();
        }

        #endregion

        /// <summary>
        /// Message order matters: instance messages first, then close, then clipboard chain upkeep,
        /// and finally clipboard change handling, which runs only when logged in.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {

            // 单例实现中，有消息传进来时，将窗体显示出来
            if (m.Msg == AppInstance.WM_COPYDATA)
            {
                try
                {
                    // Another instance passes a MESSAGEDATA struct by WM_COPYDATA. Any failure
                    // while marshalling or handling it is swallowed, so a bad message can't break
                    // the message loop.
                    AppInstance.MESSAGEDATA data = new AppInstance.MESSAGEDATA();
                    if (m.GetLParam(data.GetType()) is AppInstance.MESSAGEDATA)
                    {
                        data = (AppInstance.MESSAGEDATA)m.GetLParam(data.GetType());


                        if (data.messageType == (IntPtr)(int)AppInstance.MESSAGE_TYPE.INSTANCE_COMMAND)
                        {
                            showToWindow();
                            return;
                        }
                        // A file-send request stores the path on the clips page and asks it to
                        // send. There is no return here, so the message still goes on to base
                        // processing below.
                        if (data.messageType == (IntPtr)(int)AppInstance.MESSAGE_TYPE.FILESEND_COMMAND)
                        {
                            string str = data.dataString;
                            getFrmClip().FileSendByRightButton = str;
                            getFrmClip().checkNeedSendFile();
                        }
                    }
                }
                catch
                {
                }


            }

            //关闭消息只隐藏窗体
            if (m.Msg == FrmCloudApp.WM_SYSCOMMAND && (int)m.WParam == SC_CLOSE)
            {
                // The close command only hides the window and the app stays in the tray. Exit uses
                // Close, which goes through WM_CLOSE rather than this system command, so it still
                // closes the form.
                this.Hide();
                return;
            }


            if (m.Msg == WM_CHANGECBCHAIN)
            {
                // WParam names the window leaving the chain and LParam names its successor. If the
                // leaving window is our direct neighbour, we relink to its successor; otherwise
                // the message is passed down the chain.
                if (m.WParam == NextClipHwnd)
                {
                    NextClipHwnd = m.LParam;
                }
                else if (NextClipHwnd != IntPtr.Zero)
                {
                    SendMessage(NextClipHwnd, m.Msg, m.WParam, m.LParam);
                }
                return;
            }
            // Every clipboard change is passed on to the next viewer before anything else, so
            // other viewers keep getting updates even when this app ignores the change.
            if (m.Msg == WM_DRAWCLIPBOARD && NextClipHwnd != IntPtr.Zero)
            {
                SendMessage(NextClipHwnd, m.Msg, m.WParam, m.LParam);
            }

            // Clipboard changes are acted on only when logged in with the clipboard feature on,
            // and not while frmClip.getIsSettingSystemBoard() returns true. The frmClip null check
            // covers only that last test, and meetClipMessage_Delay relies on the clips page
            // already being created.
            if (IsLogin() && setting.ClipSetting_clipOpen
                && !(frmClip != null && frmClip.getIsSettingSystemBoard()))
            {
                int msg = m.Msg;
                switch (msg)
                {
                    case WM_DRAWCLIPBOARD:
                        {

                            frmClip.meetClipMessage_Delay();

                            base.WndProc(ref m);
                            break;
                        }
                    default:
                        base.WndProc(ref m);
                        break;
                }
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Both must hold: the title bar's login flag and a live connection. Either one false means
        /// logged out.
        /// </summary>
        public bool IsLogin()
        {
            return this.frmTitle.getLoginState() && connect.IsConnected();
        }

        #region 登录
        //当登录不成功时，弹出登录窗口
        public void BeginReLogin()
        {

            // The home page is created if needed and shows the logging-in state before the worker
            // thread starts.
            getFrmHome().setLoginState(EmbedForm.FrmHome.STATE_LOGINING);
            threadLogin = new Thread(new ThreadStart(ReLogin));
            threadLogin.Start();

        }

        public void ReLogin()
        {
            // Runs on the worker thread. Passing true to AfterLogin keeps a failed background
            // login from showing the failure toast, unless a right-click file send is pending.
            connect.Login(setting.LoginResult);
            // doInbackground==true,show new note if login failed, prevent repeat show banner
            AfterLogin(true);
        }

        //发起登录请求
        public void BeginLogin(PersonelAccount.ResultInfo openidInfo)
        {
            Log.Debug("BeginLogin");
            // Any open login dialog is closed before the login thread starts, so only one login
            // attempt runs from the UI.
            getFrmHome().setLoginState(EmbedForm.FrmHome.STATE_LOGINING);
            //关闭登录界面
            if (frmLogin != null)
            {
                if (!frmLogin.IsDisposed)
                {
                    frmLogin.Close();
                }
                frmLogin = null;
            }
            //启动线程登录
            threadLogin = new Thread(new ParameterizedThreadStart(Login));
            threadLogin.Start(openidInfo);
        }
        private void Login(object threadParams)
        {
            Log.Debug("Login");
            PersonelAccount.ResultInfo resultInfo = null;
            if (threadParams is PersonelAccount.ResultInfo)
            {
                resultInfo = (PersonelAccount.ResultInfo)threadParams;
            }

            // A missing or invalid account goes back to the login dialog. BeginInvoke is used
            // because this runs on the worker thread.
            if (resultInfo == null || !resultInfo.AccountValid())
            {
                this.BeginInvoke(new DelegateAction(ShowLogin));
                return;
            }
            bool isLogin = false;
            try
            {
                // Accounts with several openids go through the multi-login overload. Otherwise the
                // single openid and its authentication object are used.
                if (resultInfo.IsMultiOpenId())
                {
                    isLogin = connect.Login(resultInfo.GetResultMulti());
                }
                else
                {
                    isLogin = connect.Login(resultInfo.GetOpenid(), resultInfo.GetAuthenticateobj());
                }
            }
            catch (ServerErrorException e)
            {
                // Only a server error whose message contains 503 shows the too-many-connections
                // toast. In that case isLogin stays false and the failure path below runs.
                if (e.Message.Contains("503"))
                {
                    Toast.Show(pnlEmbed, Properties.Resources.Too_Much_Connection);
                }
            }

            if (isLogin)
            {
                //保存本次登录用户
                setting.SetLoginResult(connect.GetLoginResult(), resultInfo.GetIdpUrl(), resultInfo.GetUserName());
            }
            else
            {
                CleanCookies();
            }
            AfterLogin(false);
        }

        //处理登录后返回结果
        //如果成功，主界面提示登录，并控制登录用户、同步状态
        //如果不成功，提示已登出
        private void AfterLogin(bool doInBackground)
        {
            Log.Debug("AfterLogin");
            //线程返回后，从新更改UI界面
            if (this.InvokeRequired)
            {
                DelegateAfterLogin d1 = new DelegateAfterLogin(AfterLogin);
                object[] param = { doInBackground };
                this.BeginInvoke(d1, param);
            }
            else
            {
                frmTitle.updateLoginState(connect.IsConnected());
                if (connect.IsConnected())
                {
                    Log.Debug("AfterLogin_Success");
                    //登录成功
                    if (frmHome!=null)
                    {
                        // Shows the page the user first asked for, which the home page recorded.
                        // For example, clicking the history tab while logged out stores index 1,
                        // and here SwitchPage(1) now opens history because IsLogin is true.
                        SwitchPage(frmHome.getPageIndex());
                        getFrmHome().setLoginState(EmbedForm.FrmHome.STATE_LOGGED, getSetting().getOpenidUrl());
                        // The history data source is set up with the live connection once logging
                        // in succeeds.
                        HistoryRecord.src.HistoryRecordDataSource.instance(connect);
                    }
                    getFrmClip().checkNeedSendFile();
                    if (getFrmSetting().Visible)
                    {
                        getFrmSetting().InitializeSetting();
                    }
                }
                else
                {
                    Log.Debug("AfterLogin_Failed");
                    //登录失败
                    SwitchPage(frmHome.getPageIndex());
                    getFrmHome().setLoginState(EmbedForm.FrmHome.STATE_NOLOGIN);
                    // The toast shows for an explicit login, or for a background login that had a
                    // right-click file send pending. That pending file is then dropped.
                    if (!doInBackground || getFrmClip().FileSendByRightButton != null)
                    {
                        Toast.Show(this, Properties.Resources.Login_Failed, true);
                        getFrmClip().FileSendByRightButton = null;
                    }
                }
                if (frmLogin != null)
                {
                    if (!frmLogin.IsDisposed)
                    {
                        frmLogin.Close();
                    }
                    frmLogin = null;
                }
            }
        }
        #endregion

        #region 退出
        public void Disconnect()
        {
            // Connection callbacks may arrive off the UI thread, so the call is marshalled before
            // any UI work.
            if (this.InvokeRequired)
            {
                DelegateAction d = new DelegateAction(Disconnect);
                this.BeginInvoke(d);
            }
            else
            {
                BeginLogoutService();
                Toast.Show(pnlEmbed, "session invalid, please log in again");
            }
        }

        //发起退出请求
        public void LogoutOpenIdAndService()
        {
            if (!IsLogin())
            {
                return;
            }
            // The stored openid URL is matched by substring against three known identity
            // providers. Each one gets a fixed logout address that is opened before the service
            // logout; any other provider skips straight to BeginLogoutService.
            string logoutUrl = setting.getOpenidUrl();
            // 因为GOOGLE登录必须重定向，所以这里就特殊了。
            if (logoutUrl != null && logoutUrl.Contains("google"))
            {
                logoutUrl = "https://www.google.com/accounts/Logout";
            }
            else if (logoutUrl != null && logoutUrl.Contains("aol"))
            {
                logoutUrl = "http://my.screenname.aol.com/_cqr/logout/mcLogout.psp";
            }
            else if (logoutUrl != null && logoutUrl.Contains("twitter"))
            {
                logoutUrl = "https://twitter.com/logout";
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


        //发起退出请求
        public void LogoutOpenIdAndService(string logoutUrl)
        {
            // 马上更改界面
            frmTitle.updateLoginState(false);
            // The UI switches to logged-out at once. LogoutHelper opens the provider logout URL
            // and then calls BeginLogoutService as its completion callback.
            getFrmHome().setLoginState(EmbedForm.FrmHome.STATE_LOGOUTING);
            SwitchPage(frmTitle.frmCloudTab.getSelectPageIndex(), true);

            LogoutHelper helper = new LogoutHelper();
            helper.logoutByUrl(this, logoutUrl, BeginLogoutService);
        }
        public void BeginLogoutService()
        {
            // 马上更改界面
            frmTitle.updateLoginState(false);
            // The mustShowHomePage flag makes the home page show while the selected tab index is
            // still kept.
            SwitchPage(frmTitle.frmCloudTab.getSelectPageIndex(), true);
            getFrmHome().setLoginState(EmbedForm.FrmHome.STATE_NOLOGIN);

            //清除登录用户
            setting.SetLoginResult(null, null, null);
            threadLogout = new Thread(new ThreadStart(Logout));
            threadLogout.Start();
        }
        //退出帐户
        private void Logout()
        {
            // Runs on the logout thread: local page state and cached cloud data are cleared first,
            // and then the connection is logged out.
            BeforeLogout();
            connect.Logout();
        }

        private void CleanCookies()
        {
            if (getSetting().getOpenidUrl() != null)
            {
                CookiesHelper.Clean(getSetting().getOpenidUrl());
            }
        }


        //退出前处理
        public void BeforeLogout()
        {
            if (frmHistory != null)
            {
                frmHistory.cleanSearchTextbox( true);
            }
            if (frmFont != null)
            {
                frmFont.onlogOut();
            }
            CloudData.Instance().Clear();
        }
        #endregion


        #region 程序退出
        public void Exit()
        {
            //先保存剪贴板信息到磁盘
            if (frmClip != null)
            {
                // Clips and fonts are saved on their own threads. These are foreground threads by
                // default, so they can keep the process alive after the message loop ends until
                // the save finishes.
                Thread thread = new Thread(new ThreadStart(frmClip.SaveToDisk));
                thread.Start();
            }
            if (frmFont != null)
            {
                Thread fontThread = new Thread(new ThreadStart(frmFont.SaveToDisk));
                fontThread.Start();
            }
            // The tray icon is hidden before closing so it does not linger after the process ends.
            notifyIcon.Visible = false;
            this.Close();
            Application.Exit();
        }
        #endregion


        #region 系统托盘菜单
        //处理点击左键事件
        private void icon_Click(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                showToWindow();
            }
        }
        //显示窗体
        private void showForm_Click(object sender, EventArgs e)
        {
            showToWindow();
        }

        public void showToWindow()
        {
            // Undoes any hidden, minimized or faded state and brings the window to the front. It
            // is used by the tray icon, the tray menu and second-instance messages.
            this.ShowInTaskbar = true;     //display in taskbar

            this.Opacity = 1f;

            this.WindowState = FormWindowState.Normal;

            this.Show();

            this.BringToFront();
            this.Activate();
        }

        //退出登录
        private void cancelLogin_Click(object sender, EventArgs e)
        {
            if (IsLogin())
            {
                BeginLogoutService();
            }
        }
        //退出软件
        private void exitApp_Click(object sender, EventArgs e)
        {
            Exit();
        }
        #endregion

        #region 窗体切换
        // 切换子窗口
        public void SwitchPage(int selectPage)
        {
            SwitchPage(selectPage, false);
        }
        // 切换子窗口
        public void SwitchPage(int selectPage, bool mustShowHomePage)
        {
            // Page indices are 0 clips, 1 history, 2 fonts and 3 home. Any index except 3 falls
            // back to the home page when logged out or when forced, and the home page records the
            // requested index so AfterLogin can return to it.
            this.frmBottom.setTabPageIndex(selectPage);
            Form currentPage = this.frmPage;
            if (selectPage != 3 && (mustShowHomePage || !IsLogin()))
            {
                this.frmPage = getFrmHome();
                (frmPage as EmbedForm.FrmHome).setPageIndex(selectPage);
            }
            else
            {

                switch (selectPage)
                {
                    case 1:
                        this.frmPage = getFrmHistory();
                        break;
                    case 0:
                        this.frmPage = getFrmClip();
                        break;
                    case 3:
                        this.frmPage = getFrmHome();
                        (frmPage as EmbedForm.FrmHome).setPageIndex(selectPage);
                        break;
                    case 2:
                        this.frmPage = getFrmFont();
                        break;
                }
            }
            // Re-selecting the current page only refreshes it. Otherwise the new page is shown and
            // focused before the old one is hidden, which avoids an empty panel in between.
            if (currentPage == this.frmPage)
            {
                if (this.frmPage != null)
                {
                    this.frmPage.Refresh();
                }
            }
            else
            {
                frmPage.Show();
                frmPage.Refresh();
                frmPage.Focus();
                if (currentPage != null)
                {
                    currentPage.Hide();
                }
            }
            this.frmTitle.frmCloudTab.PageSelected(selectPage);
        }
        //主页窗口
        private EmbedForm.FrmHome getFrmHome()
        {
            // Child forms are created on first use and placed inside pnlEmbed as child controls
            // (an MDI child placed in a panel is never drawn under Mono).
            if (frmHome == null)
            {
                // TopLevel must be false before a form can be parented to a control.
                this.frmHome = new EmbedForm.FrmHome();
                this.frmHome.TopLevel = false;
                this.frmHome.Parent = this.pnlEmbed;   //设置子窗焦点
                //注册登录点击函数
                this.frmHome.InitializeListener(new MouseEventHandler(ShowLoginHandler));
            }
            return this.frmHome;
        }
        //历史记录窗口
        private EmbedForm.FrmHistory getFrmHistory()
        {
            if (frmHistory == null)
            {
                this.frmHistory = new EmbedForm.FrmHistory();
                this.frmHistory.TopLevel = false;
                this.frmHistory.Parent = this.pnlEmbed;   //设置子窗焦点
                frmHistory.initial();
            }
            return this.frmHistory;
        }

        //传输管理窗口
        private EmbedForm.FrmClips getFrmClip()
        {
            if (frmClip == null)
            {
                this.frmClip = new EmbedForm.FrmClips();
                this.frmClip.TopLevel = false;
                this.frmClip.Parent = this.pnlEmbed;   //设置子窗焦点

                // The first creation sets up the clips UI and tooltip and then starts loading
                // saved clips from disk.
                frmClip.InitializeCustom();
                frmClip.notifyUiClipChanged();
                frmClip.updateToolTip();
                frmClip.BeginLoadDisk();

            }
            return this.frmClip;
        }

        private EmbedForm.FrmPlay getFrmPlay()
        {
            if (frmPlay == null)
            {
                this.frmPlay = new EmbedForm.FrmPlay();
                this.frmPlay.TopLevel = false;
                this.frmPlay.Parent = this.pnlEmbed;   //设置子窗焦点
            }
            return this.frmPlay;
        }

        //字体窗口
        private EmbedForm.FrmFont getFrmFont()
        {
            if (frmFont == null)
            {
                this.frmFont = new EmbedForm.FrmFont();
                this.frmFont.TopLevel = false;
                this.frmFont.Parent = this.pnlEmbed;   //设置子窗焦点
                frmFont.initial();
            }
            return this.frmFont;
        }

        #endregion

        #region 弹框问题
        private DialogForm.FrmLogin frmLogin;
        private DialogForm.FrmLogin getFrmLogin()
        {
            if (frmLogin == null)
            {
                frmLogin = new DialogForm.FrmLogin();
                frmLogin.setApp(this);
                // The dialog is disposed and the field nulled when it closes, so the next
                // ShowLogin builds a fresh one. The closing also takes down the backdrop.
                frmLogin.FormClosed += frmLogin_FormClosed;
            }
            return frmLogin;
        }

        private void frmLogin_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (frmLogin != null)
            {
                frmLogin.Dispose();
                frmLogin = null;
            }
            hideAndDisposeTransluncentForm();
        }

        private DialogForm.FrmSetting getFrmSetting()
        {
            if (frmSetting == null)
            {
                frmSetting = new DialogForm.FrmSetting();
                frmSetting.setApp(this);
                frmSetting.ShowInTaskbar = false;
                frmSetting.FormClosed += frmSetting_FormClosed;
                frmSetting.StartPosition = FormStartPosition.Manual;
            }
            // Each call re-centres the settings dialog on its parent.
            frmSetting.StartPosition = FormStartPosition.CenterParent;
            return frmSetting;
        }

        private void ShowLoginHandler(object sender, MouseEventArgs e)
        {
            ShowLogin();
        }

        public void ShowLogin()
        {
            // The action is stored before the backdrop is shown. The login dialog then opens from
            // the backdrop's Shown handler.
            translucentFormAction = _showLogin;
            showTranslucentForm();
        }

        private void _showLogin()
        {
            frmLogin = getFrmLogin();
            frmLogin.ShowDialog();
        }
        #endregion

        public void ShowSetting()
        {
            translucentFormAction = _showSetting;
            showTranslucentForm();
        }

        private void _showSetting()
        {
            frmSetting = getFrmSetting();
            frmSetting.InitializeSetting();
            frmSetting.ShowDialog();
        }

        #region 字体升级弹窗口
        private DialogForm.FrmFontTip getFrmFontTip()
        {
            // Tip and logout dialogs are rebuilt whenever the old instance was disposed by
            // closing.
            if (frmFontTip == null || frmFontTip.IsDisposed)
            {
                frmFontTip = new DialogForm.FrmFontTip();
                frmFontTip.ShowInTaskbar = false;
                frmFontTip.StartPosition = FormStartPosition.Manual;
                frmFontTip.FormClosed += FrmFontTip_Close;
            }
            return frmFontTip;
        }

        private void FrmFontTip_Close(object sender, FormClosedEventArgs e)
        {
            hideAndDisposeTransluncentForm();
        }

        public DialogResult ShowFontTip(int type)
        {
            return ShowFontTip(type, null);
        }

        public DialogResult ShowFontTip(int type, List<string> files)
        {
            this.BringToFront();
            this.frmFontTip = getFrmFontTip();
            this.frmFontTip.InitializeContent(type, files);
            // Content and position are set before showing. The result read after
            // showTranslucentForm returns reflects the dialog's own ShowDialog, which finished
            // inside the backdrop's Shown handler.
            this.frmFontTip.Location = OffsetTools.GetDialogLocation( this.pnlEmbed, frmFontTip);
            translucentFormAction = _showFontTip;
            showTranslucentForm();
            return frmFontTip.DialogResult;
        }

        private void _showFontTip()
        {
            this.frmFontTip.ShowDialog();
        }

        public bool hasFontUploading()
        {
            // Returns false when the font page has never been created.
            return frmFont != null
                && frmFont.hasFontUploading();
        }


        private DialogForm.FrmFontLogout frmFontLogout;
        private DialogForm.FrmFontLogout getFrmFontLogout()
        {
            if (frmFontLogout == null || frmFontLogout.IsDisposed)
            {
                frmFontLogout = new DialogForm.FrmFontLogout();
                frmFontLogout.ShowInTaskbar = false;
                frmFontLogout.StartPosition = FormStartPosition.Manual;
                frmFontLogout.FormClosed += FrmFontLogout_Close;
            }
            frmFontLogout.Location = OffsetTools.GetDialogLocation( pnlEmbed, frmFontLogout);
            return frmFontLogout;
        }

        private void FrmFontLogout_Close(object sender, FormClosedEventArgs e)
        {
            hideAndDisposeTransluncentForm();
        }

        /// <summary>
        /// The type argument is not used.
        /// </summary>
        public DialogResult ShowFrmFontLogout(int type)
        {
            return ShowFrmFontLogout();
        }

        public DialogResult ShowFrmFontLogout()
        {
            this.frmFontLogout = getFrmFontLogout();
            translucentFormAction = _ShowFrmFontLogout;
            showTranslucentForm();
            return frmFontLogout.DialogResult;
        }

        private void _ShowFrmFontLogout()
        {
            this.frmFontLogout.ShowDialog();
        }
        #endregion

        #region 透明背景
        private void showTranslucentForm()
        {
            // Any earlier backdrop is dropped first. The new one copies the main window's size and
            // location so it covers it exactly, and it blocks here in ShowDialog until it is
            // hidden.
            hideAndDisposeTransluncentForm();
            translucentForm = new DialogForm.TranslucentForm();
            this.translucentForm.Size = this.Size;
            this.translucentForm.Location = this.Location;

            translucentForm.Shown += translucentForm_Shown;
            translucentForm.ShowDialog();
        }

        private void translucentForm_Shown(object sender, EventArgs e)
        {
            if (translucentFormAction != null)
            {
                this.translucentFormAction.Invoke();
            }
        }

        /// <summary>
        /// Called from each dialog's FormClosed. It hides the backdrop and detaches the Shown
        /// handler so the stored action can't run again.
        /// </summary>
        private void hideAndDisposeTransluncentForm()
        {
            if (translucentForm != null)
            {
                this.translucentForm.Hide();
                translucentForm.Shown -= translucentForm_Shown;
                translucentForm = null;
            }
        }
        #endregion

        #region 窗口的关闭事件
        private void frmSetting_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (frmSetting.DialogResult == DialogResult.OK)
            {
                // CheckOutSetting returns change flags. Bit 4 refreshes the clipboard tooltip when
                // logged in and bit 1 re-registers auto-run. For example, 5 does both, and any
                // non-zero value also notifies listeners and saves the settings.
                int checkResult = frmSetting.CheckOutSetting();
                //剪贴板开关
                if (IsLogin() && ((checkResult & 0x00000004) != 0))
                {
                    getFrmClip().updateToolTip();
                }
                //开机自启
                if ((checkResult & 0x00000001) != 0)
                {
                    CloudSettings.Instance().RegistAutoRun();
                }
                if (checkResult != 0)
                {
                    getSetting().notifyChange();
                    getSetting().SaveSetting();
                }
            }
            hideAndDisposeTransluncentForm();
        }

        #endregion


        #region 获取服务连接
        public ServiceConnection getServiceConnection()
        {
            return connect;
        }

        public ClipService getClipService()
        {
            return getFrmClip().getClipService();
        }

        public CloudSettings getSetting()
        {
            return setting;
        }
        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Draws a one-pixel border just inside the client edge. With the 850 by 597 size the
            // rectangle spans 0..849 by 0..596, which the Padding of 1 keeps clear of child
            // controls.
            Pen pen = new Pen(Color.FromArgb(112, 168, 203));
            e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }

        private void FrmCloudApp_FormClosing(object sender, FormClosingEventArgs e)
        {
            // History and font pages get a stop call while the form closes, but only if they were
            // ever created.
            if (frmHistory != null)
            {
                frmHistory.onStop();
            }
            if (frmFont != null)
            {
                frmFont.onStop();
            }
        }

        #region 升级相关

        public void showUpdateToolTip()
        {
            this.updateTooltip.Visible = true;
        }

        /// <summary>
        /// 下载最新升级包，hasDoneListener 表示是否启动线程监听下载结果
        /// </summary>
        /// <param name="downloadNow"></param>
        public void downloadUpdate(bool downloadNow, bool hasDoneListener)
        {
            updateView.download(downloadNow, hasDoneListener);
        }

        public void setupNewVervion()
        {
            // Installs when a package is already downloaded. Otherwise it starts an immediate
            // download with a listener for the result.
            if (updateView.hasDownloadFile())
            {
                updateView.setupNewVervion();
            }
            else
            {
                updateView.download(true, true);
            }
        }

        #endregion

        private void FrmCloudApp_Resize(object sender, EventArgs e)
        {
            // Used at boot start: the first minimize hides the window to the tray, and then the
            // flag is cleared so later minimizes behave normally.
            if (firstStartOnBoot && WindowState == FormWindowState.Minimized)
            {
                firstStartOnBoot = false;
                this.Visible = false;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
        }

        public void showTipWindow()
        {
            // Can be called from any thread. Off the UI thread it re-posts itself through
            // BeginInvoke.
            if (this.InvokeRequired)
            {
                Action showTipWindowAction = this.showTipWindow;
                this.BeginInvoke(showTipWindowAction);
            }
            else
            {
                this.frmBottom.showTipWindow();
            }
        }


        public bool HasPopWindowShown()
        {
            bool result = false;

            // Only the bottom bar's popup is checked at present.
            result |= this.frmBottom.isWindowShowing();
            return result;
        }


        private void FocusEmbedForm()
        {
            // Focus is left alone while a popup is open. Otherwise, when logged in with the font
            // page showing, keyboard focus moves to its list view. Activation, moves, clicks and
            // mouse enter all call this.
            if (HasPopWindowShown())
            {
                return;
            }
            if (IsLogin()
                && frmPage != null
                && frmPage is EmbedForm.FrmFont)
            {
                ((EmbedForm.FrmFont)frmPage).FocusListView();
            }
        }

        private void FrmCloudApp_MouseEnter(object sender, EventArgs e)
        {
            FocusEmbedForm();
        }

        protected override void Dispose(bool disposing)
        {
            // Only components in the designer container are disposed here. Lazily built child
            // forms are not tracked by it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The window is borderless with a fixed 850 by 597 size (minimum equals maximum). The
        /// title is docked at the top, the bottom bar at the bottom and pnlEmbed fills the rest to
        /// host the child pages.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCloudApp));
            this.cmsNotify = new ContextMenuStrip(this.components);
            this.showForm = new ToolStripMenuItem();
            this.cancelLogin = new ToolStripMenuItem();
            this.exitApp = new ToolStripMenuItem();
            this.notifyIcon = new NotifyIcon(this.components);
            this.pnlEmbed = new Panel();
            this.updateTooltip = new Update.UpdateTooltip();
            this.frmTitle = new FrmCloudTitle();
            this.frmBottom = new FrmCloudBottom();
            this.cmsNotify.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmsNotify
            // 
            this.cmsNotify.Items.AddRange(new ToolStripItem[] {
            this.showForm,
            this.cancelLogin,
            this.exitApp});
            this.cmsNotify.Name = "contextMenuStrip";
            this.cmsNotify.ShowImageMargin = false;
            this.cmsNotify.Size = new Size(216, 70);
            // 
            // showForm
            // 
            this.showForm.Name = "showForm";
            this.showForm.Size = new Size(215, 22);
            this.showForm.Text = Properties.Resources.Show_Interface;
            this.showForm.Click += new EventHandler(this.showForm_Click);
            // 
            // cancelLogin
            // 
            this.cancelLogin.Name = "cancelLogin";
            this.cancelLogin.Size = new Size(215, 22);
            this.cancelLogin.Text = Properties.Resources.Logout;
            this.cancelLogin.Click += new EventHandler(this.cancelLogin_Click);
            // 
            // exitApp
            // 
            this.exitApp.Name = "exitApp";
            this.exitApp.Size = new Size(215, 22);
            this.exitApp.Text = Properties.Resources.Exit;
            this.exitApp.Click += new EventHandler(this.exitApp_Click);
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.cmsNotify;
            this.notifyIcon.Icon = (Icon)resources.GetObject("notifyIcon.Icon");
            this.notifyIcon.Text = Properties.Resources.Wps_Office;
            this.notifyIcon.Visible = true;
            // 
            // pnlEmbed
            // 
            this.pnlEmbed.BackColor = Color.FromArgb(252, 252, 252);
            this.pnlEmbed.Dock = DockStyle.Fill;
            this.pnlEmbed.ImeMode = ImeMode.NoControl;
            this.pnlEmbed.Location = new Point(1, 157);
            this.pnlEmbed.Name = "pnlEmbed";
            this.pnlEmbed.Size = new Size(848, 409);
            this.pnlEmbed.TabIndex = 4;
            // 
            // updateTooltip
            // 
            this.updateTooltip.AutoSize = true;
            this.updateTooltip.BackColor = Color.Transparent;
            this.updateTooltip.Location = new Point(25, 514);
            this.updateTooltip.Name = "updateTooltip";
            this.updateTooltip.Size = new Size(130, 49);
            this.updateTooltip.TabIndex = 8;
            this.updateTooltip.Visible = false;
            // 
            // frmTitle
            // 
            this.frmTitle.BackColor = Color.Transparent;
            this.frmTitle.BackgroundImage = (Image)resources.GetObject("frmTitle.BackgroundImage");
            this.frmTitle.BackgroundImageLayout = ImageLayout.Zoom;
            this.frmTitle.Dock = DockStyle.Top;
            this.frmTitle.Location = new Point(1, 1);
            this.frmTitle.Name = "frmTitle";
            this.frmTitle.Size = new Size(848, 156);
            this.frmTitle.TabIndex = 2;
            this.frmTitle.Click += new EventHandler(this.FrmCloudApp_MouseEnter);
            // 
            // frmBottom
            // 
            this.frmBottom.BackColor = Color.FromArgb(252, 252, 252);
            this.frmBottom.Dock = DockStyle.Bottom;
            this.frmBottom.Location = new Point(1, 566);
            this.frmBottom.Name = "frmBottom";
            this.frmBottom.Size = new Size(848, 30);
            this.frmBottom.TabIndex = 6;
            this.frmBottom.Click += new EventHandler(this.FrmCloudApp_MouseEnter);
            // 
            // FrmCloudApp
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(850, 597);
            this.Controls.Add(this.updateTooltip);
            this.Controls.Add(this.pnlEmbed);
            this.Controls.Add(this.frmTitle);
            this.Controls.Add(this.frmBottom);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.IsMdiContainer = true;
            this.MaximumSize = new Size(850, 597);
            this.MinimumSize = new Size(850, 597);
            this.Name = "FrmCloudApp";
            this.Padding = new Padding(1);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "DorroMex";
            this.Activated += new EventHandler(this.FrmCloudApp_MouseEnter);
            this.FormClosing += new FormClosingEventHandler(this.FrmCloudApp_FormClosing);
            this.LocationChanged += new EventHandler(this.FrmCloudApp_MouseEnter);
            this.Click += new EventHandler(this.FrmCloudApp_MouseEnter);
            this.MouseEnter += new EventHandler(this.FrmCloudApp_MouseEnter);
            this.cmsNotify.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
