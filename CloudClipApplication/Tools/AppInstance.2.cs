using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CloudClipApplication.Tools
{
    class AppInstance
    {

        //设置前置窗口
        [DllImport("User32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);
        [DllImport("User32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        private const int WS_SHOWNORMAL = 5;
        //共享数据结构
        // Laid out like the system copy-data structure: messageType fills the low half of the
        // pointer-sized first field, so cbData and lpData fall at their native offsets.
        public struct MESSAGEDATA
        {
            public int messageType;
            public IntPtr cbData;
            public IntPtr lpData;
        }

        [DllImport("User32.dll")]
        private static extern int SendMessage(int hWnd, int Msg, int wParam, ref MESSAGEDATA lParam);

        public const int WM_COPYDATA = 74;

        /// <summary>
        /// Value carried in MESSAGEDATA.messageType to ask the receiving window to show itself.
        /// </summary>
        public const int MESSAGE_TYPE_SHOW = 0;

        //获得窗口句柄
        [DllImport("User32.dll")]
        private static extern int FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// Returns another process whose main module file name matches this one, or null. Processes
        /// whose MainModule cannot be read (access denied, system processes) throw, and the empty
        /// catch skips them.
        /// </summary>
        public static Process GetRunningInstance()
        {
            Process current = Process.GetCurrentProcess();
            String moduleName = current.MainModule.ModuleName;
            Process[] processes = Process.GetProcesses(current.MachineName);
            foreach (Process process in processes)
            {
                try
                {
                    // The Id check excludes this process, which always matches its own module
                    // name.
                    if (process.MainModule.ModuleName == moduleName && process.Id != current.Id)
                    {
                        return process;
                    }
                }
                catch { }
            }

            return null;
        }
        /// <summary>
        /// Restores and focuses the other instance, then sends a show message to the window titled
        /// DorroMex. Returns true only when that window is found; any exception gives false.
        /// </summary>
        public static bool HandleRunningInstance(Process instance)
        {
            try
            {
                //显示最小化的窗口至正常,该用最小化的窗口显示
                ShowWindowAsync(instance.MainWindowHandle, WS_SHOWNORMAL);

                //设置真实例程为foreground window
                SetForegroundWindow(instance.MainWindowHandle);

                //查找主窗口
                int hWnd = FindWindow(null, "DorroMex");
                // FindWindow returns 0 when no top-level window has that title. In that case
                // nothing is sent.
                if (hWnd != 0)
                {
                    //创建数据结构实例
                    MESSAGEDATA messageData = new MESSAGEDATA();
                    //设置发送信息内容
                    messageData.messageType = MESSAGE_TYPE_SHOW;
                    SendMessage(hWnd, WM_COPYDATA, 0, ref messageData);
                    return true;
                }
            }
            catch { }

            return false;
        }
    }
}
