using System.Drawing;

namespace Base
{
    public class Style
    {
        /// <summary>
        /// Green button colours: 0 normal, 1 hover, 2 pressed.
        /// </summary>
        public static Color[] Color_13 = new Color[] {
            Color.FromArgb(49, 176, 99),
            Color.FromArgb(76, 192, 122),
            Color.FromArgb(38, 152, 84)
        };
    }
}
