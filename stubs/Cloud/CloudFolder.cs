// Stand-in for the cloud service's storage: what the service keeps per account lives in one folder on this
// machine (appSetting "CloudFolder"), shared by every running instance, and its files are served read-only over
// HTTP by a loopback listener, so downloads run the program's own HTTP code.
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Threading;

namespace ClipServices
{
    public static class CloudFolder
    {
        private static string root;
        private static HttpListener listener;

        /// <summary>
        /// The folder that stands for the cloud; tests point it at a temporary folder.
        /// </summary>
        public static string Root
        {
            get
            {
                if (root == null)
                {
                    root = ConfigurationManager.AppSettings["CloudFolder"];
                    if (string.IsNullOrEmpty(root))
                    {
                        root = Path.Combine(Path.GetTempPath(), "CloudClipCloud");
                    }
                }
                return root;
            }
            set { root = value; }
        }

        public static string GetAccountFolder(string account)
        {
            return Directory.CreateDirectory(Path.Combine(Root, "accounts", account)).FullName;
        }

        public static string GetUpdateFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Root, "update")).FullName;
        }

        /// <summary>
        /// Starts the loopback listener once per process. When the port is taken, another instance
        /// already serves the same folder.
        /// </summary>
        public static void Serve(string prefix)
        {
            lock (typeof(CloudFolder))
            {
                if (listener != null)
                {
                    return;
                }
                listener = new HttpListener();
                listener.Prefixes.Add(prefix);
                try
                {
                    listener.Start();
                }
                catch (Exception e)
                {
                    Base.Log.w("CloudFolder: " + e.Message);
                    return;
                }
            }
            Thread thread = new Thread(Listen);
            thread.IsBackground = true;
            thread.Start();
        }

        private static void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(delegate { Answer(context); });
            }
        }

        private static void Answer(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                string top = Path.GetFullPath(Root);
                string relative = Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/');
                string path = Path.GetFullPath(Path.Combine(top, relative));
                if (!path.StartsWith(top + Path.DirectorySeparatorChar) || !File.Exists(path))
                {
                    response.StatusCode = 404;
                    return;
                }
                using (FileStream file = File.OpenRead(path))
                {
                    response.ContentLength64 = file.Length;
                    file.CopyTo(response.OutputStream);
                }
            }
            catch (Exception e)
            {
                Base.Log.w("CloudFolder: " + e.Message);
                response.StatusCode = 500;
            }
            finally
            {
                try { response.Close(); } catch (Exception) { }
            }
        }
    }
}
