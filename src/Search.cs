/*
 * Serializable description of one search engine: its display name, a format string for submitting
 * queries and an integer key.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace RSSReader
{
	/// <summary>
	/// 查找引擎实体类.
	/// </summary>
	[Serializable]
	public class Search
	{
		#region 成员变量

		#region FormatString
		private string _formateString;
		/// <summary>
		/// 提交格式string类型.
		/// </summary>
		public string FormatString
		{
			get{return _formateString;}
			set{_formateString = value;}
		}
		#endregion

		#region EngineName
		private string _engineName;
		/// <summary>
		/// 名字string类型.
		/// </summary>
		public string EngineName
		{
			get{return _engineName;}
			set{_engineName = value;}
		}
		#endregion

		#region engineGuid
		private int _engineGuid;
		/// <summary>
		/// 搜索键值int类型.
		/// </summary>
		public int engineGuid
		{
			get{return _engineGuid;}
			set{_engineGuid = value;}
		}
		#endregion


		#endregion

		/// <summary>
		/// The parameterless constructor leaves both strings null and the key 0, which lets
		/// serializers create instances.
		/// </summary>
		public Search()
		{
		}
	}
}
