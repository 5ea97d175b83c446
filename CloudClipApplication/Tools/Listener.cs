/*
 * Wraps a ThreadListener so that callbacks made on a worker thread, such as the update download,
 * reach the wrapped listener on the control's UI thread. Each notification is posted through
 * Control.BeginInvoke and returns without waiting.
 */
using System;
using CloudClipSDK;
using System.Windows.Forms;
using CloudClipApplication.Res;

namespace CloudClipApplication.Tools
{
    class Listener : ThreadListener
    {
        private ThreadListener uiListener;
        private Control control;
        public Listener(Control control, ThreadListener uiListener)
        {
            this.control = control;
            this.uiListener = uiListener;
        }
        public void setCanceled(Boolean isCanceled)
        {
            Delegates.SimpleBoolAction delegate_setCanceled = new Delegates.SimpleBoolAction(uiListener.setCanceled);
            // The flag goes into BeginInvoke's argument array and is passed to
            // uiListener.setCanceled on the UI thread.
            control.BeginInvoke(delegate_setCanceled, isCanceled);
        }
        public void started()
        {
            Delegates.SimpleAction delegate_started = new Delegates.SimpleAction(uiListener.started);
            control.BeginInvoke(delegate_started);
        }
        public void transferred(int length)
        {
            Delegates.SimpleIntAction delegate_setCanceled = new Delegates.SimpleIntAction(uiListener.transferred);
            control.BeginInvoke(delegate_setCanceled, length);
        }
        public void completed(UpdateCore updateCore, String filePath)
        {
            delegate_completed delegate_Completed = new delegate_completed(uiListener.completed);
            control.BeginInvoke(delegate_Completed, updateCore, filePath);
        }

        /// <summary>
        /// A package already on disk is reported exactly like a finished download.
        /// </summary>
        public void alreadyExists(UpdateCore update, String filePath)
        {
            this.completed(update, filePath);
        }
        public void aborted()
        {
            Delegates.SimpleAction delegate_Completed = new Delegates.SimpleAction(uiListener.aborted);
            control.BeginInvoke(delegate_Completed);
        }
        public void failed()
        {
            Delegates.SimpleAction delegate_failed = new Delegates.SimpleAction(uiListener.failed);
            control.BeginInvoke(delegate_failed);
        }
        /// <summary>
        /// Unlike the notifications, this query calls the wrapped listener directly on the calling
        /// thread and returns its answer at once.
        /// </summary>
        public Boolean isCanceled()
        {
            return uiListener.isCanceled();
        }

        public delegate void delegate_completed(UpdateCore updateCore, String filePath);
    }
}
