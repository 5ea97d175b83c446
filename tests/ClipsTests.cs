/*
 * Drives the clips page of the signed-in main window end to end. Each test points HOME and the
 * cloud folder at a fresh temp root, signs in and waits for the FrmClips page. It then feeds clips
 * in through the system clipboard, the page's own methods, drag and drop or raised control events,
 * and reads the result back from the cards in the flpClips panel. A second device is a ClipService
 * connected under another HOME that shares the same cloud folder, so what one side pushes the
 * other can request. Cleanup disposes the window, stops history and restores the environment
 * before deleting the temp root.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClipServices;
using CloudClipApplication.Clip;
using CloudClipApplication.Clip.Cloud;
using CloudClipApplication.Clip.LocalItem;
using CloudClipApplication.EmbedForm;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using static CloudClipApplication.Tests.TestSupport;

namespace CloudClipApplication.Tests
{
    /// <summary>
    /// The clips page in the main window, signed in; the account's other device is a second connection with
    /// its own HOME and the same cloud folder.
    /// </summary>
    [TestClass]
    public class ClipsTests
    {
        /// <summary>
        /// Both the page and OtherDevice sign in with this one account, which is what makes them
        /// two devices of the same account.
        /// </summary>
        const string Account = "https://openid.example/id/clips";

        /// <summary>
        /// The temp folder that holds each HOME, the cloud folder and the test files; it is deleted
        /// in cleanup.
        /// </summary>
        string root;
        /// <summary>
        /// HOME as it was before the test. It is restored in cleanup because environment variables
        /// are shared by the whole process.
        /// </summary>
        string savedHome;
        FrmCloudApp app;
        /// <summary>
        /// The clips page inside app. Start sets it, so a restart of the window replaces it with
        /// the new window's page.
        /// </summary>
        FrmClips page;

        [TestInitialize]
        public void StartSignedInWithHomeAndCloudInTempFolder()
        {
            savedHome = Environment.GetEnvironmentVariable("HOME");
            // A new GUID per test keeps runs from sharing or reusing folders.
            root = Path.Combine(Path.GetTempPath(), "cloudclip-clips-" + Guid.NewGuid().ToString("N"));
            // The cloud root is set before sign-in, so the page's connection and any OtherDevice
            // use the same cloud folder.
            CloudFolder.Root = Path.Combine(root, "cloud");
            // This device's HOME is the a subfolder; OtherDevice uses b.
            Home("a");
            app = Start();
        }

        [TestCleanup]
        public void CloseAndRemoveTempFolder()
        {
            app.Dispose();
            StopHistory();
            Environment.SetEnvironmentVariable("HOME", savedHome);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            // An IOException while deleting is swallowed: the temp folder may stay behind, but the
            // test does not fail.
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        void Home(string name)
        {
            PointHomeAt(Path.Combine(root, name));
        }

        /// <summary>
        /// The main window, signed in through the sign-in dialog's path, showing the clips page.
        /// </summary>
        FrmCloudApp Start()
        {
            FrmCloudApp window = SignIn(Account);
            // The page appears after sign-in, so the search repeats until a control named FrmClips
            // exists anywhere in the window's control tree.
            WaitFor(() => window.Controls.Find("FrmClips", true).Length > 0);
            page = (FrmClips)window.Controls.Find("FrmClips", true)[0];
            return window;
        }

        /// <summary>
        /// Another device of the account: its own HOME, signed in, with the clip service its page would make.
        /// </summary>
        ClipService OtherDevice()
        {
            // The current HOME is saved and put back after connecting. Only the connection is made
            // under b, and the rest of the test runs as device a.
            string home = Environment.GetEnvironmentVariable("HOME");
            Home("b");
            ClipService service = new ClipService(Connect(Account));
            PointHomeAt(home);
            return service;
        }

        /// <summary>
        /// The texts of the cards on the page, as shown: newest first.
        /// </summary>
        List<string> Cards()
        {
            // Labels each card: a card with no clip is the camera's waiting card, a file clip
            // shows its file name and a text clip shows its TEXT entry. Cards are read in control
            // order, which the tests treat as newest first.
            return Panel("flpClips").Controls.Cast<Control>().Select(c => ((IClipPanel)c).getClip())
                .Select(c => c == null ? "camera" : c.isFile() ? c.GetFileName() : c.getMessage()[ClipConstants.TEXT]).ToList();
        }

        Control Panel(string name)
        {
            return page.Controls.Find(name, true)[0];
        }

        static void Raise(Control control, string handler, EventArgs e)
        {
            // Invokes the protected On... method by reflection. This raises the event as if the
            // control had received the input, without a real mouse or drag.
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        static void Click(Control button)
        {
            // A left-button click with a click count of 1, at (1, 1), with no wheel delta.
            Raise(button, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
        }

        string TempFile(string name, int size)
        {
            // Files go under root/files, so cleanup deletes them too. The bytes count up and wrap
            // every 256 through the byte cast, so a large file is not all zeros.
            string path = Path.Combine(root, "files", name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, Enumerable.Range(0, size).Select(i => (byte)i).ToArray());
            return path;
        }

        /// <summary>
        /// Another program (another X client) copies this text.
        /// </summary>
        static void CopyElsewhere(string text)
        {
            // The text is set on the clipboard from a separate process, so the page sees a change
            // it did not make itself.
            ProcessStartInfo start = new ProcessStartInfo("xclip", "-selection clipboard") { UseShellExecute = false, RedirectStandardInput = true };
            using (Process xclip = Process.Start(start))
            {
                xclip.StandardInput.Write(text);
                // Closing standard input marks the end of the text, which xclip must see before it
                // can exit.
                xclip.StandardInput.Close();
                xclip.WaitForExit();
            }
        }

        [TestMethod]
        public void CopiedTextBecomesTheNewestCard()
        {
            CopyElsewhere("first copied text");
            WaitFor(() => Cards().Contains("first copied text"));
            CopyElsewhere("second copied text");
            // Waiting for two cards, not for the text, makes sure the second copy has been handled
            // before the order is checked.
            WaitFor(() => Cards().Count == 2);
            CollectionAssert.AreEqual(new[] { "second copied text", "first copied text" }, Cards());

            // The same text again moves its card to the top.
            CopyElsewhere("first copied text");
            WaitFor(() => Cards()[0] == "first copied text");
            Assert.AreEqual(2, Cards().Count);

            // A card's Copy writes the clipboard; what another program copies next is still taken.
            Click(Panel("flpClips").Controls[1].Controls.Find("btnCopy", true)[0]);
            // Controls[1] is the older card, which holds second copied text because the repeated
            // first copied text moved to the top.
            Assert.AreEqual("second copied text", Clipboard.GetText());
            // The pause lets the page handle its own clipboard write first, so the assertions
            // below show that a later outside copy is still taken.
            Pump(500);
            CopyElsewhere("copied after the card's copy");
            WaitFor(() => Cards().Count == 3);
            Assert.AreEqual("copied after the card's copy", Cards()[0]);
        }

        [TestMethod]
        public void NothingIsTakenWhileClipboardWatchingIsOff()
        {
            // Watching is turned off on the app's live setting object and turned back on in
            // finally, so a failure does not leave it off for later tests.
            app.getSetting().ClipSetting_clipOpen = false;
            try
            {
                Clipboard.SetText("not watched");
                // Waits long enough that a watching page would already have made a card.
                Pump(1500);
                Assert.AreEqual(0, Cards().Count);
            }
            finally
            {
                app.getSetting().ClipSetting_clipOpen = true;
            }
        }

        [TestMethod]
        public void PageKeepsTheNineNewestClipsAcrossAStart()
        {
            // Eleven clips, clip 0 to clip 10; only the nine newest stay on the page.
            for (int i = 0; i < 11; i++)
            {
                page.meetClipMessage(ClipFactory.getClip("clip " + i), true);
            }
            // Range(2, 9) gives clip 2 to clip 10; reversed, clip 10 comes first, matching the
            // card order.
            List<string> newest = Enumerable.Range(2, 9).Reverse().Select(i => "clip " + i).ToList();
            CollectionAssert.AreEqual(newest, Cards());

            // Saved before disposing, so the restarted window can load the same nine cards.
            page.SaveToDisk();
            app.Dispose();
            app = Start();
            CollectionAssert.AreEqual(newest, Cards());
        }

        [TestMethod]
        public void CopyPutsTheClipBackOnTheClipboardWithoutANewCard()
        {
            page.meetClipMessage(ClipFactory.getClip("older"), true);
            page.meetClipMessage(ClipFactory.getClip("newer"), true);
            // The panel is looked up again through findPanel by the second card's clip id, so
            // older is the card holding "older".
            IClipPanel older = page.findPanel(((IClipPanel)Panel("flpClips").Controls[1]).getClip().GetId());

            page.setSystemClipAndNotify(older.getClip());
            Assert.AreEqual("older", Clipboard.GetText());
            Pump(500);
            // Writing a clip back to the clipboard from the page is not taken as a new copy: after
            // the pause there are still two cards, in the same order.
            CollectionAssert.AreEqual(new[] { "newer", "older" }, Cards());
        }

        [TestMethod]
        public void DeleteAndClearRemoveCardsAndKeptClips()
        {
            page.meetClipMessage(ClipFactory.getClip("one"), true);
            page.meetClipMessage(ClipFactory.getClip("two"), true);
            // Controls[0] is the newest card, "two".
            page.removeClip((IClipPanel)Panel("flpClips").Controls[0]);
            CollectionAssert.AreEqual(new[] { "one" }, Cards());
            // Reading the stored ids shows that removal deletes the kept clip as well as the card.
            Assert.AreEqual(1, page.getClipService().getClipIds(9).Length);

            page.RemoveAll();
            Assert.AreEqual(0, page.getClipService().getClipIds(9).Length);
            // With no cards left, the panel is hidden.
            Assert.IsFalse(Panel("flpClips").Visible);
        }

        [TestMethod]
        public void EditReplacesTheCardsTextAndEmptyTextRemovesIt()
        {
            page.meetClipMessage(ClipFactory.getClip("draft"), true);
            page.meetClipMessage(ClipFactory.getClip("other"), true);
            // Controls[1] is the older card, "draft".
            IClipPanel draft = (IClipPanel)Panel("flpClips").Controls[1];

            // Clicking the card's text opens the page's ClipWindow for that clip.
            Raise(((Control)draft).Controls.Find("lblClip", true)[0], "OnClick", EventArgs.Empty);
            ClipWindow window = page.getClipWindow();
            Assert.IsTrue(window.Visible);
            window.showEditView();
            // The edit box is the single NormalRichEditText named lblContent.
            window.Controls.Find("lblContent", true).OfType<BaseUI.NormalRichEditText>().Single().Text = "final";
            window.editDone();
            // The edited card keeps its place below "other"; editing does not move it to the top.
            CollectionAssert.AreEqual(new[] { "other", "final" }, Cards());
            // The stored clip is changed too, not only the card's text.
            Assert.AreEqual("final", page.getClipService().getClip(page.getClipService().getClipIds(9)[0]).getMessage()[ClipConstants.TEXT]);

            Raise(Panel("flpClips").Controls[1].Controls.Find("lblClip", true)[0], "OnClick", EventArgs.Empty);
            window.showEditView();
            window.Controls.Find("lblContent", true).OfType<BaseUI.NormalRichEditText>().Single().Text = "";
            // Saving empty text deletes the card instead of keeping an empty one.
            window.editDone();
            CollectionAssert.AreEqual(new[] { "other" }, Cards());
        }

        [TestMethod]
        public void SentTextReachesTheCloudAndTheMonthsCount()
        {
            // The other device is made before the send, so it reads the same cloud folder that the
            // page writes to.
            ClipService other = OtherDevice();
            page.meetClipMessage(ClipFactory.getClip("to my phone"), true);
            page.BeginSendClip(((IClipPanel)Panel("flpClips").Controls[0]).getClip());
            // The send runs in the background, and IsSending turns false when it ends.
            WaitFor(() => !page.IsSending);

            LinkedList<IClip> cloud = other.getCloud().requestClips(10);
            Assert.AreEqual("to my phone", cloud.Single().getMessage()[ClipConstants.TEXT]);
            // The expected tip is built from the same resource format with a count of 1, so the
            // check holds in any UI language.
            string format = new System.Resources.ResourceManager("CloudClipApplication.Properties.Resources", typeof(FrmClips).Assembly).GetString("Send_Clip_Count_Of_Month");
            Assert.AreEqual(string.Format(format, 1), page.lttClipTip.lblContent.Text);
        }

        [TestMethod]
        public void ClipPushedFromAnotherDeviceIsPulledShownAndCopied()
        {
            ClipService other = OtherDevice();
            // The pause gives the page time to start taking pushes before the other device pushes.
            Pump(1500);
            IClip clip = ClipFactory.getClip("from the other device");
            other.addClip(clip);
            // The clip is first kept in the other device's own store and then pushed to the cloud.
            other.pushClip(clip);

            WaitFor(() => Cards().Contains("from the other device"));
            // A pulled clip is also placed on this device's clipboard and opens the notify window.
            Assert.AreEqual("from the other device", Clipboard.GetText());
            Assert.IsTrue(page.mNotifyWindow.Visible);
        }

        [TestMethod]
        public void FileSentFromThePageIsDownloadedOnAnotherDevice()
        {
            string file = TempFile("report.bin", 200000);
            // Setting FileSendByRightButton queues the file, and checkNeedSendFile sends whatever
            // is queued.
            page.FileSendByRightButton = file;
            page.checkNeedSendFile();
            WaitFor(() => Cards().Contains("report.bin") && !page.IsSending);

            ClipService other = OtherDevice();
            IClip cloud = other.getCloud().requestClips(10).Single();
            // To the other device the file stays undownloaded until it fetches it.
            Assert.AreEqual("STATE_UNDOWNLOAD", other.getFileManager().GetState(cloud));
            bool done = false;
            other.getFileManager().Start(cloud, new DoneListener(() => done = true));
            WaitFor(() => done);
            Assert.AreEqual("STATE_DOWNLOADED", other.getFileManager().GetState(cloud));
            // The downloaded copy matches the original byte for byte.
            CollectionAssert.AreEqual(File.ReadAllBytes(file), File.ReadAllBytes(other.getFileManager().GetFilePath(cloud)));
        }

        [TestMethod]
        public void FileDroppedOnThePageIsSent()
        {
            string file = TempFile("photo.png", 1000);
            // A FileDrop data object holding one path, the form a dragged file arrives in.
            DataObject data = new DataObject(DataFormats.FileDrop, new[] { file });
            // A drop at (10, 10) with no key state, allowing and choosing Copy.
            Raise(page, "OnDragDrop", new DragEventArgs(data, 0, 10, 10, DragDropEffects.Copy, DragDropEffects.Copy));
            WaitFor(() => Cards().Contains("photo.png") && !page.IsSending);

            Assert.AreEqual("photo.png", OtherDevice().getCloud().requestClips(10).Single().GetFileName());
        }

        [TestMethod]
        public void CloudWindowListsNewestFirstLoadsMoreDeletesAndClears()
        {
            ClipService other = OtherDevice();
            // Twelve clips, more than the first batch the window shows, so it must offer a more
            // button.
            for (int i = 0; i < 12; i++)
            {
                other.pushClip(ClipFactory.getClip("cloud " + i));
            }
            Click(Panel("btnCloud"));
            ClipCloudWindowContent rows = Application.OpenForms.OfType<ClipCloudWindow>().Single().getScrollView().getContent();
            Func<List<string>> texts = () => rows.Controls.OfType<ClipCloudItem>().Select(r => r.getClip().getMessage()[ClipConstants.TEXT]).ToList();
            WaitFor(() => texts().Count == ClipConstants.FIRST_SHOW_CLIP_COUNT);
            // "cloud 11" was pushed last, so it heads the list.
            Assert.AreEqual("cloud 11", texts()[0]);

            // Clicking the more button's label loads the rest, and the button then goes away.
            Click(rows.Controls.OfType<CloudMoreButton>().Single().Controls.Find("lblMore", true)[0]);
            WaitFor(() => texts().Count == 12);
            Assert.AreEqual(0, rows.Controls.OfType<CloudMoreButton>().Count());

            ContextMenuStrip menu = rows.Controls.OfType<ClipCloudItem>().Last().Controls.Find("textView", false)[0].ContextMenuStrip;
            // The first menu item deletes only this clip: the cloud drops from 12 to 11.
            menu.Items[0].PerformClick();
            WaitFor(() => other.getCloud().requestClips(20).Count == 11);
            // The second menu item clears the whole cloud.
            menu.Items[1].PerformClick();
            WaitFor(() => other.getCloud().requestClips(20).Count == 0);
        }

        [TestMethod]
        public void CameraRequestAddsTheWaitingCardAndAsksTheAccount()
        {
            Click(Panel("btnCamera"));
            // The camera button adds a waiting card with no clip, which Cards shows as "camera".
            CollectionAssert.AreEqual(new[] { "camera" }, Cards());
            string request = Path.Combine(app.getServiceConnection().getAccountFolder(), "clips", "camera-request");
            // The request is a file in the account's clips folder, where the account's other
            // devices can find it.
            WaitFor(() => File.Exists(request));

            page.meetClipMessage(ClipFactory.getClip("the photo"), true);
            // The next clip takes the waiting card's place instead of adding a second card.
            CollectionAssert.AreEqual(new[] { "the photo" }, Cards());
        }

        [TestMethod]
        public void RightClickQueueHoldsOneFileAndNullDropsIt()
        {
            string first = TempFile("first.txt", 10), second = TempFile("second.txt", 10);
            page.FileSendByRightButton = first;
            // Assigning null drops the queued file.
            page.FileSendByRightButton = null;
            Assert.IsNull(page.FileSendByRightButton);

            page.FileSendByRightButton = first;
            // A second file replaces the first, so the queue holds one file at a time.
            page.FileSendByRightButton = second;
            page.checkNeedSendFile();
            // The queue is emptied once checkNeedSendFile has acted on it.
            WaitFor(() => page.FileSendByRightButton == null);
            Assert.AreEqual(0, Cards().Count);
            // No card is added for this send; the notify window is shown instead.
            Assert.IsTrue(page.mNotifyWindow.Visible);
        }

        [TestMethod]
        public void FilesTooLargeEmptyOrGoneAreNotSent()
        {
            // A file of exactly MAX_FILE_SIZE bytes, an empty file and a drop of two files at
            // once; none of them leads to a card.
            string[][] drops = { new[] { TempFile("large.bin", (int)ClipConstants.MAX_FILE_SIZE) }, new[] { TempFile("empty.txt", 0) },
                new[] { TempFile("one.txt", 10), TempFile("two.txt", 10) } };
            foreach (string[] files in drops)
            {
                DataObject data = new DataObject(DataFormats.FileDrop, files);
                Raise(page, "OnDragDrop", new DragEventArgs(data, 0, 10, 10, DragDropEffects.Copy, DragDropEffects.Copy));
            }
            Assert.AreEqual(0, Cards().Count);

            string gone = TempFile("gone.txt", 10);
            page.meetClipMessage(ClipFactory.getFileClip(gone), false);
            // The file is deleted after its card exists, so the send finds nothing to upload and
            // the cloud stays empty.
            File.Delete(gone);
            page.BeginSendClip(((IClipPanel)Panel("flpClips").Controls[0]).getClip());
            WaitFor(() => !page.IsSending);
            Assert.AreEqual(0, OtherDevice().getCloud().requestClips(10).Count);
        }

        [TestMethod]
        public void CancelStopsAFileBeingSent()
        {
            page.meetClipMessage(ClipFactory.getFileClip(TempFile("big.bin", 1000000)), false);
            Control card = Panel("flpClips").Controls[0];
            // The listener clicks Cancel at the first progress report, so the cancel lands while
            // the upload is under way.
            page.getClipService().getClipUploader().addUploaderListener(new CancelOnFirstProgress(card));
            page.BeginSendClip(((IClipPanel)card).getClip());
            WaitFor(() => !page.IsSending);
            Pump(500);

            Assert.IsFalse(((FileClipPanel)card).isLoading());
            Assert.AreEqual(0, OtherDevice().getCloud().requestClips(10).Count);
            // Neither the cloud list nor its clipfiles folder keeps anything from the cancelled
            // upload.
            Assert.AreEqual(0, Directory.GetFiles(Path.Combine(CloudFolder.Root, "clipfiles")).Length);
        }

        [TestMethod]
        public void ClickOnALinkInAClipOpensTheLinkAndNotTheDetailWindow()
        {
            string saved;
            // The returned path is where the opened link is looked for. The previous PATH comes
            // back in saved and is restored in finally.
            string opened = FakeOpener(root, out saved);
            try
            {
                page.meetClipMessage(ClipFactory.getClip("see http://127.0.0.1:18080/ now"), true);
                Pump(300);
                RichTextBox text = (RichTextBox)Panel("flpClips").Controls[0].Controls.Find("lblClip", true)[0];
                // Character 8 lies inside the link, which begins at index 4, right after "see ".
                System.Drawing.Point at = text.GetPositionFromCharIndex(8);
                // Client coordinates are packed with y in the high 16 bits and x in the low 16,
                // each 3 px inside the character. For a character at (20, 4), the value is (7 <<
                // 16) | 23.
                IntPtr position = (IntPtr)((at.Y + 3) << 16 | (at.X + 3));
                MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
                // Each pair is a message number and its wParam. They are sent in order straight to
                // the box's WndProc, so the box handles them like real mouse input at that point.
                foreach (int[] message in new[] { new[] { 0x200, 0 }, new[] { 0x201, 1 }, new[] { 0x202, 0 } })
                {
                    wndProc.Invoke(text, new object[] { Message.Create(text.Handle, message[0], (IntPtr)message[1], position) });
                }
                WaitFor(() => File.Exists(opened));
                Assert.AreEqual("http://127.0.0.1:18080/", File.ReadAllText(opened).Trim());
                Pump(300);
                // The detail window either was never created or stays hidden.
                Assert.IsTrue(page.getClipWindow() == null || !page.getClipWindow().Visible);
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", saved);
            }
        }

        [TestMethod]
        public void NetworkDropEndsALoadingFileCard()
        {
            page.meetClipMessage(ClipFactory.getFileClip(TempFile("sending.bin", 10)), false);
            FileClipPanel card = (FileClipPanel)Panel("flpClips").Controls[0];
            // A progress of one half puts the card into the loading state before the connection
            // drops.
            card.setProgress(0.5f);

            // The private network flag is forced to false and onConnectionChanged is called, as if
            // the connection had dropped.
            typeof(ServiceConnection).GetField("network", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(app.getServiceConnection(), false);
            app.onConnectionChanged();
            WaitFor(() => !card.isLoading(), 3);
        }

        /// <summary>
        /// Clicks the card's Cancel (on the page's thread) when the upload first reports progress.
        /// </summary>
        private class CancelOnFirstProgress : IOnUploaderListener
        {
            private Control card;
            /// <summary>
            /// Set at the first report, so later progress reports do not click again.
            /// </summary>
            private bool clicked;

            public CancelOnFirstProgress(Control card)
            {
                this.card = card;
            }

            public void onUploaderIng(string clipId, float precent)
            {
                if (!clicked)
                {
                    clicked = true;
                    // The report may come from another thread, so the click is marshalled to the
                    // card's thread with Invoke, which waits until it has run.
                    card.Invoke(new Action(() => Click(card.Controls.Find("btnCancel", true)[0])));
                }
            }
        }

        /// <summary>
        /// Reports only completion, through the action; failure, progress and cancel are ignored.
        /// </summary>
        private class DoneListener : Downloads.IDownloadListener
        {
            private Action done;

            public DoneListener(Action done)
            {
                this.done = done;
            }

            public void onDownloadDone(Downloads.IDownloadItem item)
            {
                done();
            }

            public void onDownloadFailed(Downloads.Downloader.DownloadError error, Downloads.IDownloadItem item)
            {
            }

            public void onDownloadIng(Downloads.IDownloadItem item, float progress)
            {
            }

            public void onDownloadCancel(Downloads.IDownloadItem item)
            {
            }
        }
    }
}
