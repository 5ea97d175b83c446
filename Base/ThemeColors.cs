using System.Drawing;

namespace Base
{
    public class ThemeColors
    {
        /// <summary>
        /// Scroll thumb colours: 0 normal, 1 hover, 2 pressed.
        /// </summary>
        public static Color[] ThumbColors = new Color[] {
            Color.FromArgb(171, 172, 173),
            Color.FromArgb(88, 88, 88),
            Color.FromArgb(52, 52, 52)
        };
    }
}
