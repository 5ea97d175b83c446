/*
 * Holds two shared colours: one for selected highlights and one for unselected or disabled items.
 */
using System.Drawing;

namespace BaseUI
{
    public class KColor
    {
        /** 选中的高亮色**/
        public static readonly Color SelectedLight = Color.FromArgb(36, 153, 230);
        /** 未选中/不可用的颜色**/
        public static readonly Color Disable = Color.FromArgb(151, 151, 151);
    }
}
