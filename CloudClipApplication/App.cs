/*
 * Holds the single shared AppCore that the rest of the program reads through getInstance, and
 * builds version and UI-language strings.
 */
using System;

namespace CloudClipApplication
{
    class App
    {
        private static AppCore core;

        public static AppCore getInstance()
        {
            return core;
        }

        public static void setInstance(AppCore c) {
            core = c;
        }

        /// <summary>
        /// Joins the two version resources with a dot and appends the (Beta) suffix.
        /// </summary>
        public static String getVersion()
        {
            return Properties.Resources.Version_Num + "." + Properties.Resources.Svn_Version + "(Beta)";
        }

        /// <summary>
        /// The culture of the user interface, such as "zh-CN" or "en-US".
        /// </summary>
        public static String getLang()
        {
            return System.Globalization.CultureInfo.CurrentUICulture.Name;
        }
        
    }
    
}
