/*
 * Reads a TrueType Collection and returns one name per contained font, in file order. After
 * checking the "ttcf" tag it reads the font count and one offset per font, then parses each font's
 * offset table and name table at that offset. An entry is null when that font has no matching
 * name. A file without the tag, or with an implausible count, gives null.
 */
using System;
using System.IO;

namespace CloudClipApplication.FontRecord.src
{
    internal class TTCParser : FontParser
    {
        private static int TAG_SIZE = 4;

        public static string[] getFontNamesFromFile(string fontFile)
        {
            FileStream fs = File.OpenRead(fontFile);

            byte[] flagBuf = new byte[16];
            string fontName = null;

            fs.Read(flagBuf, 0, TTCParser.TAG_SIZE);
            string tag = "";
            int i;
            for (i = 0; i < TTCParser.TAG_SIZE; i++)
                tag = tag + (char)flagBuf[i];
            if (String.Compare(tag, "ttcf")!=0) //not a ttc file
            {
                fs.Close();
                return null;
            }

            // Skips the 4-byte version field.
            fs.Read(flagBuf, 0, 4);

            fs.Read(flagBuf, 0, 4);
            long dirCount = uInt(flagBuf, 0);
            // Each offset takes 4 bytes, so a count larger than the remaining bytes divided by 4
            // cannot fit; a negative count comes from uInt's sign.
            if (dirCount < 0 || dirCount > (fs.Length - fs.Position) / 4)
            {
                fs.Close();
                return null;
            }

            long[] dirOffsets = new long[dirCount];
             for (i = 0; i < dirCount; i++)
            {
                fs.Read(flagBuf, 0, 4);
                dirOffsets[i] = uInt(flagBuf, 0);
            }

             string[] _fontNames = new string[dirCount];

             for (int j = 0; j < dirCount; j++)
             {
                 // An absolute seek is needed because getFontName leaves the stream inside the
                 // previous font's name table.
                 fs.Seek(dirOffsets[j], SeekOrigin.Begin);
                 TTFOffsetTable subft = new TTFOffsetTable();

                 fs.Read(flagBuf, 0, TTFOffsetTable.CLASSSIZE);
                 subft.uncompress(flagBuf, 0);

                 // Full names are stored as read, without the style suffixes removed.
                 fontName = getFontName(subft.uNumOfTables, fs, flagBuf);
                 _fontNames[j] = fontName;
             }

            fs.Close();
            return _fontNames;
        }

    }
}
