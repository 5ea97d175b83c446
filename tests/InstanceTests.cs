/*
 * Checks that a second start of the program, launched as its own mono process with the same HOME,
 * hands its work to the window this test holds open and then ends. Each test gets a fresh
 * temporary folder that holds the cloud folder and the home folder, and signs in before it runs.
 * Afterwards it disposes the window, restores HOME, clears XDG_CONFIG_HOME and deletes the folder.
 * StartSecond runs the second process and requires exit code 0, after which the test polls the
 * running window for the effect.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClipServices;
using CloudClipApplication.Clip.LocalItem;
using CloudClipApplication.EmbedForm;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using static CloudClipApplication.Tests.TestSupport;

namespace CloudClipApplication.Tests
{
    /// <summary>
    /// A second start of the program while one runs: the running one is this test's main window, the
    /// second is the program started as a process with the same HOME and display.
    /// </summary>
    [TestClass]
    public class InstanceTests
    {
        string root;
        string savedHome;
        FrmCloudApp app;

        [TestInitialize]
        public void StartSignedInWithHomeAndCloudInTempFolder()
        {
            savedHome = Environment.GetEnvironmentVariable("HOME");
            // A new GUID per test gives each run its own folder, so only this test's window and
            // its second process share it.
            root = Path.Combine(Path.GetTempPath(), "cloudclip-instance-" + Guid.NewGuid().ToString("N"));
            CloudFolder.Root = Path.Combine(root, "cloud");
            PointHomeAt(Path.Combine(root, "home"));
            app = SignIn("https://openid.example/id/instance");
        }

        [TestCleanup]
        public void CloseAndRemoveTempFolder()
        {
            app.Dispose();
            Environment.SetEnvironmentVariable("HOME", savedHome);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            // An IOException while deleting is swallowed, so a leftover file does not turn a
            // passing test into a failure.
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        [TestMethod]
        public void SecondStartWithSendFileHandsThePathToTheRunningOneAndEnds()
        {
            string file = Path.Combine(root, "sent by right click.txt");
            File.WriteAllText(file, "to the other devices");

            // The switch and the path are quoted together as one argument, so the spaces in the
            // file name do not split it.
            StartSecond("\"-sendfile-" + file + "\"");

            FrmClips page = (FrmClips)app.Controls.Find("FrmClips", true)[0];
            // True once any clip panel on the page holds a clip whose file name is the sent file's
            // name.
            Func<bool> sent = () => page.Controls.Find("flpClips", true)[0].Controls.Cast<Control>()
                .Any(c => ((IClipPanel)c).getClip().GetFileName() == "sent by right click.txt");
            WaitFor(() => sent() && !page.IsSending, 20);
        }

        [TestMethod]
        public void PlainSecondStartShowsTheHiddenWindowAndEnds()
        {
            // Hidden first, so the visibility check below can only pass if the second start showed
            // the window again.
            app.Hide();

            StartSecond("");

            WaitFor(() => app.Visible, 20);
        }

        /// <summary>
        /// Starts the program as the second instance and waits for it to end.
        /// </summary>
        void StartSecond(string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono",
                "\"" + typeof(FrmCloudApp).Assembly.Location + "\" " + arguments);
            // Setting EnvironmentVariables needs UseShellExecute off; with it, HOME is passed so
            // the second process sees the same home as this one.
            start.UseShellExecute = false;
            start.EnvironmentVariables["HOME"] = Environment.GetEnvironmentVariable("HOME");
            using (Process second = Process.Start(start))
            {
                WaitFor(() => second.HasExited, 20);
                // Exit code 0 means the second start ended normally after its hand-off, rather
                // than failing or being killed.
                Assert.AreEqual(0, second.ExitCode);
            }
        }    }
}
