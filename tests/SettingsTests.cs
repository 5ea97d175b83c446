/*
 * Tests the settings dialog that the main window's title menu opens, along with the pages it
 * holds, driving each control as a user would. The class setup puts a home folder and a fake
 * desktop opener in place once; before each test the cloud and settings are made anew and the
 * opener's record file is deleted. WithSettings hands a step to DialogsKit.While before clicking
 * the menu item, so the step is in place when the dialog comes up. The step reads page state into
 * locals, and the asserts check those locals after the dialog is gone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CloudClipApplication.DialogForm;
using CloudClipApplication.DialogForm.Setting;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Microsoft.Win32;

namespace CloudClipApplication.Tests
{
    /// <summary>
    /// The settings dialog as the title menu opens it: its pages, OK and Cancel, auto run, the about
    /// page's links, the O-P-E-N-I-D keys; each page's flag.
    /// </summary>
    [TestClass]
    public class SettingsTests
    {
        /// <summary>
        /// Static because the class setup and cleanup that create and dispose it are static; every
        /// test in the class shares the same kit and home folder.
        /// </summary>
        private static DialogsKit kit;
        /// <summary>
        /// Path of the file the fake opener appends to, one line per target it is asked to open.
        /// </summary>
        private static string opened;
        /// <summary>
        /// The PATH value from before the fake opener's folder was put first, kept so cleanup can
        /// restore it.
        /// </summary>
        private static string path;

        [ClassInitialize]
        public static void PointHomeAtTempFolder(TestContext context)
        {
            kit = new DialogsKit("cloudclip-settings-");
            opened = TestSupport.FakeOpener(kit.HomeFolder, out path);
        }

        [ClassCleanup]
        public static void RemoveTempFolder()
        {
            // Restores PATH before the kit's folder, which holds the fake opener, is disposed.
            Environment.SetEnvironmentVariable("PATH", path);
            kit.Dispose();
        }

        [TestInitialize]
        public void SignedOutWithAnEmptyCloud()
        {
            kit.NewCloudAndSettings();
            // File.Delete does nothing when the file is missing, so any lines found later come
            // only from the current test.
            File.Delete(opened);
        }

        [TestCleanup]
        public void CloseWindows()
        {
            kit.CloseWindows();
        }

        // ---- the jobs

        [TestMethod]
        public void SettingsFromTheTitleMenuShowEachPageWithTheAccountsValues()
        {
            FrmCloudApp app = kit.Start();
            kit.SignIn(app);
            // Set to false before the dialog opens, so an unchecked box on the clip page shows the
            // page reads the account's current value.
            CloudSettings.Instance().ClipSetting_clipOpen = false;

            List<string> shown = new List<string>();
            string fontLimit = null;
            // Both locals start true, so the asserts on them fail if the step never gets past the
            // spinner check.
            bool spinnersUp = true, clipOpen = true;
            WithSettings(app, dialog =>
            {
                // The counts loaded in the background reach the pages and take the spinners down,
                // also when they come before the dialog shows.
                spinnersUp = false;
                foreach (string tab in new string[] { "lblCloudHistroy", "lblCouldFont" })
                {
                    DialogsKit.Click(Label(dialog, tab));
                    // With |=, the result is true when either the history page's or the font
                    // page's loading control is still visible.
                    spinnersUp |= TestSupport.All<SettingLoading>(Content(dialog)).Single().Visible;
                }
                if (spinnersUp)
                {
                    // While a spinner is up, the step reports false without visiting the pages or
                    // closing the dialog.
                    return false;
                }
                // The tabs are visited in the same order as the expected list at the end. Single()
                // fails if the content panel ever holds more than one control.
                foreach (string tab in new string[] { "lblCloudClip", "lblCloudHistroy", "lblCouldFont", "lblPlay", "lblAbout", "lblGeneral" })
                {
                    DialogsKit.Click(Label(dialog, tab));
                    shown.Add(Content(dialog).Controls.Cast<Control>().Single().GetType().Name);
                    if (tab == "lblCloudClip")
                    {
                        clipOpen = Check(dialog, "ckbClipOpen").Checked;
                    }
                    if (tab == "lblCouldFont")
                    {
                        fontLimit = TestSupport.All<BaseUI.KLabel>(Page<SettingCloudFont>(dialog)).Single(l => l.Name == "lblRecordLimit").Text;
                    }
                }
                dialog.Close();
                return true;
            });

            Assert.IsFalse(spinnersUp);
            CollectionAssert.AreEqual(new string[] { "SettingCloudClip", "SettingCloudHistory", "SettingCloudFont", "SettingCloudPlay", "PageAbout", "SettingGeneral" }, shown);
            Assert.IsFalse(clipOpen);
            // A limit above zero shows the count was actually loaded, so the text comparison below
            // is not matched by an empty value.
            Assert.IsTrue(CloudData.Instance().CloudFontLimit > 0);
            Assert.AreEqual(string.Format(Properties.Resources.Font_Store_Limit, CloudData.Instance().CloudFontLimit), fontLimit);
            Assert.IsTrue(app.Enabled);
        }

        [TestMethod]
        public void OkAppliesAndSavesTheChangesThatHoldAfterARestartAndCancelChangesNothing()
        {
            FrmCloudApp app = kit.Start();
            List<bool> told = new List<bool>();
            // The listener records the history flag each time it is notified. The expected list of
            // exactly one false means one OK that changes two pages notifies once.
            CloudSettings.Instance().addListener(new Listener(told));

            WithSettings(app, dialog =>
            {
                DialogsKit.Click(Label(dialog, "lblCloudHistroy"));
                Check(dialog, "ckbHistoryRecordOpen").Checked = false;
                DialogsKit.Click(Label(dialog, "lblGeneral"));
                Check(dialog, "ckbAutoUpdate").Checked = true;
                Ok(dialog).PerformClick();
                return true;
            });

            Assert.IsFalse(CloudSettings.Instance().HistoryRecordSetting_historyRecordOpen);
            Assert.IsTrue(CloudSettings.Instance().AppSetting_autoUpdate);
            CollectionAssert.AreEqual(new bool[] { false }, told);
            // The loaded settings are forgotten, so the values read next must come from what OK
            // saved.
            DialogsKit.ForgetSettings();
            Assert.IsFalse(CloudSettings.Instance().HistoryRecordSetting_historyRecordOpen);
            Assert.IsTrue(CloudSettings.Instance().AppSetting_autoUpdate);

            app = kit.Start();
            WithSettings(app, dialog =>
            {
                DialogsKit.Click(Label(dialog, "lblCloudClip"));
                Check(dialog, "ckbClipOpen").Checked = false;
                // Setting DialogResult on a form shown modally closes it, as Cancel does.
                dialog.DialogResult = DialogResult.Cancel;
                return true;
            });

            Assert.IsTrue(CloudSettings.Instance().ClipSetting_clipOpen);
            // The saved file must still hold true, so Cancel wrote nothing.
            Assert.IsTrue((bool)kit.SettingsFile()["clipSetting_clipOpen"]);
        }

        [TestMethod]
        public void AutoRunRegistersTheProgramToStartMinimisedAndOffRemovesIt()
        {
            // Applying the off value first gives the first loop pass a known starting point in the
            // registry.
            CloudSettings.Instance().AppSetting_autoRun = false;
            CloudSettings.Instance().RegistAutoRun();
            FrmCloudApp app = kit.Start();
            string name = Application.ExecutablePath + " min";
            // The value name is everything after the last backslash: for an executable at
            // C:\app\CloudClip.exe the name is "CloudClip.exe min", while the value holds the full
            // path plus " min".
            name = name.Substring(name.LastIndexOf("\\") + 1);

            foreach (bool on in new bool[] { true, false })
            {
                WithSettings(app, dialog =>
                {
                    Check(dialog, "ckbAutoRun").Checked = on;
                    Ok(dialog).PerformClick();
                    return true;
                });

                // GetValue returns null for a name that is not there.
                object value = Run().GetValue(name);
                // A registry that cannot be written turns the setting off.
                Assert.AreEqual(CloudSettings.Instance().AppSetting_autoRun, value != null);
                // When on, the value is the full path plus " min"; when off, the entry is removed.
                Assert.AreEqual(on ? Application.ExecutablePath + " min" : null, value);
            }
        }

        [TestMethod]
        public void AboutShowsTheVersionAndItsLinksOpen()
        {
            FrmCloudApp app = kit.Start();
            string version = null;
            WithSettings(app, dialog =>
            {
                DialogsKit.Click(Label(dialog, "lblAbout"));
                PageAbout about = Page<PageAbout>(dialog);
                version = TestSupport.All<BaseUI.KLabel>(about).Single(l => l.Name == "lblVersion").Text;
                // Calls the protected OnClick through reflection, once on the only link label and
                // once on lblLink.
                DialogsKit.Invoke(TestSupport.All<LinkLabel>(about).Single(), "OnClick", EventArgs.Empty);
                DialogsKit.Invoke(TestSupport.All<BaseUI.KLabel>(about).Single(l => l.Name == "lblLink"), "OnClick", EventArgs.Empty);
                dialog.Close();
                return true;
            });

            Assert.AreEqual(Properties.Resources.Version + App.getVersion(), version);
            // Waits for two lines because each open appends one line.
            Assert.IsTrue(DialogsKit.WaitFor(() => File.Exists(opened) && File.ReadAllLines(opened).Length == 2));
            // AreEquivalent ignores order, because the two opener processes may write in either
            // order.
            CollectionAssert.AreEquivalent(new string[] { System.Configuration.ConfigurationManager.AppSettings["ThirdParty_Url"], Properties.Resources.XPlat_Link },
                File.ReadAllLines(opened));
        }

        [TestMethod]
        public void FeedbackFromTheTitleMenuOpensTheForum()
        {
            FrmCloudApp app = kit.Start();

            // Item 1 of the title button's menu is Feedback; WithSettings uses item 0.
            DialogsKit.TitleButton(app, "btnSetting").ContextMenuStrip.Items[1].PerformClick();

            Assert.IsTrue(DialogsKit.WaitFor(() => File.Exists(opened)));
            CollectionAssert.AreEqual(new string[] { Properties.Resources.Feed_Back_Url }, File.ReadAllLines(opened));
        }

        [TestMethod]
        public void TheOpenIdKeysCopyTheSavedOpenIdAndShowIt()
        {
            FrmCloudApp app = kit.Start();
            kit.SignIn(app);
            string openid = CloudSettings.Instance().Openid;
            bool shown = false, shownForWrongKeys = false;
            // This step handles only the message box: it checks whether any private string field
            // holds the openid, then closes the box. Every other form gets false.
            DialogsKit.While<Form>(form =>
            {
                if (form.GetType().Name != "MessageBoxForm")
                {
                    return false;
                }
                shown = form.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Any(f => f.FieldType == typeof(string) && (string)f.GetValue(form) == openid);
                form.Close();
                return true;
            });
            WithSettings(app, dialog =>
            {
                // A key out of turn starts the sequence again: O O P E N I D does not match.
                foreach (Keys key in new Keys[] { Keys.O, Keys.O, Keys.P, Keys.E, Keys.N, Keys.I, Keys.D })
                {
                    DialogsKit.Invoke(dialog, "OnKeyDown", new KeyEventArgs(key));
                }
                // Captured after the wrong sequence and before the right one, so it reflects only
                // the wrong keys.
                shownForWrongKeys = shown;
                foreach (Keys key in new Keys[] { Keys.O, Keys.P, Keys.E, Keys.N, Keys.I, Keys.D })
                {
                    DialogsKit.Invoke(dialog, "OnKeyDown", new KeyEventArgs(key));
                }
                dialog.Close();
                return true;
            });

            Assert.IsFalse(string.IsNullOrEmpty(openid));
            Assert.IsFalse(shownForWrongKeys);
            Assert.IsTrue(shown);
            Assert.AreEqual(openid, Clipboard.GetText());
        }

        // ---- the rules the settings rest on

        [TestMethod]
        public void EachPageReportsItsOwnFlagOnceAndWritesItsValue()
        {
            CloudSettings settings = CloudSettings.Instance();
            SettingGeneral general = new SettingGeneral();
            // Each page is built on its own, without a dialog, and UpdateLocal loads its boxes
            // from the shared settings before they are flipped.
            general.UpdateLocal();
            Check(general, "ckbAutoRun").Checked = !settings.AppSetting_autoRun;
            Check(general, "ckbAutoUpdate").Checked = !settings.AppSetting_autoUpdate;
            // The expected value is taken before Check, because Check writes the page's values
            // into the settings.
            bool autoUpdate = !settings.AppSetting_autoUpdate;
            // The flags of both changed boxes come back combined with OR.
            Assert.AreEqual(SettingCore.AUTO_RUN | SettingCore.AUTO_UPDATE, general.Check());
            Assert.AreEqual(autoUpdate, settings.AppSetting_autoUpdate);
            // A second Check finds nothing changed and returns 0, so each flag is reported once.
            Assert.AreEqual(0, general.Check());

            SettingCloudClip clip = new SettingCloudClip();
            clip.UpdateLocal();
            Check(clip, "ckbClipOpen").Checked = !settings.ClipSetting_clipOpen;
            Assert.AreEqual(SettingCore.CLOUD_CLIP_MONITOR, clip.Check());
            Assert.AreEqual(0, clip.Check());

            SettingCloudHistory history = new SettingCloudHistory();
            history.UpdateLocal();
            Check(history, "ckbHistoryRecordOpen").Checked = !settings.HistoryRecordSetting_historyRecordOpen;
            Assert.AreEqual(SettingCore.CLOUD_HISTORY_MONITOR, history.Check());
            Assert.AreEqual(0, history.Check());

            // These pages have no values of their own, so together they report 0.
            Assert.AreEqual(0, new SettingCloudFont().Check() | new SettingCloudPlay().Check() | new PageAbout().Check());
        }

        [TestMethod]
        public void CountsLoadedBeforeTheDialogShowsReachItsPages()
        {
            FrmCloudApp app = kit.Start();
            kit.SignIn(app);
            FrmSetting dialog = new FrmSetting();
            dialog.setApp(app);

            // As FrmCloudApp opens it, with a load that ends before the dialog is shown.
            dialog.InitializeSetting();
            // The sleep lets the background load started by InitializeSetting finish before the
            // dialog is shown.
            Thread.Sleep(2000);
            dialog.Show();

            foreach (string tab in new string[] { "lblCloudHistroy", "lblCouldFont" })
            {
                DialogsKit.Click(Label(dialog, tab));
                // Each spinner gets five seconds to go down; the tab name is the failure message.
                Assert.IsTrue(DialogsKit.WaitFor(() => !TestSupport.All<SettingLoading>(Content(dialog)).Single().Visible, 5), tab);
            }
            Assert.AreEqual(string.Format(Properties.Resources.Font_Store_Limit, CloudData.Instance().CloudFontLimit),
                TestSupport.All<BaseUI.KLabel>(Content(dialog)).Single(l => l.Name == "lblRecordLimit").Text);
            // Shown without a modal loop, so the test disposes the dialog itself.
            dialog.Dispose();
        }

        // ---- helpers

        /// <summary>
        /// Title menu, Settings: step works the dialog while it is up (see DialogsKit.While).
        /// </summary>
        private static void WithSettings(FrmCloudApp app, Func<FrmSetting, bool> step)
        {
            // Registered before the click so the step is waiting when the dialog appears.
            DialogsKit.While<FrmSetting>(step);
            DialogsKit.TitleButton(app, "btnSetting").ContextMenuStrip.Items[0].PerformClick();
        }

        private static Control Content(FrmSetting dialog)
        {
            return TestSupport.All<Panel>(dialog).Single(p => p.Name == "pnlSettingContent");
        }

        private static T Page<T>(FrmSetting dialog) where T : Control
        {
            // Reads the dialog's private page array through reflection, so a page can be found
            // even when it is not in the content panel.
            ISetting[] pages = (ISetting[])typeof(FrmSetting).GetField("pnlSettings", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(dialog);
            return pages.OfType<T>().Single();
        }

        private static BaseUI.KLabel Label(FrmSetting dialog, string name)
        {
            return TestSupport.All<BaseUI.KLabel>(dialog).Single(l => l.Name == name);
        }

        private static BaseUI.KCheckBox Check(Control root, string name)
        {
            return TestSupport.All<BaseUI.KCheckBox>(root).Single(c => c.Name == name);
        }

        private static Button Ok(FrmSetting dialog)
        {
            // The OK button is the one button whose DialogResult is OK.
            return TestSupport.All<Button>(dialog).Single(b => b.DialogResult == DialogResult.OK);
        }

        private static RegistryKey Run()
        {
            // CreateSubKey opens the Run key under the local machine hive, creating it if it is
            // absent.
            return Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
        }

        /// <summary>
        /// Collects the history flag from each settings notification into the list the test passed
        /// in.
        /// </summary>
        private class Listener : CloudSettings.ICloudSettingListener
        {
            private readonly List<bool> told;

            public Listener(List<bool> told)
            {
                this.told = told;
            }

            public void notifySettingChange(CloudSettings setting)
            {
                told.Add(setting.HistoryRecordSetting_historyRecordOpen);
            }
        }
    }
}
