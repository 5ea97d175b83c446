/*
 * Lets a borderless window be moved by dragging another control, using Win32 calls through
 * P/Invoke. EnableDrag hooks the source control's MouseDown to a DragHandler bound to the target
 * window. On a press the handler releases mouse capture and sends WM_SYSCOMMAND with SC_MOVE plus
 * HTCAPTION. Windows then runs its own move loop, as if the caption bar had been grabbed.
 */
namespace App.Assets
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class WindowDragger
    {
        public const int WmSysCommand = 274;
        public const int ScMove = 61456;
        public const int HtCaption = 2;
        public const int WmNclMouseUp = 776;
        public const int WmNclRightUp = 781;

        [DllImport("user32", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();

        [DllImport("user32", EntryPoint = "SendMessage")]
        public static extern bool SendMessage(IntPtr handle, int message, int wParam, int lParam);

        public static void EnableDrag(Control source, Control window)
        {
            // Each call creates a new handler. The handler reacts to any mouse button, not only
            // the left one.
            source.MouseDown += new MouseEventHandler(new DragHandler(window).OnMouseDown);
        }

        public static string BuildCaption()
        {
            return LocalizedAssets.StringResource067() + StringTable.TextEntry459() + LocalizedAssets.StringResource061() + StringTable.TextEntry460();
        }

        public class DragHandler
        {
            private Control window;

            public DragHandler(Control window)
            {
                this.window = window;
            }

            public void OnMouseDown(object sender, MouseEventArgs e)
            {
                WindowDragger.ReleaseCapture();
                WindowDragger.SendMessage(window.Handle, WmSysCommand, ScMove + HtCaption, 0);
            }
        }
    }
}
