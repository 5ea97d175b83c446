using System;
using A;
using CloudClipApplication.EmbedForm;
using Up.CloudClip;
using CloudClipApplication.Clip.LocalItem;
using CloudClipApplication.Tools;
using System.Windows.Forms;
using CloudClipApplication.Res;
using CloudClipApplication.DialogForm;

namespace CloudClipApplication.Clip
{
    /// <summary>
    /// Wraps another Y listener and forwards each callback on mControl's UI thread. This lets
    /// download threads report progress without touching controls directly.
    /// </summary>
    public class ClipDownLoadUiListener : Y
    {

        private Control mControl;

        private Y mListener;

        public ClipDownLoadUiListener(Control control, Y listener)
        {
            mControl = control;
            mListener = listener;
        }

        /// <summary>
        /// These delegates match the callback signatures, so each method can queue itself through
        /// BeginInvoke.
        /// </summary>
        public delegate void OnDownloadDoneAction(y arg);
        public delegate void OnDownloadFailedAction(global::a.ab.aC type, y arg);
        public delegate void OnDownloadCancelAction(y arg);
        public delegate void OnDownloadIngAction(y arg, float precent);

        public void onDownloadDone(y clip)
        {
            if (mControl.InvokeRequired)
            {
                OnDownloadDoneAction downAction = onDownloadDone;
                // BeginInvoke queues the call and returns at once, so the download thread never
                // waits on the UI. The queued call comes back into this method with InvokeRequired
                // false and then forwards.
                mControl.BeginInvoke(downAction, new Object[] { clip });
                return;
            }
            mListener.onDownloadDone(clip);
        }

        public void onDownloadFailed(global::a.ab.aC type, y clip)
        {
            if (mControl.InvokeRequired)
            {
                OnDownloadFailedAction failAction = onDownloadFailed;
                mControl.BeginInvoke(failAction, new Object[] { type, clip });
                return;
            }
            mListener.onDownloadFailed(type, clip);
        }

        public void onDownloadIng(y clip, float precent)
        {
            if (mControl.InvokeRequired)
            {
                OnDownloadIngAction ingAction = onDownloadIng;
                mControl.BeginInvoke(ingAction, new Object[] { clip, precent});
                return;
            }
            mListener.onDownloadIng(clip, precent);
        }
        public void onDownloadCancel(y clip)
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
