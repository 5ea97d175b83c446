namespace App.History
{
    /// <summary>
    /// a callback listener to notify about record and cache change
    /// </summary>
    public interface ISyncListener
    {
        /// <summary>
        /// Callbacks for sync failures, downloads, state changes and cache or server data changes.
        /// </summary>
        void onSyncFailed(HistoryManager.SyncFailure failure);
        void onSyncDownload(string[] paths, bool completed);
        void onSyncStateChanged(HistoryManager.SyncState state);
        void onCacheDataChanged(bool changed);
        void onServerDataChanged();
        /// <summary>
        /// Raised when the record limit is reached.
        /// </summary>
        void onRecordLimit();
    }
}
