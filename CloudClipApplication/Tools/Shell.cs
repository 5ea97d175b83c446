using System;
using System.Diagnostics;

namespace CloudClipApplication.Tools
{
    /// <summary>
    /// Opens a document, a link or a mail address with the program the desktop has for it: the
    /// shell on Windows, xdg-open elsewhere (Mono's Process.Start runs programs only).
    /// </summary>
    public class Shell
    {
        public static Process Open(string target)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                return Process.Start(target);
            }
            return Process.Start("xdg-open", "\"" + target + "\"");
        }
    }
}
