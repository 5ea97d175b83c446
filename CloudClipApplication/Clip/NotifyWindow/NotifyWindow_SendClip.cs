/*
 * Shows the send status of one clip as a small panel: a title plus one status indicator at a time.
 * setState stores the state and calls the matching display method, so getState reports whatever
 * was last passed to setState. Success, sending and failure each show a label and icon pair, while
 * the too-large, too-many and empty states share lblOtherInfo with different resource text. The
 * constructor replaces the designer's placeholder texts with resource strings.
 */
using System;
using System.Windows.Forms;
using CloudClipApplication.Properties;

namespace CloudClipApplication.Clip.NotifyWindow
{
    public partial class NotifyWindow_SendClip : UserControl
    {
        public NotifyWindow_SendClip()
        {
            InitializeComponent();
            this.lblOtherInfo.Text = Resources.File_Too_Large;
            this.lblSendFailed.Text = Resources.Send_Failed_Try_Later;
            this.lblSending.Text = Resources.Sending_2_Other_Devices;
            this.lblSendSuccess.Text = Resources.File_Sent;
        }

        public void setTitle(String value)
        {
            this.lblTitle.Text = value;
        }

        /// <summary>
        /// Only setState writes this; calling the display methods directly changes what is shown
        /// but not this value.
        /// </summary>
        private SENDSTATE mState;

        public SENDSTATE getState()
        {
            return mState;
        }

        public enum SENDSTATE
        {
            SEND_SUCCESS,
            SENDING,
            SEND_FAILED,
            FILE_TOO_LARGE,
            FILE_IS_EMPTY,
            FILE_TOO_MORE
        }

        public void setState(SENDSTATE state)
        {
            this.mState = state;
            // An enum value outside these cases still updates mState but leaves the current
            // indicators as they were.
            switch (state)
            {
                case SENDSTATE.SEND_SUCCESS:
                    sendSuccess();
                    break;
                case SENDSTATE.SEND_FAILED:
                    sendFailed();
                    break;
                case SENDSTATE.SENDING:
                    sending();
                    break;
                case SENDSTATE.FILE_TOO_LARGE:
                    showOtherInfo(Resources.File_Too_Large);
                    break;
                case SENDSTATE.FILE_TOO_MORE:
                    showOtherInfo(Resources.One_File_Can_Be_Send);
                    break;
                case SENDSTATE.FILE_IS_EMPTY:
                    showOtherInfo(Resources.File_Is_Empty);
                    break;
            }
        }

        /// <summary>
        /// The success, failure and sending pairs sit at the same spot in the designer layout, so
        /// every other indicator is hidden first or they would overlap.
        /// </summary>
        public void sendSuccess()
        {
            this.lblOtherInfo.Visible = false;
            this.lblSendFailed.Visible = false;
            this.lblSending.Visible = false;
            this.picSendFailed.Visible = false;
            this.picSending.Visible = false;

            this.lblSendSuccess.Visible = true;
            this.picSendSuccess.Visible = true;
        }

        /// <summary>
        /// picSending is 26 pixels wide, twice the other icons, which is why lblSending starts
        /// further right at x 32.
        /// </summary>
        public void sending()
        {
            this.lblOtherInfo.Visible = false;
            this.lblSendFailed.Visible = false;
            this.picSendFailed.Visible = false;
            this.lblSendSuccess.Visible = false;
            this.picSendSuccess.Visible = false;

            this.lblSending.Visible = true;
            this.picSending.Visible = true;
        }

        public void sendFailed()
        {
            this.lblOtherInfo.Visible = false;
            this.lblSendSuccess.Visible = false;
            this.picSendSuccess.Visible = false;
            this.lblSending.Visible = false;
            this.picSending.Visible = false;

            this.lblSendFailed.Visible = true;
            this.picSendFailed.Visible = true;
        }

        /// <summary>
        /// Hides all six status controls and reuses the single lblOtherInfo for any message-only
        /// state; no icon accompanies it.
        /// </summary>
        public void showOtherInfo(String info)
        {
            this.lblSendSuccess.Visible = false;
            this.picSendSuccess.Visible = false;
            this.lblSending.Visible = false;
            this.picSending.Visible = false;
            this.lblSendFailed.Visible = false;
            this.picSendFailed.Visible = false;

            this.lblOtherInfo.Visible = true;
            this.lblOtherInfo.Text = info;
        }

        /// <summary>
        /// Gives the same display as showOtherInfo with the too-large text, and likewise leaves
        /// mState unchanged.
        /// </summary>
        public void fileTooLarge()
        {
            this.lblSendSuccess.Visible = false;
            this.picSendSuccess.Visible = false;
            this.lblSending.Visible = false;
            this.picSending.Visible = false;
            this.lblSendFailed.Visible = false;
            this.picSendFailed.Visible = false;

            this.lblOtherInfo.Visible = true;
            this.lblOtherInfo.Text = Resources.File_Too_Large;
        }
    }
}
