// Stand-in for the history library of the cloud service (CloudHistory; the maker's SDK is not available).
// CloudHistoryManager keeps the records of the documents opened on this machine in a JSON file of the user's folder
// (at most 15 records, 12 of them starred), makes their summary or thumbnail, and syncs them with the account's
// folder in the cloud (ClipServices.CloudFolder) through SQLiteCloudHistoryTaskScheduler, so that the records of the
// user's other devices arrive here. SQLiteCloudHistoryScheduler finds the documents opened on this machine in the
// desktop's recently-used list (~/.local/share/recently-used.xbel).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;
using ClipServices;
using Newtonsoft.Json;

namespace CloudHistory
{
    public static class ServiceNames
    {
        public const string HISTORY_SERVICE = "history";
    }

    /// <summary>
    /// What the manager asks of the application.
    /// </summary>
    public interface CloudHistoryParser
    {
        bool isNetworkEnabled();

        bool isServiceEnabled();
    }

    public interface CloudHistoryListener
    {
        void onSyncFailed(CloudHistoryManager.SyncFailedType type);

        void onSyncDownload(string[] ids, bool hasChanged);

        void onCacheDataChanged(bool isReloadData);

        void onServerDataChanged();

        void onSyncStateChanged(CloudHistoryManager.SyncState state);

        void onRecordLimit();
    }

    public class StarredRecordsSizeLimitExceededException : Exception
    {
        public StarredRecordsSizeLimitExceededException(int limit)
            : base("starred records limit " + limit)
        {
        }
    }

    public class CloudHistoryConfig
    {
        public int getStarLimit()
        {
            return 12;
        }

        public int getRecordLimit()
        {
            return 15;
        }
    }

    /// <summary>
    /// One opened document: its URI ("PC:" + machine + ":" + path), name and last visit (UTC ticks).
    /// </summary>
    public class CloudHistoryRecord
    {
        [JsonProperty] internal string id;
        [JsonProperty] internal string uri;
        [JsonProperty] internal string name;
        [JsonProperty] internal long lastVisit;
        [JsonProperty] internal bool starred;
        [JsonProperty] internal bool encrypted;
        [JsonProperty] internal string summary;
        [JsonProperty] internal string thumb;
        [JsonProperty] internal long modified;
        [JsonProperty] internal bool synced;

        public string getId()
        {
            return id;
        }

        public string getFileName()
        {
            return name;
        }

        public long getLastVisit()
        {
            return lastVisit;
        }

        public bool isStarred()
        {
            return starred;
        }

        public bool isEncrypted()
        {
            return encrypted;
        }

        public string getSummaryText()
        {
            return summary;
        }
    }

    public class CloudHistoryFileVersion
    {
        private string fileUri;

        public CloudHistoryFileVersion(string fileUri)
        {
            this.fileUri = fileUri;
        }

        public string getFileUri()
        {
            return fileUri;
        }
    }

    /// <summary>
    /// The history's files on this machine: the record list and the thumbnails.
    /// </summary>
    public class CloudHistoryFileProvider
    {
        private string folder;

        public CloudHistoryFileProvider(string rootPath, string userFolder)
        {
            folder = Directory.CreateDirectory(Path.Combine(rootPath, userFolder)).FullName;
        }

        public FileInfo getFile(string name)
        {
            return new FileInfo(Path.Combine(folder, name));
        }
    }

    public class CloudHistoryManager
    {
        public enum SyncFailedType
        {
            NETWORK_ERROR,
            FILE_UNAUTHENTICATED,
            NO_NEW_RECORD
        }

        /// <summary>
        /// ONLINE when a sync starts talking to the cloud, REFRESHING when it has the cloud's answer.
        /// </summary>
        public enum SyncState
        {
            ONLINE,
            REFRESHING
        }

        private const string RECORDS_FILE = "records.json";
        private const int SUMMARY_LENGTH = 80;
        private const int THUMB_SIZE = 48;

