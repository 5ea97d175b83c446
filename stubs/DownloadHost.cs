// Stands in for the file server of the cloud service that Downloads.Downloader fetches clip files
// from. Here the cloud is a folder on this machine served over HTTP on 127.0.0.1; whoever makes the
// downloader hands over the base URL of its files (the clip service: the loopback server's address).
namespace Downloads
{
    public class DownloadHost
    {
        Config config;

        /// <summary>
        /// baseUrl is the address that a file's id is added to, such as http://127.0.0.1:port/files/.
        /// </summary>
        public DownloadHost(string baseUrl)
        {
            this.config = new Config(baseUrl);
        }

        public Config GetConfig()
        {
            return this.config;
        }

        /// <summary>
        /// The service handed out a signed address for a file; the folder is read as it is named.
        /// </summary>
        public string ResolveUrl(string url)
        {
            return url;
        }

        /// <summary>
        /// The service kept its item records here; the items keep their save paths in their own
        /// extras, and the recent list writes them when it saves.
        /// </summary>
        public void Save()
        {
        }

        public class Config
        {
            string baseUrl;

            public Config(string baseUrl)
            {
                this.baseUrl = baseUrl;
            }

            public string GetBaseUrl()
            {
                return this.baseUrl;
            }

            /// <summary>
            /// Downloads run only while a server is named.
            /// </summary>
            public bool IsEnabled()
            {
                return !string.IsNullOrEmpty(this.baseUrl);
            }
        }
    }
}
