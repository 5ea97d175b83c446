using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ClipServices;
using CloudClipApplication.EmbedForm;
using CloudClipApplication.HistoryRecord.src;
using CloudClipApplication.Res;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace CloudClipApplication.Tests
{
    /// <summary>
    /// What the window tests share: HOME in a temporary folder, the main window signed in, another device of
    /// the account, the history part that signing in starts, and the message loop run while they wait.
    /// </summary>
    static class TestSupport
    {
        /// <summary>
        /// Points HOME (and the settings folder under it) at this folder, made if missing.
        /// </summary>
        public static void PointHomeAt(string home)
        {
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("HOME", home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, ".config"));
        }

        /// <summary>
        /// The main window, shown and signed in to this account through the sign-in dialog's path.
        /// </summary>
        public static FrmCloudApp SignIn(string account)
        {
            FrmCloudApp app = new FrmCloudApp();
            app.Show();
            OpenIdInfo identity = new OpenIdInfo(null, "http://127.0.0.1/return", null, "openid.example");
            identity.pickOutWithReturnUrl("http://127.0.0.1/return?openid.mode=id_res&openid.identity=" + Uri.EscapeDataString(account));
            app.BeginLogin(identity);
            WaitFor(() => app.IsLogin(), 20);
            return app;
        }

        /// <summary>
        /// A connection signed in to this account, as the program of the device whose HOME is set makes it.
        /// </summary>
        public static ServiceConnection Connect(string account)
        {
            ServiceAddressHelper address = new ServiceAddressHelper();
            ServiceConnection connection = new ServiceConnection(address.Scheme, address.getServiceAddress(), address.Port);
            Assert.IsTrue(connection.Login(account, new Dictionary<string, string> { { OpenIdInfo.IDENTITY, account } }));
            return connection;
        }

        /// <summary>
        /// Signing in started the history records part, one per program: stops it as its page does on close,
        /// so the next test's window starts its own. One left by other tests may find its folder gone.
        /// </summary>
        public static void StopHistory()
        {
            HistoryRecordDataSource history = HistoryRecordDataSource.instance();
            if (history != null)
            {
                try
                {
                    history.getCloudHistoryManager().getSynchronizer().stop();
                    history.getCloudHistoryManager().stop();
                    history.stopLocalRecordRegister();
                }
                catch (IOException)
                {
                }
                ForgetHistory();
            }
        }

        /// <summary>
        /// The next sign-in makes the history records part anew.
        /// </summary>
        public static void ForgetHistory()
        {
            typeof(HistoryRecordDataSource).GetField("mDataSource", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>
        /// Puts a desktop opener first in PATH that writes down what it is asked to open, a line each, into
        /// the file it returns; savedPath is the PATH it replaced, to put back.
        /// </summary>
        public static string FakeOpener(string folder, out string savedPath)
        {
            string bin = Directory.CreateDirectory(Path.Combine(folder, "bin")).FullName;
            string opened = Path.Combine(folder, "opened.txt");
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$@\" >> '" + opened + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            savedPath = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", bin + ":" + savedPath);
            return opened;
        }

        /// <summary>
        /// Runs the message loop until done, failing when that takes more than these seconds.
        /// </summary>
        public static void WaitFor(Func<bool> done, int seconds = 10)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                Assert.IsTrue(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// The pages the main window shows in its page panel.
        /// </summary>
        public static List<Form> Embedded(FrmCloudApp app)
        {
            return app.Controls.OfType<Panel>().Single().Controls.OfType<Form>().ToList();
        }

        public static FrmHome Home(FrmCloudApp app)
        {
            return Embedded(app).OfType<FrmHome>().Single();
        }

        /// <summary>
        /// The controls of this type under root, at any depth.
        /// </summary>
        public static IEnumerable<T> All<T>(Control root) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                if (child is T)
                {
                    yield return (T)child;
                }
                foreach (T inner in All<T>(child))
                {
                    yield return inner;
                }
            }
        }
    }
}
