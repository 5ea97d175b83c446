/*
 * Checks that an error toast is centred on the given control, hides itself after the auto-hide
 * delay, and that the next Show replaces it with a new view.
 */
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CloudClipApplication.Tools;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace CloudClipApplication.Tests
{
    [TestClass]
    public class ToolsTests
    {
        [TestMethod]
        public void ToastShowsCentredOnTheControlAndHidesItself()
        {
            using (Form form = new Form())
            {
                Panel page = new Panel { Size = new Size(400, 300) };
                form.Controls.Add(page);
                form.Show();
                // This runs on the UI thread, so the toast is already on page when the next line
                // runs.
                Toast.ShowError(page, "x", true, new Bitmap(16, 16));
                Control toast = page.Controls.OfType<Tools.ToastView.ToastView>().Single();
                Assert.IsTrue(toast.Visible);
                Assert.IsTrue(toast.Width < 400 && toast.Height < 300);
                // For example, a toast 200 pixels wide gives a Left of (400 − 200) / 2 = 100.
                Assert.AreEqual((400 - toast.Width) / 2, toast.Left);
                Assert.AreEqual((300 - toast.Height) / 2, toast.Top);

                // Waits up to 4 seconds (40 × 100 ms), longer than the 2500 ms auto-hide. DoEvents
                // lets the posted Hide run.
                for (int i = 0; i < 40 && toast.Visible; i++)
                {
                    Thread.Sleep(100);
                    Application.DoEvents();
                }
                Assert.IsFalse(toast.Visible);

                Toast.Show(page, "y");
                // Single also proves that the previous view was removed from page.
                Assert.AreNotSame(toast, page.Controls.OfType<Tools.ToastView.ToastView>().Single());
            }
        }
    }
}
