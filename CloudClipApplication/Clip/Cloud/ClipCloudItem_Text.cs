/*
 * Shows one cloud text clip in a read-only rich text box inside a list row. init wires in the
 * owning form, window and list item plus the link handler, and setClip loads the clip's TEXT
 * message into the box. A clicked link opens only if it resolves to an http, https, ftp or mailto
 * address. Hover is reported to the window through setItemMouseOn, with a delayed recheck after
 * the mouse leaves, and each report also calls HideCaretLater on the box.
 */
using CloudClipApplication.EmbedForm;
using System;
using System.Drawing;
using System.Windows.Forms;
using ClipServices;
using static CloudClipApplication.Res.Delegates;
using System.Diagnostics;
using System.Timers;

namespace CloudClipApplication.Clip.Cloud
{
    public partial class ClipCloudItem_Text : UserControl
    {
        private FrmClips pFrm;
        private IClip mClip;

        private ClipCloudWindowContent mWindow;
        private ClipCloudItem mItem;

        public ClipCloudItem_Text()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before setClip or any mouse event, since the handlers read pFrm, mWindow and
        /// mItem; the text box also receives the window through setCloudContent.
        /// </summary>
        public void init(FrmClips frm, ClipCloudWindowContent window, ClipCloudItem item, ContextMenuStrip menu)
        {
            pFrm = frm;
            mWindow = window;
            mItem = item;
            lblClip.LinkClicked += lblClip_LinkClicked;
            lblClip.setCloudContent(window);
            
                this.MouseEnter += PanelClip_MouseEnter;
                this.MouseLeave += PanelClip_MouseLeave;
            
            this.ContextMenuStrip = menu;
            lblClip.ContextMenuStrip = menu;
            
        }

        /// <summary>
        /// clip must not be null, because its id is read before anything else.
        /// </summary>
        public void setClip(IClip clip)
        {
            // A clip with the same id as the current one is ignored, so its text is not
            // reloaded.
            if (mClip != null && mClip.GetId().Equals(clip.GetId()))
            {
                return;
            }

            mClip = clip;
            lblClip.Text = mClip.getMessage()[ClipConstants.TEXT];
        }

        private void lblClip_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            Uri uri;
            if (tryGetWebLink(e.LinkText, out uri))
            {
                Tools.Shell.Open(uri.AbsoluteUri);
            }
        }

        private static bool tryGetWebLink(String text, out Uri uri)
        {
            if (!Uri.TryCreate(text, UriKind.Absolute, out uri))
            {
                if (text == null || !text.StartsWith("www.", StringComparison.OrdinalIgnoreCase)
                    || !Uri.TryCreate("http://" + text, UriKind.Absolute, out uri))
                {
                    return false;
                }
            }
            return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps
                || uri.Scheme == Uri.UriSchemeFtp || uri.Scheme == Uri.UriSchemeMailto;
        }

        private bool isCursorInPanel()
        {
            Rectangle bounds = RectangleToScreen(this.ClientRectangle);
            // As in the file row, the rightmost 8 pixels are left out while the list's scroll bar
            // is showing.
            if (mWindow.pParentWindow.getScrollView().isScrollBarShowing())
            {
                bounds.Width -= 8;
            }
            return bounds.Contains(Cursor.Position);
        }

        private void PanelClip_MouseEnter(object sender, EventArgs e)
        {
            // Unlike the file row, entering always turns the mouse-on state on, even while the
            // form is sending; the recheck after leaving applies the sending rule.
            updateSendButtonState(true);
        }

        private void PanelClip_MouseLeave(object sender, EventArgs e)
        {
            // Moving from the row onto the text box also raises MouseLeave, so a one-shot 100 ms
            // timer rechecks the cursor instead of clearing the state at once.
            System.Timers.Timer delay = new System.Timers.Timer(100);
            delay.Elapsed += checkPanelEnterStateLaterHandler;
            delay.AutoReset = false;
            delay.Enabled = true;
        }

        private void checkPanelEnterStateLaterHandler(object sender, ElapsedEventArgs e)
        {
            SimpleAction checkPanelEnterState = new SimpleAction(checkPanelEnterStateLater);
            // Elapsed runs off the UI thread, so the recheck is posted with BeginInvoke.
            this.BeginInvoke(checkPanelEnterState);
        }

        private void checkPanelEnterStateLater()
        {
            updateSendButtonState();
        }

        public void updateSendButtonState()
        {
            if (isCursorInPanel() && !pFrm.IsSending )
            {
                updateSendButtonState(true);
            }
            else
            {
                updateSendButtonState(false);
            }
        }

        public void updateSendButtonState(bool value)
        {
            mWindow.setItemMouseOn(mItem,value);
            if (lblClip != null)
            {
                lblClip.HideCaretLater();
            }
        }

        protected override void WndProc(ref Message m)
        {
            // Consumes left-button-down on the row itself and focuses the window content instead;
            // the text box gets its own mouse messages.
            int mouseMessageId = 0x0201;  // left button down
            if (m.Msg == mouseMessageId)
            {
                try
                {
                    if (mWindow != null)
                    {
                        mWindow.Focus();
                    }
                }
                catch
                {

                }
                return;
            }
            base.WndProc(ref m);
        }
    }
}
