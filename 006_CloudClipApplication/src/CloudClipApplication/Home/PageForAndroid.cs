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
            this.lnkDownload.Dock = DockStyle.Bottom;
            this.lnkDownload.Font = new Font("微软雅黑", 10F);
            this.lnkDownload.Size = new Size(300, 60);
            this.lnkDownload.Text = Resources.XPlat_Link;
            this.lnkDownload.TextAlign = ContentAlignment.MiddleCenter;
            this.lnkDownload.LinkClicked += delegate { FeedBack.DownloadAndroid(); };
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.lnkDownload);
            this.Name = "PageForAndroid";
            this.ResumeLayout(false);
        }
    }
}
