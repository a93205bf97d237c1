/*
 * Picks a search URL prefix from the SearchEngine app setting. The values "0", "1" and "2" select
 * fixed prefixes. Any other value, including a missing key that reads as null and matches no case,
 * falls back to the same prefix as "0".
 */
using System.Configuration;
namespace RSSReader
{
	/// <summary>
	/// Summary description for SearchManager.
	/// </summary>
	class SearchManager
	{
		public static string GetSearchString()//type:0 Baidu 1Google
		{
            switch (ConfigurationSettings.AppSettings["SearchEngine"])
            {
                case "0":
                    return "http://www.baidu.com/s?wd=";
                case "1":
                    return "http://www.google.cn/search?hl=zh-CN&q=";
                case "2":
                    return "http://search.csdn.net/search/";
            }
            return "http://www.baidu.com/s?wd=";
        }
	}
}
