/*
 * Shows toast messages over a WinForms control and tracks one current toast. Toasts can hide
 * themselves after a fixed delay. Every public Show and ShowError overload ends in one private
 * Show that takes a ToastControl. Most overloads pass a new ToastView, but one ShowError takes a
 * control from the caller. The auto-hide uses a one-shot System.Timers.Timer whose callback posts
 * Hide back to the control's thread.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Timers;

namespace CloudClipApplication.Tools
{
    public class Toast
    {
        /// <summary>
        /// Only one toast is tracked; each Show replaces it and releases the previous one.
        /// </summary>
        static ToastControl showingToast;

        /// <summary>
        /// Passed unchanged to the toast control's Show or ShowError. The shorter overloads pass
        /// null.
        /// </summary>
        public class ToastAnchor {
            public AnchorStyles anchor;
            public Point location;
            public ToastAnchor(AnchorStyles anchor, Point location) {
                this.anchor = anchor;
                this.location = location;
            }
        }


        /// <summary>
        /// Delay in milliseconds before an auto-hidden toast is hidden, used as the timer interval.
        /// </summary>
        private static int AUTO_HIDE_TIME = 2500;

        public static void Show(Control frm, string text)
        {
            Show(frm, text, true, null, null);
        }

        public static void Show(Control frm, string text, Image image) {
            Show(frm, text, true, image, null);
        }

        public static void Show(Control frm, string text, bool autoHide) 
        {
            Show(frm, text, autoHide, null, null);
        }

        //显示错误信息toast
        public static void ShowError(Control frm, string text, bool autoHide, Image image, ToastAnchor anchor) 
        {
            // Passing true for isError sends the text to the control's ShowError instead of Show.
            Show(frm, text, autoHide, image, true,anchor);
        }


        public static void ShowError(Control frm, string text, bool autoHide, Image image)
        {
            ShowError(frm, text, autoHide, image, null);
        }

        public static void ShowError(Control frm, ToastControl toastControl, string text, bool autoHide, Image image)
        {
            Show(frm, toastControl, text, autoHide, image, true, null);
        }

        public static void Show(Control frm, string text, bool autoHide, Image image, ToastAnchor anchor) 
        {
            Show(frm, text, autoHide, image, false, anchor);
        }

        private static void Show(Control frm, string text, bool autoHide, Image image, bool isError, ToastAnchor anchor) {
            Show(frm, new ToastView.ToastView(), text, autoHide, image, isError, anchor);
        }

        private static void Show(Control frm, ToastControl toastControl, string text, bool autoHide, Image image, bool isError, ToastAnchor anchor)
        {
            // Off the UI thread, the same arguments are posted to frm's thread with BeginInvoke.
            // The method then returns at once without waiting for the toast to appear.
            if (frm.InvokeRequired)
            {
                // The delegate signature matches this overload, so the method group binds back to
                // this same method.
                showDelegate show = Show;
                frm.BeginInvoke(show, new object[] { frm, toastControl, text, autoHide, image, isError, anchor });
                return;
            }

            //控制toast生成和销毁
            ToastControl before = showingToast;
            showingToast = toastControl;

            //调试toast显示内容
            if (isError)
            {
                showingToast.ShowError(frm, text, image, anchor);
            }
            else
            {
                showingToast.Show(frm,text, image, anchor);
            }

            //控制toast自动隐藏
            if (autoHide)
            {
                // The timer keeps its own reference to this control, so a later Show that replaces
                // showingToast does not cancel the pending hide.
                setAutoHide(showingToast);
            }

            //释放前一个toast控件
            if (before != null && !before.IsDisposed)
            {
                // Released after the new toast is shown, so the area is never blank between them.
                // Disposing also takes the view off its form.
                ((Control)before).Dispose();
            }
        }



        /// <summary>
        /// Mirrors the seven-argument private Show so BeginInvoke can re-enter it with an object
        /// array.
        /// </summary>
        private delegate void showDelegate(Control frm, ToastControl toastControl, string text, bool autoHide, Image image, bool isError, ToastAnchor anchor);

        /// <summary>
        /// One-shot timer bound to one toast control. It hides that control once the interval
        /// elapses.
        /// </summary>
        private class ControlHideTimer {

            ToastControl control;

            private System.Timers.Timer timer;

            public ControlHideTimer(ToastControl control, int interval) {
                this.control = control;
                this.timer = new System.Timers.Timer(interval);
                this.timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
                // With AutoReset false, Elapsed fires only once per Start.
                this.timer.AutoReset = false;
            }

            public void Start() {
                  timer.Start();
            }


            void timer_Elapsed(object sender, ElapsedEventArgs e)
            {
                // Elapsed runs on a thread-pool thread because no SynchronizingObject is set, so
                // Hide is posted to the control's thread through BeginInvoke.
                timer.Stop();  
                try
                {
                    control.BeginInvoke(new ThreadStart(
                        control.Hide
                        ));
                }
                catch 
                {
                    // A failure to post the hide is written to the console and otherwise ignored.
                    Console.WriteLine("Toast.Hide() meet unknown error");
                }
            }
        }

        public static void setAutoHide(ToastControl control) {
            ControlHideTimer timerOffsetForm = new ControlHideTimer(control, Toast.AUTO_HIDE_TIME);
            timerOffsetForm.Start();
        }

        public static void setToastHide() {
            // Hides the most recently shown toast. This needs at least one earlier Show, since
            // showingToast starts out null.
            showingToast.Hide();
        }

        
    }
}
