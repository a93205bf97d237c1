/*
 * Reads or writes an object as XML with XmlSerializer for the given type. Loading needs the file
 * to exist, and saving replaces any existing file.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace RSSReader
{
	/// <summary>
	/// 用XmlSerializer读写XML文件
	/// </summary>
	public class XmlOperator : IXmlManager
	{
		public object LoadXml(string xmlName,Type type)
		{
			using(FileStream fs=new FileStream(xmlName,FileMode.Open,FileAccess.Read))
			{
				return new XmlSerializer(type).Deserialize(fs);
			}
		}
		public void SaveRss(object obj,string Name,Type type)
		{
			using(FileStream fs=new FileStream(Name,FileMode.Create))
			{
				new XmlSerializer(type).Serialize(fs,obj);
			}
		}
	}
}
