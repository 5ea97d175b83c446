// Stand-in for the clip service of the cloud clipboard SDK (not available). The local list of recent clips is
// Downloads.HistoryCache and the file manager Downloads.Downloader. The cloud is the account's folder in the cloud
// folder (ServiceConnection.getAccountFolder()): each pushed clip is one record file there, its file is kept under
// clipfiles/<id> of the cloud folder and downloaded over the loopback HTTP server. Every instance shares that folder,
// so a record written by another device (another HOME) is pulled here and handed to the clip change listeners.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using CloudClipApplication.Tools;
using Downloads;
using Newtonsoft.Json;

namespace ClipServices
{
    public interface IClipBoardChanged
    {
        void onPullClip(IClip clip);
    }

    public interface IOnPushSuccessListener
    {
        void onPushSuccess(RequestPushResult result, IClip clip);
    }

    public interface IOnUploaderListener
    {
        void onUploaderIng(string clipId, float precent);
    }

    public class RequestPushResult
    {
        private int pushCountOfMonth;

        public RequestPushResult(int pushCountOfMonth)
        {
            this.pushCountOfMonth = pushCountOfMonth;
        }

        public int getPushCountOfMonth()
        {
            return pushCountOfMonth;
        }
    }

    /// <summary>
    /// A push the service refused: PUSH_FILE_CANCLE, FILE_NO_FIND, FILE_TOO_LARGE, PUSH_OUT_LIMIT or FILE_IN_USED.
    /// </summary>
    public class ClipException : Exception
    {
        private string code;

        public ClipException(string code) : base(code)
        {
            this.code = code;
        }

        public string getCode()
        {
            return code;
        }
    }

    public class ClipService
    {
        /// <summary>
        /// Pushes an account may make in a month.
        /// </summary>
        public const int MONTHLY_PUSH_LIMIT = 500;

        internal const string FILES = "clipfiles";

        private ServiceConnection connection;
        private HistoryCache cache;
        private Downloader fileManager;
        private ClipUploader uploader;
        private CloudClipList cloud;
        private List<IClipBoardChanged> clipListeners = new List<IClipBoardChanged>();
        private List<IOnPushSuccessListener> pushListeners = new List<IOnPushSuccessListener>();

        public ClipService(ServiceConnection connection)
        {
            this.connection = connection;
            this.cache = new HistoryCache();
            this.fileManager = new Downloader(new DownloadHost(connection.getCloudUrl(FILES) + "/"));
            this.uploader = new ClipUploader();
            this.cloud = new CloudClipList(this);
            Thread watcher = new Thread(WatchPulls);
            watcher.IsBackground = true;
            watcher.Start();
        }

        public ServiceConnection getConnection()
        {
            return connection;
        }

        public Downloader getFileManager()
        {
            return fileManager;
        }

        public ClipUploader getClipUploader()
        {
            return uploader;
        }

        public CloudClipList getCloud()
        {
            return cloud;
        }

        public void addClipChangeListener(IClipBoardChanged listener)
        {
            lock (clipListeners)
            {
                clipListeners.Add(listener);
            }
        }

        public void AddOnPushSuccessListener(IOnPushSuccessListener listener)
        {
            lock (pushListeners)
            {
                pushListeners.Add(listener);
            }
        }

        #region the local list

        /// <summary>
        /// The newest count ids, oldest first.
        /// </summary>
        public string[] getClipIds(int count)
        {
            return cache.GetRecent(count);
        }

        public IClip getClip(string id)
        {
            return cache.GetEntry(id) as IClip;
        }

        /// <summary>
        /// Keeps the clip as the newest; the same text or file already kept is moved up and returned instead.
        /// </summary>
        public IClip addClip(IClip clip)
        {
            return getClip(cache.Add(clip));
        }

        /// <summary>
        /// The kept clip of the same text, file or id, or null.
        /// </summary>
        public IClip findClip(IClip clip)
        {
            return cache.Find(clip) as IClip;
        }

        public void removeClip(string id)
        {
            cache.Remove(id);
        }

        public void removeAllClip()
        {
            cache.Clear();
        }

        public void ReplaceTextClip(IClip oldClip, IClip newClip)
        {
            cache.Replace(oldClip, newClip);
        }

        public void UnloadLocalClips()
        {
            cache.Save();
        }

        #endregion

        #region the cloud

        /// <summary>
        /// The account's clips folder; an Exception with 401 when signed out.
        /// </summary>
        internal string getClipsFolder()
        {
            string account = connection.getAccountFolder();
            if (account == null)
            {
                throw new Exception("401 Unauthorized");
            }
            if (!NetworkUtil.IsNetworkAvailable())
            {
                throw new IOException("No network");
            }
            return Directory.CreateDirectory(Path.Combine(account, "clips")).FullName;
        }

        internal static string getFilesFolder()
        {
            return Directory.CreateDirectory(Path.Combine(CloudFolder.Root, FILES)).FullName;
        }

