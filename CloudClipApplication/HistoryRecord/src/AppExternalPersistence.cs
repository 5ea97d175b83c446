/*
 * Keeps string key-value settings in a file as one JSON object. The constructor creates an empty
 * file when none exists. Every get and set first reloads the whole dictionary from disk, so
 * changes written to the same path by another instance are seen; set then rewrites the file.
 * Writes go to a temporary file that then replaces the original, and write errors are logged
 * rather than thrown.
 */
using Base;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace CloudClipApplication.HistoryRecord.src
{
    class AppExternalPersistence
    {

        public const string FILE_NAME = @".AppExternalPersistence";
        private string mFilePath;
        private Dictionary<string, string> settings = new Dictionary<string, string>();
        public AppExternalPersistence(string filePath)
        {
            mFilePath = filePath;
            initPersistenceFile();
        }

        private void initPersistenceFile()
        {
            if (!File.Exists(mFilePath))
            {
                FileStream fs = File.Create(mFilePath);
                fs.Close();
            }
        }

        public void set(string key, string value)
        {
            read();
            settings[key] = value;
            write();
        }

        public string get(string key)
        {
            read();
            string value;
            return settings.TryGetValue(key, out value) ? value : null;
        }

        /// <summary>
        /// Clears without reading first, so the file ends up holding an empty JSON object.
        /// </summary>
        public void clearPersist()
        {
            settings.Clear();
            write();
        }

        private void write()
        {
            System.Diagnostics.Debug.Assert(File.Exists(mFilePath));
            // The new content is written completely to the path plus ".tmp" before the old file is
            // deleted and the temporary file is moved into its place.
            string tempFilePath = mFilePath + ".tmp";
            try
            {
                string json = JsonConvert.SerializeObject(settings);
                using (StreamWriter sw = new StreamWriter(tempFilePath, false))
                {
                    sw.Write(json);
                }
                if (File.Exists(mFilePath))
                {
                    File.Delete(mFilePath);
                }
                File.Move(tempFilePath, mFilePath);
            }
            catch (Exception e)
            {
                // After a failed write, the in-memory dictionary still holds the change but the
                // file does not.
                Log.d("AppExternalPersistence: " + e.Message);
            }
        }

        private void read()
        {
            // When the file is missing, the current in-memory dictionary is kept; read errors and
            // invalid JSON are not caught and reach the caller of get or set.
            if (File.Exists(mFilePath))
            {
                String line;
                using (StreamReader sr = new StreamReader(mFilePath))
                {
                    line = sr.ReadToEnd();
                }
                if (line != null)
                {
                    var value = JsonConvert.DeserializeObject<Dictionary<string, string>>(line);
                    settings = value;
                }
                // An empty file, such as the one initPersistenceFile creates, can deserialize to
                // null; this restores an empty dictionary so later lookups and writes work.
                if (settings == null)
                {
                    settings = new Dictionary<string, string>();
                }
            }
        }

    }
}
