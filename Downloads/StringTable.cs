/*
 * Supplies the program's text constants from one byte array. A static constructor unmasks the
 * whole array in place once, and each numbered getter turns a fixed UTF-8 slice of it into a
 * string on first use. The result goes into a shared slot, so every later call for that entry
 * returns the stored string without decoding again.
 */
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// LayoutKind.Auto and CharSet.Auto only govern how instances are laid out and marshalled. Every
/// member here is static, and no instance state is declared.
/// </summary>
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal class StringTable
{
    /// <summary>
    /// Holds the bytes in their masked form until the static constructor finishes, and UTF-8 text
    /// afterwards. The getters index into it with fixed offsets, so reordering or resizing it
    /// shifts every entry after the change.
    /// </summary>
    internal static byte[] EncodedData;
    /// <summary>
    /// Has one slot per entry. A null slot means the entry has not been decoded yet, and the ?? in
    /// each getter uses that as its trigger.
    /// </summary>
    internal static string[] CachedStrings;

    /// <summary>
    /// The offset and length must lie within EncodedData, or Encoding.GetString throws
    /// ArgumentOutOfRangeException. The call writes the cache slot as well as returning the string,
    /// so the getters need no separate store.
    /// </summary>
    private static string Decode(int index, int offset, int length)
    {
        string value = Encoding.UTF8.GetString(EncodedData, offset, length);
        CachedStrings[index] = value;
        return value;
    }

    /// <summary>
    /// There is no lock, so two threads reading an empty slot at once may each decode the same
    /// slice and store equal strings. Offsets run back to back: each is the previous offset plus
    /// the previous length, so entry 1 starts at 32 and entry 2 at 32 + 14 = 46.
    /// </summary>
    public static string GetString00() { return CachedStrings[0] ?? Decode(0, 0, 32); }
    public static string GetString01() { return CachedStrings[1] ?? Decode(1, 32, 14); }
    /// <summary>
    /// Downloader throws a DownloadException with this text when all attempts fail, and also
    /// compares a caught exception's message against it to choose NotFound. Both uses must read the
    /// same entry.
    /// </summary>
    public static string GetString02() { return CachedStrings[2] ?? Decode(2, 46, 12); }
    public static string GetString03() { return CachedStrings[3] ?? Decode(3, 58, 14); }
    /// <summary>
    /// Has a length of 0 at offset 72, so it takes no bytes and entry 5 starts at the same offset.
    /// HistoryCache.Save starts the history string with it.
    /// </summary>
    public static string GetString04() { return CachedStrings[4] ?? Decode(4, 72, 0); }
    public static string GetString05() { return CachedStrings[5] ?? Decode(5, 72, 1); }
    public static string GetString06() { return CachedStrings[6] ?? Decode(6, 73, 7); }
    public static string GetString07() { return CachedStrings[7] ?? Decode(7, 80, 9); }
    public static string GetString08() { return CachedStrings[8] ?? Decode(8, 89, 15); }
    public static string GetString09() { return CachedStrings[9] ?? Decode(9, 104, 15); }
    public static string GetString10() { return CachedStrings[10] ?? Decode(10, 119, 9); }
    public static string GetString11() { return CachedStrings[11] ?? Decode(11, 128, 12); }
    public static string GetString12() { return CachedStrings[12] ?? Decode(12, 140, 16); }
    public static string GetString13() { return CachedStrings[13] ?? Decode(13, 156, 10); }
    public static string GetString14() { return CachedStrings[14] ?? Decode(14, 166, 13); }
    /// <summary>
    /// Appended after every id when HistoryCache.Save joins the history, so changing these two
    /// bytes changes the stored history format.
    /// </summary>
    public static string GetString15() { return CachedStrings[15] ?? Decode(15, 179, 2); }
    public static string GetString16() { return CachedStrings[16] ?? Decode(16, 181, 16); }
    public static string GetString17() { return CachedStrings[17] ?? Decode(17, 197, 18); }
    public static string GetString18() { return CachedStrings[18] ?? Decode(18, 215, 13); }
    public static string GetString19() { return CachedStrings[19] ?? Decode(19, 228, 19); }
    /// <summary>
    /// Entries 20, 21 and 22 are the three values Downloader.GetState returns. Start compares
    /// against entry 22, so these three must stay distinct.
    /// </summary>
    public static string GetString20() { return CachedStrings[20] ?? Decode(20, 247, 17); }
    public static string GetString21() { return CachedStrings[21] ?? Decode(21, 264, 16); }
    public static string GetString22() { return CachedStrings[22] ?? Decode(22, 280, 16); }
    /// <summary>
    /// Entries 23 and 24 are the program name and the argument prefix that Downloader.OpenFile
    /// passes to Process.Start on Windows.
    /// </summary>
    public static string GetString23() { return CachedStrings[23] ?? Decode(23, 296, 8); }
    public static string GetString24() { return CachedStrings[24] ?? Decode(24, 304, 8); }
    /// <summary>
    /// The suffix added to a final path to name the temporary file a download is written to before
    /// it is moved.
    /// </summary>
    public static string GetString25() { return CachedStrings[25] ?? Decode(25, 312, 4); }
    /// <summary>
    /// Entries 26 and 27 are one byte each and go on either side of the counter that MakeUniquePath
    /// inserts between a file name and its extension.
    /// </summary>
    public static string GetString26() { return CachedStrings[26] ?? Decode(26, 316, 1); }
    public static string GetString27() { return CachedStrings[27] ?? Decode(27, 317, 1); }
    public static string GetString28() { return CachedStrings[28] ?? Decode(28, 318, 7); }
    public static string GetString29() { return CachedStrings[29] ?? Decode(29, 325, 9); }
    public static string GetString30() { return CachedStrings[30] ?? Decode(30, 334, 27); }
    public static string GetString31() { return CachedStrings[31] ?? Decode(31, 361, 4); }
    public static string GetString32() { return CachedStrings[32] ?? Decode(32, 365, 11); }
    public static string GetString33() { return CachedStrings[33] ?? Decode(33, 376, 20); }
    public static string GetString34() { return CachedStrings[34] ?? Decode(34, 396, 29); }
    public static string GetString35() { return CachedStrings[35] ?? Decode(35, 425, 2); }
    public static string GetString36() { return CachedStrings[36] ?? Decode(36, 427, 11); }
    public static string GetString37() { return CachedStrings[37] ?? Decode(37, 438, 16); }
    public static string GetString38() { return CachedStrings[38] ?? Decode(38, 454, 2); }
    public static string GetString39() { return CachedStrings[39] ?? Decode(39, 456, 14); }
    public static string GetString40() { return CachedStrings[40] ?? Decode(40, 470, 12); }
    public static string GetString41() { return CachedStrings[41] ?? Decode(41, 482, 5); }
    public static string GetString42() { return CachedStrings[42] ?? Decode(42, 487, 4); }
    public static string GetString43() { return CachedStrings[43] ?? Decode(43, 491, 12); }
    public static string GetString44() { return CachedStrings[44] ?? Decode(44, 503, 12); }
    public static string GetString45() { return CachedStrings[45] ?? Decode(45, 515, 10); }
    public static string GetString46() { return CachedStrings[46] ?? Decode(46, 525, 5); }
    public static string GetString47() { return CachedStrings[47] ?? Decode(47, 530, 9); }
    public static string GetString48() { return CachedStrings[48] ?? Decode(48, 539, 14); }
    public static string GetString49() { return CachedStrings[49] ?? Decode(49, 553, 5); }
    public static string GetString50() { return CachedStrings[50] ?? Decode(50, 558, 4); }
    public static string GetString51() { return CachedStrings[51] ?? Decode(51, 562, 12); }
    public static string GetString52() { return CachedStrings[52] ?? Decode(52, 574, 8); }
    public static string GetString53() { return CachedStrings[53] ?? Decode(53, 582, 28); }
    public static string GetString54() { return CachedStrings[54] ?? Decode(54, 610, 33); }
    public static string GetString55() { return CachedStrings[55] ?? Decode(55, 643, 14); }
    public static string GetString56() { return CachedStrings[56] ?? Decode(56, 657, 35); }
    public static string GetString57() { return CachedStrings[57] ?? Decode(57, 692, 16); }
    public static string GetString58() { return CachedStrings[58] ?? Decode(58, 708, 12); }
    public static string GetString59() { return CachedStrings[59] ?? Decode(59, 720, 24); }
    public static string GetString60() { return CachedStrings[60] ?? Decode(60, 744, 12); }
    public static string GetString61() { return CachedStrings[61] ?? Decode(61, 756, 1); }
    public static string GetString62() { return CachedStrings[62] ?? Decode(62, 757, 9); }
    public static string GetString63() { return CachedStrings[63] ?? Decode(63, 766, 9); }
    public static string GetString64() { return CachedStrings[64] ?? Decode(64, 775, 9); }
    public static string GetString65() { return CachedStrings[65] ?? Decode(65, 784, 4); }
    /// <summary>
    /// Reads entry 66, 3 bytes at offset 788, like the numbered getters. As a StringTable member it
    /// is reached only as StringTable.FileLocator(), not by the FileLocator.Locate call in
    /// Downloader.GetFilePath.
    /// </summary>
    public static string FileLocator() { return CachedStrings[66] ?? Decode(66, 788, 3); }
    public static string GetString67() { return CachedStrings[67] ?? Decode(67, 791, 16); }
    public static string GetString68() { return CachedStrings[68] ?? Decode(68, 807, 42); }
    public static string GetString69() { return CachedStrings[69] ?? Decode(69, 849, 51); }
    public static string GetString70() { return CachedStrings[70] ?? Decode(70, 900, 51); }
    /// <summary>
    /// The last entry starts at 951 and ends at byte 951 + 51 = 1002.
    /// </summary>
    public static string GetString71() { return CachedStrings[71] ?? Decode(71, 951, 51); }

    /// <summary>
    /// C# runs this once, before any static member is first used. Every getter therefore reads
    /// bytes that have already been unmasked.
    /// </summary>
    static StringTable()
    {
        // Has 72 slots, one for each getter index from 0 through 71. A getter with a higher index
        // would need this size raised.
        CachedStrings = new string[72];
        EncodedData = new byte[] { 199, 206, 205, 221, 142, 202, 222, 223, 205, 209, 128, 214, 206, 194, 202, 133, 217, 201, 221, 216, 202, 218, 156, 219, 219, 223, 213, 145, 213, 219, 221, 197, 204, 194, 196, 204, 209, 219, 195, 194, 221, 207, 193, 211, 193, 194, 194, 204, 214, 222, 199, 215, 209, 192, 218, 212, 220, 215, 233, 232, 239, 238, 180, 184, 202, 166, 165, 201, 195, 207, 136, 137, 207, 128, 140, 136, 150, 201, 141, 129, 153, 151, 145, 137, 208, 145, 157, 144, 151, 144, 156, 152, 134, 217, 151, 135, 175, 170, 188, 172, 138, 174, 184, 168, 161, 175, 169, 177, 232, 170, 171, 161, 179, 189, 161, 157, 191, 171, 185, 190, 190, 186, 160, 255, 165, 163, 181, 167, 73, 71, 65, 89, 0, 75, 73, 65, 71, 87, 69, 69, 69, 75, 77, 85, 20, 75, 74, 80, 83, 94, 78, 68, 127, 90, 93, 84, 85, 91, 93, 69, 36, 102, 97, 100, 107, 124, 111, 97, 107, 115, 46, 115, 99, 113, 109, 118, 115, 116, 118, 20, 20, 48, 120, 120, 126, 118, 100, 116, 85, 123, 125, 101, 47, 5, 28, 27, 23, 64, 11, 8, 22, 47, 1, 18, 18, 36, 8, 10, 15, 31, 59, 21, 23, 15, 15, 82, 21, 22, 4, 50, 26, 30, 4, 48, 36, 63, 58, 48, 97, 43, 41, 33, 39, 55, 37, 0, 42, 43, 7, 41, 51, 43, 29, 55, 42, 45, 37, 14, 6, 18, 4, 20, 9, 19, 27, 2, 228, 231, 231, 232, 234, 230, 226, 234, 241, 247, 225, 245, 227, 248, 224, 234, 237, 245, 244, 246, 255, 251, 249, 249, 225, 231, 241, 229, 243, 232, 225, 251, 206, 196, 223, 199, 194, 192, 205, 201, 231, 251, 240, 237, 233, 245, 225, 247, 181, 232, 253, 245, 251, 252, 232, 177, 188, 231, 253, 225, 190, 190, 253, 251, 156, 138, 132, 128, 138, 129, 153, 129, 142, 188, 142, 148, 138, 139, 148, 144, 150, 151, 172, 145, 140, 154, 157, 153, 180, 134, 158, 133, 159, 152, 154, 213, 143, 179, 171, 172, 190, 187, 165, 162, 172, 160, 172, 168, 182, 164, 168, 172, 170, 132, 187, 184, 179, 186, 174, 188, 145, 191, 185, 161, 251, 155, 181, 166, 94, 6, 101, 76, 93, 92, 77, 74, 71, 14, 105, 69, 101, 75, 77, 85, 23, 75, 77, 74, 86, 18, 90, 84, 94, 86, 29, 82, 90, 94, 81, 91, 126, 38, 126, 108, 124, 124, 101, 98, 108, 117, 50, 46, 97, 98, 112, 70, 111, 105, 106, 124, 112, 107, 76, 72, 65, 91, 79, 87, 95, 91, 81, 74, 41, 42, 38, 42, 34, 42, 35, 38, 50, 54, 51, 41, 57, 40, 49, 49, 37, 55, 49, 52, 55, 43, 58, 52, 62, 54, 47, 56, 56, 40, 33, 38, 15, 15, 32, 61, 58, 63, 63, 29, 13, 16, 20, 34, 42, 46, 52, 33, 59, 47, 57, 119, 55, 49, 53, 8, 1, 22, 2, 14, 6, 2, 24, 25, 245, 226, 236, 245, 229, 198, 194, 202, 209, 204, 198, 213, 250, 196, 200, 204, 202, 231, 252, 214, 201, 209, 208, 210, 211, 215, 236, 210, 218, 222, 196, 241, 227, 249, 237, 234, 250, 224, 254, 244, 222, 239, 233, 242, 242, 219, 170, 241, 226, 239, 183, 239, 173, 176, 236, 232, 225, 251, 214, 248, 250, 242, 187, 227, 217, 196, 152, 156, 157, 135, 195, 155, 208, 204, 131, 142, 139, 138, 141, 145, 168, 158, 139, 170, 139, 156, 159, 152, 129, 128, 207, 146, 154, 158, 132, 188, 174, 246, 231, 175, 167, 163, 169, 224, 177, 166, 178, 183, 163, 181, 235, 163, 179, 183, 189, 170, 241, 170, 172, 177, 189, 178, 180, 238, 176, 190, 184, 176, 99, 79, 21, 15, 77, 78, 88, 72, 69, 76, 82, 88, 27, 68, 72, 76, 74, 20, 94, 80, 82, 90, 17, 78, 87, 65, 70, 84, 68, 24, 82, 92, 102, 110, 123, 38, 106, 96, 123, 99, 110, 108, 97, 101, 57, 97, 109, 105, 127, 82, 124, 36, 49, 118, 111, 82, 103, 103, 93, 126, 120, 99, 124, 89, 3, 6, 1, 29, 3, 44, 0, 2, 23, 7, 52, 9, 20, 2, 5, 1, 37, 24, 16, 28, 29, 20, 63, 17, 29, 6, 20, 37, 30, 5, 17, 20, 46, 107, 46, 40, 39, 35, 41, 41, 44, 44, 52, 40, 32, 62, 7, 36, 55, 62, 42, 56, 28, 36, 108, 103, 20, 98, 45, 113, 17, 21, 47, 101, 144, 237, 153, 212, 142, 226, 238, 214, 146, 153, 230, 144, 219, 135, 239, 231, 159, 223, 152, 251, 144, 145, 146, 159, 209, 222, 212, 159, 211, 207, 209, 151, 166, 171, 170, 166, 237, 175, 174, 175, 168, 161, 172, 161, 213, 254, 247, 241, 255, 246, 182, 208, 209, 177, 207, 248, 243, 225, 243, 249, 217, 231, 224, 252, 133, 133, 198, 168, 130, 131, 168, 132, 144, 134, 131, 149, 137, 149, 141, 128, 137, 217, 170, 140, 144, 187, 144, 145, 193, 193, 222, 148, 142, 146, 212, 188, 164, 174, 188, 138, 190, 163, 226, 174, 178, 175, 236, 130, 170, 162, 165, 183, 151, 162, 140, 171, 191, 188, 183, 174, 144, 170, 128, 163, 185, 180, 177, 166, 89, 11, 25, 11, 12, 125, 89, 67, 102, 79, 76, 18, 20, 9, 65, 93, 95, 27, 113, 87, 91, 75, 127, 77, 94, 29, 83, 65, 90, 27, 119, 89, 111, 106, 122, 68, 119, 91, 126, 108, 97, 104, 115, 67, 127, 87, 118, 106, 121, 126, 107, 106, 62, 39, 62, 63, 64, 102, 126, 85, 122, 123, 39, 39, 68, 14, 16, 12, 78, 38, 2, 8, 22, 32, 16, 13, 72, 4, 20, 9, 86, 56, 20, 28, 31, 13, 49, 4, 38, 1, 17, 18, 29, 4, 54, 12, 26, 57, 39, 42, 43, 60, 63, 109, 112, 97 };
        for (int i = 0; i < EncodedData.Length; i++)
        {
            // Each byte is XORed with its own index and then with 170. At index 3, for example,
            // the mask is 3 ^ 170 = 169, and applying the same mask twice restores a byte, so this
            // loop must run only once.
            EncodedData[i] = (byte)(EncodedData[i] ^ i ^ 170);
        }
    }
}
