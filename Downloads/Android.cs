/*
 * Keeps a capped history of download items, with the most recent last, and runs each download on
 * its own background thread. HistoryCache keeps an ordered id list that sets membership and
 * recency, plus a dictionary of items loaded lazily through CacheStore. Its Save method deletes
 * stale files in the cache directory, writes the loaded items and stores the id list as one joined
 * string. Downloader shares an active list among Start, which adds an item and launches
 * DownloadWorker, Stop, which removes it, and the worker, which polls it between reads to decide
 * whether to continue. Outcomes reach listeners through the Notify methods, and most methods of
 * both classes are marked Synchronized, so calls on one instance are serialized on that instance's
 * monitor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Downloads
{
    /// <summary>
    /// The ids list alone decides which entries exist and in what order. The items dictionary only
    /// caches entries that were added or already loaded from disk, so an id can be present without
    /// a loaded item.
    /// </summary>
    public class HistoryCache : ICache
    {
        /// <summary>
        /// Add checks the count against the literal 9, which equals this value, rather than reading
        /// this constant.
        /// </summary>
        private const int MaxEntries = 9;
        /// <summary>
        /// Ordered oldest first and newest last. Index 0 is evicted first, and GetRecent reads from
        /// the tail.
        /// </summary>
        List<string> ids;
        Dictionary<string, IDownloadItem> items = new Dictionary<string, IDownloadItem>();

        public HistoryCache()
        {
            // A null result from CacheStore becomes an empty list, so every other method can use
            // ids without a null check.
            this.ids = CacheStore.LoadHistory();
            if (this.ids == null)
            {
                this.ids = new List<string>();
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public string[] GetRecent(int count)
        {
            // A request larger than the history is clamped, so asking for 20 of 5 ids yields all
            // 5.
            count = System.Math.Min(count, this.ids.Count);
            int total = this.ids.Count;
            string[] result = new string[count];
            for (int i = 0; i < count; i++)
            {
                result[i] = this.ids.ElementAt(total - count + i);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public IDownloadItem GetEntry(string id)
        {
            if (this.items.Keys.Contains(id))
            {
                return this.items[id];
            }
            IDownloadItem item = CacheStore.LoadItem(CacheStore.GetItemPath(id));
            // A failed load is not cached, so the next call for the same id tries the disk again.
            if (item == null)
            {
                return null;
            }
            // The entry is keyed by the loaded item's own id, not by the id that was passed in.
            this.items.Add(item.GetId(), item);
            return item;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool Remove(string id)
        {
            if (ids.Contains(id))
            {
                this.ids.Remove(id);
                this.items.Remove(id);
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Clear()
        {
            this.ids.Clear();
            this.items.Clear();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public string Add(IDownloadItem item)
        {
            // Find loads entries through GetEntry as it scans, so this call can fill the items
            // dictionary from disk as a side effect.
            IDownloadItem existing = this.Find(item);
            if (existing != null)
            {
                // A matching entry is moved to the end as most recent, and its id is returned
                // instead of the new item's. The passed item is not stored.
                this.ids.Remove(existing.GetId());
                this.ids.Add(existing.GetId());
                return existing.GetId();
            }
            // These guards keep ids free of duplicates and avoid the exception Dictionary.Add
            // throws on an existing key.
            if (!this.ids.Contains(item.GetId()))
            {
                this.ids.Add(item.GetId());
            }
            if (!this.items.Keys.Contains(item.GetId()))
            {
                this.items.Add(item.GetId(), item);
            }
            int count = this.ids.Count;
            // When the list grows past nine, the oldest id and its cached item are dropped. For
            // example, adding a tenth id evicts ids[0], so the history returns to nine.
            if (count > 9)
            {
                string key = this.ids.ElementAt(0);
                this.ids.RemoveAt(0);
                if (this.items.ContainsKey(key))
                {
                    this.items.Remove(key);
                }
            }
            return item.GetId();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool Replace(IDownloadItem oldItem, IDownloadItem newItem)
        {
            // An unknown old item turns the call into a plain Add, and false tells the caller that
            // no swap took place.
            if (!this.ids.Contains(oldItem.GetId()))
            {
                this.Add(newItem);
                return false;
            }
            // The new id takes the old one's index, so the item keeps its place in the recency
            // order instead of moving to the end.
            int index = this.ids.IndexOf(oldItem.GetId());
            this.ids.RemoveAt(index);
            items.Remove(oldItem.GetId());
            this.ids.Insert(index, newItem.GetId());
            this.items.Add(newItem.GetId(), newItem);
            return true;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public string AddRequest(string uid, string pwd, Dictionary<string, string> cookies)
        {
            // The new item goes through Add, so a request matching an existing entry by normalized
            // URL or id returns that entry's id. The monitor is reentrant, so calling Add from
            // this synchronized method does not block.
            UrlItem z = new UrlItem(uid, pwd, cookies);
            z.Initialize();

            return Add(z);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool Save()
        {
            string directory = CacheStore.GetCacheDirectory();

            // Each file whose name without extension is not a listed id is deleted. For example,
            // x.ext is kept only while "x" is in ids.
            string[] files = Directory.GetFiles(directory);
            for (int i = 0; i < files.Count(); i++)
            {
                string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(files[i]);
                if (!ids.Contains(fileNameWithoutExtension))
                {
                    CacheStore.DeleteFile(files[i]);
                }
            }

            // Only items loaded in memory are rewritten. Listed entries that were never loaded
            // keep their existing files untouched.
            foreach (KeyValuePair<string, IDownloadItem> keyValuePair in items)
            {
                keyValuePair.Value.SaveTo(CacheStore.GetItemPath(keyValuePair.Value.GetId()));
            }
            if (ids != null)
            {
                // The history string is StringTable entry 4 followed by each id, with entry 15
                // appended after every id, including the last one.
                string str = StringTable.GetString04();
                for (int j = 0; j < ids.Count; j++)
                {
                    str = str + ids.ElementAt(j) + StringTable.GetString15();
                }
                CacheStore.SaveHistory(str);
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Flush()
        {
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public IDownloadItem Find(IDownloadItem item)
        {
            for (int i = 0; i < ids.Count; i++)
            {
                IDownloadItem entry = GetEntry(ids.ElementAt(i));
                if (entry != null && entry.GetFileName() != null)
                {
                    // A match is either equal normalized URLs, with each side normalized by its
                    // own item, or equal ids.
                    if (entry.Normalize(entry.GetUrl()).Equals(item.Normalize(item.GetUrl())) || entry.GetId().Equals(item.GetId()))
                    {
                        return entry;
                    }
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Download state lives in two places: membership in active means in progress, and an existing
    /// file at the item's path means finished.
    /// </summary>
    public class Downloader : IDownloader
    {
        public const string StateDownloaded = "STATE_DOWNLOADED";
        public const string StateUndownload = "STATE_UNDOWNLOAD";
        public const string StateDownloading = "STATE_DOWNLOADING";
        /// <summary>
        /// Supplies the base URL, URL resolution and the enabled flag checked during downloads, and
        /// is saved when a new file path is recorded.
        /// </summary>
        DownloadHost host;

        /// <summary>
        /// Items with a running or pending worker. Removing an item here is the only cancel signal
        /// the worker sees.
        /// </summary>
        List<IDownloadItem> active = new List<IDownloadItem>();
        /// <summary>
        /// Global listeners, called before the per-download listener in every Notify method.
        /// </summary>
        List<IDownloadListener> listeners;

        [MethodImpl(MethodImplOptions.Synchronized)]
        public string GetState(IDownloadItem item)
        {
            if (this.IsDownloading(item))
            {
                return StringTable.GetString20();
            }
            // GetFilePath may create and record a new path, which also saves the host, when no
            // path is found.
            string path = this.GetFilePath(item);
            if (System.IO.File.Exists(path))
            {
                return StringTable.GetString21();
            }
            return StringTable.GetString22();
        }

        public Downloader(DownloadHost host)
        {
            this.host = host;
            this.listeners = new List<IDownloadListener>();
        }


        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Start(IDownloadItem item)
        {
            this.Start(item, null);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Start(IDownloadItem item, IDownloadListener listener)
        {
            if (!item.GetExtras().ContainsKey(DownloadKeys.SavePath))
            {
                return;
            }
            if (this.GetState(item) != StringTable.GetString22())
            {
                return;
            }
            // The item is added before the thread starts, so the worker's first IsDownloading
            // check already sees it as active.
            this.active.Add(item);
            Thread thread = new Thread(new ParameterizedThreadStart(this.DownloadWorker));
            thread.IsBackground = true;
            // A background thread does not keep the process alive. The lowest priority keeps
            // downloads from competing with other threads.
            thread.Priority = ThreadPriority.Lowest;
            thread.Start(new DownloadJob(item, listener));
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Stop(IDownloadItem item)
        {
            if (this.active.Contains(item))
            {
                this.active.Remove(item);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddListener(IDownloadListener listener)
        {
            this.listeners.Add(listener);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void OpenFile(IDownloadItem item)
        {
            string text = this.GetFilePath(item);
            if (text == null || !System.IO.File.Exists(text))
            {
                return;
            }
            try
            {
                if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                {
                    // Off Windows the desktop's opener opens the file.
                    CloudClipApplication.Tools.Shell.Open(text);
                    return;
                }
                // On Windows, the program named by entry 23 is started with entry 24 prefixed to
                // the path as its argument.
                Process.Start(StringTable.GetString23(), StringTable.GetString24() + text);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Bundles the item and its optional listener into the single object that
        /// ParameterizedThreadStart passes to DownloadWorker.
        /// </summary>
        private struct DownloadJob
        {
            public IDownloadItem Item;

            public IDownloadListener Listener;

            public DownloadJob(IDownloadItem item, IDownloadListener listener)
            {
                Item = item;
                Listener = listener;
            }
        }
        /// <summary>
        /// Passed to onDownloadFailed so listeners can tell a missing resource from other failures.
        /// </summary>
        public enum DownloadError
        {
            Failed = 0,
            NotFound = 1
        }
        /// <summary>
        /// Runs on the thread created by Start. Every path out of it ends with exactly one done,
        /// failed or cancel notification, each of which removes the item from active.
        /// </summary>
        private void DownloadWorker(object state)
        {
            if (!(state is DownloadJob))
            {
                return;
            }
            IDownloadItem item = ((DownloadJob)state).Item;
            IDownloadListener listener = ((DownloadJob)state).Listener;
            // Locking on the item serializes workers for the same item, while workers for
            // different items run in parallel.
            lock (item)
            {
                System.IO.Stream stream = null;
                System.IO.Stream stream2 = null;
                string text = this.GetFilePath(item);
                // Data is written to the final path plus the entry 25 suffix. The final path only
                // ever receives a complete file, through the move below.
                string text2 = text + StringTable.GetString25();
                bool flag = false;
                try
                {
                    this.NotifyProgress(item, 0f, listener);
                    string c = this.host.GetConfig().GetBaseUrl();
                    // The request URL is the configured base URL with the item id appended, then
                    // passed through the host's resolver.
                    string address = this.host.ResolveUrl(c + item.GetId());
                    System.Net.HttpWebRequest httpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(address);
                    // Timeouts are 15 seconds for both the connection and each read.
                    httpWebRequest.Timeout = 15000;
                    httpWebRequest.ReadWriteTimeout = 15000;
                    System.Net.HttpWebResponse httpWebResponse = null;
                    int num = 0;
                    // Makes up to three attempts, 500 ms apart. Any exception from GetResponse
                    // counts as a failed attempt.
                    while (num < 3)
                    {
                        try
                        {
                            httpWebResponse = (System.Net.HttpWebResponse)httpWebRequest.GetResponse();
                            break;
                        }
                        catch
                        {
                            // A Stop during retries ends the download as a cancel instead of a
                            // failure.
                            if (!this.IsDownloading(item))
                            {
                                this.NotifyCancel(item, listener);
                                return;
                            }
                            System.Threading.Thread.Sleep(500);
                            num++;
                            continue;
                        }
                    }
                    // No response after three attempts is thrown with message entry 2, which the
                    // DownloadException handler below compares against.
                    if (httpWebResponse == null)
                    {
                        throw new DownloadException(StringTable.GetString02());
                    }
                    long contentLength = httpWebResponse.ContentLength;
                    stream = httpWebResponse.GetResponseStream();
                    stream2 = new System.IO.FileStream(text2, FileMode.Create);
                    long num2 = 0L;
                    // Bodies over 1 MiB (1,048,576 bytes) use a 32 KiB buffer, and others use 4
                    // KiB. A 2,000,000-byte body therefore reads 32,768 bytes at a time.
                    int num3 = (contentLength > 1048576L) ? 32768 : 4096;
                    byte[] buffer = new byte[num3];
                    int num4 = stream.Read(buffer, 0, num3);
                    while (num4 > 0)
                    {
                        // The worker stops if the item was stopped or the host's config was
                        // disabled. The partial file is deleted before the cancel is reported.
                        if (!this.IsDownloading(item) || !this.host.GetConfig().IsEnabled())
                        {
                            stream2.Close();
                            stream.Close();
                            System.IO.File.Delete(text2);
                            this.NotifyCancel(item, listener);
                            return;
                        }
                        num2 += (long)num4;
                        stream2.Write(buffer, 0, num4);
                        int num5 = stream.Read(buffer, 0, buffer.Length);
                        num4 = num5;
                        // Progress is a percentage of the declared length. After the first 32,768
                        // bytes of a 2,000,000-byte body it is 32768 / 2000000 * 100, about 1.64.
                        float num6 = (float)num2 / (float)contentLength * 100f;
                        if (this.IsDownloading(item) && this.host.GetConfig().IsEnabled())
                        {
                            this.NotifyProgress(item, num6, listener);
                        }
                    }
                    stream2.Close();
                    stream.Close();
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(text2);
                    // The written size must equal the declared Content-Length. On a mismatch flag
                    // stays false, so the finally block deletes the partial file.
                    flag = (contentLength == fileInfo.Length);
                    if (!flag)
                    {
                        throw new IOException(StringTable.GetString02());
                    }
                    // The move happens only after the size check, so the final path never holds a
                    // short file from this worker.
                    File.Move(text2, text);
                    this.NotifyDone(item, listener);
                }
                catch (System.Net.WebException ex)
                {
                    // A WebException carrying an HTTP 404 response is reported as NotFound, and
                    // any other WebException as Failed.
                    if (ex.Response is System.Net.HttpWebResponse && ((System.Net.HttpWebResponse)ex.Response).StatusCode == System.Net.HttpStatusCode.NotFound)
                    {
                        this.NotifyFailed(DownloadError.NotFound, item, listener);
                    }
                    else
                    {
                        this.NotifyFailed(DownloadError.Failed, item, listener);
                    }
                }
                catch (DownloadException e)
                {
                    // Exhausted retries are reported as NotFound; a size mismatch ends in the
                    // last catch as Failed.
                    if (e.GetMessage() == StringTable.GetString02())
                    {
                        this.NotifyFailed(DownloadError.NotFound, item, listener);
                    }
                    else
                    {
                        this.NotifyFailed(DownloadError.Failed, item, listener);
                    }
                }
                catch
                {
                    // Any other exception, including the IOException from a size mismatch, is
                    // reported as Failed.
                    this.NotifyFailed(DownloadError.Failed, item, listener);
                }
                finally
                {
                    // Streams are closed on every exit path. On the early-return paths they may
                    // already be closed.
                    if (stream2 != null)
                    {
                        stream2.Close();
                    }
                    if (stream != null)
                    {
                        stream.Close();
                    }
                    // The temporary file is removed unless the download completed and was moved.
                    if (!flag && File.Exists(text2))
                    {
                        File.Delete(text2);
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private bool IsDownloading(IDownloadItem item)
        {
            return this.active.Contains(item);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private void NotifyDone(IDownloadItem item, IDownloadListener listener)
        {
            this.active.Remove(item);
            // The count is read once before the loop, and the whole notification runs on the
            // worker thread while it holds the Downloader's monitor.
            int count = this.listeners.Count;
            for (int i = 0; i < count; i++)
            {
                this.listeners.ElementAt(i).onDownloadDone(item);
            }
            if (listener != null)
            {
                listener.onDownloadDone(item);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private void NotifyFailed(DownloadError error, IDownloadItem item, IDownloadListener listener)
        {
            this.active.Remove(item);
            int count = this.listeners.Count;
            for (int i = 0; i < count; i++)
            {
                this.listeners.ElementAt(i).onDownloadFailed(error, item);
            }
            if (listener != null)
            {
                listener.onDownloadFailed(error, item);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private void NotifyProgress(IDownloadItem item, float progress, IDownloadListener listener)
        {
            int count = this.listeners.Count;
            for (int i = 0; i < count; i++)
            {
                this.listeners.ElementAt(i).onDownloadIng(item, progress);
            }
            if (listener != null)
            {
                listener.onDownloadIng(item, progress);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private void NotifyCancel(IDownloadItem item, IDownloadListener listener)
        {
            if (this.active.Contains(item))
            {
                this.active.Remove(item);
            }
            int count = this.listeners.Count;
            for (int i = 0; i < count; i++)
            {
                this.listeners.ElementAt(i).onDownloadCancel(item);
            }
            if (listener != null)
            {
                listener.onDownloadCancel(item);
            }
        }

        /// <summary>
        /// FileLocator.Locate is asked first. Only if it returns null is a new unique path created
        /// and recorded.
        /// </summary>
        public string GetFilePath(IDownloadItem item)
        {
            string file_path = FileLocator.Locate(item);

            if (file_path == null)
            {
                file_path = CreateFilePath(item);
            }
            return file_path;
        }
        /// <summary>
        /// Stores the path in the item's extras under SavePath, marks the item dirty and saves the
        /// host, so later calls find the same path.
        /// </summary>
        private string CreateFilePath(IDownloadItem item)
        {
            string text = MakeUniquePath(item);
            item.GetExtras().Add(DownloadKeys.SavePath, text);
            item.SetDirty(true);
            this.host.Save();
            return text;
        }
        /// <summary>
        /// Returns the download directory plus the local file name. If that file exists, a counter
        /// is added between the name and the extension until the path is free.
        /// </summary>
        private static string MakeUniquePath(IDownloadItem item)
        {
            string localName = GetLocalName(item.GetFileName());
            string text = CacheStore.GetDownloadDirectory() + localName;
            if (File.Exists(text))
            {
                long num = 1L;
                string fileName = Path.GetFileNameWithoutExtension(localName);
                string extension = System.IO.Path.GetExtension(localName);
                string text2;
                do
                {
                    // The counter starts at 1. For report.pdf, the loop tries the download
                    // directory plus "report", entry 26, 1, entry 27 and ".pdf", then the same
                    // with 2, and so on.
                    text2 = string.Concat(new object[]
                    {
                        CacheStore.GetDownloadDirectory(),
                        fileName,
                        StringTable.GetString26(),
                        num,
                        StringTable.GetString27(),
                        extension
                    });
                    num += 1L;
                }
                while (File.Exists(text2));
                text = text2;
            }
            return text;
        }
        private static string GetLocalName(string name)
        {
            if (name == null)
            {
                return name;
            }
            // Drops everything up to the last '/', '\' or ':'. For example, "a/b\c.txt" gives
            // "c.txt", "C:x.pdf" gives "x.pdf", and a name with none of these is returned
            // unchanged.
            int index = name.LastIndexOfAny(new char[] { '/', '\\', ':' });
            return index < 0 ? name : name.Substring(index + 1);
        }
    }
}
