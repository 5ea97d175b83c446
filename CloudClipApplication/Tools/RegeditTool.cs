/*
 * Looks in the local-machine registry for .NET Framework setup keys. It returns true when a
 * Version value is read from the v3.5 key, or failing that the v4.0 Client key.
 */
using System;
using Microsoft.Win32;

namespace CloudClipApplication.Tools
{
    class RegeditTool
    {
        public static bool checkFramework()
        {
            RegistryKey Root = Registry.LocalMachine;
            // OpenSubKey returns null when the key is absent, which the Equals check below tests.
            RegistryKey subKey = Root.OpenSubKey(@"software\Microsoft\NET Framework Setup\NDP\v3.5");
            string strVersion = null;
            if (!object.Equals(subKey, null))
                strVersion = subKey.GetValue("Version").ToString();

            // The v4.0 Client key is read only when the v3.5 lookup produced no version string.
            if(strVersion == null){
                subKey = Root.OpenSubKey(@"software\Microsoft\NET Framework Setup\NDP\v4.0\Client");
                if (!object.Equals(subKey, null))
                    strVersion = subKey.GetValue("Version").ToString();
            }

            if (strVersion == null)
                return false;
            return true;
        }
    }
}
