/*
 * Bridges the update checker to the main window: it reports a found update by showing a tooltip
 * and a new-version button, and hands out one shared Listener that follows the package download.
 * The Listener drives the bottom bar's progress, failure and new-version display, and once a
 * downloaded file exists it opens the update window. The mHasDoneListener flag, shared between
 * AppUpdate and its Listener, decides whether a finished download opens that window or is only
 * noted: a false value suppresses the window once and is then reset to true.
 */
using System;
using System.Windows.Forms;
using CloudClipApplication.Tools;
using CloudClipSDK;
using System.IO;
using CloudClipApplication.Res;


namespace CloudClipApplication
{
    class AppUpdate : UpdateViewListener
    {
        private FrmCloudApp app;

        private ThreadListener listener;
        /// <summary>
        /// Starts true; abort and failure set it back to true, and so does a completion that skips
        /// the update window, so a false value skips one window only.
        /// </summary>
        private Boolean mHasDoneListener = true;

        public AppUpdate(FrmCloudApp app)
        {
            this.app = app;
            listener = new Listener(app, this);
        }

        private class Listener : ThreadListener
        {
            FrmCloudApp app;
            AppUpdate update;
            /// <summary>
            /// Reported through isCanceled; within this class only setCanceled changes it.
            /// </summary>
            Boolean canceled;

            public Listener(FrmCloudApp app, AppUpdate update)
            {
                this.app = app;
                this.update = update;
            }

            public void setCanceled(Boolean isCanceled) {
                this.canceled = isCanceled;
            }

            public void started()
            {
                app.frmBottom.downloading(0);
            }
            public void transferred(int length)
            {
                app.frmBottom.downloading(length);   
            }
            public void completed(UpdateCore updateCoe, String filePath)
            {
                Console.WriteLine("finish !, package is download in file:");
                Console.WriteLine(filePath);               
                // An existing package always lights the new-version button, even when the update
                // window is skipped below.
                if (File.Exists(filePath))
                {
                    app.frmBottom.hasNewVersion();
                    if (!update.hasDoneListener()) {
                        update.setDoneListener(true);
                        return;
                    }
                    CloudClipApplication.Update.FrmUpdate2 updater = new CloudClipApplication.Update.FrmUpdate2();
                    // When the update window closes the new-version button is shown again, so the
                    // update stays reachable.
                    updater.setFormClosedEventHandler(frmUpdate_FormClosed);
                    updater.show(app, updateCoe, filePath);
                    updater.Show();
                }
                else
                {
                    MessageBox.Show(Properties.Resources.File_No_Exists);
                }
            }

            void frmUpdate_FormClosed(object sender, FormClosedEventArgs e)
            {
                app.frmBottom.hasNewVersion();
            }

            public void alreadyExists(UpdateCore update, String filePath)
            {
                // A package already on disk goes through the same path as a fresh download.
                completed(update, filePath);
            }
            public void aborted()
            {
                update.setDoneListener(true);
            }
            public void failed()
            {
                app.frmBottom.downloadFailed();
                update.setDoneListener(true);
            }
            public Boolean isCanceled()
            {
                return canceled;
            }
        }
        #region UpdateViewListener 成员

        public Control getView()
        {
            return app;
        }

        public void onCheckUpdate()
        {

            Console.WriteLine("有更新");

            Console.WriteLine("这次更新的升级了: ");
            app.showUpdateToolTip();
        }


        public void showUpdateButton()
        {
            app.frmBottom.hasNewVersion();
        }
        public void setDoneListener(Boolean value)
        {
            this.mHasDoneListener = value;
        }
        public Boolean hasDoneListener()
        {
            return this.mHasDoneListener;
        }
        public ThreadListener getDataTransferListener()
        {
            return this.listener;
        }
        #endregion

    }
}
