/*
 * A borderless helper popup with three localized lines of instructions. The middle line carries a
 * link that calls FeedBack.DownloadAndroid and then hides the popup. The form slides open downward
 * on Load through user32 AnimateWindow, and dissmissFrm slides it upward before closing. OnPaint
 * draws a thin grey frame around the form.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Runtime.Serialization.Json;
using CloudClipApplication.Tools;

namespace CloudClipApplication.Clip.LocalItem
{
    public partial class FrmCameraHelper : Form
    {
        const string linkTextEN = "Braririx Clip";

        public FrmCameraHelper()
        {
            InitializeComponent();
            kLabel1.Text = Properties.Resources.Clip_Camera_Helper_text1;
            kLabel2.Text = Properties.Resources.Clip_Camera_Helper_text2;
            kLabel3.Text = Properties.Resources.Clip_Camera_Helper_text3;

            // The link is set only where the localized text contains linkTextEN exactly, case
            // included.
            var index = kLabel2.Text.IndexOf(linkTextEN);
            // A LinkArea of length zero leaves the line with no clickable text.
            kLabel2.LinkArea = index < 0 ? new LinkArea(0, 0) : new LinkArea(index, linkTextEN.Length);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            var pen = new Pen(Color.FromArgb(184, 184, 184));
            // Width minus one and Height minus one keep the right and bottom edges of the frame
            // inside the form.
            e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
        }

        private void kLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FeedBack.DownloadAndroid();
            // Hide, not Close, keeps the form alive so it can be shown again.
            this.Hide();
        }


        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool AnimateWindow(IntPtr hwnd, int dateTime, int dwFlags);

        /// <summary>
        /// Win32 AnimateWindow flags; only the slide, show, hide and vertical-direction flags are
        /// used below.
        /// </summary>
        int AW_ACTIVE = 0x00020000;
        int AW_HIDE = 0x00010000;
        int AW_BLEND = 0x00080000;
        int AW_SLIDE = 0x00040000;
        int AW_CENTER = 0x00000010;
        int AW_HOR_POSITIVE = 0x00000001;
        int AW_HOR_NEGATIVE = 0x00000002;
        int AW_VER_POSITIVE = 0x00000004;
        int AW_VER_NEGATIVE = 0x00000008;

        public void dissmissFrm()
        {
            // The slide-out runs for 500 ms toward the top and finishes before Close disposes the
            // form.
            AnimateWindow(this.Handle, 500, AW_SLIDE | AW_VER_NEGATIVE | AW_HIDE);
            Close();
        }

        private void FrmCameraHelper_Load(object sender, System.EventArgs e)
        {
            AnimateWindow(this.Handle, 500, AW_SLIDE | AW_VER_POSITIVE | AW_ACTIVE);
        }
    }
}
