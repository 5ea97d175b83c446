/*
 * Picks a format icon from the application resources for a file extension; null or unmatched
 * extensions get the unknown-format icon.
 */
namespace CloudClipApplication.Clip {
	using CloudClipApplication.Properties;
	using System;
	using System.Drawing;
	using System.Linq;

	public class ClipViewTool {
		private static string[] pptExtensions = new string[] { ".dps", ".dpt", ".pot", ".pps", ".ppt", ".potm", ".potx",
			".ppsm", ".ppsm", ".ppsx", ".pptm", ".pptx", ".wpp" };
		private static string[] excelExtensions = new string[] { ".csv", ".xls", ".xlsx", ".et", ".ett", ".xlt", ".xltx" };
		private static string[] docExtensions = new string[] { ".doc", ".docm", ".docx", ".dot", ".dotm", ".dotx", ".wpt", ".wps" };

		private static string[] imageExtensions = new string[] { ".bmp", ".jpg", ".tiff", ".gif", ".png", ".jpeg", ".wmf", ".emf" };

		public static Image getImageByExtension(string extension) {
			// Without this check, the ToLowerInvariant call below would throw on null.
			if (extension == null) {
				return Resources.file_format_unknown;
			}
			// Lowercasing makes matching case-insensitive, so ".PNG" gets the picture icon. The
			// extension must include the leading dot, so "png" falls through to unknown.
			extension = extension.ToLowerInvariant();

			// The extension lists share no entries, so the order of these checks does not change
			// the result.
			if (imageExtensions.Contains(extension)) {
				return Resources.file_format_pic;
			}

			if (extension.Equals(".txt")) {
				return Resources.file_format_txt;
			}

			if (docExtensions.Contains(extension)) {
				return Resources.file_format_word;
			}

			if (excelExtensions.Contains(extension)) {
				return Resources.file_format_xls;
			}

			if (pptExtensions.Contains(extension)) {
				return Resources.file_format_ppt;
			}

			if (extension.Equals(".pdf")) {
				return Resources.file_format_pdf;
			}

			return Resources.file_format_unknown;
		}
	}
}
