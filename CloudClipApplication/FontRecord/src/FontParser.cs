/*
 * Reads big-endian TrueType structures from a FileStream to find a font's full name. A subclass
 * reads the offset table, then calls getFontName with the stream positioned right after it.
 * getFontName walks the table directory to the 'name' table, then seeks to each name record and
 * decodes the matching string. Each nested class decodes one fixed-size record out of the shared
 * flagBuf buffer.
 */
using System;
using System.Text;
using System.IO;

namespace CloudClipApplication.FontRecord.src
{
    class FontParser
    {
        private static short uByte(byte b)
        {
            // C# bytes are already unsigned, so the result is always in 0..255.
            return (short)(0xFF & b);
        }

        private static int uShort(byte[] bytes, int off)
        {
            int b0 = uByte(bytes[off++]);
            int b1 = uByte(bytes[off]);
            // High byte first: 0x01 0x02 gives 258.
            return ((b0 << 8) + b1);
        }
        protected static long uInt(byte[] bytes, int off)
        {
            int b0 = uByte(bytes[off++]);
            int b1 = uByte(bytes[off++]);
            int b2 = uByte(bytes[off++]);
            int b3 = uByte(bytes[off]);
            // The sum is computed in int before widening, so a value with the top bit set, such as
            // first byte 0x80, comes out negative.
            return ((b0 << 24) + (b1 << 16) + (b2 << 8) + b3);
        }

        /// <summary>
        /// flagBuf must hold at least 16 bytes, the largest record read into it. Returns null when
        /// there is no 'name' table or no matching record.
        /// </summary>
        protected static string getFontName(int numOfTables, FileStream fs, byte[] flagBuf)
        {
            byte[] strNameBuf = new byte[1024];
            char[] strShortBuf = new char[1024 / 2];
            string fontName = null;
            TTFTableDirectory dir = new TTFTableDirectory();
            bool bFound = false;
            for (int i = 0; i < numOfTables; i++)
            {
                // Directory entries are read in sequence from the current stream position, so the
                // caller must not move the stream in between.
                fs.Read(flagBuf, 0, TTFTableDirectory.CLASSSIZE);
                dir.uncompress(flagBuf, 0);
                if (dir.szTag[0] == 'n' && dir.szTag[1] == 'a' && dir.szTag[2] == 'm' && dir.szTag[3] == 'e')
                {
                    bFound = true;
                    break;
                }
            }
            if (bFound)
            {
                fs.Seek(dir.uOffset, SeekOrigin.Begin);

                TTFNameTableHeader tbl = new TTFNameTableHeader();

                fs.Read(flagBuf, 0, TTFNameTableHeader.CLASSSIZE);

                tbl.uncompress(flagBuf, 0);

                TTFNameRecord rec = new TTFNameRecord();

                bFound = false;
                // The loop does not stop at a match, so a later matching record overwrites an
                // earlier name.
                for (int i = 0; i < tbl.uNRCount; i++)
                {
                    // Seeks again for every record, because reading a string moves the stream away
                    // from the record list.
                    fs.Seek(dir.uOffset + TTFNameTableHeader.CLASSSIZE + (i * TTFNameRecord.CLASSSIZE), SeekOrigin.Begin);

                    int r = fs.Read(flagBuf, 0, TTFNameRecord.CLASSSIZE);

                    if (r != TTFNameRecord.CLASSSIZE)
                    {
                        break;
                    }

                    rec.uncompress(flagBuf, 0);

                    // 0x804 is matched whole; otherwise only the low 10 bits of the language id
                    // are compared.
                    if (rec.uLanguageID == 0x804 || FontParser.primaryLangId(rec.uLanguageID) == 0x09)
                    {
                        if (rec.uNameID == 4)
                        {
                            // String offsets are relative to the storage area, which is itself
                            // relative to the start of the name table.
                            fs.Seek(dir.uOffset + tbl.uStorageOffset + rec.uStringOffset, SeekOrigin.Begin);

                            r = fs.Read(strNameBuf, 0, rec.uStringLength);

                            if (r != rec.uStringLength)
                            {
                                // A short read ends the search but keeps any name already found.
                                break;
                            }
                            if (rec.uPlatformID == 3)
                            {
                                // Platform 3 strings are UTF-16 big-endian, so each char is built
                                // high byte first: 0x00 0x41 gives 'A'.
                                int uShortLen = rec.uStringLength / 2;
                                int j = 0;
                                int k = 0;
                                for (; j < uShortLen; j++)
                                {
                                    strShortBuf[j] = (char)(0xFF & strNameBuf[k++]);
                                    strShortBuf[j] = (char)(strShortBuf[j] << 8);

                                    strShortBuf[j] += (char)(0xFF & strNameBuf[k++]);
                                }
                                fontName = new string(strShortBuf, 0, j);
                            }
                            else
                            {
                                fontName = Encoding.Default.GetString(strNameBuf, 0, rec.uStringLength);
                            }
                        }
                    }
                }
            }
            return fontName;
        }

