using System;

namespace Downloads
{
    /// <summary>
    /// Keys of an item's extras.
    /// </summary>
    public static class DownloadKeys
    {
        /// <summary>
        /// Where the item's file is saved. The downloader writes it when it first makes the path,
        /// and starts only an item that has it.
        /// </summary>
        public const string SavePath = "savePath";
    }

    public class DownloadException : Exception
    {
        public DownloadException(string message) : base(message)
        {
        }

        public string GetMessage()
        {
            return this.Message;
        }
    }

    /// <summary>
    /// Finds the file an item was saved to.
    /// </summary>
    public static class FileLocator
    {
        /// <summary>
        /// Returns the save path recorded in the item's extras, or null when none is recorded yet.
        /// </summary>
        public static string Locate(IDownloadItem item)
        {
            string path;
            return item.GetExtras().TryGetValue(DownloadKeys.SavePath, out path) ? path : null;
        }
    }
}
