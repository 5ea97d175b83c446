/*
 * User control showing a version label with the resource version and a beta marker.
 */
using System.Windows.Forms;
using CloudClipApplication.Res;
using CloudClipApplication.Properties;
using BaseUI;

namespace CloudClipApplication
{
    public partial class FrmCloudBottom : UserControl
    {
        public FrmCloudBottom()
        {
            InitializeComponent();

            // Appends to the designer text instead of replacing it.
            lblVersion.Text += Resources.Svn_Version + "(Beta)";
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

    }
}
