/*
 * Drives the main window in this process, either through Start or by invoking Program.Main by
 * reflection. Controls are clicked by calling their protected OnMouseClick or OnLinkClicked, and
 * WaitFor polls while pumping the message loop so timers and UI events still run. Class setup
 * points HOME and the two other variables at one temporary folder and puts all three back at the
 * end. Each test gets a new cloud root with an empty update folder, starts signed out with
 * auto-update on and a last-check time of zero, and has no Downloads folder. Publish places a
 * version file and a package in that update folder, and the update tests watch the result through
 * the tooltip, the bottom bar's state button and FrmUpdate2 windows. Every form listed in forms is
 * disposed after each test.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ClipServices;
using CloudClipApplication.EmbedForm;
using CloudClipApplication.Home;
using CloudClipApplication.MyComponent;
using CloudClipApplication.Update;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using static CloudClipApplication.Tests.TestSupport;
using Newtonsoft.Json.Linq;

namespace CloudClipApplication.Tests
{
    /// <summary>
    /// The main window as Program.Main starts it: title, tabs, home page, bottom bar, tray, the start
    /// arguments, the settings file and the automatic update.
    /// </summary>
    [TestClass]
    public class MainWindowTests
    {
        private static string home;
        /// <summary>
        /// The order matters: before holds the old values at the same indexes, and RemoveTempFolder
        /// pairs them up by index.
        /// </summary>
        private static readonly string[] variables = { "HOME", "XDG_CONFIG_HOME", "MONO_REGISTRY_PATH" };
        private static string[] before;
        private string updateFolder;
        private readonly List<Form> forms = new List<Form>();

        [ClassInitialize]
        public static void PointHomeAtTempFolder(TestContext context)
        {
            // Read before PointHomeAt changes anything, so cleanup can restore each variable,
            // including one that was unset and is null here.
            before = variables.Select(Environment.GetEnvironmentVariable).ToArray();
            home = Path.Combine(Path.GetTempPath(), "cloudclip-main-" + Guid.NewGuid().ToString("N"));
            PointHomeAt(home);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(home, "registry"));
        }

        [ClassCleanup]
        public static void RemoveTempFolder()
        {
            for (int i = 0; i < variables.Length; i++)
            {
                Environment.SetEnvironmentVariable(variables[i], before[i]);
            }
            Directory.Delete(home, true);
        }

        [TestInitialize]
        public void SignedOutWithAnEmptyCloud()
        {
            // A new GUID-named cloud root per test gives each test an empty update folder, so one
            // test's published versions are never seen by the next.
            CloudFolder.Root = Path.Combine(home, "cloud-" + Guid.NewGuid().ToString("N"));
            updateFolder = CloudFolder.GetUpdateFolder();
            CloudSettings.Instance().SetLoginResult(null, null, null);
            CloudSettings.Instance().AppSetting_autoUpdate = true;
            // new DateTime(0) is year 1, never today, so Start waits for the check at start to
            // stamp today's date; with auto-update off, the stamp stays at zero.
            CloudSettings.Instance().setUpdateTime(new DateTime(0));
            string downloads = Path.Combine(home, "Downloads");
            // Removed so that no package downloaded by an earlier test exists before this test
            // asks for it.
            if (Directory.Exists(downloads))
            {
                Directory.Delete(downloads, true);
            }
        }

        [TestCleanup]
        public void CloseWindows()
        {
            // FrmUpdate2 windows are opened by the app and so are not in forms, which is why they
            // are taken from Application.OpenForms. ToList copies them first because disposing a
            // form changes OpenForms during the loop.
            foreach (Form form in Application.OpenForms.OfType<FrmUpdate2>().ToList<Form>().Concat(forms))
            {
                form.Dispose();
            }
        }

        // ---- the main window

        [TestMethod]
        public void StartShowsTitleTabsBottomBarTrayAndTheSignInPageOfTheFirstTab()
        {
            FrmCloudApp app = Start();

            // The four tabs; their TabIndex values are the page indexes the other tests compare
            // against.
            Assert.AreEqual(4, Tabs(app).Count);
            Assert.IsTrue(app.frmTitle.Visible && app.frmBottom.Visible);
            // Some control in the bottom bar shows the version text; the update tests publish 2.1
            // and 2.2 against this 2.1.345.
            Assert.IsTrue(All<Control>(app.frmBottom).Any(c => c.Text.EndsWith("2.1.345(Beta)")));
            FrmHome page = TestSupport.Home(app);
            Assert.IsTrue(page.Visible);
            Assert.AreEqual(FrmHome.STATE_NOLOGIN, page.getLoginState());
            Assert.AreEqual(0, page.getPageIndex());
            // Single also requires that the signed-out home page has exactly one KButton.
            Assert.IsTrue(All<BaseUI.KButton>(page).Single().Visible);
            // notifyIcon is a private field, so it is read by reflection.
            NotifyIcon tray = (NotifyIcon)typeof(FrmCloudApp).GetField("notifyIcon", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(app);
            Assert.IsTrue(tray.Visible);
            // Three tray menu entries; the tray test uses entry 0 to show the window and entry 2
            // to exit.
            Assert.AreEqual(3, tray.ContextMenuStrip.Items.Count);
        }

        [TestMethod]
        public void EachTabSignedOutShowsTheHomePageWithThatTabsPicturesAndHelp()
        {
            FrmCloudApp app = Start();
            FrmHome page = TestSupport.Home(app);
            // Going in reverse TabIndex order ends the loop on tab 0, which the picture and help
            // steps below rely on.
            foreach (LabelButtonMenu tab in Tabs(app).AsEnumerable().Reverse())
            {
                Click(tab);
                Assert.AreSame(page, Embedded(app).Single(f => f.Visible));
                Assert.AreEqual(tab.TabIndex, page.getPageIndex());
                Assert.AreEqual(tab.TabIndex, app.frmTitle.frmCloudTab.getSelectPageIndex());
                // The help button in the bottom bar is shown on every tab except Page_Play.
                Assert.AreEqual(tab.TabIndex != FrmCloudTab.Page_Play, app.frmBottom.btnTip.Visible);
            }

            // The clip tab's last picture is the phone client page, three pages on.
            BaseUI.KImageButton right = All<BaseUI.KImageButton>(page).Single(b => b.Name == "btnRight");
            // Before any click the home page shows picture 0 of four, so no PageForAndroid is on
            // screen yet.
            Assert.AreEqual(0, All<PageForAndroid>(page).Count());
            for (int i = 0; i < 3; i++)
            {
                Click(right);
            }
            Assert.AreEqual(1, All<PageForAndroid>(page).Count());

            Click(app.frmBottom.btnTip);
            // Single requires exactly one help window. It is added to forms so that cleanup
            // disposes it even if an assertion below fails.
            HomeTabWindow help = Application.OpenForms.OfType<HomeTabWindow>().Single();
            forms.Add(help);
            // isWindowShowing goes true while the help window is open and false once its close
            // button is clicked.
            Assert.IsTrue(app.frmBottom.isWindowShowing());
            for (int i = 0; i < 3; i++)
            {
                Click(All<BaseUI.KImageButton>(help).Single(b => b.Name == "btnRight"));
            }
            Assert.AreEqual(1, All<PageForAndroid>(help).Count(), "the clip tab's help pictures");
            Click(All<BaseUI.KImageButton>(help).Single(b => b.Name == "btnClose"));
            Assert.IsFalse(app.frmBottom.isWindowShowing());
        }

        [TestMethod]
        public void CloseToTheTrayThenShowAndExitFromTheTrayMenu()
        {
            FrmCloudApp app = Start();
            NotifyIcon tray = (NotifyIcon)typeof(FrmCloudApp).GetField("notifyIcon", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(app);
            ToolStripItemCollection menu = tray.ContextMenuStrip.Items;

            // Closing from the title bar hides the window and keeps it alive, so the tray can show
            // it again.
            Click(TitleButton(app, "btnClose"));
            Assert.IsFalse(app.Visible);
            Assert.IsFalse(app.IsDisposed);

            menu[0].PerformClick();
            Assert.IsTrue(app.Visible);
            Assert.AreEqual(FormWindowState.Normal, app.WindowState);

            // The exit entry disposes the window and hides the tray icon.
            menu[2].PerformClick();
            Assert.IsTrue(app.IsDisposed);
            Assert.IsFalse(tray.Visible);
            // The quit that Application.Exit posts ends here, not in a later test's message loop.
            Application.DoEvents();
        }

        [TestMethod]
        public void StartArgumentsQueueTheFileAndStartMinimisedToTheTray()
        {
            string file = Path.Combine(home, "to send.txt");
            File.WriteAllText(file, "to send");
            bool hidden = false;
            bool failedSignInToast = false;
            // Program.Main runs its own message loop and returns only when the window closes. A
            // WinForms timer started before it fires on that loop after one second, records the
            // state, and closes the window so Main returns.
            System.Windows.Forms.Timer look = new System.Windows.Forms.Timer();
            look.Interval = 1000;
            look.Tick += delegate
            {
                look.Stop();
                FrmCloudApp app = (FrmCloudApp)App.getInstance();
                hidden = !app.Visible;
                // Without a saved login the sign-in at start fails: that is told only when a file
                // waited for it.
                failedSignInToast = All<Control>(app).Any(c => c.Text == Properties.Resources.Login_Failed);
                app.Close();
            };
            look.Start();
            // Cleared so that App.getInstance in the tick returns the window Main creates, not one
            // left from another test.
            App.setInstance(null);
            try
            {
                // Main is a non-public static method, so it is invoked by reflection with a
                // -sendfile- argument for the file and min.
                typeof(FrmCloudApp).Assembly.GetType("CloudClipApplication.Program")
                    .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { new string[] { "-sendfile-" + file, "min" } });
            }
            finally
            {
                // The finally block runs even if Main throws, so the timer is always disposed and
                // any window Main made is still queued for cleanup.
                look.Dispose();
                if (App.getInstance() != null)
                {
                    forms.Add((Form)App.getInstance());
                }
            }

            Assert.IsTrue(hidden);
            Assert.IsTrue(failedSignInToast);
        }

        // ---- the rules the main window rests on

        [TestMethod]
        public void SettingsAreSavedAndReadBackAsJsonWithEveryField()
        {
            // A settings file of its own, apart from the one of CloudSettings.Instance().
            string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // Points the config folder under the test's home; the finally block restores the old
            // value even if an assertion fails.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, "settings", ".config"));
            try
            {
                SaveAndReadBackSettings();
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            }
        }

        private static void SaveAndReadBackSettings()
        {
            // Each setter here is expected to write the file, because nothing else saves saved
            // before read loads it.
            CloudSettings saved = new CloudSettings();
            saved.AppSetting_autoRun = false;
            saved.AppSetting_autoUpdate = false;
            saved.ClipSetting_clipOpen = false;
            saved.HistoryRecordSetting_historyRecordOpen = false;
            saved.SetLoginResult(new LoginResultInfo("https://provider/id/me", "sid", "me"), "openid", "https://provider/");
            saved.History_record_show_star_limit_tips = true;
            saved.History_record_show_record_limit_tips = true;
            // A date with a time of day checks that the whole DateTime survives the file, not only
            // the day.
            DateTime checkedAt = new DateTime(2024, 5, 6, 7, 8, 9);
            saved.setUpdateTime(checkedAt);

            CloudSettings read = new CloudSettings();
            // read is a separate instance, so it can get these values only from the file that
            // InitSetting loads.
            read.InitSetting();

            Assert.IsFalse(read.AppSetting_autoRun || read.AppSetting_autoUpdate || read.ClipSetting_clipOpen
                || read.HistoryRecordSetting_historyRecordOpen);
            Assert.AreEqual("https://provider/id/me", read.LoginResult.getOpenidUrl());
            Assert.AreEqual("sid", read.LoginResult.getDradatoSid());
            Assert.AreEqual("me", read.LoginResult.getUserName());
            Assert.AreEqual("openid", read.Openid);
            Assert.AreEqual("https://provider/", read.getOpenidUrl());
            Assert.IsTrue(read.History_record_show_star_limit_tips && read.History_record_show_record_limit_tips);
            Assert.AreEqual(checkedAt, read.getUpdateTime());

            // Single requires exactly one file ending in cloudclip.ini anywhere under
            // App_Data_Path. Parsing it checks the file is JSON with the keys login_result.sid and
            // appSetting_autoUpdate.
            string file = Directory.GetFiles(Public.App_Data_Path(), "*cloudclip.ini", SearchOption.AllDirectories).Single();
            JObject json = JObject.Parse(File.ReadAllText(file));
            Assert.AreEqual("sid", (string)json["login_result"]["sid"]);
            Assert.IsFalse((bool)json["appSetting_autoUpdate"]);
        }

        [TestMethod]
        public void HomeTabPicturesPerTabAndCulture()
        {
            // Saved and restored in finally, so later tests do not run in whichever culture this
            // loop set last.
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                foreach (string name in new string[] { "zh-CN", "en-US" })
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(name);
                    // Picture counts per tab index 0 to 3 are 4, 1, 2, 1 when signed in and 4, 1,
                    // 1, 1 when signed out, in both cultures.
                    CollectionAssert.AreEqual(new int[] { 4, 1, 2, 1 }, Enumerable.Range(0, 4).Select(i => HomeTabTool.CreatePictures(i).Length).ToArray());
                    CollectionAssert.AreEqual(new int[] { 4, 1, 1, 1 }, Enumerable.Range(0, 4).Select(i => HomeTabTool.CreatePicturesNoLogin(i).Length).ToArray());
                    object[] clip = HomeTabTool.CreatePictures(0);
                    Assert.IsTrue(clip.Take(3).All(p => p is System.Drawing.Image));
                    Assert.IsInstanceOfType(clip[3], typeof(PageForAndroid));
                    // Each call builds its own PageForAndroid, so the two lists never share one
                    // control.
                    Assert.AreNotSame(clip[3], HomeTabTool.CreatePicturesNoLogin(0)[3]);
                    // Index 4 is past the last tab and gives null.
                    Assert.IsNull(HomeTabTool.CreatePictures(4));
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        // ---- the automatic update

        [TestMethod]
        public void CheckAtStartShowsTheUpdateTooltipOnlyForANewerVersion()
        {
            // The published 2.1 is not newer than the running 2.1.345, so the check must run
            // without showing the tooltip.
            Publish("2.1", "same.zip", 10);
            FrmCloudApp app = Start();
            Assert.IsTrue(WaitFor(() => CloudSettings.Instance().getUpdateTime().Date == DateTime.Today));
            // A condition that never holds makes WaitFor a plain one-second pump, which gives a
            // late tooltip the chance to appear before the assertion.
            WaitFor(() => false, 1);
            Assert.IsFalse(Tooltip(app).Visible);
            app.Dispose();

            // The first start stamped today, so the date is moved back a day; otherwise the second
            // start would skip the check.
            CloudSettings.Instance().setUpdateTime(DateTime.Today.AddDays(-1));
            Publish("2.2", "newer.zip", 10);
            app = Start();
            Assert.IsTrue(WaitFor(() => Tooltip(app).Visible));
        }

        [TestMethod]
        public void TheCheckRunsOnceADayAndNotWhenAutoUpdateIsOff()
        {
            Publish("2.2", "newer.zip", 10);
            CloudSettings.Instance().AppSetting_autoUpdate = false;
            FrmCloudApp app = Start();
            WaitFor(() => false, 1);
            Assert.AreEqual(new DateTime(0), CloudSettings.Instance().getUpdateTime());
            app.Dispose();

            CloudSettings.Instance().AppSetting_autoUpdate = true;
            // A time inside today makes the start skip the check; it is one minute past midnight
            // so it differs from the date alone, and finding it unchanged shows no check rewrote
            // it.
            DateTime checkedToday = DateTime.Today.AddMinutes(1);
            CloudSettings.Instance().setUpdateTime(checkedToday);
            app = Start();
            WaitFor(() => false, 1);
            Assert.IsFalse(Tooltip(app).Visible);
            Assert.AreEqual(checkedToday, CloudSettings.Instance().getUpdateTime());
        }

        [TestMethod]
        public void UpdateNowDownloadsWithProgressThenOpensTheUpdateWindow()
        {
            // A 3 MiB package makes the download report several progress texts. States hooks the
            // label before the click so none are missed.
            Publish("2.2", "CloudClipSetup.zip", 3 * 1024 * 1024);
            FrmCloudApp app = Start();
            Assert.IsTrue(WaitFor(() => Tooltip(app).Visible));
            List<string> states = States(app);

            ClickLink(Tooltip(app), "lnkNow");
            Assert.IsTrue(WaitFor(() => Application.OpenForms.OfType<FrmUpdate2>().Any()));

            Assert.IsFalse(Tooltip(app).Visible);
            string package = Path.Combine(home, "Downloads", "CloudClipSetup.zip");
            CollectionAssert.AreEqual(File.ReadAllBytes(Path.Combine(updateFolder, "CloudClipSetup.zip")), File.ReadAllBytes(package));
            // The download reached 100%, showed more than one progress text, and the label moved
            // on to some other text after 100%.
            Assert.IsTrue(states.Contains(Properties.Resources.DownloadIng + " 100%"));
            Assert.IsTrue(states.Count(s => s.StartsWith(Properties.Resources.DownloadIng)) > 1);
            Assert.AreNotEqual(Properties.Resources.DownloadIng + " 100%", states.Last());
        }

        [TestMethod]
        public void LaterDownloadsWithoutTheWindowAndTheUpdateButtonOpensIt()
        {
            Publish("2.2", "CloudClipSetup.zip", 1000);
            FrmCloudApp app = Start();
            Assert.IsTrue(WaitFor(() => Tooltip(app).Visible));

            ClickLink(Tooltip(app), "lnkLater");
            // Waits until the package is on disk and the state button is shown with a label that
            // no longer reports progress.
            Assert.IsTrue(WaitFor(() => File.Exists(Path.Combine(home, "Downloads", "CloudClipSetup.zip"))
                && StateButton(app).Visible && !StateLabel(app).Text.StartsWith(Properties.Resources.DownloadIng)));
            // One more second of pumping, so an update window that Later wrongly opened would have
            // time to appear.
            WaitFor(() => false, 1);
            Assert.IsFalse(Application.OpenForms.OfType<FrmUpdate2>().Any());

            Click(StateButton(app));
            Assert.IsTrue(WaitFor(() => Application.OpenForms.OfType<FrmUpdate2>().Any()));
        }

        [TestMethod]
        public void AfterARestartTheUpdateButtonOpensTheWindowForThePackageOnDisk()
        {
            Publish("2.2", "CloudClipSetup.zip", 1000);
            Directory.CreateDirectory(Path.Combine(home, "Downloads"));
            // The package is placed in Downloads before the start, as if an earlier run had
            // downloaded it.
            File.Copy(Path.Combine(updateFolder, "CloudClipSetup.zip"), Path.Combine(home, "Downloads", "CloudClipSetup.zip"));
            FrmCloudApp app = Start();
            Assert.IsTrue(WaitFor(() => Tooltip(app).Visible));

            Click(StateButton(app));
            Assert.IsTrue(WaitFor(() => Application.OpenForms.OfType<FrmUpdate2>().Any()));
        }

        [TestMethod]
        public void TheUpdateButtonDuringADownloadLetsItFinish()
        {
            // A 16 MiB package keeps the download running when the state button is clicked right
            // after lnkNow.
            Publish("2.2", "CloudClipSetup.zip", 16 * 1024 * 1024);
            FrmCloudApp app = Start();
            Assert.IsTrue(WaitFor(() => Tooltip(app).Visible));
            List<string> states = States(app);

            ClickLink(Tooltip(app), "lnkNow");
            Click(StateButton(app));
            Assert.IsTrue(WaitFor(() => Application.OpenForms.OfType<FrmUpdate2>().Any()));
            WaitFor(() => false, 2);

            // Clicking during the download still leads to exactly one update window, and the
            // download finishes whole, as the byte comparison below shows.
            Assert.AreEqual(1, Application.OpenForms.OfType<FrmUpdate2>().Count());
            Assert.AreEqual("New version, click to install", StateLabel(app).Text);
            Assert.IsFalse(states.Contains(Properties.Resources.Download_Failed));
            CollectionAssert.AreEqual(File.ReadAllBytes(Path.Combine(updateFolder, "CloudClipSetup.zip")),
                File.ReadAllBytes(Path.Combine(home, "Downloads", "CloudClipSetup.zip")));
        }

        [TestMethod]
        public void AFailedDownloadShowsTheFailedState()
        {
            Publish("2.2", "CloudClipSetup.zip", 1000);
            // The version file still names the package, but the file is gone, so the download must
            // fail.
            File.Delete(Path.Combine(updateFolder, "CloudClipSetup.zip"));
            FrmCloudApp app = Start();
            Assert.IsTrue(WaitFor(() => Tooltip(app).Visible));

            ClickLink(Tooltip(app), "lnkNow");
            Assert.IsTrue(WaitFor(() => StateLabel(app).Text == Properties.Resources.Download_Failed));
            Assert.IsFalse(Application.OpenForms.OfType<FrmUpdate2>().Any());
            Assert.IsFalse(File.Exists(Path.Combine(home, "Downloads", "CloudClipSetup.zip")));
        }

        // ---- helpers

        private FrmCloudApp Start()
        {
            FrmCloudApp app = new FrmCloudApp();
            forms.Add(app);
            // Registered as the app instance before Show, so code that looks up App.getInstance
            // finds this window.
            App.setInstance(app);
            app.Show();
            // The signed-out login state is the sign that start-up has finished before the test
            // goes on.
            Assert.IsTrue(WaitFor(() => TestSupport.Home(app).getLoginState() == FrmHome.STATE_NOLOGIN));
            if (CloudSettings.Instance().AppSetting_autoUpdate)
            {
                // The check of the start runs on a timer; it sets the day of the last check.
                WaitFor(() => CloudSettings.Instance().getUpdateTime().Date == DateTime.Today, 2);
            }
            return app;
        }

        private void Publish(string version, string package, int size)
        {
            // The version file holds two lines: the version, then the package's file name.
            File.WriteAllText(Path.Combine(updateFolder, CloudClipSDK.UpdateCore.VERSION_FILE), version + "\n" + package + "\n");
            byte[] bytes = new byte[size];
            // Seeding Random with the size makes the bytes repeat for the same size; the tests
            // then compare the downloaded copy with this file byte for byte.
            new Random(size).NextBytes(bytes);
            File.WriteAllBytes(Path.Combine(updateFolder, package), bytes);
        }

        private static bool WaitFor(Func<bool> condition, int seconds = 10)
        {
            // Polls every 10 ms and pumps the message loop between polls, so timers and UI events
            // run on this thread while it waits. It returns the condition's last value, which
            // callers either assert or ignore when they only want to pump for a while. The default
            // wait is 10 seconds.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return condition();
        }

        private static List<LabelButtonMenu> Tabs(FrmCloudApp app)
        {
            // Sorted by TabIndex so that a tab's position in the list equals its page index.
            return app.frmTitle.frmCloudTab.Controls.OfType<LabelButtonMenu>().OrderBy(t => t.TabIndex).ToList();
        }

        private static BaseUI.KImageButton TitleButton(FrmCloudApp app, string name)
        {
            return All<BaseUI.KImageButton>(app.frmTitle).Single(b => b.Name == name);
        }

        private static UpdateTooltip Tooltip(FrmCloudApp app)
        {
            // The tooltip is a direct child of the window, and Single fails if there is none or
            // more than one.
            return app.Controls.OfType<UpdateTooltip>().Single();
        }

        private static UpdateStateButton StateButton(FrmCloudApp app)
        {
            return All<UpdateStateButton>(app.frmBottom).Single();
        }

        private static Label StateLabel(FrmCloudApp app)
        {
            return All<Label>(StateButton(app)).Single();
        }

        /// <summary>
        /// Every text the update button shows from now on.
        /// </summary>
        private static List<string> States(FrmCloudApp app)
        {
            List<string> states = new List<string>();
            // Only texts set after this call are recorded, and the list keeps filling for as long
            // as the label lives.
            StateLabel(app).TextChanged += (sender, e) => states.Add(((Label)sender).Text);
            return states;
        }

        private static void Click(Control control)
        {
            // Calls the protected OnMouseClick by reflection with a left click at (2, 2), which
            // raises the control's click handlers without real input. DoEvents then lets any
            // posted work run.
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0) });
            Application.DoEvents();
        }

        private static void ClickLink(Control parent, string name)
        {
            LinkLabel link = All<LinkLabel>(parent).Single(l => l.Name == name);
            // Raises LinkClicked for the link's first link without pumping messages, so callers
            // follow it with WaitFor.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
        }
    }
}
