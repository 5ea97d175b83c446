using System.Collections.Generic;

namespace Downloads
{
    /// <summary>
    /// One item that the recent list keeps and the downloader fetches: the app's clip is one. The
    /// downloader asks the host for GetId() and saves the file under GetFileName(); the recent list
    /// matches two items by their normalized URL or their id.
    /// </summary>
    public interface IDownloadItem
    {
        string GetId();
        string GetFileName();
        string GetUrl();
        string Normalize(string url);

        /// <summary>
        /// Writes the item to path, so that CacheStore.LoadItem reads it back.
        /// </summary>
        void SaveTo(string path);

        /// <summary>
        /// Values kept with the item, such as the save path under DownloadKeys.SavePath.
        /// </summary>
        IDictionary<string, string> GetExtras();
        void SetDirty(bool dirty);
    }

    /// <summary>
    /// Told of each download: progress as a percentage, then done, failed or cancelled.
    /// </summary>
    public interface IDownloadListener
    {
        void onDownloadDone(IDownloadItem item);
        void onDownloadFailed(Downloader.DownloadError error, IDownloadItem item);
        void onDownloadIng(IDownloadItem item, float progress);
        void onDownloadCancel(IDownloadItem item);
    }

    /// <summary>
    /// The recent items, newest last, with their items loaded and saved on demand.
    /// </summary>
    public interface ICache
    {
        string[] GetRecent(int count);
        IDownloadItem GetEntry(string id);
        bool Remove(string id);
        void Clear();
        string Add(IDownloadItem item);
        bool Replace(IDownloadItem oldItem, IDownloadItem newItem);
        string AddRequest(string uid, string pwd, Dictionary<string, string> cookies);
        bool Save();
        void Flush();
        IDownloadItem Find(IDownloadItem item);
    }

    /// <summary>
    /// Downloads the file of an item, reports its state and opens it.
    /// </summary>
    public interface IDownloader
    {
        string GetState(IDownloadItem item);
        void Start(IDownloadItem item);
        void Start(IDownloadItem item, IDownloadListener listener);
        void Stop(IDownloadItem item);
        void AddListener(IDownloadListener listener);
        void OpenFile(IDownloadItem item);
        string GetFilePath(IDownloadItem item);
    }
}
