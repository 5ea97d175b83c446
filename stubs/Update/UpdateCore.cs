// Stand-in for the update SDK's client (the maker's SDK and update server are not available). The update
// server is the cloud folder's "update" folder (ClipServices.CloudFolder): its file "version.txt" holds the
// newest version on its first line and the package's file name, in the same folder, on its second. A check
// compares that version with the running one; a download copies the package into the given folder, telling
// the ThreadListener of its progress.
using System;
using System.IO;
using System.Threading;
using ClipServices;

namespace CloudClipSDK
{
    public class UpdateCore
    {
        public const string VERSION_FILE = "version.txt";
        private const int BUFFER_SIZE = 64 * 1024;

        private bool hasUpdate = false;
        private readonly object copying = new object();
        private string packageName;
        /// <summary>
        /// The user's Downloads folder, where the app downloads to, until DownloadVersion names one.
        /// </summary>
        private string downloadFolder = Path.Combine(
            Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)).FullName, "Downloads");

        /// <summary>
        /// True when the update folder offers a version newer than version. The channel names the
        /// build the user runs; the update folder serves one.
        /// </summary>
        public bool CheckUpdate(string version, string channel)
        {
            hasUpdate = false;
            string file = Path.Combine(CloudFolder.GetUpdateFolder(), VERSION_FILE);
            if (!File.Exists(file))
            {
                return false;
            }
            string[] lines = File.ReadAllLines(file);
            if (lines.Length < 2)
            {
                return false;
            }
            packageName = Path.GetFileName(lines[1].Trim());
            hasUpdate = new Version(lines[0].Trim()) > new Version(version);
            return hasUpdate;
        }

        public bool HasUpdate()
        {
            return hasUpdate;
        }

        /// <summary>
        /// Where the package of the newest version is, or goes, once downloaded; null before a
        /// check found one.
        /// </summary>
        public string DownloadFilePath()
        {
            return packageName == null ? null : Path.Combine(downloadFolder, packageName);
        }

        /// <summary>
        /// Copies the package into folder on the calling thread. A package already there is
        /// reported as such; a cancel stops the copy and leaves nothing behind. A request while a
        /// copy runs returns at once: the running copy goes on and reports to its listener.
        /// </summary>
        public void DownloadVersion(string folder, ThreadListener listener)
        {
            if (!Monitor.TryEnter(copying))
            {
                return;
            }
            try
            {
                Copy(folder, listener);
            }
            finally
            {
                Monitor.Exit(copying);
            }
        }

        private void Copy(string folder, ThreadListener listener)
        {
            downloadFolder = folder;
            string target = DownloadFilePath();
            if (target == null)
            {
                listener.failed();
                return;
            }
            string source = Path.Combine(CloudFolder.GetUpdateFolder(), packageName);
            if (File.Exists(target))
            {
                listener.alreadyExists(this, target);
                return;
            }
            string part = target + ".part";
            try
            {
                listener.started();
                using (FileStream input = File.OpenRead(source))
                using (FileStream output = File.Create(part))
                {
                    byte[] buffer = new byte[BUFFER_SIZE];
                    long copied = 0;
                    int read;
                    while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        if (listener.isCanceled())
                        {
                            output.Close();
                            File.Delete(part);
                            listener.aborted();
                            return;
                        }
                        output.Write(buffer, 0, read);
                        copied += read;
                        listener.transferred((int)(copied * 100 / input.Length));
                    }
                }
                File.Move(part, target);
            }
            catch (Exception e)
            {
                Base.Log.w("UpdateCore: " + e.Message);
                if (File.Exists(part))
                {
                    File.Delete(part);
                }
                listener.failed();
                return;
            }
            listener.completed(this, target);
        }
    }
}
