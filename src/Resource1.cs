/*
 * Exposes four bitmaps as static properties. Every read builds a new Bitmap from the embedded
 * resource stream of that name, so each caller gets its own instance.
 */
using System.Drawing;
using System.Reflection;

namespace RSSReader
{
	/// <summary>
	/// 程序使用的图片，从嵌入的资源Resources\*.png读取(原图缺失，现为空白占位图).
	/// </summary>
	internal class Resource1
	{
		internal static Bitmap rss
		{
			get{return GetImage("rss.png");}
		}
		internal static Bitmap rssValid
		{
			get{return GetImage("rssValid.png");}
		}
		internal static Bitmap DeleteHS
		{
			get{return GetImage("DeleteHS.png");}
		}
		internal static Bitmap EditInformationHS
		{
			get{return GetImage("EditInformationHS.png");}
		}
		private static Bitmap GetImage(string name)
		{
			return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream(name));
		}
	}
}
