/*
 * Reports whether the registry under HKLM holds a Version value for .NET Framework 3.5, or failing
 * that for the 4.0 Client profile.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace CloudClipApplication.Tools
{
    class RegeditTool
    {
        public static bool checkFramework()
        {
            RegistryKey hklm = Registry.LocalMachine;
            RegistryKey subKey = hklm.OpenSubKey(@"software\Microsoft\NET Framework Setup\NDP\v3.5");
            string ret = null;
            if (!Object.Equals(subKey, null)) { ret = subKey.GetValue("Version").ToString(); }
            // The 4.0 key is consulted only when 3.5 yields no value, and either one is enough for
            // true.
            if (ret == null)
            {
                subKey = hklm.OpenSubKey(@"software\Microsoft\NET Framework Setup\NDP\v4.0\Client");
                if (!Object.Equals(subKey, null)) { ret = subKey.GetValue("Version").ToString(); }
            }
            return ret != null;
        }
    }
}
