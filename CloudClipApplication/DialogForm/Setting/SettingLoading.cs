/*
 * A fixed 44-pixel spinner that shows a loading image; panels show or hide it through Visible.
 */
using System.Windows.Forms;

namespace CloudClipApplication.DialogForm.Setting
{
    public partial class SettingLoading : UserControl
    {
        public SettingLoading()
        {
            InitializeComponent();
        }
    }
}
