// Stands in for the cloud-font service client (LocalStorage.ISyncClient, what the font page calls the
// font manager). The account's fonts are files in its cloud folder, <account folder>/fonts/<family>/<file>.
// An upload copies a font file there with progress; a sync downloads the fonts this machine lacks over
// the loopback URL into the user's font folder (~/.fonts) and runs fc-cache.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Base;
using LocalStorage;
using LocalStorage.SyncErrors;

namespace ClipServices
{
    public class CloudFontManager : ISyncClient
    {
        private const string TAG = "CloudFontManager::";
        /// <summary>
        /// Font families the account may store, and the most that an upgraded account gets.
        /// </summary>
        public const int FONT_LIMIT = 10;
        public const int FONT_LIMIT_MAX = 25;
        private const string FONT_FOLDER = "fonts";
        private const int BLOCK_SIZE = 64 * 1024;

        private ServiceConnection mConnection;
        private INetworkStatus mNetworkStatus;
        private readonly List<ISyncListener> mListeners = new List<ISyncListener>();
        private readonly List<ITransferListener> mTransferListeners = new List<ITransferListener>();
        /// <summary>
        /// The entries handed to AddEntry since sign-in: waiting, uploading and finished.
        /// </summary>
        private readonly List<ICacheEntry> mEntries = new List<ICacheEntry>();
        private readonly Queue<Action> mJobs = new Queue<Action>();
        private bool mRunning;

        public CloudFontManager(ServiceConnection connection)
        {
            mConnection = connection;
        }

        public void SetConnection(ServiceConnection connection)
        {
            mConnection = connection;
        }

        /// <summary>
        /// The account's font folder in the cloud, or null while signed out.
        /// </summary>
        private string getFontFolder()
        {
            string account = mConnection == null ? null : mConnection.getAccountFolder();
            return account == null ? null : Path.Combine(account, FONT_FOLDER);
        }

        /// <summary>
        /// ~/.fonts, read from HOME each time (Mono keeps the user profile folder it started with).
        /// </summary>
        private static string getUserFontFolder()
        {
            return Path.Combine(Environment.GetEnvironmentVariable("HOME"), ".fonts");
        }

        public bool IsOnline()
        {
            return mConnection != null && mConnection.IsConnected() && getFontFolder() != null
                && (mNetworkStatus == null || mNetworkStatus.isNetworkEnabled());
        }

        public int GetLimit()
        {
            return FONT_LIMIT;
        }

        public int GetLimitMax()
        {
            return FONT_LIMIT_MAX;
        }

        public void AddListener(ISyncListener listener)
        {
            lock (mListeners)
            {
                if (!mListeners.Contains(listener))
                {
                    mListeners.Add(listener);
                }
            }
        }

        public void AddTransferListener(ITransferListener listener)
        {
            lock (mTransferListeners)
            {
                if (!mTransferListeners.Contains(listener))
                {
                    mTransferListeners.Add(listener);
                }
            }
        }

        public void SetNetworkStatus(INetworkStatus status)
        {
            mNetworkStatus = status;
        }

        public void Connect()
        {
            StartSync();
        }

        public void StartSync()
        {
            post(sync);
        }

        public void Refresh()
        {
            StartSync();
        }

        /// <summary>
        /// Jobs still queued are dropped; the one running ends on its own.
        /// </summary>
        public void StopSync()
        {
            lock (mJobs)
            {
                mJobs.Clear();
            }
        }

        public void Disconnect()
        {
            StopSync();
        }

        /// <summary>
        /// Forgets the uploads of the account that signed out.
        /// </summary>
        public void ResetCache()
        {
            StopSync();
            lock (mEntries)
            {
                mEntries.Clear();
            }
        }

