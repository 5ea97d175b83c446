using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace CloudClipApplication.Tools
{
    /// <summary>
    /// Single-instance support. Finds another running copy of this program and forwards the launch
    /// to it through WM_COPYDATA.
    /// </summary>
    class AppInstance
    {
        #region "Window show mode flags"

        // Activates and displays the window. If the window is minimized or 
        // maximized, the system restores it to its original size and position.
        // SW_SHOWNORMAL
        public const int WS_SHOWNORMAL = 5;

        #endregion

        #region "WM_COPYDATA message"

        public const int WM_COPYDATA = 0x4A;
        public const int MESSAGE_TYPE_SHOW = 0;
        public const int MESSAGE_TYPE_SEND_FILE = 1;

        /// <summary>
        /// The messageType of a MESSAGEDATA: show the window, or send the file in dataString.
        /// </summary>
        public enum MESSAGE_TYPE
        {
            INSTANCE_COMMAND = 0,
            FILESEND_COMMAND = 1
        }

        /// <summary>
        /// Mirrors COPYDATASTRUCT (dwData, cbData, lpData), which WM_COPYDATA expects as lParam.
        /// Field order and sizes must not change.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MESSAGEDATA
        {
            public IntPtr messageType;
            public int dataLength;
            [MarshalAs(UnmanagedType.LPStr)] public String dataString;
        }

        #endregion

        #region "Windows API"

        // This method sets the specified window's show state.
        [DllImport("User32.dll")]
        public static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);

        // This method brings the thread that created the specified window 
        // into the foreground and activates the window. Keyboard input is  
        // directed to the window, and various visual cues are changed for 
        // the user. The system assigns a slightly higher priority to the 
        // thread that created the foreground window than it does to other 
        // threads.
        [DllImport("User32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        // This method sends a specified message to a window or windows.
        [DllImport("User32.dll", CharSet = CharSet.Ansi)]
        private static extern int SendMessage(int hWnd, int Msg, int wParam,
            ref MESSAGEDATA lParam);

        // This method retrieves a handle to the top-level window whose
        // class name and window name match the specified strings. 
        [DllImport("User32.dll")]
        private static extern int FindWindow(String lpClassName, String lpWindowName);

        #endregion


        /// <summary>
        /// Matches on the main module file name, so a renamed copy of the executable is not found.
        /// Under Mono another process's main module is the runtime, and the program is a file it
        /// has loaded; only a process on this X display counts, as FindWindow reaches only the
        /// windows of this display. Returns the first match other than this process, or null.
        /// </summary>
        public static Process GetRunningInstance()
        {
            Process currentProcess = Process.GetCurrentProcess();
            string moduleName = currentProcess.MainModule.ModuleName;
            Process[] processes = Process.GetProcesses(currentProcess.MachineName);
            // 查找同名进程
            foreach (Process p in processes)
            {
                try
                {
                    if (p.MainModule.ModuleName == moduleName
                        || (p.MainModule.ModuleName.StartsWith("mono")
                            && p.Modules.Cast<ProcessModule>().Any(m => m.ModuleName == moduleName)
                            && File.ReadAllText("/proc/" + p.Id + "/environ").Split('\0')
                                .Contains("DISPLAY=" + Environment.GetEnvironmentVariable("DISPLAY"))))
                    {
                        // 忽略当前进程
                        if (p.Id != currentProcess.Id)
                            return p;
                    }
                }
                catch
                {
                    // 在访问32位进程MainModule属性时抛错，
                    // 因为32位进程必须有足够权限才能访问
                    // 终端服务的进程或被系统数字签名的进程
                    // 如csrss.exe,lsass.exe,svchost.exe等
                }
            }

            return null;
        }

        /// <summary>
        /// A "-sendfile-" argument takes priority: only the first one is forwarded and the window
        /// is not brought forward. Without one, the instance is shown. Any exception gives false.
        /// </summary>
        public static Boolean HandleRunningInstance(Process instance, String[] args)
        {
            try
            {
                if (args != null && args.Length > 0)
                {
                    for (int i = 0; i < args.Length; i++)
                    {
                        if (args[i].Contains("-sendfile-"))
                        {
                            sendByRightButton(args[i]);
                            return true;
                        }
                    }
                }
                return showWindow(instance);
            }
            catch
            {}
            return false;
        }

        private static void sendByRightButton(String arg)
        {
            // The target is looked up by window title, not through the process found earlier. If
            // no window has that title, nothing is sent.
            int hWnd = FindWindow(null, "DorroMex");
            if (hWnd != 0)
            {
                MESSAGEDATA stcMessage = new MESSAGEDATA();
                // The rest after the prefix is the path, e.g. "-sendfile-C:\a.doc" gives
                // "C:\a.doc".
                String filepath = arg.Substring("-sendfile-".Length);
                // The length is counted in bytes of the system ANSI code page, matching the
                // CharSet.Ansi marshaling. The +1 covers the terminating null.
                byte[] bytesTemp = Encoding.Default.GetBytes(filepath);
                int length = bytesTemp.Length;
                stcMessage.messageType = (IntPtr)MESSAGE_TYPE_SEND_FILE;
                stcMessage.dataString = filepath;
                stcMessage.dataLength = length + 1; 

                SendMessage(hWnd, WM_COPYDATA, 0, ref stcMessage);
            }
        }

        /// <summary>
        /// Restores and raises the other instance's main window, then sends a SHOW message that
        /// carries no string. Returns false when no window has the title.
        /// </summary>
        private static Boolean showWindow(Process instance)
        {
            // 处理当前实例已经显示的情形：
            // 让该实例恢复正常大小并显示在前端
            // 使用窗口句柄：Handle，适用于.NET 1.1与2.0
            ShowWindowAsync(instance.MainWindowHandle, WS_SHOWNORMAL);
            SetForegroundWindow(instance.MainWindowHandle);
            int hWnd = FindWindow(null, "DorroMex");
            if (hWnd != 0)
            {
                MESSAGEDATA stcMessage = new MESSAGEDATA();
                stcMessage.messageType = (IntPtr)MESSAGE_TYPE_SHOW;
                SendMessage(hWnd, WM_COPYDATA, 0, ref stcMessage);
                return true;
            }
            return false;
        }
    }
}
