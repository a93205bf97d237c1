/*
 * Imports and exports a backup by copying one file over another, overwriting the target.
 */
using System.IO;

namespace RSSReader
{
	/// <summary>
	/// Summary description for RssBackUpManager.
	/// </summary>
	internal class RssBackUpManager
	{
		/// <summary>
		/// Every copy error is caught and reported as false.
		/// </summary>
		public static bool InputFile(string filePath,string LocalPath)
		{
			try
			{
				File.Copy(filePath,LocalPath,true);
				return true;
			}
			catch
			{
				return false;
			}
		}	
		public static bool OutputFile(string filePath,string localPath)
		{
			try
			{
				// Export copies in the opposite direction to InputFile, from localPath to
				// filePath.
				File.Copy(localPath,filePath,true);
				return true;
			}
			catch
			{
				return false;
			}
		}
	}
}