        /// <summary>
        /// Waits until the queued uploads are done (called on exit).
        /// </summary>
        public void FlushCache()
        {
            while (true)
            {
                lock (mJobs)
                {
                    if (!mRunning)
                    {
                        return;
                    }
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// id is the font family, name the font file. The entry takes the file's name as its id.
        /// </summary>
        public ICacheEntry CreateEntry(string id, string name, bool flag)
        {
            CacheEntry entry = new CacheEntry(Path.GetFileName(name), id, name);
            entry.SetCreateTime(CacheEntry.ToTime(DateTime.UtcNow));
            return entry;
        }

        /// <summary>
        /// Queues the entry's file for upload; an entry for the same file replaces the earlier one.
        /// </summary>
        public void AddEntry(ICacheEntry entry)
        {
            lock (mEntries)
            {
                mEntries.RemoveAll(e => e.GetName() == entry.GetName() && e.GetId() == entry.GetId());
                entry.SetStatus(CacheState.WAITING);
                mEntries.Add(entry);
            }
            post(delegate { upload(entry); });
        }

        public ICacheEntry[] GetAllEntries()
        {
            lock (mEntries)
            {
                return mEntries.ToArray();
            }
        }

        public void DeleteEntry(ICacheEntry entry)
        {
            lock (mEntries)
            {
                mEntries.Remove(entry);
            }
        }

        /// <summary>
        /// The fonts stored in the cloud, from position start on.
        /// </summary>
        public ICacheEntry[] GetEntriesFrom(int start)
        {
            List<ICacheEntry> fonts = new List<ICacheEntry>();
            string folder = getFontFolder();
            if (folder != null && Directory.Exists(folder))
            {
                foreach (string family in Directory.GetDirectories(folder).OrderBy(d => d))
                {
                    foreach (string file in Directory.GetFiles(family).Where(f => !f.EndsWith(".part")).OrderBy(f => f))
                    {
                        CacheEntry font = new CacheEntry(Path.GetFileName(file), Path.GetFileName(family), file);
                        font.SetStatus(CacheState.FINISHED);
                        fonts.Add(font);
                    }
                }
            }
            return fonts.Skip(start).ToArray();
        }

        /// <summary>
        /// Deletes a font family from the cloud.
        /// </summary>
        public void RemoveEntry(string id)
        {
            post(delegate
            {
                string folder = getFontFolder();
                if (folder == null)
                {
                    notifyFailed(SyncError.NETWORK_ERROR);
                    return;
                }
                string family = Path.Combine(folder, id);
                if (Directory.Exists(family))
                {
                    Directory.Delete(family, true);
                }
                notifyCacheDataChanged();
            });
        }

        private void post(Action job)
        {
            lock (mJobs)
            {
                mJobs.Enqueue(job);
                if (mRunning)
                {
                    return;
                }
                mRunning = true;
            }
            ThreadPool.QueueUserWorkItem(delegate { runJobs(); });
        }

        private void runJobs()
        {
            while (true)
            {
                Action job;
                lock (mJobs)
                {
                    if (mJobs.Count == 0)
                    {
                        mRunning = false;
                        return;
                    }
                    job = mJobs.Dequeue();
                }
                try
                {
                    job();
                }
                catch (Exception e)
                {
                    Log.error(TAG + e);
                }
            }
        }

        private void upload(ICacheEntry entry)
        {
            string family = entry.GetName();
            string id = entry.GetId();
            string folder = getFontFolder();
            if (folder == null || !IsOnline())
            {
                dropEntry(entry);
                notifyFailed(SyncError.NETWORK_ERROR);
                return;
            }
            string familyFolder = Path.Combine(folder, family);
            List<string> stored = GetEntriesFrom(0).Select(e => e.GetName()).Distinct().ToList();
            if (!stored.Contains(family) && stored.Count >= GetLimit())
            {
                dropEntry(entry);
                notifyFailed(SyncError.EXCEED_LIMIT);
                return;
            }

            Directory.CreateDirectory(familyFolder);
            string target = Path.Combine(familyFolder, id);
            string part = target + ".part";
            entry.SetStatus(CacheState.UPLOADING);
            notifyTransfer(l => l.started(family, id));
            bool canceled = false;
            try
            {
                using (FileStream input = File.OpenRead(entry.GetFilePath()))
                using (FileStream output = File.Create(part))
                {
                    byte[] buffer = new byte[BLOCK_SIZE];
                    long done = 0;
                    int read;
                    while (!canceled && (read = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        output.Write(buffer, 0, read);
                        done += read;
                        int percent = familyPercent(family, entry, done);
                        notifyTransfer(l => l.transferred(family, id, percent));
                        notifyTransfer(l => canceled |= l.isCanceled(family, id, target));
                    }
                }
                if (canceled)
                {
                    File.Delete(part);
                    DeleteEntry(entry);
                    notifyTransfer(l => l.aborted(family, id));
                    return;
                }
                if (File.Exists(target))
                {
                    File.Delete(target);
                }
                File.Move(part, target);
            }
            catch (IOException e)
            {
                Log.error(TAG + e.Message);
                dropEntry(entry);
                notifyFailed(SyncError.NETWORK_ERROR);
                return;
            }
            entry.SetStatus(CacheState.FINISHED);
            notifyTransfer(l => l.completed(family, id, target));
            notifyCacheDataChanged();
        }

        /// <summary>
        /// Percentage of the family's queued bytes that are stored, counting doneBytes of the file
        /// in progress.
        /// </summary>
        private int familyPercent(string family, ICacheEntry current, long doneBytes)
        {
            long total = 0, done = doneBytes;
            foreach (ICacheEntry e in GetAllEntries().Where(e => e.GetName() == family))
            {
                total += e.GetSize();
                if (e != current && e.GetStatus() == CacheState.FINISHED)
                {
                    done += e.GetSize();
                }
            }
            return total == 0 ? 100 : (int)(done * 100 / total);
        }

        private void dropEntry(ICacheEntry entry)
        {
            DeleteEntry(entry);
            notifyTransfer(l => l.failed(entry.GetName(), entry.GetId()));
        }

        /// <summary>
        /// Downloads every cloud font that no font folder of this machine holds into the user's font
        /// folder, then has fontconfig pick the new files up.
        /// </summary>
        private void sync()
        {
            if (!IsOnline())
            {
                notifyFailed(SyncError.NETWORK_ERROR);
                return;
            }
            string userFonts = getUserFontFolder();
            HashSet<string> installed = installedFontFiles();
            List<string> ids = new List<string>();
            foreach (ICacheEntry font in GetEntriesFrom(0))
            {
                string target = Path.Combine(userFonts, font.GetId());
                if (installed.Contains(font.GetId()) || File.Exists(target))
                {
                    continue;
                }
                Directory.CreateDirectory(userFonts);
                string url = mConnection.getCloudUrl(Path.GetFullPath(font.GetFilePath()).Substring(Path.GetFullPath(CloudFolder.Root).Length));
                try
                {
                    using (WebClient client = new WebClient())
                    {
                        client.DownloadFile(url, target + ".part");
                    }
                }
                catch (WebException e)
                {
                    Log.error(TAG + e.Message);
                    notifyFailed(SyncError.NETWORK_ERROR);
                    return;
                }
                File.Move(target + ".part", target);
                ids.Add(font.GetId());
            }
            if (ids.Count > 0)
            {
                run("fc-cache", "-f \"" + userFonts + "\"");
            }
            notify(l => l.onSyncDownload(ids.ToArray(), ids.Count > 0));
        }

        /// <summary>
        /// The file names of the fonts that fontconfig knows.
        /// </summary>
        private static HashSet<string> installedFontFiles()
        {
            HashSet<string> files = new HashSet<string>();
            foreach (string line in run("fc-list", ": file").Split('\n'))
            {
                files.Add(Path.GetFileName(line.Trim().TrimEnd(':')));
            }
            return files;
        }

        private static string run(string program, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(program, arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        private void notify(Action<ISyncListener> callback)
        {
            Listeners.Notify(mListeners, callback);
        }

        private void notifyTransfer(Action<ITransferListener> callback)
        {
            Listeners.Notify(mTransferListeners, callback);
        }

        private void notifyCacheDataChanged()
        {
            notify(l => l.onCacheDataChanged());
        }

        private void notifyFailed(SyncError error)
        {
            notify(l => l.onSyncFailed(error));
        }

        // Not called by this program.
        public int GetPendingCount() { throw new NotSupportedException(); }
        public int GetQueueSize() { throw new NotSupportedException(); }
        public ICacheEntry[] GetEntriesByPage(int page) { throw new NotSupportedException(); }
        public void RemoveListener(ISyncListener listener) { throw new NotSupportedException(); }
        public void PauseSync() { throw new NotSupportedException(); }
        public void ResumeSync() { throw new NotSupportedException(); }
        public OffieService.SessionInfo GetSession() { throw new NotSupportedException(); }
        public void UpdateEntry(ICacheEntry entry) { throw new NotSupportedException(); }
        public void DownloadEntry(string id) { throw new NotSupportedException(); }
        public bool TrySetReady(string id, bool ready) { throw new NotSupportedException(); }
    }
}
