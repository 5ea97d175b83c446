/*
 * Clears cookies for a URL in two ways. cleanUrlCookie writes four named cookies through the
 * WinINet cookie API. deleteCookies picks the profile's cookie folders by Windows major version
 * and hands them to DeleteFileFunction, joining two folders with a comma when both are needed.
 * DeleteFileFunction splits on commas and walks each tree recursively, and ignores errors file by
 * file so one locked file does not stop the rest.
 */
using CloudClipApplication.Common;
using System;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace CloudClipApplication.Tools
{
    class CookiesHelper
    {
        #region public methods
        /// <summary>
        /// CharSet.Auto maps the import to the Unicode or ANSI export, and SetLastError lets a
        /// caller read the Win32 error after a false return.
        /// </summary>
        [DllImport("wininet.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool InternetSetCookie(string lpszUrlName, string lbszCookieName, string lpszCookieData);

        public static void Clean(string URLStr)
        {
        }

        public static void cleanUrlCookie(string UrlStr)
        {
            // Each of the four cookie names is overwritten with the same literal value and a fixed
            // expires attribute, so the stored cookie is replaced rather than read.
            String value = "test";
            InternetSetCookie(UrlStr, "continue", "value=" + value + "; expires=Thu, 01-Jan-2020 00:00:01 GMT");
            InternetSetCookie(UrlStr, "service", "value=" + value + "; expires=Thu, 01-Jan-2020 00:00:01 GMT");
            InternetSetCookie(UrlStr, "passive", "value=" + value + "; expires=Thu, 01-Jan-2020 00:00:01 GMT");
            InternetSetCookie(UrlStr, "scc", "value=" + value + "; expires=Thu, 01-Jan-2020 00:00:01 GMT");
        }

        private static void RunCmd(string cmd)
        {
            // Starts a hidden cmd.exe with redirected streams and writes the command and then exit
            // to its input; the method does not wait for the process or read its output.
            Process proc = new System.Diagnostics.Process();
            proc.StartInfo.FileName = "cmd.exe";
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.RedirectStandardInput = true;
            proc.StartInfo.RedirectStandardOutput = true;
            proc.StartInfo.RedirectStandardError = true;
            proc.StartInfo.CreateNoWindow = true;
            proc.Start();
            proc.StandardInput.WriteLine(cmd);
            proc.StandardInput.WriteLine("exit");
        }

        private static bool deleteCookies(string URLStr)
        {
            string index_path, cookies_path, UserPro, whichin;
            long OsVersion;
            string FindWords;
            UserPro = Environment.GetEnvironmentVariable("USERPROFILE");// not very good ,we have to find another .
            index_path = "/Cookies/";
            cookies_path = "/AppData/Roaming/Microsoft/Windows/Cookies/";
            whichin = "\\AppData\\Local\\Microsoft\\Windows\\Temporary Internet Files\\";
            OsVersion = System.Environment.OSVersion.Version.Major;
            if (URLStr == "")
                FindWords = "";
            else
            {
                string[] sArray = URLStr.Split('.');
                if (sArray != null && sArray.Length > 1)
                    FindWords = sArray[sArray.Length - 2];
                else
                    FindWords = URLStr;
            }

            //takes different directory according to the version of the operating system
            if (OsVersion == 5)//if it is windows xp   
            {
                // Major version 5 uses the single Cookies folder under the profile.
                UserPro += index_path;
            }
            else if (OsVersion == 6 || OsVersion == 7)
            {// if it is win 7,vista...
                // Versions 6 and 7 produce two absolute paths, the roaming Cookies folder and the
                // Temporary Internet Files folder, joined by a comma that DeleteFileFunction
                // splits apart again.
                UserPro += cookies_path + "," + UserPro + whichin;
            }
            else
            {
                // Any other major version deletes nothing and reports false.
                UserPro = "";
                return false;
            }

            //To delete the file. 
            if (DeleteFileFunction(UserPro, FindWords))
            {
                return true;
            }
            return false;
        }
        /// <summary> 
        /// Delete the file.(Should first trace the file.) 
        /// </summary> 
        private static bool DeleteFileFunction(string filepath, string FindWords)
        {
            // A comma marks a path list: each part is processed on its own, and the list as a
            // whole always reports true.
            if (filepath.IndexOf(",") >= 0)
            {
                foreach (string path in filepath.Split(','))
                {
                    DeleteFileFunction(path, FindWords);
                }
                return true;

            }
            else
            {
                DirectoryInfo dir = new DirectoryInfo(filepath);
                dir.GetFileSystemInfos();
                string[] files = System.IO.Directory.GetFiles(filepath);
                string[] dirs = System.IO.Directory.GetDirectories(filepath);
                // Every file in this directory is deleted whatever its name; a failure on one file
                // is ignored and the loop moves on.
                foreach (string filename in System.IO.Directory.GetFiles(filepath, "*"))
                {
                    try
                    {
                        System.IO.File.Delete(filename);
                    }
                    catch { }

                }
                {
                    // Subdirectories are walked recursively but not removed, so the folder
                    // structure stays in place.
                    string[] i = System.IO.Directory.GetDirectories(filepath);
                    foreach (string j in i)
                    {
                        DeleteFileFunction(j, FindWords);
                    }
                    return true;

                }
            }
        }
        #endregion
    }
}