        private static int primaryLangId(int id)
        {
            // Keeps the low 10 bits: 0x409 and 0x809 both give 0x09.
            return id & 0x3FF;
        }

        /// <summary>
        /// 12-byte name record made of six big-endian 16-bit fields.
        /// </summary>
        class TTFNameRecord
        {
            public static int CLASSSIZE = 12;
            public int uPlatformID;
            public int uEncodingID;
            public int uLanguageID;
            public int uNameID;
            public int uStringLength;
            public int uStringOffset;

            public void uncompress(byte[] bytes, int offset) // uncompress
            {

                uPlatformID = FontParser.uShort(bytes, offset);
                offset += 2;
                uEncodingID = FontParser.uShort(bytes, offset);
                offset += 2;
                uLanguageID = FontParser.uShort(bytes, offset);
                offset += 2;
                uNameID = FontParser.uShort(bytes, offset);
                offset += 2;
                uStringLength = FontParser.uShort(bytes, offset);
                offset += 2;
                uStringOffset = FontParser.uShort(bytes, offset);
            }
        };

        /// <summary>
        /// 6-byte name table header; uStorageOffset is counted from the start of the table.
        /// </summary>
        class TTFNameTableHeader
        {
            public static int CLASSSIZE = 6;

            public int uFSelector;

            public int uNRCount;

            public int uStorageOffset;

            public void uncompress(byte[] bytes, int offset) // uncompress
            {

                uFSelector = FontParser.uShort(bytes, offset);
                offset += 2;
                uNRCount = FontParser.uShort(bytes, offset);
                offset += 2;
                uStorageOffset = FontParser.uShort(bytes, offset);
            }
        };

        /// <summary>
        /// 12-byte offset table; only uNumOfTables is used, to bound the directory scan.
        /// </summary>
        public class TTFOffsetTable
        {
            public static int CLASSSIZE = 12;
            public int uMajorVersion;
            public int uMinorVersion;
            public int uNumOfTables;
            public int uSearchRange;
            public int uEntrySelector;
            public int uRangeShift;

            public void uncompress(byte[] bytes, int offset) // uncompress
            {
                uMajorVersion = FontParser.uShort(bytes, offset);
                offset += 2;
                uMinorVersion = FontParser.uShort(bytes, offset);
                offset += 2;
                uNumOfTables = FontParser.uShort(bytes, offset);
                offset += 2;
                uSearchRange = FontParser.uShort(bytes, offset);
                offset += 2;
                uEntrySelector = FontParser.uShort(bytes, offset);
                offset += 2;
                uRangeShift = FontParser.uShort(bytes, offset);
            }
        };

        /// <summary>
        /// 16-byte directory entry; uOffset is counted from the start of the file, which is why
        /// getFontName seeks with SeekOrigin.Begin.
        /// </summary>
        class TTFTableDirectory
        {

            public byte[] szTag = new byte[4];

            public static int CLASSSIZE = 16;

            public long uCheckSum;

            public long uOffset;

            public long uLength;

            public void uncompress(byte[] bytes, int offset)
            {
                Array.Copy(bytes, offset, szTag, 0, 4);
                offset += 4;
                uCheckSum = FontParser.uInt(bytes, offset);
                offset += 4;
                uOffset = FontParser.uInt(bytes, offset);
                offset += 4;
                uLength = FontParser.uInt(bytes, offset);
            }
        };
    }

}
