using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Downloads
{
    /// <summary>
    /// The files of the recent list and of downloads, under the user's application data folder:
    /// one file per item in the cache directory, the list of ids beside it, and the downloaded
    /// files in their own directory.
    /// </summary>
    public static class CacheStore
    {
        static readonly JsonSerializerSettings ItemSettings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            SerializationBinder = new ItemBinder()
        };

        static string GetRootDirectory()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CloudClip");
        }

        static string GetDirectory(string name)
        {
            string directory = Path.Combine(GetRootDirectory(), name);
            Directory.CreateDirectory(directory);
            return directory + Path.DirectorySeparatorChar;
        }

        static string GetHistoryPath()
        {
            return Path.Combine(GetRootDirectory(), "recent");
        }

        public static string GetCacheDirectory()
        {
            return GetDirectory("cache");
        }

        /// <summary>
        /// Ends with a separator, so a file name can be added to it.
        /// </summary>
        public static string GetDownloadDirectory()
        {
            return GetDirectory("download");
        }

        public static string GetItemPath(string id)
        {
            return GetCacheDirectory() + id + ".json";
        }

        /// <summary>
        /// The saved ids, oldest first, or null when none were saved.
        /// </summary>
        public static List<string> LoadHistory()
        {
            string path = GetHistoryPath();
            if (!File.Exists(path))
            {
                return null;
            }
            return new List<string>(File.ReadAllText(path).Split(new string[] { StringTable.GetString15() }, StringSplitOptions.RemoveEmptyEntries));
        }

        public static void SaveHistory(string history)
        {
            Directory.CreateDirectory(GetRootDirectory());
            File.WriteAllText(GetHistoryPath(), history);
        }

        /// <summary>
        /// Reads an item that SaveItem wrote; null when the file is missing or unreadable.
        /// </summary>
        public static IDownloadItem LoadItem(string path)
        {
            try
            {
                return JsonConvert.DeserializeObject<IDownloadItem>(File.ReadAllText(path), ItemSettings);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes an item with its type, so LoadItem makes the same type again.
        /// </summary>
        public static void SaveItem(IDownloadItem item, string path)
        {
            File.WriteAllText(path, JsonConvert.SerializeObject(item, typeof(IDownloadItem), ItemSettings));
        }

        public static void DeleteFile(string path)
        {
            try
            {
                File.Delete(path);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Lets an item file name only a type of item.
        /// </summary>
        class ItemBinder : DefaultSerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = base.BindToType(assemblyName, typeName);
                if (!typeof(IDownloadItem).IsAssignableFrom(type))
                {
                    throw new JsonSerializationException(typeName);
                }
                return type;
            }
        }
    }
}
