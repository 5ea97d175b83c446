/*
 * Declares the contracts between the local cache and a sync service. ISyncClient covers the client
 * side: queue counts, sync and connection control, listeners and blocking entry operations.
 * ICacheEntry carries one cached item's metadata, ICacheService covers cache lookups, quotas,
 * uploads and entry limits, and smaller interfaces cover network status, cache observers, sync
 * listeners and quota data. ICacheEntry's accessors cover the fields CacheStore persists, so a new
 * persisted field needs matching members here.
 */
using System.Collections.Generic;
using OffieService;

namespace LocalStorage
{
    public interface ISyncClient : ISyncBase    // CloudFont client side interface
    {
        bool IsOnline();
        /* Queue Controller */
        int GetPendingCount();
        int GetQueueSize();

        /// <summary>
        /// Entries can be fetched by page number or from a start position, and neither signature
        /// fixes a page size.
        /// </summary>
        ICacheEntry[] GetEntriesByPage(int page);
        ICacheEntry[] GetEntriesFrom(int start);

        void AddEntry(ICacheEntry entry);
        void AddListener(ISyncListener listener);
        void RemoveListener(ISyncListener listener);
        void SetNetworkStatus(INetworkStatus status);

        void StartSync();
        void StopSync();

        void PauseSync();
        void ResumeSync();

        void ResetCache();
        void FlushCache();

        void Connect();
        void Disconnect();


        /* ============================= Blocking Interface =============================
         */ 
        ICacheEntry CreateEntry(string id, string name, bool flag);

        void RemoveEntry(string id);

        ICacheEntry[] GetAllEntries();


        void AddTransferListener(ITransferListener listener);

        SessionInfo GetSession();

        void UpdateEntry(ICacheEntry entry);
        void DeleteEntry(ICacheEntry entry);

        void DownloadEntry(string id);

        /// <summary>
        /// The bool result lets the caller tell whether the ready state was applied for that id.
        /// </summary>
        bool TrySetReady(string id, bool ready);

        // Auxiliary
        void Refresh();
    }

    /// <summary>
    /// IsReady has no matching setter, unlike the other fields, so readiness cannot be set through
    /// this interface.
    /// </summary>
    public interface ICacheEntry
    {
        string GetId();
        void SetId(string id);
        string GetName();
        void SetName(string name);
        long GetCreateTime();
        void SetCreateTime(long createTime);
        long GetSize();
        void SetSize(long size);
        string GetFilePath();
        void SetFilePath(string filePath);
        string GetFormat();
        void SetFormat(string format);

        int GetStatus();
        void SetStatus(int status);

        bool IsReady();
        bool IsDirty();
        void SetDirty(bool dirty);
        bool IsSameEntry(ICacheEntry other);
        void CopyFrom(ICacheEntry other);
    }

    public interface ICacheService : ISyncBase
    {
        bool IsEnabled();
        ICacheEntry[] GetEntriesPage(int page);
        ICacheEntry GetEntry(string id);
        bool HasEntry(ICacheEntry entry);
        IQuotaInfo GetQuota(ICacheEntry entry);

        void SyncEntry(string id, string path, SyncOptions options);
        UploadTask CreateUploadTask(string id, string path, long offset, long length, SyncOptions options);

        bool RemoveKey(string key);

        CacheStats GetStats();
        int GetCount();
        void SetMaxEntries(int count);

        int GetMaxEntries();
        bool IsCached(string id);
    }

    public interface INetworkStatus
    {
        bool isNetworkEnabled();
        bool isServiceEnabled();
    }

    /// <summary>
    /// Keys come from an id and name via BuildKey or from an entry via GetKey, and ContainsKey
    /// tests such keys.
    /// </summary>
    public interface ICacheObserver
    {
        void Clear();
        void SetSession(SessionInfo session);

        void AddItem(SyncModel.SyncItem item);

        void RemoveItem(string id);
        void Flush();

        ICacheEntry[] GetItems();
        ICacheEntry FindEntry(string id);

        string BuildKey(string id, string name);
        string GetKey(ICacheEntry entry);

        bool ContainsKey(string key);

        bool IsEmpty();

        void Invalidate();

        bool HasFile(string id);
    }

    /// <summary>
    /// These members use lower-case names, unlike most interfaces here, and implementers must match
    /// this casing exactly.
    /// </summary>
    public interface ISyncListener
    {
        void onSyncFailed(SyncErrors.SyncError error);
        void onSyncDownload(string[] ids, bool flag);
        void onCacheDataChanged();
        void onServerDataChanged(int count);
    }

    public interface IQuotaInfo
    {
        bool IsAvailable();
        bool IsUnlimited();
        long GetTotalBytes();
    }

    public interface ISyncProgressListener
    {
        void Reset();
        void OnDownloaded(string[] ids, bool success);
        void OnSyncRequested(string[] ids);
        void SetProgress(int progress);
        void OnError(SyncErrors.SyncError error);

        void Complete();
    }
}
