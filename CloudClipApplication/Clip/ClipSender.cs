/*
 * Sends one clip at a time to the cloud service and turns the outcome into toasts, tip-bar text
 * and notify-window states on the clip form. BeginSendClip records the clip in SendingClip, which
 * also refreshes the form's send buttons, then runs pushClip on a new thread. The worker passes
 * the result or exception to AfterSendClip, which reposts itself onto the form's thread, closes a
 * file clip's panel, clears SendingClip and lets notifyUiAfterSend pick the message.
 * cancelFilePush stops an upload and resets that state itself; the worker then sees the cancel
 * code and ends without touching the UI.
 */
using System;
using System.Linq;
using ClipServices;
using CloudClipApplication.EmbedForm;
using System.Threading;
using CloudClipApplication.Tools;
using CloudClipApplication.Res;
using static CloudClipApplication.Res.Delegates;
using CloudClipApplication.Clip.LocalItem;
using CloudClipApplication.Clip.NotifyWindow;
using System.Windows.Forms;
using CloudClipApplication.DialogForm;

namespace CloudClipApplication.Clip
{
    public class ClipSender
    {

        private FrmClips mFrm;

        /// <summary>
        /// Non-null while a push is under way; BeginSendClip refuses another send until it is
        /// cleared.
        /// </summary>
        private IClip mSendingClip;

        /// <summary>
        /// The clip whose send state the notify window follows; each outcome path in
        /// notifyUiAfterSend sets its final state and clears this.
        /// </summary>
        private IClip mClipNeedNotifyWindow;

        private Thread notifyCameraThread;

        public ClipSender(FrmClips frm)
        {
            mFrm = frm;
        }

        public Boolean IsSending
        {
            get
            {
                return mSendingClip != null;
            }
        }

        public Boolean isClipSending(IClip clip)
        {
            // Matches on the id, not on the object, so a different instance with the same id counts
            // as sending. clip must not be null.
            return mSendingClip != null && mSendingClip.GetId().Equals(clip.GetId());
        }

        public IClip SendingClip
        {
            get
            {
                return mSendingClip;
            }
            set
            {
                mSendingClip = value;

                // Every change of the sending clip refreshes the form's send buttons, which is why
                // AfterSendClip clears it only after moving to the form's thread.
                mFrm.updateSendButtonsState();

            }
        }

        public IClip ClipNeedNotifyWindow
        {
            get
            {
                return mClipNeedNotifyWindow;
            }
        }

        public void BeginNotifyCamera()
        {
            // Only one camera request runs at a time; a call while the previous thread is alive
            // does nothing.
            if (notifyCameraThread == null || !notifyCameraThread.IsAlive)
            {
                notifyCameraThread = new Thread(NotifyCameraMethod);
                notifyCameraThread.Start();
            }

        }

        private void NotifyCameraMethod()
        {
            try
            {
                // Any failure of the camera request is swallowed, so the caller gets no signal
                // either way.
                mFrm.getClipService().requestCamera();
            }
            catch (Exception)
            {
            }
        }


        public void BeginSendClip(IClip clip, Boolean needNotifyWindow)
        {

            if (clip == null)
            {
                return;
            }

            // A second send is rejected with a toast, not queued.
            if (IsSending)
            {
                Toast.Show(mFrm, Properties.Resources.Please_Send_Later, true, null, null);
                return;
            }

            // Set before the worker starts, so IsSending is already true if another send is
            // attempted while this one runs.
            SendingClip = clip;


            if (needNotifyWindow)
            {
                mClipNeedNotifyWindow = clip;
                mFrm.getNotifyWindow().setSendClipState(clip, NotifyWindow_SendClip.SENDSTATE.SENDING);
            }

            // File clips get no sending toast here.
            if (!clip.isFile())
            {
                Toast.Show(mFrm, Properties.Resources.Sending_2_Other_Devices, false, Properties.Resources.public_upload, null);
            }
            Thread thread = new Thread(SendClip);
            // The clip travels to SendClip as the thread's start argument.
            thread.Start(clip);

        }



        private void SendClip(object obj)
        {
            IClip clip = (IClip)obj;
            RequestPushResult result = null;
            Exception exception = null;
            try
            {
                result = mFrm.getClipService().pushClip(clip);

            }
            catch (Exception e)
            {
                exception = e;
            }
            // A cancelled upload ends here with no UI work, because cancelFilePush has already
            // cleared SendingClip and closed the panel.
            if (exception != null && exception is ClipException && ((ClipException)exception).getCode() == "PUSH_FILE_CANCLE")
            {                
                return;
            }

            AfterSendClip(clip, result, exception);



        }

        private void AfterSendClip(IClip clip, RequestPushResult result, Exception e)
        {

            if (mFrm.InvokeRequired)
            {
                // AfterPushClip must keep the same parameters, since BeginInvoke calls this method
                // again with the array packed in that order.
                AfterPushClip afterSend = AfterSendClip;
                mFrm.BeginInvoke(afterSend, new object[] { clip, result, e });
                return;
            }
            if (clip.isFile())
            {
                IClipPanel panel = mFrm.findPanel(clip.GetId());
                if (panel is FileClipPanel)
                {
                    ((FileClipPanel)panel).onCompleted();
                }
            }

            // Cleared before the messages are shown, so the send buttons are refreshed by the time
            // the toast appears.
            SendingClip = null;
            notifyUiAfterSend(clip, result, e);


        }

