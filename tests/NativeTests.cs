using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CloudClipApplication.Tools;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace CloudClipApplication.Tests
{
    /// <summary>
    /// The stand-ins of stubs/native, reached through the dllmap of App.config.
    /// </summary>
    [TestClass]
    public class NativeTests
    {
        private const int WM_DRAWCLIPBOARD = 0x0308;

        [DllImport("user32")]
        private static extern IntPtr SetClipboardViewer(IntPtr hwnd);

        private class ViewerForm : Form
        {
            public int ClipboardChanges;

            protected override void WndProc(ref Message m)
            {
                if (m.Msg == WM_DRAWCLIPBOARD)
                {
                    ClipboardChanges++;
                }
                base.WndProc(ref m);
            }
        }

        [TestMethod]
        public void NetworkStateIsThisMachines()
        {
            bool expected = NetworkInterface.GetAllNetworkInterfaces().Any(i =>
                i.NetworkInterfaceType != NetworkInterfaceType.Loopback
                && i.OperationalStatus == OperationalStatus.Up
                && i.GetIPProperties().UnicastAddresses.Count > 0);
            Assert.AreEqual(expected, NetworkUtil.IsNetworkAvailable());
        }

        [TestMethod]
        public void ClipboardChangeReachesTheViewerWindow()
        {
            using (ViewerForm form = new ViewerForm())
            {
                SetClipboardViewer(form.Handle);
                Clipboard.SetText("clip " + Guid.NewGuid());
                DateTime end = DateTime.Now.AddSeconds(5);
                while (form.ClipboardChanges == 0 && DateTime.Now < end)
                {
                    Application.DoEvents();
                }
                Assert.IsTrue(form.ClipboardChanges > 0);
            }
        }
    }
}
