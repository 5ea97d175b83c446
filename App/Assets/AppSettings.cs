using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;

namespace App.Assets
{
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
	internal sealed class AppSettings : ApplicationSettingsBase
	{
		private static AppSettings defaultInstance;

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("Data Source=(LocalDB)\\v11.0;AttachDbFilename=|DataDirectory|\\CloudDatabase.mdf;Integrated Security=True")]
		[SpecialSetting(SpecialSetting.ConnectionString)]
		public string ConnectionString
		{
			get
			{
				return (string)this[StringTable.TextEntry433()];
			}
		}

		static AppSettings()
		{
			AppSettings.defaultInstance = (AppSettings)SettingsBase.Synchronized(new AppSettings());
		}

		public AppSettings()
		{
		}

		public static AppSettings GetInstance()
		{
			return AppSettings.defaultInstance;
		}
	}
}
