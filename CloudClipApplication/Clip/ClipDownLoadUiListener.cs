/*
 * Each callback checks whether it runs off mControl's thread; if so it posts a call to itself
 * through BeginInvoke and returns at once, and that posted call, now on the UI thread, passes the
 * same arguments to the wrapped listener. The download thread therefore never waits for the UI.
 */
using System;
using Downloads;
using CloudClipApplication.EmbedForm;
using CloudClipApplication.Clip.LocalItem;
using CloudClipApplication.Tools;
using System.Windows.Forms;
using CloudClipApplication.Res;
using CloudClipApplication.DialogForm;

namespace CloudClipApplication.Clip
{
    /// <summary>
    /// Wraps another download listener and forwards each callback on mControl's UI thread. This lets
    /// download threads report progress without touching controls directly.
    /// </summary>
    public class ClipDownLoadUiListener : IDownloadListener
    {

        private Control mControl;

        private IDownloadListener mListener;

        public ClipDownLoadUiListener(Control control, IDownloadListener listener)
        {
            mControl = control;
            mListener = listener;
        }

        /// <summary>
        /// These delegate types match the four callbacks one to one, so each method can be wrapped
        /// and posted to BeginInvoke with its arguments packed in an object array in the same
        /// order.
        /// </summary>
        public delegate void OnDownloadDoneAction(IDownloadItem arg);
        public delegate void OnDownloadFailedAction(Downloader.DownloadError type, IDownloadItem arg);
        public delegate void OnDownloadCancelAction(IDownloadItem arg);
        public delegate void OnDownloadIngAction(IDownloadItem arg, float precent);

        public void onDownloadDone(IDownloadItem clip)
        {
            // In WinForms, InvokeRequired is false while the control has no handle yet, so in that
            // case the wrapped listener is called directly on the download thread.
            if (mControl.InvokeRequired)
            {
                OnDownloadDoneAction downAction = onDownloadDone;
                mControl.BeginInvoke(downAction, new Object[] { clip });
                return;
            }
            mListener.onDownloadDone(clip);
        }

        public void onDownloadFailed(Downloader.DownloadError type, IDownloadItem clip)
        {
            if (mControl.InvokeRequired)
            {
                OnDownloadFailedAction failAction = onDownloadFailed;
                mControl.BeginInvoke(failAction, new Object[] { type, clip });
                return;
            }
            mListener.onDownloadFailed(type, clip);
        }

        public void onDownloadIng(IDownloadItem clip, float precent)
        {
            if (mControl.InvokeRequired)
            {
                OnDownloadIngAction ingAction = onDownloadIng;
                mControl.BeginInvoke(ingAction, new Object[] { clip, precent});
                return;
            }
            mListener.onDownloadIng(clip, precent);
        }
        public void onDownloadCancel(IDownloadItem clip)
        {
            if (mControl.InvokeRequired)
            {
                OnDownloadCancelAction cancelAction = onDownloadCancel;
                mControl.BeginInvoke(cancelAction, new Object[] { clip });
                return;
            }
            mListener.onDownloadCancel(clip);
        }
    }
}
