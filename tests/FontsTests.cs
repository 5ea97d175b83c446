using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using BaseUI.ScrollView;
using ClipServices;
using CloudClipApplication.FontRecord.src;
using CloudClipApplication.Res;
using LocalStorage;
using LocalStorage.SyncErrors;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace CloudClipApplication.Tests
{
    /// <summary>
    /// The font page's data and the font manager as FrmFont joins them, with HOME and the cloud
    /// folder in a temporary folder.
    /// </summary>
    [TestClass]
    public class FontsTests
    {
        private const string DEJAVU = "/usr/share/fonts/truetype/dejavu/";
        private string home;
        private ServiceConnection connection;
        private FontDataSource fontDataSource;
        private Listener listener;

        private class Listener : ISyncListener, ITransferListener
        {
            public readonly List<string> Events = new List<string>();
            public int Changes;
            public SyncError? Failed;
            public string[] Downloaded;

            public void onSyncFailed(SyncError error) { Failed = error; }
            public void onSyncDownload(string[] ids, bool flag) { Downloaded = ids; }
            public void onCacheDataChanged() { Changes++; }
            public void onServerDataChanged(int count) { }
            public void started(string taskId, string file) { lock (Events) Events.Add("started " + taskId + " " + file); }
            public void transferred(string taskId, string file, int percent) { lock (Events) Events.Add(percent.ToString()); }
            public void completed(string taskId, string file, string info) { lock (Events) Events.Add("completed " + taskId + " " + file); }
            public void aborted(string taskId, string file) { }
            public void failed(string taskId, string file) { lock (Events) Events.Add("failed " + taskId + " " + file); }
            public bool isCanceled(string taskId, string file, string info) { return false; }

            public bool Has(string e)
            {
                lock (Events) return Events.Contains(e);
            }
        }

        private static void waitFor(Func<bool> condition)
        {
            for (int i = 0; i < 200 && !condition(); i++)
            {
                Thread.Sleep(50);
            }
            Assert.IsTrue(condition(), "no answer from the font manager");
        }

        [TestInitialize]
        public void SignInWithHomeInTempFolder()
        {
            home = Path.Combine(Path.GetTempPath(), "cloudclip-fonts-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("HOME", home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, ".config"));
            Environment.SetEnvironmentVariable("XDG_CACHE_HOME", Path.Combine(home, ".cache"));
            CloudFolder.Root = Path.Combine(home, "cloud");

            ServiceAddressHelper helper = new ServiceAddressHelper();
            connection = new ServiceConnection(helper.Scheme, helper.getServiceAddress(), helper.Port);
            string openid = "https://fonts.example/id/" + Guid.NewGuid().ToString("N");
            Assert.IsTrue(connection.Login(openid, new Dictionary<string, string> { { OpenIdInfo.IDENTITY, openid } }));

            fontDataSource = FontDataSource.instance(connection);
            fontDataSource.init(connection);
            listener = new Listener();
            fontDataSource.getCloudFontManager().AddListener(listener);
            fontDataSource.getCloudFontManager().AddTransferListener(listener);
        }

        [TestCleanup]
        public void SignOut()
        {
            fontDataSource.onLogout();
            connection.Logout();
            Directory.Delete(home, true);
        }

        /// <summary>
        /// What FrmFont.uploadLocalFontListItem does with one family.
        /// </summary>
        private void upload(FontEntry family)
        {
            CloudFontManager manager = fontDataSource.getCloudFontManager();
            foreach (ICacheEntry localFont in family.Fonts.Values)
            {
                ICacheEntry cacheFont = manager.CreateEntry(family.getKey(), localFont.GetFilePath(), true);
                localFont.SetCreateTime(cacheFont.GetCreateTime());
                manager.AddEntry(cacheFont);
            }
        }

        private static Dictionary<string, IListItemData> local(params string[] files)
        {
            Dictionary<string, IListItemData> dict = new Dictionary<string, IListItemData>();
            foreach (string file in files)
            {
                FontDataSource.addFontEntrybyFile(file, dict);
            }
            return dict;
        }

        private Dictionary<string, IListItemData> cloud()
        {
            Dictionary<string, IListItemData> dict = new Dictionary<string, IListItemData>();
            fontDataSource.loadFont(dict);
            return dict;
        }

        [TestMethod]
        public void UploadAFamilyStoresEveryFileInTheCloud()
        {
            Dictionary<string, IListItemData> dropped = local(DEJAVU + "DejaVuSans.ttf", DEJAVU + "DejaVuSans-Bold.ttf");
            FontEntry family = (FontEntry)dropped["DejaVu Sans"];
            upload(family);
            waitFor(() => listener.Changes == 2);

            Dictionary<string, IListItemData> stored = cloud();
            CollectionAssert.AreEqual(new[] { "DejaVu Sans" }, stored.Keys.ToArray());
            Assert.AreEqual(100, ((FontEntry)stored["DejaVu Sans"]).UploadState);
            Assert.IsTrue(FontEntry.CheckUploadedState(stored["DejaVu Sans"], family));
            CollectionAssert.AreEqual(File.ReadAllBytes(DEJAVU + "DejaVuSans-Bold.ttf"),
                File.ReadAllBytes(((FontEntry)stored["DejaVu Sans"]).Fonts["DejaVuSans-Bold.ttf"].GetFilePath()));
            // Progress is reported for the whole family, keyed by its name.
            Assert.IsTrue(listener.Has("started DejaVu Sans DejaVuSans.ttf"));
            Assert.IsTrue(listener.Has("completed DejaVu Sans DejaVuSans-Bold.ttf"));
            Assert.AreEqual("100", listener.Events.Last(e => char.IsDigit(e[0])));
        }

        [TestMethod]
        public void UploadHistoryListsTheUploadsAndClearsTheCompletedOnes()
        {
            upload((FontEntry)local(DEJAVU + "DejaVuSerif.ttf")["DejaVu Serif"]);
            waitFor(() => listener.Changes == 1);

            Dictionary<string, IListItemData> history = new Dictionary<string, IListItemData>();
            fontDataSource.loadUploadHistory(history);
            Assert.AreEqual(100, ((FontEntry)history["DejaVu Serif"]).UploadState);
            Assert.AreEqual(ListItemType.FontUpLoadHistory, history["DejaVu Serif"].getListItemType());

            fontDataSource.clearUploadedHistory();
            fontDataSource.loadUploadHistory(history);
            Assert.AreEqual(0, history.Count);
            Assert.AreEqual(1, cloud().Count);
        }

        [TestMethod]
        public void DeleteRemovesTheFamilyFromTheCloud()
        {
            upload((FontEntry)local(DEJAVU + "DejaVuSansMono.ttf")["DejaVu Sans Mono"]);
            waitFor(() => listener.Changes == 1);
            Assert.AreEqual(1, cloud().Count);

            fontDataSource.getCloudFontManager().RemoveEntry("DejaVu Sans Mono");
            waitFor(() => listener.Changes == 2);
            Assert.AreEqual(0, cloud().Count);
        }

        [TestMethod]
        public void SyncDownloadsAndInstallsTheFontsThisMachineLacks()
        {
            // A font that another device put in the account, under a file name no font folder here has.
            string family = Path.Combine(connection.getAccountFolder(), "fonts", "DejaVu Serif");
            Directory.CreateDirectory(family);
            File.Copy(DEJAVU + "DejaVuSerif-Bold.ttf", Path.Combine(family, "CloudOnlySerif-Bold.ttf"));
            // One that is installed here already.
            File.Copy(DEJAVU + "DejaVuSerif.ttf", Path.Combine(family, "DejaVuSerif.ttf"));

            fontDataSource.getCloudFontManager().Connect();
            waitFor(() => listener.Downloaded != null);

            CollectionAssert.AreEqual(new[] { "CloudOnlySerif-Bold.ttf" }, listener.Downloaded);
            string installed = Path.Combine(home, ".fonts", "CloudOnlySerif-Bold.ttf");
            CollectionAssert.AreEqual(File.ReadAllBytes(DEJAVU + "DejaVuSerif-Bold.ttf"), File.ReadAllBytes(installed));
            Assert.IsFalse(File.Exists(Path.Combine(home, ".fonts", "DejaVuSerif.ttf")));
            // fontconfig knows the new file, so the system font list now holds it.
            Dictionary<string, IListItemData> system = new Dictionary<string, IListItemData>();
            fontDataSource.loadLocalFont(system);
            Assert.IsTrue(((FontEntry)system["DejaVu Serif"]).Fonts.ContainsKey("CloudOnlySerif-Bold.ttf"));
        }

        [TestMethod]
        public void FamilyNameComesFromTheNameTableLessTheStyle()
        {
            Dictionary<string, IListItemData> fonts = local(DEJAVU + "DejaVuSans.ttf", DEJAVU + "DejaVuSans-Bold.ttf",
                DEJAVU + "DejaVuSerif-Italic.ttf", DEJAVU + "DejaVuSerif-BoldItalic.ttf", DEJAVU + "DejaVuSansMono.ttf");
            CollectionAssert.AreEquivalent(new[] { "DejaVu Sans", "DejaVu Serif", "DejaVu Sans Mono" }, fonts.Keys.ToArray());
            Assert.AreEqual(2, ((FontEntry)fonts["DejaVu Serif"]).Fonts.Count);
            Assert.AreEqual(ListItemType.FONT_UPLOAD_LIST_TYPE, fonts["DejaVu Sans"].getListItemType());

            // A file that is no font gives no family.
            string bogus = Path.Combine(home, "bogus.ttf");
            File.WriteAllText(bogus, "this is not a TrueType font at all");
            Assert.AreEqual(0, local(bogus).Count);
        }

        [TestMethod]
        public void UploadBeyondTheQuotaFailsButAStoredFamilyTakesMoreFiles()
        {
            CloudFontManager manager = fontDataSource.getCloudFontManager();
            string fonts = Path.Combine(connection.getAccountFolder(), "fonts");
            for (int i = 1; i < manager.GetLimit(); i++)
            {
                Directory.CreateDirectory(Path.Combine(fonts, "Family " + i));
            }
            upload((FontEntry)local(DEJAVU + "DejaVuSans.ttf")["DejaVu Sans"]);
            waitFor(() => listener.Changes == 1);

            upload((FontEntry)local(DEJAVU + "DejaVuSerif.ttf")["DejaVu Serif"]);
            waitFor(() => listener.Failed != null);
            Assert.AreEqual(SyncError.EXCEED_LIMIT, listener.Failed);
            Assert.IsTrue(listener.Has("failed DejaVu Serif DejaVuSerif.ttf"));
            Assert.IsFalse(Directory.Exists(Path.Combine(fonts, "DejaVu Serif")));
            Assert.AreEqual(1, manager.GetAllEntries().Length);

            upload((FontEntry)local(DEJAVU + "DejaVuSans-Bold.ttf")["DejaVu Sans"]);
            waitFor(() => listener.Changes == 2);
            Assert.AreEqual(2, ((FontEntry)cloud()["DejaVu Sans"]).Fonts.Count);
        }

        [TestMethod]
        public void EntryStateFollowsTheFilesFinished()
        {
            FontEntry cloudFamily = (FontEntry)local(DEJAVU + "DejaVuSans.ttf", DEJAVU + "DejaVuSans-Bold.ttf")["DejaVu Sans"];
            FontEntry localFamily = (FontEntry)local(DEJAVU + "DejaVuSans.ttf")["DejaVu Sans"];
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
    }
}
