/*
 * Serializable holder for one favorite's title and link, exposed as plain read/write properties
 * with no checks.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace RSSReader
{
	/// <summary>
	/// 保存收藏名称与连接.
	/// </summary>
	[Serializable]
	public class Favorite
	{
		
		#region 成员变量

		#region Link
		private string _FavoriteLink;
		/// <summary>
		/// 链接string类型.
		/// </summary>
		public string FavoriteLink
		{
			get{return _FavoriteLink;}
			set{_FavoriteLink = value;}
		}
		#endregion

		#region Title
		private string _FavoriteTitle;
		/// <summary>
		/// 名称string类型.
		/// </summary>
		public string FavoriteTitle
		{
			get{return _FavoriteTitle;}
			set{_FavoriteTitle = value;}
		}
		#endregion

		#endregion
		/// <summary>
		/// A public parameterless constructor lets serializers that need one create empty
		/// instances, with both strings null.
		/// </summary>
		public Favorite()
		{
		}
	}
}
