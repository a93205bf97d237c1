/*
 * Removes every "<...>" tag with a regex, then decodes entities and trims; "<b>x &amp; y</b> "
 * gives "x & y".
 */
using System.Net;
using System.Text.RegularExpressions;

namespace MultiPageWebBrowser
{
	/// <summary>
	/// 清除HTML代码
	/// </summary>
	public class ClearHtmlCode
	{
		/// <summary>
		/// 去掉HTML标记，并把实体还原为文字
		/// </summary>
		public static string NoHTML(string html)
		{
			return WebUtility.HtmlDecode(Regex.Replace(html,"<[^>]*>","")).Trim();
		}
	}
}
