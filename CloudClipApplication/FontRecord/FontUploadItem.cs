/*
 * Draws one upload row from its data. refresh reads the key and the UploadState of the row's
 * FontEntry, and update moves the bar and the label as transfer messages arrive. Both paths end in
 * showPercent, which keeps the bar and the percent text equal.
 */
using System.Drawing;
using System.Windows.Forms;
using BaseUI;
using BaseUI.ScrollView;
using CloudClipApplication.FontRecord.src;

namespace CloudClipApplication.FontRecord
{
    /// <summary>
    /// One row of the upload history: the family name and the share of it uploaded. update takes
    /// the transfer states of FontUploadHistoryWindow: What 0 started, 1 transferred (Arg is the
    /// percent), 2 completed.
    /// </summary>
    public class FontUploadItem : ListItemControl
    {
        private KLabel lblName;
        private KLabel lblPercent;
        private ProgressBar progressBar;

        public FontUploadItem(IListItemData data)
            : base(data)
        {
            InitializeComponent();
            refresh();
        }

        private void showPercent(int percent)
        {
            // ProgressBar.Value throws ArgumentOutOfRangeException outside Minimum to Maximum,
            // which is 0 to 100 here, so percent must stay in that range; 45, for example, fills
            // the bar to 45 and shows "45%".
            progressBar.Value = percent;
            lblPercent.Text = percent + "%";
        }

        public override void update(UpdateMessage m)
        {
            if (m.What == 0)
            {
                // Only the text changes at the start of a transfer; the bar keeps the value it
                // had.
                lblPercent.Text = CloudClipApplication.Properties.Resources.Font_Uploading;
            }
            else if (m.What == 1 || m.What == 2)
            {
                showPercent(m.Arg);
            }
        }

        public override void refresh()
        {
            lblName.Text = mData.getKey();
            // The cast throws InvalidCastException when the row's data is not a FontEntry.
            showPercent(((FontEntry)mData).UploadState);
        }

        private void InitializeComponent()
        {
            this.lblName = new KLabel();
            this.lblPercent = new KLabel();
            this.progressBar = new ProgressBar();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoEllipsis = true;
            this.lblName.BackColor = Color.Transparent;
            this.lblName.Font = new Font("微软雅黑", 9F);
            this.lblName.ForeColor = Color.FromArgb(52, 52, 52);
            this.lblName.Location = new Point(0, 2);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(222, 20);
            this.lblName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // progressBar
            // 
            this.progressBar.Location = new Point(0, 26);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(170, 8);
            // 
            // lblPercent
            // 
            this.lblPercent.BackColor = Color.Transparent;
            this.lblPercent.Font = new Font("微软雅黑", 8F);
            this.lblPercent.ForeColor = Color.FromArgb(151, 151, 151);
            this.lblPercent.Location = new Point(172, 22);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new Size(50, 16);
            this.lblPercent.TextAlign = ContentAlignment.MiddleRight;
            // 
            // FontUploadItem
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblPercent);
            this.Name = "FontUploadItem";
            this.Size = new Size(222, 40);
            this.ResumeLayout(false);
        }
    }
}
