using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace Downloads
{
    /// <summary>
    /// A download request for one file of the host: uid is the file's id there, pwd the password
    /// that goes with it and cookies the values kept with the request. Initialize sets the id, URL
    /// and file name from uid.
    /// </summary>
    public class UrlItem : IDownloadItem
    {
        [JsonProperty] string uid;
        [JsonProperty] string pwd;
        [JsonProperty] string id;
        [JsonProperty] string url;
        [JsonProperty] string fileName;
        [JsonProperty] Dictionary<string, string> extras;
        bool dirty;

        public UrlItem(string uid, string pwd, Dictionary<string, string> cookies)
        {
            this.uid = uid;
            this.pwd = pwd;
            this.extras = cookies == null ? new Dictionary<string, string>() : new Dictionary<string, string>(cookies);
        }

        public void Initialize()
        {
            this.id = this.uid;
            this.url = this.uid;
            this.fileName = Path.GetFileName(this.uid);
        }

        public string GetId()
        {
            return this.id;
        }

        public string GetFileName()
        {
            return this.fileName;
        }

        public string GetUrl()
        {
            return this.url;
        }

        /// <summary>
        /// Two URLs that differ only in surrounding blanks or a closing '/' are the same.
        /// </summary>
        public string Normalize(string url)
        {
            return url == null ? string.Empty : url.Trim().TrimEnd('/');
        }

        public void SaveTo(string path)
        {
            CacheStore.SaveItem(this, path);
            this.dirty = false;
        }

        public IDictionary<string, string> GetExtras()
        {
            return this.extras;
        }

        public void SetDirty(bool dirty)
        {
            this.dirty = dirty;
        }
    }
}
