/*
 * Declares the sync service on top of HistoryBase. It reads and replaces its CachePolicy, resolves
 * paths from a config section or map, and manages records by id or path, including building one
 * from a local record file and an attachment file. It also uploads records, requests downloads,
 * and starts, stops and pauses syncing. Callers can add and remove listeners and reach the
 * storage, the EventHub state and the RecordStats events.
 */
using System.IO;
using App.Records;
using a;

namespace App.History
{
    public interface ISyncService : HistoryBase
    {
        CachePolicy GetConfig();
        void SetConfig(CachePolicy policy);
        /// <summary>
        /// Two overloads let paths be resolved from either a single section or a whole map.
        /// </summary>
        string[] GetPaths(IConfigSection section);
        string[] GetPaths(IConfigMap map);
        
        /// <summary>
        /// 得到一条记录的详细信息
        /// </summary>
        /// <param name="recordId">记录的ID</param>
        /// <returns></returns>
        IFileEntry GetRecord(string recordId);
        /// <summary>
        /// FindRecord and CreateRecord take a path, whereas GetRecord takes a record id.
        /// </summary>
        IFileEntry FindRecord(string path);
        IFileEntry CreateRecord(string path);
        /// <summary>
        /// delete the record
        /// </summary>
        /// <param name="recordId"></param>
        void DeleteRecord(string recordId);
        void Start();
        /// <summary>
        /// 文件第三方添加数据
        /// </summary>
        /// <param name="localRecordFile">record with data</param>
        /// <param name="attachmentFile">attachment</param>
        /// <param name="recordId"></param>
        /// <param name="userId"></param>
        /// <param name="createTime"></param>
        /// <returns></returns>
        IFileEntry CreateRecordFromFiles(FileInfo localRecordFile,FileInfo attachmentFile,string recordId,string userId,long createTime);
        void UploadRecord(IFileEntry record);
        void RequestDownload(string path);
        void Stop();
        string GetRecordUri(IFileEntry record);
        void AddListener(ISyncListener listener);
        void RemoveListener(ISyncListener listener);
        IFileStorage GetStorage();
        EventHub GetState();
        FileInfo GetRecordFile(IFileEntry record);
        void SetPaused(bool paused);
        void UpdateRecord(IFileEntry record, bool notify);
        RecordStats GetEvents();
    }
}
