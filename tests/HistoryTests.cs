using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ClipServices;
using CloudClipApplication.HistoryRecord.src;
using CloudClipApplication.HistoryRecord.src.entity;
using CloudClipApplication.Res;
using CloudHistory;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace CloudClipApplication.Tests
{
    [TestClass]
    public class HistoryTests
    {
        const string Account = "https://openid.example/id/tester";

        string root;
        string savedHome;
        ServiceConnection connection;
        HistoryRecordDataSource dataSource;

        [TestInitialize]
        public void SignInWithHomeAndCloudInTempFolder()
        {
            savedHome = Environment.GetEnvironmentVariable("HOME");
            root = Path.Combine(Path.GetTempPath(), "cloudclip-history-" + Guid.NewGuid().ToString("N"));
            CloudFolder.Root = Path.Combine(root, "cloud");
            ForgetDataSource();
            connection = Device("a");
            dataSource = HistoryRecordDataSource.instance(connection);
        }

        [TestCleanup]
        public void StopAndRemoveTempFolder()
        {
            dataSource.getCloudHistoryManager().stop();
            dataSource.stopLocalRecordRegister();
            ForgetDataSource();
            Environment.SetEnvironmentVariable("HOME", savedHome);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
            Thread.Sleep(300);
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        /// <summary>
        /// The data source is one per program; each test starts the program's part anew.
        /// </summary>
        static void ForgetDataSource()
        {
            typeof(HistoryRecordDataSource).GetField("mDataSource", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>
        /// A device of the test account: its own HOME, signed in.
        /// </summary>
        ServiceConnection Device(string name)
        {
            string home = Path.Combine(root, name);
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("HOME", home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, ".config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(home, ".local", "share"));
            ServiceAddressHelper address = new ServiceAddressHelper();
            ServiceConnection device = new ServiceConnection(address.Scheme, address.getServiceAddress(), address.Port);
            Assert.IsTrue(device.Login(Account, new Dictionary<string, string> { { OpenIdInfo.IDENTITY, Account } }));
            return device;
        }

        string Document(string name, string text)
        {
            string path = Path.Combine(root, "docs", name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Documents opened one after another, as the recorder hands them over.
        /// </summary>
        List<string> Open(params string[] names)
        {
            List<string> paths = new List<string>();
            foreach (string name in names)
            {
                paths.Add(Document(name, "text of " + name));
                Thread.Sleep(2);
            }
            foreach (string path in paths)
            {
                dataSource.localRecordIncrease(new List<string> { path });
            }
            return paths;
        }

        List<IDocumentSummary> Records()
        {
            List<IDocumentSummary> list = new List<IDocumentSummary>();
            dataSource.loadHistoryRecord(list);
            return list;
        }

        List<IDocumentSummary> Starred()
        {
            List<IDocumentSummary> list = new List<IDocumentSummary>();
            dataSource.loadHistoryStarRecord(list);
            return list;
        }

        List<string> Names(List<IDocumentSummary> list)
        {
            return list.Select(s => s.Name).ToList();
        }

        static void WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 200 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.IsTrue(done());
        }

        static string[] Range(string prefix, int from, int to)
        {
            return Enumerable.Range(from, to - from + 1).Select(i => prefix + i + ".txt").ToArray();
        }

        /// <summary>
        /// Adds an entry to the desktop's recently-used list, as a program that opens a document does.
        /// </summary>
        static void OpenOnDesktop(string path)
        {
            string list = Path.Combine(Environment.GetEnvironmentVariable("XDG_DATA_HOME"), "recently-used.xbel");
            Directory.CreateDirectory(Path.GetDirectoryName(list));
            string stamp = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.ffffffZ");
            string entries = File.Exists(list) ? File.ReadAllText(list).Replace("</xbel>", "") : "<?xml version=\"1.0\"?>\n<xbel version=\"1.0\">\n";
            File.WriteAllText(list, entries + "<bookmark href=\"" + new Uri(path).AbsoluteUri + "\" added=\"" + stamp
                + "\" modified=\"" + stamp + "\" visited=\"" + stamp + "\"/>\n</xbel>");
        }

        [TestMethod]
        public void OpenedDocumentsAreRecordedWhileTheSettingIsOn()
        {
            dataSource.starLocalRecordRegister(true);
            Thread.Sleep(100);
            OpenOnDesktop(Document("opened.txt", "opened on the desktop"));
            WaitFor(() => Records().Count == 1);
            Assert.AreEqual("opened.txt", Records()[0].Name);

            dataSource.notifySettingChange(new CloudSettings { HistoryRecordSetting_historyRecordOpen = false });
            OpenOnDesktop(Document("private.txt", "not recorded"));
            Thread.Sleep(3000);
            dataSource.notifySettingChange(new CloudSettings { HistoryRecordSetting_historyRecordOpen = true });
            Thread.Sleep(3000);
            CollectionAssert.AreEqual(new[] { "opened.txt" }, Names(Records()));
        }

        [TestMethod]
        public void RecordLimitKeepsTheNewestAndTheStarred()
        {
            Open(Range("doc", 1, 15));
            dataSource.setHistoryRecordStarred(Records().Single(s => s.Name == "doc1.txt").FileUri, true);
            Open(Range("new", 1, 3));

            List<string> names = Names(Records());
            Assert.AreEqual(15, names.Count);
            CollectionAssert.AreEqual(new[] { "new3.txt", "new2.txt", "new1.txt", "doc15.txt" }, names.Take(4).ToList());
            CollectionAssert.Contains(names, "doc1.txt");
            CollectionAssert.DoesNotContain(names, "doc2.txt");
            CollectionAssert.DoesNotContain(names, "doc4.txt");
            CloudData.Instance().Clear();
            CloudData.AsyncLoadHistoryData(connection);
            Assert.AreEqual(1, CloudData.Instance().CloudHistoryStarred);
            Assert.AreEqual(15, CloudData.Instance().CloudHistoryStored);
        }

        [TestMethod]
        public void StarLimitRefusesTheThirteenth()
        {
            Open(Range("doc", 1, 13));
            List<IDocumentSummary> records = Records();
            for (int i = 0; i < 12; i++)
            {
                dataSource.setHistoryRecordStarred(records[i].FileUri, true);
            }
            Assert.ThrowsException<StarredRecordsSizeLimitExceededException>(() => dataSource.setHistoryRecordStarred(records[12].FileUri, true));
            Assert.IsFalse(dataSource.isStarredRecord(records[12].FileUri));
            Assert.AreEqual(12, Starred().Count);

            dataSource.setHistoryRecordStarred(records[0].FileUri, false);
            dataSource.setHistoryRecordStarred(records[12].FileUri, true);
            CollectionAssert.DoesNotContain(Names(Starred()), records[0].Name);
            CollectionAssert.Contains(Names(Starred()), records[12].Name);
        }

        [TestMethod]
        public void SearchByNameOnEachTab()
        {
            Open("Report-2024.txt", "notes.txt", "old report.txt");
            dataSource.setHistoryRecordStarred(Records().Single(s => s.Name == "old report.txt").FileUri, true);

            List<IDocumentSummary> found = new List<IDocumentSummary>();
            dataSource.searchHistoryRecord(found, "report", false);
            CollectionAssert.AreEqual(new[] { "old report.txt", "Report-2024.txt" }, Names(found));

            found.Clear();
            dataSource.searchHistoryRecord(found, "report", true);
            CollectionAssert.AreEqual(new[] { "old report.txt" }, Names(found));

            found.Clear();
            dataSource.searchHistoryRecord(found, "notes", true);
            Assert.AreEqual(0, found.Count);
        }

        [TestMethod]
        public void RecordUriNamesThisMachineAndReadsBackToThePath()
        {
            string path = Open("a:b.txt")[0];
            string uri = Records().Single().FileUri;
            string machine = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
            Assert.AreEqual("PC:" + machine + ":" + path, uri);
            Assert.AreEqual(path, dataSource.uriToPath(uri));
            CloudHistoryManager manager = dataSource.getCloudHistoryManager();
            Assert.AreEqual(manager.getCloudHistoryRecord(uri).getId(), manager.findRecordByPath(path).getId());
        }

        [TestMethod]
        public void SummaryOfATextAndThumbnailOfAnImage()
        {
            string image = Path.Combine(root, "docs", "photo.png");
            Directory.CreateDirectory(Path.GetDirectoryName(image));
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(200, 100))
            {
                bitmap.Save(image);
            }
            dataSource.localRecordIncrease(new List<string> { Document("letter.txt", "Dear   friend,\nthank you.") });
            dataSource.localRecordIncrease(new List<string> { image });

            List<IDocumentSummary> records = Records();
            Assert.AreEqual("Dear friend, thank you.", records[1].SummaryText);
            Assert.IsNull(records[1].ThumbPath);
            Assert.IsNull(records[0].SummaryText);
            using (System.Drawing.Bitmap thumb = dataSource.getHistoryRecordThumbBitmap(records[0]))
            {
                Assert.AreEqual(48, thumb.Width);
                Assert.AreEqual(24, thumb.Height);
            }
        }

        [TestMethod]
        public void RecordsOfAnotherDeviceArriveAndItsChangesFollow()
        {
            dataSource.star();
            Open("here.txt");
            List<string> told = new List<string>();
            dataSource.getCloudHistoryManager().addListener(new Listener(told));

            ServiceConnection other = Device("b");
            CloudHistoryManager otherManager = new HistoryRecordConnectionProxy(other, dataSource).getHistoryService();
            otherManager.start();
            string there = Document("there.txt", "from b");
            otherManager.insertRecord(new FileInfo(there), null, null, "PC:b:" + there, DateTime.UtcNow.Ticks);

            WaitFor(() => told.Contains("server"));
            CollectionAssert.DoesNotContain(Names(Records()), "there.txt");
            dataSource.getCloudHistoryManager().getSynchronizer().downloadNewRecords();
            WaitFor(() => told.Contains("download 1"));
            CollectionAssert.AreEqual(new[] { "there.txt", "here.txt" }, Names(Records()));

            // A star on this device shows on the other; a delete there removes it here.
            dataSource.setHistoryRecordStarred(Records()[0].FileUri, true);
            WaitFor(() => otherManager.getCloudHistoryRecord("PC:b:" + there).isStarred());
            otherManager.deleteRecord(otherManager.getCloudHistoryRecord("PC:b:" + there).getId());
            WaitFor(() => Records().Count == 1);
            Assert.AreEqual(0, Starred().Count);
            otherManager.stop();
        }

        [TestMethod]
        public void SyncWithNoCloudReportsANetworkError()
        {
            List<string> told = new List<string>();
            dataSource.getCloudHistoryManager().addListener(new Listener(told));
            // The account's history folder cannot be made: the cloud cannot be reached.
            File.WriteAllText(Path.Combine(connection.getAccountFolder(), "history"), "");
            dataSource.getCloudHistoryManager().getSynchronizer().sync();
            WaitFor(() => told.Contains("failed NETWORK_ERROR"));

            connection.Logout();
            dataSource.getCloudHistoryManager().getSynchronizer().downloadNewRecords();
            WaitFor(() => told.Contains("failed FILE_UNAUTHENTICATED"));
        }

        class Listener : CloudHistoryListener
        {
            List<string> told;

            public Listener(List<string> told)
            {
                this.told = told;
            }

            void tell(string what)
            {
                lock (told)
                {
                    told.Add(what);
                }
            }

            public void onSyncFailed(CloudHistoryManager.SyncFailedType type) { tell("failed " + type); }
            public void onSyncDownload(string[] ids, bool hasChanged) { tell("download " + ids.Length); }
            public void onCacheDataChanged(bool isReloadData) { tell("cache " + isReloadData); }
            public void onServerDataChanged() { tell("server"); }
            public void onSyncStateChanged(CloudHistoryManager.SyncState state) { tell("state " + state); }
            public void onRecordLimit() { tell("limit"); }
        }
    }
}
