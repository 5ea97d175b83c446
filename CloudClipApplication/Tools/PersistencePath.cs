/*
 * Builds per-user folders under the roaming application-data directory: a base "Braririx" folder,
 * plus history and font subfolders inside it. Each getter creates its folder if it is missing
 * before returning it. Every returned path ends with a directory separator, so callers can append
 * file names directly.
 */
using System;
using System.IO;
namespace CloudClipApplication.Tools
{
    public class PersistencePath
    {
        public static string getUserAppDir()
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar +
                "Braririx" + Path.DirectorySeparatorChar;
            // The Exists test only skips the create call. Directory.CreateDirectory also builds
            // any missing parent folders.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        public static string getHistoryRecordAppDir()
        {
            // Calling getUserAppDir first makes sure the base folder exists before the subfolder
            // is checked.
            string path = getUserAppDir() + "historyRecord" + Path.DirectorySeparatorChar;
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        public static string getFontRecordAppDir()
        {
            string path = getUserAppDir() + "fontRecord" + Path.DirectorySeparatorChar;
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }
    }
}
