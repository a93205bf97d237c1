/*
 * XmlAccess loads and saves the RssSource settings object in Rss.xml through one shared
 * XmlOperator. Common builds integer identifiers from the clock and a shared Random.
 */
using System;

namespace RSSReader
{
	/// <summary>
	/// 和Rss系统设置相关的业务类
	/// </summary>
	public class XmlAccess
	{
		public static XmlOperator oprator = new XmlOperator();
		public XmlAccess()
		{
		}

		#region 把配置信息从XML文件里加载出来
		/// <summary>
		/// 从xml值加载配置信息
		/// </summary>
		/// <returns></returns>
		public static RssSource LoadRss()
		{
			return (RssSource)oprator.LoadXml("Rss.xml",typeof(RssSource));
		}
		#endregion

		#region 把配置信息保存到XML文件里
		/// <summary>
		/// 把配置信息保存到XML文件里
		/// </summary>
		public static void SaveRss(RssSource rss)
		{
			// Before every save, RssSource.SetAllStatu runs first, so whatever it changes is
			// included in the written file.
			RssSource.SetAllStatu();
			oprator.SaveRss(rss,"Rss.xml",typeof(RssSource));
		}
		#endregion
	}

	/// <summary>
	/// 通用方法类
	/// </summary>
	internal class Common
	{
		public static Random ra = new Random();

		public Common()
		{
		}

		/// <summary>
		/// 生成一个标识值
		/// </summary>
		public static int GetIndentity()
		{
			try
			{
				// The format writes a literal 1 and then 12-hour hh, mm and ss, so 03:04:05 parses
				// to 1030405. It adds Millisecond*1473 (at most 1471527) and Next(1,14785)*124 (at
				// most 1833216), and the total stays far below int.MaxValue.
				return int.Parse(DateTime.Now.ToString("1hhmmss")) + DateTime.Now.Millisecond * 1473 + ra.Next(1, 14785) * 124;
			}
			catch
			{
				// If parsing throws, the fallback is 3*[1,99999] + 5*[415,566], which gives a
				// value from 2078 to 302827.
				return ra.Next(1, 100000) * 3 + ra.Next(415, 567) * 5;
			}
		}
	}
}
