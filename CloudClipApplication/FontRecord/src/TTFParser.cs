using System;
using System.IO;

namespace CloudClipApplication.FontRecord.src
{
    internal class TTFParser : FontParser
    {
        private static string[] FONT_NAME_END = { " Demibold", " Demibold Italic", " Regular", " Bold", " Bold Italic", " Italic", " Bold Oblique", " Oblique" };
        /// <summary>
        /// Returns "" for a file of 16 bytes or fewer or on any exception, and null when no name
        /// record matches.
        /// </summary>
        public static string getFontNameFromFile(string filePath)
        {
            string fontName = "";
            try
            {
                FileStream ttfFile = File.OpenRead(filePath);
                if (null != ttfFile && ttfFile.Length > 16)
                {
                    byte[] flagBuf = new byte[16];
                    ttfFile.Read(flagBuf, 0, TTFOffsetTable.CLASSSIZE);
                    TTFOffsetTable ft = new TTFOffsetTable();
                    ft.uncompress(flagBuf, 0);
                    fontName = getFontName(ft.uNumOfTables, ttfFile, flagBuf);
                    ttfFile.Close();
                    if (null != fontName)
                    {
                        fontName = getFamilyName(fontName);
                    }
                }
            }
            catch (Exception)
            {
            }
            return fontName;
        }

        /// <summary>
        /// The family of a full font name (name record 4), for the fonts of a .ttc file too.
        /// </summary>
        public static string getFamilyName(string fontName)
        {
            // Only the first matching suffix is removed. Longer suffixes come before "
            // Italic" and " Oblique", so "Foo Bold Italic" becomes "Foo".
            foreach (string fontNameEnd in FONT_NAME_END)
            {
                if (fontName.EndsWith(fontNameEnd))
                {
                    return fontName.Substring(0, fontName.LastIndexOf(fontNameEnd));
                }
            }
            return fontName;
        }
    }
}
