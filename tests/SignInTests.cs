/*
 * Drives the real main window through its sign-in and sign-out flows and checks the login state,
 * the open forms, the toasts and the saved settings file. DialogsKit points HOME and the config
 * and registry paths at one temporary folder for the whole class. Each test gets a new cloud
 * folder and freshly read settings, and every window the test opened is disposed afterwards. A
 * modal dialog is answered by a WinForms timer that While sets up before the click that opens the
 * dialog. Private fields and protected handlers are reached by reflection, and WaitFor pumps the
 * message loop until background work catches up.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ClipServices;
using CloudClipApplication.DialogForm;
using CloudClipApplication.DialogForm.Login;
using CloudClipApplication.EmbedForm;
using CloudClipApplication.HistoryRecord.src;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Newtonsoft.Json.Linq;

namespace CloudClipApplication.Tests
{
    /// <summary>
    /// Sign in through the provider chooser, the automatic sign-in at start, sign out from the title
    /// and the tray, a lost session; the sign-in dialog's return URL and a refused sign-in.
    /// </summary>
    [TestClass]
    public class SignInTests
    {
        /// <summary>
        /// Shared by every test in the class: created once in ClassInitialize and disposed in
        /// ClassCleanup, so the temporary HOME lasts for the whole class while the cloud and
        /// settings are renewed for each test.
        /// </summary>
        private static DialogsKit kit;

        [ClassInitialize]
        public static void PointHomeAtTempFolder(TestContext context)
        {
            kit = new DialogsKit("cloudclip-signin-");
        }

        [ClassCleanup]
        public static void RemoveTempFolder()
        {
            kit.Dispose();
        }

        /// <summary>
        /// Each test starts signed out with an empty cloud: a new cloud root, and a settings file
        /// rewritten with no login and no update check.
        /// </summary>
        [TestInitialize]
        public void SignedOutWithAnEmptyCloud()
        {
            kit.NewCloudAndSettings();
        }

        /// <summary>
        /// Logs out and disposes the windows so that a connection still watching its session cannot
        /// change the state seen by the next test.
        /// </summary>
        [TestCleanup]
        public void CloseWindows()
        {
            kit.CloseWindows();
        }

        // ---- the jobs

        [TestMethod]
        public void SignInFromTheHomePageThroughTheProviderChooser()
        {
            // Start returns only once the home page shows the signed-out state.
            FrmCloudApp app = kit.Start();

            // The second page of providers, its first one.
            DialogsKit.While<FrmLogin>(login =>
            {
                // btn_right turns the chooser to its next page, and ClickProvider picks row 0
                // there. It returns true, which stops the timer, so this step runs once.
                DialogsKit.Click(TestSupport.All<BaseUI.KImageButton>(login).Single(b => b.Name == "btn_right"));
                return DialogsKit.ClickProvider(login, 0);
            });
            // The home page must hold exactly one KButton, or Single throws. The While above must
            // be registered first because the dialog opens from this click.
            DialogsKit.Click(TestSupport.All<BaseUI.KButton>(TestSupport.Home(app)).Single());

            Assert.IsTrue(DialogsKit.WaitFor(() => app.IsLogin()));
            // The home page reaches STATE_LOGGED separately from IsLogin, so it gets its own wait.
            Assert.IsTrue(DialogsKit.WaitFor(() => TestSupport.Home(app).getLoginState() == FrmHome.STATE_LOGGED));
            Assert.IsTrue(app.frmTitle.getLoginState());
            Assert.IsTrue(DialogsKit.TitleButton(app, "btnLogout").Visible);
            Assert.IsInstanceOfType(TestSupport.Embedded(app).Single(f => f.Visible), typeof(FrmClips));
            Assert.IsFalse(Application.OpenForms.OfType<FrmLogin>().Any() || Application.OpenForms.OfType<TranslucentForm>().Any());
            Assert.IsTrue(app.Enabled, "the dialogs gave the main window back");

            JObject saved = kit.SettingsFile();
            // The saved sid must equal the connection's live sid, which shows that the login was
            // written to disk and not only held in memory.
            Assert.AreEqual(app.getServiceConnection().GetLoginResult().getDradatoSid(), (string)saved["login_result"]["sid"]);
            Assert.AreEqual("https://openid.aol.com/id/" + Environment.UserName, (string)saved["login_result"]["openid_url"]);
        }

        [TestMethod]
        public void TheSavedLoginSignsInAgainAtTheNextStartWithNoDialog()
        {
            FrmCloudApp first = kit.Start();
            kit.SignIn(first);
            // This window is disposed without calling Logout, so the login saved in the settings
            // file stays in place for the next start.
            first.Dispose();

            DialogsKit.ForgetSettings();
            // This uses Open rather than Start, because Start waits for the signed-out state,
            // which must not come here.
            FrmCloudApp next = kit.Open();

            Assert.IsTrue(DialogsKit.WaitFor(() => next.IsLogin()));
            Assert.IsTrue(DialogsKit.WaitFor(() => TestSupport.Home(next).getLoginState() == FrmHome.STATE_LOGGED));
            Assert.IsFalse(Application.OpenForms.OfType<FrmLogin>().Any());
        }

        [TestMethod]
        public void SignOutFromTheTitleAfterConfirmingAndFromTheTrayAtOnce()
        {
            FrmCloudApp app = kit.Start();
            kit.SignIn(app);

            // asked records that the confirm dialog appeared. The step presses the button whose
            // DialogResult is OK.
            bool asked = false;
            DialogsKit.While<FrmConfirm>(confirm =>
            {
                asked = true;
                TestSupport.All<BaseUI.KButton>(confirm).Single(b => b.DialogResult == DialogResult.OK).PerformClick();
                return true;
            });
            DialogsKit.Click(DialogsKit.TitleButton(app, "btnLogout"));

            Assert.IsTrue(asked);
            Assert.IsTrue(DialogsKit.WaitFor(() => !app.getServiceConnection().IsConnected()));
            Assert.AreEqual(FrmHome.STATE_NOLOGIN, TestSupport.Home(app).getLoginState());
            Assert.IsFalse(app.IsLogin());
            JObject saved = kit.SettingsFile();
            // Sign-out writes explicit nulls instead of removing the keys. A missing key would
            // make the indexer return null, and reading Type would then throw.
            Assert.AreEqual(JTokenType.Null, saved["login_result"].Type);
            Assert.AreEqual(JTokenType.Null, saved["openid"].Type);

            kit.SignIn(app);
            // The tray icon is a private field read by reflection. Menu item 1 is expected to sign
            // out at once: no While is set, so a modal confirm here would block the test.
            NotifyIcon tray = (NotifyIcon)typeof(FrmCloudApp).GetField("notifyIcon", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(app);
            tray.ContextMenuStrip.Items[1].PerformClick();

            // This is checked without waiting, so the home page must change within the click
            // itself.
            Assert.AreEqual(FrmHome.STATE_NOLOGIN, TestSupport.Home(app).getLoginState());
            Assert.IsTrue(DialogsKit.WaitFor(() => !app.getServiceConnection().IsConnected()));
            Assert.IsNull(CloudSettings.Instance().LoginResult);
        }

        [TestMethod]
        public void ALostSessionSignsOutWithItsToast()
        {
            FrmCloudApp app = kit.Start();
            kit.SignIn(app);

            // The session ends in the cloud, as when the account signs out everywhere.
            foreach (string session in Directory.GetFiles(Path.Combine(app.getServiceConnection().getAccountFolder(), "sessions")))
            {
                // Deleting every file in the account's sessions folder ends the session on the
                // cloud side. The connection has to notice this by itself, which is why the checks
                // below wait.
                File.Delete(session);
            }

            Assert.IsTrue(DialogsKit.WaitFor(() => TestSupport.Home(app).getLoginState() == FrmHome.STATE_NOLOGIN));
            Assert.IsFalse(app.IsLogin());
            // The toast's text is searched for among all of the window's controls, because its
            // parent is not fixed.
            Assert.IsTrue(DialogsKit.WaitFor(() => TestSupport.All<Control>(app).Any(c => c.Text == "session invalid, please log in again")));
            Assert.IsNull(CloudSettings.Instance().LoginResult);
        }

        // ---- the rules the sign-in rests on

        [TestMethod]
        public void TheDialogSignsInTheIdentityOfAReturnUrlAndComesBackToTheChooserOtherwise()
        {
            FrmCloudApp app = kit.Start();
            // The dialog is shown non-modally so that the test can call its handler directly and
            // check its state between calls.
            FrmLogin login = new FrmLogin();
            login.setApp(app);
            login.Show();
            // The cancel and success answers below are both built on this configured return URL.
            string returnUrl = ConfigurationManager.AppSettings["openid_return_url"];
            // As after a click on the second provider of the first page.
            typeof(FrmLogin).GetField("mOpenIdInfo", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(login, new OpenIdInfo(login, returnUrl, ConfigurationManager.AppSettings["openid_return_url2"], OpenIdTable.getUrls(1)));
            OpenIdsChooser chooser = TestSupport.All<OpenIdsChooser>(login).Single();

            // No address (no network): the chooser again, with the failure toast.
            chooser.Hide();
            login.onGetRequestLongUrl(null);
            Assert.IsTrue(chooser.Visible);
            Assert.IsTrue(TestSupport.All<Control>(login).Any(c => c.Text == Properties.Resources.Get_Request_Url_Failed));

            // The provider sent the user back without an identity (cancelled).
            chooser.Hide();
            login.onGetRequestLongUrl(returnUrl + "?openid.mode=cancel");
            Assert.IsTrue(chooser.Visible);
            // Posted work runs here, so a cancelled answer that still signed in would show up in
            // the home state.
            Application.DoEvents();
            Assert.AreEqual(FrmHome.STATE_NOLOGIN, TestSupport.Home(app).getLoginState());

            string identity = "https://www.facebook.com/id/someone";
            // This is a positive answer: mode id_res, the identity escaped, and a nickname. The
            // asserts below expect the identity to become the openid URL and the nickname the user
            // name.
            login.onGetRequestLongUrl(returnUrl + "?openid.mode=id_res&openid.identity=" + Uri.EscapeDataString(identity)
                + "&openid.sreg.nickname=someone");

            Assert.IsTrue(DialogsKit.WaitFor(() => app.IsLogin()));
            Assert.AreEqual(identity, app.getServiceConnection().GetLoginResult().getOpenidUrl());
            Assert.AreEqual("someone", app.getServiceConnection().GetLoginResult().getUserName());
            // This dialog is not in the kit's list of forms, so it is disposed here.
            login.Dispose();
        }

        [TestMethod]
        public void ARefusedSignInLeavesTheAppSignedOutWithItsToasts()
        {
            FrmCloudApp app = kit.Start();
            // A cloud that cannot be written: the service answers as when it is unavailable (503).
            string blocked = Path.Combine(kit.HomeFolder, "not-a-folder");
            // An empty file at this path, set as the cloud root, leaves the cloud unable to create
            // its folders there.
            File.WriteAllText(blocked, "");
            CloudFolder.Root = blocked;

            List<string> toasts = new List<string>();
            // A toast is taken off its form when the next one shows, so each is read as it is added.
            ControlEventHandler look = delegate (object sender, ControlEventArgs e)
            {
                // Each added control is searched together with its children, and only the two
                // texts of interest are kept.
                toasts.AddRange(TestSupport.All<Control>(e.Control).Select(c => c.Text).Where(t =>
                    t == Properties.Resources.Too_Much_Connection || t == Properties.Resources.Login_Failed));
            };
            app.ControlAdded += look;
            // Toasts may be added to the window itself or to its single Panel, so both are
            // watched.
            app.Controls.OfType<Panel>().Single().ControlAdded += look;
            DialogsKit.While<FrmLogin>(login => DialogsKit.ClickProvider(login, 0));
            DialogsKit.Click(TestSupport.All<BaseUI.KButton>(TestSupport.Home(app)).Single());
            // Login_Failed is awaited. Too_Much_Connection is checked only afterwards, so it must
            // already have been shown by then.
            bool failed = DialogsKit.WaitFor(() => toasts.Contains(Properties.Resources.Login_Failed));

            Assert.IsTrue(failed);
            Assert.IsTrue(toasts.Contains(Properties.Resources.Too_Much_Connection));
            Assert.AreEqual(FrmHome.STATE_NOLOGIN, TestSupport.Home(app).getLoginState());
            Assert.IsFalse(app.IsLogin() || app.frmTitle.getLoginState());
            Assert.IsNull(CloudSettings.Instance().LoginResult);
            Assert.AreEqual(JTokenType.Null, kit.SettingsFile()["login_result"].Type);
        }
    }

    /// <summary>
    /// What the sign-in and settings tests share: HOME, the settings file and the cloud in a temporary
    /// folder, the main window started as Program.Main starts it, the sign-in through the dialog, and
    /// the clicks.
    /// </summary>
    internal class DialogsKit : IDisposable
    {
        /// <summary>
        /// The folder name is the prefix followed by a GUID in "N" format (32 hex digits with no
        /// hyphens), so repeated runs never share a folder.
        /// </summary>
        public readonly string HomeFolder;
        /// <summary>
        /// Holds each variable's value from before Set. A null value means the variable was unset,
        /// and restoring null removes it again.
        /// </summary>
        private readonly Dictionary<string, string> before = new Dictionary<string, string>();
        /// <summary>
        /// Windows opened through Open, which CloseWindows logs out and disposes.
        /// </summary>
        private readonly List<Form> forms = new List<Form>();

        public DialogsKit(string prefix)
        {
            HomeFolder = Path.Combine(Path.GetTempPath(), prefix + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(HomeFolder);
            Set("HOME", HomeFolder);
            Set("XDG_CONFIG_HOME", Path.Combine(HomeFolder, ".config"));
            Set("MONO_REGISTRY_PATH", Path.Combine(HomeFolder, "registry"));
        }

        private void Set(string name, string value)
        {
            // Every call overwrites the recorded value, so each name is set only once to keep the
            // true earlier value.
            before[name] = Environment.GetEnvironmentVariable(name);
            Environment.SetEnvironmentVariable(name, value);
        }

        public void Dispose()
        {
            foreach (KeyValuePair<string, string> variable in before)
            {
                Environment.SetEnvironmentVariable(variable.Key, variable.Value);
            }
            ForgetSettings();
            // Deletes the folder recursively, which takes the settings, the cloud folders and the
            // registry files with it.
            Directory.Delete(HomeFolder, true);
            // A first start registers the program to run at sign-in (CloudSettings.InitSetting).
            Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run")
                .DeleteValue(Application.ExecutablePath + " min", false);
        }

        /// <summary>
        /// A new cloud, and the settings of this HOME read afresh: signed out, no update check.
        /// </summary>
        public void NewCloudAndSettings()
        {
            CloudFolder.Root = Path.Combine(HomeFolder, "cloud-" + Guid.NewGuid().ToString("N"));
            TestSupport.StopHistory();
            ForgetSettings();
            // The login is cleared in memory, and SaveSetting then writes it, so the file matches
            // the singleton.
            CloudSettings.Instance().SetLoginResult(null, null, null);
            CloudSettings.Instance().AppSetting_autoUpdate = false;
            CloudSettings.Instance().SaveSetting();
            CloudData.Instance().Clear();
        }

        /// <summary>
        /// The next CloudSettings.Instance() reads the settings file again, as a new start does.
        /// </summary>
        public static void ForgetSettings()
        {
            // Nulls the private static singleton by reflection. This throws if the field is
            // renamed.
            typeof(CloudSettings).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        public JObject SettingsFile()
        {
            // The path comes from CloudSettings' private field, so the test reads exactly the file
            // the application writes.
            string file = (string)typeof(CloudSettings).GetField("file", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(CloudSettings.Instance());
            return JObject.Parse(File.ReadAllText(file));
        }

        public void CloseWindows()
        {
            // Signed out first: a connection keeps watching its session after its window is gone.
            foreach (FrmCloudApp app in forms.OfType<FrmCloudApp>())
            {
                app.getServiceConnection().Logout();
            }
            // Forms are disposed in the order they were opened, and the list is then emptied for
            // the next test.
            foreach (Form form in forms)
            {
                form.Dispose();
            }
            forms.Clear();
            TestSupport.StopHistory();
        }

        public FrmCloudApp Open()
        {
            FrmCloudApp app = new FrmCloudApp();
            forms.Add(app);
            // Registers the window as the application's current instance before Show, as a normal
            // start does.
            App.setInstance(app);
            app.Show();
            return app;
        }

        /// <summary>
        /// Started with no saved login: the sign-in at start fails and the home page asks to sign in.
        /// </summary>
        public FrmCloudApp Start()
        {
            FrmCloudApp app = Open();
            Assert.IsTrue(WaitFor(() => TestSupport.Home(app).getLoginState() == FrmHome.STATE_NOLOGIN));
            return app;
        }

        /// <summary>
        /// The home page's button opens the dialog; the first provider of the first page is chosen.
        /// </summary>
        public void SignIn(FrmCloudApp app)
        {
            While<FrmLogin>(login => ClickProvider(login, 0));
            Click(TestSupport.All<BaseUI.KButton>(TestSupport.Home(app)).Single());
            Assert.IsTrue(WaitFor(() => app.IsLogin()));
            Assert.IsTrue(WaitFor(() => TestSupport.Home(app).getLoginState() == FrmHome.STATE_LOGGED));
        }

        public static bool ClickProvider(FrmLogin login, int row)
        {
            OpenIdTable table = TestSupport.All<OpenIdTable>(login).Single();
            // Moves the pointer to x 200 and y = row × 74 + 40 (row 0 gives 40, row 1 gives 114),
            // then clicks, the order a real pointer would follow.
            Invoke(table, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 200, row * 74 + 40, 0));
            Invoke(table, "OnClick", EventArgs.Empty);
            // Always returns true, so a While using it stops after one click.
            return true;
        }

        /// <summary>
        /// A dialog shown modally is worked from a timer: step runs on each shown form of that type
        /// until it returns true. Those still up after 20 seconds are closed.
        /// </summary>
        public static void While<T>(Func<T, bool> step) where T : Form
        {
            // A Forms timer ticks on the UI thread, and the modal loop keeps dispatching its ticks
            // while the click that opened the dialog has not yet returned.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            DateTime end = DateTime.Now.AddSeconds(20);
            timer.Tick += delegate
            {
                // The list is copied because Close changes OpenForms during the loop.
                foreach (T form in Application.OpenForms.OfType<T>().Where(f => f.Visible).ToList())
                {
                    // Past the deadline each visible form is closed instead of stepped, which
                    // releases a modal dialog that would otherwise hang the test.
                    if (DateTime.Now > end)
                    {
                        form.Close();
                    }
                    else if (step(form))
                    {
                        // The first success stops the timer, and any other forms of the type are
                        // left untouched.
                        timer.Stop();
                        return;
                    }
                }
                // Stops even when no form ever appeared, so the timer does not tick forever.
                if (DateTime.Now > end)
                {
                    timer.Stop();
                }
            };
            timer.Start();
        }

        public static bool WaitFor(Func<bool> condition, int seconds = 15)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // Polls about every 10 ms and pumps messages so that posted work can run. The default
            // limit is 15 seconds.
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // The condition is evaluated once more, so the result reflects the state at the moment
            // of return.
            return condition();
        }

        public static BaseUI.KImageButton TitleButton(FrmCloudApp app, string name)
        {
            return TestSupport.All<BaseUI.KImageButton>(app.frmTitle).Single(b => b.Name == name);
        }

        public static void Click(Control control)
        {
            // Calls the protected OnMouseClick with a left click at (2, 2), and DoEvents then runs
            // whatever the click posted.
            Invoke(control, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
            Application.DoEvents();
        }

        public static void Invoke(Control control, string method, EventArgs e)
        {
            // Finds a non-public instance method by name and by the exact runtime type of e, so
            // MouseEventArgs must be passed for the mouse handlers. A failed lookup gives null,
            // and Invoke then throws.
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });
        }
    }
}
