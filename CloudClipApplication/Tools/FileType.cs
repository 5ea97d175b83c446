/*
 * Classifies a file by its extension into the document kinds the app handles: writer documents
 * (including plain text and logs), spreadsheets, presentations and PDF. Each check lower-cases
 * Path.GetExtension and looks it up in a fixed list. So "Report.DOCX" counts as a writer file,
 * while a name with no extension gives an empty string and matches none.
 */
using System;
using System.Linq;
using System.IO;

namespace CloudClipApplication.Tools
{
    class FileType
    {
        public FileType()
        { }

        private static String[] txt = { ".txt", ".log" };
        private static String[] ppt = { ".ppt", ".pot", ".pps", ".dps", ".dpt", ".pptx", ".potx", ".ppsx" };
        private static String[] writer = { ".doc", ".dot", ".wps", ".wpt", ".docx", ".dotx" };
        private static String[] et = { ".xls", ".xlt", ".et", ".ett", ".xlsx", ".xltx", ".csv" };
        private static String[] pdf = { ".pdf" };

        private static String getFileType(String filePathName)
        {
            // GetExtension keeps the leading dot, as the list entries do; for "a.tar.gz" it gives
            // ".gz".
            return Path.GetExtension(filePathName);
        }

        public static Boolean isWriterSupportedFileType(String filename)
        {
            String fileSuffix = getFileType(filename).ToLower();
            // Plain-text extensions count as writer files, so ".log" returns true here.
            if (writer.Contains(fileSuffix) || txt.Contains(fileSuffix))
            {
                return true;
            }
            return false;
        }

        public static Boolean isSpeadsheetSupportedFileTypes(String filename)
        {
            String fileSuffix = getFileType(filename).ToLower();
            if (et.Contains(fileSuffix))
            {
                return true;
            }
            return false;
        }

        public static Boolean isPresentationSupportedFileTypes(String filename)
        {
            String fileSuffix = getFileType(filename).ToLower();
            if (ppt.Contains(fileSuffix))
            {
                return true;
            }
            return false;
        }

        public static Boolean isPDFSupportedFileTypes(String filename)
        {
            String fileSuffix = getFileType(filename).ToLower();
            if (pdf.Contains(fileSuffix))
            {
                return true;
            }
            return false;
        }
    }
}
