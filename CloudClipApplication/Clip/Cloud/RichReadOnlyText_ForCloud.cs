/*
 * Read-only rich text used inside cloud rows. It hands keyboard focus to the cloud content panel
 * whenever a cursor request arrives while the cursor is not the hand.
 */
using BaseUI;
using Base;
using System.Windows.Forms;

namespace CloudClipApplication.Clip.Cloud
{
    public class RichReadOnlyText_ForCloud : RichReadOnlyText
    {
        public RichReadOnlyText_ForCloud()
        {
        }

        ClipCloudWindowContent mContent = null;
        public void setCloudContent(ClipCloudWindowContent content)
        {
            mContent = content;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Log.d("onMouseMove" + Cursor.ToString());
        }

        /// <summary>
        /// For WM_SETCURSOR with any cursor other than the hand, the content is focused and the
        /// message is not passed to the base control; all other messages go through normally.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            int WM_SETCURSOR = 0x000020;
            // 鼠标移动的消息 mousemove
            if (m.Msg == WM_SETCURSOR)
            {
                if (System.Windows.Forms.Cursor.Current != System.Windows.Forms.Cursors.Hand)
                {
                    if (mContent != null)
                    {
                        mContent.Focus();
                    }
                    return;
                }
            }
            base.WndProc(ref m);
        }
    }
}
