/*
 * A rich text control that, while HideCaretAndReadOnly is set, stays read-only with shortcuts off
 * and keeps hiding the Win32 caret. It calls HideCaret on contents resize, mouse down and move,
 * and focus changes, since the caret can come back on each of these. HideCaretLater hides it again
 * 100 ms later through a one-shot timer whose handler is marshalled back to the UI thread. WndProc
 * drops left-button mouse moves when selection is blocked, so drag selection cannot start.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Timers;

namespace BaseUI
{
    public class RichReadOnlyText : NormalRichEditText
    {
        /// <summary>
        /// Starts as true, but the setter's effects on ReadOnly and ShortcutsEnabled only happen
        /// when the property is assigned, and the constructor does not assign it.
        /// </summary>
        private bool mHideCaretAndReadOnly = true;
        bool mCanSelectText = false;

        /// <remarks>
        /// Wrapper for API function HideCaret</remarks>
        ///

        [DllImport("user32", EntryPoint = "HideCaret")]
        private static extern bool HideCaret(IntPtr hWnd);

        public RichReadOnlyText() : base()
        {
        }

        [DefaultValue(true)]
        [Browsable(true)]
        [Localizable(true)]
        public bool HideCaretAndReadOnly
        {
            get
            {
                return mHideCaretAndReadOnly;
            }
            set
            {
                mHideCaretAndReadOnly = value;
                // Both branches set the cursor and border the same way; only ReadOnly and
                // ShortcutsEnabled differ.
                if (mHideCaretAndReadOnly)
                {
                    this.ReadOnly = true;
                    this.ShortcutsEnabled = false;
                    this.Cursor = Cursors.Default;
                    this.BorderStyle = BorderStyle.None;
                    this.Invalidate();
                }
                else
                {
                    this.ReadOnly = false;
                    this.ShortcutsEnabled = true;
                    this.Cursor = Cursors.Default;
                    this.BorderStyle = BorderStyle.None;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// Read only by WndProc, and it matters only while HideCaretAndReadOnly is true.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        [Localizable(true)]
        public bool CanSelectText
        {
            get
            {
                return mCanSelectText;
            }
            set
            {
                mCanSelectText = value;
            }
        }
        public void HideCaret()
        {
            if (HideCaretAndReadOnly)
            {
                // Win32 HideCaret hides the caret only if this window owns it, and reading Handle
                // creates the window if it does not exist yet.
                HideCaret(this.Handle);
            }
        }

        protected override void OnContentsResized(ContentsResizedEventArgs e)
        {
            base.OnContentsResized(e);
            this.HideCaret();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.HideCaret();
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            this.HideCaret();
            base.OnMouseMove(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            this.HideCaret();
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            this.HideCaret();
            base.OnLostFocus(e);
        }


        protected override void WndProc(ref Message m)
        {
            const int WM_MOUSEMOVE = 0x0200;
            const int MK_LBUTTON = 0x0001;
            // Dropping mouse moves with the left button down stops drag selection when selecting
            // is blocked. Other moves pass: Mono finds the link under the pointer on a move and
            // reports a link click only after one.
            if (m.Msg == WM_MOUSEMOVE && ((int)m.WParam & MK_LBUTTON) != 0 && HideCaretAndReadOnly && !CanSelectText)
            {
                return;
            }
            base.WndProc(ref m);
        }

        public void HideCaretLater()
        {
            if (!HideCaretAndReadOnly)
            {
                return;
            }
            // The timer raises Elapsed on a thread-pool thread, so the handler must marshal to the
            // UI thread. Setting AutoReset to false makes it fire once.
            System.Timers.Timer aTimer = new System.Timers.Timer(100);
            aTimer.Elapsed += new ElapsedEventHandler(HideCaretLaterHandler);

            aTimer.AutoReset = false;
            aTimer.Enabled = true;
        }

        private void HideCaretLaterHandler(object sender, ElapsedEventArgs e)
        {
            MethodInvoker handler = new MethodInvoker(this.HideCaretLaterAction);
            // BeginInvoke needs a created handle; it queues the call on the UI thread and does not
            // wait for it.
            this.BeginInvoke(handler);
        }

        private void HideCaretLaterAction()
        {
            this.HideCaret();
        }
    }
}
