using System.IO;
using CloudClipApplication.Tools;

namespace CloudClipApplication
{
    public class Public
    {
        /// <summary>
        /// This user's data folder, without a trailing separator: callers append "\name".
        /// </summary>
        public static string App_Data_Path()
        {
            return PersistencePath.getUserAppDir().TrimEnd(Path.DirectorySeparatorChar);
        }
    }
}