        private CloudHistoryFileProvider provider;
        private SQLiteCloudHistoryTaskScheduler synchronizer;
        private CloudHistoryParser parser;
        private CloudHistoryConfig config = new CloudHistoryConfig();
        private List<CloudHistoryListener> listeners = new List<CloudHistoryListener>();
        private List<CloudHistoryRecord> records = new List<CloudHistoryRecord>();
        // Records deleted here whose cloud copy is still to be removed.
        private List<string> deleted = new List<string>();

        public CloudHistoryManager(CloudHistoryFileProvider provider, SQLiteCloudHistoryTaskScheduler synchronizer, CloudHistoryParser parser)
        {
            this.provider = provider;
            this.synchronizer = synchronizer;
            this.parser = parser;
            synchronizer.attach(this);
        }

        private class Store
        {
            public List<CloudHistoryRecord> records;
            public List<string> deleted;
        }

        public void init()
        {
            FileInfo file = provider.getFile(RECORDS_FILE);
            if (file.Exists)
            {
                Store store = JsonConvert.DeserializeObject<Store>(File.ReadAllText(file.FullName));
                lock (this)
                {
                    records = store.records ?? new List<CloudHistoryRecord>();
                    deleted = store.deleted ?? new List<string>();
                }
            }
        }

        public void start()
        {
            synchronizer.start();
        }

        public void stop()
        {
            synchronizer.stop();
            save();
        }

        public void addListener(CloudHistoryListener listener)
        {
            lock (listeners)
            {
                listeners.Add(listener);
            }
        }

        public CloudHistoryConfig getConfig()
        {
            return config;
        }

        public SQLiteCloudHistoryTaskScheduler getSynchronizer()
        {
            return synchronizer;
        }

        public CloudHistoryFileProvider getHistoryFileProvider()
        {
            return provider;
        }

        internal CloudHistoryParser getParser()
        {
            return parser;
        }

        /// <summary>
        /// Drops the cloud tasks not yet run.
        /// </summary>
        public void abortTasks()
        {
            synchronizer.abort();
        }

        /// <summary>
        /// Records a visit of a local file: a new record, or the record of that URI moved to the top. Without a given
        /// thumbnail or summary, they are made from the file.
        /// </summary>
        public CloudHistoryRecord insertRecord(FileInfo file, FileInfo thumbFile, string summaryText, string fileUri, long visitTicks)
        {
            CloudHistoryRecord record = new CloudHistoryRecord();
            record.id = idOf(fileUri);
            record.uri = fileUri;
            record.name = file.Name;
            record.lastVisit = visitTicks;
            record.encrypted = isEncryptedFile(file);
            record.summary = summaryText ?? (record.encrypted ? null : readSummary(file));
            if (makeThumb(thumbFile ?? file, provider.getFile(record.id + ".png")))
            {
                record.thumb = record.id + ".png";
            }
            bool limited;
            lock (this)
            {
                CloudHistoryRecord old = findById(record.id);
                if (old != null)
                {
                    records.Remove(old);
                    record.starred = old.starred;
                }
                deleted.Remove(record.id);
                touch(record);
                records.Add(record);
                limited = trim();
            }
            save();
            notify(delegate(CloudHistoryListener l) { l.onCacheDataChanged(true); });
            if (limited)
            {
                notify(delegate(CloudHistoryListener l) { l.onRecordLimit(); });
            }
            synchronizer.push();
            return record;
        }

        public CloudHistoryRecord getRecordByEncodedUri(string encodedUri)
        {
            return getCloudHistoryRecord(Uri.UnescapeDataString(encodedUri));
        }

        public CloudHistoryRecord getCloudHistoryRecord(string fileUri)
        {
            lock (this)
            {
                return records.FirstOrDefault(r => r.uri == fileUri);
            }
        }

        public CloudHistoryRecord findRecordByPath(string path)
        {
            lock (this)
            {
                return records.FirstOrDefault(r => getPathFromFileUri(r.uri) == path);
            }
        }

