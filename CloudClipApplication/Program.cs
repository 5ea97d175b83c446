using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using CloudClipApplication.Tools;

[assembly: InternalsVisibleTo("CloudClipApplication.Tests")]

namespace CloudClipApplication
{
    static class Program
    {
        private const string SENDFILE_ARG = "-sendfile-";

        /// <summary>
        /// A second start hands its arguments to the running instance and ends. Otherwise
        /// "-sendfile-&lt;path&gt;" (Explorer's send-to) queues that file for sending once signed in,
        /// and "min" (the autorun entry) starts minimised, so the first minimise hides to the tray.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Process running = AppInstance.GetRunningInstance();
            if (running != null)
            {
                AppInstance.HandleRunningInstance(running, args);
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            FrmCloudApp app = new FrmCloudApp();
            App.setInstance(app);
            foreach (string arg in args)
            {
                if (arg.StartsWith(SENDFILE_ARG))
                {
                    app.FileSendByRightButton = arg.Substring(SENDFILE_ARG.Length);
                }
                else if (arg == "min")
                {
                    app.FirstStartOnBoot = true;
                    app.WindowState = FormWindowState.Minimized;
                }
            }
            Application.Run(app);
        }
    }
}
