/*
 * Hosts a HomePicturePager over its own panel and arrow buttons; setBitmapsByIndex fills it with
 * the pictures that HomeTabTool creates for a tab. The window does not close itself. The close
 * button only runs the action given to InitializeListener, so it does nothing until that method
 * has been called.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CloudClipApplication.Properties;

namespace CloudClipApplication.Home
{
    /// <summary>
    /// The help pictures of one tab (HomeTabTool), opened by the "?" button of the bottom bar: a
    /// borderless window with a pager and a close button.
    /// </summary>
    public class HomeTabWindow : Form
    {
        private HomePicturePager pager;
        private Action closeAction;

        private Panel pnlPicture;
        private BaseUI.KImageButton btnLeft;
        private BaseUI.KImageButton btnRight;
        private BaseUI.KImageButton btnClose;

        public HomeTabWindow()
        {
            InitializeComponent();
            // The pager takes the controls that InitializeComponent creates, so it must be built
            // after that call.
            pager = new HomePicturePager(pnlPicture, btnLeft, btnRight);
            btnClose.setMouseClickHandler(new MouseEventHandler(btnClose_MouseClick));
        }

        /// <summary>
        /// What the close button does.
        /// </summary>
        public void InitializeListener(Action close)
        {
            this.closeAction = close;
        }

        /// <summary>
        /// Shows the help pictures of tab pageIndex, from the first one.
        /// </summary>
        public void setBitmapsByIndex(int pageIndex)
        {
            pager.setPictures(HomeTabTool.CreatePictures(pageIndex));
        }

        private void btnClose_MouseClick(object sender, MouseEventArgs e)
        {
            if (closeAction != null)
            {
                closeAction();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(Color.FromArgb(184, 184, 184)))
            {
                // Width - 1 and Height - 1 keep the one-pixel frame inside the window; for 514 by
                // 290, it runs from 0,0 to 513,289.
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }

        private void InitializeComponent()
        {
            this.pnlPicture = new Panel();
            this.btnLeft = new BaseUI.KImageButton();
            this.btnRight = new BaseUI.KImageButton();
            this.btnClose = new BaseUI.KImageButton();
            this.SuspendLayout();
            //
            // pnlPicture
            //
            this.pnlPicture.BackColor = Color.Transparent;
            this.pnlPicture.BackgroundImageLayout = ImageLayout.Zoom;
            this.pnlPicture.Location = new Point(40, 24);
            this.pnlPicture.Name = "pnlPicture";
            this.pnlPicture.Size = new Size(434, 246);
            //
            // btnLeft
            //
            this.btnLeft.BackColor = Color.Transparent;
            this.btnLeft.BackImageAlign = ContentAlignment.MiddleCenter;
            this.btnLeft.Location = new Point(6, 127);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new Size(28, 40);
            //
            // btnRight
            //
            this.btnRight.BackColor = Color.Transparent;
            this.btnRight.BackImageAlign = ContentAlignment.MiddleCenter;
            this.btnRight.Location = new Point(480, 127);
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new Size(28, 40);
            //
            // btnClose
            //
            this.btnClose.BackColor = Color.Transparent;
            this.btnClose.BackImageAlign = ContentAlignment.MiddleCenter;
            this.btnClose.BackImages = new Image[] {
                Resources.tip_close_normal, Resources.tip_close_move, Resources.tip_clouse_down};
            this.btnClose.Location = new Point(488, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(20, 20);
            //
            // HomeTabWindow
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(514, 290);
            this.Controls.Add(this.pnlPicture);
            this.Controls.Add(this.btnLeft);
            this.Controls.Add(this.btnRight);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "HomeTabWindow";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
