/*
 * Shows the key of its list data in one label that fills the row and ends in an ellipsis when the
 * text is too wide.
 */
using System.Drawing;
using System.Windows.Forms;
using BaseUI;
using BaseUI.ScrollView;

namespace CloudClipApplication.FontRecord
{
    /// <summary>
    /// One font name in the list of the font tip dialog.
    /// </summary>
    public class FontFamilyItem : ListItemControl
    {
        private KLabel lblName;

        public FontFamilyItem(IListItemData data)
            : base(data)
        {
            InitializeComponent();
            // refresh writes to lblName, so it has to run after InitializeComponent creates the
            // label.
            refresh();
        }

        public override void refresh()
        {
            lblName.Text = mData.getKey();
        }

        private void InitializeComponent()
        {
            this.lblName = new KLabel();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoEllipsis = true;
            this.lblName.BackColor = Color.Transparent;
            this.lblName.Dock = DockStyle.Fill;
            this.lblName.Font = new Font("微软雅黑", 9F);
            this.lblName.ForeColor = Color.FromArgb(84, 95, 95);
            this.lblName.Name = "lblName";
            this.lblName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // FontFamilyItem
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.lblName);
            this.Name = "FontFamilyItem";
            this.Size = new Size(400, 20);
            this.ResumeLayout(false);
        }
    }
}
