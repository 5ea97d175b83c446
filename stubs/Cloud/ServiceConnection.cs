// Stand-in for the connection to the cloud clipboard service (the maker's SDK is not available). It signs in an
// identity that the sign-in stand-in (OpenIdInfo) answered with, keeping the account's sessions in the cloud folder
// (CloudFolder), signs in again from a saved LoginResultInfo while that session lives, and tells its listeners of
// every change: onConnectionChanged() on sign-in, sign-out and network changes, Disconnect() when the session is
// gone from the cloud.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using CloudClipApplication.Tools;

namespace ClipServices
{
    public interface IWpsService
    {
        void onConnectionChanged();

        void Disconnect();
    }

    public partial class ServiceConnection
    {
        private string scheme;
        private Dictionary<CloudClipSDK.ServiceAddress, string> hosts;
        private string port;
        private string deviceId;
        private List<IWpsService> listeners = new List<IWpsService>();
        private Dictionary<string, object> services = new Dictionary<string, object>();
        private LoginResultInfo loginResult;
        private string accountFolder;
        private bool logining;
        private bool network;

        public ServiceConnection(string scheme, Dictionary<CloudClipSDK.ServiceAddress, string> hosts, string port)
        {
            this.scheme = scheme;
            this.hosts = hosts;
            this.port = port;
            this.deviceId = readDeviceId();
            this.network = NetworkUtil.IsNetworkAvailable();
            CloudFolder.Serve(getCloudUrl(""));
            Thread watcher = new Thread(Watch);
            watcher.IsBackground = true;
            watcher.Start();
        }

        /// <summary>
        /// One id per user folder, so two starts with different HOMEs are two devices of one account.
        /// </summary>
        private static string readDeviceId()
        {
            string file = PersistencePath.getUserAppDir() + "device.id";
            if (!File.Exists(file))
            {
                File.WriteAllText(file, Guid.NewGuid().ToString("N"));
            }
            return File.ReadAllText(file).Trim();
        }

        public void addConnectionListener(IWpsService listener)
        {
            lock (listeners)
            {
                if (!listeners.Contains(listener))
                {
                    listeners.Add(listener);
                }
            }
        }

        /// <summary>
        /// Signs in again with a saved result; false when there is none or its session has ended.
        /// </summary>
        public bool Login(LoginResultInfo saved)
        {
            if (saved == null || saved.getOpenidUrl() == null || saved.getDradatoSid() == null)
            {
                return false;
            }
            logining = true;
            try
            {
                string folder = CloudFolder.GetAccountFolder(accountName(saved.getOpenidUrl()));
                if (!NetworkUtil.IsNetworkAvailable() || !File.Exists(sessionFile(folder, saved.getDradatoSid())))
                {
                    return false;
                }
                setLogin(saved, folder);
                return true;
            }
            finally
            {
                logining = false;
            }
        }

        /// <summary>
        /// Signs in an identity; auth is the provider's answer, which must assert that identity.
        /// A cloud folder that cannot be written answers as the service would when it is unavailable.
        /// </summary>
        public bool Login(string openid, object auth)
        {
            IDictionary<string, string> answer = auth as IDictionary<string, string>;
            string identity;
            if (openid == null || answer == null || !answer.TryGetValue(OpenIdInfo.IDENTITY, out identity)
                || identity != openid || !NetworkUtil.IsNetworkAvailable())
            {
                return false;
            }
            logining = true;
            try
            {
                string folder;
                string sid = Guid.NewGuid().ToString("N");
                try
                {
                    folder = CloudFolder.GetAccountFolder(accountName(openid));
                    Directory.CreateDirectory(Path.Combine(folder, "sessions"));
                    File.WriteAllText(sessionFile(folder, sid), deviceId);
                }
                catch (Exception e)
                {
                    throw new ServerErrorException("503 Service Unavailable: " + e.Message);
                }
                string name;
                answer.TryGetValue(OpenIdInfo.NICKNAME, out name);
                setLogin(new LoginResultInfo(openid, sid, name), folder);
                return true;
            }
            finally
            {
                logining = false;
            }
        }

        /// <summary>
        /// Several identities of one person (openid to provider answer): the first one accepted signs in.
        /// </summary>
        public bool Login(Dictionary<string, object> multi)
        {
            foreach (KeyValuePair<string, object> one in multi)
            {
                if (Login(one.Key, one.Value))
                {
                    return true;
                }
            }
            return false;
        }

        private void setLogin(LoginResultInfo result, string folder)
        {
            lock (this)
            {
                loginResult = result;
                accountFolder = folder;
            }
            fire(false);
        }

        public bool IsConnected()
        {
            return loginResult != null;
        }

        public bool IsLogining()
        {
            return logining;
        }

        public LoginResultInfo GetLoginResult()
        {
            return loginResult;
        }

        /// <summary>
        /// Ends this device's session in the cloud.
        /// </summary>
        public void Logout()
        {
            string file = null;
            lock (this)
            {
                if (loginResult != null)
                {
                    file = sessionFile(accountFolder, loginResult.getDradatoSid());
                }
                loginResult = null;
                accountFolder = null;
            }
            if (file != null && File.Exists(file))
            {
                File.Delete(file);
            }
            fire(false);
        }

        public bool isNetworkConnected()
        {
            return IsConnected() && network;
        }

        public void registerService(string name, object service)
        {
            lock (services)
            {
                services[name] = service;
            }
        }

        public object getService(string name)
        {
            lock (services)
            {
                object service;
                return services.TryGetValue(name, out service) ? service : null;
            }
        }

        public string getAccountFolder()
        {
            return accountFolder;
        }

        public string getDeviceId()
        {
            return deviceId;
        }

        /// <summary>
        /// The loopback HTTP address of a file of the cloud folder, given relative to it.
        /// </summary>
        public string getCloudUrl(string relativePath)
        {
            StringBuilder url = new StringBuilder(scheme + "://" + hosts[CloudClipSDK.ServiceAddress.CLIP] + ":" + port + "/");
            string[] parts = relativePath.Replace('\\', '/').Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < parts.Length; i++)
            {
                url.Append(i > 0 ? "/" : "").Append(Uri.EscapeDataString(parts[i]));
            }
            return url.ToString();
        }

        private static string accountName(string openid)
        {
            StringBuilder name = new StringBuilder();
            foreach (char c in openid)
            {
                name.Append(char.IsLetterOrDigit(c) || c == '.' ? c : '_');
            }
            return name.ToString();
        }

        private static string sessionFile(string folder, string sid)
        {
            return Path.Combine(folder, "sessions", sid);
        }

        /// <summary>
        /// Watches the session in the cloud and this machine's network once a second.
        /// </summary>
        private void Watch()
        {
            while (true)
            {
                Thread.Sleep(1000);
                bool lost = false;
                lock (this)
                {
                    if (loginResult != null && !File.Exists(sessionFile(accountFolder, loginResult.getDradatoSid())))
                    {
                        loginResult = null;
                        accountFolder = null;
                        lost = true;
                    }
                }
                bool now = NetworkUtil.IsNetworkAvailable();
                bool changed = now != network;
                network = now;
                if (lost)
                {
                    fire(true);
                }
                else if (changed)
                {
                    fire(false);
                }
            }
        }

        private void fire(bool disconnect)
        {
            Listeners.Notify(listeners, listener =>
            {
                if (disconnect)
                {
                    listener.Disconnect();
                }
                else
                {
                    listener.onConnectionChanged();
                }
            });
        }
    }
}
