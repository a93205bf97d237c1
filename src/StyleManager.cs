/*
 * Changes the active style by copying a file from the style folder over temp\css.bin, relative to
 * the current directory.
 */
using System;
using System.IO;

namespace RSSReader
{
	/// <summary>
	/// StyleManager 的摘要说明。
	/// </summary>
	public class StyleManager
	{
		public StyleManager()
		{
		}
		public static void ChangeStyle(string styleName)
		{
			try
			{
				File.Copy("style\\"+styleName,"temp\\css.bin",true);
			}
			catch(Exception ex)
			{
				// Any failure is rethrown as a plain Exception with only the message, so the
				// original type and stack trace are lost.
				throw new Exception(ex.Message);
			}
		}
	}
}