        /// <summary>
        /// Sends the clip to the cloud, so the account's other devices pull it; a file is uploaded first.
        /// Blocks until done; throws a ClipException when the service refuses it.
        /// </summary>
        public RequestPushResult pushClip(IClip clip)
        {
            string folder = getClipsFolder();
            string countFile = Path.Combine(folder, "count-" + DateTime.Now.ToString("yyyyMM"));
            int count = File.Exists(countFile) ? int.Parse(File.ReadAllText(countFile).Trim()) : 0;
            if (count >= MONTHLY_PUSH_LIMIT)
            {
                throw new ClipException("PUSH_OUT_LIMIT");
            }
            string path;
            if (clip.isFile() && clip.getMessage().TryGetValue(ClipConstants.FILE_SOURCE_LOCAL, out path))
            {
                upload(clip, path);
            }
            ClipItem record = ((ClipItem)clip).toCloud(connection.getDeviceId());
            cloud.write(folder, record);
            File.WriteAllText(countFile, (count + 1).ToString());

            RequestPushResult result = new RequestPushResult(count + 1);
            Listeners.Notify(pushListeners, l => l.onPushSuccess(result, clip));
            return result;
        }

        private void upload(IClip clip, string path)
        {
            if (!File.Exists(path))
            {
                throw new ClipException("FILE_NO_FIND");
            }
            if (new FileInfo(path).Length >= ClipConstants.MAX_FILE_SIZE)
            {
                throw new ClipException("FILE_TOO_LARGE");
            }
            FileStream source;
            try
            {
                source = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            catch (IOException)
            {
                throw new ClipException("FILE_IN_USED");
            }
            using (source)
            {
                uploader.upload(clip.GetId(), source, Path.Combine(getFilesFolder(), clip.GetId()));
            }
        }

        /// <summary>
        /// Asks the account's phone to take a photo and send it back as a clip.
        /// </summary>
        public void requestCamera()
        {
            File.WriteAllText(Path.Combine(getClipsFolder(), "camera-request"),
                connection.getDeviceId() + " " + DateTime.UtcNow.ToString("o"));
        }

        /// <summary>
        /// Once a second, hands every record another device wrote since the account was first seen here to the
        /// clip change listeners, oldest first.
        /// </summary>
        private void WatchPulls()
        {
            string account = null;
            HashSet<string> seen = new HashSet<string>();
            while (true)
            {
                Thread.Sleep(1000);
                try
                {
                    string now = connection.getAccountFolder();
                    if (now != account)
                    {
                        account = now;
                        seen = null;
                    }
                    string folder = account == null ? null : Path.Combine(account, "clips");
                    if (folder == null || !NetworkUtil.IsNetworkAvailable())
                    {
                        continue;
                    }
                    List<string> files = Directory.Exists(folder) ? cloud.listRecords(folder) : new List<string>();
                    if (seen == null)
                    {
                        seen = new HashSet<string>(files);
                        continue;
                    }
                    for (int i = files.Count - 1; i >= 0; i--)
                    {
                        if (!seen.Add(files[i]))
                        {
                            continue;
                        }
                        ClipItem record = cloud.read(files[i]);
                        if (record != null && record.device != connection.getDeviceId())
                        {
                            firePull(cloud.share(record));
                        }
                    }
                }
                catch (Exception e)
                {
                    Base.Log.w("ClipService: " + e.Message);
                }
            }
        }

        private void firePull(IClip clip)
        {
            Listeners.Notify(clipListeners, l => l.onPullClip(clip));
        }

        #endregion
    }

    /// <summary>
    /// Copies a file to the cloud, telling its listeners the progress; cancel stops it.
    /// </summary>
    public class ClipUploader
    {
        private List<IOnUploaderListener> listeners = new List<IOnUploaderListener>();
        private HashSet<string> uploading = new HashSet<string>();
        private HashSet<string> cancelled = new HashSet<string>();

        public void addUploaderListener(IOnUploaderListener listener)
        {
            lock (listeners)
            {
                listeners.Add(listener);
            }
        }

        /// <summary>
        /// Stops the upload of that clip; its push then throws PUSH_FILE_CANCLE.
        /// </summary>
        public void cancel(string clipId)
        {
            lock (cancelled)
            {
                if (uploading.Contains(clipId))
                {
                    cancelled.Add(clipId);
                }
            }
        }

        internal void upload(string clipId, Stream source, string target)
        {
            lock (cancelled)
            {
                uploading.Add(clipId);
            }
            string part = target + ".part";
            try
            {
                using (FileStream output = new FileStream(part, FileMode.Create))
                {
                    byte[] buffer = new byte[32768];
                    long done = 0;
                    int read;
                    while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        lock (cancelled)
                        {
                            if (cancelled.Contains(clipId))
                            {
                                throw new ClipException("PUSH_FILE_CANCLE");
                            }
                        }
                        output.Write(buffer, 0, read);
                        done += read;
                        progress(clipId, done * 100f / source.Length);
                    }
                }
                if (File.Exists(target))
                {
                    File.Delete(target);
                }
                File.Move(part, target);
            }
            finally
            {
                if (File.Exists(part))
                {
                    File.Delete(part);
                }
                lock (cancelled)
                {
                    uploading.Remove(clipId);
                    cancelled.Remove(clipId);
                }
            }
        }

