/*
 * Stores a few user settings as strings through one AppExternalPersistence file kept in a
 * process-wide instance. Flags are saved as "on" or "off", and the session id is saved as given.
 */
using System;
using CloudClipApplication.HistoryRecord.src;

namespace CloudClipApplication.FontRecord.src
{
    internal class FontSettings
    {
        private const String ON = "on";
        private const String OFF = "off";
        public const string KEY_SERVICE_ENABLED = "KEY_SERVICE_ENABLED";
        public const string KEY_WIFI_NETWORK_ENABLED = "KEY_WIFI_NETWORK_ENABLED";
        public const string KEY_USER_SESSIONID = "KEY_USER_SESSIONID";

        private AppExternalPersistence mPersistence;
        private string userPath;
        private static FontSettings sInstance;

        private FontSettings(string userPath)
        {
            this.userPath = userPath;
            // Plain concatenation, so userPath needs its trailing separator: "data/" gives
            // "data/setting".
            string settingPath = userPath + "setting";
            mPersistence = new AppExternalPersistence(settingPath);
        }

        public static FontSettings instance(string userPath)
        {
            // Only the first call's userPath is used; later calls get the same instance whatever
            // path they pass.
            if (sInstance == null)
            {
                sInstance = new FontSettings(userPath);
            }
            return sInstance;
        }

        public void setServiceEnable(bool isEnabled)
        {
            mPersistence.set(KEY_SERVICE_ENABLED, isEnabled ? ON : OFF);
        }

        public bool getServiceEnable()
        {
            String value = mPersistence.get(KEY_SERVICE_ENABLED);
            if (value != null)
            {
                // Any stored value other than "on" reads as false.
                return (value.Equals(ON) ? true : false);
            }
            // Defaults to enabled when nothing has been stored, unlike the wifi flag, which
            // defaults to false.
            return true;
        }

        public void setWifiNetworkEnable(bool isEnabled)
        {
            mPersistence.set(KEY_WIFI_NETWORK_ENABLED, isEnabled ? ON : OFF);
        }

        public bool getWifiNetworkEnable()
        {
            String value = mPersistence.get(KEY_WIFI_NETWORK_ENABLED);
            if (value != null)
            {
                return (value.Equals(ON) ? true : false);
            }
            return false;
        }

        public String getSessionId()
        {
            return mPersistence.get(KEY_USER_SESSIONID);
        }

        public void setSessionId(String sessionId)
        {
            mPersistence.set(KEY_USER_SESSIONID, sessionId);
        }
    }
}
