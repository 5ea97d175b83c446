using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using BaseUI.ScrollView;
using ClipServices;
using LocalStorage;

namespace CloudClipApplication.FontRecord.src
{
    /// <summary>
    /// The font page's data, one FontEntry per font family: the account's cloud fonts and the
    /// uploads of this session (from the font manager), and the fonts installed on this machine.
    /// Every load clears the dictionary it is given first.
    /// </summary>
    public class FontDataSource
    {
        private static FontDataSource sInstance;
        private CloudFontManager mCloudFontManager;

        private FontDataSource(ServiceConnection connection)
        {
            mCloudFontManager = new CloudFontManager(connection);
        }

        /// <summary>
        /// Only the first call creates the instance; later calls return it as it is.
        /// </summary>
        public static FontDataSource instance(ServiceConnection connection)
        {
            if (sInstance == null)
            {
                sInstance = new FontDataSource(connection);
            }
            return sInstance;
        }

        public CloudFontManager getCloudFontManager()
        {
            return mCloudFontManager;
        }

        public void init(ServiceConnection connection)
        {
            mCloudFontManager.SetConnection(connection);
        }

        public void onLogout()
        {
            mCloudFontManager.ResetCache();
        }

        /// <summary>
        /// The fonts stored in the cloud.
        /// </summary>
        public void loadFont(IDictionary<string, IListItemData> dict)
        {
            dict.Clear();
            foreach (ICacheEntry font in mCloudFontManager.GetEntriesFrom(0))
            {
                addFontEntry(font, ListItemType.FONT_DOWNLOAD_LIST_TYPE, dict);
            }
        }

        /// <summary>
        /// The fonts queued or being uploaded, typed like the cloud fonts so that they compose
        /// with them.
        /// </summary>
        public void loadCacheFont(IDictionary<string, IListItemData> dict)
        {
            dict.Clear();
            foreach (ICacheEntry font in mCloudFontManager.GetAllEntries())
            {
                if (font.GetStatus() != CacheState.FINISHED)
                {
                    addFontEntry(font, ListItemType.FONT_DOWNLOAD_LIST_TYPE, dict);
                }
            }
        }

        /// <summary>
        /// The .ttf and .ttc fonts that fontconfig lists on this machine.
        /// </summary>
        public void loadLocalFont(IDictionary<string, IListItemData> dict)
        {
            dict.Clear();
            ProcessStartInfo info = new ProcessStartInfo("fc-list", ": file");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            string files;
            using (Process process = Process.Start(info))
            {
                files = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
            }
            foreach (string line in files.Split('\n'))
            {
                // Each line is "path: ".
                string file = line.Trim().TrimEnd(':');
                if (String.Compare(Path.GetExtension(file), ".ttf", true) == 0)
                {
                    addFontEntrybyFile(file, dict);
                }
                else if (String.Compare(Path.GetExtension(file), ".ttc", true) == 0)
                {
                    // A collection holds several fonts: the file goes to the family of each.
                    foreach (string name in TTCParser.getFontNamesFromFile(file) ?? new string[0])
                    {
                        if (!String.IsNullOrEmpty(name))
                        {
                            addFontEntry(new CacheEntry(Path.GetFileName(file), TTFParser.getFamilyName(name), file), ListItemType.FONT_UPLOAD_LIST_TYPE, dict);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This session's uploads, finished or not.
        /// </summary>
        public void loadUploadHistory(IDictionary<string, IListItemData> dict)
        {
            dict.Clear();
            foreach (ICacheEntry font in mCloudFontManager.GetAllEntries())
            {
                addFontEntry(font, ListItemType.FontUpLoadHistory, dict);
            }
        }

        /// <summary>
        /// Drops the families whose upload is complete from the history.
        /// </summary>
        public void clearUploadedHistory()
        {
            Dictionary<string, IListItemData> history = new Dictionary<string, IListItemData>();
            loadUploadHistory(history);
            foreach (IListItemData item in history.Values)
            {
                FontEntry entry = (FontEntry)item;
                if (entry.UploadState == 100)
                {
                    foreach (ICacheEntry font in entry.Fonts.Values)
                    {
                        mCloudFontManager.DeleteEntry(font);
                    }
                }
            }
        }

        /// <summary>
        /// Files the parser finds no family name in are left out.
        /// </summary>
        public static void addFontEntrybyFile(string filePath, IDictionary<string, IListItemData> dict)
        {
            string family = TTFParser.getFontNameFromFile(filePath);
            if (String.IsNullOrEmpty(family))
            {
                return;
            }
            addFontEntry(new CacheEntry(Path.GetFileName(filePath), family, filePath), ListItemType.FONT_UPLOAD_LIST_TYPE, dict);
        }

        private static void addFontEntry(ICacheEntry font, ListItemType type, IDictionary<string, IListItemData> dict)
        {
            string family = font.GetName();
            if (!dict.ContainsKey(family))
            {
                FontEntry entry = new FontEntry();
                entry.FontFamily = family;
                entry.setListItemType(type);
                dict.Add(family, entry);
            }
            ((FontEntry)dict[family]).AddFont(font);
        }
    }
}
