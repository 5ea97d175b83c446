/*
 * Bit flags that each panel's Check ORs into its result, one distinct bit per setting, so every
 * change can be tested with its own mask.
 */
using System.Windows.Forms;

namespace CloudClipApplication.DialogForm.Setting
{
    public class SettingCore
    {
        public const int AUTO_RUN = 0X1;
        public const int AUTO_UPDATE = 0X2;
        public const int CLOUD_CLIP_MONITOR = 0X4;
        public const int CLOUD_HISTORY_MONITOR = 0X8;
        public const int CLOUD_PLAY_MONITOR = 0x10;
        public const int CLOUD_FONT_MONITOR = 0x20;

        public SettingCore()
        {
        }
    }
}
