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
		/// 程序启动时是否自动更新，保存在RSSReader.exe.config的AutoUpdate设置里
		/// </summary>
		public static bool AutoUpdate
		{
			get{return bool.Parse(ConfigurationManager.AppSettings["AutoUpdate"]);}
			set
			{
				Configuration config=ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
				config.AppSettings.Settings["AutoUpdate"].Value=value.ToString();
				config.Save();
				ConfigurationManager.RefreshSection("appSettings");
			}
		}
	}
}