        private void progress(string clipId, float precent)
        {
            Listeners.Notify(listeners, l => l.onUploaderIng(clipId, precent));
        }
    }

    /// <summary>
    /// The account's clips in the cloud, newest first, fetched a page at a time.
    /// </summary>
    public class CloudClipList
    {
        private ClipService service;
        private string account;
        private LinkedList<IClip> clips;
        private bool more;
        private Dictionary<string, IClip> known = new Dictionary<string, IClip>();

        internal CloudClipList(ClipService service)
        {
            this.service = service;
        }

        /// <summary>
        /// The clips last fetched, or null before the first fetch of this account.
        /// </summary>
        public LinkedList<IClip> getClips()
        {
            lock (this)
            {
                return account == service.getConnection().getAccountFolder() ? clips : null;
            }
        }

        /// <summary>
        /// Keeps only the newest count of the clips last fetched.
        /// </summary>
        public void keepCount(int count)
        {
            lock (this)
            {
                while (clips != null && clips.Count > count)
                {
                    clips.RemoveLast();
                    more = true;
                }
            }
        }

        public bool hasMore()
        {
            return more;
        }

        /// <summary>
        /// Fetches the newest count clips; throws when the cloud cannot be reached.
        /// </summary>
        public LinkedList<IClip> requestClips(int count)
        {
            string folder = service.getClipsFolder();
            List<string> files = listRecords(folder);
            LinkedList<IClip> list = new LinkedList<IClip>();
            for (int i = 0; i < files.Count && list.Count < count; i++)
            {
                ClipItem record = read(files[i]);
                if (record != null)
                {
                    list.AddLast(share(record));
                }
            }
            lock (this)
            {
                account = service.getConnection().getAccountFolder();
                clips = list;
                more = files.Count > list.Count;
                return new LinkedList<IClip>(list);
            }
        }

        public void delete(string id)
        {
            foreach (string file in Directory.GetFiles(service.getClipsFolder(), "*_" + id + ".json"))
            {
                File.Delete(file);
            }
            deleteFile(id);
            lock (this)
            {
                if (clips != null)
                {
                    foreach (IClip clip in clips)
                    {
                        if (clip.GetId() == id)
                        {
                            clips.Remove(clip);
                            break;
                        }
                    }
                }
            }
        }

        public void clearAll()
        {
            foreach (string file in listRecords(service.getClipsFolder()))
            {
                File.Delete(file);
                deleteFile(Path.GetFileNameWithoutExtension(file).Substring(20));
            }
            lock (this)
            {
                clips = new LinkedList<IClip>();
                more = false;
            }
        }

        /// <summary>
        /// Puts a clip just pushed from here at the top of the clips last fetched.
        /// </summary>
        public void addHistory(IClip clip)
        {
            lock (this)
            {
                known[clip.GetId()] = clip;
                if (clips != null && account == service.getConnection().getAccountFolder())
                {
                    clips.AddFirst(clip);
                }
            }
        }

        /// <summary>
        /// One object per clip id, so a clip's download state and save path hold wherever it is shown.
        /// </summary>
        internal IClip share(ClipItem record)
        {
            lock (this)
            {
                IClip clip;
                if (!known.TryGetValue(record.GetId(), out clip))
                {
                    clip = service.getClip(record.GetId()) ?? record;
                    known[record.GetId()] = clip;
                }
                return clip;
            }
        }

        /// <summary>
        /// The record files, newest first: each is named by its push time and clip id.
        /// </summary>
        internal List<string> listRecords(string folder)
        {
            List<string> files = new List<string>(Directory.GetFiles(folder, "*.json"));
            files.Sort(StringComparer.Ordinal);
            files.Reverse();
            return files;
        }

        internal ClipItem read(string file)
        {
            try
            {
                return JsonConvert.DeserializeObject<ClipItem>(File.ReadAllText(file));
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// A clip pushed again replaces its record and becomes the newest.
        /// </summary>
        internal void write(string folder, ClipItem record)
        {
            foreach (string file in Directory.GetFiles(folder, "*_" + record.GetId() + ".json"))
            {
                File.Delete(file);
            }
            string name = Path.Combine(folder, DateTime.UtcNow.Ticks.ToString("D19") + "_" + record.GetId());
            File.WriteAllText(name + ".tmp", JsonConvert.SerializeObject(record));
            File.Move(name + ".tmp", name + ".json");
        }

        private static void deleteFile(string id)
        {
            string file = Path.Combine(ClipService.getFilesFolder(), id);
            if (File.Exists(file))
            {
                File.Delete(file);
            }
        }
    }
}
