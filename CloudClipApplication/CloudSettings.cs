/*
 * Keeps the application's settings and login details, saved as JSON in a cloudclip.ini file under
 * the app data folder. Instance() builds one shared object and loads it through InitSetting, which
 * copies the values read from the file into that object. Most mutators write the file right away
 * through SaveSetting, and saveAs also updates the Windows Run key when the auto-run choice
 * changes. Listeners registered with addListener hear of changes only when a caller invokes
 * notifyChange, because nothing in this class calls it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.IO;
using System.Windows.Forms;
using Base;
using ClipServices;

namespace CloudClipApplication
{
    /// <summary>
    /// Only fields marked DataMember go into the JSON, so the file path, isManager and the listener
    /// list are never written to or read from the file.
    /// </summary>
    [DataContract]
    public class CloudSettings
    {
        /// <summary>
        /// When false, SaveSetting returns without writing. It is switched off after a
        /// write-permission failure, so later saves skip the file without raising the message box
        /// again.
        /// </summary>
        public bool isManager = true;
        /// <summary>
        /// Holds only the file name; the constructor prepends Public.App_Data_Path(), so the final
        /// path is the data folder followed by "\cloudclip.ini".
        /// </summary>
        private String file = @"\cloudclip.ini";

        [DataMember(Name = "login_result")]
        private LoginResultInfo mLoginResult = null;
        [DataMember(Name = "openidUrl")]
        private String openidUrl = null;
        [DataMember(Name = "openid")]
        private String openid = null;

        [DataMember(Name = "appSetting_autoRun")]
        private bool appSetting_autoRun = true;
        [DataMember(Name = "appSetting_autoUpdate")]
        private bool appSetting_autoUpdate = true;
        [DataMember(Name = "clipSetting_clipOpen")]
        private bool clipSetting_clipOpen = true;
        [DataMember(Name = "history_record_show_record_limit_tips")]
        private bool history_record_show_record_limit_tips = false;
        [DataMember(Name = "history_record_show_star_limit_tips")]
        private bool history_record_show_star_limit_tips = false;
        /// <summary>
        /// DateTime(0) is zero ticks, the same as DateTime.MinValue, until setUpdateTime stores a
        /// real time.
        /// </summary>
        [DataMember(Name = "update_time")]
        private DateTime updateTime = new DateTime(0);

        [DataMember(Name = "historyRecordSetting_historyRecordOpen")]
        private bool historyRecordSetting_historyRecordOpen = true;

        private static CloudSettings instance;
        /// <summary>
        /// notifyChange walks this list in the order the listeners were added.
        /// </summary>
        private List<ICloudSettingListener> listenerList = new List<ICloudSettingListener>();

        public interface ICloudSettingListener
        {
            void notifySettingChange(CloudSettings setting);
        }

        public CloudSettings()
        {
            file = Public.App_Data_Path() + file;
        }

        /// <summary>
        /// The first call constructs the object and loads it from disk. Every later call returns
        /// that same object without reading the file again.
        /// </summary>
        public static CloudSettings Instance()
        {
            if (instance == null)
            {
                instance = new CloudSettings();
                instance.InitSetting();
            }
            return instance;
        }

        /// <summary>
        /// Passes this instance to each registered listener. No setter here calls it, so code that
        /// changes settings must call it to reach listeners.
        /// </summary>
        public void notifyChange()
        {
            foreach (ICloudSettingListener listener in listenerList)
            {
                listener.notifySettingChange(this);
            }
        }

        public void addListener(ICloudSettingListener listener)
        {
            listenerList.Add(listener);
        }

        public void removeListener(ICloudSettingListener listener)
        {
            listenerList.Remove(listener);
        }

		public LoginResultInfo LoginResult
        {
            get { return mLoginResult; }
        }

        public String Openid
        {
            get { return openid; }
        }

        public String OpenidUrl
        {
            get { return openidUrl; }
            set { openidUrl = value; }
        }
        
        public bool AppSetting_autoRun
        {
            get { return appSetting_autoRun; }
            set { appSetting_autoRun = value; }
        }

        public bool AppSetting_autoUpdate
        {
            get { return appSetting_autoUpdate; }
            set { appSetting_autoUpdate = value; }
        }
        
        public bool ClipSetting_clipOpen
        {
            get { return clipSetting_clipOpen; }
            set { clipSetting_clipOpen = value; }
        }
        
        public bool HistoryRecordSetting_historyRecordOpen
        {
            get { return historyRecordSetting_historyRecordOpen; }
            set { historyRecordSetting_historyRecordOpen = value; }
        }

        /// <summary>
        /// Unlike the four toggle properties above, these two tip flags save to disk as soon as
        /// they are set.
        /// </summary>
        public bool History_record_show_star_limit_tips {
            get { return history_record_show_star_limit_tips; }
            set {
                history_record_show_star_limit_tips = value;
                SaveSetting ();
            }
        }
        public bool History_record_show_record_limit_tips {
            get { return history_record_show_record_limit_tips; }
            set {
                history_record_show_record_limit_tips = value;
                SaveSetting ();
            }
        }

        public DateTime getUpdateTime() {
            return updateTime;
        }

        /// <summary>
        /// Saves immediately, so the new time is on disk even if no other setting changes.
        /// </summary>
        public void setUpdateTime(DateTime time) {
            this.updateTime = time;
            SaveSetting();
        }

        /// <summary>
        /// Reads the whole file as UTF-8 and deserializes it into a temporary instance. CloneAllTo
        /// then copies every persisted field into this object, so references to the singleton stay
        /// valid. Any exception is logged, and this object keeps its field defaults.
        /// </summary>
        public void InitSetting()
        {
            CloudSettings tempSetting = null;
            try
            {
                if (File.Exists(file))
                {
                    StreamReader reader = new StreamReader(file, Encoding.UTF8);
                    string content = reader.ReadToEnd();
                    reader.Close();
                    tempSetting = JSONSerializer<CloudSettings>.FromJson(content);
                }else{
                    // Runs only when there is no settings file yet. At that point
                    // appSetting_autoRun still holds its default of true, so the Run entry gets
                    // written.
                    RegistAutoRun();
                }
            }
            catch
            {
                Log.error("meet error when init setting");
            }
            finally
            {
                // Non-null only if FromJson returned an object. A read or parse failure leaves
                // tempSetting null, and nothing is copied.
                if (tempSetting != null)
                {
                    tempSetting.CloneAllTo(this);
                }
            }
        }

        /// <summary>
        /// Serializes the DataMember fields of this object and overwrites the file. If ToJson
        /// returns null, the file is left untouched.
        /// </summary>
        public void SaveSetting()
        {
            if (!isManager)
            {
                return;
            }

            try
            {
                String content = JSONSerializer<CloudSettings>.ToJson(this);
                if (content != null)
                {
                    StreamWriter sw = File.CreateText(file);
                    sw.Write(content);
                    sw.Close();
                }
            }
            catch (System.UnauthorizedAccessException e)
            {
                Log.error(e.Message);
                isManager = false;
                // isManager has just been set to false, so this message box appears at most once
                // for this instance.
                MessageBox.Show(Properties.Resources.No_Write_Permissions);
                Log.error("meet error when save setting");
            }
            catch
            {
                Log.error("meet error when save setting");
            }
        }

	
        /// <summary>
        /// A non-null result is stored as a new LoginResultInfo built from its three getters, not
        /// as the caller's object, and null clears it. openid and openidUrl come from the
        /// parameters, not from loginResult, and the whole object is then saved.
        /// </summary>
        public void SetLoginResult(LoginResultInfo loginResult, String openid, String openidUrl)
        {
            if (loginResult == null)
            {
                mLoginResult = null;
            }
            else
            {
                mLoginResult = new LoginResultInfo(loginResult.getOpenidUrl(), loginResult.getDradatoSid(), loginResult.getUserName());
            }
            this.openidUrl = openidUrl;
            this.openid = openid;
            SaveSetting();
        }

        /// <summary>
        /// Copies only the four user toggles. These are the same four that isSameSetting compares
        /// and saveAs applies.
        /// </summary>
        public void CloneSettingTo(CloudSettings clone)
        {
            clone.appSetting_autoRun = appSetting_autoRun;
            clone.appSetting_autoUpdate = appSetting_autoUpdate;
            clone.clipSetting_clipOpen = clipSetting_clipOpen;
            clone.historyRecordSetting_historyRecordOpen = historyRecordSetting_historyRecordOpen;
        }

        /// <summary>
        /// Copies every DataMember field, including login data, ids, update time and tip flags. The
        /// LoginResultInfo reference is shared between both objects, not rebuilt.
        /// </summary>
        public void CloneAllTo(CloudSettings clone)
        {
            CloneSettingTo(clone);
            clone.mLoginResult = mLoginResult;
            clone.openidUrl = openidUrl;
            clone.openid = openid;
            clone.updateTime = updateTime;
            clone.history_record_show_record_limit_tips = history_record_show_record_limit_tips;
            clone.history_record_show_star_limit_tips = history_record_show_star_limit_tips;
        }

        /// <summary>
        /// Compares only the four user toggles, so two settings objects with different login data,
        /// update times or tip flags still count as the same.
        /// </summary>
        public static bool isSameSetting(CloudSettings setting1, CloudSettings setting2)
        {
            if (setting1.AppSetting_autoRun != setting2.AppSetting_autoRun)
            {
                return false;
            }
            if (setting1.AppSetting_autoUpdate != setting2.AppSetting_autoUpdate)
            {
                return false;
            }
            if (setting1.ClipSetting_clipOpen != setting2.ClipSetting_clipOpen)
            {
                return false;
            }
            if (setting1.HistoryRecordSetting_historyRecordOpen != setting2.HistoryRecordSetting_historyRecordOpen)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The entry data is the executable path plus " min", and the entry name is the text after
        /// the last backslash. For example, C:\App\cloudclip.exe gives the name "cloudclip.exe min"
        /// with data "C:\App\cloudclip.exe min". The entry is written under the local-machine Run
        /// key when auto-run is on and deleted when it is off.
        /// </summary>
        public void RegistAutoRun()
        {
            String currentExecPath = Application.ExecutablePath;
            currentExecPath += " min";
            String runValueName = currentExecPath.Substring(currentExecPath.LastIndexOf("\\") + 1);
            try
            {
                if (appSetting_autoRun)
                {
                    Microsoft.Win32.RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
                    // Opens the key for writing, and creates it only when it cannot be opened.
                    Microsoft.Win32.RegistryKey softwareKey = localMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                    if (softwareKey == null)
                    {
                        softwareKey = localMachine.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
                    }
                    softwareKey.SetValue(runValueName, currentExecPath);
                    softwareKey.Close();
                    localMachine.Close();
                }
                else
                {
                    Microsoft.Win32.RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
                    Microsoft.Win32.RegistryKey softwareKey = localMachine.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
                    if (softwareKey == null)
                    {
                        return;
                    }

                    // Passing false means a missing entry is not an error, so turning auto-run off
                    // twice is harmless.
                    softwareKey.DeleteValue(runValueName, false);
                    softwareKey.Close();
                    localMachine.Close();
                }
            }
            catch
            {
                // Any registry failure, such as lacking write access, turns auto-run off in memory
                // only. Nothing is saved here, but saveAs saves right after calling this method.
                this.appSetting_autoRun = AppSetting_autoRun = false;
            }
        }

        /// <summary>
        /// Applies the four toggles from dstSetting and touches the registry only when the auto-run
        /// value actually changes. Because RegistAutoRun may reset auto-run to false, the value
        /// saved afterwards reflects whether the registry write worked. Listeners are not notified
        /// here.
        /// </summary>
        public void saveAs(CloudSettings dstSetting)
        {
            if (appSetting_autoRun != dstSetting.appSetting_autoRun)
            {
                appSetting_autoRun = dstSetting.appSetting_autoRun;
                RegistAutoRun();
            }

            AppSetting_autoUpdate = dstSetting.AppSetting_autoUpdate;
            ClipSetting_clipOpen = dstSetting.ClipSetting_clipOpen;
            HistoryRecordSetting_historyRecordOpen = dstSetting.HistoryRecordSetting_historyRecordOpen;

            SaveSetting();
        }

        public String getOpenidUrl(){
            return this.openidUrl;
        }
    }
}
