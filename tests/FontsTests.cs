using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BaseUI;
using BaseUI.ScrollView;
using ClipServices;
using CloudClipApplication.EmbedForm;
using CloudClipApplication.FontRecord;
using CloudClipApplication.FontRecord.src;
using LocalStorage;
using LocalStorage.SyncErrors;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using static CloudClipApplication.Tests.TestSupport;

namespace CloudClipApplication.Tests
{
    /// <summary>
    /// The font page as the main window opens it, and the font manager behind FontDataSource, with
    /// HOME and the cloud folder in a temporary folder.
    /// </summary>
    [TestClass]
    public class FontsTests
    {
        private const string DEJAVU = "/usr/share/fonts/truetype/dejavu/";
        private const BindingFlags PRIVATE = BindingFlags.NonPublic | BindingFlags.Instance;
        private string home;
        private string savedHome;
        private ServiceConnection connection;
        private FrmCloudApp app;
        private List<Form> formsBefore;

        [TestInitialize]
        public void SignInWithHomeAndCloudInTempFolder()
        {
            formsBefore = Application.OpenForms.Cast<Form>().ToList();
            savedHome = Environment.GetEnvironmentVariable("HOME");
            home = Path.Combine(Path.GetTempPath(), "cloudclip-fonts-" + Guid.NewGuid().ToString("N"));
            PointHomeAt(home);
            Environment.SetEnvironmentVariable("XDG_CACHE_HOME", Path.Combine(home, ".cache"));
            CloudFolder.Root = Path.Combine(home, "cloud");
            typeof(FontDataSource).GetField("sInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);

            connection = Connect("https://fonts.example/id/tester");
        }

        [TestCleanup]
        public void CloseAndRemoveTempFolder()
        {
            // The main window closes as on exit (the font page stops), then what it opened goes: the
            // page's pop-ups and the first-visit tip.
            if (app != null)
            {
                app.Close();
            }
            foreach (Form form in Application.OpenForms.Cast<Form>().Except(formsBefore).ToList())
            {
                form.Dispose();
            }
            FontDataSource.instance(connection).onLogout();
            connection.Logout();
            StopHistory();
            Environment.SetEnvironmentVariable("HOME", savedHome);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            Environment.SetEnvironmentVariable("XDG_CACHE_HOME", null);
            Thread.Sleep(200);
            try { Directory.Delete(home, true); } catch (IOException) { }
        }

        // ---- the font page's jobs, through FrmFont

        [TestMethod]
        public void OpeningThePageInstallsTheCloudFontsAndListsThem()
        {
            // Another device stored a family: one file no font folder here holds, one that is installed.
            string family = CloudFamily("DejaVu Serif");
            File.Copy(DEJAVU + "DejaVuSerif-Bold.ttf", Path.Combine(family, "CloudOnlySerif-Bold.ttf"));
            File.Copy(DEJAVU + "DejaVuSerif.ttf", Path.Combine(family, "DejaVuSerif.ttf"));

            FrmFont page = OpenFontPage();
            ScrollListView list = Get<CloudFontListView>(page, "cloudFontListView").getScrollListView();
            Assert.IsTrue(WaitFor(() => Cards(list).Count == 1));
            Assert.AreEqual("DejaVu Serif", Cards(list)[0].getKey());

            string installed = Path.Combine(home, ".fonts", "CloudOnlySerif-Bold.ttf");
            CollectionAssert.AreEqual(File.ReadAllBytes(DEJAVU + "DejaVuSerif-Bold.ttf"), File.ReadAllBytes(installed));
            Assert.IsFalse(File.Exists(Path.Combine(home, ".fonts", "DejaVuSerif.ttf")));
            // fontconfig was told: the system font list holds the new file.
            Dictionary<string, IListItemData> system = new Dictionary<string, IListItemData>();
            FontDataSource.instance(connection).loadLocalFont(system);
            Assert.IsTrue(((FontEntry)system["DejaVu Serif"]).Fonts.ContainsKey("CloudOnlySerif-Bold.ttf"));
        }

        [TestMethod]
        public void UploadAFamilyFromTheSystemTab()
        {
            FrmFont page = OpenFontPage();
            ScrollListView cloudList = Get<CloudFontListView>(page, "cloudFontListView").getScrollListView();
            Assert.IsTrue(WaitFor(() => !cloudList.isLoading()));
            Click(Get<Control>(Get<TextTabButton>(page, "loacleFontTab"), "btnTab"));
            ScrollListView localList = Get<ScrollListView>(page, "localFontListView");
            Assert.IsTrue(WaitFor(() => Cards(localList).Any(c => c.getKey() == "DejaVu Sans Mono")));

            CloudFontItem card = Cards(localList).Single(c => c.getKey() == "DejaVu Sans Mono");
            Assert.AreEqual(ListItemOperationType.UPLOAD, OperationType(card));
            Click(Get<KImageButton>(card, "btnUpload"));

            string family = Path.Combine(connection.getAccountFolder(), "fonts", "DejaVu Sans Mono");
            Assert.IsTrue(WaitFor(() => Directory.Exists(family) && Directory.GetFiles(family).Length == 4
                && OperationType(card) == ListItemOperationType.EXISTS));
            CollectionAssert.AreEqual(File.ReadAllBytes(DEJAVU + "DejaVuSansMono-Bold.ttf"),
                File.ReadAllBytes(Path.Combine(family, "DejaVuSansMono-Bold.ttf")));
            Click(Get<Control>(Get<TextTabButton>(page, "netFontTab"), "btnTab"));
            Assert.IsTrue(WaitFor(() => Cards(cloudList).Select(c => c.getKey()).SequenceEqual(new[] { "DejaVu Sans Mono" })));
        }

        [TestMethod]
        public void DroppedTtfFilesAreUploadedByFamily()
        {
            FrmFont page = OpenFontPage();
            Assert.IsTrue(WaitFor(() => !Get<CloudFontListView>(page, "cloudFontListView").isLoading()));

            string[] files = { DEJAVU + "DejaVuSerif.ttf", DEJAVU + "DejaVuSerif-Italic.ttf" };
            typeof(Control).GetMethod("OnDragDrop", PRIVATE).Invoke(page, new object[] {
                new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 10, 10, DragDropEffects.Copy, DragDropEffects.None) });

            string family = Path.Combine(connection.getAccountFolder(), "fonts", "DejaVu Serif");
            Assert.IsTrue(WaitFor(() => Directory.Exists(family) && Directory.GetFiles(family).Length == 2));
            ScrollListView cloudList = Get<CloudFontListView>(page, "cloudFontListView").getScrollListView();
            Assert.IsTrue(WaitFor(() => Cards(cloudList).Count == 1 && !cloudList.isLoading()));
        }

