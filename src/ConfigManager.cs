/*
 * Reads and writes the AutoUpdate flag in the executable's appSettings, reopening the config file
 * on every access so a saved value is read back at once.
 */
using System.Configuration;

namespace RSSReader
{
	/// <summary>
	/// Summary description for ConfigManager.
	/// </summary>
	internal class ConfigManager
	{
		public ConfigManager()
		{
		}
		/// <summary>
		/// 程序启动时是否自动更新，保存在RSSReader.exe.config的AutoUpdate设置里，每次都从文件读
		/// </summary>
		public static bool AutoUpdate
		{
			// A missing key throws NullReferenceException, and text other than a boolean throws
			// FormatException.
			get{return bool.Parse(OpenConfig().AppSettings.Settings["AutoUpdate"].Value);}
			set
			{
				Configuration config=OpenConfig();
				config.AppSettings.Settings["AutoUpdate"].Value=value.ToString();
				config.Save();
			}
		}
		private static Configuration OpenConfig()
		{
			return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
		}
	}
}
