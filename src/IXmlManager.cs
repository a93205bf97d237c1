/*
 * Contract for loading an object of a given type from a named XML file and saving one back.
 */
using System;

namespace RSSReader
{
	/// <summary>
	/// IXmlManager 的摘要说明。
	/// </summary>
	public interface IXmlManager
	{
		object LoadXml(string xmlName,Type type);
		void SaveRss(object obj,string Name,Type type);
	}
}