        [TestMethod]
        public void DeleteACloudFontFromItsCard()
        {
            File.Copy(DEJAVU + "DejaVuSans.ttf", Path.Combine(CloudFamily("DejaVu Sans"), "DejaVuSans.ttf"));
            File.Copy(DEJAVU + "DejaVuSerif.ttf", Path.Combine(CloudFamily("DejaVu Serif"), "DejaVuSerif.ttf"));
            FrmFont page = OpenFontPage();
            ScrollListView list = Get<CloudFontListView>(page, "cloudFontListView").getScrollListView();
            Assert.IsTrue(WaitFor(() => Cards(list).Count == 2));

            CloudFontItem card = Cards(list).Single(c => c.getKey() == "DejaVu Sans");
            Assert.AreEqual(ListItemOperationType.DELETE, OperationType(card));
            Click(Get<KImageButton>(card, "btnDelete"));
            PopMenuWindow confirm = Application.OpenForms.OfType<PopMenuWindow>().Single(w => w.Visible);
            Click(Get<Control>(confirm, "mBtnOperate"));

            Assert.IsTrue(WaitFor(() => Cards(list).Count == 1 && !list.isLoading()));
            Assert.IsFalse(Directory.Exists(Path.Combine(connection.getAccountFolder(), "fonts", "DejaVu Sans")));
            Assert.AreEqual("DejaVu Serif", Cards(list)[0].getKey());
        }

        [TestMethod]
        public void UploadHistoryShowsEachFamilyAndClearsTheCompletedOnes()
        {
            FrmFont page = OpenFontPage();
            ScrollListView cloudList = Get<CloudFontListView>(page, "cloudFontListView").getScrollListView();
            Assert.IsTrue(WaitFor(() => !cloudList.isLoading()));
            typeof(Control).GetMethod("OnDragDrop", PRIVATE).Invoke(page, new object[] {
                new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { DEJAVU + "DejaVuSans.ttf" }), 0, 10, 10, DragDropEffects.Copy, DragDropEffects.None) });
            Assert.IsTrue(WaitFor(() => Cards(cloudList).Count == 1));