        public void deleteRecord(string id)
        {
            lock (this)
            {
                CloudHistoryRecord record = findById(id);
                if (record == null)
                {
                    return;
                }
                remove(record, true);
            }
            save();
            notify(delegate(CloudHistoryListener l) { l.onCacheDataChanged(true); });
            synchronizer.push();
        }

        /// <summary>
        /// Starring past the star limit throws and leaves the record as it was.
        /// </summary>
        public void setStarred(CloudHistoryRecord record, bool starred)
        {
            lock (this)
            {
                if (record == null || record.starred == starred)
                {
                    return;
                }
                if (starred && records.Count(r => r.starred) >= config.getStarLimit())
                {
                    throw new StarredRecordsSizeLimitExceededException(config.getStarLimit());
                }
                record.starred = starred;
                touch(record);
                trim();
            }
            save();
            notify(delegate(CloudHistoryListener l) { l.onCacheDataChanged(false); });
            synchronizer.push();
        }

        public FileInfo getThumbFile(CloudHistoryRecord record)
        {
            string version = getThumbFileVersion(record);
            return version == null ? null : provider.getFile(version);
        }

        /// <summary>
        /// A record holds one version of its file, named by the record's id.
        /// </summary>
        public string getRecordVersion(CloudHistoryRecord record)
        {
            return record.id;
        }

        public CloudHistoryFileVersion getFileVersion(CloudHistoryRecord record, string version)
        {
            return version == record.id ? new CloudHistoryFileVersion(record.uri) : null;
        }

        public string getThumbFileVersion(CloudHistoryRecord record)
        {
            return record.thumb;
        }

        /// <summary>
        /// The local path of a record URI, "PC:" + machine + ":" + path.
        /// </summary>
        public string getPathFromFileUri(string fileUri)
        {
            string[] parts = fileUri.Split(new char[] { ':' }, 3);
            return parts.Length == 3 ? parts[2] : null;
        }

        /// <summary>
        /// A copy of the records, newest visit first.
        /// </summary>
        internal List<CloudHistoryRecord> getRecords()
        {
            lock (this)
            {
                return records.OrderByDescending(r => r.lastVisit).ToList();
            }
        }

        internal void notify(Action<CloudHistoryListener> call)
        {
            Listeners.Notify(listeners, call);
        }

        internal void save()
        {
            Store store = new Store();
            lock (this)
            {
                store.records = records;
                store.deleted = deleted;
                File.WriteAllText(provider.getFile(RECORDS_FILE).FullName, JsonConvert.SerializeObject(store));
            }
        }

