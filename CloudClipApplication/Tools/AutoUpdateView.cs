/*
 * Checks for a newer client build at most once per calendar day and downloads it on request.
 * doWork and DoWorkEveryDay schedule doWorkHandler on timer threads. The handler skips the check
 * when the stored last-check date is today; otherwise it asks UpdateCore, posts onCheckUpdate to
 * the view's UI thread when an update exists, and records the time. download either starts a
 * background thread that saves the package into the user's Downloads folder, reporting through a
 * Listener wrapper, or only shows the update button.
 */
using System;
using System.Timers;
using System.IO;
using System.Threading;
using CloudClipSDK;
using System.Windows.Forms;
using CloudClipApplication.Tools;
using CloudClipApplication.Res;

namespace CloudClipApplication.Tools
{
    class AutoUpdateView
    {
        private CloudSettings settings;
        private UpdateCore core;
        private UpdateViewListener viewListener;
        private ThreadListener threadListener;
        public AutoUpdateView(UpdateViewListener viewListener, CloudSettings settings)
        {
            this.viewListener = viewListener;
            this.settings = settings;
            this.core = new UpdateCore();
        }

        public void doWork()
        {
            if (canPostLive())
            {
                // The check runs 100 ms later on a timer thread, so the caller returns at once.
                // doWorkHandler repeats the same-day test because the stored time may change in
                // between.
                doLater(100);
            }
        }

        private void doLater(int time)
        {
            System.Timers.Timer timer = new System.Timers.Timer(time);
            timer.Elapsed += new System.Timers.ElapsedEventHandler(doWorkHandler);
            timer.AutoReset = false;
            timer.Enabled = true;
        }

        private void doWorkHandler(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (!canPostLive())
            {
                return;
            }
            try
            {
                if (core.CheckUpdate((string)CloudClipApplication.Properties.Resources.Version_Num, "en0001"))
                {
                    Delegates.SimpleAction update_message = new Delegates.SimpleAction(viewListener.onCheckUpdate);
                    viewListener.getView().BeginInvoke(update_message);
                }
            }
            catch
            {
            }
            // This runs even after a swallowed exception, so a failed check still counts as
            // today's check and blocks another attempt until the date changes.
            settings.setUpdateTime(DateTime.Now);
        }

        public void DoWorkEveryDay()
        {
            // Fires every 24 hours from this call; each tick still passes through the same-day
            // test in doWorkHandler.
            System.Timers.Timer timer = new System.Timers.Timer(1000 * 60 * 60 * 24);
            timer.Elapsed += new System.Timers.ElapsedEventHandler(doWorkHandler);
            timer.AutoReset = true;
            timer.Enabled = true;
        }

        public void download(bool downloadNow, bool hasDoneListener)
        {
            // Nothing happens when UpdateCore reports no pending update. downloadNow chooses
            // between fetching in the background and only offering the update button.
            if (core != null && core.HasUpdate())
            {
                if (downloadNow)
                {
                    new Thread(_download) { IsBackground = true }.Start();
                    viewListener.setDoneListener(hasDoneListener);
                    return;
                }
                else
                {
                    viewListener.showUpdateButton();
                }
            }
        }

        private void _download()
        {
            if (threadListener == null)
            {
                // The Listener is created once and reused by setupNewVervion, so both paths report
                // to the same view and transfer listener.
                threadListener = new Listener(viewListener.getView(), viewListener.getDataTransferListener());
            }
            try
            {
                // Worked example on major version 6 or above: Roaming at <profile>\AppData\Roaming
                // gives <profile>\AppData here, then <profile> in the step below, so the package
                // goes to <profile>\Downloads.
                string npath = Directory.GetParent(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData)).FullName;
                // Vista and later keep AppData\Roaming one folder deeper in the profile.
                if (System.Environment.OSVersion.Platform == PlatformID.Win32NT && System.Environment.OSVersion.Version.Major >= 6)
                {
                    npath = Directory.GetParent(npath).FullName;
                }
                String Downloadpath = Path.Combine(npath, "Downloads");

                if (!Directory.Exists(Downloadpath))
                {
                    Directory.CreateDirectory(Downloadpath);
                }
                // Any exception here, including from folder creation, is swallowed, and this
                // method makes no callback of its own about it.
                core.DownloadVersion(Downloadpath, threadListener);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reports the package already on disk as a finished download, also when this run has
        /// not downloaded it.
        /// </summary>
        public void setupNewVervion()
        {
            if (threadListener == null)
            {
                threadListener = new Listener(viewListener.getView(), viewListener.getDataTransferListener());
            }
            threadListener.alreadyExists(core, core.DownloadFilePath());
        }

        public Boolean hasDownloadFile()
        {
            return File.Exists(core.DownloadFilePath());
        }

        private Boolean canPostLive()
        {
            if (isSameDay(settings.getUpdateTime(), DateTime.Now))
            {
                return false;
            }
            return true;
        }

        private Boolean isSameDay(DateTime date1, DateTime date2)
        {
            // Compares short-date strings in the current culture, so two times on one calendar
            // date match whatever their hour; for example, 9:00 and 23:59 on the same day format
            // alike.
            return date1.ToString("d").Equals(date2.ToString("d"));
        }
    }
}