            Click(Get<KImageButton>(page, "picUploadHistory"));
            FontUploadHistoryWindow window = Get<FontUploadHistoryWindow>(page, "fontUploadHistoryWindow");
            Assert.IsTrue(window.Visible);
            List<FontUploadItem> rows = All<FontUploadItem>(window).ToList();
            Assert.AreEqual(1, rows.Count);
            Assert.AreEqual("DejaVu Sans", rows[0].getKey());
            Assert.AreEqual(100, All<ProgressBar>(rows[0]).Single().Value);

            KImageButton clear = Get<KImageButton>(window, "btnClearUploaded");
            Assert.IsTrue(clear.Enabled);
            Click(clear);
            Assert.AreEqual(0, All<FontUploadItem>(window).Count());
            Assert.IsFalse(clear.Enabled);
            Assert.AreEqual(1, Cards(cloudList).Count);
        }

        // ---- the rules the jobs rest on

        [TestMethod]
        public void FamilyNameComesFromTheNameTableLessTheStyle()
        {
            Dictionary<string, IListItemData> fonts = Local(DEJAVU + "DejaVuSans.ttf", DEJAVU + "DejaVuSans-Bold.ttf",
                DEJAVU + "DejaVuSans-BoldOblique.ttf", DEJAVU + "DejaVuSerif-Italic.ttf", DEJAVU + "DejaVuSerif-BoldItalic.ttf",
                DEJAVU + "DejaVuSansMono-Oblique.ttf");
            CollectionAssert.AreEquivalent(new[] { "DejaVu Sans", "DejaVu Serif", "DejaVu Sans Mono" }, fonts.Keys.ToArray());
            Assert.AreEqual(3, ((FontEntry)fonts["DejaVu Sans"]).Fonts.Count);
            Assert.AreEqual(2, ((FontEntry)fonts["DejaVu Serif"]).Fonts.Count);
            Assert.AreEqual(ListItemType.FONT_UPLOAD_LIST_TYPE, fonts["DejaVu Sans"].getListItemType());

            // A file that is no font gives no family.
            string bogus = Path.Combine(home, "bogus.ttf");
            File.WriteAllText(bogus, "this is not a TrueType font at all");
            Assert.AreEqual(0, Local(bogus).Count);
        }

        [TestMethod]
        public void UploadBeyondTheQuotaFailsButAStoredFamilyTakesMoreFiles()
        {
            FontDataSource fonts = FontDataSource.instance(connection);
            CloudFontManager manager = fonts.getCloudFontManager();
            Listener listener = new Listener();
            manager.AddListener(listener);
            manager.AddTransferListener(listener);
            for (int i = 1; i < manager.GetLimit(); i++)
            {
                File.Copy(DEJAVU + "DejaVuSans.ttf", Path.Combine(CloudFamily("Family " + i), "Family" + i + ".ttf"));
            }
            Upload(manager, (FontEntry)Local(DEJAVU + "DejaVuSans.ttf")["DejaVu Sans"]);
            Assert.IsTrue(WaitFor(() => listener.Changes == 1));

            Upload(manager, (FontEntry)Local(DEJAVU + "DejaVuSerif.ttf")["DejaVu Serif"]);
            Assert.IsTrue(WaitFor(() => listener.Failed != null));
            Assert.AreEqual(SyncError.EXCEED_LIMIT, listener.Failed);
            Assert.IsTrue(listener.Events.Contains("failed DejaVu Serif DejaVuSerif.ttf"));
            Assert.IsFalse(Directory.Exists(Path.Combine(connection.getAccountFolder(), "fonts", "DejaVu Serif")));
            Assert.AreEqual(1, manager.GetAllEntries().Length);

            Upload(manager, (FontEntry)Local(DEJAVU + "DejaVuSans-Bold.ttf")["DejaVu Sans"]);
            Assert.IsTrue(WaitFor(() => listener.Changes == 2));
            Dictionary<string, IListItemData> stored = new Dictionary<string, IListItemData>();
            fonts.loadFont(stored);
            Assert.AreEqual(2, ((FontEntry)stored["DejaVu Sans"]).Fonts.Count);
            // Progress goes to the transfer listeners by family, the last report being the whole family.
            Assert.IsTrue(listener.Events.Contains("started DejaVu Sans DejaVuSans-Bold.ttf"));
            Assert.AreEqual("100", listener.Events.Last(e => char.IsDigit(e[0])));
        }

        [TestMethod]
        public void EntryStateFollowsTheFilesFinished()
        {
            FontEntry cloudFamily = (FontEntry)Local(DEJAVU + "DejaVuSans.ttf", DEJAVU + "DejaVuSans-Bold.ttf")["DejaVu Sans"];
            FontEntry localFamily = (FontEntry)Local(DEJAVU + "DejaVuSans.ttf")["DejaVu Sans"];
            Assert.IsFalse(FontEntry.IsUploaded(cloudFamily));
            Assert.IsFalse(FontEntry.CheckUploadedState(cloudFamily, localFamily));
            Assert.AreEqual(1, FontEntry.CompareContent(cloudFamily, localFamily));
            Assert.AreEqual(-1, FontEntry.CompareContent(localFamily, cloudFamily));

            // The stored copy of a file replaces the local one and counts as finished.
            ICacheEntry regular = new CacheEntry("DejaVuSans.ttf", "DejaVu Sans", DEJAVU + "DejaVuSans.ttf");
            regular.SetStatus(CacheState.FINISHED);
            cloudFamily.AddFont(regular);
            Assert.IsTrue(FontEntry.CheckUploadedState(cloudFamily, localFamily));
            Assert.AreEqual(regular.GetSize() * 100 / cloudFamily.TotalSize, cloudFamily.UploadState);
            Assert.AreEqual(regular.GetSize() + cloudFamily.Fonts["DejaVuSans-Bold.ttf"].GetSize(), cloudFamily.TotalSize);
        }

        // ---- helpers

        private class Listener : ISyncListener, ITransferListener
        {
            public readonly List<string> Events = new List<string>();
            public int Changes;
            public SyncError? Failed;

            public void onSyncFailed(SyncError error) { Failed = error; }
            public void onSyncDownload(string[] ids, bool flag) { }
            public void onCacheDataChanged() { Changes++; }
            public void onServerDataChanged(int count) { }
            public void started(string taskId, string file) { lock (Events) Events.Add("started " + taskId + " " + file); }
            public void transferred(string taskId, string file, int percent) { lock (Events) Events.Add(percent.ToString()); }
            public void completed(string taskId, string file, string info) { }
            public void aborted(string taskId, string file) { }
            public void failed(string taskId, string file) { lock (Events) Events.Add("failed " + taskId + " " + file); }
            public bool isCanceled(string taskId, string file, string info) { return false; }
        }

        /// <summary>
        /// Signed in with the saved login at start, then the font tab.
        /// </summary>
        private FrmFont OpenFontPage()
        {
            CloudSettings.Instance().SetLoginResult(connection.GetLoginResult(), "https://fonts.example/", "tester");
            app = new FrmCloudApp();
            App.setInstance(app);
            app.Show();
            Assert.IsTrue(WaitFor(() => app.IsLogin()));
            app.SwitchPage(2);
            return Get<FrmFont>(app, "frmFont");
        }

        private string CloudFamily(string name)
        {
            return Directory.CreateDirectory(Path.Combine(connection.getAccountFolder(), "fonts", name)).FullName;
        }

        /// <summary>
        /// What FrmFont.uploadLocalFontListItem does with one family.
        /// </summary>
        private static void Upload(CloudFontManager manager, FontEntry family)
        {
            foreach (ICacheEntry localFont in family.Fonts.Values)
            {
                ICacheEntry cacheFont = manager.CreateEntry(family.getKey(), localFont.GetFilePath(), true);
                localFont.SetCreateTime(cacheFont.GetCreateTime());
                manager.AddEntry(cacheFont);
            }
        }

        private static Dictionary<string, IListItemData> Local(params string[] files)
        {
            Dictionary<string, IListItemData> dict = new Dictionary<string, IListItemData>();
            foreach (string file in files)
            {
                FontDataSource.addFontEntrybyFile(file, dict);
            }
            return dict;
        }

        private static T Get<T>(object owner, string field)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, PRIVATE);
                if (info != null)
                {
                    return (T)info.GetValue(owner);
                }
            }
            throw new MissingFieldException(owner.GetType().Name, field);
        }

        private static List<CloudFontItem> Cards(ScrollListView list)
        {
            return All<CloudFontItem>(list).ToList();
        }

        private static ListItemOperationType OperationType(CloudFontItem card)
        {
            return Get<ListItemOperationType>(card, "mOperateType");
        }

        private static void Click(Control control)
        {
            typeof(Control).GetMethod("OnMouseClick", PRIVATE)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0) });
            Application.DoEvents();
        }

        private static bool WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(15);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return condition();
        }
    }
}
