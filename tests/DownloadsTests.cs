/*
 * Tests the download history cache and the Downloader, with HOME and XDG_CONFIG_HOME pointed at a
 * temp folder. The HistoryCache tests fill a cache through AddRequest or Add and read the order
 * back with GetRecent, and a second instance shows that Save carries entries across instances. The
 * Downloader tests run a local HttpListener that sends half of a file, waits for a signal and then
 * sends the rest, so the state can be read mid-download, while any other path gets a 404.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Downloads;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using static CloudClipApplication.Tests.TestSupport;

namespace CloudClipApplication.Tests
{
    [TestClass]
    public class DownloadsTests
    {
        /// <summary>
        /// home is the temp folder used as HOME. The old HOME and XDG_CONFIG_HOME values are kept
        /// so cleanup can restore them, because both are process-wide.
        /// </summary>
        string home, oldHome, oldConfigHome;

        [TestInitialize]
        public void PointHomeAtTempFolder()
        {
            oldHome = Environment.GetEnvironmentVariable("HOME");
            oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            home = Path.Combine(Path.GetTempPath(), "cloudclip-" + Guid.NewGuid().ToString("N"));
            PointHomeAt(home);
        }

        [TestCleanup]
        public void RemoveTempFolder()
        {
            Environment.SetEnvironmentVariable("HOME", oldHome);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfigHome);
            Directory.Delete(home, true);
        }

        static UrlItem Item(string uid)
        {
            // Only the uid is given; both other constructor arguments are null, and Initialize
            // runs before the item is handed out.
            UrlItem item = new UrlItem(uid, null, null);
            item.Initialize();
            return item;
        }

        [TestMethod]
        public void HistoryCacheKeepsTheNewestNineOldestFirst()
        {
            HistoryCache cache = new HistoryCache();
            for (int i = 0; i < 11; i++)
            {
                // Eleven requests, clip0 to clip10. The cache keeps nine, so clip0 and clip1 fall
                // out and GetRecent lists clip2 first.
                cache.AddRequest("clip" + i, null, null);
            }
            CollectionAssert.AreEqual(Enumerable.Range(2, 9).Select(i => "clip" + i).ToArray(), cache.GetRecent(20));
            // GetRecent(3) returns the last three, still oldest first.
            CollectionAssert.AreEqual(new[] { "clip8", "clip9", "clip10" }, cache.GetRecent(3));
            Assert.IsNull(cache.GetEntry("clip0"));

            // Adding an item that is already there moves it to the newest end.
            Assert.AreEqual("clip5", cache.Add(Item("clip5/")));
            // The uid clip5/ is filed under the key clip5, the key of the earlier entry. The entry
            // is therefore moved, not duplicated, and the count stays nine.
            CollectionAssert.AreEqual(new[] { "clip10", "clip5" }, cache.GetRecent(2));
            Assert.AreEqual(9, cache.GetRecent(20).Length);
        }

        [TestMethod]
        public void HistoryCacheReplaceKeepsThePosition()
        {
            HistoryCache cache = new HistoryCache();
            UrlItem a = Item("a"), b = Item("b"), c = Item("c"), d = Item("d");
            cache.Add(a);
            cache.Add(b);
            // Replace puts c in a's slot, still ahead of b, and true reports that a was found.
            Assert.IsTrue(cache.Replace(a, c));
            CollectionAssert.AreEqual(new[] { "c", "b" }, cache.GetRecent(9));
            Assert.AreSame(c, cache.GetEntry("c"));
            // An old item that is not there is not replaced: the new one is added as the newest.
            Assert.IsFalse(cache.Replace(a, d));
            CollectionAssert.AreEqual(new[] { "c", "b", "d" }, cache.GetRecent(9));
        }

        [TestMethod]
        public void HistoryCacheSavesAndLoadsAcrossInstances()
        {
            HistoryCache cache = new HistoryCache();
            foreach (string id in new[] { "x", "y", "z" })
            {
                // Each request carries a SavePath option, which FileLocator reads back after the
                // cache is loaded.
                cache.AddRequest(id, null, new Dictionary<string, string> { { DownloadKeys.SavePath, "/tmp/" + id } });
            }
            cache.Remove("y");
            Assert.IsTrue(cache.Save());

            // A new instance with no Add calls sees what Save wrote, so a cache loads its saved
            // state when it is constructed.
            HistoryCache loaded = new HistoryCache();
            CollectionAssert.AreEqual(new[] { "x", "z" }, loaded.GetRecent(9));
            IDownloadItem z = loaded.GetEntry("z");
            Assert.IsInstanceOfType(z, typeof(UrlItem));
            Assert.AreEqual("z", z.GetFileName());
            Assert.AreEqual("/tmp/z", FileLocator.Locate(z));
            Assert.IsNull(loaded.GetEntry("y"));
        }

        class Listener : IDownloadListener
        {
            /// <summary>
            /// Progress is set on any progress report. Ended is set on done, failure or cancel, so
            /// a test can wait on Ended for whichever way the download finishes.
            /// </summary>
            public readonly ManualResetEvent Progress = new ManualResetEvent(false);
            public readonly ManualResetEvent Ended = new ManualResetEvent(false);
            public bool Done;
            public Downloader.DownloadError? Error;

            public void onDownloadDone(IDownloadItem item) { Done = true; Ended.Set(); }
            public void onDownloadFailed(Downloader.DownloadError error, IDownloadItem item) { Error = error; Ended.Set(); }
            public void onDownloadIng(IDownloadItem item, float progress) { Progress.Set(); }
            public void onDownloadCancel(IDownloadItem item) { Ended.Set(); }
        }

        /// <summary>
        /// Serves /files/a.txt (8192 bytes, the second half only after release is set) and answers
        /// 404 to any other path.
        /// </summary>
        static HttpListener Serve(out string baseUrl, ManualResetEvent halfSent, ManualResetEvent release)
        {
            // Binding to port 0 lets the system pick a free port, which is read and then released
            // for the HttpListener to use.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            baseUrl = "http://127.0.0.1:" + port + "/files/";
            HttpListener server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.Start();
            new Thread(() =>
            {
                while (server.IsListening)
                {
                    HttpListenerContext context;
                    // GetContext throws once the listener is closed, and that ends the thread.
                    try { context = server.GetContext(); } catch (Exception) { return; }
                    if (context.Request.Url.AbsolutePath != "/files/a.txt")
                    {
                        context.Response.StatusCode = 404;
                        context.Response.Close();
                        continue;
                    }
                    byte[] data = Enumerable.Range(0, 8192).Select(i => (byte)i).ToArray();
                    context.Response.ContentLength64 = data.Length;
                    // Content-Length announces 8192 bytes, but only the first 4096 are flushed
                    // before halfSent is signalled.
                    context.Response.OutputStream.Write(data, 0, 4096);
                    context.Response.OutputStream.Flush();
                    halfSent.Set();
                    // The second half waits for release, at most 10 seconds, so the client is held
                    // mid-download.
                    release.WaitOne(10000);
                    context.Response.OutputStream.Write(data, 4096, 4096);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
            return server;
        }

        [TestMethod]
        public void DownloaderStatesBeforeDuringAndAfterADownload()
        {
            ManualResetEvent halfSent = new ManualResetEvent(false), release = new ManualResetEvent(false);
            string baseUrl;
            HttpListener server = Serve(out baseUrl, halfSent, release);
            try
            {
                Downloader downloader = new Downloader(new DownloadHost(baseUrl));
                UrlItem item = Item("a.txt");
                Listener listener = new Listener();
                string before = downloader.GetState(item);
                string path = downloader.GetFilePath(item);
                // Before the download, the path is the download directory followed by the item's
                // name.
                Assert.AreEqual(CacheStore.GetDownloadDirectory() + "a.txt", path);

                downloader.Start(item, listener);
                Assert.IsTrue(halfSent.WaitOne(10000));
                string during = downloader.GetState(item);
                Assert.AreNotEqual(before, during);
                // Halfway through, nothing is at the final path yet.
                Assert.IsFalse(File.Exists(path));
                release.Set();

                Assert.IsTrue(listener.Ended.WaitOne(10000));
                Assert.IsTrue(listener.Done);
                // WaitOne(0) checks, without waiting, that progress was reported at least once.
                Assert.IsTrue(listener.Progress.WaitOne(0));
                string after = downloader.GetState(item);
                Assert.AreNotEqual(before, after);
                Assert.AreNotEqual(during, after);
                // The saved file holds all 8192 bytes: the values 0 to 255, repeated.
                CollectionAssert.AreEqual(Enumerable.Range(0, 8192).Select(i => (byte)i).ToArray(), File.ReadAllBytes(path));
            }
            finally
            {
                // release is set again here, so the server thread is not left waiting if an
                // assertion failed midway.
                release.Set();
                server.Close();
            }
        }

        [TestMethod]
        public void DownloaderReportsAMissingFileAsFailed()
        {
            string baseUrl;
            // release starts set, so a.txt would not pause, but gone.txt gets a 404 at once.
            HttpListener server = Serve(out baseUrl, new ManualResetEvent(false), new ManualResetEvent(true));
            try
            {
                Downloader downloader = new Downloader(new DownloadHost(baseUrl));
                UrlItem item = Item("gone.txt");
                Listener listener = new Listener();
                string before = downloader.GetState(item);
                downloader.Start(item, listener);
                Assert.IsTrue(listener.Ended.WaitOne(20000));
                Assert.AreEqual(Downloader.DownloadError.NotFound, listener.Error);
                Assert.IsFalse(listener.Done);
                // A failed download leaves the state as it was and writes no file to the download
                // directory.
                Assert.AreEqual(before, downloader.GetState(item));
                Assert.AreEqual(0, Directory.GetFiles(CacheStore.GetDownloadDirectory()).Length);
            }
            finally
            {
                server.Close();
            }
        }

        [TestMethod]
        public void DownloaderSavesUnderAFreeNameWhenTheNameExists()
        {
            // Port 1 is never contacted here: the test only works out a file path.
            Downloader downloader = new Downloader(new DownloadHost("http://127.0.0.1:1/"));
            string taken = CacheStore.GetDownloadDirectory() + "report.txt";
            // The name report.txt is already taken by an existing file.
            File.WriteAllText(taken, "mine");
            UrlItem item = Item("report.txt");

            string path = downloader.GetFilePath(item);
            string name = Path.GetFileName(path);
            Assert.AreNotEqual(taken, path);
            // The free name stays in the same download directory.
            Assert.AreEqual(CacheStore.GetDownloadDirectory(), path.Substring(0, path.Length - name.Length));
            Assert.IsTrue(name.StartsWith("report") && name.EndsWith(".txt"));
            // .txt appears only once, so the extension was not appended a second time, as in
            // report.txt.txt.
            Assert.AreEqual(name.IndexOf(".txt"), name.LastIndexOf(".txt"));
            // The path is recorded with the item, so it is found again.
            Assert.AreEqual(path, downloader.GetFilePath(item));
        }
    }
}
