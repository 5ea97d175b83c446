/*
 * Holds three dialog button background bitmaps from project resources in one static array: normal,
 * move, down.
 */
using BaseUI.Properties;
using RDrawable = System.Drawing.Bitmap;

namespace BaseUI.Res
{
    class R
    {
        public static RDrawable[] Image_Button_Backgroud = new RDrawable[] { Resources.dialog_button_normal, Resources.dialog_button_move, Resources.dialog_button_down };
    }
}
