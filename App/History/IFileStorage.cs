using System.IO;

namespace App.History
{
    /// <summary>
    /// File storage keyed by string; each key maps to one stored file.
    /// </summary>
    public interface IFileStorage
    {
        /// <summary>
        /// 获取文件
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        FileInfo GetFileInfo(string key);

        /// <summary>
        /// Gives the state of the file under this key, next to GetFileInfo for its location.
        /// </summary>
        FileStateInfo GetFileState(string key);

        string ReadText(FileStream file);

        /// <summary>
        /// 将文件流存入指定目录
        /// </summary>
        /// <param name="key"></param>
        /// <param name="file"></param>
        void WriteFile(string key, FileStream file);

        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="key"></param>
        void DeleteFile(string key);
    }
}
