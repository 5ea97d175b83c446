/*
 * Stores the history feature's switches and session id through an AppExternalPersistence file.
 * instance(userPath) creates one shared instance, and only the first call's path is used. Booleans
 * are saved as the strings on and off. Readers treat any other stored value as off and fall back
 * to their own default when the key is absent.
 */
using CloudClipApplication.Tools;
using System;
using System.IO;
namespace CloudClipApplication.HistoryRecord.src
{
    class HistoryRecordSettings
    {
        private const string ON = "on";
        private const string OFF = "off";

        public const String KEY_SERVICE_ENABLED = "KEY_SERVICE_ENABLED";
        public const String KEY_WIFI_NETWORK_ENABLED = "KEY_WIFI_NETWORK_ENABLED";
        public const String KEY_USER_SESSIONID = "KEY_USER_SESSIONID";

        private AppExternalPersistence mPersistence;
        private string userPath;

        private HistoryRecordSettings(string userPath)
        {
            this.userPath = userPath;
            // The name is appended without a separator, so userPath must end with one for the file
            // to land inside that folder; for example, C:\data\hr\ gives C:\data\hr\setting.
            string filePath = userPath + @"setting";
            mPersistence = new AppExternalPersistence(filePath);
        }

        private static string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "Braririx" + Path.DirectorySeparatorChar + "historyRecordk";        private static HistoryRecordSettings sInstance;

        public static HistoryRecordSettings instance(string userPath)
        {
            if (sInstance == null)
            {
                sInstance = new HistoryRecordSettings(userPath);
            }
            return sInstance;
        }

        public void setServiceEnable(bool isEnabled)
        {
            mPersistence.set(KEY_SERVICE_ENABLED, isEnabled ? ON : OFF);
        }

        /// <summary>
        /// Defaults to true when the key was never written, unlike getWifiNetworkEnable, which
        /// defaults to false.
        /// </summary>
        public bool getServiceEnable()
        {
            string isEnabled = mPersistence.get(KEY_SERVICE_ENABLED);
            if (isEnabled != null)
            {
                if (!isEnabled.Equals(ON))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            return true;
        }

        public void setWifiNetworkEnable(bool isEnabled)
        {
            mPersistence.set(KEY_WIFI_NETWORK_ENABLED, isEnabled ? ON : OFF);
        }

        public bool getWifiNetworkEnable()
        {
            string isEnabled = mPersistence.get(KEY_WIFI_NETWORK_ENABLED);
            if (isEnabled != null)
            {
                if (!isEnabled.Equals(ON))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            return false;
        }

        public string getSessionId()
        {
            // Returns null when no session id has been stored.
            return mPersistence.get(KEY_USER_SESSIONID);
        }

        public void setSessionId(string sessionId)
        {
            mPersistence.set(KEY_USER_SESSIONID, sessionId);
        }
    }
}
