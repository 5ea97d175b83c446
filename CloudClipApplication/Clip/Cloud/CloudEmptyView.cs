/*
 * Empty-cloud placeholder: two gray labels whose designer texts are replaced at construction with
 * localized resource strings.
 */
using CloudClipApplication.Properties;
using BaseUI;

namespace CloudClipApplication.Clip.Cloud
{
    /**
     * 显示书页为空
     **/
    public partial class CloudEmptyView : System.Windows.Forms.UserControl
    {
        public CloudEmptyView()
        {
            InitializeComponent();
            kLabel1.Text = Resources.Clip_Cloud_No_Item;
            kLabel2.Text = Resources.Clip_Cloud_Empty_Tips;
        }
    }
}
