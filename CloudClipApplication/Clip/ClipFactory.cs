using System;
using System.IO;
using ClipServices;
using Downloads;

namespace CloudClipApplication.Clip
{
    /// <summary>
    /// Makes the clips the page records: a text taken from the clipboard or edited, a file to send.
    /// </summary>
    public class ClipFactory
    {
        /// <summary>
        /// Null text gives no clip.
        /// </summary>
        public static IClip getClip(string text)
        {
            return text == null ? null : ClipItem.createText(text);
        }

        public static IClip getFileClip(string path)
        {
            return ClipItem.createFile(path);
        }
    }

    /// <summary>
    /// How a file clip is shown, and where its file lies on this machine.
    /// </summary>
    public class ClipUtils
    {
        private const int MAX_NAME_LENGTH = 24;

        /// <summary>
        /// A long name keeps its start and its end: "a-very-long-report-name-2014.docx" gives
        /// "a-very-lon...e-2014.docx".
        /// </summary>
        public static string formatName(string name)
        {
            if (name == null || name.Length <= MAX_NAME_LENGTH)
            {
                return name;
            }
            return name.Substring(0, 10) + "..." + name.Substring(name.Length - (MAX_NAME_LENGTH - 13));
        }

        /// <summary>
        /// 512 gives "512 B", 1536 gives "1.5 KB", 3145728 gives "3 MB".
        /// </summary>
        public static string formatSize(long size)
        {
            if (size < 1024)
            {
                return size + " B";
            }
            if (size < 1024 * 1024)
            {
                return (size / 1024.0).ToString("0.#") + " KB";
            }
            return (size / (1024.0 * 1024.0)).ToString("0.#") + " MB";
        }

        /// <summary>
        /// The file a local clip names, or where a cloud clip's file was downloaded to; null when it has none yet.
        /// </summary>
        public static string getLocalFilePath(IClip clip)
        {
            string path;
            if (clip.getMessage().TryGetValue(ClipConstants.FILE_SOURCE_LOCAL, out path))
            {
                return path;
            }
            return FileLocator.Locate(clip);
        }
    }

    public class Timestamp2LocalTimeConverter
    {
        /// <summary>
        /// Milliseconds since 1970 (UTC) as this machine's local time, e.g. "2014-05-06 14:30".
        /// </summary>
        public static string convert(long time)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(time).ToLocalTime().ToString("yyyy-MM-dd HH:mm");
        }
    }
}
