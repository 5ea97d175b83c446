// Stands in for the cache entry of the cloud-font service client (LocalStorage.ICacheEntry and its
// status values): one font file, by file name (id), family (name) and path.
using System;
using System.IO;

namespace LocalStorage
{
    /// <summary>
    /// The values of ICacheEntry.GetStatus().
    /// </summary>
    public class CacheState
    {
        public const int WAITING = 0;
        public const int UPLOADING = 1;
        public const int FINISHED = 2;
    }

    public class CacheEntry : ICacheEntry
    {
        private string id;
        private string name;
        private string filePath;
        private string format;
        private long createTime;
        private long size;
        private int status = CacheState.WAITING;
        private bool dirty;

        /// <summary>
        /// Size and time are taken from the file when it exists.
        /// </summary>
        public CacheEntry(string id, string name, string filePath)
        {
            this.id = id;
            this.name = name;
            this.filePath = filePath;
            this.format = Path.GetExtension(filePath);
            if (File.Exists(filePath))
            {
                size = new FileInfo(filePath).Length;
                createTime = ToTime(File.GetLastWriteTimeUtc(filePath));
            }
        }

        /// <summary>
        /// Milliseconds since 1970 (UTC).
        /// </summary>
        public static long ToTime(DateTime utc)
        {
            return (long)(utc - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        }

        public string GetId() { return id; }
        public void SetId(string id) { this.id = id; }
        public string GetName() { return name; }
        public void SetName(string name) { this.name = name; }
        public long GetCreateTime() { return createTime; }
        public void SetCreateTime(long createTime) { this.createTime = createTime; }
        public long GetSize() { return size; }
        public void SetSize(long size) { this.size = size; }
        public string GetFilePath() { return filePath; }
        public void SetFilePath(string filePath) { this.filePath = filePath; }
        public string GetFormat() { return format; }
        public void SetFormat(string format) { this.format = format; }
        public int GetStatus() { return status; }
        public void SetStatus(int status) { this.status = status; }
        public bool IsReady() { return status == CacheState.FINISHED; }
        public bool IsDirty() { return dirty; }
        public void SetDirty(bool dirty) { this.dirty = dirty; }

        public bool IsSameEntry(ICacheEntry other)
        {
            return other != null && id == other.GetId() && name == other.GetName();
        }

        public void CopyFrom(ICacheEntry other)
        {
            id = other.GetId();
            name = other.GetName();
            filePath = other.GetFilePath();
            format = other.GetFormat();
            createTime = other.GetCreateTime();
            size = other.GetSize();
            status = other.GetStatus();
            dirty = other.IsDirty();
        }
    }
}
