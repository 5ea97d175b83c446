using System.Drawing;

namespace CloudClipApplication.DialogForm.Setting
{
    /// <summary>
    /// Colours of the settings dialog's tab labels: selected, hovered and normal.
    /// </summary>
    public class Colors
    {
        public static Color color_SettingLabel_Bg = Color.White;
        public static Color color_FontColor_First_Visit = Color.FromArgb(36, 152, 227);
        public static Color color_SettingLabelBg_BgLine1 = Color.FromArgb(232, 242, 250);
        public static Color color_SettingLabel_BgLine2 = Color.FromArgb(245, 250, 253);
        public static Color color_SettingLabel_Font = Color.FromArgb(52, 52, 52);
    }
}
