/*
 * Loads every shared bitmap and string once, in the static constructor, the first time the class
 * is touched, and keeps them in public static fields any code can read or replace. Most arrays
 * hold three images in an order that fits HoverButton.SetStateImages: index 0 for normal, 1 for
 * hover, 2 for pressed or selected. GetCultureLogo picks a logo from the current UI culture, and
 * GetProviderIcon picks an icon by substring matching.
 */
using System;
using System.Drawing;
using System.Threading;

namespace App.Assets
{
	public class ProviderImages
	{
		public static Bitmap[] ProviderIcons;

		public static Bitmap DefaultIcon;

		public static Bitmap[] StateIconsPrimary;

		public static Bitmap[] StateIconsSecondary;

		public static Bitmap[] StateIconsTertiary;

		public static Bitmap[] StateIconsQuaternary;

		public static Bitmap[] StateIconsQuinary;

		public static Bitmap[] BackupIcons;

		public static Bitmap[] HoverIcons;

		public static Bitmap[] CloseIcons;

		public static Bitmap[] MinimizeIcons;

		public static Bitmap[] MaximizeIcons;

		public static Bitmap[] RestoreIcons;

		public static Bitmap[] ToggleIcons;

		public static Bitmap LogoImage;

		public static string[] ProviderNames;

		public static string AppTitle;

		public static string FirstProviderName;

		public static string SecondProviderName;

		public static string ThirdProviderName;

		public static string[] OpenIdProviderUrls;

		public static string HelpUrl;

		public static string SupportUrl;

		static ProviderImages()
		{
			// Nine provider icons, in an order that does not follow the resource numbers; index 0
			// is the same resource GetProviderIcon returns as its fallback.
			ProviderImages.ProviderIcons = new Bitmap[] { LocalizedAssets.BitmapResource072(), LocalizedAssets.BitmapResource076(), LocalizedAssets.BitmapResource070(), LocalizedAssets.BitmapResource075(), LocalizedAssets.BitmapResource071(), LocalizedAssets.BitmapResource068(), LocalizedAssets.BitmapResource073(), LocalizedAssets.BitmapResource074(), LocalizedAssets.BitmapResource069() };
			ProviderImages.DefaultIcon = LocalizedAssets.BitmapResource060();
			ProviderImages.StateIconsPrimary = new Bitmap[] { LocalizedAssets.BitmapResource016(), LocalizedAssets.BitmapResource018(), LocalizedAssets.BitmapResource017() };
			ProviderImages.StateIconsSecondary = new Bitmap[] { LocalizedAssets.BitmapResource088(), LocalizedAssets.BitmapResource090(), LocalizedAssets.BitmapResource089() };
			ProviderImages.StateIconsTertiary = new Bitmap[] { LocalizedAssets.BitmapResource079(), LocalizedAssets.BitmapResource081(), LocalizedAssets.BitmapResource080() };
			ProviderImages.StateIconsQuaternary = new Bitmap[] { LocalizedAssets.BitmapResource029(), LocalizedAssets.BitmapResource031(), LocalizedAssets.BitmapResource030() };
			ProviderImages.StateIconsQuinary = new Bitmap[] { LocalizedAssets.BitmapResource028(), LocalizedAssets.BitmapResource027(), LocalizedAssets.BitmapResource026() };
			ProviderImages.BackupIcons = new Bitmap[] { LocalizedAssets.BitmapResource112(), LocalizedAssets.BitmapResource111(), LocalizedAssets.BitmapResource113() };
			ProviderImages.HoverIcons = new Bitmap[] { LocalizedAssets.BitmapResource093(), LocalizedAssets.BitmapResource095(), LocalizedAssets.BitmapResource094() };
			ProviderImages.CloseIcons = new Bitmap[] { LocalizedAssets.BitmapResource063(), LocalizedAssets.BitmapResource065(), LocalizedAssets.BitmapResource064() };
			// The hover and pressed slots use the same resource, so the minimize button changes
			// look only between normal and hover.
			ProviderImages.MinimizeIcons = new Bitmap[] { LocalizedAssets.BitmapResource038(), LocalizedAssets.BitmapResource039(), LocalizedAssets.BitmapResource039() };
			ProviderImages.MaximizeIcons = new Bitmap[] { LocalizedAssets.BitmapResource019(), LocalizedAssets.BitmapResource021(), LocalizedAssets.BitmapResource020() };
			ProviderImages.RestoreIcons = new Bitmap[] { LocalizedAssets.BitmapResource100(), LocalizedAssets.BitmapResource102(), LocalizedAssets.BitmapResource101() };
			ProviderImages.ToggleIcons = new Bitmap[] { LocalizedAssets.BitmapResource004(), LocalizedAssets.BitmapResource003(), LocalizedAssets.BitmapResource002() };
			ProviderImages.LogoImage = LocalizedAssets.BitmapResource125();
			// Four entries: a separate first entry, then the same three strings that are also
			// stored one by one in FirstProviderName, SecondProviderName and ThirdProviderName.
			ProviderImages.ProviderNames = new string[] { LocalizedAssets.StringResource042(), LocalizedAssets.StringResource005(), LocalizedAssets.StringResource004(), LocalizedAssets.StringResource046() };
			ProviderImages.AppTitle = LocalizedAssets.StringResource021();
			ProviderImages.FirstProviderName = LocalizedAssets.StringResource005();
			ProviderImages.SecondProviderName = LocalizedAssets.StringResource004();
			ProviderImages.ThirdProviderName = LocalizedAssets.StringResource046();
			// Three OpenID endpoints. Only the first is a full URL; the other two are bare host
			// names.
			ProviderImages.OpenIdProviderUrls = new string[] { "https://www.google.com/accounts/o8/id", "openid.aol.com", "twitter.com" };
			ProviderImages.HelpUrl = LocalizedAssets.StringResource036();
			ProviderImages.SupportUrl = LocalizedAssets.StringResource045();
		}

		public ProviderImages()
		{
		}

		/// <summary>
		/// Uses a case-sensitive, exact match on the whole culture name, so a neutral culture or
		/// any other region falls through to the second bitmap.
		/// </summary>
		public static Bitmap GetCultureLogo()
		{
			string name = Thread.CurrentThread.CurrentUICulture.Name;
			if (name.Equals(StringTable.TextEntry196()))
			{
				return LocalizedAssets.BitmapResource023();
			}
			return LocalizedAssets.BitmapResource022();
		}

		/// <summary>
		/// Checks run in order and the first substring hit wins. A provider that matches neither
		/// check gets the same bitmap as the first match. A null provider throws.
		/// </summary>
		public static Bitmap GetProviderIcon(string provider)
		{
			if (provider.Contains(StringTable.TextEntry129()))
			{
				return LocalizedAssets.BitmapResource072();
			}
			if (provider.Contains(StringTable.TextEntry131()))
			{
				return LocalizedAssets.BitmapResource068();
			}
			return LocalizedAssets.BitmapResource072();
		}
	}
}