        internal static string idOf(string fileUri)
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(fileUri))).Replace("-", "").ToLowerInvariant();
            }
        }

        internal CloudHistoryRecord findById(string id)
        {
            return records.FirstOrDefault(r => r.id == id);
        }

        private static void touch(CloudHistoryRecord record)
        {
            record.modified = DateTime.UtcNow.Ticks;
            record.synced = false;
        }

        /// <summary>
        /// Removes a record here and, with fromCloud, at the next push in the cloud too. Call it holding the lock.
        /// </summary>
        internal void remove(CloudHistoryRecord record, bool fromCloud)
        {
            records.Remove(record);
            if (fromCloud && !deleted.Contains(record.id))
            {
                deleted.Add(record.id);
            }
            if (record.thumb != null)
            {
                provider.getFile(record.thumb).Delete();
            }
        }

        /// <summary>
        /// Keeps every starred record and the newest of the others, at most the record limit in all; true when a
        /// record was dropped. Call it holding the lock.
        /// </summary>
        internal bool trim()
        {
            bool dropped = false;
            while (records.Count > config.getRecordLimit())
            {
                CloudHistoryRecord oldest = records.Where(r => !r.starred).OrderBy(r => r.lastVisit).FirstOrDefault();
                if (oldest == null)
                {
                    break;
                }
                remove(oldest, true);
                dropped = true;
            }
            return dropped;
        }

        internal List<string> takeDeleted()
        {
            List<string> ids = deleted;
            deleted = new List<string>();
            return ids;
        }

        internal void keepDeleted(List<string> ids)
        {
            deleted.AddRange(ids.Except(deleted));
        }

        internal void add(CloudHistoryRecord record)
        {
            records.Add(record);
        }

        /// <summary>
        /// Office documents with a password are stored in the older compound format.
        /// </summary>
        private static bool isEncryptedFile(FileInfo file)
        {
            string ext = file.Extension.ToLowerInvariant();
            if (ext != ".docx" && ext != ".xlsx" && ext != ".pptx")
            {
                return false;
            }
            byte[] head = readHead(file, 4);
            return head.Length == 4 && head[0] == 0xD0 && head[1] == 0xCF && head[2] == 0x11 && head[3] == 0xE0;
        }

        /// <summary>
        /// The beginning of a text file (one with no zero byte in its first kilobytes), on one line.
        /// </summary>
        private static string readSummary(FileInfo file)
        {
            byte[] head = readHead(file, 4096);
            if (head.Length == 0 || Array.IndexOf(head, (byte)0) >= 0)
            {
                return null;
            }
            string text = string.Join(" ", Encoding.UTF8.GetString(head).Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
            return text.Length > SUMMARY_LENGTH ? text.Substring(0, SUMMARY_LENGTH) : text;
        }

        private static byte[] readHead(FileInfo file, int count)
        {
            try
            {
                using (FileStream stream = file.OpenRead())
                {
                    byte[] buffer = new byte[count];
                    int read = stream.Read(buffer, 0, count);
                    Array.Resize(ref buffer, read);
                    return buffer;
                }
            }
            catch (Exception)
            {
                return new byte[0];
            }
        }

        /// <summary>
        /// A small picture of the file: the file itself scaled when it is an image, else the desktop's thumbnail of
        /// it (~/.cache/thumbnails) when there is one.
        /// </summary>
        private static bool makeThumb(FileInfo file, FileInfo thumb)
        {
            string source = file.FullName;
            string ext = file.Extension.ToLowerInvariant();
            if (ext != ".png" && ext != ".jpg" && ext != ".jpeg" && ext != ".bmp" && ext != ".gif")
            {
                source = null;
                string cache = Path.Combine(Environment.GetEnvironmentVariable("XDG_CACHE_HOME")
                    ?? Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? "", ".cache"), "thumbnails");
                string name = idOf(new Uri(file.FullName).AbsoluteUri) + ".png";
                foreach (string size in new string[] { "normal", "large" })
                {
                    if (File.Exists(Path.Combine(cache, size, name)))
                    {
                        source = Path.Combine(cache, size, name);
                        break;
                    }
                }
            }
            if (source == null)
            {
                return false;
            }
            try
            {
                using (Image image = Image.FromFile(source))
                {
                    float scale = Math.Min(1f, (float)THUMB_SIZE / Math.Max(image.Width, image.Height));
                    using (Bitmap small = new Bitmap(image, Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale))))
                    {
                        small.Save(thumb.FullName, ImageFormat.Png);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                Base.Log.w("CloudHistory: no thumbnail of " + file.FullName + ": " + e.Message);
                return false;
            }
        }
    }

    /// <summary>
    /// The queries the application makes on the records. The arrays hold encoded record URIs, newest visit first.
    /// </summary>
    public static class CloudHistoryManagerHelper
    {
        /// <summary>
        /// Condition of getStringArray: visited at or before the given time.
        /// </summary>
        public const int VISITED_BEFORE = 5;

        public static int getCount(CloudHistoryManager mgr, bool starredOnly)
        {
            return mgr.getRecords().Count(r => !starredOnly || r.starred);
        }

        public static string[] searchRecordUris(CloudHistoryManager mgr, string keyword, int count, bool starredOnly)
        {
            return encode(mgr.getRecords().Where(r => (!starredOnly || r.starred)
                && r.name.IndexOf(keyword, StringComparison.CurrentCultureIgnoreCase) >= 0), count);
        }

        /// <summary>
        /// The time up to which the record list covers visits: all of them.
        /// </summary>
        public static long updateProjection()
        {
            return long.MaxValue;
        }

        public static string[] getStringArray(CloudHistoryManager mgr, long visitTicks, int condition, int count)
        {
            return encode(mgr.getRecords().Where(r => condition == VISITED_BEFORE && r.lastVisit <= visitTicks), count);
        }

        /// <summary>
        /// The starred records.
        /// </summary>
        public static string[] getStringArray(CloudHistoryManager mgr, int count)
        {
            return encode(mgr.getRecords().Where(r => r.starred), count);
        }

        private static string[] encode(IEnumerable<CloudHistoryRecord> records, int count)
        {
            return records.Take(count).Select(r => Uri.EscapeDataString(r.uri)).ToArray();
        }
    }

    /// <summary>
    /// Runs the manager's cloud tasks one at a time on a thread of its own: pushing the records changed here into the
    /// account's folder (history/ID.json and ID.png), and reading back those that the user's other devices put
    /// there. While started it looks at the cloud every few seconds and tells the listeners of new records there.
    /// </summary>
    public class SQLiteCloudHistoryTaskScheduler
    {
        private const int CHECK_INTERVAL = 3000;

        private ServiceConnection connection;
        private CloudHistoryManager manager;
        private Timer timer;
        private int generation;
        private HashSet<string> announced = new HashSet<string>();
        private Queue<Action> tasks = new Queue<Action>();
        private Thread worker;
        private bool checkQueued;

        public SQLiteCloudHistoryTaskScheduler(ServiceConnection connection)
        {
            this.connection = connection;
        }

        internal void attach(CloudHistoryManager manager)
        {
            this.manager = manager;
        }

        public void start()
        {
            lock (this)
            {
                if (timer == null)
                {
                    timer = new Timer(delegate
                    {
                        // One look at a time waits in the queue.
                        if (!checkQueued)
                        {
                            checkQueued = true;
                            run(check);
                        }
                    }, null, 0, CHECK_INTERVAL);
                }
            }
        }

        public void stop()
        {
            lock (this)
            {
                if (timer != null)
                {
                    timer.Dispose();
                    timer = null;
                }
            }
        }

        /// <summary>
        /// Forgets the new records already told of, so that they are told of again.
        /// </summary>
        public void clear()
        {
            lock (announced)
            {
                announced.Clear();
            }
        }

        internal void abort()
        {
            Interlocked.Increment(ref generation);
            checkQueued = false;
        }

        /// <summary>
        /// Pushes the changes of this device and takes every change of the others.
        /// </summary>
        public void sync()
        {
            run(delegate { reachCloud(true); });
        }

        /// <summary>
        /// Takes the new records of the other devices; NO_NEW_RECORD when there is none.
        /// </summary>
        public void downloadNewRecords()
        {
            run(delegate { reachCloud(false); });
        }

        /// <summary>
        /// Fetches the thumbnails of these records that are in the cloud and not yet here.
        /// </summary>
        public void downloadFiles(string[] ids)
        {
            run(delegate
            {
                string folder = cloudFolder();
                if (folder == null)
                {
                    return;
                }
                bool got = false;
                foreach (string id in ids)
                {
                    FileInfo local = manager.getHistoryFileProvider().getFile(id + ".png");
                    string cloud = Path.Combine(folder, id + ".png");
                    if (!local.Exists && File.Exists(cloud))
                    {
                        File.Copy(cloud, local.FullName);
                        got = true;
                    }
                }
                if (got)
                {
                    manager.notify(delegate(CloudHistoryListener l) { l.onCacheDataChanged(false); });
                }
            });
        }

        internal void push()
        {
            run(delegate
            {
                string folder = cloudFolder();
                if (folder != null)
                {
                    pushTo(folder);
                }
            });
        }

        private void run(Action task)
        {
            int queued = generation;
            lock (tasks)
            {
                tasks.Enqueue(delegate
                {
                    if (queued == generation)
                    {
                        task();
                    }
                });
                if (worker == null)
                {
                    worker = new Thread(work);
                    worker.Name = "CloudHistory";
                    worker.IsBackground = true;
                    worker.Start();
                }
                Monitor.Pulse(tasks);
            }
        }

        /// <summary>
        /// The one thread that runs the tasks in order.
        /// </summary>
        private void work()
        {
            while (true)
            {
                Action task;
                lock (tasks)
                {
                    while (tasks.Count == 0)
                    {
                        Monitor.Wait(tasks);
                    }
                    task = tasks.Dequeue();
                }
                try
                {
                    task();
                }
                catch (Exception e)
                {
                    Base.Log.w("CloudHistory: " + e.Message);
                }
            }
        }

        /// <summary>
        /// The account's history folder in the cloud; null when signed out, offline or the service is off.
        /// </summary>
        private string cloudFolder()
        {
            string account = connection.getAccountFolder();
            if (account == null || !manager.getParser().isServiceEnabled() || !manager.getParser().isNetworkEnabled())
            {
                return null;
            }
            return Directory.CreateDirectory(Path.Combine(account, "history")).FullName;
        }

        private void pushTo(string folder)
        {
            List<CloudHistoryRecord> changed;
            List<string> deleted;
            lock (manager)
            {
                changed = manager.getRecords().Where(r => !r.synced).ToList();
                deleted = manager.takeDeleted();
            }
            try
            {
                foreach (string id in deleted)
                {
                    File.Delete(Path.Combine(folder, id + ".json"));
                    File.Delete(Path.Combine(folder, id + ".png"));
                }
                foreach (CloudHistoryRecord record in changed)
                {
                    CloudHistoryRecord copy = JsonConvert.DeserializeObject<CloudHistoryRecord>(JsonConvert.SerializeObject(record));
                    copy.synced = true;
                    if (record.thumb != null && manager.getHistoryFileProvider().getFile(record.thumb).Exists)
                    {
                        File.Copy(manager.getHistoryFileProvider().getFile(record.thumb).FullName, Path.Combine(folder, record.thumb), true);
                    }
                    File.WriteAllText(Path.Combine(folder, record.id + ".json"), JsonConvert.SerializeObject(copy));
                    lock (manager)
                    {
                        if (record.modified == copy.modified)
                        {
                            record.synced = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
                lock (manager)
                {
                    manager.keepDeleted(deleted);
                }
                throw;
            }
            manager.save();
        }

        /// <summary>
        /// Brings the cloud's changes of records known here into the records, and answers the records that are in
        /// the cloud and not here. A record pushed from here that is gone from the cloud was deleted on another
        /// device.
        /// </summary>
        private List<CloudHistoryRecord> pull(string folder, out bool changed)
        {
            changed = false;
            Dictionary<string, CloudHistoryRecord> cloud = new Dictionary<string, CloudHistoryRecord>();
            HashSet<string> present = new HashSet<string>();
            foreach (string file in Directory.GetFiles(folder, "*.json"))
            {
                present.Add(Path.GetFileNameWithoutExtension(file));
                try
                {
                    CloudHistoryRecord record = JsonConvert.DeserializeObject<CloudHistoryRecord>(File.ReadAllText(file));
                    if (record != null)
                    {
                        cloud[record.id] = record;
                    }
                }
                catch (Exception)
                {
                    // Being written by another device: read it next time.
                }
            }
            List<CloudHistoryRecord> added = new List<CloudHistoryRecord>();
            lock (manager)
            {
                foreach (CloudHistoryRecord local in manager.getRecords())
                {
                    CloudHistoryRecord there;
                    if (local.synced && !present.Contains(local.id))
                    {
                        manager.remove(local, false);
                        changed = true;
                    }
                    else if (local.synced && cloud.TryGetValue(local.id, out there) && there.modified > local.modified)
                    {
                        local.name = there.name;
                        local.lastVisit = there.lastVisit;
                        local.starred = there.starred;
                        local.summary = there.summary;
                        local.modified = there.modified;
                        changed = true;
                    }
                }
                foreach (CloudHistoryRecord record in cloud.Values)
                {
                    if (manager.findById(record.id) == null)
                    {
                        added.Add(record);
                    }
                }
            }
            if (changed)
            {
                manager.save();
            }
            return added.OrderByDescending(r => r.lastVisit).ToList();
        }

        /// <summary>
        /// The timer's look at the cloud: pushes, takes the changes of known records and tells of new ones once.
        /// </summary>
        private void check()
        {
            checkQueued = false;
            string folder = cloudFolder();
            if (folder == null)
            {
                return;
            }
            pushTo(folder);
            bool changed;
            List<CloudHistoryRecord> added = pull(folder, out changed);
            if (changed)
            {
                manager.notify(delegate(CloudHistoryListener l) { l.onCacheDataChanged(true); });
            }
            bool fresh = false;
            lock (announced)
            {
                foreach (CloudHistoryRecord record in added)
                {
                    fresh |= announced.Add(record.id);
                }
            }
            if (fresh)
            {
                manager.notify(delegate(CloudHistoryListener l) { l.onServerDataChanged(); });
            }
        }

        /// <summary>
        /// A cloud that cannot be read or written is a network failure to the user.
        /// </summary>
        private void reachCloud(bool all)
        {
            try
            {
                download(all);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Base.Log.w("CloudHistory: " + e.Message);
                manager.notify(delegate(CloudHistoryListener l) { l.onSyncFailed(CloudHistoryManager.SyncFailedType.NETWORK_ERROR); });
            }
        }

        private void download(bool all)
        {
            string account = connection.getAccountFolder();
            string folder = cloudFolder();
            if (folder == null)
            {
                CloudHistoryManager.SyncFailedType type = account == null
                    ? CloudHistoryManager.SyncFailedType.FILE_UNAUTHENTICATED : CloudHistoryManager.SyncFailedType.NETWORK_ERROR;
                manager.notify(delegate(CloudHistoryListener l) { l.onSyncFailed(type); });
                return;
            }
            if (all)
            {
                manager.notify(delegate(CloudHistoryListener l) { l.onSyncStateChanged(CloudHistoryManager.SyncState.ONLINE); });
                pushTo(folder);
            }
            bool changed;
            List<CloudHistoryRecord> added = pull(folder, out changed);
            if (all)
            {
                manager.notify(delegate(CloudHistoryListener l) { l.onSyncStateChanged(CloudHistoryManager.SyncState.REFRESHING); });
            }
            if (added.Count == 0 && !all)
            {
                manager.notify(delegate(CloudHistoryListener l) { l.onSyncFailed(CloudHistoryManager.SyncFailedType.NO_NEW_RECORD); });
                return;
            }
            bool limited = false;
            lock (manager)
            {
                foreach (CloudHistoryRecord record in added)
                {
                    record.synced = true;
                    manager.add(record);
                }
                limited = manager.trim();
            }
            lock (announced)
            {
                announced.Clear();
            }
            manager.save();
            if (limited)
            {
                pushTo(folder);
            }
            string[] ids = added.Select(r => r.id).ToArray();
            bool hasChanged = changed || ids.Length > 0;
            manager.notify(delegate(CloudHistoryListener l) { l.onSyncDownload(ids, hasChanged); });
            if (limited)
            {
                manager.notify(delegate(CloudHistoryListener l) { l.onRecordLimit(); });
            }
        }
    }

    /// <summary>
    /// Finds the documents opened on this machine: the local files that the desktop's recently-used list
    /// (~/.local/share/recently-used.xbel) shows visited since the last look, and the ones it is handed, and hands
    /// them to its task while enabled.
    /// </summary>
    public class SQLiteCloudHistoryScheduler
    {
        public interface SQLiteCloudHistoryTask
        {
            void localRecordIncrease(List<string> increaseRecord);
        }

        private const int CHECK_INTERVAL = 2000;

        private static SQLiteCloudHistoryScheduler sInstance;

        private SQLiteCloudHistoryTask task;
        private bool enabled;
        private Timer timer;
        private DateTime lastLook = DateTime.UtcNow;
        private List<string> handed = new List<string>();
        private HashSet<string> retried = new HashSet<string>();

        public static SQLiteCloudHistoryScheduler instance()
        {
            lock (typeof(SQLiteCloudHistoryScheduler))
            {
                if (sInstance == null)
                {
                    sInstance = new SQLiteCloudHistoryScheduler();
                }
                return sInstance;
            }
        }

        public void registerSQLiteCloudHistoryTask(SQLiteCloudHistoryTask task)
        {
            this.task = task;
        }

        public void setEnable(bool isEnable)
        {
            enabled = isEnable;
        }

        public void start()
        {
            lock (this)
            {
                lastLook = DateTime.UtcNow;
                if (timer == null)
                {
                    timer = new Timer(delegate { look(); });
                }
                timer.Change(CHECK_INTERVAL, Timeout.Infinite);
            }
        }

        public void stop()
        {
            lock (this)
            {
                if (timer != null)
                {
                    timer.Dispose();
                    timer = null;
                }
            }
        }

        /// <summary>
        /// Hands these files to the task at the next look; a file that fails twice is dropped.
        /// </summary>
        public void scheduleFailedRecords(List<string> failedRecords)
        {
            lock (this)
            {
                foreach (string path in failedRecords)
                {
                    if (retried.Add(path))
                    {
                        handed.Add(path);
                    }
                }
            }
            scheduleLocalIncrease();
        }

        /// <summary>
        /// Arms the next look.
        /// </summary>
        public void scheduleLocalIncrease()
        {
            lock (this)
            {
                if (timer != null)
                {
                    timer.Change(CHECK_INTERVAL, Timeout.Infinite);
                }
            }
        }

        private void look()
        {
            List<string> paths;
            DateTime since;
            lock (this)
            {
                since = lastLook;
                lastLook = DateTime.UtcNow;
                paths = handed;
                handed = new List<string>();
            }
            try
            {
                paths.AddRange(readRecentlyUsed(since).Where(p => !paths.Contains(p)));
            }
            catch (Exception e)
            {
                Base.Log.w("CloudHistory: recently-used list: " + e.Message);
            }
            if (enabled && task != null && paths.Count > 0)
            {
                task.localRecordIncrease(paths);
            }
            else
            {
                scheduleLocalIncrease();
            }
        }

        /// <summary>
        /// The local files of the recently-used list visited or changed after the given time.
        /// </summary>
        private static List<string> readRecentlyUsed(DateTime since)
        {
            string data = Environment.GetEnvironmentVariable("XDG_DATA_HOME")
                ?? Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? "", ".local", "share");
            string file = Path.Combine(data, "recently-used.xbel");
            List<string> paths = new List<string>();
            if (!File.Exists(file) || File.GetLastWriteTimeUtc(file) < since.AddSeconds(-1))
            {
                return paths;
            }
            XmlDocument xbel = new XmlDocument();
            xbel.Load(file);
            foreach (XmlElement bookmark in xbel.GetElementsByTagName("bookmark"))
            {
                string href = bookmark.GetAttribute("href");
                DateTime visited = DateTime.MinValue;
                foreach (string stamp in new string[] { bookmark.GetAttribute("visited"), bookmark.GetAttribute("modified") })
                {
                    DateTime at;
                    if (DateTime.TryParse(stamp, null, System.Globalization.DateTimeStyles.AdjustToUniversal, out at) && at > visited)
                    {
                        visited = at;
                    }
                }
                if (href.StartsWith("file://") && visited > since)
                {
                    paths.Add(new Uri(href).LocalPath);
                }
            }
            return paths;
        }
    }
}
