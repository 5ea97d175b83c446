/*
 * Draws a bordered panel with a message and two links, and both links go through one download
 * method that hides the panel and asks the App instance to fetch the update.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CloudClipApplication.Update
{
    /// <summary>
    /// Shown above the bottom bar when the daily check found a newer version. "Update now"
    /// downloads it and opens the update window; "Later" downloads it without opening the window,
    /// and the bottom bar's update button opens it afterwards.
    /// </summary>
    public class UpdateTooltip : UserControl
    {
        private Label lblMessage;
        private LinkLabel lnkNow;
        private LinkLabel lnkLater;

        public UpdateTooltip()
        {
            InitializeComponent();
            lnkNow.LinkClicked += delegate { download(true); };
            lnkLater.LinkClicked += delegate { download(false); };
        }

        private void download(bool openWindow)
        {
            // Hidden before the call, so the offer disappears as soon as either link is clicked.
            this.Visible = false;
            App.getInstance().downloadUpdate(true, openWindow);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(Color.FromArgb(112, 168, 203)))
            {
                // DrawRectangle covers width plus one pixel, so for a width of 156 the border runs
                // from x 0 to 155, the last visible column.
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }

        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.lnkNow = new LinkLabel();
            this.lnkLater = new LinkLabel();
            this.SuspendLayout();
            this.lblMessage.Font = new Font("微软雅黑", 9F);
            this.lblMessage.ForeColor = Color.FromArgb(52, 52, 52);
            this.lblMessage.Location = new Point(8, 5);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(140, 18);
            this.lblMessage.Text = "A new version is out";
            this.lnkNow.Font = new Font("微软雅黑", 9F);
            this.lnkNow.Location = new Point(8, 26);
            this.lnkNow.Name = "lnkNow";
            this.lnkNow.Size = new Size(80, 18);
            this.lnkNow.Text = "Update now";
            this.lnkLater.Font = new Font("微软雅黑", 9F);
            this.lnkLater.Location = new Point(96, 26);
            this.lnkLater.Name = "lnkLater";
            this.lnkLater.Size = new Size(50, 18);
            this.lnkLater.Text = "Later";
            this.BackColor = Color.FromArgb(247, 250, 255);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lnkNow);
            this.Controls.Add(this.lnkLater);
            this.Name = "UpdateTooltip";
            this.Size = new Size(156, 49);
            this.ResumeLayout(false);
        }
    }
}
