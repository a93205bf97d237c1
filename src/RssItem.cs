/*
 * RssChannel is a serializable pair of channel id and name, and RssItem declares no members.
 */
using System;
using System.ComponentModel;


namespace RSSReader
{
	/// <summary>
	/// RssItem 的摘要说明。
	/// </summary>
	public class RssItem
	{
		public RssItem()
		{
		}
	}

	/// <summary>
	/// RSS的频道类，用于显示频道Title,Icon,Description,Link
	/// </summary>
	/// 
	[Serializable]
	public class RssChannel
	{
		/// <summary>
		/// The new channel starts with id 0 and a null name until its properties are set, as
		/// AddClass does before a rename.
		/// </summary>
		public RssChannel()
		{
		}
		
		#region ChannelId
		private int _ChannelId;
		public int ChannelId
		{
			get{return _ChannelId;}
			set{_ChannelId = value;}
		}
		#endregion

		#region ChannelName
		private string _ChannelName;
		public string ChannelName
		{
			get{return _ChannelName;}
			set{_ChannelName = value;}
		}
		#endregion

	}

}
