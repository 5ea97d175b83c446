using CloudClipApplication.Properties;

namespace CloudClipApplication.Clip
{
    /// <summary>
    /// The tip bar of the clips page: a notice, or the newest clip after its label.
    /// </summary>
    public class ClipToolBar : ClipToolTip
    {
        public void notifyText(string text)
        {
            kLabel1.Visible = false;
            setClipText(text);
        }

        public void notifyClipText(string text)
        {
            kLabel1.Text = Resources.New_Clip + ": ";
            kLabel1.Visible = true;
            setClipText(text);
        }
    }
}
