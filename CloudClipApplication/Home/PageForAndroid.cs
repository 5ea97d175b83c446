using System.Drawing;
using System.Windows.Forms;
using CloudClipApplication.Properties;
using CloudClipApplication.Tools;

namespace CloudClipApplication.Home
{
    /// <summary>
    /// The last intro page of the clip tab: where to get the phone client, whose clips this one
    /// sends and receives.
    /// </summary>
    public class PageForAndroid : UserControl
    {
        private Label lblText;
        private LinkLabel lnkDownload;

        public PageForAndroid()
        {
            this.lblText = new Label();
            this.lnkDownload = new LinkLabel();
            this.SuspendLayout();
            this.lblText.Dock = DockStyle.Fill;
            this.lblText.Font = new Font("微软雅黑", 12F);
            this.lblText.ForeColor = Color.FromArgb(52, 52, 52);
            this.lblText.Text = Resources.Send_File_2_Other_Devices;
            this.lblText.TextAlign = ContentAlignment.BottomCenter;
            this.lblText.Padding = new Padding(0, 0, 0, 60);
            this.lnkDownload.AutoSize = true;
            this.lnkDownload.Font = new Font("微软雅黑", 10F);
            this.lnkDownload.Text = Resources.XPlat_Link;
            this.lnkDownload.LinkClicked += delegate { FeedBack.DownloadAndroid(); };
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.lnkDownload);
            this.Controls.Add(this.lblText);
            this.Name = "PageForAndroid";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Centres the link under the text (Mono draws no centred LinkLabel text).
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            lnkDownload.Location = new Point((Width - lnkDownload.Width) / 2, Height - 50);
        }
    }
}
