// Stand-in for the OpenID sign-in service: no provider is reached. Asking for the provider's page answers at once
// (on another thread) with the return URL carrying an identity at the chosen provider for this machine's user;
// the connection (ServiceConnection) accepts that identity and opens a session in the cloud folder.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Threading;
using CloudClipApplication.Tools;

namespace ClipServices
{
    public class PersonelAccount
    {
        /// <summary>
        /// What a provider answered: one identity, or several (multi) identities of one person.
        /// </summary>
        public abstract class ResultInfo
        {
            public abstract bool AccountValid();
            public abstract bool IsMultiOpenId();
            public abstract Dictionary<string, object> GetResultMulti();
            public abstract string GetOpenid();
            public abstract object GetAuthenticateobj();
            public abstract string GetIdpUrl();
            public abstract string GetUserName();
        }
    }

    public class OpenIdInfo : PersonelAccount.ResultInfo
    {
        public interface IRequestUrlListener
        {
            void onGetRequestLongUrl(string url);
        }

        public const string IDENTITY = "openid.identity";
        public const string MODE = "openid.mode";
        public const string NICKNAME = "openid.sreg.nickname";

        private IRequestUrlListener listener;
        private string returnUrl;
        private string returnUrl2;
        private string requestUrl;
        private Dictionary<string, string> answer = new Dictionary<string, string>();

        public OpenIdInfo(IRequestUrlListener listener, string returnUrl, string returnUrl2, string requestUrl)
        {
            this.listener = listener;
            this.returnUrl = returnUrl;
            this.returnUrl2 = returnUrl2;
            this.requestUrl = requestUrl;
        }

        /// <summary>
        /// Calls back on another thread, with null when this machine has no network.
        /// </summary>
        public void getAuthUrl()
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                string url = null;
                if (NetworkUtil.IsNetworkAvailable())
                {
                    string provider = requestUrl.Contains("://") ? new Uri(requestUrl).Host : requestUrl.Split('/')[0];
                    string user = Environment.UserName;
                    url = returnUrl + (returnUrl.Contains("?") ? "&" : "?")
                        + MODE + "=id_res&"
                        + IDENTITY + "=" + Uri.EscapeDataString("https://" + provider + "/id/" + user) + "&"
                        + NICKNAME + "=" + Uri.EscapeDataString(user);
                }
                listener.onGetRequestLongUrl(url);
            });
        }

        public string getReturnUrl()
        {
            return returnUrl;
        }

        public void pickOutWithReturnUrl(string url)
        {
            answer.Clear();
            int query = url.IndexOf('?');
            if (query < 0)
            {
                return;
            }
            foreach (string pair in url.Substring(query + 1).Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                {
                    answer[Uri.UnescapeDataString(pair.Substring(0, eq))] = Uri.UnescapeDataString(pair.Substring(eq + 1));
                }
            }
        }

        /// <summary>
        /// True when the provider's answer holds a positive assertion of an identity.
        /// </summary>
        public bool getOpenId()
        {
            string mode;
            return answer.TryGetValue(MODE, out mode) && mode == "id_res" && GetOpenid() != null;
        }

        public override bool AccountValid()
        {
            return getOpenId();
        }

        public override bool IsMultiOpenId()
        {
            return false;
        }

        public override Dictionary<string, object> GetResultMulti()
        {
            return new Dictionary<string, object> { { GetOpenid(), GetAuthenticateobj() } };
        }

        public override string GetOpenid()
        {
            string identity;
            return answer.TryGetValue(IDENTITY, out identity) ? identity : null;
        }

        public override object GetAuthenticateobj()
        {
            return new Dictionary<string, string>(answer);
        }

        public override string GetIdpUrl()
        {
            return requestUrl;
        }

        public override string GetUserName()
        {
            string name;
            return answer.TryGetValue(NICKNAME, out name) ? name : null;
        }
    }

    /// <summary>
    /// The session the service gave: kept in the settings file to sign in again at the next start.
    /// </summary>
    [DataContract]
    public class LoginResultInfo
    {
        [DataMember(Name = "openid_url")]
        private string openidUrl;
        [DataMember(Name = "sid")]
        private string dradatoSid;
        [DataMember(Name = "user_name")]
        private string userName;

        public LoginResultInfo(string openidUrl, string dradatoSid, string userName)
        {
            this.openidUrl = openidUrl;
            this.dradatoSid = dradatoSid;
            this.userName = userName;
        }

        public string getOpenidUrl()
        {
            return openidUrl;
        }

        public string getDradatoSid()
        {
            return dradatoSid;
        }

        public string getUserName()
        {
            return userName;
        }
    }

    public class ServerErrorException : Exception
    {
        public ServerErrorException(string message) : base(message)
        {
        }
    }
}

namespace CloudClipSDK
{
    public enum ServiceAddress
    {
        LOGIN, CLIP, HISTORY, SHAREPLAY, FONT
    }
}
