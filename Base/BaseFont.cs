using System.Drawing;
using System.Drawing.Text;
using System.Linq;

namespace Base
{
    /// <summary>
    /// The face and size the base controls start with. The face is the one the designers name;
    /// where it is not installed, the system's default face stands in.
    /// </summary>
    public class BaseFont
    {
        private const string FONT_NAME = "微软雅黑";
        private const float FONT_SIZE = 9F;
        private static string mFontName;

        public static string getFontName()
        {
            if (mFontName == null)
            {
                using (var fonts = new InstalledFontCollection())
                {
                    mFontName = fonts.Families.Any(f => f.Name == FONT_NAME) ? FONT_NAME : SystemFonts.DefaultFont.FontFamily.Name;
                }
            }
            return mFontName;
        }

        public static float getFontSize()
        {
            return FONT_SIZE;
        }
    }
}
