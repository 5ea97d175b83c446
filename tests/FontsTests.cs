/*
 * Drives the font page of the signed-in main window end to end on the DejaVu TrueType files of the
 * system font folder, with HOME, the cache and the cloud folder moved into a fresh temporary
 * folder for each test. Setup resets the FontDataSource singleton and opens a connection, and
 * OpenFontPage then signs the window in from the saved login and switches to the font page. The
 * tests act on the page by invoking protected Control handlers through reflection (Click, Drop)
 * and read private fields with Get. Because listing and uploading run asynchronously, every check
 * goes through WaitFor, which pumps the message loop. Cleanup closes the window, disposes the
 * forms the test opened, signs out and restores the environment, and the last two tests call the
 * parsing and entry rules directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BaseUI;
using BaseUI.Dialog.BottomButton;
using BaseUI.ScrollView;
using ClipServices;
using CloudClipApplication.DialogForm;
using CloudClipApplication.EmbedForm;
using CloudClipApplication.FontRecord;
using CloudClipApplication.FontRecord.src;
using LocalStorage;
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
        /// <summary>
        /// Files are named by appending to this folder, so it keeps its trailing slash; the tests
        /// need the DejaVu fonts installed here.
        /// </summary>
        private const string DEJAVU = "/usr/share/fonts/truetype/dejavu/";
        /// <summary>
        /// Used both to read private fields in Get and to reach the protected Control handlers
        /// OnMouseClick and OnDragDrop.
        /// </summary>
        private const BindingFlags PRIVATE = BindingFlags.NonPublic | BindingFlags.Instance;
        private string home;
        private string savedHome;
        private string savedPath;
        /// <summary>
        /// File the fake opener writes to; the drop test expects the feedback URL there once per
        /// Feedback click, one per line.
        /// </summary>
        private string opened;
        private ServiceConnection connection;
        private FrmCloudApp app;
        /// <summary>
        /// Snapshot of the forms open before the test, so that cleanup disposes only the ones this
        /// test left behind.
        /// </summary>
        private List<Form> formsBefore;

        [TestInitialize]
        public void SignInWithHomeAndCloudInTempFolder()
        {
            formsBefore = Application.OpenForms.Cast<Form>().ToList();
            savedHome = Environment.GetEnvironmentVariable("HOME");
            // The "N" format gives 32 hex digits without dashes, so each run gets its own folder
            // and leftovers never collide.
            home = Path.Combine(Path.GetTempPath(), "cloudclip-fonts-" + Guid.NewGuid().ToString("N"));
            PointHomeAt(home);
            Environment.SetEnvironmentVariable("XDG_CACHE_HOME", Path.Combine(home, ".cache"));
            // The cloud root sits inside the temporary home, so the account's font folders are
            // removed with it at cleanup.
            CloudFolder.Root = Path.Combine(home, "cloud");
            // Clears the static sInstance field so that a FontDataSource left from an earlier
            // test, tied to that test's connection, is not reused.
            typeof(FontDataSource).GetField("sInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // savedPath receives the PATH in force before the fake opener, and cleanup puts it
            // back.
            opened = FakeOpener(home, out savedPath);

            // Family folders are created under this connection's account folder, in its "fonts"
            // subfolder.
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
            // ToList copies the forms before the loop, because disposing a form takes it out of
            // Application.OpenForms while the loop would still be enumerating it.
            foreach (Form form in Application.OpenForms.Cast<Form>().Except(formsBefore).ToList())
            {
                form.Dispose();
            }
            // The font data source is told of the sign-out before the connection itself logs out.
            FontDataSource.instance(connection).onLogout();
            connection.Logout();
            StopHistory();
            Environment.SetEnvironmentVariable("HOME", savedHome);
            Environment.SetEnvironmentVariable("PATH", savedPath);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            Environment.SetEnvironmentVariable("XDG_CACHE_HOME", null);
            // A short pause before the recursive delete; an IOException from files still held open
            // is swallowed so that a leftover folder does not fail the test.
            Thread.Sleep(200);
            try { Directory.Delete(home, true); } catch (IOException) { }
        }

        // ---- the font page's jobs, through FrmFont

        [TestMethod]
        public void OpeningThePageInstallsTheCloudFontsAndListsThem()
        {
            // Another device stored a family: one file no font folder here holds, one that is installed.
            string family = CloudFamily("DejaVu Serif");
            // Same bytes under a new file name, so no font folder holds a file by that name and
            // the page has to install it.
            File.Copy(DEJAVU + "DejaVuSerif-Bold.ttf", Path.Combine(family, "CloudOnlySerif-Bold.ttf"));
            File.Copy(DEJAVU + "DejaVuSerif.ttf", Path.Combine(family, "DejaVuSerif.ttf"));

            FrmFont page = OpenFontPage();
            ScrollListView list = Get<CloudFontListView>(page, "cloudFontListView").getScrollListView();
            // The cloud list fills asynchronously; the card's key is the family folder's name.
            Assert.IsTrue(WaitFor(() => Cards(list).Count == 1));
            Assert.AreEqual("DejaVu Serif", Cards(list)[0].getKey());

            string installed = Path.Combine(home, ".fonts", "CloudOnlySerif-Bold.ttf");
            CollectionAssert.AreEqual(File.ReadAllBytes(DEJAVU + "DejaVuSerif-Bold.ttf"), File.ReadAllBytes(installed));
            // The regular face is already installed under the same name in the system folder, so
            // it is not copied to ~/.fonts.
            Assert.IsFalse(File.Exists(Path.Combine(home, ".fonts", "DejaVuSerif.ttf")));
            // fontconfig was told: the system font list holds the new file.
            Dictionary<string, IListItemData> system = new Dictionary<string, IListItemData>();
            // loadLocalFont fills the dictionary keyed by family name, and each FontEntry's Fonts
            // is keyed by file name.
            FontDataSource.instance(connection).loadLocalFont(system);
            Assert.IsTrue(((FontEntry)system["DejaVu Serif"]).Fonts.ContainsKey("CloudOnlySerif-Bold.ttf"));
        }

        [TestMethod]
        public void UploadAFamilyFromTheSystemTab()
        {
            FrmFont page = OpenFontPage();
            ScrollListView cloudList = Get<CloudFontListView>(page, "cloudFontListView").getScrollListView();
            Assert.IsTrue(WaitFor(() => !cloudList.isLoading()));
            // The tab is clicked through its inner btnTab control, under the field name
            // loacleFontTab as it stands.
            Click(Get<Control>(Get<TextTabButton>(page, "loacleFontTab"), "btnTab"));
            ScrollListView localList = Get<ScrollListView>(page, "localFontListView");
            // The system list loads asynchronously, so the test waits until the family shows.
            Assert.IsTrue(WaitFor(() => Cards(localList).Any(c => c.getKey() == "DejaVu Sans Mono")));

            CloudFontItem card = Cards(localList).Single(c => c.getKey() == "DejaVu Sans Mono");
            // A family not yet in the cloud offers UPLOAD on its card.
            Assert.AreEqual(ListItemOperationType.UPLOAD, OperationType(card));
            Click(Get<KImageButton>(card, "btnUpload"));

            string family = Path.Combine(connection.getAccountFolder(), "fonts", "DejaVu Sans Mono");
            // All four files of the family have to reach the family folder, and the card has to
            // switch to EXISTS when the upload ends.
            Assert.IsTrue(WaitFor(() => Directory.Exists(family) && Directory.GetFiles(family).Length == 4
                && OperationType(card) == ListItemOperationType.EXISTS));
            CollectionAssert.AreEqual(File.ReadAllBytes(DEJAVU + "DejaVuSansMono-Bold.ttf"),
                File.ReadAllBytes(Path.Combine(family, "DejaVuSansMono-Bold.ttf")));
            Click(Get<Control>(Get<TextTabButton>(page, "netFontTab"), "btnTab"));
            // Back on the cloud tab, the uploaded family must be the only card.
            Assert.IsTrue(WaitFor(() => Cards(cloudList).Select(c => c.getKey()).SequenceEqual(new[] { "DejaVu Sans Mono" })));
        }

        [TestMethod]
        public void DroppedTtfFilesAreUploadedByFamily()
        {
            FrmFont page = OpenFontPage();
            Assert.IsTrue(WaitFor(() => !Get<CloudFontListView>(page, "cloudFontListView").isLoading()));

            // Two faces of one family are dropped, so they end up in one family folder and produce
            // one card.
            Drop(page, DEJAVU + "DejaVuSerif.ttf", DEJAVU + "DejaVuSerif-Italic.ttf");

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
            // A family stored in the cloud offers DELETE on its card.
            Assert.AreEqual(ListItemOperationType.DELETE, OperationType(card));
            Click(Get<KImageButton>(card, "btnDelete"));
            // Single with Visible requires exactly one confirm pop-up on screen; mBtnOperate
            // confirms the delete.
            PopMenuWindow confirm = Application.OpenForms.OfType<PopMenuWindow>().Single(w => w.Visible);
            Click(Get<Control>(confirm, "mBtnOperate"));

            Assert.IsTrue(WaitFor(() => Cards(list).Count == 1 && !list.isLoading()));
            // Confirming removes the whole family folder from the account, and the other family
            // keeps its card.
            Assert.IsFalse(Directory.Exists(Path.Combine(connection.getAccountFolder(), "fonts", "DejaVu Sans")));
            Assert.AreEqual("DejaVu Serif", Cards(list)[0].getKey());
        }

        [TestMethod]
        public void UploadHistoryShowsEachFamilyAndClearsTheCompletedOnes()
        {
            FrmFont page = OpenFontPage();
            ScrollListView cloudList = Get<CloudFontListView>(page, "cloudFontListView").getScrollListView();
            Assert.IsTrue(WaitFor(() => !cloudList.isLoading()));
            Drop(page, DEJAVU + "DejaVuSans.ttf");
            Assert.IsTrue(WaitFor(() => Cards(cloudList).Count == 1));

            Click(Get<KImageButton>(page, "picUploadHistory"));
            FontUploadHistoryWindow window = Get<FontUploadHistoryWindow>(page, "fontUploadHistoryWindow");
            Assert.IsTrue(window.Visible);
            List<FontUploadItem> rows = All<FontUploadItem>(window).ToList();
            Assert.AreEqual(1, rows.Count);
            Assert.AreEqual("DejaVu Sans", rows[0].getKey());
            // The row's single progress bar is at 100 once the upload has finished.
            Assert.AreEqual(100, All<ProgressBar>(rows[0]).Single().Value);

            KImageButton clear = Get<KImageButton>(window, "btnClearUploaded");
            Assert.IsTrue(clear.Enabled);
            // Clearing the completed uploads empties the history and disables the button, while
            // the cloud card stays.
            Click(clear);
            Assert.AreEqual(0, All<FontUploadItem>(window).Count());
            Assert.IsFalse(clear.Enabled);
            Assert.AreEqual(1, Cards(cloudList).Count);
        }

        [TestMethod]
        public void UploadFontsOnTheEmptyCloudListGoesToTheSystemTab()
        {
            FrmFont page = OpenFontPage();
            CloudFontListView cloudList = Get<CloudFontListView>(page, "cloudFontListView");
            Assert.IsTrue(WaitFor(() => !cloudList.isLoading()));

            // The cloud list's upload button, clicked while the list is empty, switches to the
            // system tab and hides the cloud list.
            Click(Get<KButton>(cloudList, "btnUpload"));
            ScrollListView localList = Get<ScrollListView>(page, "localFontListView");
            Assert.IsTrue(WaitFor(() => localList.Visible && Cards(localList).Any(c => c.getKey() == "DejaVu Sans")));
            Assert.IsFalse(cloudList.Visible);
        }

        [TestMethod]
        public void DropChecksShowTheFontTipAndUploadNothingUnlessConfirmed()
        {
            FrmFont page = OpenFontPage();
            Assert.IsTrue(WaitFor(() => !Get<CloudFontListView>(page, "cloudFontListView").isLoading()));
            string drop = Directory.CreateDirectory(Path.Combine(home, "drop")).FullName;
            // Serif1.ttf to Serif21.ttf, all copies of one font, give 21 files in a single drop.
            string[] many = Enumerable.Range(1, 21).Select(i => Path.Combine(drop, "Serif" + i + ".ttf")).ToArray();
            foreach (string file in many)
            {
                File.Copy(DEJAVU + "DejaVuSerif.ttf", file);
            }
            string notes = Path.Combine(drop, "notes.txt");
            File.WriteAllText(notes, "not a font");
            // The family limit is read from the manager, so the test follows whatever limit it
            // reports; "Family 1" to "Family <limit>" are enough names to fill it.
            int limit = FontDataSource.instance(connection).getCloudFontManager().GetLimit();
            string[] full = Enumerable.Range(1, limit).Select(i => "Family " + i).ToArray();

            // More than 20 files: Yes/No, and No drops them all.
            Assert.AreEqual("Button_Yes_No", DropAndAnswer(page, DialogResult.Cancel, many));
            // A file that is no .ttf: named in the tip.
            Assert.AreEqual("Button_Ok notes.txt", DropAndAnswer(page, DialogResult.OK, notes));
            // Room for one of two new families: the one that fits is named, its Feedback opens the
            // forum and leaves the tip up, and Cancel uploads nothing.
            foreach (string family in full.Take(limit - 1))
            {
                // limit − 1 stored families leave room for exactly one more, so of DejaVu Sans and
                // DejaVu Serif only the first fits.
                File.Copy(DEJAVU + "DejaVuSans.ttf", Path.Combine(CloudFamily(family), "DejaVuSans.ttf"));
            }
            Assert.AreEqual("Button_Ok_Cancel_FeedBack DejaVu Sans",
                DropAndAnswer(page, DialogResult.Cancel, DEJAVU + "DejaVuSans.ttf", DEJAVU + "DejaVuSerif.ttf"));
            // No room at all.
            File.Copy(DEJAVU + "DejaVuSans.ttf", Path.Combine(CloudFamily(full[limit - 1]), "DejaVuSans.ttf"));
            Assert.AreEqual("Button_Ok_FeedBack", DropAndAnswer(page, DialogResult.OK, DEJAVU + "DejaVuSans.ttf"));

            // None of the four answered tips started an upload: the manager holds no entries and
            // the fonts folder holds only the test's own families.
            Assert.AreEqual(0, FontDataSource.instance(connection).getCloudFontManager().GetAllEntries().Length);
            CollectionAssert.AreEquivalent(full, Directory.GetDirectories(Path.Combine(connection.getAccountFolder(), "fonts")).Select(Path.GetFileName).ToArray());
            // Two Feedback clicks, one on the Ok_Cancel_FeedBack tip and one on the Ok_FeedBack
            // tip, each wrote the forum URL to the opener's file.
            Assert.IsTrue(WaitFor(() => File.Exists(opened) && File.ReadAllLines(opened).Length == 2));
            CollectionAssert.AreEqual(new[] { Properties.Resources.Feed_Back_Url, Properties.Resources.Feed_Back_Url }, File.ReadAllLines(opened));
        }

        [TestMethod]
        public void SigningOutWhileAFontUploadsAsksFirstAndCancelKeepsTheSession()
        {
            FrmFont page = OpenFontPage();
            ScrollListView cloudList = Get<CloudFontListView>(page, "cloudFontListView").getScrollListView();
            Assert.IsTrue(WaitFor(() => !cloudList.isLoading()));
            Click(Get<Control>(Get<TextTabButton>(page, "loacleFontTab"), "btnTab"));
            ScrollListView localList = Get<ScrollListView>(page, "localFontListView");
            // At least two DejaVu Sans families are needed, because each pass of the loop uploads
            // a different one.
            Assert.IsTrue(WaitFor(() => Cards(localList).Count(c => c.getKey().StartsWith("DejaVu Sans")) >= 2));
            // The upload history is open: each upload reports its progress there, on the window's
            // thread, so an upload started by a click is still running when the next click comes.
            Click(Get<KImageButton>(page, "picUploadHistory"));

            foreach (DialogResult answer in new[] { DialogResult.Cancel, DialogResult.OK })
            {
                // Each pass takes a family that still offers UPLOAD, since the first pass's family
                // has already been stored.
                CloudFontItem card = Cards(localList).First(c => c.getKey().StartsWith("DejaVu Sans") && OperationType(c) == ListItemOperationType.UPLOAD);
                bool asked = false;
                // The plain sign-out confirm, if it came instead, is answered too.
                DialogsKit.While<KCustomDialog>(dialog =>
                {
                    // asked is true only when the dialog that came up was the font-specific
                    // sign-out question.
                    asked = dialog is FrmFontLogout;
                    TestSupport.All<Button>(dialog).Single(b => b.DialogResult == answer).PerformClick();
                    return true;
                });
                // Upload, then sign out before the window has handled anything else.
                typeof(Control).GetMethod("OnMouseClick", PRIVATE).Invoke(Get<KImageButton>(card, "btnUpload"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0) });
                Click(DialogsKit.TitleButton(app, "btnLogout"));
                Assert.IsTrue(asked);
                // On Cancel the upload runs to its end, and both the session and the stored family
                // remain.
                if (answer == DialogResult.Cancel)
                {
                    string family = Path.Combine(connection.getAccountFolder(), "fonts", card.getKey());
                    Assert.IsTrue(WaitFor(() => OperationType(card) == ListItemOperationType.EXISTS));
                    Assert.IsTrue(app.IsLogin() && app.getServiceConnection().IsConnected());
                    Assert.IsTrue(Directory.Exists(family));
                }
            }
            // The second pass answered OK, so the window signs out, the connection closes and the
            // saved login is cleared.
            Assert.IsTrue(WaitFor(() => !app.IsLogin()));
            Assert.IsFalse(app.getServiceConnection().IsConnected());
            Assert.IsNull(CloudSettings.Instance().LoginResult);
        }

        [TestMethod]
        public void TheSystemTabListsTheFamiliesOfAFontCollection()
        {
            // A collection of two fonts (the 'ttcf' header, then each font with its tables moved).
            string[] fonts = { DEJAVU + "DejaVuSerif-Bold.ttf", DEJAVU + "DejaVuSansMono-Oblique.ttf" };
            byte[][] data = fonts.Select(File.ReadAllBytes).ToArray();
            // The header is 'ttcf', then version 1.0 as 0x00010000, then the font count, then one
            // offset per font, all big-endian.
            List<byte> collection = new List<byte>(Encoding.ASCII.GetBytes("ttcf"));
            collection.AddRange(BigEndian(0x00010000).Concat(BigEndian(data.Length)));
            // The header takes 12 + 4 × 2 = 20 bytes, so the first font starts at 20 and the
            // second at 20 plus the first font's length.
            int start = 12 + 4 * data.Length;
            foreach (byte[] font in data)
            {
                collection.AddRange(BigEndian(start));
                // numTables is read from bytes 4–5 of each font's offset table.
                int tables = font[4] << 8 | font[5];
                for (int i = 0; i < tables; i++)
                {
                    // Table records begin at byte 12 and are 16 bytes each, with the table's
                    // offset at byte 8 of a record.
                    int at = 12 + 16 * i + 8;
                    // In a collection, table offsets count from the start of the whole file, so
                    // each one is moved on by the start of its font. The write goes into the
                    // font's own array, which is appended only after the loop.
                    BigEndian(start + (font[at] << 24 | font[at + 1] << 16 | font[at + 2] << 8 | font[at + 3])).CopyTo(font, at);
                }
                start += font.Length;
            }
            collection.AddRange(data.SelectMany(font => font));
            Directory.CreateDirectory(Path.Combine(home, ".fonts"));
            File.WriteAllBytes(Path.Combine(home, ".fonts", "Collection.ttc"), collection.ToArray());

            FrmFont page = OpenFontPage();
            Assert.IsTrue(WaitFor(() => !Get<CloudFontListView>(page, "cloudFontListView").isLoading()));
            Click(Get<Control>(Get<TextTabButton>(page, "loacleFontTab"), "btnTab"));
            ScrollListView localList = Get<ScrollListView>(page, "localFontListView");
            Assert.IsTrue(WaitFor(() => Cards(localList).Count > 0));
            // Both families drawn from the one .ttc file have to list it among their files.
            List<string> families = Cards(localList).Where(c => ((FontEntry)c.getListItemData()).Fonts.ContainsKey("Collection.ttc"))
                .Select(c => c.getKey()).ToList();
            CollectionAssert.AreEquivalent(new[] { "DejaVu Serif", "DejaVu Sans Mono" }, families);
        }

        // ---- the rules the jobs rest on

        [TestMethod]
        public void FamilyNameComesFromTheNameTableLessTheStyle()
        {
            Dictionary<string, IListItemData> fonts = Local(DEJAVU + "DejaVuSans.ttf", DEJAVU + "DejaVuSans-Bold.ttf",
                DEJAVU + "DejaVuSans-BoldOblique.ttf", DEJAVU + "DejaVuSerif-Italic.ttf", DEJAVU + "DejaVuSerif-BoldItalic.ttf",
                DEJAVU + "DejaVuSansMono-Oblique.ttf");
            // Bold, Oblique and Italic files fall under the family name without the style: three
            // files of DejaVu Sans, two of DejaVu Serif and one of DejaVu Sans Mono.
            CollectionAssert.AreEquivalent(new[] { "DejaVu Sans", "DejaVu Serif", "DejaVu Sans Mono" }, fonts.Keys.ToArray());
            Assert.AreEqual(3, ((FontEntry)fonts["DejaVu Sans"]).Fonts.Count);
            Assert.AreEqual(2, ((FontEntry)fonts["DejaVu Serif"]).Fonts.Count);
            Assert.AreEqual(ListItemType.FONT_UPLOAD_LIST_TYPE, fonts["DejaVu Sans"].getListItemType());

            // A file that is no font gives no family.
            string bogus = Path.Combine(home, "bogus.ttf");
            File.WriteAllText(bogus, "this is not a TrueType font at all");
            // The .ttf extension alone is not enough: text content yields no entry at all.
            Assert.AreEqual(0, Local(bogus).Count);
        }

        [TestMethod]
        public void EntryStateFollowsTheFilesFinished()
        {
            FontEntry cloudFamily = (FontEntry)Local(DEJAVU + "DejaVuSans.ttf", DEJAVU + "DejaVuSans-Bold.ttf")["DejaVu Sans"];
            FontEntry localFamily = (FontEntry)Local(DEJAVU + "DejaVuSans.ttf")["DejaVu Sans"];
            Assert.IsFalse(FontEntry.IsUploaded(cloudFamily));
            Assert.IsFalse(FontEntry.CheckUploadedState(cloudFamily, localFamily));
            // The two-file entry compares as 1 against the one-file entry, and as −1 the other way
            // round.
            Assert.AreEqual(1, FontEntry.CompareContent(cloudFamily, localFamily));
            Assert.AreEqual(-1, FontEntry.CompareContent(localFamily, cloudFamily));

            // The stored copy of a file replaces the local one and counts as finished.
            ICacheEntry regular = new CacheEntry("DejaVuSans.ttf", "DejaVu Sans", DEJAVU + "DejaVuSans.ttf");
            regular.SetStatus(CacheState.FINISHED);
            cloudFamily.AddFont(regular);
            Assert.IsTrue(FontEntry.CheckUploadedState(cloudFamily, localFamily));
            // Only the regular face is finished, so UploadState is its share of the family's total
            // bytes as a whole percent, rounded down by integer division.
            Assert.AreEqual(regular.GetSize() * 100 / cloudFamily.TotalSize, cloudFamily.UploadState);
            Assert.AreEqual(regular.GetSize() + cloudFamily.Fonts["DejaVuSans-Bold.ttf"].GetSize(), cloudFamily.TotalSize);
        }

        // ---- helpers

        private static void Drop(FrmFont page, params string[] files)
        {
            // The protected OnDragDrop is called with a FileDrop data object, as if the files were
            // dropped at (10, 10) with Copy allowed.
            typeof(Control).GetMethod("OnDragDrop", PRIVATE).Invoke(page, new object[] {
                new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 10, 10, DragDropEffects.Copy, DragDropEffects.None) });
        }

        /// <summary>
        /// Drops the files on the page and answers the font tip it shows, after its Feedback if it
        /// has one; gives the tip's buttons and the names it lists.
        /// </summary>
        private static string DropAndAnswer(FrmFont page, DialogResult answer, params string[] files)
        {
            string shown = null;
            // The handler is set up before the drop because the drop is what shows the tip.
            DialogsKit.While<FrmFontTip>(tip =>
            {
                BottomButtonBar buttons = TestSupport.All<BottomButtonBar>(tip).Single();
                // The bar's runtime type name, such as Button_Ok_Cancel_FeedBack, tells which
                // buttons the tip has.
                shown = buttons.GetType().Name;
                // Family names are added, comma-separated, only when the tip's list panel is
                // visible.
                if (TestSupport.All<KStrokePanel>(tip).Single().Visible)
                {
                    shown += " " + string.Join(",", TestSupport.All<FontFamilyItem>(tip).Select(i => i.getKey()));
                }
                // Buttons without a DialogResult are the Feedback ones; Click pumps messages so
                // the opener runs while the tip stays up.
                foreach (KButton feedback in TestSupport.All<KButton>(buttons).Where(b => b.DialogResult == DialogResult.None))
                {
                    Click(feedback);
                }
                TestSupport.All<KButton>(buttons).Single(b => b.DialogResult == answer).PerformClick();
                return true;
            });
            Drop(page, files);
            Assert.IsTrue(WaitFor(() => shown != null));
            return shown;
        }

        private static byte[] BigEndian(int value)
        {
            // Most significant byte first, as the font tables store integers; 20 becomes 00 00 00
            // 14.
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        /// <summary>
        /// Signed in with the saved login at start, then the font tab.
        /// </summary>
        private FrmFont OpenFontPage()
        {
            // The login is saved beforehand so that the new window signs in by itself when it
            // starts.
            CloudSettings.Instance().SetLoginResult(connection.GetLoginResult(), "https://fonts.example/", "tester");
            app = new FrmCloudApp();
            App.setInstance(app);
            app.Show();
            Assert.IsTrue(WaitFor(() => app.IsLogin()));
            // Page index 2 is the one held in the window's frmFont field.
            app.SwitchPage(2);
            return Get<FrmFont>(app, "frmFont");
        }

        private string CloudFamily(string name)
        {
            // CreateDirectory also returns a folder that already exists, so calling it again for
            // the same name is harmless.
            return Directory.CreateDirectory(Path.Combine(connection.getAccountFolder(), "fonts", name)).FullName;
        }

        private static Dictionary<string, IListItemData> Local(params string[] files)
        {
            Dictionary<string, IListItemData> dict = new Dictionary<string, IListItemData>();
            foreach (string file in files)
            {
                // Each file is parsed and merged into the dictionary under its family name.
                FontDataSource.addFontEntrybyFile(file, dict);
            }
            return dict;
        }

        private static T Get<T>(object owner, string field)
        {
            // GetField with NonPublic | Instance does not return private fields declared on base
            // classes, so the walk climbs the hierarchy until it finds one or throws
            // MissingFieldException.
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
            // The card keeps its current action in the private mOperateType field.
            return Get<ListItemOperationType>(card, "mOperateType");
        }

        private static void Click(Control control)
        {
            // A left click at (2, 2), followed by DoEvents so that the work the click queues runs
            // before the caller goes on.
            typeof(Control).GetMethod("OnMouseClick", PRIVATE)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0) });
            Application.DoEvents();
        }

        private static bool WaitFor(Func<bool> condition)
        {
            // The wait polls every 10 ms for up to 15 s, pumping messages so callbacks on the UI
            // thread can run. It returns a final evaluation for the caller to assert on.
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
