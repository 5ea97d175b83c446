/*
 * String and path helpers: an emptiness test and thin wrappers over Path. Two routines measure and
 * slice text by a width in which each UTF-16 character counts as 1 if its high byte is zero,
 * otherwise 2. CharToByte walks the same byte measure to cut a substring without splitting a
 * character.
 */
using System;
using System.Text;
using System.IO;

namespace CloudClipApplication.Tools
{
    class StringUtil
    {
        public static bool isEmpty(string s)
        {
            // A string of only whitespace also counts as empty.
            return s == null || s.Trim().Length == 0;
        }

        public static string getFileName(string filePathName)
        {
            return Path.GetFileName(filePathName);
        }
        
        public static string getFileNameWithoutExtension(string filePathName)
        {
            return Path.GetFileNameWithoutExtension(filePathName);
        }

        public static string getFileType(string filePathName)
        {
            // Path.GetExtension keeps the leading dot, for example ".txt", and gives an empty
            // string when there is none.
            return Path.GetExtension(filePathName);
        }

        /// <summary>
        /// 获取字符串中每个字符的字节数
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static int ByteLength(string value)
        {
            // Encoding.Unicode is UTF-16 little-endian, so each character is two bytes with the
            // low byte at the even index.
            byte[] bytes = Encoding.Unicode.GetBytes(value);
            int len = 0;
            for (int i = 0; i < bytes.GetLength(0); i++)
            {
                // Every low byte adds 1, and a high byte adds 1 only when it is nonzero. For
                // example, "a中" encodes as 61 00 2D 4E, which gives 1 + 0 + 1 + 1 = 3.
                if (i % 2 == 0)
                {
                    len++;
                }
                else if (bytes[i] > 0)
                {
                    len++;
                }
            }
            return len;
        }


        /// <summary>
        /// 获取指定长度字符串
        /// </summary>
        /// <param name="s">原始字符串</param>
        /// <param name="startIndex">起始位置</param>
        /// <param name="length">长度</param>
        /// <returns></returns>
        public static string CharToByte(string s, int startIndex, int length)
        {
            byte[] bytes = Encoding.Unicode.GetBytes(s);
            int startTemp = 0;//first_char

            int j = 0;
            // Advances j over bytes until startIndex width units are counted. j then becomes a
            // byte offset.
            for (; j < bytes.GetLength(0) && startTemp < startIndex; j++)
            {
                if (j % 2 == 0)
                {
                    startTemp++;
                }
                else if (bytes[j] > 0)
                {
                    startTemp++;
                }
            }

            //调整起始位置为偶数
            startIndex = j;
            // An odd offset means the loop stopped right after a character's low byte. If that
            // character is wide, the start steps back so it is included whole; otherwise it moves
            // on to the next character. For example, "中a" with startIndex 1 starts at byte 0.
            if (startIndex % 2 == 1)
            {
                if (bytes[startIndex] > 0)
                    startIndex--;
                else
                    startIndex++;
            }


            //计算需要复制的字符串长度
            j = startIndex;
            startTemp = 0;
            // Counts length width units from the aligned start, by the same rule as above.
            for (; j < bytes.GetLength(0) && startTemp < length; j++)
            {
                if (j % 2 == 0)
                {
                    startTemp++;
                }
                else if (bytes[j] > 0)
                {
                    startTemp++;
                }
            }
            length = j - startIndex;

            //计算调整为偶数位置、长度奇数的右字节
            if (length % 2 == 1)
            {
                if (bytes[length + startIndex] > 0)
                {
                    length--;
                }
                else
                {
                    length++;
                }
            }
            // Both startIndex and length are even here, so whole characters are decoded.
            return Encoding.Unicode.GetString(bytes, startIndex, length);
        }
    }
}
