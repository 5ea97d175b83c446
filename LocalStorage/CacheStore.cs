/*
 * Keeps cache entries on disk under a per-user folder inside
 * Environment.SpecialFolder.ApplicationData, with one JSON file per entry and an index file that
 * lists entry keys one per line. One shared instance holds the user folder name, which stays
 * "default" until SetFolderFromSession supplies a non-empty value. Every path getter rebuilds its
 * path from that name on each call, so changing it redirects all later calls. The folder getters
 * nest (user, data, then entries or cache) and create each level on demand. Entries go through
 * EntryRecord and Json.NET, and ListEntryKeys prefers the index file, falling back to a scan of
 * the entries folder.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Newtonsoft.Json;

namespace LocalStorage
{
    public class CacheStore
    {
        private static string TAG = "IOUtil";
        /// <summary>
        /// Created by the first GetInstance call and then returned to every caller, so mName below
        /// is state shared by the whole process.
        /// </summary>
        private static CacheStore mInstance = null;
        /* The per-user folder name */
        private string mName = "default";
        /* Singleton pattern */
        private CacheStore() { }

        public static CacheStore GetInstance()
        {
            if (mInstance == null)
            {
                mInstance = new CacheStore();
            }
            return mInstance;
        }

        /// <summary>
        /// A null session, or a null or zero-length result from c(), leaves the current folder name
        /// unchanged.
        /// </summary>
        public void SetFolderFromSession(a.IUserSession session)
        {
            if (session != null)
            {
                string userUniqueName = session.c();
                if (userUniqueName != null && userUniqueName.Length > 0)
                {
                    mName = userUniqueName;
                }
            }
        }

        public string GetAppDataFolder()
        {
            // No separator is inserted between the system folder and Constants.J(), so any
            // separator must come from that value itself.
            string dir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Constants.J();
            EnsureDirectory(dir);
            return dir;
        }

        public string GetUserDataFolder()
        {
            // Uses the same prefix as GetAppDataFolder, so the user folder is a child of it; with
            // the initial name the path ends in "default" followed by a separator.
            string dir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                + Constants.J() + mName + Path.DirectorySeparatorChar;
            EnsureDirectory(dir);
            return dir;
        }

        public string GetDataFolder()
        {
            // Every deeper getter calls this, so each call also re-checks and may create the user
            // and data folders.
            string dir = GetUserDataFolder() + Constants.j() + Path.DirectorySeparatorChar;
            EnsureDirectory(dir);
            return dir;
        }

        public string GetEntriesFolder()
        {
            string dir = GetDataFolder() + Constants.K() + Path.DirectorySeparatorChar;
            EnsureDirectory(dir);
            return dir;
        }

        /// <summary>
        /// The file path getters create only the parent folders through GetDataFolder, never the
        /// file itself.
        /// </summary>
        public string GetIndexFilePath()
        {
            string xmlfile = GetDataFolder() + Constants.k();
            return xmlfile;
        }

        public string GetCacheFolder()
        {
            string dir = GetDataFolder() + Constants.L() + Path.DirectorySeparatorChar;
            EnsureDirectory(dir);
            return dir;
        }

        public string GetMetaFilePath()
        {
            string xmlfile = GetDataFolder() + Constants.l();
            return xmlfile;
        }

        public string GetLegacyEntryPath()
        {
            return GetEntriesFolder() + Constants.M();
        }

        /// <summary>
        /// A null dir is ignored, and CreateDirectory also creates any missing parent levels.
        /// </summary>
        private void EnsureDirectory(string dir)
        {
            if (dir != null && !Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
        }

        public string GetEntryPath(string key)
        {
            return this.BuildFilePath(key, GetEntriesFolder());
        }


        /// <summary>
        /// Plain concatenation: folder must already end with a separator, as the getters' results
        /// do, and the key is used verbatim as the file name. For key "abc" in the entries folder,
        /// the result is that folder + "abc" + Constants.m(), and ScanEntryKeys relies on that same
        /// suffix to recover keys.
        /// </summary>
        public string BuildFilePath(string key, string folder)
        {
            return folder + key + Constants.m();
        }
        
        public ICacheEntry LoadEntry(string key)
        {
            return ReadEntry(key, GetEntriesFolder());
        }

        /// <summary>
        /// A null key returns null without touching the disk. Otherwise the file is read line by
        /// line, rejoined with '\n', deserialized as an EntryRecord and converted with ToEntry.
        /// </summary>
        public ICacheEntry ReadEntry(string key, string folder)
        {            
            if (key == null)
            {
                return null;
            }
            string localFile = this.BuildFilePath(key, folder);
            try
            {
                if (File.Exists(localFile))
                {
                    StreamReader aReader = new StreamReader(localFile, Encoding.UTF8);
                    string strLine = Constants.B();
                    string allContent = Constants.B();
                    while ((strLine = aReader.ReadLine()) != null)
                    {
                        allContent = allContent + strLine + '\n';
                    }
                    aReader.Close();

                    EntryRecord record = (EntryRecord)JsonConvert.DeserializeObject(allContent, typeof(EntryRecord));
                    if (record != null)
                    {
                        return record.ToEntry();
                    }
                }
                // Reached when the file is missing or deserializes to null, so an unusable entry
                // file is removed and null is returned.
                File.Delete(localFile);
                return null;
            }
            catch (Exception)
            {
                // Any read or parse exception also deletes the file, so a corrupt entry is not
                // read again on later loads.
                File.Delete(localFile);
                return null;
            }
        }

        /// <summary>
        /// Overwrites the file named by entry.GetId() in folder with the entry's JSON, and a null
        /// entry or folder is a no-op. On any failure the possibly partial file is deleted and the
        /// exception is swallowed, so callers get no failure signal.
        /// </summary>
        public void WriteEntry(ICacheEntry entry, string folder)
        {
            if (entry == null || folder == null)
            {
                return;
            }
            string localFile = this.BuildFilePath(entry.GetId(), folder);
            try
            {
                StreamWriter aWriter = File.CreateText(localFile);
                string jsonStr = JsonConvert.SerializeObject(new EntryRecord(entry));
                aWriter.Write(jsonStr);
                aWriter.Close();
            }
            catch
            {
                File.Delete(localFile);
            }
        }

        /// <summary>
        /// Behaves like WriteEntry with the folder fixed to the entries folder, so entries saved
        /// here are the ones LoadEntry and ScanEntryKeys find.
        /// </summary>
        public void SaveEntry(ICacheEntry entry)
        {
            if (entry == null)
            {
                return;
            }
            string localFile = this.GetEntryPath(entry.GetId());
            try
            {
                StreamWriter aWriter = File.CreateText(localFile);
                string jsonStr = JsonConvert.SerializeObject(new EntryRecord(entry));
                aWriter.Write(jsonStr);
                aWriter.Close();
            }
            catch
            {
                File.Delete(localFile);
            }
        }

        public string GetIndexPath()
        {
            return GetDataFolder() + Constants.N();
        }

        /// <summary>
        /// Writes content as-is, replacing earlier content, and ReadIndex later treats each line as
        /// one key. On failure the file is deleted, which makes ListEntryKeys fall back to
        /// scanning.
        /// </summary>
        public void WriteIndex(string content)
        {
            string path = GetIndexPath();
            try
            {
                StreamWriter aWriter = File.CreateText(path);
                aWriter.Write(content);
                aWriter.Close();
            }
            catch
            {
                File.Delete(path);
            }
        }

        
        public void DeleteFile(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Uses the index when it yields at least one key whose entry file exists. With no index,
        /// an empty index or no matching files, it scans the entries folder instead. Any exception
        /// returns null rather than an empty list.
        /// </summary>
        public LinkedList<string> ListEntryKeys()
        {
            try
            {
                string cachedir = GetDataFolder();
                // Builds the same path as GetIndexPath.
                string indextxt = cachedir + Constants.N();
                LinkedList<string> fafList = null;
                if (File.Exists(indextxt)) {
                    fafList = ReadIndex(indextxt);
                }

                if (fafList == null || fafList.Count == 0)
                {
                    fafList = ScanEntryKeys(GetEntriesFolder());
                }
                return fafList;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Collects, in Directory.GetFiles order, the names of files whose extension equals
        /// Constants.m() (an ordinal, case-sensitive comparison) and skips repeated names. A
        /// missing folder yields an empty list, not null.
        /// </summary>
        public LinkedList<string> ScanEntryKeys(string folder)
        {
            LinkedList<string> rlist = new LinkedList<string>();
            if (Directory.Exists(folder))
            {
                string[] files = Directory.GetFiles(folder);
                for (int i = 0; i < files.Length; ++i)
                {
                    // Path.GetExtension returns the text from the last dot, dot included, so a
                    // file from BuildFilePath matches only when Constants.m() begins with that dot
                    // and contains no other.
                    if (Constants.m().Equals(Path.GetExtension(files[i])))
                    {
                        string rid = Path.GetFileNameWithoutExtension(files[i]);
                        if (!rlist.Contains(rid))
                        {
                            rlist.AddLast(rid);
                        }
                    }
                }
            }
            return rlist;
        }
        
        /// <summary>
        /// Keeps, in file order, each line whose entry file exists in the entries folder. Lines are
        /// neither trimmed nor deduplicated, so a key listed twice appears twice.
        /// </summary>
        private LinkedList<string> ReadIndex(string indexFile)
        {
            LinkedList<string> rlist = new LinkedList<string>();

            string dir = GetEntriesFolder();
            if (File.Exists(indexFile))
            {
                StreamReader aReader = new StreamReader(indexFile, Encoding.UTF8);
                string strLine = Constants.B();
                while ((strLine = aReader.ReadLine()) != null)
                {
                    if (File.Exists(dir + strLine + Constants.m()))
                    {
                        rlist.AddLast(strLine);
                    }
                }
                aReader.Close();
            }
            return rlist;
        }

        /* For serialization of a cache entry */
        private class EntryRecord
        {
            /// <summary>
            /// The stored JSON names come from these attributes, not the field names; a property
            /// missing from a file leaves that field at its initializer value.
            /// </summary>
            [JsonProperty(PropertyName = "id")]
            private string id = null;
            [JsonProperty(PropertyName = "name")]
            private string name = null;
            [JsonProperty(PropertyName = "createTime")]
            private long createTime = 0;
            [JsonProperty(PropertyName = "size")]
            private long size = 0;
            [JsonProperty(PropertyName = "format")]
            private string format = null;
            [JsonProperty(PropertyName = "filePath")]
            private string filePath = null;
            [JsonProperty(PropertyName = "ready")]
            private bool ready = false;
            [JsonProperty(PropertyName = "dirty")]
            private bool dirty = false;
            [JsonProperty(PropertyName = "status")]
            private int status = CacheState.fB;

            /// <summary>
            /// Json.NET uses this constructor when deserializing, so the field initializers above
            /// act as defaults.
            /// </summary>
            public EntryRecord() { }

            public EntryRecord(ICacheEntry entry)
            {
                global::A.Guard.A(entry);
                this.id = entry.GetId();
                this.name = entry.GetName();
                this.createTime = entry.GetCreateTime();
                this.size = entry.GetSize();
                this.format = entry.GetFormat();
                this.filePath = entry.GetFilePath();
                this.ready = entry.IsReady();
                this.dirty = entry.IsDirty();
                this.status = entry.GetStatus();
            }

            /// <summary>
            /// Builds the entry from id, name and filePath, then applies createTime, format,
            /// status, dirty and size.
            /// </summary>
            public ICacheEntry ToEntry()
            {
                ICacheEntry finfo = EntryFactory.A(id, name, filePath);
                finfo.SetCreateTime(createTime);
                finfo.SetFormat(format);
                finfo.SetStatus(status);
                finfo.SetDirty(dirty);
                finfo.SetSize(size);
                return finfo;
            }
        }
    }
}
