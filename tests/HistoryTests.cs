/*
 * Exercises the history page (tab 1) of a signed-in main window and the HistoryRecordDataSource
 * behind it, with HOME, XDG_DATA_HOME and the cloud folder under a per-test temporary folder.
 * Records come in either through the desktop's recently-used.xbel (OpenOnDesktop) or straight
 * through localRecordIncrease (Open). The tests then drive the page through its private controls
 * and read the visible cards back. OtherDevice briefly switches HOME to a second folder to build a
 * second history manager for the same account, so that changes can be seen travelling between
 * devices. Recording is switched on and the limit tips off before sign-in, and ForgetHistory runs
 * at both ends so that each test's data source is made at its own sign-in.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ClipServices;
using CloudClipApplication.DialogForm;
using CloudClipApplication.EmbedForm;
using CloudClipApplication.HistoryRecord;
using CloudClipApplication.HistoryRecord.src;
using CloudClipApplication.HistoryRecord.src.entity;
using CloudHistory;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using static CloudClipApplication.Tests.TestSupport;

namespace CloudClipApplication.Tests
{
    /// <summary>
    /// The history page (tab 1) of the main window signed in, and the rules of the records behind it.
    /// </summary>
    [TestClass]
    public class HistoryTests
    {
        /// <summary>
        /// The same account is used by this window and by OtherDevice, so both devices share one
        /// cloud history.
        /// </summary>
        const string Account = "https://openid.example/id/history";

        string root;
        string savedHome;
        FrmCloudApp app;
        FrmHistory page;
        ServiceConnection connection;
        HistoryRecordDataSource dataSource;

        [TestInitialize]
        public void StartSignedInWithHomeAndCloudInTempFolder()
        {
            savedHome = Environment.GetEnvironmentVariable("HOME");
            root = Path.Combine(Path.GetTempPath(), "cloudclip-history-" + Guid.NewGuid().ToString("N"));
            CloudFolder.Root = Path.Combine(root, "cloud");
            // Device "a" is the one the window runs as.
            Home("a");
            CloudSettings.Instance().HistoryRecordSetting_historyRecordOpen = true;
            // Both limit tips start switched off; the record-limit test expects the record tip to
            // be switched back on once the limit is passed.
            CloudSettings.Instance().History_record_show_star_limit_tips = false;
            CloudSettings.Instance().History_record_show_record_limit_tips = false;
            // The data source is one per program, made at sign-in: each test starts the program anew.
            ForgetHistory();
            app = SignIn(Account);
            app.SwitchPage(1);
            // Find searches the whole control tree, and Single requires exactly one page of that
            // name.
            page = (FrmHistory)app.Controls.Find("FrmHistory", true).Single();
            connection = app.getServiceConnection();
            dataSource = HistoryRecordDataSource.instance();
        }

        [TestCleanup]
        public void CloseAndRemoveTempFolder()
        {
            // The page is stopped before its window is disposed.
            page.onStop();
            app.Dispose();
            ForgetHistory();
            Environment.SetEnvironmentVariable("HOME", savedHome);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
            // A pause before the recursive delete; an IOException from files still in use is
            // ignored.
            Thread.Sleep(300);
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        void Home(string name)
        {
            string home = Path.Combine(root, name);
            PointHomeAt(home);
            // OpenOnDesktop writes recently-used.xbel under this folder, so each home has its own
            // desktop list.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(home, ".local", "share"));
        }

        /// <summary>
        /// Another device of the account: its own HOME, signed in, with the history manager its page would make.
        /// </summary>
        CloudHistoryManager OtherDevice()
        {
            string home = Environment.GetEnvironmentVariable("HOME");
            Home("b");
            // The second connection and manager are made while HOME points at "b", and then HOME
            // goes back to "a".
            CloudHistoryManager manager = new HistoryRecordConnectionProxy(Connect(Account), dataSource).getHistoryService();
            Home("a");
            return manager;
        }

        T Field<T>(object owner, string name)
        {
            // Only private instance fields declared on the owner's runtime type itself are found,
            // not those of its base classes.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// A left click as the control receives it.
        /// </summary>
        static void Click(Control control)
        {
            // Both OnMouseClick and OnClick are raised, so a control reacts whichever of the two
            // events it listens to.
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// The cards the page shows, first to last.
        /// </summary>
        List<HistoryRecordItem> Cards()
        {
            // Only visible cards count, in the order they sit in the list's controls.
            return Field<Control>(page, "historyRecordListView").Controls.OfType<HistoryRecordItem>().Where(c => c.Visible).ToList();
        }

        List<string> Shown()
        {
            return Cards().Select(c => c.MDocumentSummary.Name).ToList();
        }

        HistoryRecordItem Card(string name)
        {
            return Cards().Single(c => c.MDocumentSummary.Name == name);
        }

        void Tab(string name)
        {
            Click(Field<Control>(page, name));
            // The pause gives the page time to reload the tab's cards.
            Pump(200);
        }

        /// <summary>
        /// Answers the confirm dialog that the action opens.
        /// </summary>
        static void Confirming(DialogResult answer, Action action)
        {
            // A Forms timer ticks on the UI thread even while the modal confirm runs its own loop.
            // Setting DialogResult closes the dialog, and the timer stops at the first confirm it
            // finds.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (FrmConfirm dialog in Application.OpenForms.OfType<FrmConfirm>().ToList())
                {
                    timer.Stop();
                    dialog.DialogResult = answer;
                }
            };
            timer.Start();
            action();
            // The timer is disposed once the action returns, whether or not a confirm was shown.
            timer.Dispose();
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
                // A short pause between writes keeps the files' times apart.
                Thread.Sleep(2);
            }
            foreach (string path in paths)
            {
                // One call per document in the order given, so the last name becomes the newest
                // record, and Records lists the newest first.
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

        static string[] Range(string prefix, int from, int to)
        {
            // Range("doc", 1, 3) gives doc1.txt, doc2.txt and doc3.txt.
            return Enumerable.Range(from, to - from + 1).Select(i => prefix + i + ".txt").ToArray();
        }

        /// <summary>
        /// Adds an entry to the desktop's recently-used list, as a program that opens a document does.
        /// </summary>
        static void OpenOnDesktop(string path)
        {
            string list = Path.Combine(Environment.GetEnvironmentVariable("XDG_DATA_HOME"), "recently-used.xbel");
            Directory.CreateDirectory(Path.GetDirectoryName(list));
            // UTC in ISO form with microseconds and a trailing Z.
            string stamp = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.ffffffZ");
            // An existing list loses its closing tag so that a bookmark can be appended; a new
            // list starts with the XML header and the opening element.
            string entries = File.Exists(list) ? File.ReadAllText(list).Replace("</xbel>", "") : "<?xml version=\"1.0\"?>\n<xbel version=\"1.0\">\n";
            File.WriteAllText(list, entries + "<bookmark href=\"" + new Uri(path).AbsoluteUri + "\" added=\"" + stamp
                + "\" modified=\"" + stamp + "\" visited=\"" + stamp + "\"/>\n</xbel>");
        }

        // ---- the jobs of the page

        [TestMethod]
        public void DocumentsOpenedOnTheDesktopShowOnTheRecordsTabWhileTheSettingIsOn()
        {
            Tab("recordTab");
            OpenOnDesktop(Document("opened.txt", "opened on the desktop"));
            // The desktop list is picked up asynchronously, and the card shows the document's text
            // as its summary.
            WaitFor(() => Shown().Contains("opened.txt"), 15);
            Assert.AreEqual("opened on the desktop", Card("opened.txt").MDocumentSummary.SummaryText);

            CloudSettings.Instance().HistoryRecordSetting_historyRecordOpen = false;
            app.getSetting().notifyChange();
            OpenOnDesktop(Document("private.txt", "not recorded"));
            // A document opened while recording is off stays out, even after recording is switched
            // back on.
            Pump(3000);
            CloudSettings.Instance().HistoryRecordSetting_historyRecordOpen = true;
            app.getSetting().notifyChange();
            Pump(3000);
            CollectionAssert.AreEqual(new[] { "opened.txt" }, Shown());
        }

        [TestMethod]
        public void StarFromACardUpToTheStarLimitThenTheLimitTip()
        {
            // Records come newest first, so records[0] is doc13 and records[12] is doc1. Starring
            // records 1 to 11 makes 11 stars, and the click on doc13 makes the 12th.
            Open(Range("doc", 1, 13));
            List<IDocumentSummary> records = Records();
            for (int i = 1; i < 12; i++)
            {
                dataSource.setHistoryRecordStarred(records[i].FileUri, true);
            }
            Tab("recordTab");
            Click(Field<Control>(Card("doc13.txt"), "starButton"));
            Assert.IsTrue(dataSource.isStarredRecord(records[0].FileUri));
            Tab("starTab");
            Assert.AreEqual(12, Shown().Count);

            Tab("recordTab");
            // A 13th star is refused, so doc1 stays unstarred and the limit tip panel shows.
            Click(Field<Control>(Card("doc1.txt"), "starButton"));
            Assert.IsFalse(dataSource.isStarredRecord(records[12].FileUri));
            Assert.IsTrue(Field<Control>(page, "limitTipsPanel").Visible);

            // Unstarring on the star tab frees a place.
            Tab("starTab");
            Click(Field<Control>(Card("doc13.txt"), "starButton"));
            Tab("recordTab");
            Click(Field<Control>(Card("doc1.txt"), "starButton"));
            Tab("starTab");
            CollectionAssert.Contains(Shown(), "doc1.txt");
            CollectionAssert.DoesNotContain(Shown(), "doc13.txt");
        }

        [TestMethod]
        public void SearchByNameOnTheCurrentTabAndNoRecord()
        {
            Open("Report-2024.txt", "notes.txt", "old report.txt");
            dataSource.setHistoryRecordStarred(Records().Single(s => s.Name == "old report.txt").FileUri, true);
            Control list = Field<Control>(page, "historyRecordListView");

            Tab("recordTab");
            Search("report");
            // The search ignores case; old report.txt was opened last, so it comes before
            // Report-2024.txt.
            WaitFor(() => Shown().SequenceEqual(new[] { "old report.txt", "Report-2024.txt" }), 15);

            Tab("starTab");
            Search("report");
            WaitFor(() => Shown().SequenceEqual(new[] { "old report.txt" }), 15);
            Search("notes");
            // No match on the star tab shows no cards and puts the list's noItemLabel in the list.
            WaitFor(() => Shown().Count == 0 && list.Controls.Contains(Field<Control>(list, "noItemLabel")), 15);
        }

        void Search(string keyword)
        {
            TextBox box = Field<TextBox>(page, "searchTextbox");
            box.Text = keyword;
            box.ForeColor = System.Drawing.Color.Black;
            Field<Button>(page, "searchButton").PerformClick();
        }

        [TestMethod]
        public void ClickOpensTheDocumentWithTheDesktopOrShowsATip()
        {
            string path = Open("letter.txt")[0];
            Tab("recordTab");
            string saved;
            // saved receives the old PATH, which the finally block restores because cleanup here
            // does not.
            string opened = FakeOpener(root, out saved);
            try
            {
                Click(Field<Control>(Card("letter.txt"), "name"));
                WaitFor(() => File.Exists(opened), 15);
                // Clicking the name hands the document's path to the desktop opener.
                Assert.AreEqual(path, File.ReadAllText(opened).Trim());

                File.Delete(path);
                Click(Field<Control>(Card("letter.txt"), "name"));
                // Once the file is gone, a click shows a toast on the page instead.
                Assert.IsTrue(page.Controls.OfType<Tools.ToastView.ToastView>().Any(t => t.Visible));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", saved);
            }
        }

        [TestMethod]
        public void DeleteUnstarsOnTheStarTabAndRemovesAfterTheConfirmOnTheRecordsTab()
        {
            Open("kept.txt", "gone.txt");
            foreach (IDocumentSummary record in Records())
            {
                dataSource.setHistoryRecordStarred(record.FileUri, true);
            }

            Tab("starTab");
            // On the star tab a confirmed delete only unstars: the card leaves the star tab, but
            // both records remain.
            Confirming(DialogResult.OK, () => Click(Field<Control>(Card("kept.txt"), "deleteButton")));
            CollectionAssert.AreEqual(new[] { "gone.txt" }, Shown());
            CollectionAssert.AreEqual(new[] { "gone.txt", "kept.txt" }, Names(Records()));

            Tab("recordTab");
            // Cancel keeps the record; OK removes it from the records tab.
            Confirming(DialogResult.Cancel, () => Click(Field<Control>(Card("gone.txt"), "deleteButton")));
            Assert.AreEqual(2, Shown().Count);
            Confirming(DialogResult.OK, () => Click(Field<Control>(Card("gone.txt"), "deleteButton")));
            WaitFor(() => Shown().SequenceEqual(new[] { "kept.txt" }), 15);
        }

        [TestMethod]
        public void RecordsOfAnotherDeviceRaiseTheBadgeArriveOnItsClickAndTheirChangesFollow()
        {
            Open("here.txt");
            Tab("recordTab");
            CloudHistoryManager other = OtherDevice();
            other.start();
            string there = Document("there.txt", "from the other device");
            // The record's URI follows the "PC:<machine>:<path>" pattern, with the other device's
            // name, and is stamped with the current UTC ticks.
            other.insertRecord(new FileInfo(there), null, null, "PC:other:" + there, DateTime.UtcNow.Ticks);

            Control badge = Field<Control>(page, "newButton");
            // The badge shows that new records arrived, but the list stays as it was until the
            // badge is clicked.
            WaitFor(() => badge.Visible, 15);
            CollectionAssert.AreEqual(new[] { "here.txt" }, Shown());
            Tab("newButton");
            Assert.IsFalse(badge.Visible);
            WaitFor(() => Shown().SequenceEqual(new[] { "there.txt", "here.txt" }), 15);

            // A star here shows there; a delete there removes the card here.
            Click(Field<Control>(Card("there.txt"), "starButton"));
            // The star made here must show up in the other device's copy of the record.
            WaitFor(() => other.getCloudHistoryRecord("PC:other:" + there).isStarred(), 15);
            other.deleteRecord(other.getCloudHistoryRecord("PC:other:" + there).getId());
            WaitFor(() => Shown().SequenceEqual(new[] { "here.txt" }), 15);
            // The other device's manager is stopped so it leaves nothing running after the test.
            other.stop();
        }

        [TestMethod]
        public void RefreshWithTheCloudOutOfReachShowsTheNetworkTip()
        {
            // The account's history folder is a file: the cloud cannot be read.
            string folder = Path.Combine(connection.getAccountFolder(), "history");
            WaitFor(() => Directory.Exists(folder), 15);
            Directory.Delete(folder, true);
            // Replacing the history folder with an empty file makes the cloud history unreadable.
            File.WriteAllText(folder, "");

            Control banner = Field<Control>(page, "topTipsBanner");
            Click(Field<Control>(page, "refreshButton"));
            WaitFor(() => banner.Visible && banner.Text == Properties.Resources.history_record_tips_network_error, 15);
            // The network tip shows and then hides by itself.
            WaitFor(() => !banner.Visible, 15);
        }

        // ---- the rules behind it

        [TestMethod]
        public void RecordLimitKeepsTheNewestAndTheStarredAndTellsOnce()
        {
            Open(Range("doc", 1, 15));
            dataSource.setHistoryRecordStarred(Records().Single(s => s.Name == "doc1.txt").FileUri, true);
            Assert.IsFalse(Field<Control>(page, "limitTipsPanel").Visible);
            // The limit is 15 records: 18 are opened, and the three oldest unstarred ones (doc2,
            // doc3 and doc4) go, while the starred doc1 stays.
            Open(Range("new", 1, 3));

            List<string> names = Names(Records());
            Assert.AreEqual(15, names.Count);
            CollectionAssert.AreEqual(new[] { "new3.txt", "new2.txt", "new1.txt", "doc15.txt" }, names.Take(4).ToList());
            CollectionAssert.Contains(names, "doc1.txt");
            CollectionAssert.DoesNotContain(names, "doc2.txt");
            CollectionAssert.DoesNotContain(names, "doc4.txt");
            Assert.IsTrue(Field<Control>(page, "limitTipsPanel").Visible);
            // Passing the limit shows the tip and switches its setting back on.
            Assert.IsTrue(CloudSettings.Instance().History_record_show_record_limit_tips);

            // The settings page's counts.
            CloudData.Instance().Clear();
            // The counts are reloaded from the cloud after clearing the cached ones.
            CloudData.AsyncLoadHistoryData(connection);
            Assert.AreEqual(1, CloudData.Instance().CloudHistoryStarred);
            Assert.AreEqual(15, CloudData.Instance().CloudHistoryStored);
        }

        [TestMethod]
        public void RecordUriNamesThisMachineAndReadsBackToThePath()
        {
            string path = Open("a:b.txt")[0];
            string uri = Records().Single().FileUri;
            string machine = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
            // The URI is "PC:", the machine id (or the machine name where /etc/machine-id is
            // missing), ":" and the full path. The colon in "a:b.txt" must still read back to the
            // same path.
            Assert.AreEqual("PC:" + machine + ":" + path, uri);
            Assert.AreEqual(path, dataSource.uriToPath(uri));
            CloudHistoryManager manager = dataSource.getCloudHistoryManager();
            // Looking a record up by URI or by path gives the same record.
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
            // Runs of spaces and the newline collapse into single spaces in the summary.
            Assert.AreEqual("Dear friend, thank you.", records[1].SummaryText);
            Assert.IsNull(records[1].ThumbPath);
            Assert.IsNull(records[0].SummaryText);
            // The image was recorded last, so it is records[0]; it has no summary text, and its
            // 200×100 picture gives a 48×24 thumbnail with the 2:1 ratio kept.
            using (System.Drawing.Bitmap thumb = dataSource.getHistoryRecordThumbBitmap(records[0]))
            {
                Assert.AreEqual(48, thumb.Width);
                Assert.AreEqual(24, thumb.Height);
            }
        }
    }
}
