/*
 * 实现一个基于控件、支持参数的延时方法执行。
 * 使用Timer基类。
 * 可用于更新UI，防止线程冲突。
 */

using System;
using System.Timers;
using System.Windows.Forms;

namespace CloudClipApplication.Tools
{
    /// <summary>
    /// Runs a delegate on a control's UI thread after a delay. A one-shot timer fires on a pool
    /// thread, and the handler posts the delegate to the control with BeginInvoke, so the delegate
    /// may touch the control.
    /// </summary>
    public class DelayTimer
    {
        public delegate void Del_Void();
        public delegate void DelayTickHandler();

        private System.Delegate mDelegate;
        private object[] mArgs;
        private Control mControl;

        private DelayTimer(Control control, System.Delegate del, object[] args)
        {
            mControl = control;
            mDelegate = del;
            mArgs = args;
        }

        /**
         * 果控件control在指定的time之后，执行Delegate。
         * 
         * @param control 需要操作的控件。
         * @param method  执行的方法。
         * @param time    延迟的毫秒数。
         */
        public static void run(Control control, Delegate method, int time)
        {
            new DelayTimer(control, method, null).begin(time);
        }

        /**
         * 果控件control在指定的time之后，执行Delegate并传参数arg。
         * 
         * @param control 需要操作的控件。
         * @param method  执行的方法。
         * @param args    参数列表
         */
        public static void run(Control control, Delegate method, int time, params object[] args)
        {
            new DelayTimer(control, method, args).begin(time);
        }

        /// <summary>
        /// The timer fires once, after time milliseconds, because AutoReset is off. The interval
        /// must be above zero, since System.Timers.Timer rejects zero or negative values.
        /// </summary>
        private void begin(int time)
        {
            System.Timers.Timer timer = new System.Timers.Timer(time);
            timer.Elapsed += new System.Timers.ElapsedEventHandler(handler);
            timer.AutoReset = false;
            timer.Enabled = true;
        }

        /// <summary>
        /// BeginInvoke needs the control's handle to exist when the timer fires. With args, the
        /// array is spread over the delegate's parameters; for example, DragController passes a
        /// one-element array whose element is the file list.
        /// </summary>
        private void handler(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (mArgs == null)
            {
                mControl.BeginInvoke(mDelegate);
            }
            else
            {
                mControl.BeginInvoke(mDelegate, mArgs);
            }
        }
    }
}
