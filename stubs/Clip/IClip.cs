// Stand-in for the clip record of the cloud clipboard SDK (not available): one clip, a text or a file, that the
// local recent list (Downloads.HistoryCache) keeps, the downloader fetches and the clip service pushes and pulls.
using System;
using System.Collections.Generic;
using System.IO;
using Downloads;
using Newtonsoft.Json;

namespace ClipServices
{
    public static class ClipConstants
    {
        /// <summary>
        /// Keys of a clip's message: its text, and the path of a file on this machine.
        /// </summary>
        public const string TEXT = "text";
        public const string FILE_SOURCE_LOCAL = "local";
        public const string FILE_SOURCE_CLOUD = "cloud";

        /// <summary>
        /// Cloud clips shown first, and added by each "more".
        /// </summary>
        public const int FIRST_SHOW_CLIP_COUNT = 10;
        public const int SECOND_SHOW_CLIP_COUNT = 10;

        /// <summary>
        /// Files of this size or more are not sent (3 MB).
        /// </summary>
        public const long MAX_FILE_SIZE = 3 * 1024 * 1024;

        /// <summary>
        /// The cloud keeps this many characters of a text clip.
        /// </summary>
        public const int MAX_TEXT_LENGTH = 10000;
    }

    public interface IClip : IDownloadItem
    {
        bool isFile();

        /// <summary>
        /// A text longer than the cloud keeps.
        /// </summary>
        bool isExceed();

        long getFileSize();

        /// <summary>
        /// FILE_SOURCE_LOCAL for a file of this machine, FILE_SOURCE_CLOUD for one to download.
        /// </summary>
        string getFileSource();

        IDictionary<string, string> getMessage();

        /// <summary>
        /// Milliseconds since 1970 (UTC) when the clip was taken.
        /// </summary>
        long Time { get; }

        /// <summary>
        /// The clip in one short line, for the tip bar.
        /// </summary>
        string getFormatedClipText();

        bool isEquals(IClip clip);
    }

    /// <summary>
    /// The one implementation of IClip; ClipFactory and the clip service make them.
    /// </summary>
    internal class ClipItem : IClip
    {
        [JsonProperty] string id;
        [JsonProperty] bool file;
        [JsonProperty] string fileName;
        [JsonProperty] long fileSize;
        [JsonProperty] string fileSource;
        [JsonProperty] long time;
        [JsonProperty] internal string device;
        [JsonProperty] Dictionary<string, string> message = new Dictionary<string, string>();
        [JsonProperty] Dictionary<string, string> extras = new Dictionary<string, string>();

        [JsonConstructor]
        private ClipItem()
        {
        }

        internal static ClipItem createText(string text)
        {
            ClipItem clip = create();
            clip.message[ClipConstants.TEXT] = text;
            return clip;
        }

        internal static ClipItem createFile(string path)
        {
            ClipItem clip = create();
            clip.file = true;
            clip.fileName = Path.GetFileName(path);
            clip.fileSize = File.Exists(path) ? new FileInfo(path).Length : 0;
            clip.fileSource = ClipConstants.FILE_SOURCE_LOCAL;
            clip.message[ClipConstants.FILE_SOURCE_LOCAL] = path;
            return clip;
        }

        private static ClipItem create()
        {
            ClipItem clip = new ClipItem();
            clip.id = Guid.NewGuid().ToString("N");
            clip.time = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
            return clip;
        }

        /// <summary>
        /// What the cloud keeps of this clip: the same id, a file to download instead of a local path, the text
        /// cut to the length the cloud keeps.
        /// </summary>
        internal ClipItem toCloud(string device)
        {
            ClipItem clip = new ClipItem();
            clip.id = id;
            clip.file = file;
            clip.fileName = fileName;
            clip.fileSize = fileSize;
            clip.fileSource = file ? ClipConstants.FILE_SOURCE_CLOUD : null;
            clip.time = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
            clip.device = device;
            if (!file)
            {
                string text = message[ClipConstants.TEXT];
                clip.message[ClipConstants.TEXT] = isExceed() ? text.Substring(0, ClipConstants.MAX_TEXT_LENGTH) : text;
            }
            return clip;
        }

        public string GetId()
        {
            return id;
        }

        /// <summary>
        /// The file's name; a text clip's text.
        /// </summary>
        public string GetFileName()
        {
            return file ? fileName : getText();
        }

        /// <summary>
        /// Two clips with one URL are one entry of the recent list: the same text, or the same file.
        /// </summary>
        public string GetUrl()
        {
            if (!file)
            {
                return getText();
            }
            string path;
            return message.TryGetValue(ClipConstants.FILE_SOURCE_LOCAL, out path) ? path : id;
        }

        public string Normalize(string url)
        {
            return url ?? string.Empty;
        }

        public void SaveTo(string path)
        {
            CacheStore.SaveItem(this, path);
        }

        public IDictionary<string, string> GetExtras()
        {
            return extras;
        }

        public void SetDirty(bool dirty)
        {
        }

        public bool isFile()
        {
            return file;
        }

        public bool isExceed()
        {
            return !file && getText().Length > ClipConstants.MAX_TEXT_LENGTH;
        }

        public long getFileSize()
        {
            return fileSize;
        }

        public string getFileSource()
        {
            return fileSource;
        }

        public IDictionary<string, string> getMessage()
        {
            return message;
        }

        public long Time
        {
            get { return time; }
        }

        public string getFormatedClipText()
        {
            string text = GetFileName() ?? "";
            text = text.Replace("\r", " ").Replace("\n", " ").Trim();
            return text.Length > 40 ? text.Substring(0, 40) + "..." : text;
        }

        public bool isEquals(IClip clip)
        {
            return clip != null && clip.isFile() == file && Normalize(clip.GetUrl()) == Normalize(GetUrl());
        }

        private string getText()
        {
            string text;
            return message.TryGetValue(ClipConstants.TEXT, out text) ? text : "";
        }
    }
}