        private void notifyUiAfterSend(IClip clip, RequestPushResult result, Exception e)
        {
            // Three outcomes: a result means success; no result with an exception is sorted by
            // exception type; neither means pushClip returned null and gets the generic failure
            // toast.
            if (result != null)
            {

                showSuccessToast(clip);

                updateClipTipBar(clip, result);

                // Compared by reference, so the notify window is updated only for the exact
                // instance that BeginSendClip registered.
                if (clip == mClipNeedNotifyWindow)
                {
                    mFrm.getNotifyWindow().setSendClipState(clip, NotifyWindow_SendClip.SENDSTATE.SEND_SUCCESS);
                    mClipNeedNotifyWindow = null;
                }
            }
            else if (e != null)
            {

                if (clip == mClipNeedNotifyWindow)
                {
                    mFrm.getNotifyWindow().setSendClipState(clip, NotifyWindow_SendClip.SENDSTATE.SEND_FAILED);
                    mClipNeedNotifyWindow = null;
                }

                if (e is ClipException)
                {
                    ClipException ce = (ClipException)e;
                    clipExceptionWhenSend(ce, clip);
                }
                else
                {
                    serviceExceptionWhenSend(e);
                }
            }
            else
            {
                if (clip == mClipNeedNotifyWindow)
                {
                    mFrm.getNotifyWindow().setSendClipState(clip, NotifyWindow_SendClip.SENDSTATE.SEND_FAILED);
                    mClipNeedNotifyWindow = null;
                }
                Toast.ShowError(mFrm, Properties.Resources.Send_Failed_Try_Later, true, Properties.Resources.message_box_error, null);
            }
        }

        public void cancelFilePush(IClip clip)
        {

            // Compares by reference, unlike isClipSending, so a different instance with the same
            // id cancels nothing.
            if (mSendingClip == clip)
            {
                // The cancel goes to the uploader by id and the local state is reset at once
                // instead of waiting for the worker to finish.
                mFrm.getClipService().getClipUploader().cancel(clip.GetId());               
                SendingClip = null;
                IClipPanel panel = mFrm.findPanel(clip.GetId());
                if (panel is FileClipPanel)
                {
                    ((FileClipPanel)panel).onCompleted();
                }
            }
        }

        private void clipExceptionWhenSend(ClipException e, IClip clip)
        {
            // Codes are compared as strings; any code not listed here falls to the generic failure
            // toast.
            if (e.getCode() == "FILE_NO_FIND")
            {
                Toast.ShowError(mFrm, Properties.Resources.File_No_Exists, true, Properties.Resources.message_box_warning, null);
            }
            else
                if (e.getCode() == "FILE_TOO_LARGE")
                {
                    Toast.Show(mFrm, Properties.Resources.File_Too_Large);
                }
                else if (e.getCode() == "PUSH_OUT_LIMIT")
                {
                    // For the push limit the toast is hidden through setToastHide and the limit
                    // dialog opens instead.
                    CloudClipApplication.Tools.Toast.setToastHide();
                    showCountLimitedDialog();
                }
                else if (e.getCode() == "FILE_IN_USED")
                {
                    // The file name is formatted with ClipUtils before being placed into the
                    // File_In_Used message.
                    string fileName = ClipUtils.formatName(clip.GetFileName());
                    string preFormat = Properties.Resources.File_In_Used;
                    string msg = String.Format(preFormat, fileName);
                    Toast.Show(mFrm, msg);
                }
                else if (e.getCode() == "PUSH_FILE_CANCLE")
                {
                    return;
                }
                else
                {
                    Toast.ShowError(mFrm, Properties.Resources.Send_Failed_Try_Later, true, Properties.Resources.message_box_error, null);
                }
        }

        private void serviceExceptionWhenSend(Exception e)
        {
            // The HTTP status is found by searching the exception message, tested in the order
            // 401, 413, 402; the first match wins, so a message holding both 401 and 413 logs out.
            if (e.Message.Contains("401"))
            {
                mFrm.getClipService().getConnection().Logout();
            }
            else if (e.Message.Contains("413"))
            {
                Toast.ShowError(mFrm, Properties.Resources.More_Than, true, Properties.Resources.message_box_warning, null);
            }
            else if (e.Message.Contains("402"))
            {
                CloudClipApplication.Tools.Toast.setToastHide();
                showCountLimitedDialog();
            }
            else
            {
                Toast.ShowError(mFrm, Properties.Resources.Send_Failed_Try_Later, true, Properties.Resources.message_box_error, null);
            }
        }

        private void showSuccessToast(IClip clip)
        {
            if (clip.isFile())
            {
                Toast.Show(mFrm, Properties.Resources.File_Sent, true, Properties.Resources.public_success, null);
            }
            else if (clip.isExceed())
            {
                // When the text is longer than the cloud keeps, a successful send shows the More_Than warning instead of a
                // success toast.
                Toast.ShowError(mFrm, Properties.Resources.More_Than, true, Properties.Resources.message_box_warning, null);
            }
            else
            {
                Toast.Show(mFrm, Properties.Resources.Send_Success, true, Properties.Resources.public_success, null);
            }
        }

        private void updateClipTipBar(IClip clip, RequestPushResult result)
        {
            // The month's push count is placed into the tip text; File_Sent, shown as it is elsewhere, has no place for it.
            string tip = string.Format(Properties.Resources.Send_Clip_Count_Of_Month, result.getPushCountOfMonth());
            if (clip.isFile())
            {
                tip = string.Format(Properties.Resources.File_Sent, result.getPushCountOfMonth());
            }
            mFrm.lttClipTip.notifyText(tip);
        }
        private void showCountLimitedDialog()
        {
            FrmConfirm form = new FrmConfirm();
            form.setBottomButtonMode(FrmConfirm.BottomMode.ClipCountLimited);
            form.Title = Properties.Resources.CloudClipHelper;
            form.Message = Properties.Resources.Clip_Limited_Dialog_Tips;

            // ShowDialog is modal, so this UI-thread call blocks until the user closes the dialog.
            DialogResult result = form.ShowDialog();
        }
    }
}
