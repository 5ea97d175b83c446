/*
 * Forwards mouse messages caught by a hook on the current thread to a single control, converting
 * cursor coordinates into that control's client space. EnableHook creates the callback delegate,
 * pins it with a GCHandle and installs the hook; DisableHook removes the hook before releasing the
 * pin. Each call does nothing when the hook is already in the requested state. The callback acts
 * only when nCode is 0 and the cursor is inside the control's client area.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
namespace CloudClipApplication.HistoryRecord
{
    class MousePreview
    {

        /// <summary>
        /// Pins the hook delegate so the garbage collector keeps it alive while native code holds
        /// its function pointer.
        /// </summary>
        private GCHandle mGC;
        private Control mControl;

        [DllImport("kernel32", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern int GetCurrentThreadId();
        [DllImport("user32", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr SetWindowsHookEx(int idHook, HOOKPROC lpfn, int hmod, int dwThreadId);
        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern bool UnhookWindowsHookEx(IntPtr hhook);
        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        public MousePreview(Control pControl)
        {
            mControl = pControl;
        }

        /// <summary>
        /// Handle of the installed hook; zero means no hook is installed.
        /// </summary>
        IntPtr mHook = (IntPtr)0;
        public void EnableHook()
        {
            if (mHook == (IntPtr)0)
            {
                HOOKPROC lAction = new HOOKPROC(this.MyMouseProc);
                this.mGC = GCHandle.Alloc(lAction);
                // Hook type 7 with module 0 and the current thread id, so only messages of the
                // calling thread reach MyMouseProc.
                this.mHook = SetWindowsHookEx(7, lAction, 0, MousePreview.GetCurrentThreadId());
            }
        }

        public void DisableHook()
        {
            if (mHook != (IntPtr)0)
            {
                UnhookWindowsHookEx(mHook);
                // Freed only after unhooking, because native code can call the delegate until
                // UnhookWindowsHookEx returns.
                this.mGC.Free();
            }
            mHook = (IntPtr)0;
        }

        public delegate int HOOKPROC(int nCode, int wParam, int lParam);

        private int MyMouseProc(int nCode, int wParam, int lParam)
        {
            if (nCode == 0)
            {
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();
                System.GC.Collect();
                Rectangle lrect = mControl.RectangleToScreen(mControl.ClientRectangle);
                if (!lrect.Contains(Control.MousePosition))
                {
                    return 0;
                }
                short lx, ly;
                int lparam;
                // The offsets are non-negative because the cursor passed the Contains test; a
                // cursor at (150, 230) over a client area starting at (100, 200) gives lx 50 and
                // ly 30, so lparam is 30 << 16 plus 50 = 1966130.
                lx = (short)(Cursor.Position.X - lrect.X);
                ly = (short)(Cursor.Position.Y - lrect.Y);
                lparam = (ly << 16);
                lparam += lx;
                switch (wParam)
                {
                    case 0x200://WM_MOUSEMOVE
                    case 0x201://WM_LBUTTONDOWN
                    case 0x202://WM_LBUTTONUP
                    case 0x203://WM_LBUTTONDBLCLK
                    case 0x204://WM_RBUTTONDOWN
                    case 0x205://WM_RBUTTONUP
                    case 0x206://WM_RBUTTONDBLCLK
                    case 0x207://WM_MBUTTONDOWN
                    case 0x208://WM_MBUTTONUP
                    case 0x209://WM_MBUTTONDBLCLK
                        // The message id is passed both as the message and as wParam, with the
                        // packed coordinates as lParam.
                        SendMessage(mControl.Handle, wParam, wParam, lparam);
                        break;
                }
            }

            return 0;
        }




    }

}
