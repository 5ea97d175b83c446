/*
 * Exposes three dialog bitmaps from the project's resources as static properties, so other code
 * can reach them through BaseResources.
 */
using System.Drawing;
using System.Windows.Forms;
namespace BaseUI
{
    public class BaseResources
    {
        public BaseResources()
        {            
        }

        public static Bitmap dialog_top_backgroud
        {
            get { return Properties.Resources.dialog_top_backgroud; }
        }
        public static Bitmap dialog_content_backgournd
        {
            get { return Properties.Resources.dialog_content_backgournd; }
        }
        public static Bitmap dialog_bottom_divide
        {
            get { return Properties.Resources.dialog_bottom_divide; }
        }
    }
}
