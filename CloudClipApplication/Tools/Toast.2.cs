/*
 * Shows short text notices over a control. Every public overload funnels into one private Show,
 * which marshals to the control's UI thread and records the new ToastControl in a static field. It
 * then displays the toast as normal or error, optionally starts a one-shot hide timer, and only
 * then hides the toast that was showing before. One toast is tracked at a time, and a fresh
 * ToastView is created unless the caller passes its own ToastControl.
 */
using CloudClipApplication.Res;
using System.Windows.Forms;
using BaseUI;
using System.Drawing;
using CloudClipApplication.Tools.ToastView;
using Base;

namespace CloudClipApplication.Tools
{
    public class Toast
    {
        /// <summary>
        /// display milliseconds
        /// </summary>
        private static int AUTO_HIDE_TIME = 2500;
        /// <summary>
        /// 正在显示的 Toast。
        /// </summary>
        private static ToastControl showingToast;
        /// <summary>
        /// Passed through to the toast control for placement; ToastView reads only a Top anchor
        /// together with location.Y.
        /// </summary>
        public class ToastAnchor
        {
            public AnchorStyles anchor;
            public Point location;
            public ToastAnchor(AnchorStyles anchor, Point location)
            {
                this.anchor = anchor;
                this.location = location;
            }
        }
        /// <summary>
        /// Hides one toast after a delay. The System.Timers timer fires on a pool thread, so Hide
        /// is posted through the control's BeginInvoke rather than called directly, and AutoReset
        /// false makes it fire once.
        /// </summary>
        class ControlHideTimer
        {
            private ToastControl control;
            private System.Timers.Timer timer;

            public ControlHideTimer(ToastControl control, int interval)
            {
                this.control = control;
                this.timer = new System.Timers.Timer(interval);
                this.timer.Elapsed += new System.Timers.ElapsedEventHandler(this.timer_Elapsed);
                this.timer.AutoReset = false;
            }

            public void Start()
            {
                timer.Start();
            }

            private void timer_Elapsed(object sender,
                  System.Timers.ElapsedEventArgs e)
            {
                timer.Stop();
                try
                {
                    CloudClipApplication.Res.Delegates.SimpleAction hide = new Delegates.SimpleAction(control.Hide);
                    control.BeginInvoke(hide);
                }
                catch
                {
                    // If BeginInvoke throws, for example because the toast's window handle is
                    // gone, the failure is only logged.
                    Log.failed("Toast.Hide() meet unknown error");
                }
            }
        }
        public static void Show(Control frm, string text)
        {
            Show(frm, text, true, null, null);
        }
        public static void Show(Control frm, string text, Image image)
        {
            Show(frm, text, true, image, null);
        }
        public static void Show(Control frm, string text, bool autoHide)
        {
            Show(frm, text, autoHide, null, null);
        }
        public static void ShowError(Control frm, string text, bool autoHide, Image image, ToastAnchor anchor)
        {
            Show(frm, text, autoHide, image, true, anchor);
        }
        public static void ShowError(Control frm, ToastControl toastControl, string text, bool autoHide, Image image)
        {
            Show(frm, toastControl, text, autoHide, image, true, null);
        }

        public static void Show(Control frm, string text, bool autoHide, Image image, ToastAnchor anchor)
        {
            Show(frm, text, autoHide, image, false, anchor);
        }

        private static void Show(Control frm, string text, bool autoHide, Image image, bool isError, ToastAnchor anchor)
        {
            Show(frm, new ToastView.ToastView(), text, autoHide, image, isError, anchor);
        }
        public delegate void showDelegate(Control frm, ToastControl toastControl, string text, bool autoHide, Image image, bool isError, ToastAnchor anchor);
        private static void Show(Control frm, ToastControl toastControl, string text, bool autoHide, Image image, bool isError, ToastAnchor anchor)
        {
            // Off the UI thread, the call is re-posted to frm's thread with the same toast control.
            if (frm.InvokeRequired)
            {
                showDelegate dele = Show;
                // BeginInvoke returns at once, so a caller on another thread does not wait for the
                // toast to appear.
                frm.BeginInvoke(dele, new object[] { frm, toastControl, text, autoHide, image, isError, anchor });
                return;
            }

            // 获取旧 Toast。
            ToastControl oldToast = showingToast;
            // 保存新 Toast。
            showingToast = toastControl;

            if (isError)
            {
                showingToast.ShowError(frm, text, image, anchor);
            }
            else
            {
                showingToast.Show(frm, text, image, anchor);
            }
            if (autoHide)
            {
                // Each auto-hide call gets its own timer; a toast shown with autoHide false stays
                // until a later toast replaces it or other code hides it.
                setAutoHide(showingToast);
            }
            // 隐藏旧 Toast。
            if (oldToast != null && !oldToast.IsDisposed)
            {
                // The replacement is already visible when the old toast is hidden, and an old
                // toast that is already disposed is skipped.
                oldToast.Hide();
            }
        }

        public static void setAutoHide(ToastControl control)
        {
            ControlHideTimer timer = new ControlHideTimer(control, AUTO_HIDE_TIME);
            timer.Start();
        }
    }
}
