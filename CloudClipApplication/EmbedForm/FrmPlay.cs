using System.Windows.Forms;

namespace CloudClipApplication.EmbedForm
{
    /// <summary>
    /// The page of the play tab. Tab 3 shows the home page (FrmCloudApp.SwitchPage), so nothing
    /// opens this one.
    /// </summary>
    public class FrmPlay : Form
    {
    }
}
