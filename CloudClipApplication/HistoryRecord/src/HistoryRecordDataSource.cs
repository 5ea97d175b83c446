/*
 * Serves the history UI and the local-record scheduler on top of the CloudHistoryManager that
 * HistoryRecordConnectionProxy creates. instance(connect) creates the single instance, which
 * passes itself to the proxy as the parser. The manager is looked up through the proxy on each
 * call rather than cached. The class inserts local files as records keyed by a machine-qualified
 * URI, lists recent or starred records as IDocumentSummary items and resolves thumbnails. It also
 * reports batches of new files back to SQLiteCloudHistoryScheduler and enables or disables that
 * scheduler when settings change.
 */
using Base;
using ClipServices;
using CloudHistory;
using CloudClipApplication.HistoryRecord.src.entity;
using CloudClipApplication.Properties;
using CloudClipApplication.Tools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace CloudClipApplication.HistoryRecord.src
{
    public class HistoryRecordDataSource : SQLiteCloudHistoryScheduler.SQLiteCloudHistoryTask, CloudHistoryParser, CloudSettings.ICloudSettingListener
    {
        private static string TAG = typeof(HistoryRecordDataSource).Name;

        private static HistoryRecordDataSource mDataSource = null;

        /// <summary>
        /// Returns null until instance(ServiceConnection) has run once.
        /// </summary>
        public static HistoryRecordDataSource instance()
        {
            return mDataSource;
        }

        /// <summary>
        /// Only the first call creates the instance; later calls return it and ignore their
        /// connection argument.
        /// </summary>
        public static HistoryRecordDataSource instance(ServiceConnection connect)
        {
            if (mDataSource == null)
            {
                mDataSource = new HistoryRecordDataSource(connect);
            }
            return mDataSource;
        }

        private const string URI_TYPE_PC = "PC";

        private HistoryRecordConnectionProxy connectionProxy;
        private ServiceConnection connect;

        private HistoryRecordDataSource(ServiceConnection connect)
        {
            this.connect = connect;
            // Constructing the proxy also creates and registers the history manager, so
            // getCloudHistoryManager works only after this line has run.
            connectionProxy = new HistoryRecordConnectionProxy(connect, this);
        }

        public void star()
        {
            connectionProxy.star();
        }

        /// <summary>
        /// The task registration and the enable flag are applied before start is called on the
        /// scheduler.
        /// </summary>
        public void starLocalRecordRegister(bool isEnable)
        {
            SQLiteCloudHistoryScheduler.instance().registerSQLiteCloudHistoryTask(this);
            SQLiteCloudHistoryScheduler.instance().setEnable(isEnable);
            SQLiteCloudHistoryScheduler.instance().start();
        }

        public void stopLocalRecordRegister()
        {
            SQLiteCloudHistoryScheduler.instance().stop();
        }

        public CloudHistoryManager getCloudHistoryManager()
        {
            return connectionProxy.getHistoryService();
        }

        /// <summary>
        /// Returns the new record, or null when the path is null, the file does not exist or the
        /// manager throws; localRecordIncrease counts null as a failure.
        /// </summary>
        public CloudHistoryRecord insertCloudRecord(string filePath)
        {
            if (filePath == null || !File.Exists(filePath))
            {
                return null;
            }
            // Holds DateTime ticks (100-nanosecond units counted from year 1); the assert converts
            // them to milliseconds only to check that they are positive.
            long ms = DateTime.UtcNow.Ticks;
            System.Diagnostics.Debug.Assert(TimeSpan.FromTicks(ms).TotalMilliseconds > 0);
            try
            {
                return getCloudHistoryManager().insertRecord(new FileInfo(filePath), null, null, generateHistoryRecordFileUri(filePath), ms);
            }
            catch (Exception e)
            {
                Log.d(TAG + ",insertCloudRecord:" + e.Message);
                return null;
            }
        }

        /// <summary>
        /// The id of this machine (systemd's machine id; the board's serial number on Windows).
        /// </summary>
        private string getDiskID()
        {
            // Reads and trims /etc/machine-id when that file exists, and otherwise falls back to
            // Environment.MachineName.
            return File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
        }

        private string generateHistoryRecordFileUri(string filePath)
        {
            // For example, machine id WS01 and path C:\docs\a.txt give "PC:WS01:C:\docs\a.txt";
            // the path can contain colons of its own, so only the first two colons separate
            // fields.
            string uriTypeAndFileUri = URI_TYPE_PC + ":" + getDiskID() + ":" + filePath;

            return uriTypeAndFileUri;
        }

        public int getHistoryStarCount()
        {
            return CloudHistoryManagerHelper.getCount(getCloudHistoryManager(), true);
        }

        public int getHistoryRecordCount()
        {
            return CloudHistoryManagerHelper.getCount(getCloudHistoryManager(), false);
        }

        /// <summary>
        /// Appends to the caller's list without clearing it. The search is capped by the star limit
        /// or the record limit, and URIs whose record can no longer be found are skipped.
        /// </summary>
        public void searchHistoryRecord(List<IDocumentSummary> summaryList, string keyword, bool isStarred)
        {
            int count = isStarred ? getCloudHistoryManager().getConfig().getStarLimit() : getCloudHistoryManager().getConfig().getRecordLimit();
            string[] uriEncoded = CloudHistoryManagerHelper.searchRecordUris(getCloudHistoryManager(), keyword, count, isStarred);
            for (int i = 0; i < uriEncoded.Length; i++)
            {
                CloudHistoryRecord record = getCloudHistoryManager().getRecordByEncodedUri(uriEncoded[i]);
                if (record != null)
                {
                    summaryList.Add(transformIDocumentSummary(record));
                }
            }
        }

        /// <summary>
        /// Encrypted records always get the fixed encrypted placeholder image. Otherwise the
        /// summary's ThumbPath is used when that file exists, then the manager's thumb file for the
        /// record, and null is returned when neither exists.
        /// </summary>
        public Bitmap getHistoryRecordThumbBitmap(IDocumentSummary summary)
        {
            Bitmap bitmap = null;
            CloudHistoryManager mgr = getCloudHistoryManager();

            CloudHistoryRecord cloudRecord = mgr.getCloudHistoryRecord(summary.FileUri);
            if (cloudRecord != null && cloudRecord.isEncrypted())
            {
                bitmap = Resources.history_record_listview_item_encrypt_thumbnail;
            }
            else
            {
                string thumbPath = summary.ThumbPath;
                if (thumbPath == null || !System.IO.File.Exists(thumbPath))
                {
                    if (cloudRecord != null)
                    {
                        FileInfo thumbFile = mgr.getThumbFile(cloudRecord);
                        if (thumbFile != null)
                        {
                            thumbPath = thumbFile.FullName;
                        }
                    }
                }
                if (thumbPath != null && System.IO.File.Exists(thumbPath))
                {
                    bitmap = getBitmap(thumbPath);
                }
            }
            return bitmap;
        }

        private Bitmap getBitmap(string thumbPath)
        {
            Bitmap img = null;
            FileStream fileStream = null;
            try
            {
                fileStream = new FileStream(thumbPath, FileMode.Open, FileAccess.Read);
                img = new Bitmap(fileStream);
            }
            catch (FileNotFoundException e)
            {
                Log.d(TAG + ",getBitmap()" + e.Message);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
            return img;
        }

        /// <summary>
        /// Both loaders append to the caller's list, capped by the config limit for their kind of
        /// record.
        /// </summary>
        public void loadHistoryRecord(List<IDocumentSummary> summaryList)
        {
            int count = getCloudHistoryManager().getConfig().getRecordLimit();
            readHistoryRecordItem(summaryList, count);
        }

        public void loadHistoryStarRecord(List<IDocumentSummary> summaryList)
        {
            int count = getCloudHistoryManager().getConfig().getStarLimit();
            readHistoryStarRecordItem(summaryList, count);
        }

        public void setHistoryRecordStarred(string fileUri, bool isStarred)
        {
            // A null URI is ignored; otherwise the record is looked up and passed to setStarred as
            // found.
            if (fileUri != null)
            {
                CloudHistoryRecord record = getCloudHistoryManager().getCloudHistoryRecord(fileUri);
                getCloudHistoryManager().setStarred(record, isStarred);
            }
        }

        public bool isEncryptedRecord(string fileUri)
        {
            CloudHistoryRecord record = getCloudHistoryManager().getCloudHistoryRecord(fileUri);

            // False both for unencrypted records and for URIs that have no record.
            return record != null && record.isEncrypted();
        }

        public bool isStarredRecord(string fileUri)
        {
            bool isStarred = false;
            // False for a null URI or an unknown record.
            if (fileUri != null)
            {
                CloudHistoryRecord record = getCloudHistoryManager().getCloudHistoryRecord(fileUri);
                if (record != null)
                {
                    isStarred = record.isStarred();
                }
            }
            return isStarred;
        }

        /// <summary>
        /// FileUri comes from the record's current file version and stays null when there is none.
        /// ThumbPath is set only when the thumb file exists, and SummaryText is withheld for
        /// encrypted records.
        /// </summary>
        private IDocumentSummary transformIDocumentSummary(CloudHistoryRecord record)
        {
            CloudHistoryManager historyManager = getCloudHistoryManager();
            IDocumentSummary summary = new KDocumentSummary();
            summary.Name = (record.getFileName());
            summary.Date = (record.getLastVisit());

            string fileVersionUri = historyManager.getRecordVersion(record);
            if (fileVersionUri != null)
            {
                CloudHistoryFileVersion fileVersionRecord = historyManager.getFileVersion(
                        record, fileVersionUri);
                if (fileVersionRecord != null)
                {
                    summary.FileUri = fileVersionRecord.getFileUri();
                }
            }

            string thumbFileVersion = historyManager.getThumbFileVersion(record);
            if (thumbFileVersion != null)
            {
                FileInfo thumbFile = null;
                try
                {
                    thumbFile = historyManager.getHistoryFileProvider().getFile(thumbFileVersion);
                }
                catch (Exception e)
                {
                    // A failure to resolve the thumb file is logged and leaves ThumbPath unset;
                    // the record is still returned.
                    Log.d(TAG + ",Exception:" + e.Message);
                }
                if (thumbFile != null && thumbFile.Exists)
                {
                    summary.ThumbPath = thumbFile.FullName;
                }
            }
            summary.SummaryText = record.isEncrypted() ? null : record.getSummaryText();
            return summary;
        }

        private void readHistoryRecordItem(List<IDocumentSummary> summaryList, int count)
        {
            string[] pathEnncoded = CloudHistoryManagerHelper.getStringArray(getCloudHistoryManager(),
                    CloudHistoryManagerHelper.updateProjection(),
                    5,
                    count);
            // Stops at count or at the end of the array, whichever comes first, and skips URIs
            // whose record cannot be found.
            for (int i = 0; i < count && i < pathEnncoded.Length; i++)
            {
                CloudHistoryRecord record = getCloudHistoryManager().getRecordByEncodedUri(pathEnncoded[i]);
                if (record != null)
                {
                    summaryList.Add(transformIDocumentSummary(record));
                }
            }
        }

        private void readHistoryStarRecordItem(List<IDocumentSummary> summaryList, int count)
        {
            string[] pathEnncoded = CloudHistoryManagerHelper.getStringArray(getCloudHistoryManager(),
                    count);
            for (int i = 0; i < count && i < pathEnncoded.Length; i++)
            {
                CloudHistoryRecord record = getCloudHistoryManager().getRecordByEncodedUri(pathEnncoded[i]);
                if (record != null)
                {
                    summaryList.Add(transformIDocumentSummary(record));
                    // Debug builds check that every record from this query is starred.
                    System.Diagnostics.Debug.Assert(record.isStarred());
                }
            }
        }

        public string uriToPath(string uri)
        {
            // Null or empty URIs return null without calling the manager.
            if (uri == null || uri.Length <= 0)
            {
                return null;
            }
            return getCloudHistoryManager().getPathFromFileUri(uri);
        }

        public bool isNetworkEnabled()
        {
            if (NetworkUtil.IsNetworkAvailable())
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool isServiceEnabled()
        {
            // Always reports the service as enabled.
            return true;
        }

        /// <summary>
        /// For example, three paths where one file has been deleted give one failure, so
        /// scheduleFailedRecords receives that path and scheduleLocalIncrease is not called; only a
        /// batch with no failures calls scheduleLocalIncrease.
        /// </summary>
        public void localRecordIncrease(List<string> increaseRecord)
        {
            Log.d(TAG + ",localRecordIncrease,recordCount:" + increaseRecord.Count);
            // Created only on the first failure, so a fully successful batch allocates no list.
            List<string> fails = null;
            foreach (string filePath in increaseRecord)
            {
                CloudHistoryRecord record = insertCloudRecord(filePath);
                if (record == null)
                {
                    if (fails == null)
                    {
                        fails = new List<string>();
                    }
                    fails.Add(filePath);
                }
            }
            if (fails != null && fails.Count > 0)
            {
                SQLiteCloudHistoryScheduler.instance().scheduleFailedRecords(fails);
            }
            else
            {
                SQLiteCloudHistoryScheduler.instance().scheduleLocalIncrease();
            }
        }

        public void notifySettingChange(CloudSettings setting)
        {
            // 本地记录开关
            SQLiteCloudHistoryScheduler.instance().setEnable(setting.HistoryRecordSetting_historyRecordOpen);
        }
    }
}
