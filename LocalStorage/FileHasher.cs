/*
 * Computes a SHA-1 digest of a file's bytes and returns it as Base64 text passed through a fixed
 * series of substitutions taken from Constants. HashFile opens the file and hands the stream to
 * HashStream, which hashes from the stream's current position to its end.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace LocalStorage
{
    class FileHasher
    {
        /* Compute the file signature */
        public static string HashFile(string path)
        {
            string filesig = null;
            FileStream fs = null;
            try
            {
                fs = File.OpenRead(path);
                filesig = HashStream(fs);
                fs.Close();
            }
            catch (FileNotFoundException)
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }       
            return filesig;
        }

        /// <summary>
        /// An IOException while reading returns null instead of throwing.
        /// </summary>
        public static string HashStream(FileStream stream)
        {
            try
            {
                SHA1 sha1 = SHA1.Create();
                return ToUrlSafeBase64(sha1.ComputeHash(stream));
            }
            catch (IOException)
            {
            }
            return null;
        }

        /// <summary>
        /// The seven replacements run in order, so a later one also acts on characters an earlier
        /// one produced.
        /// </summary>
        private static string ToUrlSafeBase64(byte[] digest)
        {
            string base64str = Convert.ToBase64String(digest);
            base64str = base64str.Replace(Constants.n(), Constants.B());
            base64str = base64str.Replace(Constants.O(), Constants.o());
            base64str = base64str.Replace(Constants.P(), Constants.p());
            base64str = base64str.Replace(Constants.Q(), Constants.B());
            base64str = base64str.Replace(Constants.q(), Constants.B());
            base64str = base64str.Replace(Constants.R(), Constants.r());
            base64str = base64str.Replace(Constants.o(), Constants.S());
            return base64str;
        }
    }
}
