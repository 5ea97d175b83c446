/*
 * Keeps process-wide cloud usage counters for history records and fonts in a single lazily created
 * instance. The static loaders fill the counters from the history and font data sources of a given
 * ServiceConnection. Each loader runs only while its matching Cached flag is false. Clear resets
 * the counters so the next load queries again.
 */
using System;
using System.Linq;
using CloudClipApplication.FontRecord.src;
using BaseUI.ScrollView;
using CloudClipApplication.HistoryRecord.src;
using System.Collections.Generic;
using Base;
using ClipServices;

namespace CloudClipApplication
{
    public class CloudData
    {
        private bool mCloudHistoryCached;
        private int mCloudHistoryStored;
        private int mCloudHistoryStarred;
        private int mCloudHistoryLimit;

        private bool mCloudFontCached;
        private int mCloudFontStored;
        private int mCloudFontLimit;
        /// <summary>
        /// Starts at 25 and is not reset by Clear; CloudFontTopLimit compares the loaded limit
        /// against it.
        /// </summary>
        private int mCloudFontLimitMax = 25;

        private static CloudData mInstance;

        private CloudData()
        {
        }

        private static String TAG = "CloudData";
        /// <summary>
        /// Creates the instance on the first call and returns that same instance on every later
        /// call.
        /// </summary>
        public static CloudData Instance()
        {
            if (mInstance == null)
            {
                mInstance = new CloudData();
            }
            return mInstance;
        }

        public bool CloudHistoryCached
        {
            get { return mCloudHistoryCached; }
            set { mCloudHistoryCached = value; }
        }

        public int CloudHistoryStored
        {
            get { return mCloudHistoryStored; }
            set { mCloudHistoryStored = value; }
        }

        public int CloudHistoryStarred
        {
            get { return mCloudHistoryStarred; }
            set { mCloudHistoryStarred = value; }
        }

        public int CloudHistoryLimit
        {
            get { return mCloudHistoryLimit; }
            set { mCloudHistoryLimit = value; }
        }

        public bool CloudFontCached
        {
            get { return mCloudFontCached; }
            set { mCloudFontCached = value; }
        }

        public int CloudFontStored
        {
            get { return mCloudFontStored; }
            set { mCloudFontStored = value; }
        }

        public int CloudFontLimit
        {
            get { return mCloudFontLimit; }
            set { mCloudFontLimit = value; }
        }

        public int CloudFontLimitMax
        {
            get { return mCloudFontLimitMax; }
            set { mCloudFontLimitMax = value; }
        }
        /// <summary>
        /// For example, a loaded limit of 25 against the default max of 25 gives true, and a limit
        /// of 24 gives false.
        /// </summary>
        public bool CloudFontTopLimit
        {
            get { return mCloudFontLimit >= mCloudFontLimitMax; }
        }

        /// <summary>
        /// Stores each count capped by its configured limit. For example, 40 starred records with a
        /// star limit of 30 stores 30.
        /// </summary>
        public static void AsyncLoadHistoryData(ServiceConnection connection)
        {
            if (!Instance().CloudHistoryCached)
            {
                int r = 0;
                int s = 0;
                // If a count query throws, the exception is logged and any count not yet read
                // stays 0, so a capped 0 is stored.
                try
                {
                    r = HistoryRecordDataSource.instance(connection).getHistoryStarCount();
                    s = HistoryRecordDataSource.instance(connection).getHistoryRecordCount();
                }
                catch (Exception ex)
                {
                    Log.d(TAG + ",getUsageThreadMethod:" + ex);
                }
                // The limit lookups sit outside the try, so a failure here reaches the caller.
                int total = HistoryRecordDataSource.instance(connection).getCloudHistoryManager().getConfig().getStarLimit();
                CloudData.Instance().CloudHistoryStarred = Math.Min(r, total);
                int limit = HistoryRecordDataSource.instance(connection).getCloudHistoryManager().getConfig().getRecordLimit();
                // Writes the field directly, which has the same effect as the CloudHistoryStored
                // setter.
                CloudData.Instance().mCloudHistoryStored = Math.Min(s, limit);
            }
        }

        public static void AsyncLoadFontData(ServiceConnection connection)
        {
            if (!Instance().CloudFontCached)
            {
                FontDataSource fontDs = FontDataSource.instance(connection);
                var results = new Dictionary<string, IListItemData>();
                // Fonts are loaded into a temporary dictionary only to be counted, so the stored
                // value is the number of distinct keys loadFont added.
                fontDs.loadFont(results);
                CloudData.Instance().CloudFontStored = results.Count();
                CloudData.Instance().CloudFontLimit = fontDs.getCloudFontManager().GetLimit();
            }
        }

        public static void AsyncLoadCloudData(ServiceConnection connection)
        {
            // History loads before fonts, so an exception from the history limit lookups skips the
            // font load.
            AsyncLoadHistoryData(connection);
            AsyncLoadFontData(connection);
        }

        public void Clear()
        {
            // CloudFontLimitMax is left unchanged here.
            CloudHistoryCached = false;

            CloudHistoryStarred = 0;
            CloudHistoryStored = 0;
            CloudHistoryLimit = 0;

            CloudFontCached = false;

            CloudFontStored = 0;
            CloudFontLimit = 0;
        }
    }
}
