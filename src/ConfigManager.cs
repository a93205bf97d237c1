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
	}
}
