using System.Configuration;
using System.Diagnostics;

namespace EldeRex.Properties
{
	[global::System.Runtime.CompilerServices.CompilerGenerated]
	[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
	public sealed class Settings : ApplicationSettingsBase
	{
		public Settings()
		{
		}

		private static Settings defaultInstance = (Settings)ApplicationSettingsBase.Synchronized(new Settings());

		public static Settings Default
		{
			get
			{
				return defaultInstance;
			}
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("en-US")]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string savedLang
		{
			get
			{
				return ((string)(this[ResourceStrings.GetString(866964731)]));
			}
			set
			{
				this[ResourceStrings.GetString(866964731)] = value;
			}
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("http://updates.example/Downloads/Page-Counter/")]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string updateURL
		{
			get
			{
				return ((string)(this[ResourceStrings.GetString(866964715)]));
			}
			set
			{
				this[ResourceStrings.GetString(866964715)] = value;
			}
		}
	}
}
