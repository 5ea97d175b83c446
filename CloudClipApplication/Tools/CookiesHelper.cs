/*
 * Clears sign-in cookies for a site through the WinINet InternetSetCookie call. It also holds a
 * private routine that picks the per-user cookie folders for the Windows version and deletes files
 * under them. cleanUrlCookie is the public entry point. deleteCookies works out the folder list
 * and a short site name, then hands both to DeleteFileFunction, which walks the folders
 * recursively.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace CloudClipApplication.Tools
{
    class CookiesHelper
    {
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool InternetSetCookie(string lpszUrlName, string lbszCookieName, string lpszCookieData);

        public CookiesHelper()
        { }

        public static void Clean(string URLStr)
        {
        }

        public static void cleanUrlCookie(string UrlStr)
        {
            string value = "test";
            // Each call rewrites one named cookie for UrlStr with a placeholder value and the
            // expiry given in the cookie string; the four names are handled alike.
            InternetSetCookie(UrlStr, "continue", "value=" + value + "; expires=Thu, 01-Jan-2020 00:00:01 GMT");
            InternetSetCookie(UrlStr, "service", "value=" + value + "; expires=Thu, 01-Jan-2020 00:00:01 GMT");
            InternetSetCookie(UrlStr, "passive", "value=" + value + "; expires=Thu, 01-Jan-2020 00:00:01 GMT");
            InternetSetCookie(UrlStr, "scc", "value=" + value + "; expires=Thu, 01-Jan-2020 00:00:01 GMT");
        }

        private static void RunCmd(string cmd)
        {
            Process p = new Process();
            p.StartInfo.FileName = "cmd.exe";        //确定程序名  
            p.StartInfo.UseShellExecute = false;    //Shell的使用  
            p.StartInfo.RedirectStandardInput = true;   //重定向输入  
            p.StartInfo.RedirectStandardOutput = true; //重定向输出  
            p.StartInfo.RedirectStandardError = true;   //重定向输出错误  
            p.StartInfo.CreateNoWindow = true;         //设置置不显示示窗口  
            p.Start();   //启动程序  
            p.StandardInput.WriteLine(cmd);
            p.StandardInput.WriteLine("exit"); 
        }

        private static bool deleteCookies(string URLStr)
        {
            string allpath, XPpath, VistaPath, username;
            long osVersion;
            String shortURL;
            XPpath = "/Cookies/";
            VistaPath = "/AppData/Roaming/Microsoft/Windows/Cookies/";
            username = Environment.GetEnvironmentVariable("USERPROFILE");

            osVersion = Environment.OSVersion.Version.Major;
            if (URLStr == "")
            {
                shortURL = "";
            }
            else
            {
                char[] delimiter = { '.' };
                String[] domains = URLStr.Split(delimiter);
                if (domains != null && domains.Length > 1)
                {
                    shortURL = domains[domains.Length - 2];
                }
                else
                {
                    shortURL = URLStr;
                }
            }

            // Major version 5 uses the profile's Cookies folder. Versions 6 and 7 use two folders
            // joined by a comma, which DeleteFileFunction splits. Any other version returns false
            // without touching the disk.
            if (osVersion == 5)
                allpath = username + XPpath;
            else if (osVersion == 6 || osVersion == 7)
            {
                allpath = username + VistaPath;
                allpath += ",";
                allpath += username + "\\AppData\\Local\\Microsoft\\Windows\\Temporary Internet Files\\";
            }
            else
            {
                allpath = "";
                return false;
            }

            if (DeleteFileFunction(allpath, shortURL))
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /*
         * 功能描述：
         * 删除指定目录下所有包含指定字符的文件
         */
        private static bool DeleteFileFunction(string filepath, string FindWords)
        {
            // A comma-joined list is handled by recursing on each piece; each piece's result is
            // ignored and true is returned.
            if (filepath.IndexOf(",") >= 0)
            {
                foreach (string path in filepath.Split(','))
                {
                    DeleteFileFunction(path, FindWords);
                }
                return true;
            }

            System.IO.DirectoryInfo thisclass = new System.IO.DirectoryInfo(filepath);

            // These enumerations throw if the directory does not exist, before any file is
            // deleted; their results are not used.
            thisclass.GetFileSystemInfos();
            System.IO.Directory.GetFiles(filepath);
            System.IO.Directory.GetDirectories(filepath);
            foreach (string s in System.IO.Directory.GetFiles(filepath, "*"))
            {
                try
                {
                    // A file that cannot be deleted, such as one held open by another process, is
                    // skipped and the loop goes on.
                    System.IO.File.Delete(s);
                }
                catch
                { }
            }

            string[] dire = System.IO.Directory.GetDirectories(filepath);

            // Subfolders are visited recursively but not removed, so the tree's directories stay
            // in place.
            foreach (string dirs in dire)
            {
                DeleteFileFunction(dirs, FindWords);
            }

            return true;
        }
    }
}
