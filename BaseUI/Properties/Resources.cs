using System.Collections.Generic;
using System.Drawing;

namespace BaseUI.Properties
{
    /// <summary>
    /// The images of the base controls. The tree holds no art for them, so each is a blank
    /// (transparent) placeholder of the size it is drawn at, made once on first use.
    /// </summary>
    internal class Resources
    {
        private static Dictionary<string, Bitmap> mImages = new Dictionary<string, Bitmap>();

        private static Bitmap blank(string name, int width, int height)
        {
            lock (mImages)
            {
                Bitmap image;
                if (!mImages.TryGetValue(name, out image))
                {
                    image = new Bitmap(width, height);
                    mImages[name] = image;
                }
                return image;
            }
        }

        internal static Bitmap dialog_top_backgroud { get { return blank("dialog_top_backgroud", 400, 36); } }
        internal static Bitmap dialog_content_backgournd { get { return blank("dialog_content_backgournd", 400, 200); } }
        internal static Bitmap dialog_bottom_divide { get { return blank("dialog_bottom_divide", 400, 1); } }
        internal static Bitmap dialog_button_normal { get { return blank("dialog_button_normal", 80, 26); } }
        internal static Bitmap dialog_button_move { get { return blank("dialog_button_move", 80, 26); } }
        internal static Bitmap dialog_button_down { get { return blank("dialog_button_down", 80, 26); } }
        internal static Bitmap loading { get { return blank("loading", 44, 44); } }
    }
}
