using System;
using CloudClipSDK;
using System.Windows.Forms;

namespace CloudClipApplication.Tools
{
    /// <summary>
    /// Relays each download callback from the worker thread to uiListener on the control's UI
    /// thread. These calls are asynchronous and may run after the method returns.
    /// </summary>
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
            Delegates.Delegate_SetCanceled delegate_setCanceled = new Delegates.Delegate_SetCanceled(uiListener.setCanceled);
            control.BeginInvoke(delegate_setCanceled, isCanceled);
        }
        public void started()
        {
            Delegates.FinishedDelegate delegate_started = new Delegates.FinishedDelegate(uiListener.started);
            control.BeginInvoke(delegate_started);
        }
        public void transferred(int length)
        {
            Delegates.Delegate_One_IntParam delegate_setCanceled = new Delegates.Delegate_One_IntParam(uiListener.transferred);
            control.BeginInvoke(delegate_setCanceled, length);
        }
        public void completed(UpdateCore updateCore, String filePath)
        {
            delegate_completed delegate_Completed = new delegate_completed(uiListener.completed);
            control.BeginInvoke(delegate_Completed, updateCore, filePath);
        }

        /// <summary>
        /// An already-downloaded file is reported the same way as a finished download.
        /// </summary>
        public void alreadyExists(UpdateCore update, String filePath)
        {
            this.completed(update, filePath);
        }
        public void aborted()
        {
            Delegates.FinishedDelegate delegate_Completed = new Delegates.FinishedDelegate(uiListener.aborted);
            control.BeginInvoke(delegate_Completed);
        }
        public void failed()
        {
            Delegates.FinishedDelegate delegate_failed = new Delegates.FinishedDelegate(uiListener.failed);
            control.BeginInvoke(delegate_failed);
        }
        /// <summary>
        /// Not marshalled; it calls uiListener directly on the caller's thread.
        /// </summary>
        public Boolean isCanceled()
        {
            return uiListener.isCanceled();
        }

        public delegate void delegate_completed(UpdateCore updateCore, String filePath);
    }
}
